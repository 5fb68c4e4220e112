/*
 * Builds each scene's objects in code. registerAll hands PlayerLoop one builder per scene, and
 * register wraps each so that, after building, every queued inspector value is written into each
 * component of the field's declaring type. Builders make objects through make, ui and text, and
 * wire the scripts' public fields to one another. Panels, mission areas and similar objects start
 * inactive, so the game's code decides when they appear. The GamePlay builder lays out the player,
 * camera, UI, fifteen mission areas with their enemies, and further scripted objects such as the
 * garbage truck and its walking civilian.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The game's scenes, built as the scene files would be: each field a script reads is set, and panels,
/// mission areas and objectives start off until the code turns them on.
/// </summary>
public static class Scenes {

	/// <summary>Inspector values set before their scene loads: each object of that type takes them as its scene is built.</summary>
	public static readonly List<(FieldInfo field, object value)> inspector = new List<(FieldInfo, object)> ();

	/// <summary>
	/// Program.Main calls this before its first load command.
	/// </summary>
	public static void registerAll () {
		register ("MainMenu", mainMenu);
		register ("LevelSelection", levelSelection);
		register ("GamePlay", gamePlay);
	}

	static void register (string scene, Action build) {
		PlayerLoop.Register (scene, () => {
			build ();
			// Queued values are written after build, so they override the builder's own: GamePlay
			// sets its Timer to 300, then a queued "set Timer.timeLeft 60" makes it 60. Nothing
			// here clears the list, so each value applies again at every later load that holds the
			// type.
			foreach ((FieldInfo field, object value) in inspector) {
				// IsInstanceOfType also matches subclasses, and every matching component gets the
				// value, on active and inactive objects alike.
				foreach (Component component in PlayerLoop.objects.SelectMany (go => go.GetComponents<Component> ()).Where (field.DeclaringType.IsInstanceOfType)) {
					field.SetValue (component, value);
				}
			}
		});
	}

	/// <summary>
	/// Each object joins PlayerLoop.objects as it is constructed; the parent is set before
	/// SetActive, so the activeInHierarchy that SetActive compares before and after already
	/// includes the parent.
	/// </summary>
	static GameObject make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent ? parent.transform : null;
		go.SetActive (active);
		return go;
	}

	// Panels, buttons and icons: an object with an Image.
	static GameObject ui (string name, GameObject parent = null, bool active = true) {
		GameObject go = make (name, parent, active);
		go.AddComponent<Image> ();
		return go;
	}

	static Text text (string name, GameObject parent = null) {
		return make (name, parent).AddComponent<Text> ();
	}

	static void mainMenu () {
		// The music object survives scene loads, so coming back to MainMenu finds it by its tag
		// and no second one is made.
		if (!GameObject.FindGameObjectWithTag ("Music")) {
			GameObject music = make ("music");
			music.tag = "Music";
			music.AddComponent<AudioSource> ();
			UnityEngine.Object.DontDestroyOnLoad (music);
		}
		PrivacyPolicy privacy = make ("privacyPolicy").AddComponent<PrivacyPolicy> ();
		privacy.privacyPanel = ui ("privacyPanel");
		privacy.privacyPanel.AddComponent<MyTest> ();
		privacy.privacyLink = "https://example.com/privacy";

		Marketing marketing = make ("marketing").AddComponent<Marketing> ();
		marketing.buttons = new Button[3];
		marketing.icons = new Sprite[3];
		// buttons, icons and links line up by index, three of each.
		marketing.links = new string[] { GameConstants.marketingPackageName, "com.example.sniper.shooter", "com.example.city.bus" };
		for (int i = 0; i < 3; i++) {
			marketing.buttons [i] = ui ("moreGames" + (i + 1)).AddComponent<Button> ();
			marketing.icons [i] = new Sprite { name = "icon" + (i + 1) };
		}
		make ("rewardedVideo").AddComponent<RewardedVideo> ();
	}

	static void levelSelection () {
		LevelSelection selection = make ("levelSelection").AddComponent<LevelSelection> ();
		selection.btnSound = selection.gameObject.AddComponent<AudioSource> ();
		selection.loading = ui ("loading", null, false);
		selection.levels = new GameObject[8];
		selection.objectives = new string[8];
		// Objective i quotes GameConstants.enemyCount[i], the same count gamePlay gives mission
		// area i, so text and enemies agree for the first eight missions.
		for (int i = 0; i < 8; i++) {
			selection.levels [i] = ui ("missionCard" + (i + 1), null, false);
			selection.objectives [i] = "Mission " + (i + 1) + ": take out " + GameConstants.enemyCount [i] + " terrorists";
		}
		selection.objTxt = text ("objective");
		selection.lockImg = ui ("lock");
		selection.selectBtn = ui ("play");
		selection.unlockBtn = ui ("unlock");
		selection.storePanel = ui ("storePanel", null, false);
	}

	static void gamePlay () {
		GamePlayManager gpm = make ("gamePlayManager").AddComponent<GamePlayManager> ();
		LevelManager lm = make ("levelManager").AddComponent<LevelManager> ();
		gpm.lm = lm;
		lm.gpm = gpm;
		gpm.BtnSound = gpm.gameObject.AddComponent<AudioSource> ();

		GameObject player = gpm.player = make ("player");
		player.tag = "Player";
		// Radius 1 instead of the default 0.5; Physics.Raycast uses it as the sphere a ray must
		// pass within.
		player.AddComponent<Collider> ().radius = 1;
		player.AddComponent<Rigidbody> ();
		player.AddComponent<vp_DamageHandler> ().CurrentHealth = 100;
		player.AddComponent<vp_SimpleCrosshair> ();
		player.AddComponent<vp_FPWeaponHandler> ();
		player.AddComponent<SmoothMouseLook> ();
		player.AddComponent<Animator> ();
		IKHandling hands = player.AddComponent<IKHandling> ();
		hands.IKTarget = make ("rightHandTarget", player).transform;
		hands.IKTarget.position = new Vector3 (0.3f, 1.2f, 0.5f);
		hands.IKTarget2 = make ("leftHandTarget", player).transform;
		hands.IKTarget2.position = new Vector3 (-0.2f, 1.3f, 0.8f);
		LoadPlayer characters = player.AddComponent<LoadPlayer> ();
		characters.objectsToRender = new GameObject[3];
		LoadPlayer uniform = make ("uniform", player).AddComponent<LoadPlayer> ();
		uniform.isMaterial = true;
		// The renderer below gets two materials, skin then uniform, and MaterialLayerNumber is 1,
		// the index of the uniform one; materialToRender holds the three uniforms to choose from.
		uniform.MaterialLayerNumber = 1;
		uniform.materialToRender = new Material[3];
		for (int i = 0; i < 3; i++) {
			characters.objectsToRender [i] = make ("character" + (i + 1), player);
			uniform.materialToRender [i] = new Material { name = "uniform" + (i + 1) };
		}
		uniform.gameObject.AddComponent<MeshRenderer> ().materials = new Material[] { new Material { name = "skin" }, new Material { name = "uniform" } };

		gpm.mainCam = make ("mainCam");
		gpm.listener = gpm.mainCam.AddComponent<AudioListener> ();
		gpm.mainCam.AddComponent<SmoothFollowCSharp> ().target = player.transform;

		gpm.mainCanvas = make ("mainCanvas");
		gpm.enemyCountText = text ("enemyCount", gpm.mainCanvas);
		gpm.healthSlider = make ("health", gpm.mainCanvas).AddComponent<Slider> ();
		// Starts full, matching the player's 100 health.
		gpm.healthSlider.value = 100;
		gpm.zoomInBtn = ui ("zoomIn", gpm.mainCanvas);
		gpm.zoomOutBtn = ui ("zoomOut", gpm.mainCanvas, false);
		gpm.shootBtn = ui ("shoot", gpm.mainCanvas);
		gpm.shootBtn.AddComponent<ButtonHandler> ();
		ui ("heart", gpm.mainCanvas).AddComponent<HeartBeat> ().gpm = gpm;
		gpm.skipBtn = ui ("skip", null, false);
		gpm.pausePanel = ui ("pausePanel", null, false);
		gpm.levelFailPanel = ui ("levelFailPanel", null, false);
		gpm.rewardText = text ("rewardText", gpm.levelFailPanel);
		gpm.civilianKilledPanel = ui ("civilianKilledPanel", null, false);
		gpm.levelCompletePanel = ui ("levelCompletePanel", null, false);
		gpm.nextBtn = ui ("next", gpm.levelCompletePanel);
		gpm.confirmPanel = ui ("confirmPanel", null, false);
		gpm.rateUsPanel = ui ("rateUsPanel", null, false);
		gpm.unlockPanel = ui ("unlockPanel", null, false);
		gpm.unlockPanel2 = ui ("unlockPanel2", null, false);
		gpm.dialogScript = ui ("dialog").AddComponent<DialogScript> ();
		gpm.dialogScript.dialogText = text ("dialogText", gpm.dialogScript.gameObject);
		gpm.time = make ("timer").AddComponent<Timer> ();
		gpm.time.timeLeft = 300;
		gpm.fadeImg = ui ("fader", null, false).AddComponent<DoneSceneFadeInOut> ();
		// The fader starts inactive and fully clear, so nothing covers the view until it is turned
		// on.
		gpm.fadeImg.GetComponent<Image> ().color = Color.clear;

		// Fifteen areas, 200 apart, each with its starting point and its enemies 80 ahead, facing it.
		lm.levels = new GameObject[15];
		lm.startingPoints = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			// Area i is centred at x = 200i and its start faces yaw 20i + 10; for i = 2 that is x
			// 400 and yaw 50, and its third enemy (j = 2) stands at (408, 0, 80), yaw 180, facing
			// back along -z. enemyCount needs at least fifteen entries.
			Vector3 centre = new Vector3 (200 * i, 0, 0);
			lm.startingPoints [i] = make ("startingPoint" + (i + 1));
			lm.startingPoints [i].transform.position = centre;
			lm.startingPoints [i].transform.eulerAngles = new Vector3 (0, 20 * i + 10, 0);
			// Areas start inactive, so their enemies are left out by kill, Raycast and show until
			// the area is activated.
			lm.levels [i] = make ("mission" + (i + 1), null, false);
			for (int j = 0; j < GameConstants.enemyCount [i]; j++) {
				GameObject enemy = make ("enemy" + (i + 1) + "_" + (j + 1), lm.levels [i]);
				enemy.tag = "Enemy";
				enemy.transform.position = centre + new Vector3 (4 * j, 0, 80);
				enemy.transform.eulerAngles = new Vector3 (0, 180, 0);
				enemy.AddComponent<Collider> ();
				enemy.AddComponent<Animator> ();
				enemy.AddComponent<vp_DamageHandler> ().CurrentHealth = 100;
				enemy.AddComponent<EnemyAI> ();
				// Children don't follow their parent here, so the eyes are given the enemy's
				// position and rotation by hand.
				GameObject eyes = make (enemy.name + "Eyes", enemy);
				eyes.transform.position = enemy.transform.position;
				eyes.transform.rotation = enemy.transform.rotation;
				eyes.AddComponent<PlayerDetect> ();
			}
		}
		lm.startScene = make ("startScene", null, false);
		// CutSceneScript sits on the inactive startScene, so its OnEnable, which starts the
		// cutscene timer, runs only once startScene is activated.
		gpm.css = lm.startScene.AddComponent<CutSceneScript> ();
		gpm.css.gpm = gpm;
		lm.level5Civilian = make ("level5Civilian", null, false);
		lm.level8Bomb = make ("level8Bomb", null, false);

		GarbageTruck truck = make ("garbageTruck").AddComponent<GarbageTruck> ();
		truck.transform.position = new Vector3 (-100, 0, 0);
		truck.gameObject.AddComponent<Collider> ().radius = 3;
		truck.gameObject.AddComponent<Rigidbody> ();
		truck.gameObject.AddComponent<Animator> ();
		truck.gpm = gpm;
		truck.hooks = make ("hooks", truck.gameObject);
		truck.truckBody = make ("truckBody", truck.gameObject);
		truck.trashCan = make ("trashCan");
		truck.garbage = make ("garbage");
		truck.nextDestination = make ("nextDestination", null, false);
		truck.civilian = make ("civilian");
		// The civilian starts at (-90, 0, 10), where the first waypoint also stands.
		truck.civilian.transform.position = new Vector3 (-90, 0, 10);
		truck.civilian.AddComponent<Animator> ();
		MyWayPoint walk = truck.civilian.AddComponent<MyWayPoint> ();
		walk.path = make ("civilianPath");
		walk.waypoints = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			walk.waypoints [i] = make ("wayPoint" + (i + 1), walk.path);
			// Waypoints zigzag: (-90, 0, 10), (-85, 0, 15), (-80, 0, 10).
			walk.waypoints [i].transform.position = new Vector3 (-90 + 5 * i, 0, 10 + 5 * (i % 2));
			walk.waypoints [i].AddComponent<DoneWayPointGizmo> ();
		}
		walk.gpm = gpm;
		walk.minDistance = 0.5f;
		walk.speed = 4;

		GroundArrow arrows = make ("groundArrow").AddComponent<GroundArrow> ();
		// The four arrows start hidden under an active groundArrow object.
		arrows.man1 = make ("arrow1", arrows.gameObject, false);
		arrows.man2 = make ("arrow2", arrows.gameObject, false);
		arrows.man3 = make ("arrow3", arrows.gameObject, false);
		arrows.man4 = make ("arrow4", arrows.gameObject, false);
		MyLookAt lookAt = make ("lookAtPlayer").AddComponent<MyLookAt> ();
		lookAt.transform.position = new Vector3 (10, 5, -10);
		lookAt.target = player.transform;
		SelectVehicle vehicle = make ("vehicle").AddComponent<SelectVehicle> ();
		vehicle.largeCar = make ("largeCar", vehicle.gameObject);
		vehicle.smallCar = make ("smallCar", vehicle.gameObject);
		make ("lookAtMe").AddComponent<LookAtMe> ().gpm = gpm;
		make ("kids").AddComponent<KidsAnimations> ();
	}
}
