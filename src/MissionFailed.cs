using UnityEngine;

public class MissionFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("MissionFailed Name "+gameObject.name);
	}

	/// <summary>
	/// Ends the game when something tagged "spine" touches this object.
	/// </summary>
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "spine") {
			Debug.Log ("MissionFailed");
			GuiManager.instance.OnGameOver ();
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
