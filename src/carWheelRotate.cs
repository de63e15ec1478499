using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spins a wheel a little each frame, so the speed depends on frame rate.
/// </summary>
public class carWheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	IEnumerator  WaitforSec(){
		yield return new WaitForSeconds (3); 
		Debug.Log ("3 Sec Later");
		yield return new WaitForSeconds (3); 
		Debug.Log ("6 Sec Later");

	}
	
	// Update is called once per frame
	void Update () {
		// rotation.x is a quaternion part between -1 and 1, not an angle, so each step is about 5
		// to 6 degrees.
		transform.Rotate(new Vector3(transform.rotation.x+5,0,0));
		
	}
}
