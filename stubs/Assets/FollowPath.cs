// Stand-in for the outside path-following script: while enabled, it moves its object along its forward at speed.
using UnityEngine;

public class FollowPath : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
}
