/*
 * Each frame steers this agent toward a target point picked at Start from OrcGenerator. Within 2
 * units it starts one attack and stops the agent.
 */
using UnityEngine;

public class NavigationScript : MonoBehaviour {

	public GameObject target;
	public bool onceFlag;
	// Use this for initialization
	void Start () {
		onceFlag = true;
		target= OrcGenerator.instance.GetOrcTarget ();
	}

	// Update is called once per frame
	void Update () {
		
		gameObject.GetComponent<NavMeshAgent> ().SetDestination (target.transform.position);

		// onceFlag keeps Attack from being started again every frame.
		if (Vector3.Distance (gameObject.transform.position, target.transform.position)<=2.0f && onceFlag) {
			gameObject.GetComponent<OrcAnimationManager> ().Attack ();
			gameObject.GetComponent<NavMeshAgent> ().speed = 0;
			onceFlag = false;
		}
	}
}
