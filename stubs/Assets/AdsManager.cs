// Stand-in for the ad network's manager (outside code, not rebuilt): it logs where an interstitial ad would show.
using UnityEngine;

public class AdsManager : MonoBehaviour {

	static AdsManager Instance;

	void Awake () {
		Instance = this;
	}

	public static AdsManager instance{
		get {
			return Instance;
		}
	}

	public void ShowInterstitial () {
		Debug.Log ("Interstitial ad");
	}
}
