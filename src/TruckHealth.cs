/*
 * When truckHealth falls to zero or below, lowers the level's kill quota by one, shows fire and
 * stops the truck's path movement, all once.
 */
using UnityEngine;

public class TruckHealth : MonoBehaviour {

	public int truckHealth;
	public GameObject fireParticles;

	public bool onceFlag;
	// Use this for initialization
	void Start () {
		onceFlag = true;
		fireParticles.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// onceFlag keeps the quota from dropping every frame.
		if(truckHealth <=0 && onceFlag){
			LevelManager.instance.currentLevelKills--;
			Debug.Log ("TRUCK DESTROYED");
			Instantiate (fireParticles);
			fireParticles.SetActive (true);
			onceFlag = false;
			gameObject.GetComponent<FollowPath> ().speed = 0;
		}
	}
}
