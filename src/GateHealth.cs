using UnityEngine;

/// <summary>
/// The gate the orcs strike. When its health runs out the run is over and the score is saved.
/// </summary>
public class GateHealth : MonoBehaviour {

	static GateHealth Instance;

	public int gateHealth;
	public bool isGameOver;

	void Awake () {
		Instance = this;
	}

	public static GateHealth instance{
		get {
			return Instance;
		}
	}

	// Update is called once per frame
	void Update () {
		if (gateHealth <= 0 && !isGameOver) {
			isGameOver = true;
			GuiManager.instance.SaveScore ();
			GuiManager.instance.OnGameOver ();
		}
	}
}
