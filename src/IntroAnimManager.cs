/*
 * Plays a timed intro sequence. Awake hides musicAd and Start hides the other objects, then a
 * coroutine reveals them one after another with fixed waits. At the end it sets two PlayerPrefs
 * flags and loads the scene with build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroAnimManager : MonoBehaviour {

	public GameObject image1;
	public GameObject image2;

	public GameObject message;
	public GameObject reply;

	public GameObject phone;
	public GameObject phoneRing;

	public GameObject text1;
	public GameObject text2;

	public GameObject musicAd;
	/// <summary>
	/// Awake runs before any Start, so musicAd is hidden even before the other objects.
	/// </summary>
	void Awake () {
		musicAd.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		// Every object starts hidden, so only the coroutine decides when each one appears.
		image1.SetActive (false);
		image2.SetActive (false);

		message.SetActive (false);
		reply.SetActive (false);

		phone.SetActive (false);
		phoneRing.SetActive (false);

		text1.SetActive (false);
		text2.SetActive (false);

		StartCoroutine ("PlayIntroAnimation");
	}
	
	IEnumerator PlayIntroAnimation(){
		// The waits add up to 2+3+5+2+1+1+4+1.5 = 19.5 seconds before the scene load.
		yield return new WaitForSeconds (2.0f);
		image1.SetActive (true);

		phone.SetActive (true);

		yield return new WaitForSeconds (3.0f);
		phoneRing.SetActive (true);

		yield return new WaitForSeconds (5.0f);
		image2.SetActive (true);
		// The ringing phone is removed as the second image appears.
		phoneRing.SetActive (false);
		phone.SetActive (false);
		yield return new WaitForSeconds (2.0f);

		message.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		text1.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		text2.SetActive (true);

		yield return new WaitForSeconds (4.0f);
		reply.SetActive (true);
		yield return new WaitForSeconds (1.5f);

		// Both flags are set only if the sequence runs to its end.
		PlayerPrefs.SetInt ("fisrtplay", 1);
		PlayerPrefs.SetInt ("gamestart", 0);

		SceneManager.LoadSceneAsync (0);

	}
	// Update is called once per frame
	void Update () {
		
	}
}
