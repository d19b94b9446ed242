// The game's two scenes, "Menu" (0) and "Gameplay" (1), built in code from the scripts with their fields set as the
// scenes' inspectors would set them. Art and sound are blank placeholder objects; each panel and button carries a
// Text with its caption.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Engine.AddScene appends each scene, so this order sets the build indices: "Menu" is 0 and
	/// "Gameplay" is 1. These are the numbers that Application.LoadLevel(int) and loadedLevel use.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Gameplay", Gameplay);
	}

	/// <summary>
	/// This runs inside Engine.Load while building is set, so AddComponent wakes nothing here.
	/// After it returns, each new active object gets Awake and OnEnable in creation order, so
	/// Constants and AdManager wake before Menu_Manager. An object built inactive wakes only when
	/// it is first set active.
	/// </summary>
	static void Menu() {
		Go("Constants").AddComponent<Constants>();
		// When the game returns to "Menu", this builds a second AdManager. The first one, kept by
		// DontDestroyOnLoad, survives Load, so the new one destroys itself in Awake.
		Go("AdManager").AddComponent<AdManager>();
		GameObject mm = Go("Menu_Manager");
		mm.AddComponent<AudioSource>();
		Menu_Manager m = mm.AddComponent<Menu_Manager>();
		m.Menu_sound = Sound("MenuMusic", mm);
		GameObject cars = Ui("VehicleSelection", mm, "Choose your ship", false);
		GameObject levels = Ui("LevelSelection", mm, "Choose a level", false);
		// The Canvas order is MainMenu, VehicleSelection, LevelSelection, and only MainMenu starts
		// active.
		m.Canvas = new[] { Ui("MainMenu", mm, "Main menu"), cars, levels };
		m.ad_panel = Ui("CrossPromotion", mm, "Try our other game!");
		m.setings = Ui("SettingsPanel", mm, "Controls: right, left or tilt", false);
		m.Exit_Panel = Ui("ExitPanel", mm, "Exit the game?", false);
		// The bar is a child of LevelSelection, so it is live only while that panel is. It is set
		// to start empty, since an Image's fill otherwise starts at 1.
		m.loadingBar = Go("LoadingBar", levels).AddComponent<Image>();
		m.loadingBar.fillAmount = 0;

		VehicleSelectionScript v = cars.AddComponent<VehicleSelectionScript>();
		// The chained assignment gives v.vehicles and m.planes the same array of four panels,
		// captioned "Ship 0" to "Ship 3".
		v.vehicles = m.planes = Enumerable.Range(0, 4).Select(i => Ui("Vehicle" + i, cars, "Ship " + i)).ToArray();
		// Each caption matches the forward speed that Ship(i) gives: 20, 24, 28 and 32.
		v.specs = Enumerable.Range(0, 4).Select(i => Ui("Specs" + i, cars, "Speed " + (20 + 4 * i))).ToArray();
		// There is one price string per vehicle, in the same order as the vehicles.
		v.veh_price = new[] { "0", "1000", "3000", "6000" };
		v.lockImg = Ui("Lock", cars, "Locked");
		v.price_bar = Go("PriceBar", cars);
		v.price_txt = Label("Price", v.price_bar);
		v.Available_cash = Label("Cash", cars);
		v.Buy_button = Ui("Buy", cars, "Buy");
		v.nxt_veh_btn = Ui("NextVehicle", cars, ">");
		v.prev_veh_btn = Ui("PreviousVehicle", cars, "<");
		v.Select_button = Ui("Select", cars, "Select");
		v.Back_button = Ui("Back", cars, "Back");

		// the menu's background; its platforms are plain, as pick-ups look for a ship
		GameObject[] platforms = Enumerable.Range(0, 3).Select(i => Engine.Prefab(Platform("MenuPlatform" + i))).ToArray();
		// A Length of 60 equals the distance of each platform's "Spwan Point" from the platform's
		// origin.
		Menu3D background = With<Menu3D>("Menu3D");
		background.spawnPtr = Go("MenuSpawn", background.gameObject).transform;
		background.Length = 60;
		background.platforms = platforms;
		// PlatformManager gets the same three-prefab array as Menu3D, not a copy of it.
		With<PlatformManager>("PlatformManager").platform = platforms;
		With<MovementTerian>("Terrain").speed = 5;
	}

	/// <summary>
	/// This is built when index 1 loads. Of the menu's objects, only those marked by
	/// DontDestroyOnLoad, such as the AdManager, are still present.
	/// </summary>
	static void Gameplay() {
		GameObject ui = Go("GameUI");
		// Score and distance start at "0", and health starts at "Health: 100", the health every
		// ship is given.
		Text score = Label("Score", ui, "0"), distance = Label("Distance", ui, "0"), health = Label("Health", ui, "Health: 100");
		// No field points to the three bars; each carries its own tag and starts at a fill of 1.
		Bar("HealthBar", ui, "healthimg");
		Bar("FuelBar", ui, "fuelimg");
		Bar("ShieldBar", ui, "shieldimg");

		GameObject gm = Go("GameManager");
		gm.AddComponent<AudioSource>();
		GameMangerScript g = gm.AddComponent<GameMangerScript>();
		g.Right = Ui("Right", gm, "Right joystick");
		g.left = Ui("left", gm, "Left joystick");
		g.starting = Ui("StartingPanel", gm, "Get ready!", false);
		g.GP_music = Sound("GameMusic", gm);
		g.LC_music = Sound("WinMusic", gm);
		g.LF_music = Sound("FailMusic", gm);
		g.ControlPanel = Ui("ControlsPanel", gm, "Choose your controls", false);
		g.objective_panel = Ui("ObjectivesPanel", gm, "Fly far, collect coins, mind your fuel", false);
		g.pausePanel = Ui("PausePanel", gm, "Paused", false);
		g.lvlCompPanel = Ui("LevelCompletePanel", gm, "Level complete", false);
		g.lvlFaildPanel = Ui("LevelFailedPanel", gm, "Level failed", false);
		// This label lies inside the inactive failed panel, so it wakes only when that panel is
		// set active.
		g.loss_Bonus = Label("LossBonus", g.lvlFaildPanel);
		g.Next_btn = Ui("Next", g.lvlCompPanel, "Next");

		cameraBehaviour rig = With<cameraBehaviour>("CameraRig");
		rig.offset = 10;
		rig.turboOffset = 20;
		rig.zoomOutSpeed = 0.2f;
		// The rig carries a trigger collider, so when Engine.Touch involves it, both sides get
		// OnTriggerEnter.
		Solid(rig.gameObject, true);
		GameObject cam = Go("MainCamera", rig.gameObject);
		// Camera.main finds the camera by this tag.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Animator>();

		GameObject input = Go("InputManager");
		input.tag = "inputManager";
		input.AddComponent<keyboardInputManager>();
		input.AddComponent<touchInputManager>();

		levelDesignerBehaviour ld = With<levelDesignerBehaviour>("LevelDesigner");
		ld.stepSize = 40;
		ld.minBarriersPerStep = 1;
		ld.maxBarriersPerStep = 3;
		ld.numberOfStartSteps = 3;
		GameObject rock = Go("Barrier");
		Solid(rock, false);
		// There is one barrier kind. Its prefab is taken out of the scene and its pool starts
		// empty. The rock's collider is solid, so a ship (also solid) meeting it gets
		// OnCollisionEnter, not a trigger.
		ld.barriers = new[] { new barrier { name = "asteroid", prefab = Engine.Prefab(rock), maxBarrierPosition = 6, poolSize = 12, chance = 1, pool = new List<GameObject>() } };

		Endless track = With<Endless>("Track");
		track.spawnPtr = Go("TrackSpawn", track.gameObject).transform;
		// This sits at world z 150. The track object is at the origin, so 150 is also the spawn
		// point's offset from it.
		track.spawnPtr.position = Vector3.forward * 150;
		track.Length = 60;
		// Three prefab platforms, "Platform0" to "Platform2", each built by TrackPlatform.
		track.platforms = Enumerable.Range(0, 3).Select(TrackPlatform).ToArray();

		gamePlayManager p = With<gamePlayManager>("gamePlayManager");
		p.scoreFinal = Label("FinalScore", g.lvlFaildPanel);
		p.distanceFinal = Label("FinalDistance", g.lvlFaildPanel);
		p.Gametrack = track;
		// There are four ship prefabs; the one at index i flies forward at 20 + 4i.
		p.shipPrefab = Enumerable.Range(0, 4).Select(Ship).ToArray();
		p.gameUI = ui;
		// A null parent makes both objects top-level, and both start inactive.
		p.menu = Ui("Menu", null, "Menu", false);
		p.inGameMenu = Ui("InGameMenu", null, "Restart, menu, rate or quit", false);
		p.ld = ld;
		// Two clips, in this order: coin, then fail.
		p.gameSounds = new[] { Clip("coin"), Clip("fail") };
		p.bgm = new[] { Clip("track") };
		p.rateUrl = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
		p.scoreBar = score;
		p.distanceBar = distance;
		p.healthBar = health;
	}

	// ship i, flying faster the higher i is
	static GameObject Ship(int i) {
		GameObject s = Go("Ship" + i);
		s.tag = "Player";
		shipScript ship = s.AddComponent<shipScript>();
		ship.health = 100;
		// This value is negative, like the hazard's plusHealth of -20.
		ship.damageFromCollision = -25;
		ship.border = new Vector2(8, 5);
		// For example, ship 0 gets 20 and ship 3 gets 32.
		ship.forwardSpeed = 20 + 4 * i;
		ship.turboAcceleration = 0.5f;
		ship.turboForwardSpeed = 20;
		ship.sideAcceleration = 40;
		ship.rotationSpeed = 60;
		ship.maxRotation = 30;
		// The turbo object, like the shield below, starts inactive.
		ship.turbo = new[] { Go("Turbo", s, false) };
		// The guns sit 1 to each side and 2 ahead. The ship is still at the origin here, so these
		// world positions are also their offsets from it.
		ship.gunPoints = new[] { Go("GunLeft", s, true, new Vector3(-1, 0, 2)).transform, Go("GunRight", s, true, new Vector3(1, 0, 2)).transform };
		// Ammo and Piece are separate prefabs, each with a gravity-free Rigidbody that Engine
		// moves by its velocity every frame.
		ship.ammo = Body("Ammo");
		ship.numberOfAmmo = 6;
		ship.shootPower = 100;
		ship.Shield = Go("Shield", s, false);
		ship.ShieldTime = 10;
		ship.MagnetTime = 10;
		ship.Fuel = 100;
		ship.piecePrefab = Body("Piece");
		ship.piecePoolSize = 4;
		ship.shotSound = Clip("shot");
		ship.collisionSound = Clip("crash");
		s.AddComponent<FuelSystem>();
		s.AddComponent<Rigidbody>().useGravity = false;
		s.AddComponent<AudioSource>();
		// The ship's collider is solid, so meeting a trigger pick-up sends a trigger call, while
		// meeting a solid barrier sends a collision call.
		Solid(s, false);
		// Making the ship a prefab removes it and all its children from the scene, so none of them
		// gets lifecycle calls until it is cloned.
		return Engine.Prefab(s);
	}

	// a track platform with its coins, power-ups and a hazard
	static GameObject TrackPlatform(int i) {
		GameObject p = Platform("Platform" + i);
		PowerUps pu = p.AddComponent<PowerUps>();
		// All the coins hang under a child named "c".
		GameObject c = Go("c", p);
		// x alternates between -1 and 1 while z steps by 5. For example, coin 3 sits at (1, 0, 15)
		// and the last coin at (1, 0, 25).
		pu.coins = Enumerable.Range(0, 6).Select(j => PickUp("Coin", c, 0, new Vector3(j % 2 * 2 - 1, 0, 5 * j))).ToArray();
		foreach (GameObject coin in pu.coins) {
			// Coins keep a plusHealth of 0; only plusScore is set on them.
			coin.GetComponent<interactibleObjectBehaviour>().plusScore = 1;
			coin.AddComponent<RotationScript>();
		}
		// The magnet, shield and fuel pick-ups are told apart by their tags. The health pick-up
		// stays untagged and carries a plusHealth of 20.
		pu.Magnets = new[] { PickUp("MagnetPickUp", p, 0, new Vector3(-3, 0, 10), "magnet") };
		pu.Healths = new[] { PickUp("HealthPickUp", p, 20, new Vector3(3, 0, 10)) };
		pu.Shields = new[] { PickUp("ShieldPickUp", p, 0, new Vector3(-3, 0, 20), "shield") };
		pu.Fuel = new[] { PickUp("FuelPickUp", p, 0, new Vector3(3, 0, 20), "fuel") };
		// The hazard has a plusHealth of -20, sits 2 units up, and no field holds it.
		PickUp("Hazard", p, -20, new Vector3(0, 2, 30));
		return Engine.Prefab(p);
	}

	/// <summary>
	/// Every pick-up gets a trigger collider, so Engine.Touch sends OnTriggerEnter to it and to the
	/// object it meets. The default tag matches GameObject's own default.
	/// </summary>
	static GameObject PickUp(string name, GameObject parent, float plusHealth, Vector3 at, string tag = "Untagged") {
		GameObject g = Go(name, parent, true, at);
		g.tag = tag;
		g.AddComponent<interactibleObjectBehaviour>().plusHealth = plusHealth;
		Solid(g, true);
		return g;
	}

	// a platform, with its "Spwan Point" at its far end
	static GameObject Platform(string name) {
		GameObject p = Go(name);
		Go("Spwan Point", p, true, Vector3.forward * 60);
		return p;
	}

	/// <summary>
	/// The parent is set before the position, so `at` is a world position, which Transform turns
	/// into an offset from the parent. `if (parent)` uses Object's bool conversion, so a null
	/// parent leaves the object at top level. SetActive comes last, and during a scene build it
	/// wakes nothing.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, bool active = true, Vector3 at = default) {
		var g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.position = at;
		g.SetActive(active);
		return g;
	}

	static T With<T>(string name) where T : Component, new() => Go(name).AddComponent<T>();

	/// <summary>
	/// The Text caption is what the host's show command prints for this object while it is active.
	/// </summary>
	static GameObject Ui(string name, GameObject parent, string caption, bool active = true) {
		GameObject g = Go(name, parent, active);
		g.AddComponent<Text>().text = caption;
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "") => Ui(name, parent, text).GetComponent<Text>();

	/// <summary>
	/// Creates a tagged Image at full fill.
	/// </summary>
	static void Bar(string name, GameObject parent, string tag) {
		GameObject g = Go(name, parent);
		g.tag = tag;
		g.AddComponent<Image>();
	}

	static GameObject Body(string name) {
		GameObject g = Go(name);
		g.AddComponent<Rigidbody>().useGravity = false;
		return Engine.Prefab(g);
	}

	/// <summary>
	/// The trigger flag decides which call Engine.Touch makes: OnTriggerEnter if either side is a
	/// trigger, otherwise OnCollisionEnter.
	/// </summary>
	static void Solid(GameObject g, bool trigger) => g.AddComponent<Collider>().isTrigger = trigger;

	/// <summary>
	/// Creates a blank clip identified only by its name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The clip's AudioSource goes on a child object named after the clip, separate from the
	/// AudioSource the parent already has.
	/// </summary>
	static AudioSource Sound(string name, GameObject parent) {
		AudioSource a = Go(name, parent).AddComponent<AudioSource>();
		a.clip = Clip(name);
		return a;
	}
}
