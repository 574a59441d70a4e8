// Stand-in for Unity's objects and components (UnityEngine), with the members that the game's
// scripts and the example host call. Not Unity's code: physics, audio and particles are plain
// records kept by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Copies only the components of this one object, not its children, unlike Unity, which
		/// clones the whole hierarchy. It also accepts only a GameObject, where Unity accepts any
		/// Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { layer = source.layer, tag = source.tag };
			foreach (Component c in source.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes only a GameObject and removes it with all its children after t seconds of engine
		/// time. Unity's Destroy also removes single components and assets.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0f) { Engine.destroys.Add((obj, Engine.time + t)); }

		public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
	}

	public class GameObject : Object {
		public int layer;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool alive = true, kept;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		internal bool Within(GameObject ancestor) {
			for (Transform t = transform; t != null; t = t.parent) if (t.gameObject == ancestor) return true;
			return false;
		}

		/// <summary>By name, or by a "Parent/Child" path whose last names are the object's and its parents'.</summary>
		public static GameObject Find(string path) {
			string[] names = path.Split('/');
			return Engine.objects.FirstOrDefault(o => {
				Transform t = o.transform;
				for (int i = names.Length - 1; i >= 0; i--, t = t.parent) if (t == null || t.gameObject.name != names[i]) return false;
				return true;
			});
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return gameObject.components.FirstOrDefault(c => c.GetType().Name == type); }

		internal virtual Component CopyTo(GameObject copy) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = copy;
			return c;
		}
	}

	public class Transform : Component {
		Transform up;
		Vector3 local;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>A child keeps its place beside its parent; parents are not turned in this game.</summary>
		public Transform parent { get { return up; } set { Vector3 p = position; up = value; position = p; } }
		public Vector3 localPosition { get { return local; } }
		public Vector3 position {
			// Adds only the parent's position and ignores its rotation and scale, unlike Unity's
			// Transform, which applies all three.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		/// <summary>Along the object's own axes, as Space.Self does.</summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on != value && !Engine.building) Engine.Log.Add(GetType().Name + " on " + gameObject.path + " switched " + (value ? "on" : "off"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		/// <summary>Calls a message such as Update or OnGUI by name, as Unity does, if the script has it.</summary>
		internal void Call(string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component CopyTo(GameObject copy) {
			MonoBehaviour c = (MonoBehaviour)base.CopyTo(copy);
			c.started = false;
			return c;
		}
	}

	/// <summary>A sphere of the given radius around its object's position.</summary>
	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;
	}

	/// <summary>
	/// Moving it only moves the transform: there is no gravity, velocity or collision response,
	/// unlike Unity's Rigidbody.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	public class SpringJoint : Component {
		public float spring;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		float end = -1;
		public bool isPlaying { get { return Engine.time < end; } }

		public void Play() {
			end = Engine.time + clip.length;
			Engine.Log.Add("sound " + clip.name + " started");
		}

		public void Stop() {
			if (isPlaying) Engine.Log.Add("sound " + clip.name + " stopped");
			end = -1;
		}
	}

	public class ParticleEmitter : Component {
		bool on;
		public bool emit {
			get { return on; }
			set {
				on = value;
				if (value) Engine.Log.Add("particles from " + gameObject.name + " at " + transform.position);
			}
		}
	}

	public class Mesh : Object {
		Vector2[] uvs = new Vector2[0];
		/// <summary>A copy, as Unity hands out; setting it stores a copy.</summary>
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }
	public class GUIStyle {
		public string name;
	}
}
