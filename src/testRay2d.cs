/*
 * On each left mouse press, casts a 2D ray upward from the mouse position and logs the hit
 * collider's name or that nothing was hit.
 */
using UnityEngine;

public class testRay2d : MonoBehaviour {
	

	void Update () {

		if (Input.GetMouseButtonDown (0)) {

		RaycastHit2D hit= Physics2D.Raycast (Input.mousePosition, Vector2.up);

				if (hit) {
					Debug.Log ("Button Activated" + hit.collider.name);
				} else {
				Debug.Log ("Nothing hit");
				}
			
		}
		
	}
}
