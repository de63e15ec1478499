// Stand-in for the Unity engine (not Unity's code): objects, components and behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool dead { get { return destroyed; } }

		public static implicit operator bool (Object o) {
			return o != null && !o.dead;
		}

		// The clone keeps the original's activeSelf, tag and pose; each component is copied field by field.
		public static GameObject Instantiate (GameObject original) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			clone.SetActive (original.activeSelf);
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			// Only the object's own components are copied, not its children, and fields pointing
			// at the original's objects still point there; Unity clones the hierarchy and
			// redirects them.
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				copy.awake = false;
				clone.components.Add (copy);
			}
			return clone;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation, Transform parent) {
			GameObject clone = Instantiate (original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.parent = parent;
			return clone;
		}

		public static void Destroy (Object o) {
			// The object counts as gone at once, and marking a component does nothing, since a
			// component's state follows its object; Unity removes the component and destroys at
			// the end of the frame.
			o.destroyed = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T> ();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t) found.Add (t);
			return found.ToArray ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Host.objects.Add (this);
		}

		internal override bool dead {
			get { return destroyed || (transform.parent != null && transform.parent.gameObject.dead); }
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		// A destroyed object can't be used any more.
		public T GetComponent<T> () where T : class {
			if (dead) throw new InvalidOperationException (name + " has been destroyed");
			foreach (Component c in components)
				if (c is T) return c as T;
			return null;
		}

		public Component AddComponent (Type type) {
			// Awake waits for the next frame instead of running here, as it does in Unity.
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy && g.tag == tag) return g;
			return null;
		}
	}

	public class Component : Object {
		internal bool awake;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		internal override bool dead { get { return gameObject.dead; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Host.timers.Add (new Host.Timer { target = this, method = methodName, due = Time.now + time });
		}

		public void CancelInvoke () {
			Host.timers.RemoveAll (t => t.target == this && t.routine == null);
		}

		public void CancelInvoke (string methodName) {
			Host.timers.RemoveAll (t => t.target == this && t.method == methodName && t.routine == null);
		}

		public void StartCoroutine (string methodName) {
			Host.Resume (new Host.Timer { target = this, method = methodName, routine = (System.Collections.IEnumerator)Host.Send (this, methodName) });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}
}
