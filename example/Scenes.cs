// The game's scenes, registered in build order. Scene files are not written: each scene is built
// here in code as its file would hold it, with the game's own components and their inspector
// fields set; the engine stand-in wakes the objects once the scene is built.
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Each scene method only creates objects and sets fields: Host.Load runs it with building set, so
/// nothing wakes until it returns, and then every Awake sees the fields set here.
/// </summary>
public static class Scenes
{
	/// <summary>MainMenu's AutoAdapt, which the start's argument turns on.</summary>
	public static bool AutoAdapt;

	/// <summary>Per level 0 to 9: the challenge's points and the target height, in scene units (5 ft).</summary>
	public static readonly int[] Heights = { 60, 70, 80, 90, 100, 110, 120, 130, 140, 150 };

	/// <summary>
	/// The order of these calls is the build index, since a load by number looks the scene up by
	/// position: index 1 is MainMenu, 3 GamePlay.
	/// </summary>
	public static void Register ()
	{
		Host.AddScene ("Splash", SplashScene);
		Host.AddScene ("MainMenu", MainMenuScene);
		Host.AddScene ("LevelSelection", LevelSelectionScene);
		Host.AddScene ("GamePlay", GamePlayScene);
		Host.AddScene ("Test", TestScene);
	}

	/// <summary>
	/// With a parent given, active only sets activeSelf: a child of an inactive object stays asleep
	/// and out of Commands' Active list until its parent is activated.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Make (name, parent, active).AddComponent<T> ();

	static Text Label (string name, string text, GameObject parent = null, bool active = true)
	{
		var label = Make<Text> (name, parent, active);
		label.text = text;
		return label;
	}

	static GameObject ButtonObject (string name, GameObject parent = null)
	{
		var button = Make<Button> (name, parent).gameObject;
		button.AddComponent<Image> ();
		return button;
	}

	/// <summary>
	/// The callback takes the place of the inspector's wiring: Commands.Drag sets the slider's
	/// value and then invokes it with the same value.
	/// </summary>
	static GameObject SliderObject (string name, GameObject parent, System.Action<float> onValueChanged)
	{
		var slider = Make<Slider> (name, parent);
		slider.onValueChanged = onValueChanged;
		return slider.gameObject;
	}

	/// <summary>Kept across scenes by its own Awake; a copy in a later scene destroys itself.</summary>
	static void AppControllerObject ()
	{
		var app = Make<AppController> ("AppController");
		app.DefaultCoins = 500;
		app.RateUsAndroid = "market://details?id=com.example.carjump";
		app.RateUsIphone = "itms-apps://apps.apple.com/app/id000000000";
		app.MoreGamesAndroid = "market://search?q=pub:Example";
		app.MoreGamesIphone = "itms-apps://apps.apple.com/developer/id000000000";
	}

	/// <summary>The loading overlay of the level selection and GamePlay, with its three dots.</summary>
	static GameObject LoadingOverlay ()
	{
		// Built inactive, so LoadingBarScript sleeps until a script activates the overlay; the
		// dots are inactive children, and waking the parent wakes only children whose own
		// activeSelf is true.
		var bar = Make<LoadingBarScript> ("Loading", active: false);
		bar.gameObject.AddComponent<Image> ();
		bar.loading_dot1 = Label ("Dot 1", ".", bar.gameObject, false);
		bar.loading_dot2 = Label ("Dot 2", ".", bar.gameObject, false);
		bar.loading_dot3 = Label ("Dot 3", ".", bar.gameObject, false);
		return bar.gameObject;
	}

	static void SplashScene ()
	{
		AppControllerObject ();
		var splash = Make<Splash> ("Splash");
		splash.LoadingSceneNumber = 1;
		splash.sliderBar = Make<Slider> ("SplashBar");
	}

