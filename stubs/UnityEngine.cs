// Plain stand-in of the Unity engine: Unity can't run here, so this keeps the scene's objects, runs the
// frame loop (Awake, Start, FixedUpdate, a small 2D physics step with trigger contacts, Update,
// coroutines), loads levels through the builders that the host registers, and holds input, time,
// player prefs and audio state. Nothing renders, plays sound or reads a real keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string object_name;
		public virtual string name { get => object_name; set => object_name = value; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
				clone.Attach((Component)c.MemberwiseClone());
			foreach (var m in clone.components.OfType<MonoBehaviour>())
				SceneManager.Call(m, "Awake");
			return clone;
		}

		/// <summary>
		/// Takes a GameObject only; Unity's Destroy also accepts a component and removes just that,
		/// while here the cast throws.
		/// </summary>
		public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T[] FindObjectsOfType<T>() where T : Component =>
			SceneManager.objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool in_scene, destroyed, kept;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool in_scene)
		{
			this.name = name;
			this.in_scene = in_scene;
			transform = new Transform();
			Attach(transform);
			if (in_scene)
				SceneManager.objects.Add(this);
		}

		// A prefab: kept out of the scene, so it is never found and its scripts never run.
		public static GameObject CreatePrefab(string name) => new GameObject(name, false);

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (in_scene && c is MonoBehaviour m)
				SceneManager.scripts.Add(m);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (in_scene && c is MonoBehaviour m)
				SceneManager.Call(m, "Awake");
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string methodName)
		{
			foreach (var m in components.OfType<MonoBehaviour>().ToArray())
				if (!destroyed)
					SceneManager.Call(m, methodName);
		}

		public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that no object carries gives null in this stub, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Transform parent { get; set; }
		/// <summary>
		/// Only records the parent, so the child's position never follows it, unlike Unity's
		/// transform hierarchy.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays) => parent = p;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		// A negative step moves away from the target.
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			var to = target - current;
			float dist = to.magnitude;
			if (dist <= maxDistanceDelta || dist == 0)
				return target;
			return current + to * (maxDistanceDelta / dist);
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// The rotation whose z axis is forward and whose y axis leans toward upwards.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			var f = Normalized(forward);
			var r = Normalized(Cross(upwards, f));
			if (Dot(f, f) == 0 || Dot(r, r) == 0)
				return identity;
			var u = Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		static Vector3 Normalized(Vector3 v)
		{
			float m = (float)Math.Sqrt(Dot(v, v));
			return m == 0 ? v : v * (1 / m);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
		static byte Byte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255);

		public static Color32 Lerp(Color32 a, Color32 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run and every Reset gives the same sequence, unlike Unity, which
		/// seeds differently each run.
		/// </summary>
		internal static System.Random source = new System.Random(0);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum KeyCode { Return, Escape }

	// The host presses keys by Unity's key names; a pressed key is down for that one frame.
	public static class Input
	{
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		public static void Press(string key) => pressed.Add(key);
		public static bool anyKeyDown => pressed.Count > 0;
		public static bool GetKeyDown(string name) => pressed.Contains(name);
		/// <summary>
		/// The same as GetKeyDown here, since a key is down for one frame; in Unity GetKey stays
		/// true while the key is held.
		/// </summary>
		public static bool GetKey(string name) => pressed.Contains(name);
		public static bool GetKey(KeyCode key) => pressed.Contains(key.ToString().ToLowerInvariant());
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// Set when the player quits; the host stops then.
		public static bool hasQuit { get; internal set; }
		public static void LoadLevel(int index) => SceneManager.pending = index;
		public static void Quit() => hasQuit = true;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
		public static Resolution[] resolutions { get; set; } = { new Resolution { width = 1920, height = 1080 } };
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory and cleared by Reset, unlike Unity's player prefs, which last from one
		/// run to the next.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying never turns false again, unlike Unity, where it ends with the clip.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class SpriteRenderer : Component
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1;
		// Mass 1: an impulse adds to the velocity at once, a force over the frame's time.
		public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
		public void AddTorque(float torque, ForceMode2D mode) => angularVelocity += torque * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
	}

	// A box of the object's |localScale| at its position.
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal bool Overlaps(Collider2D o)
		{
			Vector3 p = transform.position, q = o.transform.position, s = transform.localScale, t = o.transform.localScale;
			return Math.Abs(p.x - q.x) < (Math.Abs(s.x) + Math.Abs(t.x)) / 2 && Math.Abs(p.y - q.y) < (Math.Abs(s.y) + Math.Abs(t.y)) / 2;
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { gravity = new Vector2(0, -9.81f); touching.Clear(); }

		// Moves the bodies, then sends OnTriggerEnter2D to both objects of each pair that begins to
		// overlap, with at least one trigger and at least one body.
		internal static void Step(float dt)
		{
			var live = SceneManager.objects.Where(g => !g.destroyed).ToArray();
			// Kinematic bodies are skipped entirely, unlike Unity, where a kinematic Rigidbody2D
			// ignores gravity but still moves by its velocity.
			foreach (var body in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic))
			{
				body.velocity += gravity * (body.gravityScale * dt);
				body.transform.position = new Vector3(body.transform.position.x + body.velocity.x * dt, body.transform.position.y + body.velocity.y * dt, body.transform.position.z);
			}
			var colliders = live.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToArray())
			{
				// Both objects get the message with no argument, unlike Unity, which passes each
				// the other's Collider2D.
				a.gameObject.SendMessage("OnTriggerEnter2D");
				b.gameObject.SendMessage("OnTriggerEnter2D");
			}
			touching = now;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Holds the builders that the host registers for each level, the live scene and the frame loop.
	public static class SceneManager
	{
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int pending = -1;

		// A new game: an empty scene and every setting back to its first value.
		public static void Reset()
		{
			objects.Clear();
			scripts.Clear();
			routines.Clear();
			pending = -1;
			Input.pressed.Clear();
			PlayerPrefs.ints.Clear();
			Physics2D.Reset();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.hasQuit = false;
			Screen.fullScreen = false;
			Screen.resolutions = new[] { new Resolution { width = 1920, height = 1080 } };
			UnityEngine.Random.source = new System.Random(0);
		}

		// Destroys every object not kept by DontDestroyOnLoad and builds the level.
		public static void LoadScene(int level)
		{
			foreach (var g in objects.Where(g => !g.kept))
				g.destroyed = true;
			RemoveDestroyed();
			Application.loadedLevel = level;
			builders[level]();
		}

		// One frame of dt seconds.
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			var list = scripts.ToArray();
			var waiting = routines.ToArray();
			foreach (var m in list.Where(m => Runs(m) && !m.started))
			{
				m.started = true;
				if (Call(m, "Start") is IEnumerator routine && routine.MoveNext())
					routines.Add((m, routine));
			}
			foreach (var m in list.Where(Runs))
				Call(m, "FixedUpdate");
			Physics2D.Step(Time.deltaTime);
			foreach (var m in list.Where(Runs))
				Call(m, "Update");
			// A waiting coroutine resumes once each frame whatever it yielded, unlike Unity, where
			// a WaitForSeconds holds it for that time.
			foreach (var r in waiting)
				if (!Runs(r.Item1) || !r.Item2.MoveNext())
					routines.Remove(r);
			Input.pressed.Clear();
			RemoveDestroyed();
			if (pending >= 0)
			{
				int level = pending;
				pending = -1;
				LoadScene(level);
			}
		}

		static bool Runs(MonoBehaviour m) => m.enabled && !m.gameObject.destroyed;

		static void RemoveDestroyed()
		{
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(m => m.gameObject.destroyed);
			routines.RemoveAll(r => r.Item1.gameObject.destroyed);
		}

		// Messages are found by name, public or not.
		internal static object Call(MonoBehaviour m, string name)
		{
			var key = (m.GetType(), name);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
