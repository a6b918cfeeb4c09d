// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the engine can't run here, so this
// keeps only the members the game's scripts and the host call. Engine runs the scenes the host registers:
// lifecycle messages, frames on scaled time, Invoke, coroutines, Destroy and scene loads. No physics and no
// rendering: the host reports contacts; logs, sounds, URLs and quitting are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frame = 1 / 32f;
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int current = -1, pending = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour b, string method, float at)> timers = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour b, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static readonly List<(GameObject g, float at)> destroys = new List<(GameObject, float)>();
		static bool building;

		public static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

		static List<MonoBehaviour> Live() => Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();

		/// <summary>Runs one frame; true when it ended with a scene load.</summary>
		public static bool Frame()
		{
			// FixedUpdate runs once per frame with the same scaled deltaTime of 1/32 s in this
			// stub, unlike Unity, which runs it on its own fixed step, zero or more times a frame.
			Time.deltaTime = frame * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "Update");
			foreach (var t in Due(timers, t => t.at)) if (t.b) Send(t.b, t.method);
			foreach (var r in Due(routines, r => r.at)) if (r.b) Step(r.b, r.routine);
			foreach (var d in Due(destroys, d => d.at)) Kill(d.g);
			if (pending < 0) return false;
			foreach (GameObject g in objects.Where(g => !g.keep && g.transform.parent == null).ToList()) Kill(g);
			current = pending;
			pending = -1;
			building = true;
			scenes[current].build();
			building = false;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) Activated(g);
			return true;
		}

		static List<T> Due<T>(List<T> list, Func<T, float> at)
		{
			List<T> due = list.Where(x => at(x) <= Time.time).ToList();
			list.RemoveAll(due.Contains);
			return due;
		}

		internal static void Step(MonoBehaviour b, IEnumerator routine)
		{
			if (routine.MoveNext() && b.gameObject.activeInHierarchy)
				routines.Add((b, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		/// <summary>Calls a message by name, private or public, as the engine does; an exception is logged.</summary>
		public static void Send(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal static void Activated(GameObject g)
		{
			if (building) return;
			bool active = g.activeInHierarchy;
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			{
				if (active && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				if (active && b.enabled && !b.live) Send(b, "OnEnable");
				if (!active) routines.RemoveAll(r => r.b == b);
				b.live = active;
			}
			for (int i = 0; i < g.transform.childCount; i++)
				if (g.transform.GetChild(i).gameObject.activeSelf) Activated(g.transform.GetChild(i).gameObject);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.GetComponents<Component>()) c.destroyed = true;
			for (int i = 0; i < g.transform.childCount; i++) Kill(g.transform.GetChild(i).gameObject);
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Only a GameObject can be destroyed here, because a component fails the cast; Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
		public static T FindObjectOfType<T>() where T : Object => Engine.Active().SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		/// <summary>
		/// Returns a new empty GameObject named with "(Clone)" and copies no components, unlike
		/// Unity, which copies the whole object.
		/// </summary>
		public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public GameObject gameObject => this;
		internal bool keep;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Equal to rotation whatever the parent, unlike Unity, where it is relative to the parent.
		/// </summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward
		{
			get
			{
				double pitch = rotation.eulerAngles.x * Math.PI / 180, yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		/// <summary>
		/// A former parent keeps the transform among its children, unlike Unity, which moves it to
		/// the new parent only.
		/// </summary>
		public void SetParent(Transform p)
		{
			parent = p;
			p.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
	}

	public static class RectTransformUtility
	{
		// Screen-space overlay: the point measured from the rect's pivot, which sits at its position.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
			return true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Time.time + time));
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;

		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
		/// <summary>
		/// Velocity grows by force times deltaTime, as for a unit mass, but nothing moves the
		/// object by it, unlike Unity's physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void Play() => Console.WriteLine("AudioSource: " + gameObject.name + " plays");
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour { }

	public class Texture2D : Object
	{
		public readonly int width, height;
		public bool isReadable = true;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		UnityException NotReadable() => new UnityException("Texture '" + name + "' is not readable.");

		/// <summary>
		/// Returns Color[] rather than Unity's Color32[]; isReadable can be set here, while in
		/// Unity it is read-only.
		/// </summary>
		public Color[] GetPixels32() => isReadable ? (Color[])pixels.Clone() : throw NotReadable();

		public Color GetPixelBilinear(float u, float v)
		{
			if (!isReadable) throw NotReadable();
			float x = Math.Clamp(u * width - 0.5f, 0, width - 1), y = Math.Clamp(v * height - 0.5f, 0, height - 1);
			int x0 = (int)x, y0 = (int)y, x1 = Math.Min(x0 + 1, width - 1), y1 = Math.Min(y0 + 1, height - 1);
			Color bottom = Color.Lerp(pixels[y0 * width + x0], pixels[y0 * width + x1], x - x0);
			Color top = Color.Lerp(pixels[y1 * width + x0], pixels[y1 * width + x1], x - x0);
			return Color.Lerp(bottom, top, y - y0);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
	}

	/// <summary>Keeps the Euler angles, in degrees.</summary>
	public struct Quaternion
	{
		/// <summary>
		/// Angles are kept as given, so Euler(0, -90, 0) reads back as (0, -90, 0); Unity reports
		/// (0, 270, 0).
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color p, Color q, float t) => new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are held in memory only, unlike Unity, which saves them between runs.
		/// </summary>
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => values.GetValueOrDefault(key) is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static KeyCode? pressed;
		/// <summary>
		/// Stays true until the host clears pressed, which can span two frames after a scene load;
		/// Unity reports a key down for one frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => pressed == key;
	}

	public static class Application
	{
		public static bool quitRequested;
		public static int loadedLevel => Engine.current;

		public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		public static void Quit()
		{
			Console.WriteLine("Application: quit");
			quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	/// <summary>
	/// Load never gives null, unlike Unity, which returns null when no asset is at the path.
	/// </summary>
	public static class Resources
	{
		/// <summary>The art is not in the repo: a blank placeholder named after the asset.</summary>
		public static Object Load(string path) => new Object { name = path.Substring(path.LastIndexOf('/') + 1) };
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Returns nothing and loads at the end of the frame, unlike Unity, which returns an
		/// AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(string sceneName) => Application.LoadLevel(sceneName);
	}
}