	static void MainMenuScene ()
	{
		AppControllerObject ();
		var music = Make ("BGM", tag: "bgm");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BGM> ();

		var menu = Make<MainMenu> ("MainMenu");
		menu.Loading = Make ("LoadingPanel", active: false);
		menu.loadingFillBar = Make<Slider> ("LoadingFillBar", menu.Loading);
		// Both panels start inactive, so the fill bar, the three volume sliders and the quality
		// buttons under them sleep and cannot be set or shown until MainMenu activates their
		// panel.
		menu.optionsPanel = Make ("OptionsPanel", active: false);
		// Only these three names are exposed; SetFloat on any other name returns false and stores
		// nothing.
		menu.mainMixer = new AudioMixer ("masterVol", "musicVol", "sfxVol");
		menu.useMainSlider = menu.useMusicSlider = menu.useSfxSlider = true;
		// Each slider calls the matching MainMenu method, so set MasterVolSlider 0.5 calls
		// SetMasterLevel(0.5).
		menu.MasterVolSlider = SliderObject ("MasterVolSlider", menu.optionsPanel, menu.SetMasterLevel);
		menu.MusicVolSlider = SliderObject ("MusicVolSlider", menu.optionsPanel, menu.SetMusicLevel);
		menu.SfxVolSlider = SliderObject ("SfxVolSlider", menu.optionsPanel, menu.SetSfxLevel);
		menu.LowQualityBtn = ButtonObject ("LowQualityBtn", menu.optionsPanel);
		menu.MediumQualityBtn = ButtonObject ("MediumQualityBtn", menu.optionsPanel);
		menu.HighQualityBtn = ButtonObject ("HighQualityBtn", menu.optionsPanel);
		// Copied when the scene is built, so Scenes.AutoAdapt must be set before MainMenu loads,
		// as Commands.Boot does; changing it later affects only later loads.
		menu.AutoAdapt = AutoAdapt;
		// A prefab is no scene object: it waits under an inactive holder until it is instantiated.
		menu.AdaptQualityObj = Make<AdaptQuality> ("AdaptQuality", Make ("Prefabs", active: false)).gameObject;
	}

	static void LevelSelectionScene ()
	{
		Make<AdsShower> ("AdsShower");
		var selection = Make<LevelSelection> ("LevelSelection");
		selection.btn_click = selection.gameObject.AddComponent<AudioSource> ();
		// Ten level buttons, one per entry of Heights; i is both the button's name suffix and its
		// starcheck's levelNum.
		selection.btns = new GameObject[10];
		// Level 0 has no lock: lock_array[i] is the lock of level i + 1.
		selection.lock_array = new GameObject[9];
		for (int i = 0; i < 10; i++) {
			var button = selection.btns[i] = ButtonObject ("Level " + i);
			button.AddComponent<Animator> ();
			var stars = Make<starcheck> ("Stars " + i, button);
			stars.levelNum = i;
			stars.stars = Enumerable.Range (1, 3).Select (s => Make<Image> ("Star " + s, stars.gameObject, false).gameObject).ToArray ();
			if (i > 0)
				selection.lock_array[i - 1] = Make<Image> ("Lock " + i, button).gameObject;
		}
		selection.next_btn = ButtonObject ("Next").GetComponent<Button> ();
		selection.Loading = LoadingOverlay ().GetComponent<Image> ();
	}

