using UnityEngine;

/// <summary>
/// The gun's settings: damage of a shot and the field of view of each zoom step.
/// </summary>
[System.Serializable]
public class Gun {
	public int Damage;
	public float[] ZoomFOVLists;
	public int IndexZoom;
	public bool Zooming;
}

/// <summary>
/// Fires along the main camera's forward and zooms its field of view.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public Gun CurrentGun;

	// Update is called once per frame
	void Update () {
		// The zoom slider sets IndexZoom directly, so it is kept within the steps here.
		CurrentGun.IndexZoom = Mathf.Clamp (CurrentGun.IndexZoom, 0, CurrentGun.ZoomFOVLists.Length - 1);
		if (CurrentGun.Zooming) {
			Camera.main.fieldOfView = CurrentGun.ZoomFOVLists [CurrentGun.IndexZoom];
		} else {
			Camera.main.fieldOfView = 60;
		}
	}

	public void Shoot () {
		RaycastHit hit;
		if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward, out hit)) {
			Debug.Log ("HIT " + hit.collider.name);
			if (hit.collider.GetComponent<DamageManager> ()) {
				hit.collider.GetComponent<DamageManager> ().hp -= CurrentGun.Damage;
			}
			if (hit.collider.GetComponent<TruckHealth> ()) {
				hit.collider.GetComponent<TruckHealth> ().truckHealth -= CurrentGun.Damage;
			}
			if (hit.collider.GetComponent<OilDrum> ()) {
				hit.collider.GetComponent<OilDrum> ().drumStrength -= CurrentGun.Damage;
			}
		}
	}

	public void Zoom () {
		CurrentGun.Zooming = !CurrentGun.Zooming;
	}

	public void ZoomAdjust (int step) {
		CurrentGun.IndexZoom = Mathf.Clamp (CurrentGun.IndexZoom + step, 0, CurrentGun.ZoomFOVLists.Length - 1);
	}
}
