/*
 * Drives one orc's animations, picking by the GameObject's name which component to call for
 * running, damage, attack and death. Start plays the movement animation. NavigationScript calls
 * Attack near the target, and Attack then repeats every three seconds, lowering
 * GateHealth.gateHealth by one each time, until the orc is dead or the game is over; then it calls
 * Die. Die counts the kill in GuiManager once, guarded by isDead. Run and OrcDamage share
 * onceFlag, so after a damage reaction or death neither plays again.
 */
using UnityEngine;

public class OrcAnimationManager : MonoBehaviour {

	/// <summary>
	/// With many orcs, this static reference points to whichever ran Awake last.
	/// </summary>
	static OrcAnimationManager Instance;
	GameObject currentOrc;

	public bool onceFlag;
	public bool isDead;
	// Use this for initialization
	void Start () {
		onceFlag = true;
		// The name checks expect Instantiate's clone names such as "orcgray(Clone)"; any other
		// name falls through to the error log.
		currentOrc = gameObject;
		Debug.Log ("ORC NAME " + currentOrc.name);
		Run ();
	}

	void Awake () {
		Instance = this;
	}

	public static OrcAnimationManager instance{
		get {
			return Instance;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void Run(){

		Debug.Log ("ORC NAME " + currentOrc.name);

		// Skipped once OrcDamage or Die has cleared onceFlag.
		if (onceFlag) {

			if (currentOrc.name.Equals ("orcgray(Clone)")) {
				gameObject.GetComponent<orcrun> ().OrcRun ();
			} else if (currentOrc.name.Equals ("orcyellow(Clone)")) {
				gameObject.GetComponent<orcrun> ().OrcRun ();
			} else if (currentOrc.name.Equals ("orcarcher(Clone)")) {
				gameObject.GetComponent<archerwalk> ().OrcWalk();
			} else if (currentOrc.name.Equals ("orcboss(Clone)")) {
				gameObject.GetComponent<orcwalk> ().OrcWalk();
			} else if (currentOrc.name.Equals ("orcgreen(Clone)")) {
				gameObject.GetComponent<orcwalk> ().OrcWalk();
			} else if (currentOrc.name.Equals ("orcbase(Clone)")) {
				gameObject.GetComponent<orcwalk> ().OrcWalk();
			} else {
				Debug.LogError ("::::::::Undefined ORC:::::::(Clone)");
			}
		}
	}

	/// <summary>
	/// Guarded by isDead, so a kill is counted at most once, also after OrcDamage has cleared
	/// onceFlag.
	/// </summary>
	public void Die(){
		
		if (!isDead) {

			// Cancels the pending repeat of Attack so a dead orc stops hitting the gate.
			CancelInvoke ("Attack");
			// Speed 0 keeps the agent in place while the death animation plays.
			gameObject.GetComponent<NavMeshAgent> ().speed = 0;

			if (currentOrc.name.Equals ("orcyellow(Clone)")) {
				gameObject.GetComponent<orcdie02> ().OrcDie ();
			} else if (currentOrc.name.Equals ("orcgray(Clone)")) {
				gameObject.GetComponent<orcdie02> ().OrcDie ();
			} else if (currentOrc.name.Equals ("orcarcher(Clone)")) {
				gameObject.GetComponent<archerdie> ().OrcDie ();
			} else if (currentOrc.name.Equals ("orcboss(Clone)")) {
				gameObject.GetComponent<orcdie01> ().OrcDie ();
			} else if (currentOrc.name.Equals ("orcgreen(Clone)")) {
				gameObject.GetComponent<orcdie01> ().OrcDie ();
			} else if (currentOrc.name.Equals ("orcbase(Clone)")) {
				gameObject.GetComponent<orcdie01> ().OrcDie ();
			} else {
				Debug.LogError ("::::::::Undefined ORC:::::::(Clone)");
			}	

			GuiManager.instance.monstersKilled++;
			// The label shows the running total, e.g. "4" after the fourth kill.
			GuiManager.instance.level6Kills.text = string.Empty + GuiManager.instance.monstersKilled;
			isDead = true;
			Invoke ("SetOnceFlagFalse", 1.0f);
			// Clearing onceFlag stops any later damage reaction or movement animation on the dead
			// orc.
			onceFlag = false;
		}

	}

	/// <summary>
	/// Plays the damage reaction only once; clearing onceFlag also blocks later Run calls.
	/// </summary>
	public void OrcDamage(){
		
		if (onceFlag) {

			if (currentOrc.name.Equals ("orcyellow(Clone)")) {
				gameObject.GetComponent<orcdamage02> ().OrcDamage ();
			} else if (currentOrc.name.Equals ("orcgray(Clone)")) {
				gameObject.GetComponent<orcdamage02> ().OrcDamage ();
			} else if (currentOrc.name.Equals ("orcarcher(Clone)")) {
				gameObject.GetComponent<archerdamage> ().OrcDamage ();
			} else if (currentOrc.name.Equals ("orcboss(Clone)")) {
				gameObject.GetComponent<orcdamage01> ().OrcDamage ();
			} else if (currentOrc.name.Equals ("orcgreen(Clone)")) {
				gameObject.GetComponent<orcdamage01> ().OrcDamage ();
			} else if (currentOrc.name.Equals ("orcbase(Clone)")) {
				gameObject.GetComponent<orcdamage01> ().OrcDamage ();
			} else {
				Debug.LogError ("::::::::Undefined ORC:::::::(Clone)");
			}
			onceFlag = false;
		}
	}

	public void Attack(){

		if (currentOrc.name.Equals ("orcyellow(Clone)")) {
			gameObject.GetComponent<orcskill07> ().OrcAttack ();
		} else if (currentOrc.name.Equals ("orcgray(Clone)")) {
			gameObject.GetComponent<orcskill06> ().OrcAttack ();
		} else if (currentOrc.name.Equals ("orcarcher(Clone)")) {
			gameObject.GetComponent<archerskill> ().OrcAttack ();
		} else if (currentOrc.name.Equals ("orcboss(Clone)")) {
			gameObject.GetComponent<orcskill04> ().OrcAttack ();
		} else if (currentOrc.name.Equals ("orcgreen(Clone)")) {
			gameObject.GetComponent<orcskill02> ().OrcAttack ();
		} else if (currentOrc.name.Equals ("orcbase(Clone)")) {
			gameObject.GetComponent<orcskill01> ().OrcAttack ();
		} else {
			Debug.LogError ("::::::::Undefined ORC:::::::(Clone)");
		}



		// The attack animation always plays first. While the orc is alive and the game is on, the
		// gate then loses one point and the next attack is set 3 seconds later: five attacks take
		// 5 health over 12 seconds.
		if (!isDead && !GateHealth.instance.isGameOver) {
			GateHealth.instance.gateHealth--;
			Invoke ("Attack", 3.0f);
		}
		else {
			// Reached after death or game over. The attack loop ends through Die, whose isDead
			// check keeps a dead orc from being counted twice.
			Die ();
		}
	}

	/// <summary>
	/// Target of the delayed Invoke in Die.
	/// </summary>
	public void SetOnceFlagFalse(){
		onceFlag = false;
	}
}
