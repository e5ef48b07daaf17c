// Stand-in for the Unity engine: only the members that src/ calls, and Engine.Step, the engine's part of one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Vector3 = System.Numerics.Vector3;

namespace UnityEngine {
	public class Object {
		public string name;
		public override string ToString () => name;
		/// <summary>
		/// Removes the object or component at once, unlike Unity, which delays destruction until
		/// after the current Update loop.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is GameObject g) Engine.objects.Remove (g);
			else if (o is Component c) c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		public List<Component> components = new ();
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public static GameObject Find (string name) => Engine.objects.Find (o => o.activeSelf && o.name == name);
		public static GameObject FindWithTag (string tag) => Engine.objects.Find (o => o.activeSelf && o.tag == tag);
		public void SendMessage (string method, object arg) {
			foreach (var s in components.OfType<MonoBehaviour> ().Where (s => s.enabled).ToList ()) Engine.Call (s, method, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public override string ToString () => gameObject.name;
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.routines.Add (routine);
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => Vector3.Transform (Vector3.UnitZ, rotation.q);
	}

	public record struct Quaternion (System.Numerics.Quaternion q) {
		public static Quaternion identity => new (System.Numerics.Quaternion.Identity);
		public static Quaternion Euler (float x, float y, float z) => new (System.Numerics.Quaternion.CreateFromYawPitchRoll (y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new (System.Numerics.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
	}

	public enum Color { white, red }

	public class Collider : Component {
		public bool enabled = true;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, aspect = 16f / 9;
		public Vector3 WorldToViewportPoint (Vector3 point) {
			var v = Vector3.Transform (point - transform.position, System.Numerics.Quaternion.Inverse (transform.rotation.q));
			float h = MathF.Tan (fieldOfView * MathF.PI / 360) * v.Z;
			return new Vector3 (0.5f + v.X / (h * aspect) / 2, 0.5f + v.Y / h / 2, v.Z);
		}
	}

	public class Light : Behaviour {}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public override bool enabled { get => base.enabled; set { base.enabled = value; if (value) Play (); } }
		/// <summary>
		/// Once set, isPlaying stays true in this stub, unlike Unity, where it turns false when the
		/// clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class RuntimeAnimatorController : Object {}
	public class AudioClip : Object {}
	public class RenderTexture : Object {}

	public class Material : Object {
		readonly Dictionary<string, Vector3> vectors = new ();
		public void SetVector (string name, Vector3 value) { vectors[name] = value; }
		public Vector3 GetVector (string name) => vectors.GetValueOrDefault (name);
		public override string ToString () => name + string.Concat (vectors.Select (v => $" {v.Key}={v.Value}"));
	}

	public class RequireComponent : Attribute { public RequireComponent (Type type) {} }
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menu, int order) {} }

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public enum KeyCode { F, Escape }

	public static class Input {
		public static KeyCode? key;
		public static int button = -1;
		public static bool GetKeyDown (KeyCode k) => key == k;
		public static bool GetMouseButtonDown (int b) => button == b;
	}

	public static class Screen {
		public static bool lockCursor;
	}

	public static class Application {
		public static bool quitRequested;
		/// <summary>
		/// Only sets a flag, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit () { quitRequested = true; }
	}

	public static class QualitySettings {
		static int level;
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel () => level;
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public static class Graphics {
		/// <summary>
		/// Does nothing here, unlike Unity, which copies source to destination through the
		/// material's shader.
		/// </summary>
		public static void Blit (RenderTexture source, RenderTexture destination, Material material) {}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		/// <summary>
		/// Every collider counts as a sphere at its object's position, with radius 0.5 unless it is
		/// a SphereCollider, and only an object's first Collider is tested. Unity uses each
		/// collider's real shape.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = default;
			var d = Vector3.Normalize (direction);
			foreach (var o in Engine.objects) {
				var c = o.GetComponent<Collider> ();
				if (!o.activeSelf || c == null || !c.enabled) continue;
				float r = (c as SphereCollider)?.radius ?? 0.5f;
				var oc = o.transform.position - origin;
				float along = Vector3.Dot (oc, d), miss = oc.LengthSquared () - along * along;
				if (oc.Length () < r || miss > r * r) continue;
				float at = along - MathF.Sqrt (r * r - miss);
				if (at >= 0 && at <= maxDistance) {
					maxDistance = at;
					hit.transform = o.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Engine {
		public static List<GameObject> objects = new ();
		public static List<IEnumerator> routines = new ();

		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			var scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (Live).ToList ();
			foreach (var s in scripts.Where (Live)) {
				if (!s.started) {
					s.started = true;
					Call (s, "Start");
				}
				if (Live (s)) Call (s, "Update");
			}
			foreach (var s in scripts.Where (s => Live (s) && s.GetComponent<Camera> () != null)) Call (s, "OnRenderImage", null, null);
			foreach (var r in routines.ToList ()) {
				if (!routines.Contains (r) || r.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) continue;
				try {
					if (!r.MoveNext ()) routines.Remove (r);
				} catch (Exception e) {
					routines.Remove (r);
					Console.WriteLine ("coroutine: " + e.Message);
				}
			}
		}

		static bool Live (MonoBehaviour s) => s.enabled && s.gameObject.activeSelf && objects.Contains (s.gameObject) && s.gameObject.components.Contains (s);

		internal static void Call (MonoBehaviour s, string method, params object[] args) {
			var m = s.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (s, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (s.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public float speed;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string loaded;
		/// <summary>
		/// Clears all objects and coroutines at once and builds nothing, unlike Unity, where the
		/// scene loads in the next frame with its saved objects. Here Program.Build makes them.
		/// </summary>
		public static void LoadScene (string name) {
			Engine.objects.Clear ();
			Engine.routines.Clear ();
			loaded = name;
		}
	}
}
