// Stand-in for the game engine (UnityEngine), its host-facing part: what the engine's player does
// around the scripts. The host (the example, the tests) registers the scenes, starts a run, plays
// the device and the physics (input, clicks, collisions, triggers, animation events) and advances
// the frames. Not the engine's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Host {
		/// <summary>Seconds of one frame at time scale 1.</summary>
		public static float step = 0.02f;

		/// <summary>A new run of the program, as a new process: no objects, statics as at start, prefs read again from the file.</summary>
		public static void Restart(string prefsFile) {
			Engine.Clear();
			Engine.scenes.Clear();
			Engine.sceneNames.Clear();
			Engine.pendingLevel = -1;
			Time.time = 0;
			Time.timeScale = 1;
			Input.EndFrame();
			Input.keys.Clear();
			Array.Clear(Input.held, 0, 3);
			Input.mousePosition = Vector3.zero;
			Screen.width = 1024;
			Screen.height = 768;
			Application.loadedLevel = 0;
			Application.quit = false;
			Handheld.movie = null;
			Debug.logs.Clear();
			PlayerPrefs.file = prefsFile;
			PlayerPrefs.Forget();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().ToArray()) {
				foreach (AssemblyName name in a.GetReferencedAssemblies()) { Assembly.Load(name); }
			}
			foreach (Type t in Engine.ComponentTypes().Where(t => t.Assembly != typeof(Object).Assembly)) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsLiteral || f.IsInitOnly) { continue; }
					object start;
					if (!initial.TryGetValue(f, out start)) { initial[f] = start = Copy(f.GetValue(null)); }
					f.SetValue(null, Copy(start));
				}
			}
		}

		/// <summary>The statics of the game's scripts as the program started, restored by Restart.</summary>
		static Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();
		static object Copy(object value) { return value is Array ? ((Array)value).Clone() : value; }

		/// <summary>Registers the builder of the scene with this build index and name.</summary>
		public static void Register(int index, string name, Action build) {
			Engine.scenes[index] = build;
			Engine.sceneNames[name] = index;
		}

		/// <summary>Loads a registered scene now, as the player does at launch.</summary>
		public static void Start(int index) { Engine.Load(index); }

		/// <summary>Adds objects to the scene as a loaded scene's: their Awakes run once all are made.</summary>
		public static void Build(Action build) { Engine.Build(build); }

		public static void Frame(int count = 1) {
			for (int i = 0; i < count && !Application.quit; i++) { Engine.Frame(step); }
		}

		/// <summary>Runs frames for this many seconds of game time.</summary>
		public static void Run(float seconds) { Frame((int)Math.Ceiling(seconds / step - 1e-3)); }

		public static void MouseAt(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void Press(float x, float y) {
			MouseAt(x, y);
			Input.held[0] = Input.down[0] = true;
		}

		public static void Release() {
			Input.held[0] = false;
			Input.up[0] = true;
		}

		public static void Key(string key, bool held) {
			if (held) {
				if (Input.keys.Add(key)) { Input.keysDown.Add(key); }
			} else { Input.keys.Remove(key); }
		}

		/// <summary>The touches of the next frame.</summary>
		public static void Touches(params Touch[] touches) { Input.touches = touches; }

		/// <summary>Delivers an event (mouse, NGUI click, animation event) to the object's scripts.</summary>
		public static void Send(GameObject go, string message, object arg = null) {
			Engine.Send(go, message, arg != null, arg, SendMessageOptions.DontRequireReceiver);
		}

		public static void Click(GameObject go) {
			Send(go, "OnMouseDown");
			Send(go, "OnMouseUp");
		}

		/// <summary>Delivers OnCollisionEnter2D to both bodies, each naming the other.</summary>
		public static void Collide(GameObject a, GameObject b, Vector2 relativeVelocity) {
			Send(a, "OnCollisionEnter2D", Contact(b, relativeVelocity));
			Send(b, "OnCollisionEnter2D", Contact(a, -relativeVelocity));
		}

		static Collision2D Contact(GameObject other, Vector2 v) {
			return new Collision2D { transform = other.transform, collider = other.collider2D, rigidbody = other.rigidbody2D, relativeVelocity = v };
		}

		/// <summary>Delivers OnTriggerEnter2D to both objects, each naming the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b) {
			Send(a, "OnTriggerEnter2D", b.collider2D);
			Send(b, "OnTriggerEnter2D", a.collider2D);
		}

		/// <summary>Waits, in real time, for the answers to the web requests made so far.</summary>
		public static void WaitForWeb() {
			Task.WaitAll(WWW.pending.ToArray(), 10000);
			WWW.pending.Clear();
		}
	}
}