	static void GamePlayScene ()
	{
		Make<AdsShower> ("AdsShower");
		var gm = Make ("GameManager", tag: "gm").AddComponent<GameManager> ();
		// points and each car's target_hieght are the same Heights array, not copies, so a write
		// through any of them is seen by all.
		gm.points = Heights;
		gm.button_click = gm.gameObject.AddComponent<AudioSource> ();
		gm.positions = Enumerable.Range (0, 5).Select (i => Make ("Position " + i)).ToArray ();
		// Five spots along x, 10 apart, at z -100: Position 3 is at (30, 0, -100).
		for (int i = 0; i < 5; i++)
			gm.positions[i].transform.position = new Vector3 (i * 10, 0, -100);

		// One Point object serves as GameManager's hieght_trigger and as each car's point and
		// hieght_trigger; it starts inactive, so FindGameObjectWithTag misses it and Commands.Jump
		// refuses until a script activates it.
		var point = gm.hieght_trigger = Make ("Point", active: false, tag: "point");
		point.AddComponent<Collider> ();
		var ground = Make ("Ground", tag: "ground");
		ground.AddComponent<Collider> ();
		// With the point left at the origin, jump 10 moves the car up through y 2, 4, ... 10, then
		// down 8, 6, ... -64 and finally -65, each a frame, before it touches Ground.
		ground.transform.position = new Vector3 (0, -65, 0);
		// The time and cam_change triggers are active from the start, so Commands.Enter can find
		// them by tag at any time in this scene.
		Make ("TimeTrigger", tag: "time").AddComponent<Collider> ();
		Make ("CamChangeTrigger", tag: "cam_change").AddComponent<Collider> ();

		gm.temp_cam_pos = Make ("TempCamPos");
		gm.rcc_cam = Make<RCC_Camera> ("RCCCamera").gameObject;
		gm.fix_cam = Make<RCC_FixedCamera> ("FixedCamera");
		gm.rcc_canv = Make<RCC_DashboardInputs> ("Dashboard");
		gm.cm = Make<CinemachineVirtualCamera> ("CMStartCamera").gameObject;
		var follow = Make<CamGetPlayer> ("CMFollowCamera", active: false);
		follow.gameObject.AddComponent<CinemachineVirtualCamera> ();
		follow.follow = follow.look = "Player";
		follow.refpos = new Vector3 (0, 20, -40);
		gm.cam = follow.gameObject;
		var bands = Enumerable.Range (0, 4).Select (i => Make<CinemachineVirtualCamera> ("BandCamera " + i, active: false).gameObject).ToArray ();
		var height = Label ("HeightText", "", active: false);
		var particle = Make ("Particle", active: false);

		gm.startbox = Make ("StartBox", active: false);
		gm.starttext = Label ("StartText", "", gm.startbox);
		gm.box_lvlCom = Label ("LevelCompleteBox", "Level Complete", active: false).gameObject;
		gm.box_pause = Label ("PauseBox", "Paused", active: false).gameObject;
		gm.box_gameover = Label ("GameOverBox", "Game Over", active: false).gameObject;
		gm.lastlvl_box = Label ("LastLevelBox", "All Levels Complete", active: false).gameObject;
		gm.stars = Enumerable.Range (1, 3).Select (i => Make<Image> ("Star " + i, active: false).gameObject).ToArray ();
		gm.Loading = LoadingOverlay ();

		var paints = Enumerable.Range (1, 5).Select (i => new Material ("Paint " + i)).ToArray ();
		gm.Cars = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			// Cars start inactive with Player disabled, so Commands.Turn finds no car whose turn
			// it is until the game's scripts activate one and enable its Player.
			var car = gm.Cars[i] = Make ("Car " + i, active: false, tag: "Player");
			var player = car.AddComponent<Player> ();
			player.enabled = false;
			player.point = player.hieght_trigger = point;
			player.rcc_cam = gm.rcc_cam;
			player.cam = gm.cam;
			player.particle = particle;
			player.rcc_canv = gm.rcc_canv.gameObject;
			player.target_hieght = Heights;
			player.vcam_arr = bands;
			player.ftshower = height;
			player.waittime = 2;
			player.timeslow = 0.2f;
			car.AddComponent<RCC_CarControllerV3> ();
			// isKinematic stays false, which Commands.Jump requires of the car it launches.
			car.AddComponent<Rigidbody> ().mass = 1500;
			car.AddComponent<Renderer> ();
			car.AddComponent<Collider> ();
			car.AddComponent<ChangeMaterial> ().materials = paints;
		}
	}

	static void TestScene ()
	{
		var test = Make<Test> ("Sphere");
		test.transform.position = new Vector3 (2, 4, 4);
		test.x = Label ("X", "X");
		test.y = Label ("Y", "Y");
		test.z = Label ("Z", "Z");
		// The callback ignores the dragged value: Drag has already stored it on the slider when
		// x_axis runs.
		test.x_slider = SliderObject ("XSlider", null, v => test.x_axis ()).GetComponent<Slider> ();
		test.y_slider = SliderObject ("YSlider", null, v => test.y_axis ()).GetComponent<Slider> ();
		test.z_slider = SliderObject ("ZSlider", null, v => test.z_axis ()).GetComponent<Slider> ();
	}
}
