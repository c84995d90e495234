// Stand-in for the game engine (UnityEngine): objects, components, behaviours and the frame loop
// that runs them, as shared/engine.md describes. Written from the callers in src/; no rendering,
// physics or sound. Not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		public string name = "";

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) { return aNull && bNull; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		internal Object CopyFields() { return (Object)MemberwiseClone(); }

		/// <summary>Clones the object with its components and children; a component in gives the clone's one out.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : (GameObject)original;
			GameObject copy = Engine.Clone(src);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AwakeTree(copy);
			return comp != null ? copy.components[src.components.IndexOf(comp)] : copy;
		}
		public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject") : this(name, true) { }
		internal GameObject(string name, bool withTransform) {
			this.name = name;
			Engine.objects.Add(this);
			if (withTransform) {
				transform = new Transform();
				Engine.Attach(this, transform);
			}
		}
		internal void SetTransform(Transform t) { transform = t; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			// Activation only runs Awake on components that have not had it; OnEnable and
			// OnDisable are never called here, unlike Unity, which calls them whenever an object
			// turns active or inactive.
			if (!was && activeInHierarchy) { Engine.AwakeTree(this); }
		}
		public bool CompareTag(string t) { return tag == t; }
		public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T && !c.destroyed); }
		public Component GetComponent(string type) {
			Type t = Engine.FindType(type);
			return t == null ? null : components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string type) { return AddComponent(Engine.FindType(type)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			// As the inspector serializes them, public strings and arrays are empty, never null.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue(c) != null) { continue; }
				if (f.FieldType == typeof(string)) { f.SetValue(c, ""); }
				else if (f.FieldType.IsArray) { f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0)); }
			}
			Engine.Attach(this, c);
			if (activeInHierarchy && !Engine.loading) { Engine.Awake(c); }
			return c;
		}
		public void SendMessage(string method) { Engine.Send(this, method, false, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { Engine.Send(this, method, false, null, options); }
		public void SendMessage(string method, object value) { Engine.Send(this, method, true, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value, SendMessageOptions options) { Engine.Send(this, method, true, value, options); }
		/// <summary>
		/// Any tag string is accepted, and a tag with no active object gives null; Unity throws
		/// when the tag is not defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour {
		/// <summary>Calls the named method, private ones too, after time seconds of game time.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == this && i.method == methodName); }
		/// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Engine.Routine r = new Engine.Routine { owner = this, routine = routine };
			if (Engine.Step(r)) { Engine.routines.Add(r); }
			return new Coroutine();
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		internal Vector3 local;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		/// <summary>The world position: the parent's position plus this one's offset from it.</summary>
		public Vector3 position {
			// Offsets are simply added, so a parent's rotation and scale play no part here, unlike
			// Unity, where they turn and stretch the child's local position.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if ((object)parentTransform != null) { parentTransform.children.Remove(this); }
				parentTransform = value;
				if (value != null) { value.children.Add(this); }
				position = p;
			}
		}
	}

	/// <summary>The scene, the frame loop and the message machinery behind the classes above.</summary>
	internal static class Engine {
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public object waiting; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool loading;
		internal static int pendingLevel = -1;
		internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static Dictionary<string, int> sceneNames = new Dictionary<string, int>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static Type FindType(string name) {
			Type t;
			if (!types.TryGetValue(name, out t)) {
				t = ComponentTypes().FirstOrDefault(x => x.Name == name);
				types[name] = t;
			}
			return t;
		}

		/// <summary>The component types of the engine's, the game's and every other loaded assembly.</summary>
		internal static IEnumerable<Type> ComponentTypes() {
			return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
				.Where(t => typeof(Component).IsAssignableFrom(t) && !t.ContainsGenericParameters);
		}

		static MethodInfo Method(Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls the method if the behaviour has it; an exception is logged and the caller goes on.</summary>
		internal static bool Call(Component c, string name, bool hasArg = false, object arg = null) {
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) { return false; }
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[0];
			if (ps.Length == 1) {
				if (!hasArg) {
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": it requires 1 parameter");
					return true;
				}
				Type pt = ps[0].ParameterType;
				args = new object[] { arg is IConvertible && !pt.IsInstanceOfType(arg) ? Convert.ChangeType(arg, pt) : arg };
			}
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Send(GameObject go, string method, bool hasArg, object arg, SendMessageOptions options) {
			bool received = false;
			if (go.activeInHierarchy) {
				foreach (Component c in go.components.ToArray()) {
					if (!c.destroyed) { received |= Call(c, method, hasArg, arg); }
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + method + " has no receiver!");
			}
		}

		internal static void Attach(GameObject go, Component c) {
			c.gameObject = go;
			go.components.Add(c);
		}

		internal static void Awake(Component c) {
			c.awoken = true;
			Call(c, "Awake");
		}

		/// <summary>Runs Awake on every component of the object and its children that has not had it.</summary>
		internal static void AwakeTree(GameObject go) {
			if (loading || !go.activeInHierarchy) { return; }
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken && !c.destroyed) { Awake(c); }
			}
			foreach (Transform child in go.transform.children.ToArray()) { AwakeTree(child.gameObject); }
		}

		internal static GameObject Clone(GameObject src) {
			GameObject go = new GameObject(src.name + "(Clone)", false);
			go.tag = src.tag;
			go.active = src.active;
			foreach (Component c in src.components) {
				Component copy;
				if (c is Transform) {
					Transform t = new Transform();
					t.local = ((Transform)c).position;
					t.rotation = ((Transform)c).rotation;
					go.SetTransform(t);
					copy = t;
				} else {
					// Copies the fields shallowly: an array, list or reference into the original's
					// hierarchy still points at the original's, whereas Unity gives the clone its
					// own copies and remaps references within the cloned hierarchy.
					copy = (Component)c.CopyFields();
					copy.awoken = copy.started = false;
				}
				Attach(go, copy);
			}
			foreach (Transform child in src.transform.children) {
				GameObject cc = Clone(child.gameObject);
				cc.transform.parent = go.transform;
				cc.transform.local = child.local;
			}
			return go;
		}

		internal static void DestroyNow(Object o) {
			if (o == null) { return; }
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) { DestroyNow(child.gameObject); }
			// No OnDestroy is called on the destroyed components here, unlike Unity.
			foreach (Component c in go.components) { c.destroyed = true; }
			go.destroyed = true;
			if (go.transform.parent != null) { go.transform.parent.children.Remove(go.transform); }
			objects.Remove(go);
		}

		/// <summary>Builds a scene: every Awake runs after the whole scene is made, as a loaded scene's do.</summary>
		internal static void Build(Action build) {
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray()) { AwakeTree(go); }
		}

		internal static void Load(int index) {
			Action build;
			if (!scenes.TryGetValue(index, out build)) {
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			Clear();
			Application.loadedLevel = index;
			Build(build);
		}

		/// <summary>Destroys the scene's objects with their pending invokes, coroutines and destroys.</summary>
		internal static void Clear() {
			foreach (GameObject go in objects.ToArray()) { DestroyNow(go); }
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
		}

		static bool Ready(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Advances a coroutine; false when it has ended or threw.</summary>
		internal static bool Step(Routine r) {
			try {
				if (!r.routine.MoveNext()) { return false; }
				r.waiting = r.routine.Current;
				return true;
			}
			catch (Exception e) { Debug.LogException(e); return false; }
		}

		internal static void Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] all = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in all) {
				if (Ready(b) && !b.started) { b.started = true; Call(b, "Start"); }
			}
			// FixedUpdate runs exactly once per frame, before any Update, whatever the step; Unity
			// runs it zero or more times per frame on its own fixed step. No LateUpdate pass
			// follows here.
			foreach (string callback in new[] { "FixedUpdate", "Update" }) {
				foreach (MonoBehaviour b in all) {
					if (Ready(b) && b.started) { Call(b, callback); }
				}
			}
			foreach (Invocation i in invokes.Where(x => x.due <= Time.time).OrderBy(x => x.due).ToArray()) {
				invokes.Remove(i);
				if (!i.target.destroyed) { Call(i.target, i.method); }
			}
			foreach (Routine r in routines.ToArray()) {
				WWW w = r.waiting as WWW;
				// A routine waits only on an unfinished WWW; every other yielded value resumes it
				// on the next frame, so unlike Unity a yielded WaitForSeconds does not hold it for
				// its seconds.
				if (w != null && !w.isDone && !r.owner.destroyed) { continue; }
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !Step(r)) { routines.Remove(r); }
			}
			GUI.boxes.Clear();
			foreach (MonoBehaviour b in all) {
				if (Ready(b) && b.started) { Call(b, "OnGUI"); }
			}
			foreach (KeyValuePair<Object, float> d in destroys.Where(x => x.Value <= Time.time).ToArray()) {
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
			Input.EndFrame();
		}
	}
}
