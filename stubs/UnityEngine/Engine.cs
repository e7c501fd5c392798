// Stand-in of the Unity 4 engine's player loop, not a Unity API: the host registers scenes and
// resources here, feeds input and runs frames. A frame runs Start once, FixedUpdate, Update,
// coroutines and OnGUI, then the deferred Destroys and a pending LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frameLength = 1f / 30f;

		public static Action<string> Print = Console.WriteLine;
		public static bool quit;
		public static List<GUICall> gui = new List<GUICall> ();

		// Input for the next frame.
		public static List<Touch> touches = new List<Touch> ();
		public static Vector2? click;
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		internal static double clock;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static bool building;
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static int pendingLevel = -1;
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static List<Routine> routines = new List<Routine> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}
		public static void AddResource (string path, Object asset) {
			Resources.assets[path] = asset;
		}
		// Objects made in build stay outside the scene until instantiated.
		public static GameObject Prefab (Func<GameObject> build) {
			building = true;
			try {
				return build ();
			} finally {
				building = false;
			}
		}
		public static void Press (KeyCode key) {
			pressed.Add (key);
		}
		public static IEnumerable<KeyValuePair<string, object>> Prefs () {
			return PlayerPrefs.values;
		}

		// A new start: no scenes, objects, saved values or time.
		public static void Reset () {
			LoadLevel (-1);
			scenes.Clear ();
			Resources.assets.Clear ();
			PlayerPrefs.values.Clear ();
			clock = 0;
			Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			touches.Clear ();
			pressed.Clear ();
			Input.down.Clear ();
			Input.up.Clear ();
			click = null;
			quit = false;
		}

		public static void LoadLevel (string name) {
			LoadLevel (scenes.FindIndex (s => s.Key == name));
		}
		public static void LoadLevel (int index) {
			foreach (GameObject o in objects.ToList ()) o.Remove ();
			routines.Clear ();
			destroys.Clear ();
			pendingLevel = -1;
			if (index < 0) return;
			Application.loadedLevel = index;
			Print ("scene: " + scenes[index].Key);
			scenes[index].Value ();
		}

		public static void Frame () {
			clock += Time.deltaTime;
			Input.current = touches.ToArray ();
			touches.Clear ();
			Input.up = Input.down;
			Input.down = pressed;
			pressed = new HashSet<KeyCode> ();
			gui.Clear ();

			// Scripts added by a Start start in the same frame.
			List<MonoBehaviour> scripts;
			bool starting;
			do {
				scripts = objects.Where (o => o.activeInHierarchy)
					.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
				starting = false;
				foreach (MonoBehaviour s in scripts) {
					if (!s.started && Runs (s)) {
						s.started = true;
						starting = true;
						Call (s, "Start");
					}
				}
			} while (starting);
			if (Time.timeScale > 0) Each (scripts, "FixedUpdate");
			Each (scripts, "Update");
			foreach (Routine r in routines.ToList ()) {
				if (r.owner != null && clock >= r.until) Resume (r);
			}
			foreach (MonoBehaviour s in scripts) {
				GUI.matrix = Matrix4x4.identity;
				if (Runs (s)) Call (s, "OnGUI");
			}
			click = null;

			foreach (KeyValuePair<Object, double> d in destroys.ToList ()) {
				if (d.Value > clock) continue;
				destroys.Remove (d);
				if (d.Key is GameObject) {
					((GameObject)d.Key).Remove ();
				} else if (d.Key is Component) {
					d.Key.destroyed = true;
					((Component)d.Key).owner.components.Remove ((Component)d.Key);
				}
			}
			routines.RemoveAll (r => r.owner == null);
			if (pendingLevel >= 0) LoadLevel (pendingLevel);
		}

		static bool Runs (MonoBehaviour s) {
			return s != null && s.enabled && s.gameObject.activeInHierarchy;
		}
		static void Each (List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour s in scripts) {
				if (Runs (s)) Call (s, message);
			}
		}

		// Runs a coroutine to its next yield; a yield of seconds waits on scaled time.
		internal static void Resume (Routine r) {
			routines.Remove (r);
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Print ("error: " + r.owner.GetType ().Name + " coroutine: " + e.GetType ().Name + ": " + e.Message);
				return;
			}
			if (!more) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = clock + (wait == null ? Time.deltaTime : wait.seconds);
			routines.Add (r);
		}

		// Calls a script's message, as Unity does, whatever its access; a throw is reported and
		// the frame goes on.
		internal static void Call (Object target, string message, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print ("error: " + target.GetType ().Name + "." + message + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		internal static Type FindType (string className) {
			return AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null);
		}

		// Points a copied component's references to parts of the original at the copied parts.
		internal static void Remap (Component part, Dictionary<Object, Object> map) {
			for (Type t = part.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (part);
					if (value is Object && map.ContainsKey ((Object)value)) {
						f.SetValue (part, map[(Object)value]);
					} else if (value is Object[]) {
						Object[] items = (Object[])((Object[])value).Clone ();
						for (int i = 0; i < items.Length; i++) {
							if ((object)items[i] != null && map.ContainsKey (items[i])) items[i] = map[items[i]];
						}
						f.SetValue (part, items);
					}
				}
			}
		}
	}
}
