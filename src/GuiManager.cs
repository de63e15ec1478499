/*
 * Drives the game's UI by keeping exactly one of uiPanels active at a time through SetUiPanels,
 * which also records that index in currentPanel so Update can decide what Escape does. Start picks
 * the opening panel from the active scene's build index, the main camera's Animator state and the
 * PlayerPrefs flags "gamestart", "nextlevel" and "fisrtplay", with later checks overriding earlier
 * ones. Button handlers forward to the gun, sound, ad and level managers and change
 * Time.timeScale. Each handler that loads a scene first sets Time.timeScale back to 1, so a paused
 * game does not carry its pause into the new scene. Other code reaches this component through the
 * static instance property, which Awake sets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
    /// <summary>
    /// Holds whichever GuiManager ran Awake most recently; the instance property exposes it.
    /// </summary>
    private static GuiManager Instance;

    public GameObject[] uiPanels;
    public GameObject[] descriptionPanels;
    public GunHanddle gunHanddle;
    public Slider zoomSlider;
    public GameObject actionCam;
    public Button NextButton;
    /// <summary>
    /// Index passed to the last SetUiPanels call, which Update reads when Escape is pressed.
    /// </summary>
    public int currentPanel = 0;
    /// <summary>
    /// Recorded in Start so SkipVideo can put the camera back to its starting pose.
    /// </summary>
    public Vector3 cameraStartPos;
    public Quaternion cameraStartRot;
 
    public Text aboutUsVersionText;

    /// <summary>
    /// Reset to zero in Start; SaveScore compares it with the stored "highscore".
    /// </summary>
    public int monstersKilled;

    public Text level6Kills;
    public GameObject level6KillsPanel;
    [HideInInspector]
    public Text highScore;

    public static GuiManager instance
    {
        get { return Instance; }
    }

    private void Awake()
    {
        Instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void OnApplicationQuit()
    {

    }
    private void Start()
    {
        // Only build index 6 shows the kill panel and the saved high score; every other scene
        // hides it.
        if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            level6KillsPanel.SetActive(true);
            highScore.text = "" + PlayerPrefs.GetInt("highscore");
        }
        else
        {
            level6KillsPanel.SetActive(false);
        }

        monstersKilled = 0;
        aboutUsVersionText.text = "Version " + Application.version;
        cameraStartPos = Camera.main.transform.position;
        cameraStartRot = Camera.main.transform.rotation;

        Debug.Log("First Play "+ PlayerPrefs.GetInt("fisrtplay"));
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            NextButton.interactable = false;
        }
        actionCam =  GameObject.FindGameObjectWithTag("actioncam");
        // If "gamestart" is already 1 in scene 0, the camera Animator is turned off. Otherwise
        // panel 9 is shown and CamAnimatorOff sets "gamestart" to 1, so the next visit to scene 0
        // takes the first branch.
        if (PlayerPrefs.GetInt("gamestart")==1 && SceneManager.GetActiveScene().buildIndex == 0)
        {
            Camera.main.GetComponent<Animator>().enabled = false;
        }
        else
        {
            SetUiPanels(9);
            CamAnimatorOff();
        }
        zoomSlider.gameObject.SetActive(false);
        zoomSlider.onValueChanged.AddListener(delegate {
            ZoomValueChangeCheck();
        });

        // In scene 0 with the Animator off, the main panel appears at once; with it still running,
        // it appears after 26 seconds. Any other scene gets panel 3.
        if ( SceneManager.GetActiveScene().buildIndex==0 && !Camera.main.GetComponent<Animator>().enabled)
        {

            ShowMainPanel();
        }
        else  if (SceneManager.GetActiveScene().buildIndex == 0 && Camera.main.GetComponent<Animator>().enabled)
        {
            Invoke("ShowMainPanel", 26f);
        }
        else
        {
            SetUiPanels(3);
        }

        // When OnNext has set "nextlevel", panel 1 replaces whatever was chosen above. The flag is
        // cleared so this happens once, and CancelInvoke drops a pending ShowMainPanel that would
        // otherwise switch the view to panel 0 later.
        if (PlayerPrefs.GetInt("nextlevel") == 1)
        {
            Debug.Log("Next");
            SetUiPanels(1);
            PlayerPrefs.SetInt("nextlevel", 0);
            CancelInvoke();
        }
        // Checked last, so in scene 0 panel 7 wins over any panel picked earlier; the object
        // tagged MainCamera is then deactivated.
        if (PlayerPrefs.GetInt("fisrtplay") == 0)
        {

            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                Debug.Log("First Play");
                SetUiPanels(7);
                GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);
            }
        }
    }

    public void ShowMainPanel()
    {
        SetUiPanels(0);
    }
    public void CamAnimatorOff()
    {
        PlayerPrefs.SetInt("gamestart", 1);
    }

    public void ZoomValueChangeCheck()
    {
        // The float value is truncated, so a slider at 2.7 sets IndexZoom to 2.
        gunHanddle.CurrentGun.IndexZoom = (int)zoomSlider.value;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Panel 1 goes back to panel 0, and panel 0 quits the app. Any other panel resets the
            // time scale and loads "MainMenu".
            if (currentPanel == 1)
            {
                SetUiPanels(0);
            }
            else if (currentPanel == 0)
            {
                Application.Quit();
               
            }
            else
            {
                Time.timeScale = 1;
                SceneManager.LoadScene("MainMenu");
            }

        }
       
    }

    public void Shoot()
    {
        gunHanddle.Shoot();
    }
    public void Zoom()
    {
        gunHanddle.Zoom();
        // The slider is shown or hidden to match Zooming as it stands after the toggle.
        if (gunHanddle.CurrentGun.Zooming)
        {
            zoomSlider.gameObject.SetActive(true);
        }
        else
        {
            zoomSlider.gameObject.SetActive(false);
        }
    }

    public void ZoomIn()
    {
        gunHanddle.ZoomAdjust(1);
    }
    public void ZoomOut()
    {
        gunHanddle.ZoomAdjust(-1);
    }

    public void SetUiPanels(int value)
    {
        currentPanel = value;
        // Only the element at value stays active. An index outside the array deactivates every
        // panel, yet currentPanel still records that index.
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if (i == value)
            {
                uiPanels[i].SetActive(true);

            }
            else
            {
                uiPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the same one-active rule as SetUiPanels but leaves currentPanel unchanged.
    /// </summary>
    public void SetDescriptionPanels(int value)
    {
        for (int i = 0; i < descriptionPanels.Length; i++)
        {
            if (i == value)
            {
                descriptionPanels[i].SetActive(true);

            }
            else
            {
                descriptionPanels[i].SetActive(false);
            }
        }
    }

    public void OnPlay()
    {
        SetUiPanels(1);
        SoundManager.instance.ButtonAudioSource.Play();
    }
    public void OnGameOver()
    {
        SetUiPanels(5);
        actionCam.SetActive(false);
        Invoke("ShowInterstitialAd",0.1f);
    }
    public void OnLevelComplete()
    {
        Debug.Log("Level complete GUI");

        SetUiPanels(6);
        actionCam.SetActive(false);
        Invoke("ShowInterstitialAd", 0.1f);
        LevelManager.instance.LevelUnlocking();
       
     }

    public void OnLevelCompleteDM()
    {
        // Waits 3 seconds before showing the level-complete panel.
        Invoke("OnLevelComplete", 3);
    }
    public void OnAboutUsBack()
    {
        SetUiPanels(0);
    }

    public void OnAboutUs()
    {
        SetUiPanels(8);
        AdsManager.instance.ShowInterstitial();
    }

    public void OnQuit()
    {
        Application.Quit();
    }

    public void SkipVideo()
    {
        Camera.main.GetComponent<Animator>().enabled = false;
        // Restores a field of view of 60 and the position and rotation captured in Start.
        Camera.main.fieldOfView = 60;
        Camera.main.transform.position = cameraStartPos;
        Camera.main.transform.rotation = cameraStartRot;
        SetUiPanels(0);
    }

    public void OnStartLevel()
    {
        SoundManager.instance.ButtonAudioSource.Play();
        LevelManager.instance.StartLevel();
    }

    public void OnPause()
    {
        SoundManager.instance.ButtonAudioSource.Play();
        SetUiPanels(4);
        actionCam.SetActive(false);
       AdsManager.instance.ShowInterstitial();
        // Freezes scaled time; OnResume sets it back to 1 and shows panel 3.
        Time.timeScale = 0;
    }

    public void OnResume()
    {
        SoundManager.instance.ButtonAudioSource.Play();
        actionCam.SetActive(true);
        Time.timeScale = 1;
        SetUiPanels(3);
    }

    public void OnRestart()
    {
        Time.timeScale = 1;
        SoundManager.instance.ButtonAudioSource.Play();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void OnMainMenu()
    {
        SoundManager.instance.ButtonAudioSource.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");

    }

    public void OnNext()
    {
        Time.timeScale = 1;
        // Start reads this flag after scene 0 loads and opens panel 1.
        PlayerPrefs.SetInt("nextlevel", 1);
        SoundManager.instance.ButtonAudioSource.Play();
        SceneManager.LoadScene(0);
    }


    public void ShowInterstitialAd()
    {
        AdsManager.instance.ShowInterstitial();
        // Leaves the game paused until a handler that sets the time scale to 1 runs.
        Time.timeScale = 0;
    }

    public void SaveScore()
    {
        // The count is saved only when strictly greater, so a tie keeps the old record.
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first positive count is stored.
        if (monstersKilled > PlayerPrefs.GetInt("highscore"))
        {
            PlayerPrefs.SetInt("highscore", monstersKilled);
            highScore.text = "" + PlayerPrefs.GetInt("highscore");
        }
        
    }
}
