/*
 * Tests drive the whole game through Player.Do command lines and assert on scenes, panels, objects
 * and what the game prints. The constructor runs before every test, so PlayerPrefs and the
 * captured console start empty each time. LaunchMenu and StartLevel store prefs and click through
 * the menus to reach a scene, and Get looks objects up by name in Host.objects. Parallel runs are
 * switched off because PlayerPrefs, Console, Host and the singletons such as GuiManager.instance
 * are static and shared by every test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the game as a player does, through the scenes and the command reader of example/.
public class GameTests {
	/// <summary>
	/// Hits both trucks, the oil drum, then Enemy3 to Enemy5, which survive the blast; with the
	/// kill counter starting at seven this brings it to zero, as
	/// LevelCompleteUnlocksTheNextLevelOnce checks.
	/// </summary>
	const string BeatLevel = "aim Truck1\nclick Shoot\naim Truck2\nclick Shoot\naim OilDrum\nclick Shoot\nwait 1\n"
		+ "aim Enemy3\nclick Shoot\naim Enemy4\nclick Shoot\naim Enemy5\nclick Shoot";
	/// <summary>
	/// Console output is sent here, so tests can look for printed notices such as "Interstitial ad"
	/// or "Level complete GUI".
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		// Clears saved progress, sound and high score left by an earlier test.
		PlayerPrefs.DeleteAll ();
		Console.SetOut (log);
	}

	static void Play (string commands) {
		// Each line is one command, such as click, aim, wait, key, touch or slide.
		foreach (string line in commands.Split ('\n')) {
			Player.Do (line);
		}
	}

	// A launch after the intro and the camera fly-in, with the levels up to `unlocked` beaten.
	static void LaunchMenu (int unlocked = 0) {
		// Marks the intro as played and the camera fly-in as done, so Launch opens on the main
		// menu; the keys are spelled as the game stores them.
		PlayerPrefs.SetInt ("fisrtplay", 1);
		PlayerPrefs.SetInt ("gamestart", 1);
		PlayerPrefs.SetInt ("unlockedlevel", unlocked);
		Scenes.Launch ();
	}

	static void StartLevel (int level) {
		// Storing level - 1 makes the Level button interactable, for example 2 for level 3, as
		// LevelSelectOpensUpToTheSavedLevel shows.
		LaunchMenu (level - 1);
		Play ("click Play\nclick Level" + level + "\nclick StartLevel");
		// The scene index is expected to equal the level number.
		Assert.Equal (level, Host.scene);
	}

	static GameObject Get (string name) {
		// Gives null when no object has that name, which tests use to check that an object was
		// destroyed.
		return Host.objects.Find (g => g.name == name);
	}

	static T Get<T> (string name) where T : Component {
		return Get (name).GetComponent<T> ();
	}

	/// <summary>
	/// Values the tests expect: 7 intro, 9 fly-in, 0 main menu, 1 level select, 2 description, 3
	/// play, 4 pause, 5 failed, 6 complete, 8 about.
	/// </summary>
	static int Panel { get { return GuiManager.instance.currentPanel; } }

	/// <summary>
	/// Waits add up: Image1 and Phone at 2.1 s, ring at 5.1, Image2 at 10.1, Message at 12.1,
	/// partly typed text at 13.6, Reply at 19.1, then the flag is saved and the fly-in opens at
	/// 20.6.
	/// </summary>
	[Fact]
	public void FirstLaunchPlaysTheIntroThenReloadsTheMenu () {
		Scenes.Launch ();
		Assert.Equal (7, Panel);
		Assert.Null (Camera.main);
		Play ("wait 2.1");
		Assert.True (Get ("Image1").activeSelf && Get ("Phone").activeSelf && !Get ("PhoneRing").activeSelf);
		Play ("wait 3");
		Assert.True (Get ("PhoneRing").activeSelf);
		Play ("wait 5");
		Assert.True (Get ("Image2").activeSelf && !Get ("Phone").activeSelf && !Get ("PhoneRing").activeSelf);
		Play ("wait 2");
		Assert.True (Get ("Message").activeSelf && !Get ("Text1").activeSelf);
		Play ("wait 1.5");
		Assert.Equal ("They a", Get<Text> ("Text1").text);
		Play ("wait 5.5");
		Assert.True (Get ("Reply").activeSelf);
		Assert.Equal ("They are coming.", Get<Text> ("Text1").text);
		Assert.Equal ("On my way.", Get<Text> ("Text2").text);
		Play ("wait 1.5");
		Assert.Equal (1, PlayerPrefs.GetInt ("fisrtplay"));
		Assert.Equal (9, Panel);
	}

	/// <summary>
	/// At 25.9 s the fly-in is still running and at 26.1 s the menu shows; a second launch stays on
	/// the menu because the fly-in is recorded as done.
	/// </summary>
	[Fact]
	public void CameraFlyInEndsAfter26SecondsOrOnSkip () {
		PlayerPrefs.SetInt ("fisrtplay", 1);
		Scenes.Launch ();
		Assert.Equal (9, Panel);
		Assert.True (Camera.main.GetComponent<Animator> ().enabled);
		Play ("wait 25.9");
		Assert.Equal (9, Panel);
		Play ("wait 0.2");
		Assert.Equal (0, Panel);
		Scenes.Launch ();
		Assert.Equal (0, Panel);

		// With the flag reset, Skip must restore field of view 60 and position (0, 5, 0) even
		// after the camera was moved.
		PlayerPrefs.SetInt ("gamestart", 0);
		Scenes.Launch ();
		Camera.main.fieldOfView = 30;
		Camera.main.transform.position = new Vector3 (1, 2, 3);
		Play ("click Skip");
		Assert.Equal (0, Panel);
		Assert.False (Camera.main.GetComponent<Animator> ().enabled);
		Assert.Equal (60, Camera.main.fieldOfView);
		Assert.Equal ("(0.0, 5.0, 0.0)", Camera.main.transform.position.ToString ());
	}

	[Fact]
	public void MenuButtonsAndEscape () {
		LaunchMenu ();
		Play ("click Play");
		Assert.Equal (1, Panel);
		Play ("key Escape");
		Assert.Equal (0, Panel);
		Play ("click AboutUs");
		Assert.Equal (8, Panel);
		Assert.Equal ("Version " + Application.version, Get<Text> ("Version").text);
		Assert.Contains ("Interstitial ad", log.ToString ());
		Play ("click Back");
		Assert.Equal (0, Panel);
		// Escape on the main menu quits the game.
		Play ("key Escape");
		Assert.True (Host.quit);
		Scenes.Launch ();
		Play ("click Quit");
		Assert.True (Host.quit);
	}

	[Fact]
	public void LevelSelectOpensUpToTheSavedLevel () {
		LaunchMenu (2);
		// Level4 is locked with two levels beaten, so clicking it leaves the select panel open.
		Play ("click Play\nclick Level4");
		Assert.Equal (1, Panel);
		Assert.True (Get<Button> ("Level3").interactable);
		Assert.False (Get<Button> ("Level4").interactable);
		Play ("click Level3");
		Assert.Equal (2, Panel);
		Assert.True (Get ("Description3").activeSelf && !Get ("Description1").activeSelf);
		Assert.Contains ("Interstitial ad", log.ToString ());
		Play ("click StartLevel");
		Assert.Equal ("Level3", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void SoundOffAndOn () {
		LaunchMenu ();
		SoundManager sound = SoundManager.instance;
		Assert.True (sound.MusicAudioSource.isPlaying);
		Play ("click SoundOff");
		Assert.All (sound.soundAd, source => Assert.False (source.enabled));
		Assert.Equal (0, AudioListener.volume);
		// The sound pref is 1 when sound is off and 0 when it is on.
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (Get ("SoundOn").activeSelf);
		Assert.False (sound.MusicAudioSource.isPlaying);
		Play ("click SoundOn");
		Assert.All (sound.soundAd, source => Assert.True (source.enabled));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.False (Get ("SoundOn").activeSelf);
		Assert.True (sound.MusicAudioSource.isPlaying);
	}

	[Fact]
	public void TouchRayFindsTheTargetAbove () {
		Scenes.Launch ();
		// Both touches share a height; the log shows the first one hitting and the second one
		// missing.
		Play ("touch 420 200\ntouch 100 200");
		Assert.Contains ("Button ActivatedTouchTarget\nNothing hit", log.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void SniperShootsAndZooms () {
		StartLevel (1);
		GunHanddle gun = GuiManager.instance.gunHanddle;
		gun.CurrentGun.Damage = 30;
		Play ("aim Truck1\nclick Shoot");
		// Truck health goes from 100 to 70 after a 30-damage shot.
		Assert.Equal (70, Get<TruckHealth> ("Truck1").truckHealth);
		Play ("click Zoom");
		Assert.True (Get ("ZoomSlider").activeSelf);
		// Each zoom step is 10 degrees: 40 at step 0, down to 10 after three ZoomIn clicks.
		Assert.Equal (40, Camera.main.fieldOfView);
		Play ("click ZoomIn\nclick ZoomIn\nclick ZoomIn");
		Assert.Equal (10, Camera.main.fieldOfView);
		Play ("click ZoomOut\nclick ZoomOut\nclick ZoomOut");
		Assert.Equal (0, gun.CurrentGun.IndexZoom);
		Play ("slide ZoomSlider 1.9");
		// A slider value of 1.9 gives the same 20 degrees as two ZoomIn clicks.
		Assert.Equal (20, Camera.main.fieldOfView);
		Play ("click Zoom");
		Assert.False (Get ("ZoomSlider").activeSelf);
		Assert.Equal (60, Camera.main.fieldOfView);
	}

	[Fact]
	public void ShotTruckBurnsStopsAndCountsOnce () {
		StartLevel (1);
		Transform truck = Get ("Truck1").transform;
		Quaternion wheel = Get ("Wheel").transform.rotation;
		Vector3 start = truck.position;
		Play ("wait 1");
		// The truck covers more than 1.9 units in one second, and its wheel turns.
		Assert.True (Vector3.Distance (start, truck.position) > 1.9f);
		Assert.NotEqual (wheel.x, Get ("Wheel").transform.rotation.x);
		Play ("aim Truck1\nclick Shoot");
		Assert.Contains ("TRUCK DESTROYED", log.ToString ());
		Assert.True (Get<TruckHealth> ("Truck1").fireParticles.activeSelf);
		Vector3 stopped = truck.position;
		Play ("wait 1");
		Assert.Equal (stopped, truck.position);
		// Seven targets minus the one truck gives 6.
		Assert.Equal (6, LevelManager.instance.currentLevelKills);
	}

	[Fact]
	public void OilDrumBlastKillsTwoAndSetsThreeRunning () {
		StartLevel (1);
		Assert.True (Get<Rigidbody> ("OilDrum").isKinematic);
		// The drum is kinematic at first and is released within half a second.
		Play ("wait 0.5");
		Assert.False (Get<Rigidbody> ("OilDrum").isKinematic);
		Play ("aim OilDrum\nclick Shoot\nwait 0.1");
		Assert.True (Get<OilDrum> ("OilDrum").fireParticles.activeSelf);
		Assert.True (SoundManager.instance.SoundAudioSource.isPlaying);
		Assert.Null (Get ("Enemy1"));
		Assert.Null (Get ("Enemy2"));
		Assert.True (Get<FollowPath> ("Enemy3").enabled && Get<FollowPath> ("Enemy5").enabled);
		// The blast removes Enemy1 and Enemy2 (7 - 2 = 5) and sets the other three running.
		Assert.Equal (5, LevelManager.instance.currentLevelKills);
	}

	[Fact]
	public void EnemyShotFirstSetsTheOthersRunning () {
		StartLevel (1);
		Play ("aim Enemy1\nclick Shoot\nwait 0.1");
		Assert.Null (Get ("Enemy1"));
		Assert.True (Get<FollowPath> ("Enemy2").enabled && Get<FollowPath> ("Enemy5").enabled);
		Assert.Equal ("RunForwardFastNoGun", Get<Animation> ("Enemy2").clip);
		Assert.Equal (6, LevelManager.instance.currentLevelKills);
		// The blast and later shots pass over the enemies already gone.
		Play ("aim OilDrum\nclick Shoot\nwait 0.1\naim Enemy3\nclick Shoot\naim Enemy4\nclick Shoot\nwait 0.1");
		Assert.True (SoundManager.instance.SoundAudioSource.isPlaying);
		Assert.Null (Get ("Enemy2"));
		Assert.Null (Get ("Enemy4"));
		Assert.Equal (3, LevelManager.instance.currentLevelKills);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnce () {
		StartLevel (1);
		Play (BeatLevel);
		Assert.Equal (0, LevelManager.instance.currentLevelKills);
		// The complete panel appears between 2.8 and 3.3 seconds after the last kill.
		Play ("wait 2.8");
		Assert.Equal (3, Panel);
		Play ("wait 0.5");
		Assert.Equal (6, Panel);
		Assert.False (Get ("ActionCam").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Interstitial ad", log.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockedlevel"));
		// Splitting into two pieces means the message was printed exactly once.
		Assert.Equal (2, log.ToString ().Split ("Level complete GUI").Length);
		Play ("click Next");
		Assert.Equal (0, Host.scene);
		Assert.Equal (1, Panel);
		Assert.True (Get<Button> ("Level2").interactable);

		// Level 5 uses the same target names; after a win there, Next leaves panel 6 showing, and
		// 5 is saved.
		StartLevel (5);
		Play (BeatLevel + "\nwait 4\nclick Next");
		Assert.Equal (6, Panel);
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedlevel"));
	}

	[Fact]
	public void TruckReachingTheBaseFailsTheMission () {
		StartLevel (2);
		// The truck reaches the base between 62 and 64 seconds in, and the failed panel follows.
		Play ("wait 62");
		Assert.Equal (3, Panel);
		Play ("wait 2");
		Assert.Equal (5, Panel);
		Assert.False (Get ("ActionCam").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("MissionFailed\nInterstitial ad", log.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void PauseResumeRestartAndLeave () {
		StartLevel (1);
		Play ("click Pause");
		Assert.Equal (4, Panel);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Interstitial ad", log.ToString ());
		Vector3 held = Get ("Truck1").transform.position;
		// With timeScale at 0, a second of waiting must leave the truck where it was.
		Play ("wait 1");
		Assert.Equal (held, Get ("Truck1").transform.position);
		Play ("click Resume");
		Assert.Equal (3, Panel);
		Assert.Equal (1, Time.timeScale);
		Play ("wait 1\nclick Pause\nclick Restart");
		Assert.Equal (1, Host.scene);
		// Restart reloads the scene, so the truck is back at its starting place.
		Assert.Equal ("(-20.0, 0.0, 100.0)", Get ("Truck1").transform.position.ToString ());
		Play ("click Pause\nclick MainMenu");
		Assert.Equal (0, Host.scene);
		StartLevel (1);
		GuiManager before = GuiManager.instance;
		Play ("key Escape");
		// Escape during a level loads the menu scene, which brings a new GuiManager.
		Assert.NotSame (before, GuiManager.instance);
		Assert.Equal (0, Host.scene);
	}

	static GameObject[] Orcs () {
		// Spawned orcs are found by the "(Clone)" suffix that Instantiate adds to names.
		return Host.objects.FindAll (g => g.name.EndsWith ("(Clone)")).ToArray ();
	}

	[Fact]
	public void OrcGeneratorSpawnsFasterAfterTenOrcs () {
		StartLevel (6);
		OrcGenerator generator = OrcGenerator.instance;
		Assert.Single (Orcs ());
		Assert.Equal (generator.transform, Orcs () [0].transform.parent);
		Assert.Contains (Orcs () [0].transform.position, Array.ConvertAll (generator.genetationPoint, point => point.position));
		// Starting at counter 8 and time 9, the next two spawns cross the ten-orc mark: the time
		// drops to 6, then to 5.5, and breakPoint becomes 20.
		generator.regenerationTime = 9;
		generator.counter = 8;
		Play ("wait 6");
		Assert.Equal (2, Orcs ().Length);
		Assert.Equal (6, generator.regenerationTime);
		Play ("wait 6");
		Assert.Equal (3, Orcs ().Length);
		Assert.Equal (5.5f, generator.regenerationTime);
		Assert.Equal (20, generator.breakPoint);
	}

	[Fact]
	public void OrcWalksToItsTargetAndStrikesTheGate () {
		StartLevel (6);
		GameObject orc = Orcs () [0];
		GateHealth gate = GateHealth.instance;
		Play ("wait 0.1");
		Assert.Matches ("(run|walk)$", orc.GetComponent<Animation> ().clip);
		GameObject target = orc.GetComponent<NavigationScript> ().target;
		// onceFlag stays true until the orc arrives, so this loop waits out the walk in 0.1 s
		// steps.
		while (orc.GetComponent<NavigationScript> ().onceFlag) {
			Play ("wait 0.1");
		}
		Assert.True (Vector3.Distance (orc.transform.position, target.transform.position) <= 2);
		Assert.Equal (0, orc.GetComponent<NavMeshAgent> ().speed);
		Assert.Contains ("skill", orc.GetComponent<Animation> ().clip);
		// The gate is at 9 on arrival and loses one more point within the next 3 seconds.
		Assert.Equal (9, gate.gateHealth);
		Play ("wait 3");
		Assert.Equal (8, gate.gateHealth);
	}

	[Fact]
	public void ShotOrcDiesAndCountsOnce () {
		StartLevel (6);
		GameObject orc = Orcs () [0];
		Play ("wait 1\naim " + orc.name + "\nclick Shoot\nwait 1");
		Assert.Equal (1, GuiManager.instance.monstersKilled);
		Assert.Equal ("1", Get<Text> ("Level6Kills").text);
		Assert.Contains ("die", orc.GetComponent<Animation> ().clip);
		Vector3 fallen = orc.transform.position;
		// Shooting the dead orc again must neither move it nor add to the kill count.
		Play ("aim " + orc.name + "\nclick Shoot\nwait 1");
		Assert.Equal (fallen, orc.transform.position);
		Assert.Equal (1, GuiManager.instance.monstersKilled);
	}

	[Fact]
	public void GateFallingEndsTheRunAndSavesABetterScore () {
		// A stored high score of 1 is beaten by the two kills below.
		PlayerPrefs.SetInt ("highscore", 1);
		StartLevel (6);
		Play ("wait 1\naim " + Orcs () [0].name + "\nclick Shoot\nwait 6");
		Play ("aim " + Orcs () [1].name + "\nclick Shoot");
		Play ("wait 60");
		Assert.True (GateHealth.instance.isGameOver);
		Assert.Equal (5, Panel);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("highscore"));
		// The restarted run ends with no kills, so the saved high score stays 2.
		Play ("click Restart\nwait 60");
		Assert.Equal ("2", Get<Text> ("HighScore").text);
		Assert.True (GateHealth.instance.isGameOver);
		Assert.Equal (2, PlayerPrefs.GetInt ("highscore"));
	}

	[Fact]
	public void Level6PanelShowsTheHighScoreOnlyInLevel6 () {
		PlayerPrefs.SetInt ("highscore", 4);
		StartLevel (6);
		Assert.True (Get ("Level6Panel").activeInHierarchy);
		Assert.Equal ("4", Get<Text> ("HighScore").text);
		StartLevel (3);
		// On other levels the high score panel is switched off.
		Assert.False (Get ("Level6Panel").activeSelf);
	}
}
