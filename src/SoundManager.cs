/*
 * Applies and stores a sound setting under the "sound" pref, where 0 means on and 1 off. Start
 * collects the scene's AudioSources and applies the stored setting. SoundOn and SoundOff enable or
 * disable those sources, set the global listener volume and toggle the soundOn object. In
 * build-index scene 0, Update restarts the music whenever it stops while sound is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

	static SoundManager Instance;
	public AudioSource MusicAudioSource;
	public AudioSource SoundAudioSource;
	public AudioSource ButtonAudioSource;
	public GameObject soundOn;
	public GameObject soundOff;

	public AudioSource[]soundAd;

	void Awake () {
		Instance = this;
	}

	public static SoundManager instance{
		get {
			return Instance;
		}
	}

	// Use this for initialization
	void Start () {
		// Only sources found at Start are collected; sources added later are not switched on or
		// off.
		soundAd = FindObjectsOfType<AudioSource> ();
		if (PlayerPrefs.GetInt ("sound") == 0) {
			SoundOn ();
		} else {
			SoundOff ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (SceneManager.GetActiveScene ().buildIndex == 0 && !MusicAudioSource.isPlaying && PlayerPrefs.GetInt ("sound") == 0) {
			MusicAudioSource.Play ();
		}
	}

	public void SoundOn(){
		for (int i = 0; i < soundAd.Length; i++) {
			soundAd[i].enabled = true;
		}
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("sound",0);
		soundOn.SetActive (false);
	}

	public void SoundOff(){
		for (int i = 0; i < soundAd.Length; i++) {
			soundAd[i].enabled = false;
		}
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("sound",1);
		// The soundOn object is shown only while sound is off.
		soundOn.SetActive (true);
	}
}
