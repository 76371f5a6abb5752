// Stand-in for the Unity engine (UnityEngine): values, assets and the plain components that the scripts use.
// Nothing is drawn and no sound is played: each only keeps its state.
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// This never returns 1, while Unity's value includes both 0 and 1.
		/// </summary>
		public static float value => (float)random.NextDouble();
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// The rect and pivot are ignored here, while Unity crops the texture to the rect.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played, -1 before any.</summary>
		public int playedState { get; private set; } = -1;

		public void Play(int stateNameHash) => playedState = stateNameHash;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 1;

		/// <summary>
		/// Gives the first active camera, where Unity wants the one tagged MainCamera.
		/// </summary>
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}
