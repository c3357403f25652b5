// A plain stand-in for the Unity engine, written from what the scripts in src/ call: game objects
// and their components, the frame loop, input, saved settings and level loading. It draws nothing,
// plays no sound and simulates no physics; the host (example/) makes each level's objects and its
// contacts. Application.RunFrame, Application.SetLevelBuilder and Input.SetKey are the host's
// entries and not Unity's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }
		public override bool Equals (object o) { return o is Color && (Color)o == this; }
		public override int GetHashCode () { return HashCode.Combine (r, g, b, a); }
		public override string ToString () { return string.Format ("RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>
	/// Only four keys exist in this stub; Unity's KeyCode has a member for every key and button.
	/// </summary>
	public enum KeyCode { A, D, K, L }

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			transform.gameObject = this;
			Application.objects.Add (this);
		}

		public bool activeSelf { get; private set; }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Wake (transform);
		}

		// Awake runs once for each script whose object is active in the hierarchy.
		static void Wake (Transform t) {
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (MonoBehaviour m in t.gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!m.awake) {
					m.awake = true;
					m.Call ("Awake", null);
				}
			}
			foreach (Transform c in t.children.ToArray ())
				Wake (c);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Wake (transform);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string method) {
			SendMessage (method, null);
		}

		// As in Unity, an inactive object gets no message.
		public void SendMessage (string method, object value) {
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ())
				m.Call (method, value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// Calls a message, public or not; an exception is logged and the frame goes on.
		internal void Call (string method, object value) {
			MethodInfo m;
			if (!methods.TryGetValue ((GetType (), method), out m))
				methods [(GetType (), method)] = m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A script without the method is skipped silently here, while Unity's SendMessage by
			// default logs an error when no component on the object has it.
			if (m == null)
				return;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			// The world position here is the sum of the parents' positions and ignores their
			// rotation and scale, which Unity's position takes into account.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform FindChild (string name) {
			// Only a direct child's name matches here; Unity's Transform.Find also takes a path
			// such as a/b.
			return children.Find (c => c.name == name);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public int childCount { get { return children.Count; } }

		public bool IsChildOf (Transform other) {
			for (Transform t = this; t != null; t = t.parentTransform)
				if (t == other)
					return true;
			return false;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
	}

	public class AudioClip {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public static class GUI {
		public static Color color = Color.white;
		// What the renderer would draw last: the label's text and colour.
		internal static string text;
		internal static Color textColor;

		public static void Label (Rect position, string label) {
			text = label;
			textColor = color;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly a sixtieth of a second of scaled time here; Unity measures the
		/// real time of the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static float value { get { return (float)random.NextDouble (); } }
	}

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();

		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}

		// The host's entry: a key goes down or up.
		public static void SetKey (KeyCode key, bool down) {
			if (!down)
				held.Remove (key);
			else if (held.Add (key))
				pressed.Add (key);
		}

		internal static void EndFrame () {
			pressed.Clear ();
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the run; Unity's PlayerPrefs keeps them on disk between
		/// runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			object v;
			return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName = "";
		internal static List<GameObject> objects = new List<GameObject> ();
		static string nextLevel;
		static Action<string> builder;

		// Carried out at the end of the frame.
		public static void LoadLevel (string name) {
			nextLevel = name;
		}

		// The host's entry: what makes a level's objects.
		public static void SetLevelBuilder (Action<string> levelBuilder) {
			builder = levelBuilder;
		}

		// The host's entry: one frame of the engine's loop.
		public static void RunFrame () {
			Each ("Start");
			if (Time.timeScale != 0)
				Each ("FixedUpdate");
			Each ("Update");
			DG.Tweening.DOTween.Update (Time.deltaTime);
			Each ("OnGUI");
			Input.EndFrame ();
			if (nextLevel != null) {
				loadedLevelName = nextLevel;
				nextLevel = null;
				// The old objects are simply dropped, with no OnDisable or OnDestroy, which Unity
				// sends when it unloads a scene.
				objects = new List<GameObject> ();
				DG.Tweening.DOTween.Clear ();
				if (builder != null)
					builder (loadedLevelName);
			}
		}

		// Start runs once, before a script's first update; the rest only on started scripts.
		static void Each (string message) {
			bool start = message == "Start";
			foreach (GameObject go in objects.ToArray ()) {
				foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!m.enabled || !go.activeInHierarchy || m.started == start)
						continue;
					m.started = true;
					m.Call (message, null);
				}
			}
		}
	}
}
