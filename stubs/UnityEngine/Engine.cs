// Stand-in for the Unity engine (not Unity's code): settings, time, input, log, sound, animation and camera.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static string version = "1.0";

		public static void Quit () { Host.quit = true; }
	}

	// A line logged again and again is printed once, with its count when another line follows.
	public static class Debug {
		static string last;
		static int repeats;

		public static void Log (object message) {
			string line = "" + message;
			if (line == last) {
				repeats++;
				return;
			}
			if (repeats > 0) Console.WriteLine ("(" + last + ": " + repeats + " more)");
			last = line;
			repeats = 0;
			Console.WriteLine (line);
		}

		public static void LogError (object message) { Log ("Error: " + message); }
	}

	public enum KeyCode { None, Escape }

	// What the host sets for one frame.
	public static class Input {
		internal static KeyCode key;
		internal static bool touch;
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && touch; }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		bool playing;
		public bool isPlaying { get { return playing && enabled; } }

		public void Play () { playing = enabled; }
		/// <summary>
		/// The clip is ignored and nothing plays, unlike Unity, which plays it once.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
	}

	public class Animation : Behaviour {
		public string clip;

		/// <summary>
		/// This only records the name; Unity blends to the clip over time.
		/// </summary>
		public void CrossFade (string animation) { clip = animation; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				Camera c = g ? g.GetComponent<Camera> () : null;
				return c && c.enabled ? c : null;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute {
	}

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored, so adding a script adds nothing with it, unlike Unity.
		/// </summary>
		public RequireComponent (Type type) { }
	}
}
