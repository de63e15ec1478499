/*
 * Tracks the current level and its kill quota, unlocks levels, and enables menu buttons from the
 * "unlockedlevel" pref. Start reads the scene's build index; any scene but index 0 takes its quota
 * from levelKills. Other scripts lower currentLevelKills until Update reports completion to
 * GuiManager. In the menu, LoadLevel stores the chosen number and StartLevel later loads the scene
 * named "Level" plus that number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	static LevelManager Instance;
	public int currentlevelNo;


	public int currentlevelIndex;
	public int[] levelKills;
	public int currentLevelKills;

	public Button[] levelButtons;

	public bool onceFlag;
	// Use this for initialization
	void Start () {
		
		onceFlag = true;
		currentlevelIndex = SceneManager.GetActiveScene ().buildIndex;

		if (currentlevelIndex != 0) {
			// The array is offset by one: build index 3 takes levelKills[2].
			currentLevelKills = levelKills [currentlevelIndex - 1];
		}

		ResetLevelButtons ();
	}
	void Awake () {
		// With several instances, the static reference points to whichever ran Awake last.
		Instance = this;
	}

	public static LevelManager instance{
		get {
			return Instance;
		}
	}

	// Update is called once per frame
	void Update () {
		// Once the count reaches zero, OnLevelCompleteDM is called once and this check stops.
		if (currentLevelKills <= 0 && currentlevelIndex != 0) {
			
			Debug.Log ("OnLevelCompleteDM");
			GuiManager.instance.OnLevelCompleteDM ();
			enabled = false;
		}
	}

	public void LoadLevel(int levelNo){
		SoundManager.instance.ButtonAudioSource.Play ();
		currentlevelNo = levelNo;
		GuiManager.instance.SetUiPanels (2);
		GuiManager.instance.SetDescriptionPanels (levelNo-1);
		AdsManager.instance.ShowInterstitial ();
	}
	public void StartLevel(){
		SceneManager.LoadScene ("Level" + currentlevelNo);
	}

	public void LevelUnlocking(){
		// Unlocks only when this scene is the one right after the highest unlocked: with
		// unlockedlevel 2, scene index 3 raises it to 3, and onceFlag blocks a second raise in the
		// same scene.
		if (SceneManager.GetActiveScene ().buildIndex == PlayerPrefs.GetInt ("unlockedlevel") + 1 && onceFlag) {
			Debug.Log ("LevelUnlocked");
			PlayerPrefs.SetInt ("unlockedlevel", PlayerPrefs.GetInt ("unlockedlevel") + 1);
			ResetLevelButtons ();
			onceFlag = false;
		}
	}

	public void ResetLevelButtons(){
		for (int i = 0; i < levelButtons.Length; i++) {
			// Button i is enabled when i is at most unlockedlevel, so with the pref unset (0) only
			// the first button works.
			if (i <= PlayerPrefs.GetInt ("unlockedlevel")) {
				levelButtons [i].interactable = true;
			} else {
				levelButtons [i].interactable = false;
			}
		}
	}
}
