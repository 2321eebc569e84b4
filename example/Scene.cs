// The host's part of the game: the scene that the scripts expect, built as Unity would load it (objects
// found by name, tags, prefabs and every Inspector field the scripts read), on an 800 x 480 screen. The
// art did not come along: LineData's TextAssets are blank, the sounds are named clips.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The scene is built in a single pass: objects first, then prefabs and level layouts, then
	/// every script field they read. UnityHost.EndLoad comes last, after all those fields have been
	/// filled.
	/// </summary>
	public static void Build (string prefsFile, bool editor)
	{
		// The new scene is given the assembly that holds the game's scripts, found here through
		// Manager.
		UnityHost.NewScene (typeof(Manager).Assembly);
		// Only when --prefs named a file.
		if (prefsFile != null)
			UnityHost.KeepPrefsIn (prefsFile);
		// Scripts that read Application.platform then see the editor instead of the default
		// platform.
		if (editor)
			Application.platform = RuntimePlatform.WindowsEditor;

		Make ("VectorCam", null, typeof(Camera), typeof(PlaybackWindowSizer));
		Make ("VectorLines", null);
		Make ("Shells", null);
		GameObject towerLevel = Make ("TowerLevel", null);
		Make ("Laser", null, typeof(LaserControl));
		Make ("Ship", null, typeof(AnimateShip));
		GameObject demoCam = Make ("DemoCam", null, typeof(Camera));
		GameObject title = Make ("StarWarsTitle", null);
		// FlightInstructions.Start draws page.text, so each screen needs its page file set here.
		Make ("FlightInstructionsScreen", null, typeof(FlightInstructions)).GetComponent<FlightInstructions> ().page = Page ("FlightInstructions.txt");
		Make ("ScoringInstructionsScreen", null, typeof(FlightInstructions)).GetComponent<FlightInstructions> ().page = Page ("ScoringInstructions.txt");
		GameObject starfield = Make ("Starfield", null);
		// The station sits 200 ahead on z. It and the starfield are handed to LevelSetup below,
		// and both start switched off.
		GameObject deathStar = At (Make ("DeathStar", null, typeof(DeathStar)), 0, 0, 200);
		starfield.SetActive (false);
		deathStar.SetActive (false);

		// Prefabs.
		GameObject shell = Solid ("Shell", null, "Shell", 1f, typeof(ShellControl));
		// Like the turret and block, a tower carries a Renderer, because PlayerMove hides a hit
		// obstacle by turning off its Renderer.
		GameObject tower = Solid ("ObstacleTower", null, "ObstacleTower", 1f, typeof(Renderer), typeof(ObstacleControl));
		// A turret's sphere holds its tower's, so a shot at the tower hits the turret while it stands.
		GameObject turret = Solid ("ObstacleTurret", null, "ObstacleTurret", 1.5f, typeof(Renderer), typeof(ObstacleControl));
		GameObject block = Solid ("ObstacleBlock", null, "ObstacleBlock", 2f, typeof(Renderer), typeof(ObstacleControl));
		// The tag is Player, but PlayerMove.Awake renames the object to Tags.player.
		GameObject playerTank = Solid ("PlayerTank", null, "Player", 2f, typeof(PlayerMove), typeof(FlightScript));
		// PlayerMove.LaunchTorpedo clones this shell prefab to make the torpedo.
		playerTank.GetComponent<PlayerMove> ().shell = shell;
		// The camera is a child of the tank: PlayerMove, LaserControl and Session.Show all reach
		// it through GetComponentInChildren.
		Make ("PlayerCam", playerTank.transform, typeof(Camera));
		GameObject explosion = Make ("ExplosionParticles", null, typeof(ParticleRenderer));
		GameObject vectorPart = Make ("VectorPart", null, typeof(Rigidbody), typeof(VectorPart));
		GameObject cameraFade = Make ("CameraFade", null);
		GameObject deathStarExplosion = Make ("DeathStarExplosion", null);
		// Each prefab is registered only after its own fields, such as the tank's shell, have been
		// set.
		foreach (GameObject prefab in new[] { shell, tower, turret, block, playerTank, explosion, vectorPart, cameraFade, deathStarExplosion })
			UnityHost.Prefab (prefab);

		// Fighters and bosses get the same shell prefab as the player.
		GameObject tieLevel = MakeFighters (shell);
		GameObject trenchLevel = MakeTrench ();

		var towerPositions = new List<Transform> ();
		GameObject towerSpots = Make ("TowerPositions", null);
		// Thirty-two spots in 4 columns and 8 rows. x = -60 + 40·(i % 4) gives -60, -20, 20 or 60,
		// and z = 100 + 60·(i / 4) runs from 100 to 520. For i = 5 the spot is (-20, 0, 160).
		for (int i = 0; i < 32; i++)
			towerPositions.Add (At (Make ("TowerPosition", towerSpots.transform), -60 + 40 * (i % 4), 0, 100 + 60 * (i / 4)).transform);
		var blockPositions = new List<Transform> ();
		GameObject blockSpots = Make ("BlockPositions", null);
		// Eight spots alternating between x = -100 and x = 100, two to a row, with z = 150 +
		// 100·(i / 2). For i = 3 the spot is (100, 0, 250).
		for (int i = 0; i < 8; i++)
			blockPositions.Add (At (Make ("BlockPosition", blockSpots.transform), i % 2 == 0 ? -100 : 100, 0, 150 + 100 * (i / 2)).transform);

		// Every menu button made below gets this object as its target, together with a method
		// name.
		GameObject ui = Make (" UI", null, typeof(AudioSource), typeof(UI), typeof(FaceBook), typeof(Menu));
		ui.audio.clip = new AudioClip ("click", 0.1f);
		Menu menu = ui.GetComponent<Menu> ();
		GameObject menuRoot = Make ("Menu", ui.transform);
		menuRoot.SetActive (false);
		menu.startMenu = Make ("StartMenu", menuRoot.transform);
		// Each pair names a public Menu field and a method. The button's name is the field with
		// its first letter raised, so ("startButton", "OnStart") makes a button StartButton,
		// stores it in menu.startButton and sends OnStart to the UI object.
		foreach ((string field, string method) in new[] { ("startButton", "OnStart"), ("helpButton", "OnHelp"), ("moreButton", "OnMore"),
			("rateButton", "OnRate"), ("volumeONButton", "OnVolumeOn"), ("volumeOffButton", "OnVolumeOff"), ("shoppingCardButton", "OnShopMenu"),
			("signInButton", "OnSignIn"), ("signOutButton", "OnSignOut"), ("leaderBoardButton", "OnLeaderBoard"),
			("achievementsButton", "OnAchievements"), ("flightButton", "OnFlight"), ("scoringButton", "OnScoring") })
			Set (menu, field, MakeButton (char.ToUpper (field [0]) + field.Substring (1), menu.startMenu.transform, ui, method));
		// Of the two volume buttons, only the ON button starts visible.
		menu.volumeOffButton.SetActive (false);
		menu.signInProgress = Make ("SignInProgress", menu.startMenu.transform);
		menu.pauseButton = MakeButton ("PauseButton", menuRoot.transform, ui, "OnPause");
		menu.pauseButton.SetActive (false);
		menu.pauseMenu = Make ("PauseMenu", menuRoot.transform);
		menu.resumeButton = MakeButton ("ResumeButton", menu.pauseMenu.transform, ui, "OnResume");
		// The Retry, Quit and Invite buttons are not kept in any Menu field, so they are reached
		// only through the pause menu's children.
		MakeButton ("RetryButton", menu.pauseMenu.transform, ui, "OnRetry");
		MakeButton ("QuitButton", menu.pauseMenu.transform, ui, "OnQuit");
		menu.shareButton = MakeButton ("ShareButton", menu.pauseMenu.transform, ui, "OnFacebookShare");
		MakeButton ("InviteButton", menu.pauseMenu.transform, ui, "OnFacebookInvite");
		menu.shopButton = MakeButton ("ShopButton", menu.pauseMenu.transform, ui, "OnShopMenu");
		menu.pauseMenu.SetActive (false);
		menu.faceBook = ui.GetComponent<FaceBook> ();

		// PlayerMove.Start finds this object by the name _Manager to get LevelSetup.
		GameObject manager = Make ("_Manager", null, typeof(AudioSource), typeof(LineData), typeof(GameManager), typeof(Manager),
			typeof(LevelSetup), typeof(InAppBilling));
		// The shop is made here, after _Manager, because it needs _Manager's InAppBilling.
		menu.shopMenu = MakeShop (menuRoot.transform, ui, manager.GetComponent<InAppBilling> ());

		LineData lineData = manager.GetComponent<LineData> ();
		// The obstacle and tank-part arrays are TextAsset[], so the type check below skips them
		// and they are filled here instead.
		lineData.obstacles = new[] { Blank (), Blank (), Blank (), Blank () };
		lineData.tankParts = new[] { Blank (), Blank (), Blank () };
		// GetFields () returns only public fields, so each public TextAsset field of LineData gets
		// its own empty asset.
		foreach (FieldInfo f in typeof(LineData).GetFields ())
			if (f.FieldType == typeof(TextAsset))
				f.SetValue (lineData, Blank ());

		Manager m = manager.GetComponent<Manager> ();
		m.lineMaterial = new Material ("Line");
		m.dotMaterial = new Material ("Dot");
		m.menu = menuRoot;
		m.obstacleTower = tower;
		m.obstacleTurret = turret;
		m.obstacleBlock = block;
		m.playerTank = playerTank.transform;
		m.explosionParticles = explosion;
		m.vectorPart = vectorPart.transform;
		m.demoCam = demoCam.transform;
		m.towerPositions = towerPositions;
		m.redblockPositions = blockPositions;
		m.StarWarsTitle = title;

		LevelSetup levelSetup = manager.GetComponent<LevelSetup> ();
		levelSetup.starfield = starfield;
		levelSetup.deathStar = deathStar;
		levelSetup.deathStarExplosoin = deathStarExplosion;
		levelSetup.towerLevel = towerLevel;
		levelSetup.tieLevel = tieLevel;
		levelSetup.trenchLevel = trenchLevel;
		// FindChild looks only at TrenchLevel's own children. MakeTrench places ExhaustPort
		// directly under TrenchLevel so that it is found.
		levelSetup.exhaustPort = trenchLevel.transform.FindChild ("ExhaustPort").gameObject;
		levelSetup.cameraFade = cameraFade;
		// Each public AudioClip field of LevelSetup gets a one-second clip named after that field.
		foreach (FieldInfo f in typeof(LevelSetup).GetFields ())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue (levelSetup, new AudioClip (f.Name, 1f));

		InAppBilling billing = manager.GetComponent<InAppBilling> ();
		// The billing component reports back to the shop menu through the OnPurchaseComplete
		// method.
		billing.targetGO = menu.shopMenu;
		billing.targetMethod = "OnPurchaseComplete";

		UnityHost.EndLoad ();
	}

	// Eight fighters and the boss, each flying a wide loop of four nodes in front of the player, within
	// the player's sights for part of it.
	static GameObject MakeFighters (GameObject shell)
	{
		GameObject tieLevel = Make ("TieLevel", null);
		// Passes 0 to 7 make TieFighter1 to TieFighter8, and pass 8 makes the boss.
		for (int i = 0; i < 9; i++) {
			bool boss = i == 8;
			GameObject fighter = Solid (boss ? "Boss" : "TieFighter" + (i + 1), tieLevel.transform, boss ? "TieBomber" : "TieFighter", 5f,
				typeof(Renderer), typeof(SplineInterpolator), typeof(AIController));
			AIController ai = fighter.GetComponent<AIController> ();
			ai.shell = shell;
			if (boss) {
				ai.tieType = AIController.EnemyType.Boss;
				// PlayerMove takes one from health for each hit that lands, so the boss needs
				// three.
				ai.health = 3;
			}
			SplineInterpolator spline = fighter.GetComponent<SplineInterpolator> ();
			spline.speed = 35f;
			GameObject path = Make ("Path" + (i + 1), tieLevel.transform);
			// Each loop is offset so the fighters spread out. x is -12, 0 or 12, y is -3 or 3, and
			// z = 110 + 8·i. For i = 4 the offset is (0, 3, 142), so the first node sits at (-100,
			// -27, 142).
			float x = (i % 3 - 1) * 12, y = (i % 2) * 6 - 3, z = 110 + 8 * i;
			foreach (Vector3 corner in new[] { new Vector3 (-100, -30, 0), new Vector3 (100, -30, 40), new Vector3 (100, 30, 0), new Vector3 (-100, 30, -40) })
				spline.nodes.Add (At (Make ("Node", path.transform), x + corner.x, y + corner.y, z + corner.z).transform);
			// The fighter starts on its first node, so its path does not begin with a jump.
			fighter.transform.position = spline.nodes [0].position;
		}
		tieLevel.SetActive (false);
		return tieLevel;
	}

	// Twenty trench sections, 40 apart, each with eight vents, turrets and blocks, and the exhaust port at the end.
	static GameObject MakeTrench ()
	{
		GameObject trenchLevel = Make ("TrenchLevel", null);
		for (int s = 0; s < 20; s++) {
			// Section centres run from z = 20 to z = 780.
			float z = 20 + 40 * s;
			Trench trench = At (Make ("TrenchSection", trenchLevel.transform, typeof(Trench)), 0, 0, z).GetComponent<Trench> ();
			for (int k = 0; k < 8; k++) {
				// side alternates between -1 and 1. The at values run from z - 17.5 to z + 17.5 in
				// steps of 5. For s = 0 and k = 3 this gives side 1 and at 17.5.
				float side = k % 2 == 0 ? -1 : 1, at = z - 17.5f + 5 * k;
				trench.vents.Add (At (Make ("Vent", trench.transform), 3.5f * side, 0, at).transform);
				// shapeNumber selects the turret's entry in LineData.shapePoints and shapeSizeY
				// when ObstacleControl.Start runs.
				GameObject turret = At (Solid ("TrenchTurret", trench.transform, "TrenchTurret", 1.5f, typeof(Renderer), typeof(ObstacleControl)), 7 * side, 4, at);
				turret.GetComponent<ObstacleControl> ().shapeNumber = 1;
				trench.turrets.Add (turret.transform);
				// Blocks stand at heights 2, 5, 8 and 11 as k cycles. Their TrenchBlock tag makes
				// PlayerMove.OnTriggerEnter count a touch as a hit on the player.
				GameObject block = At (Solid ("TrenchBlock", trench.transform, "TrenchBlock", 2f, typeof(Renderer), typeof(ObstacleControl)), 2.5f * side, 2 + 3 * (k % 4), at);
				block.GetComponent<ObstacleControl> ().shapeNumber = 2;
				trench.blocks.Add (block.transform);
			}
		}
		// The port sits at z = 790, just past the last section. PlayerMove measures torpedo range
		// and line-up from its position.
		At (Solid ("ExhaustPort", trenchLevel.transform, "Untagged", 3f), 0, 0, 790);
		trenchLevel.SetActive (false);
		return trenchLevel;
	}

	// The shop's buttons and labels; the second and third tier of each kind start hidden.
	static GameObject MakeShop (Transform parent, GameObject ui, InAppBilling billing)
	{
		// Each buy button targets the shop itself, with the method OnShopItem1 to OnShopItem6.
		GameObject shopMenu = At (Make ("ShopMenu", parent, typeof(AudioSource), typeof(Shop)), 0, 75, 0);
		Shop shop = shopMenu.GetComponent<Shop> ();
		shop.sound = new AudioClip ("purchase", 1f);
		shop.inappBilling = billing;
		shop.equippedGO = new TextMesh[6];
		shop.buyButtons = new GameObject[6];
		shop.buyAmounts = new TextMesh[6];
		MakeButton ("ShopBackButton", shopMenu.transform, ui, "OnShopMenuBack");
		for (int i = 0; i < 6; i++) {
			shop.equippedGO [i] = Make ("Equipped" + (i + 1), shopMenu.transform, typeof(TextMesh)).GetComponent<TextMesh> ();
			shop.buyButtons [i] = MakeButton ("BuyButton" + (i + 1), shopMenu.transform, shopMenu, "OnShopItem" + (i + 1));
			shop.buyAmounts [i] = Make ("Price" + (i + 1), shopMenu.transform, typeof(TextMesh)).GetComponent<TextMesh> ();
			// i % 3 == 0 keeps items 1 and 4 visible and hides 2, 3, 5 and 6.
			shop.buyButtons [i].SetActive (i % 3 == 0);
			shop.buyAmounts [i].gameObject.SetActive (i % 3 == 0);
		}
		shopMenu.SetActive (false);
		return shopMenu;
	}

	/// <summary>
	/// A null parent leaves the object at the root, and Session.Show lists root objects under
	/// "objects".
	/// </summary>
	static GameObject Make (string name, Transform parent, params Type[] components)
	{
		var go = new GameObject (name, components);
		go.transform.parent = parent;
		return go;
	}

	// An object with a collider of that radius and a tag.
	static GameObject Solid (string name, Transform parent, string tag, float radius, params Type[] components)
	{
		GameObject go = Make (name, parent, components);
		go.AddComponent<Collider> ().radius = radius;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// The name matters: Session's click command finds buttons by name.
	/// </summary>
	static GameObject MakeButton (string name, Transform parent, GameObject target, string method)
	{
		GameObject go = Solid (name, parent, "Untagged", 1f, typeof(Button));
		go.GetComponent<Button> ().targetGO = target;
		go.GetComponent<Button> ().targetMethod = method;
		return go;
	}

	/// <summary>
	/// Returns the same object, so a call to At can wrap a call to Make or Solid.
	/// </summary>
	static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// GetField (string) finds only public fields, so a name with no such field leaves it null and
	/// Build throws.
	/// </summary>
	static void Set (object target, string field, object value) { target.GetType ().GetField (field).SetValue (target, value); }

	/// <summary>
	/// An empty byte array, so the asset has no content.
	/// </summary>
	static TextAsset Blank () { return new TextAsset (new byte[0]); }

	static TextAsset Page (string file) { return new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Text", file))); }
}
