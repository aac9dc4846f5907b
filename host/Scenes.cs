// The builders of the game's scenes, in the engine's build order: the objects, components and
// wiring that the scenes hold (there are no scene files; art is blank placeholders).
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The numbers are the scene indices that Engine.Load and Application.LoadLevel take;
	/// registering an index again replaces its builder.
	/// </summary>
	public static void Register ()
	{
		Engine.Register (0, MainMenuScene);
		Engine.Register (1, VehiclesScene);
		Engine.Register (2, LevelsScene);
		Engine.Register (3, GameScene);
		Engine.Register (4, GroupShopScene);
	}

	/// <summary>
	/// SetActive comes last, after parenting and tagging; an object made inactive gets its
	/// components' Awake only once it is activated, while on an active one AddComponent runs Awake
	/// at once.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		if (tag != null)
			made.tag = tag;
		made.SetActive (active);
		return made;
	}

	static T With<T> (string name, GameObject parent = null, bool active = true, string tag = null) where T : Component, new()
	{
		return Make (name, parent, active, tag).AddComponent<T> ();
	}

	/// <summary>
	/// Names get the index appended: Several("Vehicle", 3, shop) makes Vehicle0, Vehicle1 and
	/// Vehicle2 under shop.
	/// </summary>
	static GameObject[] Several (string name, int count, GameObject parent)
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++)
			made [i] = Make (name + i, parent);
		return made;
	}

	/// <summary>The loading screen: hidden, an Image that shows one of two placeholder sprites.</summary>
	static GameObject LoadingScreen (GameObject parent = null)
	{
		// Built inactive, so the loading script's Awake waits until the screen is shown.
		GameObject screen = Make ("LoadingScreen", parent, false);
		screen.AddComponent<Image> ();
		screen.AddComponent<loading> ().spr = new[] { new Sprite { name = "Loading0" }, new Sprite { name = "Loading1" } };
		return screen;
	}

	static void MainMenuScene ()
	{
		Make ("MainMenu").AddComponent<MainMenu> ().game_identifier = "com.example.indian.railway.train.simulator";
		With<Text> ("coin");
	}

	static void VehiclesScene ()
	{
		// The script is added before its fields are filled, so any Awake it has sees them unset;
		// Start runs only in the first frame, which Engine.Load starts after the whole builder
		// returns, and sees them all.
		bicycleSeelction selection = Make ("Selection").AddComponent<bicycleSeelction> ();
		GameObject shop = selection.gameObject;
		selection.bicycles = Several ("Vehicle", 3, shop);
		selection.FillBar = Make ("FillBar", shop).AddComponent<Slider> ();
		selection.Load_Screen = LoadingScreen (shop);
		selection.buy = Make ("Buy", shop, false);
		selection.play = Make ("Play", shop);
		With<Text> ("coin");
		With<Text> ("Price").text = "0";
		Make ("Camera").transform.position = new Vector3 (224.53f, 23.21f, 339.34f);
	}

	static void LevelsScene ()
	{
		LevelSelect select = Make ("LevelSelect").AddComponent<LevelSelect> ();
		GameObject menu = select.gameObject;
		select.Locked = true;
		select.DescArr = new GameObject[8];
		// Level n's button and description go to list and array index n - 1, level 1 to 0;
		// descriptions start hidden.
		for (int level = 1; level <= 8; level++)
		{
			select.LevelButtons.Add (Make ("Level" + level, menu).AddComponent<Button> ());
			Text description = With<Text> ("Desc" + level, menu, false);
			description.text = "Level " + level + ": pick the passengers up and drop them at the next station";
			select.DescArr [level - 1] = description.gameObject;
		}
		select.Load_Screen = LoadingScreen (menu);
		select.FillBar = Make ("FillBar", menu).AddComponent<Slider> ();
		With<Text> ("coin");
	}

	static void GroupShopScene ()
	{
		dinoSelection selection = Make ("Shop").AddComponent<dinoSelection> ();
		GameObject shop = selection.gameObject;
		selection.groupLevls = new[] { Make ("Group1", shop, false), Make ("Group2", shop, false), Make ("Group3", shop, false) };
		selection.buy = Make ("Buy", shop, false);
		selection.play = Make ("Play", shop);
		With<Text> ("coin");
		With<Text> ("Price");
	}

	static void GameScene ()
	{
		LevelManager manager = With<LevelManager> ("GameManager");
		manager.mat = new Material[10];
		for (int i = 0; i < 10; i++)
			manager.mat [i] = new Material { name = "Sky" + i };
		manager.snowParticle = Make ("Snow", null, false);
		manager.vechicles = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Each train starts inactive with the tag Player, and its child TrainEngine carries
			// the engine tag, collider, Rigidbody, splineMove and passengers script; while all
			// trains are inactive, GameObject.Find("TrainEngine") finds none.
			GameObject train = Make ("Train" + i, null, false, "Player");
			train.AddComponent<BoxCollider> ();
			train.AddComponent<dropPlayer> ();
			GameObject engine = Make ("TrainEngine", train, true, "engine");
			engine.AddComponent<BoxCollider> ();
			engine.AddComponent<Rigidbody> ();
			engine.AddComponent<SWS.splineMove> ();
			engine.AddComponent<passengers> ();
			With<Rigidbody> ("TrainBox2", train);
			With<MeshRenderer> ("Wheels", train).gameObject.AddComponent<spining> ();
			manager.vechicles [i] = train;
		}
		manager.path = new SWS.PathManager[6];
		for (int i = 0; i < 6; i++)
		{
			// Each path has three waypoints, placed after creation: waypoint 0 at the origin, 1 at
			// x 200, 2 at x 450 + 50i, so Path0 ends at 450 and Path5 at 700.
			SWS.PathManager path = manager.path [i] = With<SWS.PathManager> ("Path" + i);
			path.waypoints = new Transform[3];
			for (int w = 0; w < 3; w++)
				path.waypoints [w] = Make ("Waypoint" + w, path.gameObject).transform;
			path.waypoints [1].position = new Vector3 (200, 0, 0);
			path.waypoints [2].position = new Vector3 (450 + 50 * i, 0, 0);
		}
		manager.Levels = new Level_Data[8];
		for (int n = 1; n <= 8; n++)
		{
			// Odd levels are untimed (LevelTime 0) and even ones are timed at 60: level 1 untimed,
			// level 2 timed.
			Level_Data level = new Level_Data { Objective = 2, isTimeBased = n % 2 == 0, LevelTime = n % 2 == 0 ? 60 : 0 };
			level.LevelObject = Make ("Level-" + n, null, false);
			Make ("Pile", level.LevelObject);
			level.LevelDestinations = new GameObject[2];
			for (int d = 0; d < 2; d++)
			{
				// Level n gets two passenger groups, Passengers-n-1 at x 150 and Passengers-n-2 at
				// x 350, the same x as the PickPassengers and DropPassengers triggers below.
				level.LevelDestinations [d] = Make ("Passengers-" + n + "-" + (d + 1), null, false);
				level.LevelDestinations [d].transform.position = new Vector3 (150 + 200 * d, 0, 5);
				// The Passenger child's walkPassengers script is not awoken until its group is
				// activated.
				With<walkPassengers> ("Passenger", level.LevelDestinations [d]);
			}
			level.SpawnPoint = Make ("Spawn-" + n).transform;
			// Spawn points step back 10 units per level: level 3 spawns at x -30.
			level.SpawnPoint.position = new Vector3 (-10 * n, 0, 0);
			level.Instruction = "Level " + n + ": pick the passengers up at the station and drop them at the next station.";
			manager.Levels [n - 1] = level;
		}

		// Chained assignment: the local and manager.Game_Elements are one object, so the fields
		// filled below belong to the manager.
		Game_Dialogues dialogues = manager.Game_Elements = new Game_Dialogues ();
		dialogues.Timer_txt = With<Text> ("Timer");
		dialogues.Timer = dialogues.Timer_txt.gameObject;
		dialogues.InstructionText = With<Text> ("Instruction", null, false);
		dialogues.Instruction_Panel = dialogues.InstructionText.gameObject;
		dialogues.LevelFailed = Make ("LevelFailed", null, false);
		dialogues.LevelComplete = Make ("LevelComplete", null, false);
		dialogues.FinalComplete = Make ("FinalComplete", null, false);
		dialogues.LoadingScreen = LoadingScreen ();
		// Same chained assignment for the sounds.
		SFX_Objects sounds = manager.SFX_Elements = new SFX_Objects ();
		sounds.CoundDownSFX = Make ("CountDown", null, false);
		sounds.Background_SFX = Make ("Music");
		sounds.FXAudioSource = With<AudioSource> ("FX");
		sounds.LevelCompleteSFX = new AudioClip { name = "LevelComplete" };
		sounds.LevelFailedSFX = new AudioClip { name = "LevelFailed" };

		manager.settingsDiag = Make ("Settings", null, false);
		manager.pauseDiag = Make ("Pause", null, false);
		manager.rateusDiag = With<rateusDialogue> ("RateUs", null, false).gameObject;
		manager.manualControls = new[] { Make ("SteerLeft"), Make ("SteerRight") };
		// The first two options are the same objects as manualControls, so hiding one through
		// either array hides it in both.
		manager.ControlsOptions = new[] { manager.manualControls [0], manager.manualControls [1], Make ("TiltInfo", null, false) };
		manager.controls = With<keyboardControls> ("Controls").gameObject;
		manager.TrainMainCamera = Make ("TrainCameras", null, false);
		// The three cameras sit under the inactive TrainCameras; of them only MainCamera is
		// enabled.
		With<Camera> ("MainCamera", manager.TrainMainCamera);
		With<Camera> ("CameraEngine", manager.TrainMainCamera).enabled = false;
		With<Camera> ("CameraDashBoard", manager.TrainMainCamera).enabled = false;
		manager.exacavator_controls = Make ("ExcavatorControls");
		// With no parent, this local position is also the world position.
		manager.exacavator_controls.transform.localPosition = new Vector3 (962.4861f, -853.7f, 0.9920137f);
		manager.truck = With<truckController> ("Truck").gameObject;
		manager.truck.AddComponent<BoxCollider> ();

		foreach (string name in new[] { "coin", "Alert", "RemainingDist", "MaxSpeed", "Speed" })
			With<Text> (name);
		With<Text> ("warningalert").enabled = false;
		Make ("Alert (1)").transform.localScale = new Vector3 (0, 1, 1);
		With<Slider> ("SliderForTrainSpeed");
		With<craneControls> ("TrainControls");
		foreach (string name in new[] { "TrainEngineSound", "trainsound", "coinsSound", "pickdropmp3" })
			With<AudioSource> (name);
		With<Light> ("Head Light1").enabled = false;
		With<Light> ("Head Light2").enabled = false;
		// Pick sits at x 150 and drop at x 350, both between a path's first waypoint and its end.
		With<BoxCollider> ("PickPassengers", null, true, "pick").transform.position = new Vector3 (150, 0, 0);
		With<BoxCollider> ("DropPassengers", null, true, "drop").transform.position = new Vector3 (350, 0, 0);
		With<ParticleSystem> ("pickupEffect");
		// Coin1 sits at x 100 and Coin2 at x 200, each with a collider for contacts.
		for (int i = 1; i <= 2; i++)
		{
			checkingStatus coin = With<checkingStatus> ("Coin" + i);
			coin.gameObject.AddComponent<BoxCollider> ();
			coin.transform.position = new Vector3 (100 * i, 0, 0);
		}
		With<hurdleStatus> ("Hurdle").gameObject.AddComponent<BoxCollider> ();
		With<BoxCollider> ("Water", null, true, "env");

		With<Canvas> ("RCCCanvas");
		With<Button> ("Exacavator");
		foreach (string name in new[] { "SliderToolBase", "SliderToolMiddle", "SliderToolTop" })
			With<Slider> (name);
		With<hookController> ("Hook").gameObject.AddComponent<BoxCollider> ();
		bricksController crane = With<bricksController> ("CraneHook");
		crane.gameObject.AddComponent<BoxCollider> ();
		// The carried bricks start hidden under CraneHook.
		crane.bricks = Make ("CarriedBricks", crane.gameObject, false);
		With<BoxCollider> ("Sand", null, true, "sand");
		With<BoxCollider> ("Bricks", null, true, "bricks");
		With<BoxCollider> ("BrickBar1", null, true, "brickBar");
		With<BoxCollider> ("BrickBar2", null, true, "brickBar");
		With<BoxCollider> ("DumpBounds", null, true, "bounds");
		With<BoxCollider> ("TruckLoadingArea", null, true, "TruckLoadingArea");
		With<MeshRenderer> ("level1Mat").enabled = false;
		With<controlHub> ("gameScenario");
		With<bikeBrakes> ("rigid_bike");
		// The Image must exist and its alpha be 0 before Fader is added: Fader's Awake, run at
		// once by AddComponent, reads the Image and takes its alpha as the target. Adding Fader
		// first would find no Image, and with the default white color the target would be 1,
		// keeping the screen opaque.
		Image fade = With<Image> ("Fader");
		fade.color = new Color (0, 0, 0, 0);
		fade.gameObject.AddComponent<Fader> ();
	}
}
