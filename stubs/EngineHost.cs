// Host side of the engine stand-in, not the engine's own API: what Unity's player does around the scripts.
// The example and the tests register scenes and assets, run frames and feed touches through it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Scheduled
		{
			public float due;
			public MonoBehaviour owner;
			public Action action;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<Scheduled> scheduled = new List<Scheduled>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static float now;
		static bool touchStarted, touchEnded;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// <summary>Registers a prefab object or a texture under a Resources path; a prefab leaves the scene.</summary>
		public static void RegisterAsset(string path, Object asset)
		{
			assets[path] = asset;
			objects.Remove(asset as GameObject);
		}

		public static void TouchStart(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			touchStarted = true;
		}

		public static void TouchMove(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

		public static void TouchEnd(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			touchEnded = true;
		}

		/// <summary>Empties the scene and PlayerPrefs, and sets the time scale back to 1.</summary>
		public static void Reset()
		{
			Clear();
			PlayerPrefs.values.Clear();
			Application.pendingLevel = null;
			Time.timeScale = 1;
			touchStarted = touchEnded = false;
		}

		/// <summary>One frame of that many seconds: a pending scene load, Start, Update, then what Invoke and Destroy have due.</summary>
		public static void Frame(float seconds)
		{
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				Clear();
				scenes[level]();
				Application.loadedLevelName = level;
			}
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Input.down = touchStarted;
			Input.up = touchEnded;
			touchStarted = touchEnded = false;

			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (!behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour))
					behaviour.Call("Update");
			}

			Scheduled next;
			while ((next = scheduled.Where(s => s.due <= now).OrderBy(s => s.due).FirstOrDefault()) != null)
			{
				scheduled.Remove(next);
				if (next.owner == null || !next.owner.gameObject.destroyed)
					next.action();
			}
			Input.down = Input.up = false;
		}

		internal static void Schedule(float seconds, MonoBehaviour owner, Action action)
		{
			scheduled.Add(new Scheduled { due = now + seconds, owner = owner, action = action });
		}

		/// <summary>The object and its children leave the scene; their behaviours get no more Update or Invoke.</summary>
		internal static void Remove(GameObject gameObject)
		{
			foreach (GameObject o in objects.Where(o => o.transform.IsUnder(gameObject.transform)).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
		}

		static void Clear()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			scheduled.Clear();
		}
	}
}
