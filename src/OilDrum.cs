/*
 * Holds five enemies still until the drum is destroyed or EnemyKilledFirst is called. Start turns
 * off their FollowPath components and makes the drum's rigidbody non-kinematic after half a
 * second. When drumStrength reaches zero or below, Update runs once: it spawns fire, sets the
 * first two enemies' hp to zero, restarts path following for the other three and plays a sound.
 * EnemyKilledFirst instead sends every surviving enemy along its path.
 */
using UnityEngine;

public class OilDrum : MonoBehaviour {

	static OilDrum Instance;

	public int drumStrength;
	public GameObject fireParticles;

	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;

	public bool onceFlag;
	// Use this for initialization
	void Start () {
		Enemy1.gameObject.GetComponent<FollowPath> ().enabled = false;
		Enemy2.gameObject.GetComponent<FollowPath> ().enabled = false;
		Enemy3.gameObject.GetComponent<FollowPath> ().enabled = false;
		Enemy4.gameObject.GetComponent<FollowPath> ().enabled = false;
		Enemy5.gameObject.GetComponent<FollowPath> ().enabled = false;

		onceFlag = true;
		fireParticles.SetActive (false);
		// The drum stays kinematic for the first half second.
		Invoke ("DrumKinematicFalse", 0.5f);
	}

	void Awake () {
		Instance = this;
	}

	public static OilDrum instance{
		get {
			return Instance;
		}
	}

	void DrumKinematicFalse(){
		gameObject.GetComponent<Rigidbody> ().isKinematic = false;
	}
	// Update is called once per frame
	void Update () {
		// onceFlag makes the destruction run once, even though strength stays at or below zero
		// afterwards.
		if(drumStrength <=0 && onceFlag){
			Debug.Log ("TRUCK DESTROYED");
			// A copy of the fire object is spawned, and the original is also shown.
			Instantiate (fireParticles);
			fireParticles.SetActive (true);
			onceFlag = false;

			// A destroyed Unity object tests false here, so enemies that are already gone are
			// skipped.
			if (Enemy1) Enemy1.gameObject.GetComponent<DamageManager> ().hp = 0;
			if (Enemy2) Enemy2.gameObject.GetComponent<DamageManager> ().hp = 0;
			if (Enemy3) Enemy3.gameObject.GetComponent<FollowPath> ().enabled = true;
			if (Enemy4) Enemy4.gameObject.GetComponent<FollowPath> ().enabled = true;
			if (Enemy5) Enemy5.gameObject.GetComponent<FollowPath> ().enabled = true;
			SoundManager.instance.SoundAudioSource.Play ();
		}

	}

	/// <summary>
	/// Each enemy is checked because it may already have been destroyed.
	/// </summary>
	public void EnemyKilledFirst(){
		if (Enemy1) {
			Enemy1.gameObject.GetComponent<FollowPath> ().enabled = true;
			Enemy1.GetComponent<Animation> ().CrossFade ("RunForwardFastNoGun");
		}

		if (Enemy2) {
			Enemy2.gameObject.GetComponent<FollowPath> ().enabled = true;
			Enemy2.GetComponent<Animation> ().CrossFade ("RunForwardFastNoGun");
		}

		if (Enemy3) Enemy3.gameObject.GetComponent<FollowPath> ().enabled = true;
		if (Enemy4) Enemy4.gameObject.GetComponent<FollowPath> ().enabled = true;
		if (Enemy5) Enemy5.gameObject.GetComponent<FollowPath> ().enabled = true;

	}
}
