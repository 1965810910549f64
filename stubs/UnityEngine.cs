// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, and a plain frame loop (Engine) that the host drives in place of the player.
// No rendering, no collision detection, no gravity: what is seen and heard is printed as a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {

		public string name { get; set; }
		internal bool destroyed;
		internal bool keepOnLoad;

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>
		/// Unity's Instantiate takes any Object and copies child objects too. This one fails the
		/// cast for anything but a GameObject and copies only its components, field by field.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			foreach (Component component in source.components.Where (c => !(c is Transform))) {
				copy.Attach (component.CopyTo (copy));
			}
			return copy;
		}

		/// <summary>
		/// This destroys at once, while Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.objects.Remove (obj as GameObject);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target) {
			target.keepOnLoad = true;
		}

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead (Object obj) { return (object)obj == null || !obj.alive; }
		public static bool operator == (Object a, Object b) { return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object obj && this == obj; }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		/// <summary>
		/// This only sets the flag, while Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance (componentType);
			component.gameObject = this;
			return Attach (component);
		}

		internal Component Attach (Component component) {
			components.Add (component);
			component.Send ("Awake", null);
			return component;
		}

		/// <summary>
		/// A message with no receiver is silently dropped here, while Unity's default logs an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				component.Send (methodName, value);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal override bool alive { get { return base.alive && gameObject.alive; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}

		// Messages are reached by name, private or not, with or without their parameter.
		internal void Send (string message, object value) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && alive) {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider2D : Component { }

	public class Rigidbody2D : Component {

		public Vector2 velocity;

		// Mass 1, force applied over one physics step.
		public void AddForce (Vector2 force) { velocity += force * Time.deltaTime; }
	}

	public class Animator : Component {
		public void SetTrigger (string name) { Console.WriteLine ("anim: " + name); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {

		public bool mute;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine ("sound: " + clip.name); }
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		/// <summary>
		/// This holds no rotation at all, unlike Unity's identity, whose w is 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Input {

		internal static bool tapped;

		public static bool GetMouseButtonDown (int button) { return button == 0 && tapped; }
	}

	public static class Time {
		/// <summary>
		/// The step is fixed at 0.02 seconds for every frame, where Unity measures the real time
		/// since the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {

		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// NextDouble stays below 1, so the maximum is never returned, while Unity's float Range
		/// can return it.
		/// </summary>
		public static float Range (float minInclusive, float maxInclusive) { return minInclusive + (float)random.NextDouble () * (maxInclusive - minInclusive); }
	}

	// Kept as key=value lines in a plain text file in the working directory.
	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Load () {
			if (!File.Exists (file)) {
				return new Dictionary<string, int> ();
			}
			return File.ReadAllLines (file).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1]));
		}

		public static int GetInt (string key, int defaultValue) {
			return Load ().TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = Load ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	// Not Unity's: the host's handle on the stand-in, which runs the frames that the player would.
	public static class Engine {

		public static readonly List<GameObject> objects = new List<GameObject> ();
		static Action<int> buildScene;

		// Clears everything, kept objects too, and loads the scene at the next frame.
		public static void Start (int sceneBuildIndex, Action<int> build) {
			foreach (GameObject obj in objects.ToArray ()) {
				Object.Destroy (obj);
			}
			buildScene = build;
			SceneManager.LoadScene (sceneBuildIndex);
		}

		public static void Tap () {
			Input.tapped = true;
			Frame ();
			Input.tapped = false;
		}

		public static void Frame () {
			if (SceneManager.pending >= 0) {
				foreach (GameObject obj in objects.Where (o => !o.keepOnLoad).ToArray ()) {
					Object.Destroy (obj);
				}
				SceneManager.active = SceneManager.pending;
				SceneManager.pending = -1;
				buildScene (SceneManager.active);
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ().Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Send ("Start", null);
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ().Where (b => b.started)) {
				behaviour.Send ("Update", null);
			}
			foreach (Rigidbody2D body in Live<Rigidbody2D> ()) {
				body.transform.position += body.velocity * Time.deltaTime;
			}
		}

		static List<T> Live<T> () { return objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToList (); }
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {

		internal static int active, pending = -1;

		// Takes effect at the next frame, as in Unity.
		public static void LoadScene (int sceneBuildIndex) { pending = sceneBuildIndex; }

		public static Scene GetActiveScene () { return new Scene { buildIndex = active }; }
	}
}
