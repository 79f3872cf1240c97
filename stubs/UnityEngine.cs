// Stand-in for the Unity engine (UnityEngine): a plain host for the game's scripts, not a rebuild.
// It holds only the members that the scripts, the other stand-ins, the example and the tests call.
// PlayerLoop at the end is its own addition: Unity runs the frames itself and has no such call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override string ToString () { return name; }

		/// <summary>
		/// Only a GameObject is handled, and at once. Unity also destroys components and assets,
		/// waits until the end of the frame and calls OnDestroy, which is never sent here.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = obj as GameObject;
			if (go) {
				go.SetActive(false);
				go.transform.parent = null;
				go.Drop();
			}
		}

		/// <summary>
		/// The stand-in loads no scenes, so nothing is destroyed on a load and this has nothing to do.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
		}

		/// <summary>
		/// Copies the object with its children and components; the copy is named as Unity names one.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Component {
			GameObject copy = original.gameObject.Copy();
			copy.name = original.gameObject.name + "(Clone)";
			copy.SetActive(original.gameObject.activeSelf);
			return copy.GetComponent<T>();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Switch(!was);
		}

		// Sends Awake/OnEnable or OnDisable down the hierarchy whose activity has changed.
		private void Switch (bool on) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				if (on) b.Wake(); else if (b.enabled) b.Send("OnDisable");
			}
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.active) child.gameObject.Switch(on);
			}
		}

		internal void Drop () {
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Drop();
		}

		internal GameObject Copy () {
			GameObject copy = new GameObject(name);
			copy.active = false;
			copy.tag = tag;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.Copy();
				childCopy.transform.SetParent(copy.transform);
				childCopy.active = child.gameObject.active;
			}
			return copy;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T>();
			// Searches inactive children too, unlike Unity, whose GetComponentInChildren by
			// default returns a component only from an active object.
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		/// <summary>
		/// Calls the method on every script of this object, with the argument if one is given.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				received |= value == null ? b.Send(methodName) : b.Send(methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			// Matches the whole name only; Unity's Find also takes a path such as parent/child.
			return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			// A tag that no object uses gives null here, unlike Unity, which throws when the tag
			// is not defined.
			return scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public override string ToString () { return gameObject.name; }

		internal virtual Component Clone () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		private List<IEnumerator> routines = new List<IEnumerator>();
		private List<int> routineFrames = new List<int>();
		private Dictionary<string, float> invokes = new Dictionary<string, float>();

		internal override Component Clone () {
			MonoBehaviour b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			b.routines = new List<IEnumerator>();
			b.routineFrames = new List<int>();
			b.invokes = new Dictionary<string, float>();
			return b;
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			if (enabled && !gameObject.destroyed) Send("OnEnable");
		}

		/// <summary>
		/// Calls a message by name, private or public, as Unity finds it; an exception in it is
		/// logged and the frame goes on, as in Unity.
		/// </summary>
		internal bool Send (string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			} catch (Exception e) {
				Debug.LogError(e.InnerException ?? e);
			}
			return m != null;
		}

		/// <summary>
		/// Runs the routine to its first yield; each `yield return null` then waits one frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			// Returns nothing and ignores what the routine yields. WaitForSeconds or any other
			// value waits one frame, where Unity honours the yield instruction.
			if (routine.MoveNext()) {
				routines.Add(routine);
				routineFrames.Add(Time.frameCount);
			}
		}

		public void Invoke (string methodName, float time) {
			// A second Invoke of the same method replaces the pending one, where Unity queues both
			// calls.
			invokes[methodName] = time;
		}

		// Advances the coroutines started before this frame and the Invoke timers.
		internal void Tick () {
			for (int i = 0; i < routines.Count; i++) {
				// Coroutines of a disabled script or an inactive object are only paused here,
				// since Live skips them. Unity stops them when the object is deactivated and keeps
				// them running when only the script is disabled.
				if (routineFrames[i] >= Time.frameCount) continue;
				routineFrames[i] = Time.frameCount;
				if (!routines[i].MoveNext()) {
					routines.RemoveAt(i);
					routineFrames.RemoveAt(i--);
				}
			}
			foreach (string method in invokes.Keys.ToArray()) {
				invokes[method] -= Time.deltaTime;
				if (invokes[method] <= 0) {
					invokes.Remove(method);
					Send(method);
				}
			}
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T> () where T : ScriptableObject, new() {
			// Unlike Unity, no Awake or OnEnable is sent to the new asset.
			return new T();
		}
	}

	public class Transform : Component {
		private Transform parentTr;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTr; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform value) {
			parentTr?.children.Remove(this);
			parentTr = value;
			value?.children.Add(this);
		}

		public Vector3 position {
			// The parent's scale is left out, so a scaled parent does not stretch its children's
			// positions as it would in Unity.
			get { return parentTr == null ? localPosition : parentTr.position + parentTr.rotation * localPosition; }
			set { localPosition = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position); }
		}

		public Quaternion rotation {
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		/// <summary>
		/// A push away from the point that fades to nothing at the radius.
		/// </summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			// Adds straight to velocity, with no mass or force mode. A radius of 0 pushes nothing
			// here, where Unity applies the full force at any distance.
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius) {
				velocity += (away.sqrMagnitude > 0 ? away.normalized : Vector3.up) * explosionForce * (1 - away.magnitude / explosionRadius);
			}
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public float emissionRate;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		/// <summary>No particles are drawn here, so there are none to clear.</summary>
		public void Clear () { }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material {
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor (string name, Color value) { colors[name] = value; }
		public Color GetColor (string name) { return colors.TryGetValue(name, out Color c) ? c : default(Color); }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public Vector2 normalized {
			get {
				float m = (float)Math.Sqrt(x * x + y * y);
				return m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }
		public void Set (float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector4 {
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 n = axis.normalized;
			float h = angle * Mathf.Deg2Rad / 2, s = Mathf.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(h));
		}

		/// <summary>Unity's order: z first, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				float ex = (float)Math.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1, 1));
				float ey = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
		}

		private static float Wrap (float degrees) { return (degrees % 360 + 360) % 360; }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0) return identity;
			Vector3 r = Cross(upwards, f).normalized, u = Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			} else if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			} else {
				float s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
				return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
			}
		}

		private static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(axis, v) * 2;
			return v + t * q.w + Cross(axis, t);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp(value, 0, 1); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color Lerp (Color x, Color y, float t) {
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }
	}

	public static class Random {
		private static System.Random random = new System.Random();
		public static float Range (float minInclusive, float maxInclusive) {
			// NextDouble stays below 1, so maxInclusive is never returned, unlike Unity's float
			// Range, which can return it.
			return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed for each frame and settable by the host; Unity measures the real time of each
		/// frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public enum KeyCode { Space }

	public static class Input {
		internal static bool mouseDown;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis (string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		/// <summary>
		/// Only button 0 is ever down here.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		private static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Application {
		public static string productName = "Game";
		/// <summary>Where saves go; the host may point it elsewhere.</summary>
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), productName);
		public static int loadedLevel;

		/// <summary>Records the level and logs it; the stand-in has no scenes to load.</summary>
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Debug.Log("LoadLevel " + index);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	public class CreateAssetMenuAttribute : Attribute {
		public string fileName, menuName;
		public int order;
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute {
		public SpaceAttribute (float height) { }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}

	public class ExecuteInEditMode : Attribute {
	}

	/// <summary>
	/// The Java bridge of an Android device: a plain stand-in. A returned Java object keeps this
	/// object's class name, and a string call answers it (as getClassName does).
	/// </summary>
	public class AndroidJavaObject {
		protected string className;
		public AndroidJavaObject (string className) { this.className = className; }

		public T Call<T> (string methodName) {
			return (T)(typeof(T) == typeof(string) ? (object)className : new AndroidJavaObject(className));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) { }
		public T CallStatic<T> (string methodName) { return Call<T>(methodName); }
	}

	/// <summary>
	/// The stand-in's own entry, not Unity's: Unity runs its player loop itself and has no public
	/// call for it. The host (the example, the tests) runs frames and hands in the player's input.
	/// </summary>
	public static class PlayerLoop {
		public static void Run (int frames) {
			for (int f = 0; f < frames; f++) {
				Time.frameCount++;
				foreach (MonoBehaviour b in Live()) {
					if (!b.started) {
						b.started = true;
						b.Send("Start");
					}
				}
				Broadcast("FixedUpdate");
				foreach (GameObject g in GameObject.scene.ToArray()) {
					Rigidbody rb = g.GetComponent<Rigidbody>();
					// Physics is only this step: no gravity, drag or collisions, and one step a
					// frame, where Unity may run FixedUpdate and physics none or several times a
					// frame.
					if (rb != null && g.activeInHierarchy && !rb.isKinematic) g.transform.position += rb.velocity * Time.fixedDeltaTime;
				}
				Broadcast("Update");
				foreach (MonoBehaviour b in Live()) b.Tick();
				Input.mouseDown = false;
				Input.keysDown.Clear();
			}
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void Pause (bool paused) { Broadcast("OnApplicationPause", paused); }

		/// <summary>The mouse button goes down in the next frame.</summary>
		public static void PressMouse () { Input.mouseDown = true; }

		/// <summary>The key goes down in the next frame.</summary>
		public static void PressKey (KeyCode key) { Input.keysDown.Add(key); }

		public static void HoldAxis (string axisName, float value) { Input.axes[axisName] = value; }

		/// <summary>Drops every object and the input, for a new scene.</summary>
		public static void Clear () {
			foreach (GameObject g in GameObject.scene.ToArray()) g.Drop();
			Input.axes.Clear();
		}

		private static IEnumerable<MonoBehaviour> Live () {
			return GameObject.scene.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
				.Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		private static void Broadcast (string message, params object[] args) {
			foreach (MonoBehaviour b in Live()) {
				if (b.started || message != "FixedUpdate" && message != "Update") b.Send(message, args);
			}
		}
	}
}
