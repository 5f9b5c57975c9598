// Stand-in for the Unity engine (UnityEngine), not Unity itself: values, components and services
// the game calls. Nothing is drawn or heard; renderers keep their settings and an art size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Arguments are dropped and every Quaternion is the same empty value, unlike Unity's,
		/// which stores the four parts.
		/// </summary>
		public Quaternion(float x, float y, float z, float w) { }
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float yMax { get { return y + height; } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
	}

	public enum KeyCode { Space, Escape }

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed of 0 makes every run give the same numbers until InitState; Unity seeds its
		/// generator differently on each start.
		/// </summary>
		static System.Random random = new System.Random(0);
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// max is never returned here, whereas Unity's float Range includes it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrivingGame");
		public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); Host.next = name; }
		public static void Quit() { Console.WriteLine("Quit"); Host.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { Console.WriteLine("CaptureScreenshot " + filename); }
	}

	public static class Resources
	{
		// Files under the program's Resources folder: .mat gives a Material, anything else a TextAsset.
		public static Object Load(string path, Type systemTypeInstance = null)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			if (file.EndsWith(".mat"))
				return new Material { name = path };
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read()
		{
			// Every read loads the file and every SetInt rewrites it, so changes persist at once,
			// where Unity keeps prefs in memory and writes them on Save or quit.
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		static void Write(Dictionary<string, int> prefs)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Read().TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { var prefs = Read(); prefs[key] = value; Write(prefs); }
		public static void DeleteAll() { Write(new Dictionary<string, int>()); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingLayerID, sortingOrder;
		public string sortingLayerName;
		// The art's size in world units at scale 1; the scene sets it where the art is not 1x1.
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds { get { Vector3 s = transform.localScale; return new Bounds(transform.position, new Vector3(size.x * s.x, size.y * s.y, 0)); } }
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }

	// A box of the object's scale, centred on it.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { values[name] = value; }
		public int GetInteger(string name) { return values.TryGetValue(name, out int v) ? v : 0; }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Sprite : Object { }
	public class Material : Object { }

	public class TextAsset : Object
	{
		public string text;
	}
}
