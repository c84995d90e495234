// Stand-in for the game engine (UnityEngine): the built-in components and assets that the scripts
// in src/ use. Nothing is drawn, simulated or heard: sound, animation and movie calls record what
// they were asked for. Not the engine's own code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		/// <summary>The enabled Camera on the active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		/// <summary>Orthographic: the screen's centre is the camera's x,y and its height spans 2*orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1)); }
	}

	/// <summary>Keeps the body's state; the host plays the physics.</summary>
	public class Rigidbody2D : Component {
		Vector2 v;
		bool sleeping;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;
		public bool fixedAngle;
		public Vector2 velocity { get { return v; } set { v = value; sleeping = false; } }
		/// <summary>Changes the velocity by force / mass over one fixed step of 0.02 s.</summary>
		public void AddForce(Vector2 force) { velocity = v + force / mass * 0.02f; }
		public bool IsSleeping() { return sleeping; }
		public void Sleep() { sleeping = true; }
	}

	public class PhysicsMaterial2D : Object { }

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class Collider : Behaviour { }

	/// <summary>What the host hands to OnCollisionEnter2D: the other body and the relative velocity.</summary>
	public class Collision2D {
		public Transform transform;
		public Collider2D collider;
		public Rigidbody2D rigidbody;
		public Vector2 relativeVelocity;
	}

	public static class Physics {
		/// <summary>The nearest enabled Collider of an active object, each taken as the plane z = its object's z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			Collider best = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>())
				.Where(c => c != null && c.enabled && c.transform.position.z >= ray.origin.z)
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
			if (best == null) { return false; }
			hit.point = new Vector3(ray.origin.x, ray.origin.y, best.transform.position.z);
			hit.transform = best.transform;
			return true;
		}
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) {
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>())
				.Where(c => c != null && c.enabled && Vector2.Distance(c.transform.position, point) <= radius).ToArray();
		}
	}

	public class Renderer : Behaviour {
		public int sortingLayerID;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class GUISkin : Object { }

	public class Texture2D : Object { }

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class AnimationClip : Object {
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Animation : Behaviour {
		/// <summary>The clips asked for, by name; "" for the default clip.</summary>
		public List<string> played = new List<string>();
		public void Play(string clip) { played.Add(clip); }
		public void Play() { played.Add(""); }
	}
}
