// Stand-in of the Unity 4 engine (UnityEngine): time, input, screen, application, saved
// preferences, resources, the immediate-mode GUI and the log. What Unity would show or send
// is printed through Engine.Print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>
		/// Each frame counts the fixed Engine.frameLength times timeScale, whereas Unity measures
		/// how long the last frame really took.
		/// </summary>
		public static float deltaTime { get { return Engine.frameLength * timeScale; } }
		public static float time { get { return (float)Engine.clock; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		internal static Touch[] current = new Touch[0];
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		public static Vector3 acceleration;
		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }

		public static Touch GetTouch (int index) { return current[index]; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1280 by 800 here, whereas Unity reports the device's actual size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static int sleepTimeout;
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name) {
			Engine.pendingLevel = Engine.scenes.FindIndex (s => s.Key == name);
		}
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}
		public static void OpenURL (string url) {
			Engine.Print ("url: " + url);
		}
		public static void Quit () {
			Engine.Print ("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key) { return values.ContainsKey (key) ? (int)values[key] : 0; }
		public static float GetFloat (string key) { return values.ContainsKey (key) ? (float)values[key] : 0f; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
	}

	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path) {
			return assets.ContainsKey (path) ? assets[path] : null;
		}
		public static Object Load (string path, Type systemTypeInstance) {
			Object asset = Load (path);
			return systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}
		public static T[] LoadAll<T> (string path) where T : Object {
			return assets.Where (a => a.Key.StartsWith (path + "/")).Select (a => a.Value).OfType<T> ().ToArray ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print ("log: " + message);
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius) {
			Engine.Print ("gizmo: sphere " + center + " radius " + radius + " " + color);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public string name = "";
		public GUIStyleState normal = new GUIStyleState ();
	}

	// One GUI call of a frame, as the host prints it.
	public struct GUICall {
		public string kind, text, style;
		public Rect rect;

		public override string ToString () { return kind + " \"" + text + "\" " + style + " " + rect; }
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button (Rect position, string text) {
			return Button (position, text, new GUIStyle { name = "button" });
		}
		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect r = Record ("Button", text, style.name, position);
			return Engine.click.HasValue && r.Contains (Engine.click.Value);
		}
		public static void Label (Rect position, string text, GUIStyle style) {
			Record ("Label", text, style.name, position);
		}
		public static void Box (Rect position, string text, GUIStyle style) {
			Record ("Box", text, style.name, position);
		}
		public static void DrawTexture (Rect position, Texture image) {
			Record ("DrawTexture", image == null ? "" : image.name, "", position);
		}

		static Rect Record (string kind, string text, string style, Rect position) {
			Vector3 corner = matrix.MultiplyPoint3x4 (new Vector3 (position.x, position.y, 0));
			Vector3 far = matrix.MultiplyPoint3x4 (new Vector3 (position.x + position.width, position.y + position.height, 0));
			Rect r = new Rect (corner.x, corner.y, far.x - corner.x, far.y - corner.y);
			Engine.gui.Add (new GUICall { kind = kind, text = text, style = style, rect = r });
			return r;
		}
	}
}
