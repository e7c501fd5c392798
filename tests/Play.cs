// Plays the game as the host does: loads a scene from the host's set-ups, gives the host's
// commands, runs frames and keeps what was printed. A script callback that threw fails the test.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Play : IDisposable {
	public List<string> printed = new List<string> ();

	public Play (string scene, params string[] prefs) {
		Engine.Reset ();
		Engine.Print = printed.Add;
		Scenes.Register ();
		foreach (string pref in prefs) PlayerPrefs.SetInt (pref.Split ('=')[0], int.Parse (pref.Split ('=')[1]));
		Engine.LoadLevel (scene);
		Frames (1);
	}

	public void Do (params string[] commands) {
		foreach (string command in commands) Host.Command (command);
	}
	public void Frames (int n) {
		Do ("frame " + n);
	}

	// The GUI call of the last frame with this text or style name.
	public GUICall? Gui (string name) {
		return Engine.gui.Where (c => c.text == name || c.style == name).Cast<GUICall?> ().FirstOrDefault ();
	}
	// Clicks the middle of that call, then runs a frame more to draw what the click changed.
	public void Click (string name) {
		Rect r = Gui (name).Value.rect;
		Do ("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2), "frame", "frame");
	}

	public GameObject Find (string name) {
		return Host.Find (name);
	}
	public bool Printed (string line) {
		return printed.Contains (line);
	}

	public void Dispose () {
		Assert.DoesNotContain (printed, line => line.StartsWith ("error:"));
	}
}
