// Stand-in for the Unity engine's player loop, input, GUI and scene loading (UnityEngine), with the
// members that the game's scripts call. Not Unity's code. The host (example/) registers the scenes
// as builders, starts one with Play and runs frames with Frame; Log and Drawn hold what a player
// would hear and see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The build list: each scene's name and the code that builds its objects.</summary>
		public static (string name, Action build)[] Scenes = new (string, Action)[0];
		public static readonly string[] Layers = new string[32];
		/// <summary>Levels loaded, sounds started or stopped, particles, destroyed objects, switched behaviours, quit.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>What the last frame's Repaint pass drew.</summary>
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static bool Quit { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static List<KeyCode> held = new List<KeyCode>(), down = new List<KeyCode>();
		internal static bool axesReset, building;
		internal static float time;
		internal static string level;

		/// <summary>Starts the game afresh in the named scene, as pressing Play in it does.</summary>
		public static void Play(string scene) {
			objects.Clear(); destroys.Clear(); routines.Clear(); touching.Clear(); Log.Clear(); held.Clear();
			time = 0; Quit = false;
			Load(scene);
		}

		/// <summary>Runs one frame with these keys held.</summary>
		public static void Frame(params KeyCode[] keys) {
			down = keys.Except(held).ToList();
			held = keys.ToList();
			axesReset = false;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			Touch();
			foreach (MonoBehaviour b in Live()) b.Call("Update");
			foreach (var r in routines.Where(r => r.at <= time).ToList()) {
				routines.Remove(r);
				if (r.owner.gameObject.alive) Resume(r.owner, r.routine);
			}
			Drawn.Clear();
			var passes = new[] { EventType.Layout }.Concat(down.Select(k => EventType.KeyDown)).Append(EventType.Repaint).ToList();
			for (int i = 0; i < passes.Count; i++) {
				Event.current = new Event { type = passes[i], keyCode = passes[i] == EventType.KeyDown ? down[i - 1] : KeyCode.None };
				foreach (MonoBehaviour b in Live()) {
					GUI.color = Color.white;
					GUILayout.rows = 0;
					if (b.enabled) b.Call("OnGUI");
				}
			}
			foreach (var d in destroys.Where(d => d.at <= time).ToList()) {
				destroys.Remove(d);
				if (!d.obj.alive) continue;
				Log.Add("destroyed " + d.obj.path);
				objects.Where(o => o.Within(d.obj)).ToList().ForEach(Remove);
			}
			if (level != null) Load(level);
		}

		static List<MonoBehaviour> Live() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Remove(GameObject o) {
			o.alive = false;
			objects.Remove(o);
		}

		static void Load(string scene) {
			level = null;
			objects.Where(o => !objects.Any(k => k.kept && o.Within(k))).ToList().ForEach(Remove);
			building = true;
			Scenes.First(s => s.name == scene).build();
			building = false;
			Log.Add("loaded " + scene);
		}

		/// <summary>Sends OnTriggerEnter both ways when two colliders, one of them a trigger, begin to overlap.</summary>
		static void Touch() {
			var colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", a);
				}
			touching = now;
		}

		/// <summary>Runs a coroutine to its next yield, and has it resumed once the wait it yields is over.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public readonly record struct Drawing(string Kind, string What, Rect Rect, float Alpha) {
		public override string ToString() { return Kind + " \"" + What + "\" " + Rect + (Alpha < 1 ? " alpha " + Alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : ""); }
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 64; } }
		public static float realtimeSinceStartup { get { return Engine.time; } }
	}

	public static class Input {
		public static bool GetKey(KeyCode key) { return !Engine.axesReset && Engine.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return !Engine.axesReset && Engine.down.Contains(key); }
		public static void ResetInputAxes() { Engine.axesReset = true; }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void LoadLevel(int index) { Engine.level = Engine.Scenes[index].name; }
		public static void Quit() {
			if (!Engine.Quit) Engine.Log.Add("quit");
			Engine.Quit = true;
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public struct LayerMask {
		public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.Layers, layerName); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum EventType { Layout, KeyDown, Repaint }

	public class Event {
		public static Event current;
		public EventType type;
		public KeyCode keyCode;

		public static Event KeyboardEvent(string key) { return new Event { type = EventType.KeyDown, keyCode = Enum.Parse<KeyCode>(key, true) }; }
		public override bool Equals(object obj) { return obj is Event e && e.type == type && e.keyCode == keyCode; }
		public override int GetHashCode() { return (int)type * 256 + (int)keyCode; }
	}

	public static class GUI {
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;

		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", text.Length > 0 ? text : style?.name, position); }
		public static void TextArea(Rect position, string text, GUIStyle style) { Draw("TextArea", text, position); }
		public static void Label(Rect position, Texture image) { Draw("Label", image?.name, position); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", image?.name, position); }

		internal static void Draw(string kind, string what, Rect position) {
			if (Event.current.type == EventType.Repaint) Engine.Drawn.Add(new Drawing(kind, what, position, color.a));
		}
	}

	public static class GUILayout {
		internal static int rows;
		/// <summary>Laid out one row of 20 pixels under another.</summary>
		public static void Label(string text) { GUI.Draw("Label", text, new Rect(0, 20 * rows++, Screen.width, 20)); }
	}
}
