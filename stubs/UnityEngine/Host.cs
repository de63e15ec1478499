// Stand-in for the Unity engine (not Unity's code): scene loading, and the host's side, which is not Unity API:
// the build list, the callback that builds a scene, frames of 1/60 s, the next frame's input, and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Host {
		public static string[] scenes;
		public static Action<int> build;
		public static int scene;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static int next = -1;
		internal static List<Timer> timers = new List<Timer> ();
		static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// An Invoke, or a coroutine waiting to go on.
		internal class Timer {
			public Component target;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		public static void Launch (int index) {
			Time.timeScale = 1;
			Time.now = 0;
			Random.numbers = new System.Random (1);
			quit = false;
			next = index;
			Load ();
		}

		public static void Key (KeyCode key) { Input.key = key; }

		public static void Touch (Vector3 point) {
			Input.touch = true;
			Input.mousePosition = point;
		}

		// Runs one frame, after a load that the host's click asked for; true when a scene was loaded at its end.
		public static bool Frame () {
			if (next >= 0) Load ();
			Time.deltaTime = Time.timeScale / 60;
			Time.now += Time.deltaTime;
			List<Component> woken = new List<Component> ();
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (!c.awake && g.activeInHierarchy) {
						c.awake = true;
						woken.Add (c);
						Send (c, "Awake");
					}
			foreach (Component c in woken) Send (c, "Start");
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (c.awake && c is Behaviour b && b.enabled && g.activeInHierarchy) Send (c, "Update");
			foreach (Timer t in timers.ToArray ()) {
				if (t.due > Time.now || !timers.Remove (t) || !t.target) continue;
				if (t.routine == null) Send (t.target, t.method);
				else Resume (t);
			}
			Collide ();
			Input.key = KeyCode.None;
			Input.touch = false;
			objects.RemoveAll (g => g.dead);
			if (next < 0) return false;
			Load ();
			return true;
		}

		static void Load () {
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear ();
			timers.Clear ();
			contacts.Clear ();
			scene = next;
			next = -1;
			build (scene);
		}

		internal static void Resume (Timer t) {
			try {
				if (!t.routine.MoveNext ()) return;
			} catch (Exception e) {
				Debug.LogError (e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = Time.now + (wait == null ? 0 : wait.seconds);
			timers.Add (t);
		}

		// Two active colliders that start to overlap, one of them with a Rigidbody, both get OnCollisionEnter.
		static void Collide () {
			SphereCollider[] all = Object.FindObjectsOfType<SphereCollider> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					SphereCollider a = all [i], b = all [j];
					bool touching = (a.GetComponent<Rigidbody> () || b.GetComponent<Rigidbody> ())
						&& Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius;
					if (!touching) contacts.Remove ((a, b));
					else if (contacts.Add ((a, b))) {
						Tell (a.gameObject, b.gameObject);
						Tell (b.gameObject, a.gameObject);
					}
				}
		}

		static void Tell (GameObject g, GameObject other) {
			foreach (Component c in g.components.ToArray ()) Send (c, "OnCollisionEnter", new Collision { gameObject = other });
		}

		// Calls a message by name, private ones too; an exception is logged, as Unity does.
		internal static object Send (Component c, string name, params object[] args) {
			MethodInfo m;
			if (!methods.TryGetValue ((c.GetType (), name), out m))
				methods [(c.GetType (), name)] = m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (c, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
		public string name;
	}

	// A load takes effect at the end of the frame.
	public static class SceneManager {
		public static Scene GetActiveScene () { return new Scene { buildIndex = Host.scene, name = Host.scenes [Host.scene] }; }
		public static void LoadScene (int sceneBuildIndex) { Host.next = sceneBuildIndex; }
		public static void LoadScene (string sceneName) { LoadScene (Array.IndexOf (Host.scenes, sceneName)); }
		public static void LoadSceneAsync (int sceneBuildIndex) { LoadScene (sceneBuildIndex); }
	}
}
