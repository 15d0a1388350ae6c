/*
 * Register gives Engine one builder per scene name, and Engine.Load later runs the chosen builder
 * to create that scene's objects. Every object goes through Make, which sets tag, parent, local
 * position and active state before any component is added. Scripts get their fields assigned right
 * after AddComponent; Engine calls Start only inside Step, so the references are in place before
 * any script starts. Objects made inactive, such as Loading or FlyingAmbulance, keep their scripts
 * from starting, because Step starts only behaviours whose object is active in the hierarchy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as the editor's scene files would hold them: the objects
/// that the scripts find by name, tag or component, with the public fields wired as the inspector
/// would. Art is blank. Components are added in the order the scripts need them to start.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// levelSelection picks the script of "levelselection": pages (LevelsScript2), tiles
	/// (LevelsScript) or buttons (LevelController).
	/// </summary>
	public static void Register(string levelSelection = "pages")
	{
		Engine.Register("menu", Menu);
		// "tiles" picks Tiles, "buttons" picks Buttons, and any other value, including a misspelt
		// one, picks Pages; the (Action) cast gives the nested conditional a type for its
		// method-group branches.
		Engine.Register("levelselection", levelSelection == "tiles" ? Tiles : levelSelection == "buttons" ? (Action)Buttons : Pages);
		Engine.Register("playscreen", PlayScreen);
	}

	/// <summary>
	/// The parent is set before the local position, so x, y and z are relative to the parent;
	/// activation comes last, after placement.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Names count from 1: Many("Lock", 3) makes Lock1, Lock2 and Lock3, all active, at the origin
	/// and without a parent.
	/// </summary>
	static GameObject[] Many(string name, int count)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all[i] = Make(name + (i + 1));
		return all;
	}

	/// <summary>
	/// Buttons looks up the child by the name "Filling", so that name must stay as it is.
	/// </summary>
	static GameObject Loading()
	{
		GameObject loading = Make("Loading", active: false);
		Make("Filling", parent: loading).AddComponent<tk2dClippedSprite>();
		return loading;
	}

	static void Menu()
	{
		TsAdsManager ads = Make("AdsManager").AddComponent<TsAdsManager>();
		ads.PSBannerID = "banner-placeholder";
		ads.PSInterstitialID = "interstitial-placeholder";
		ads.PSUnityID = "unity-placeholder";
		ads.GooglePackage = "com.example.ambulancerescue";
		ads.BannerPosition = AMPosition.Top;
		ads.GameAccount = AccountName.BrataLio;
		ads.GameGenre = GameType.Game2D;
		GameObject sound = Make("BgSound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<BgSoundController>();
		Make("Logo", 0, 5);
		Make("Play", -10).AddComponent<ButtonEffect>();
		Make("RateUs", 10).AddComponent<ArrowEffect>();
		Make("Dialog", 0, -15);
		Make("Menu").AddComponent<MainMenuEfftecs>();
	}

	static void Pages()
	{
		LevelsScript2 script = Make("LevelSelection").AddComponent<LevelsScript2>();
		script.loadingMenu = Loading();
		script.locks = Many("Lock", 12);
		script.Levels = Many("Page", 10);
		// Only Page1 stays active; pages 2 to 10 start hidden.
		for (int i = 1; i < 10; i++)
			script.Levels[i].SetActive(false);
		Make("Left").AddComponent<tk2dButton>();
		Make("Right").AddComponent<tk2dButton>();
	}

	static void Tiles()
	{
		Make("LevelSelection").AddComponent<LevelsScript>().loadingMenu = Loading();
		// Rows are x and y start positions for L1 to L8, in order: L2 starts at (-1, -10) and L6
		// at (-1, 10).
		float[,] starts = { { -10, 0 }, { -1, -10 }, { 1, -10 }, { 10, 0 }, { -10, 0 }, { -1, 10 }, { 1, 10 }, { 10, 0 } };
		for (int i = 0; i < 8; i++)
			Make("L" + (i + 1), starts[i, 0], starts[i, 1]);
		// The array is discarded; only the objects l1 to l12 are left in the scene.
		Many("l", 12);
	}

	static void Buttons()
	{
		LevelController controller = Make("LevelSelection").AddComponent<LevelController>();
		controller.levelsButton = Many("Button", 12);
		foreach (GameObject button in controller.levelsButton)
			button.AddComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
		controller.levelsLock = Many("Lock", 12);
		controller.loadingMenu = Loading();
		// The child made by Loading, found by its name.
		controller.filling = controller.loadingMenu.transform.FindChild("Filling").gameObject;
	}

	static void PlayScreen()
	{
		Make("tk2dCamera").AddComponent<tk2dcam>();
		Make("Timer").AddComponent<tk2dTextMesh>();
		Make("Hooter").AddComponent<AudioSource>();
		// These four are created directly with a RectTransform instead of through Make.
		foreach (string control in new[] { "Gas", "Brake", "Right", "Left" })
			new GameObject(control, typeof(RectTransform));

		// The lowercase "timer" carries the play script; "Timer" above is a separate object that
		// holds the text mesh.
		GameObject timer = Make("timer");
		Make("pause_button");
		foreach (string screen in new[] { "game_over_screen", "game_over_screen_1", "pause_screen", "level_complete_screen", "game_complete_screen" })
			Make(screen, 0, 15);

		GameObject saving = Make("saving", active: false);
		GameObject ambulanceAnim = Make("ambulanceAnim", active: false);
		GameObject weapons = Make("weapons");
		GameObject controlles = Make("controlles");
		GameObject map = Make("map", 0, 100);
		map.AddComponent<KGFMapSystem>();
		GameObject fadeImg = Make("fadeImg", active: false);
		fadeImg.AddComponent<Image>().color = new Color(1, 1, 1, 0);
		// Both vehicles get the Player tag and share the same saving, ambulanceAnim, weapons,
		// controlles, map and fadeImg objects.
		Func<string, bool, GameObject> vehicle = (name, active) =>
		{
			GameObject v = Make(name, active: active, tag: "Player");
			v.AddComponent<Rigidbody>();
			CollisionScript collision = v.AddComponent<CollisionScript>();
			collision.saving = saving;
			collision.ambulanceAnim = ambulanceAnim;
			collision.weapons = weapons;
			collision.controlles = controlles;
			collision.map = map;
			collision.fadeImg = fadeImg;
			return v;
		};
		GameObject car = vehicle("Ambulance", true);
		car.AddComponent<TerrainGameOver>();
		car.AddComponent<WaterGameOver>();
		// The flying vehicle starts inactive, so its CollisionScript does not start until it is
		// activated.
		GameObject flying = vehicle("FlyingAmbulance", false);
		GameObject flyingCam = Make("flyingCam", active: false);
		GameObject flyingUI = Make("flyingUI", active: false);
		GameObject camera = Make("MainCamera");

		GameObject[] levels = Many("Level", 12);
		// Levels 9 to 12 each get three rings under the level object, at local z 20, 40 and 60.
		// The third is tagged pointEnd and the others point. The first ring starts inactive only
		// in levels 11 and 12; for example, level 11's point (1) is hidden at z 20.
		for (int level = 9; level <= 12; level++)
			for (int ring = 1; ring <= 3; ring++)
				Make("point (" + ring + ")", 0, 0, 20 * ring, level >= 11 && ring == 1, levels[level - 1], ring == 3 ? "pointEnd" : "point").AddComponent<rings_collect>();

		// The parking goal sits at (50, 0, 50) with the Finish tag, and its distance check follows
		// the ground ambulance, not the flying one.
		GameObject parking = Make("ParkingPoint", 50, 0, 50, tag: "Finish");
		checkDistance parkingCheck = parking.AddComponent<checkDistance>();
		parkingCheck.player = car;
		parkingCheck.bar = Make("bar", active: false);
		// The filling is a child of the hidden bar, so it shows only when the bar is activated.
		parkingCheck.filling = Make("filling", parent: parkingCheck.bar);
		parkingCheck.filling.AddComponent<tk2dClippedSprite>();

		GameObject heliPos = Make("heliPos");
		GameObject[] airCrafts = new GameObject[6];
		for (int i = 0; i < 6; i++)
			airCrafts[i] = Make("Helicopter" + (i + 1), parent: heliPos);
		// The play script is added only after everything it references exists, and its fields are
		// set before the first Step starts it.
		play playScript = timer.AddComponent<play>();
		playScript.m_camera = camera;
		playScript.parkingPoint = parking;
		playScript.car = car;
		playScript.heliPos = heliPos;
		playScript.flyingAmbulance = flying;
		playScript.flyingCam = flyingCam;
		playScript.flyingUI = flyingUI;
		playScript.levels_hurdles = levels;
		playScript.airCrafts = airCrafts;
		playScript.burningPeople = Make("burningPeople");
		playScript.stairs = Make("stairs");
		playScript.bnda = Make("bnda", active: false);
		playScript.drowning = Make("drowning");
		playScript.playerIcon = Make("playerIcon");
		playScript.arrow = Make("arrow");

		GameObject level1 = levels[0];
		Make("FanRotate", parent: level1).AddComponent<FanRotate>().RotateAxis = FanRotate.Axis.Y;
		Make("OtherFanRotate", parent: level1).AddComponent<OtherFanRotate>().RotateAxis = OtherFanRotate.Axis.Z;
		Make("RotateStopPoint", parent: level1).AddComponent<RotateStopPoint>();
		Make("forwardScript", parent: level1).AddComponent<forwardScript>();
		Make("Left_Right_Script", parent: level1).AddComponent<Left_Right_Script>();
		Make("MoveUp", parent: level1).AddComponent<MoveUp>();
		// MoveDown alone starts raised, at local y 0.96.
		Make("MoveDown", 0, 0.96f, parent: level1).AddComponent<MoveDown>();
		// check_rot starts tilted by Euler angles (10, 30, 20), so it does not begin level.
		GameObject leveled = Make("check_rot", parent: level1);
		leveled.transform.localRotation = Quaternion.Euler(10, 30, 20);
		leveled.AddComponent<check_rot>();
		GameObject blink = Make("BlinkEffect", parent: level1);
		blink.AddComponent<tk2dSprite>();
		blink.AddComponent<BlinkEffect>();
		// The MeshRenderer is added before PRotate, so the renderer is already there when PRotate
		// starts.
		GameObject blinkRenderer = Make("PRotate", parent: level1);
		blinkRenderer.AddComponent<MeshRenderer>();
		blinkRenderer.AddComponent<PRotate>();
	}
}
