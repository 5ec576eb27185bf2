// Stand-in for the Unity engine, which can't be had here: its value types, static services,
// built-in components and scene loading, with only the members that the game and the host call.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left {
			get { return new Vector3 (-1, 0, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// Holds the angles as they were set, unwrapped, so that a turn to -1080 degrees is three turns.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Repeat (float t, float length)
		{
			return Math.Clamp (t - (float)Math.Floor (t / length) * length, 0, length);
		}

		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Pow (float f, float p)
		{
			return (float)Math.Pow (f, p);
		}
	}

	public static class Time
	{
		internal static double now;
		internal static float step;

		public static float time {
			get { return (float)now; }
		}

		public static float deltaTime {
			get { return step; }
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random ();

		public static int Range (int min, int max)
		{
			return source.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)source.NextDouble () * (max - min);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	/// <summary>
	/// Its screen units are world units, so a screen point is the world point.
	/// </summary>
	public class Camera : Behaviour
	{
		public static readonly Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public int sortingOrder;
		public Sprite sprite;
	}

	public class BoxCollider : Behaviour
	{
	}

	/// <summary>
	/// A 1 by 1 box at the object's position, scaled by its scale.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class ParticleSystem : Component
	{
		public Color startColor = new Color (1, 1, 1, 1);

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static int pending = -1;
		internal static int loaded;

		public static void LoadScene (int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}

		/// <summary>
		/// At the frame's end every object not kept goes. Scene n is the object "SceneN" holding the
		/// script SceneN, whose unset public GameObject fields are bound to the objects of their name
		/// and unset Sprite fields get a blank sprite, as the inspector would; index 0 loads empty.
		/// </summary>
		internal static void Load ()
		{
			loaded = pending;
			pending = -1;
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.transform.parent == null && !go.kept)
					Engine.DestroyNow (go);
			Debug.Log ("Loaded scene " + loaded);
			Type type = typeof (SceneManager).Assembly.GetType ("Scene" + loaded);
			if (type == null)
				return;
			Component script = (Component)Activator.CreateInstance (type);
			foreach (FieldInfo field in type.GetFields ()) {
				if (field.FieldType == typeof (GameObject) && field.GetValue (script) == null)
					field.SetValue (script, GameObject.Find (field.Name));
				if (field.FieldType == typeof (Sprite) && field.GetValue (script) == null)
					field.SetValue (script, new Sprite ());
			}
			new GameObject ("Scene" + loaded).Attach (script);
		}
	}
}
