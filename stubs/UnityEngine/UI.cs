// Stand-in for the Unity engine (not Unity's code): the UI components and their events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class UnityEvent {
		List<Action> listeners = new List<Action> ();

		public void AddListener (Action call) { listeners.Add (call); }
		public void Invoke () { foreach (Action call in listeners.ToArray ()) call (); }
	}

	public class UnityEvent<T> {
		List<Action<T>> listeners = new List<Action<T>> ();

		public void AddListener (Action<T> call) { listeners.Add (call); }
		public void Invoke (T value) { foreach (Action<T> call in listeners.ToArray ()) call (value); }
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	// Setting the value calls the onValueChanged listeners.
	public class Slider : Behaviour {
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}
