// The start: does the Unity player's part. It loads a scene (Scenes.cs), then reads a player's
// commands from standard input, one a line, and runs the frames they ask for.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each command line changes the input, objects or saved values, or runs frames; only "frame"
/// advances time, and input given before it is used by the frames it runs.
/// </summary>
public static class Host {

	// The saved PlayerPrefs, kept between runs as the device keeps them: a line a value.
	const string saved = "playerprefs.txt";

	static void Main (string[] args) {
		if (File.Exists (saved)) {
			// Each saved line reads "float key value" or "int key value". A line whose first word
			// is anything but "float" is parsed as an int.
			foreach (string[] w in File.ReadAllLines (saved).Select (l => l.Split (' '))) {
				if (w[0] == "float") PlayerPrefs.SetFloat (w[1], float.Parse (w[2]));
				else PlayerPrefs.SetInt (w[1], int.Parse (w[2]));
			}
		}
		// Scenes must be registered before LoadLevel, which looks a scene up by name. An unknown
		// name finds index -1, so the engine clears everything and loads nothing.
		Scenes.Register ();
		Engine.LoadLevel (args.Length > 0 ? args[0] : "Level0");
		string line;
		// The loop ends on the quit command or at the end of input. Any exception from a command
		// is reported as "cannot do", and reading goes on.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception) {
				Console.WriteLine ("cannot do: " + line);
			}
		}
		// Writes the values back in the format read above, for example "int Score 120", so the
		// next run starts from them.
		File.WriteAllLines (saved, Engine.Prefs ().Select (p => (p.Value is float ? "float " : "int ") + p.Key + " " + p.Value));
	}

	// Runs one command; blank lines and lines that begin with # are skipped.
	public static void Command (string line) {
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith ("#")) return;
		switch (w[0]) {
		case "frame":
			// "frame" alone runs one frame and "frame 30" runs thirty. Only the last frame's GUI
			// calls are printed, because each frame clears the list first.
			int frames = w.Length > 1 ? int.Parse (w[1]) : 1;
			for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame ();
			foreach (GUICall call in Engine.gui) Engine.Print (call.ToString ());
			break;
		case "click":
			// The click lasts one frame: Frame clears it after OnGUI.
			Engine.click = new Vector2 (float.Parse (w[1]), float.Parse (w[2]));
			break;
		case "touch":
			// For example "touch 100 200 Began". The phase is parsed by its enum name, and the
			// touch is used by the next frame only.
			Engine.touches.Add (new Touch { position = new Vector2 (float.Parse (w[1]), float.Parse (w[2])), phase = (TouchPhase)Enum.Parse (typeof (TouchPhase), w[3]) });
			break;
		case "key":
			Engine.Press ((KeyCode)Enum.Parse (typeof (KeyCode), w[1]));
			break;
		case "tilt":
			// Only the x axis of tilt is set; y and z stay 0.
			Input.acceleration = new Vector3 (float.Parse (w[1]), 0, 0);
			break;
		case "move":
			Named (w[1]).transform.position = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4]));
			break;
		case "turn":
			Named (w[1]).transform.eulerAngles = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4]));
			break;
		case "rpm":
			// Sets the rpm of every WheelCollider under the object, itself included.
			foreach (WheelCollider wheel in Named (w[1]).GetComponentsInChildren<WheelCollider> ()) wheel.rpm = float.Parse (w[2]);
			break;
		case "hit":
			// The second object is the one hit, passed as the collision's gameObject.
			Named (w[1]).SendMessage ("OnCollisionEnter", new Collision (Named (w[2])));
			break;
		case "enter":
			Named (w[1]).SendMessage ("OnTriggerEnter", Named (w[2]).GetComponent<Collider> ());
			break;
		case "show":
			Show (Named (w[1]).transform, "");
			break;
		case "prefs":
			foreach (var pref in Engine.Prefs ()) Engine.Print (pref.Key + " = " + pref.Value);
			break;
		case "quit":
			Engine.quit = true;
			break;
		default:
			// An unknown command throws, and Main reports the line.
			throw new ArgumentException (w[0]);
		}
	}

	// An object by its name, else by its tag.
	public static GameObject Find (string name) {
		GameObject found = GameObject.Find (name);
		return found != null ? found : GameObject.FindGameObjectWithTag (name);
	}

	static GameObject Named (string name) {
		GameObject found = Find (name);
		if (found == null) throw new ArgumentException ("no object " + name);
		return found;
	}

	static void Show (Transform t, string indent) {
		GameObject o = t.gameObject;
		Engine.Print (indent + o.name + (o.activeSelf ? " active " : " inactive ") + t.position + " " + t.eulerAngles);
		// The Transform is skipped because the header line already prints it. Every public
		// instance field is printed except "name".
		foreach (Component c in o.GetComponents<Component> ().Where (c => !(c is Transform))) {
			Engine.Print (indent + "  " + c.GetType ().Name + ": " + string.Join (" ", c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.Name != "name").Select (f => f.Name + "=" + Value (f.GetValue (c)))));
		}
		for (int i = 0; i < t.childCount; i++) Show (t.GetChild (i), indent + "  ");
	}

	static string Value (object v) {
		// The value is compared as UnityEngine.Object, so that type's == operator decides whether
		// it prints as null.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v == null ? "null" : ((UnityEngine.Object)v).name;
		if (v is GUIStyle) return ((GUIStyle)v).name;
		// Array items are printed one by one through this same method.
		if (v is Array) return "[" + string.Join (", ", ((Array)v).Cast<object> ().Select (Value)) + "]";
		return v == null ? "null" : v.ToString ();
	}
}
