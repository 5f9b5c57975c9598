// Stand-in for the Unity engine (UnityEngine), not Unity itself: the object model, messages found
// by name, scaled time, a plain physics step and scene loading, as far as the game uses them.
// Host is the player's side: it builds scenes, runs frames and turns input into clicks and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject o = ((GameObject)original).Copy(null, map);
			o.name = original.name + "(Clone)";
			o.transform.position = position;
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
				b.Remap(map);
			Host.Wake(o);
			return o;
		}

		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.timers.Add((null, null, Host.time + t, () => Destroy(obj)));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> parts = new List<Component>();
		bool self = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)parts[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool active { get { return self && (transform.parent == null || transform.parent.gameObject.active); } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			self = value;
			if (value)
				Host.Wake(this);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.active);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(o => o.tag == tag && o.active).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity sends Awake at once when a component is added to an active object; here Awake
			// waits for Host.Wake, run by Load, SetActive(true) or Instantiate.
			T c = new T();
			c.gameObject = this;
			parts.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return parts.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Includes components on inactive objects, which Unity's GetComponentInChildren skips by
		/// default.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component { return Tree().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null); }

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() != null)
					return t.GetComponent<T>();
			return null;
		}

		/// <summary>
		/// A name no behaviour has is ignored silently, where Unity's default SendMessage logs an
		/// error.
		/// </summary>
		public void SendMessage(string name, object value = null)
		{
			foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>().ToList())
				Host.Send(b, name, value);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject o = (GameObject)MemberwiseClone();
			map[this] = o;
			o.parts = parts.Select(p => p.Copy(o, map)).ToList();
			o.transform.children = new List<Transform>();
			o.transform.parent = parent;
			foreach (Transform c in transform.children)
				c.gameObject.Copy(o.transform, map);
			Host.objects.Add(o);
			return o;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy(GameObject o, Dictionary<Object, Object> map)
		{
			// Fields are copied shallowly, so lists and other references, except Object arrays
			// that Remap clones, stay shared with the original, unlike Unity's Instantiate.
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			c.awoken = c.started = false;
			map[this] = c;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.timers.Add((this, methodName, Host.time + time, () => Host.Send(this, methodName)));
		}

		public void CancelInvoke(string methodName)
		{
			Host.timers.RemoveAll(x => x.owner == this && x.name == methodName);
		}

		// Points references into the original's hierarchy at the copy's.
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v is Object o && map.ContainsKey(o))
						f.SetValue(this, map[o]);
					else if (v is Object[] a)
					{
						Array b = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a[i] != null && map.ContainsKey(a[i]))
								b.SetValue(map[a[i]], i);
						f.SetValue(this, b);
					}
				}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps localPosition, so the world position shifts with the new parent; Unity's
			// parent setter keeps the world position.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			// Parents only offset position here; Unity also applies the parents' rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
	}

	public static class Host
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static bool quit;
		internal static string next;
		internal static float time;
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string name, float at, Action act)> timers = new List<(MonoBehaviour, string, float, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

		// Destroys the scene, builds the named one, wakes its objects once all exist and starts them.
		public static void Load(string name)
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
				Remove(o);
			timers.Clear();
			scene = name;
			scenes[name]();
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
				Wake(o);
			Begin();
		}

		// Takes a built object out of the scene, to be instantiated later.
		public static GameObject Prefab(GameObject o)
		{
			foreach (GameObject g in o.Tree())
				objects.Remove(g);
			return o;
		}

		// Clicks the index-th active object of that name, if its collider is enabled, then runs a frame.
		public static bool Click(string name, int index = 0)
		{
			GameObject o = objects.Where(g => g.name == name && g.active).ElementAtOrDefault(index);
			if (o == null)
				return false;
			if (o.GetComponent<Collider2D>()?.enabled == true)
			{
				o.SendMessage("OnMouseDown");
				o.SendMessage("OnMouseUpAsButton");
			}
			Frame();
			return true;
		}

		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
			Frame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++)
				Frame();
		}

		public static void Frame()
		{
			// Each frame is a fixed 1/60 s scaled by timeScale, and physics steps once per frame,
			// while Unity's frame time varies and its physics has its own fixed step.
			Time.deltaTime = Time.timeScale / 60;
			time += Time.deltaTime;
			Begin();
			Physics();
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Send(b, "Update");
			foreach (var x in timers.Where(x => x.at <= time).OrderBy(x => x.at).ToList())
				if (timers.Remove(x))
					x.act();
			foreach (MonoBehaviour b in Live())
				Send(b, "LateUpdate");
			Input.keys.Clear();
			if (next != null)
			{
				string n = next;
				next = null;
				Load(n);
			}
			foreach (GameObject o in doomed.Distinct().ToList())
				Remove(o);
			doomed.Clear();
		}

		// Start, before the first Update.
		static void Begin()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(o => o.parts.OfType<MonoBehaviour>().ToList()).Where(b => b.enabled && b.gameObject.active);
		}

		internal static void Wake(GameObject o)
		{
			foreach (MonoBehaviour b in o.Tree().Where(g => g.active).SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
		}

		static void Remove(GameObject o)
		{
			o.transform.parent = null;
			foreach (GameObject g in o.Tree().ToList())
				if (objects.Remove(g))
				{
					timers.RemoveAll(x => x.owner != null && x.owner.gameObject == g);
					foreach (MonoBehaviour b in g.parts.OfType<MonoBehaviour>())
						if (b.awoken)
							Send(b, "OnDestroy");
				}
		}

		// Calls the most derived method of that name, private ones too.
		internal static void Send(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		static MethodInfo Method(Type t, string name)
		{
			if (!found.TryGetValue((t, name), out MethodInfo m))
				found[(t, name)] = m = t == typeof(MonoBehaviour) ? null : t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) ?? Method(t.BaseType, name);
			return m;
		}

		// Moves bodies by their velocity; colliders that begin to overlap get the enter messages.
		static void Physics()
		{
			List<GameObject> live = objects.Where(o => o.active).ToList();
			// No gravity or collision response: bodies move only by velocity, where Unity's
			// Rigidbody2D falls under gravity by default.
			foreach (Rigidbody2D r in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
				r.transform.position = r.transform.position + new Vector3(r.velocity.x, r.velocity.y, 0) * Time.deltaTime;
			List<Collider2D> all = live.SelectMany(o => o.parts.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			List<bool> moving = all.Select(c => c.rigidbody2D != null).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				if (moving[i])
					for (int j = 0; j < all.Count; j++)
						if (j != i && (j > i || !moving[j]) && Overlap(all[i], all[j]))
							now.Add((all[i], all[j]));
			// Only enter messages are sent; Unity also sends Stay and Exit.
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.SendMessage("OnTriggerEnter2D", b);
					b.gameObject.SendMessage("OnTriggerEnter2D", a);
				}
				else
				{
					a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 d = a.transform.position - b.transform.position, s = a.transform.localScale + b.transform.localScale;
			// Every collider, EdgeCollider2D too, is a box of the object's scale; edge points are
			// ignored.
			return Math.Abs(d.x) * 2 < Math.Abs(s.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y);
		}
	}
}
