/*
 * Reads commands from standard input, one a line, and plays them on the host: clicks, slider
 * values, aiming the main camera, keys, touches, waits and a listing of what is on screen. Main
 * loads build index 0, then hands each line to Do until input ends or the game quits. After each
 * action, Do runs one frame, and a second one when that frame loaded a scene, so the next command
 * sees the result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the game at build index 0 and plays the player's commands, one a line.
/// </summary>
public static class Player {

	public static void Main () {
		Scenes.Launch ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	public static void Do (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word [0].StartsWith ("#")) {
			return;
		}
		// A click on a button that is missing, inactive or locked falls through every branch and
		// prints "can't"; a verb given with no name throws.
		Button button = word [0] == "click" ? Find<Button> (word [1]) : null;
		Slider slider = word [0] == "slide" ? Find<Slider> (word [1]) : null;
		Collider target = word [0] == "aim" ? Find<Collider> (word [1]) : null;
		if (word [0] == "click" && button && button.interactable) {
			button.onClick.Invoke ();
		} else if (slider) {
			slider.value = float.Parse (word [2]);
		} else if (target) {
			Transform scope = Camera.main.transform;
			scope.rotation = Quaternion.LookRotation (target.transform.position - scope.position);
		} else if (word [0] == "key") {
			Host.Key ((KeyCode)Enum.Parse (typeof (KeyCode), word [1]));
		} else if (word [0] == "touch") {
			Host.Touch (new Vector3 (float.Parse (word [1]), float.Parse (word [2]), 0));
		} else if (word [0] == "wait") {
			// This counts frames, not game time: wait 0.5 runs 30 frames, which is half a game
			// second only at time scale 1.
			for (int frame = 0; frame < float.Parse (word [1]) * 60; frame++) {
				Host.Frame ();
			}
			return;
		} else if (word [0] == "look") {
			Look ();
			return;
		} else {
			Console.WriteLine ("can't " + line);
			return;
		}
		// The action takes one frame; after a load, one more lets the new scene start.
		if (Host.Frame ()) {
			Host.Frame ();
		}
	}

	static T Find<T> (string name) where T : Component {
		foreach (GameObject g in Host.objects) {
			// The first active object with that name and component wins, in the order the objects
			// were made.
			if (g.activeInHierarchy && g.name == name && g.GetComponent<T> ()) {
				return g.GetComponent<T> ();
			}
		}
		return null;
	}

	static void Look () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name + " (" + Host.scene + ") panel "
			+ GuiManager.instance.currentPanel + " timeScale " + Time.timeScale);
		foreach (GameObject g in Host.objects) {
			if (!g.activeInHierarchy) {
				continue;
			}
			if (g.GetComponent<Text> ()) {
				Console.WriteLine ("  " + g.name + ": " + g.GetComponent<Text> ().text);
			}
			if (g.GetComponent<Button> ()) {
				Console.WriteLine ("  [" + g.name + "]" + (g.GetComponent<Button> ().interactable ? "" : " locked"));
			}
			if (g.GetComponent<Slider> ()) {
				Console.WriteLine ("  " + g.name + " = " + g.GetComponent<Slider> ().value);
			}
			if (g.GetComponent<Collider> () || g.GetComponent<Collider2D> ()) {
				Console.WriteLine ("  " + g.name + " at " + g.transform.position);
			}
		}
	}
}
