// The example's commands, one a line: the input a player gives the game and a look at the screen.
// Time runs only within a command, at 30 frames a second.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Vectrosity;

public class Session
{
	/// <summary>
	/// The scene is fully built before the first command runs.
	/// </summary>
	public Session (string prefsFile = null, bool editor = false)
	{
		Scene.Build (prefsFile, editor);
	}

	/// <summary>Runs one command and returns what it prints besides the log.</summary>
	public string Run (string command)
	{
		// Splitting on null splits on any whitespace, and a blank line does nothing.
		string[] words = command.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		// Every word after the first is parsed with the invariant culture, so decimals use a
		// point. A word that is not a number becomes NaN.
		float[] n = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray ();
		switch (words [0]) {
		case "wait":
			// Seconds become a whole number of frames. If frameTime is 1/30, "wait 0.5" runs 15
			// frames.
			Frames ((int)Math.Round (n [0] / UnityHost.frameTime));
			return "";
		case "mouse":
			UnityHost.MoveMouse (n [0], n [1]);
			Frames (1);
			return "";
		case "tap":
			UnityHost.MoveMouse (n [0], n [1]);
			UnityHost.Tap ();
			Frames (1);
			return "";
		case "click":
			// The target is looked up by name among the active objects.
			GameObject target = GameObject.Find (words [1]);
			if (target == null)
				return words [1] + " is not on screen\n";
			UnityHost.Click (target);
			Frames (1);
			return "";
		case "key":
			// PressKey returns false for any name it does not know, and then no frame runs.
			if (!UnityHost.PressKey (words [1]))
				return "no key " + words [1] + " (escape, left, right, up)\n";
			Frames (1);
			return "";
		// A touch begins, moves in ten equal steps and ends, with one frame each, for 12 frames in
		// all. From (0, 0) to (100, 50), step 3 touches (30, 15).
		case "drag":
			var from = new Vector2 (n [0], n [1]);
			var to = new Vector2 (n [2], n [3]);
			UnityHost.Touch (from, TouchPhase.Began);
			Frames (1);
			for (int step = 1; step <= 10; step++) {
				UnityHost.Touch (from + (to - from) * (step / 10f), TouchPhase.Moved);
				Frames (1);
			}
			UnityHost.Touch (to, TouchPhase.Ended);
			Frames (1);
			return "";
		case "show":
			return Show ();
		default:
			return "unknown command " + words [0] + " (wait, mouse, tap, click, key, drag, show)\n";
		}
	}

	static void Frames (int count)
	{
		// Stops early if the game quits partway through.
		for (int i = 0; i < count && !UnityHost.quit; i++)
			UnityHost.Frame ();
	}

	static string Show ()
	{
		var screen = new StringBuilder ();
		var active = UnityHost.ActiveObjects ();
		// "objects" lists only root objects, while "buttons" lists every active object with a
		// Button, wherever it sits.
		screen.AppendLine ("objects: " + string.Join (", ", active.Where (go => go.transform.parent == null).Select (go => go.name)));
		screen.AppendLine ("buttons: " + string.Join (", ", active.Where (go => go.GetComponent<Button> () != null).Select (go => go.name)));
		foreach (string line in VectorLine.ScreenText ())
			screen.AppendLine (line);
		// Fireballs have no line: each is placed as the player's camera sees it.
		GameObject player = GameObject.Find ("Player");
		Camera view = player == null ? null : player.GetComponentInChildren<Camera> ();
		foreach (GameObject go in active)
			if (view != null && go.name == "Shell(Clone)") {
				// A point with p.z > 0 lies in front of the camera. Only shells that land inside
				// the screen are printed.
				Vector3 p = view.WorldToScreenPoint (go.transform.position);
				if (p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height)
					screen.AppendLine (string.Format ("shell at ({0:F0}, {1:F0})", p.x, p.y));
			}
		foreach (GameObject go in active)
			if (go.GetComponent<TextMesh> () != null && go.GetComponent<TextMesh> ().text != "")
				screen.AppendLine ("text " + go.name + " \"" + go.GetComponent<TextMesh> ().text + "\"");
		if (UnityHost.GuiText.Any ())
			screen.AppendLine ("gui: " + string.Join (", ", UnityHost.GuiText));
		return screen.ToString ();
	}
}
