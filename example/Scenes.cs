/*
 * Builds each scene in code, in place of scene files. Launch gives the host the seven scene names
 * and Build as its build callback, then loads index 0. The host empties its object list before
 * each call to Build, so every scene is made from scratch. Each scene first gets the managers, the
 * cameras and ten inactive UI panels, with buttons wired to GuiManager, LevelManager and
 * SoundManager methods. Then index 0 adds a touch target, 1 to 5 the sniper level and 6 the orc
 * level. All fields are set before any frame runs, so the components' Awake and Start already see
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list and what Unity's scene files would hold: 0 MainMenu, 1 to 6 Level1 to Level6.
/// </summary>
public static class Scenes {

	public static void Launch () {
		Host.scenes = new string[] { "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6" };
		Host.build = Build;
		Host.Launch (0);
		// Awake, Start and Update run only inside a frame, so this one wakes the menu's components
		// before the first command is read.
		Host.Frame ();
	}

	/// <summary>
	/// With no position given, the object sits at the origin; the position is in world space and
	/// does not follow the parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent, Vector3 position = new Vector3 ()) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.position = position;
		return g;
	}

	static Button MakeButton (string name, GameObject panel, Action click) {
		Button button = Make (name, panel).AddComponent<Button> ();
		button.onClick.AddListener (click);
		return button;
	}

	/// <summary>
	/// The object starts inactive, so its TypeWriterEffect gets no Awake, Start or Update until
	/// something activates it.
	/// </summary>
	static GameObject Typer (string name, GameObject panel, string word) {
		GameObject g = Make (name, panel);
		g.AddComponent<Text> ();
		g.AddComponent<AudioSource> ();
		TypeWriterEffect typer = g.AddComponent<TypeWriterEffect> ();
		typer.word = word;
		typer.delayTime = 0.1f;
		typer.typeSound = new AudioClip { name = "type" };
		g.SetActive (false);
		return g;
	}

	// The managers, the cameras and the panels 0 to 9 of every scene, then what the scene itself holds.
	static void Build (int index) {
		GameObject managers = Make ("Managers", null);
		GuiManager gui = managers.AddComponent<GuiManager> ();
		LevelManager level = managers.AddComponent<LevelManager> ();
		SoundManager sound = managers.AddComponent<SoundManager> ();
		managers.AddComponent<AdsManager> ();
		// These are three separate sources on one object; GetComponent<AudioSource> on it would
		// return only the first, the music one.
		sound.MusicAudioSource = managers.AddComponent<AudioSource> ();
		sound.SoundAudioSource = managers.AddComponent<AudioSource> ();
		sound.ButtonAudioSource = managers.AddComponent<AudioSource> ();
		level.levelKills = new int[] { 7, 7, 7, 7, 7, 1000 };

		// The tag lets Camera.main find this camera; the gun's ray starts here, 5 above the
		// ground.
		GameObject cam = Make ("Main Camera", null, new Vector3 (0, 5, 0));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<Animator> ();
		Make ("ActionCam", null).tag = "actioncam";

		// Every panel starts inactive, and so does everything under it, so Find and look reach a
		// panel's buttons only once it is shown.
		GameObject[] panel = gui.uiPanels = new GameObject[10];
		for (int i = 0; i < panel.Length; i++) {
			panel [i] = Make ("Panel" + i, null);
			panel [i].SetActive (false);
		}
		MakeButton ("Play", panel [0], gui.OnPlay);
		MakeButton ("AboutUs", panel [0], gui.OnAboutUs);
		MakeButton ("Quit", panel [0], gui.OnQuit);
		sound.soundOn = MakeButton ("SoundOn", panel [0], sound.SoundOn).gameObject;
		sound.soundOff = MakeButton ("SoundOff", panel [0], sound.SoundOff).gameObject;

		level.levelButtons = new Button[6];
		gui.descriptionPanels = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// The copy is made per pass: a lambda that captured i would see its value after the
			// loop, 6, and every button would load level 7.
			int levelNo = i + 1;
			level.levelButtons [i] = MakeButton ("Level" + levelNo, panel [1], () => level.LoadLevel (levelNo));
			gui.descriptionPanels [i] = Make ("Description" + levelNo, panel [2]);
		}
		MakeButton ("StartLevel", panel [2], gui.OnStartLevel);

		MakeButton ("Shoot", panel [3], gui.Shoot);
		MakeButton ("Zoom", panel [3], gui.Zoom);
		MakeButton ("ZoomIn", panel [3], gui.ZoomIn);
		MakeButton ("ZoomOut", panel [3], gui.ZoomOut);
		MakeButton ("Pause", panel [3], gui.OnPause);
		gui.zoomSlider = Make ("ZoomSlider", panel [3]).AddComponent<Slider> ();
		gui.level6KillsPanel = Make ("Level6Panel", panel [3]);
		gui.level6Kills = Make ("Level6Kills", gui.level6KillsPanel).AddComponent<Text> ();
		gui.highScore = Make ("HighScore", gui.level6KillsPanel).AddComponent<Text> ();

		MakeButton ("Resume", panel [4], gui.OnResume);
		// Panels 4 to 6 each get their own Restart and MainMenu under the same names; a click
		// finds the first active one, in creation order.
		for (int i = 4; i <= 6; i++) {
			MakeButton ("Restart", panel [i], gui.OnRestart);
			MakeButton ("MainMenu", panel [i], gui.OnMainMenu);
		}
		gui.NextButton = MakeButton ("Next", panel [6], gui.OnNext);

		IntroAnimManager intro = panel [7].AddComponent<IntroAnimManager> ();
		intro.image1 = Make ("Image1", panel [7]);
		intro.image2 = Make ("Image2", panel [7]);
		intro.message = Make ("Message", panel [7]);
		intro.reply = Make ("Reply", panel [7]);
		intro.phone = Make ("Phone", panel [7]);
		intro.phoneRing = Make ("PhoneRing", panel [7]);
		intro.musicAd = Make ("MusicAd", panel [7]);
		intro.text1 = Typer ("Text1", panel [7], "They are coming.");
		intro.text2 = Typer ("Text2", panel [7], "On my way.");

		gui.aboutUsVersionText = Make ("Version", panel [8]).AddComponent<Text> ();
		MakeButton ("Back", panel [8], gui.OnAboutUsBack);
		MakeButton ("Skip", panel [9], gui.SkipVideo);

		// Scene 0 has no gun; a touch at 420 300 lies 20 from the circle's centre at (400, 300),
		// inside its radius of 50.
		if (index == 0) {
			Make ("TouchTarget", null, new Vector3 (400, 300, 0)).AddComponent<CircleCollider2D> ().radius = 50;
			Make ("TouchRay", null).AddComponent<testRay2d> ();
			return;
		}
		gui.gunHanddle = cam.AddComponent<GunHanddle> ();
		// A damage of 100 matches the 100 hp given to enemies and orcs, so one hit brings one of
		// them to zero.
		gui.gunHanddle.CurrentGun = new Gun { Damage = 100, ZoomFOVLists = new float[] { 40, 20, 10 } };
		if (index < 6) {
			SniperLevel ();
		} else {
			OrcLevel ();
		}
	}

	// Two trucks drive towards the base behind the scope; the oil drum stands with five enemies beside it.
	static void SniperLevel () {
		// Truck1 at (-20, 0, 100) is about 131.5 from the base, and the spheres touch at 3 + 2 =
		// 5, so at speed 2 it arrives after about 63 game seconds.
		GameObject baseObject = Make ("Base", null, new Vector3 (0, 0, -30));
		baseObject.AddComponent<MissionFailed> ();
		baseObject.AddComponent<SphereCollider> ().radius = 3;
		Truck ("Truck1", new Vector3 (-20, 0, 100), baseObject);
		Truck ("Truck2", new Vector3 (20, 0, 130), baseObject);

		GameObject drumObject = Make ("OilDrum", null, new Vector3 (0, 0, 60));
		OilDrum drum = drumObject.AddComponent<OilDrum> ();
		drum.drumStrength = 100;
		drum.fireParticles = Make ("Fire", drumObject);
		// The Rigidbody lets the host report overlaps between the drum and colliders that have
		// none, such as the enemies' spheres.
		drumObject.AddComponent<Rigidbody> ().isKinematic = true;
		drumObject.AddComponent<SphereCollider> ().radius = 1;
		// Enemy1 to Enemy5 stand at these x offsets on the drum's line z = 60, so Enemy1 is at
		// (-3, 0, 60).
		float[] places = { -3, 3, -6, 6, -9 };
		GameObject[] enemies = new GameObject[5];
		for (int i = 0; i < enemies.Length; i++) {
			enemies [i] = Make ("Enemy" + (i + 1), null, new Vector3 (places [i], 0, 60));
			enemies [i].AddComponent<DamageManager> ().hp = 100;
			enemies [i].AddComponent<FollowPath> ().speed = 3;
			enemies [i].AddComponent<Animation> ();
			enemies [i].AddComponent<SphereCollider> ();
		}
		drum.Enemy1 = enemies [0];
		drum.Enemy2 = enemies [1];
		drum.Enemy3 = enemies [2];
		drum.Enemy4 = enemies [3];
		drum.Enemy5 = enemies [4];
	}

	static void Truck (string name, Vector3 position, GameObject target) {
		GameObject truck = Make (name, null, position);
		truck.tag = "spine";
		// Facing the target points the truck's forward, along which FollowPath moves it, straight
		// at the base.
		truck.transform.rotation = Quaternion.LookRotation (target.transform.position - position);
		TruckHealth health = truck.AddComponent<TruckHealth> ();
		health.truckHealth = 100;
		health.fireParticles = Make ("Fire", truck);
		truck.AddComponent<FollowPath> ().speed = 2;
		truck.AddComponent<SphereCollider> ().radius = 2;
		truck.AddComponent<Rigidbody> ();
		for (int i = 0; i < 4; i++) {
			Make ("Wheel", truck).AddComponent<carWheelRotate> ();
		}
	}

	// The orc prefabs wait under an inactive holder, so only their clones run.
	static void OrcLevel () {
		OrcGenerator generator = Make ("OrcGenerator", null).AddComponent<OrcGenerator> ();
		generator.regenerationTime = 6;
		// Being under this inactive holder keeps the prefabs inactive in hierarchy, so they get no
		// Awake, no Update and no collisions, and look does not list them.
		GameObject prefabs = Make ("OrcPrefabs", null);
		prefabs.SetActive (false);
		generator.orcsPoll = new GameObject[] {
			Orc ("orcgray", prefabs, typeof (orcrun), typeof (orcdie02), typeof (orcdamage02), typeof (orcskill06)),
			Orc ("orcyellow", prefabs, typeof (orcrun), typeof (orcdie02), typeof (orcdamage02), typeof (orcskill07)),
			Orc ("orcarcher", prefabs, typeof (archerwalk), typeof (archerdie), typeof (archerdamage), typeof (archerskill)),
			Orc ("orcboss", prefabs, typeof (orcwalk), typeof (orcdie01), typeof (orcdamage01), typeof (orcskill04)),
			Orc ("orcgreen", prefabs, typeof (orcwalk), typeof (orcdie01), typeof (orcdamage01), typeof (orcskill02)),
			Orc ("orcbase", prefabs, typeof (orcwalk), typeof (orcdie01), typeof (orcdamage01), typeof (orcskill01))
		};
		generator.genetationPoint = new Transform[3];
		generator.orcTargetPoints = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// With i = 0 to 2, spawn points fall at x = -10, 0 and 10 on z = 80, and targets at x
			// = -5, 0 and 5 on z = 22, two in front of the gate.
			generator.genetationPoint [i] = Make ("SpawnPoint", null, new Vector3 (10 * i - 10, 0, 80)).transform;
			generator.orcTargetPoints [i] = Make ("TargetPoint", null, new Vector3 (5 * i - 5, 0, 22));
		}
		Make ("Gate", null, new Vector3 (0, 0, 20)).AddComponent<GateHealth> ().gateHealth = 10;
	}

	/// <summary>
	/// Each orc gets the shared navigation, damage, collider and animation parts, then its four
	/// pack scripts, added by type.
	/// </summary>
	static GameObject Orc (string name, GameObject holder, params Type[] packScripts) {
		GameObject orc = Make (name, holder);
		orc.AddComponent<NavMeshAgent> ().speed = 3;
		orc.AddComponent<NavigationScript> ();
		orc.AddComponent<OrcAnimationManager> ();
		orc.AddComponent<DamageManager> ().hp = 100;
		orc.AddComponent<SphereCollider> ();
		orc.AddComponent<Animation> ();
		foreach (Type script in packScripts) {
			orc.AddComponent (script);
		}
		return orc;
	}
}
