// Stand-in for the Unity engine (UnityEngine), the host: its object model, the math the scripts use and
// the player loop, which the start drives with PlayerLoop.RunFrame. Nothing is drawn and no physics runs;
// the start delivers what physics would report with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed, kept;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object[] FindObjectsOfType (Type type) {
			return GameObject.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
		public static Object FindObjectOfType (Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		// Keeps the object through scene loads.
		public static void DontDestroyOnLoad (Object target) { target.kept = true; }
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool activeSelf = true;

		public GameObject () : this("New Game Object") {}
		public GameObject (string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		// Active only when it and all its parents are.
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}
		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal static GameObject[] Active () { return all.Where(g => g.activeInHierarchy).ToArray(); }
		/// <summary>
		/// Matches a plain name only, while the engine's Find also takes a slash path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Active().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Active().Where(g => g.tag == tag).ToArray(); }

		// Calls the named method on every script of this object that has one.
		public void SendMessage (string methodName, object value) {
			// With no script that has the method, nothing happens; the engine by default logs an
			// error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
		}

		internal bool Kept () { return kept || transform.parent != null && transform.parent.gameObject.Kept(); }
		internal void Destroy () {
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// Positions, angles and scales are local to the parent's position and angle; scale does not pass on.
	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles + localRotation.eulerAngles); }
			set { localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public void Invoke (string methodName, float time) {
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}
		public void CancelInvoke (string methodName) { invokes.RemoveAll(i => i.Key == methodName); }

		// Calls a message declared on the class or a base class, private too. As in the engine, an
		// exception in a script is logged and the loop goes on.
		internal void Call (string message, params object[] args) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(message, flags);
				if (m == null || m.GetParameters().Length != args.Length) continue;
				try {
					m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
				} catch (Exception e) {
					Console.Error.WriteLine(e);
				}
				return;
			}
		}
	}

	// The engine's player loop: one call runs one frame.
	public static class PlayerLoop {
		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Awake waits here for the next frame, while the engine calls it as soon as a script
			// is added to an active object.
			foreach (MonoBehaviour b in Scripts(false)) if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
			foreach (MonoBehaviour b in Scripts(true)) if (b.awoken && !b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Scripts(true)) if (b.started) b.Call("Update");
			for (MonoBehaviour b; (b = Scripts(false).FirstOrDefault(s => s.invokes.Any(Due))) != null; ) {
				int i = b.invokes.FindIndex(Due);
				string method = b.invokes[i].Key;
				b.invokes.RemoveAt(i);
				b.Call(method);
			}
		}

		static bool Due (KeyValuePair<string, float> invoke) { return invoke.Value <= Time.time; }

		// The scripts on active objects, checked again as each is reached, since scripts change the scene.
		internal static IEnumerable<MonoBehaviour> Scripts (bool enabledOnly) {
			foreach (GameObject g in GameObject.Active()) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed && g.activeInHierarchy && (b.enabled || !enabledOnly)) yield return b;
		}
	}

	public static class Time {
		public static float deltaTime;
		internal static float time;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// Never returns max itself, while the engine's float Range can.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Application {
		// The scenes of the build by name, each with the code that builds it; the start fills it in.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedLevelName, openedURL;
		public static bool quit;

		/// <summary>
		/// Destroys and builds at once, while the engine completes a load in the next frame.
		/// </summary>
		public static void LoadLevel (string name) {
			foreach (GameObject g in GameObject.all.ToArray()) if (!g.Kept()) g.Destroy();
			loadedLevelName = name;
			scenes[name]();
		}
		public static void OpenURL (string url) { openedURL = url; }
		public static void Quit () {
			foreach (MonoBehaviour b in PlayerLoop.Scripts(false)) b.Call("OnApplicationQuit");
			quit = true;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public Vector3 normalized { get { float m = Distance(this, new Vector3()); return m > 0 ? this * (1 / m) : new Vector3(); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}
		public override string ToString () { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(); } }
		public float SqrMagnitude () { return x * x + y * y; }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString () { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	// Keeps the Euler angles it was made from, in degrees.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public class HideInInspector : Attribute {}

	public class AudioClip : Object {}
	public class Texture2D : Object {}

	// Keeps what it was set to.
	public class Animator : Behaviour {
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		/// <summary>
		/// A trigger stays set here; in the engine it is reset once a transition uses it.
		/// </summary>
		public void SetTrigger (string name) { parameters[name] = true; }
		public void SetBool (string name, bool value) { parameters[name] = value; }
	}

	// Keeps the clips it played, in order.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();
		public void Play () { played.Add(clip); }
		public void PlayOneShot (AudioClip clip) { played.Add(clip); }
	}

	public class Renderer {
		public string sortingLayerName;
		public int sortingOrder;
	}

	// Counts how often it was played.
	public class ParticleSystem : Component {
		public Renderer renderer = new Renderer();
		public int plays;
		public void Play () { plays++; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

	public struct ContactPoint2D {
		public Vector2 point;
	}

	public class Collision2D {
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}
}
