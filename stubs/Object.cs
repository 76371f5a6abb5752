// Stand-in for the Unity engine (UnityEngine): objects, components and transforms of the one open scene.
// No rendering and no physics; EngineHost runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// The copy keeps the source's name, where Unity appends (Clone). It also gets only the
			// source's components, not its children.
			GameObject copy = new GameObject(source.name);
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.Attach(clone);
			}
			return copy;
		}

		/// <summary>
		/// Only GameObjects can be destroyed here, while Unity also destroys a single component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			EngineHost.Schedule(t, null, () => EngineHost.Remove((GameObject)obj));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
		}

		/// <summary>
		/// A name with slashes is matched whole here, while Unity reads it as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public bool active => gameObject.activeSelf;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the named method, private too, after that much game time, also while the object is inactive.</summary>
		public void Invoke(string methodName, float time) => EngineHost.Schedule(time, this, () => Call(methodName));

		public void CancelInvoke() => EngineHost.scheduled.RemoveAll(s => s.owner == this);

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Only the parent's position counts here, while Unity also applies the parent's
			// rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent = newParent;
			position = world;
		}

		internal bool IsUnder(Transform root) => this == root || (parent != null && parent.IsUnder(root));
	}
}
