using UnityEngine;

/// <summary>
/// An enemy's health. The first frame it is at zero or below counts one kill.
/// </summary>
public class DamageManager : MonoBehaviour {

	public int hp;

	public bool onceFlag;
	// Use this for initialization
	void Start () {
		onceFlag = true;
	}

	// Update is called once per frame
	void Update () {
		if (hp <= 0 && onceFlag) {
			LevelManager.instance.currentLevelKills--;
			onceFlag = false;
			// An orc plays its death and stays; an enemy of the oil drum sets the others running and goes.
			if (gameObject.GetComponent<OrcAnimationManager> ()) {
				gameObject.GetComponent<OrcAnimationManager> ().Die ();
			} else {
				if (OilDrum.instance) {
					OilDrum.instance.EnemyKilledFirst ();
				}
				Destroy (gameObject);
			}
		}
	}
}
