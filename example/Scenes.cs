// The host's part: builds each scene of the game under the name that the scripts load, with the
// game's own classes, their fields set and their look-ups met as the code expects. Missing art is
// blank (empty clips, textures and the "Sparks" resource).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the game loads by name out of plain objects, adds the game's behaviours to
/// them and sets their fields, so the scripts find what they look up. Register maps each scene name
/// to a builder, wrapped so that Current is set first, and registers the Sparks asset that the
/// cars' fans share. Builders assign the fields they need explicitly, then call Fill, which gives
/// the remaining empty UI fields blank placeholders. Play builds both driving modes: one HUD, six
/// cars and a shared world.
/// </summary>
public static class Scenes
{
	/// <summary>The scene built last.</summary>
	public static string Current;

	/// <summary>Each career level's checkpoint count and, as the arrow finds them, their colour.</summary>
	static readonly int[] Targets = { 5, 7, 9, 12, 15, 5, 7, 9, 12, 5, 5, 5, 7, 7, 10, 9, 8, 15, 15, 20, 25, 30, 30, 30, 40, 35, 35, 50, 35, 40 };
	/// <summary>
	/// Colours holds the tag for every checkpoint of a level, at the same index as that level's
	/// count in Targets. Both arrays have one entry for each of the 30 career levels.
	/// </summary>
	static readonly string[] Colours = { "CheckPoint", "CheckPoint", "CheckPoint", "CheckPoint", "CheckPoint", "RedCheckPoint",
		"RedCheckPoint", "GreenCheckPoint", "GreenCheckPoint", "CheckPoint", "YellowCheckPoint", "RedCheckPoint", "GreenCheckPoint",
		"BlueCheckPoint", "RedCheckPoint", "PinkCheckPoint", "GreenCheckPoint", "GreenCheckPoint", "PinkCheckPoint", "CheckPoint",
		"CheckPoint", "CheckPoint", "GreenCheckPoint", "RedCheckPoint", "CheckPoint", "YellowCheckPoint", "CheckPoint", "CheckPoint",
		"RedCheckPoint", "RedCheckPoint" };

	/// <summary>
	/// The name Main is built by ModeSelection, and CareerMode and FreeMode share Play, differing
	/// only in its flag.
	/// </summary>
	public static void Register()
	{
		Register("Splash", Splash);
		Register("ChooseCar", ChooseCar);
		Register("Main", ModeSelection);
		Register("Loading", Loading);
		Register("CareerMode", () => Play(true));
		Register("FreeMode", () => Play(false));
		// The Sparks object becomes an asset outside the scene, so BuildCars can fetch it with
		// Resources.Load.
		GameObject sparks = new GameObject("Sparks");
		Host.RegisterResource("Sparks", sparks);
	}

	static void Register(string name, Action build)
	{
		// Current is set before the builder runs, so Game.Run sees the new name when it compares
		// scenes after a command.
		Host.RegisterScene(name, () => { Current = name; build(); });
	}

	static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent;
		if (tag != null) o.tag = tag;
		return o;
	}

	static Collider Box(GameObject o, float x, float y, float z)
	{
		// The collider is a box whose size is its full extent in the object's own space, so 2, 1,
		// 4 means half-widths of 1, 0.5 and 2.
		Collider c = o.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		return c;
	}

	static Animation Clips(GameObject o, params string[] names)
	{
		Animation a = o.AddComponent<Animation>();
		foreach (string n in names) Host.AddClip(a, n, 1);
		return a;
	}

	static Texture Tex(string name) { return new Texture { name = name }; }

	/// <summary>Gives each empty UI field of the behaviour a blank placeholder named after the field.</summary>
	static void Fill(MonoBehaviour b, Transform parent)
	{
		// Only public fields that are still null are touched, so values a builder assigned before
		// calling Fill stay. Texture fields get a texture, GameObject fields get a new child
		// object, and Behaviour fields get a new child carrying that component, each named after
		// the field. Fields of other types are left as they are.
		foreach (var f in b.GetType().GetFields().Where(f => f.GetValue(b) == null))
		{
			if (f.FieldType == typeof(Texture)) f.SetValue(b, Tex(f.Name));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(b, Obj(f.Name, parent));
			else if (typeof(Behaviour).IsAssignableFrom(f.FieldType))
			{
				GameObject o = Obj(f.Name, parent);
				Component c = o.AddComponent(f.FieldType);
				// A Button placeholder is given an Image on the same object as its image.
				if (c is Button) ((Button)c).image = o.AddComponent<Image>();
				f.SetValue(b, c);
			}
		}
	}

	static void Splash()
	{
		GameObject sound = Obj("forSound");
		sound.AddComponent<AudioListener>();
		BGSound music = sound.AddComponent<BGSound>();
		Fill(music, sound.transform);
		// The menu music plays on awake.
		music.BackGroundSound.Play();
		// The ads object is made only once: DontDestroyOnLoad keeps it through later loads, so a
		// second Splash finds it and skips this step.
		if (GameObject.Find("forAdd") == null)
		{
			GameObject ads = Obj("forAdd");
			ads.AddComponent<GoogleMobileAdsDemoScript>();
			UnityEngine.Object.DontDestroyOnLoad(ads);
		}
		// Its Start loads ChooseCar during the first frame, and Game's Settle keeps stepping until
		// that load is done.
		Obj("SplashScreen").AddComponent<SplashScreen>();
	}

	/// <summary>The splash screen goes on to the car choice.</summary>
	class SplashScreen : MonoBehaviour
	{
		void Start() { Application.LoadLevel("ChooseCar"); }
	}

	static void ChooseCar()
	{
		// The MainCamera tag lets Camera.main find this camera, and the name lets GameObject.Find
		// reach it as Main Camera.
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		SelectCar select = cam.AddComponent<SelectCar>();
		GameObject[] cars = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Cars 1 to 4 stand in the middle of the view, car 5 to its left and car 6 to its right.
			cars[i] = Obj("car" + (i + 1));
			cars[i].transform.position = new Vector3(i == 4 ? -4 : i == 5 ? 4 : 0, 0, 10);
			cars[i].AddComponent<CarRotation>();
			// Each car gets a 2 by 1.5 by 4 box collider.
			Box(cars[i], 2, 1.5f, 4);
		}
		// The fifth and sixth cars carry the tags car5 and car6 and the behaviours touchcar4 and
		// touchcar5.
		cars[4].tag = "car5";
		cars[4].AddComponent<touchcar4>();
		cars[5].tag = "car6";
		cars[5].AddComponent<touchcar5>();
		select.car1 = cars[0]; select.car2 = cars[1]; select.car3 = cars[2];
		select.car4 = cars[3]; select.car5 = cars[4]; select.car6 = cars[5];
		// Fill runs after car1 to car6 are assigned, so only the fields still empty get
		// placeholders, placed under CarDetails.
		Fill(select, Obj("CarDetails").transform);

		GameObject menu = Obj("Menu");
		menu.AddComponent<Canvas>();
		Fill(menu.AddComponent<LanguageHandler>(), menu.transform);
		GameObject controller = Obj("Controller");
		Fill(controller.AddComponent<S_Controller>(), controller.transform);
	}

	static void ModeSelection()
	{
		GameObject menu = Obj("ModeMenu");
		menu.AddComponent<Canvas>();
		menu.AddComponent<modeselection>();
		Fill(menu.AddComponent<ModeLanguage>(), menu.transform);
	}

	static void Loading()
	{
		GameObject screen = Obj("Loading");
		screen.AddComponent<Canvas>();
		Fill(screen.AddComponent<Loading>(), screen.transform);
	}

	/// <summary>CareerMode or FreeMode: the mode script on "Main Camera", the HUD, six cars and the world.</summary>
	static void Play(bool career)
	{
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		GameObject hud = Obj("PlayAreaCanvas");
		Canvas hudCanvas = hud.AddComponent<Canvas>();
		hud.AddComponent<RCC_MobileButtons>();
		// The HUD spans the whole screen, 1280 by 720 after Game.Start, and the BTScale on
		// UIElement measures against this RectTransform.
		hud.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
		Text time = Obj("time", Obj("TimePanel", hud.transform).transform).AddComponent<Text>();
		GameObject joystick = Obj("Joystick", hud.transform);
		Transform knob = Obj("JoyKnob", joystick.transform).transform;
		RawImage planeIcon = Obj("PlaneIcon", hud.transform).AddComponent<RawImage>();
		GameObject ui = Obj("UIElement", hud.transform);
		ui.AddComponent<RectTransform>();
		BTScale scale = ui.AddComponent<BTScale>();
		scale.parentsize = hud.GetComponent<RectTransform>();
		scale.realwidth = 200;
		scale.realheight = 100;

		GameObject world = Obj("World");
		GameObject resets = Obj("Resetpoints", world.transform);
		resets.AddComponent<Resetpoints>();
		// The four reset points sit 50 apart along z, at 0, 50, 100 and 150, and their parent is
		// handed to every car's DriveMe.
		for (int i = 0; i < 4; i++) Obj("ResetPoint" + (i + 1), resets.transform).transform.position = new Vector3(0, 0, 50 * i);
		GameObject[] cars = BuildCars(cam, knob, planeIcon, resets.transform);
		// The UserCar pref picks the car that the world follows; any value outside 0 to 5 falls
		// back to car 0.
		int k = PlayerPrefs.GetInt("UserCar");

		if (career)
		{
			CareerMode mode = cam.AddComponent<CareerMode>();
			GameOver over = cam.AddComponent<GameOver>();
			mode.PlayAreaCanvas = hudCanvas;
			mode.time = time;
			mode.Joystick = joystick;
			mode.UserCar = cars;
			// Each of the 30 levels gets one lock image and one stars image, named Lock1 to Lock30
			// and Stars1 to Stars30.
			mode.StarImg = new RawImage[30];
			mode.LockImg = new RawImage[30];
			GameObject picker = Obj("ChooseLevelCanvas", hud.transform);
			mode.ChooseLevelCanvas = picker.AddComponent<Canvas>();
			for (int i = 0; i < 30; i++)
			{
				mode.LockImg[i] = Obj("Lock" + (i + 1), picker.transform).AddComponent<RawImage>();
				mode.StarImg[i] = Obj("Stars" + (i + 1), picker.transform).AddComponent<RawImage>();
			}
			// StarSetImg gets the textures 0stars to 3stars, and StarT gets 1star to 3star.
			mode.StarSetImg = Enumerable.Range(0, 4).Select(i => Tex(i + "stars")).ToArray();
			over.StarT = Enumerable.Range(1, 3).Select(i => Tex(i + "star")).ToArray();
			mode.LevelCheckPoints = Obj("LevelCheckPoints", world.transform).transform;
			for (int l = 0; l < 30; l++)
			{
				Transform level = Obj("Level" + (l + 1), mode.LevelCheckPoints).transform;
				// Level n gets Targets[n-1] checkpoints named CP1, CP2 and so on, 20 apart along z
				// at height 1 and tagged Colours[n-1]. Level 6, for example, has five
				// RedCheckPoint boxes at z 20 to 100.
				for (int i = 0; i < Targets[l]; i++)
				{
					GameObject cp = Obj("CP" + (i + 1), level, Colours[l]);
					cp.transform.position = new Vector3(0, 1, 20 * (i + 1));
					Box(cp, 4, 4, 1);
				}
			}
			// Fill runs after the explicit assignments, so those fields keep their values.
			Fill(mode, hud.transform);
			Fill(over, hud.transform);
			Fill(cam.AddComponent<CareerModeLanguage>(), hud.transform);
		}
		else
		{
			playarea mode = cam.AddComponent<playarea>();
			mode.PlayAreaCanvas = hudCanvas;
			mode.time = time;
			mode.Joystick = joystick;
			Fill(mode, hud.transform);
			Fill(cam.AddComponent<FreeModeLanguage>(), hud.transform);
			GameObject audio = Obj("All Audio Sources");
			Obj("Traffic", audio.transform).AddComponent<AudioSource>();
			Obj("Birds", audio.transform).AddComponent<AudioSource>();
		}
		// The settings and gearing panels start closed.
		foreach (string panel in new[] { "Setting", "Gearing" }) GameObject.Find(panel).GetComponent<Canvas>().enabled = false;
		// CamHandle gets all six cars, while the world pieces get only the chosen one.
		cam.AddComponent<CamHandle>().UserCar = cars;
		BuildWorld(world.transform, cars[k < 0 || k > 5 ? 0 : k]);
	}

	/// <summary>Six cars tagged UserCar, all named "Car": only the chosen one stays active.</summary>
	static GameObject[] BuildCars(GameObject cam, Transform knob, RawImage planeIcon, Transform resets)
	{
		// CareerMode places the car at about (-1615, -282, 146) in its parent, which brings level 1's start to the origin.
		Transform group = Obj("Cars").transform;
		group.position = new Vector3(1614.9f, 282.244f, -146.32f);
		// This one asset becomes the MyPrefab of every fan on every car.
		GameObject sparks = (GameObject)Resources.Load("Sparks");
		GameObject[] cars = new GameObject[6];
		for (int c = 0; c < 6; c++)
		{
			GameObject car = cars[c] = Obj("Car", group, "UserCar");
			// Each car's local offset cancels the group's position, so car c lands at world x =
			// 5c: car 0 at the origin and car 5 at x = 25.
			car.transform.localPosition = new Vector3(-1614.9f + 5 * c, -282.244f, 146.32f);
			car.AddComponent<Rigidbody>();
			Box(car, 2, 1, 4).center = new Vector3(0, 1, 0);
			car.AddComponent<RCC_CarControllerV3>();
			DriveMe drive = car.AddComponent<DriveMe>();
			CarDamage2 damage = car.AddComponent<CarDamage2>();
			string[] wheelNames = { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" };
			WheelCollider[] wheels = new WheelCollider[4];
			for (int w = 0; w < 4; w++)
			{
				GameObject wheel = Obj(wheelNames[w], car.transform);
				// Even indices are left wheels at x -0.8, and the first two are front wheels at z
				// 1.3, so RearRightWheel sits at (0.8, 0.35, -1.3).
				wheel.transform.localPosition = new Vector3(w % 2 == 0 ? -0.8f : 0.8f, 0.35f, w < 2 ? 1.3f : -1.3f);
				wheels[w] = wheel.AddComponent<WheelCollider>();
				// Each wheel has a Mesh child whose WheelAlignment points at that wheel's
				// collider.
				Obj(wheelNames[w] + "Mesh", wheel.transform).AddComponent<WheelAlignment>().correspondingCollider = wheels[w];
			}
			drive.FrontLeftWheel = wheels[0]; drive.FrontRightWheel = wheels[1];
			drive.RearLeftWheel = wheels[2]; drive.RearRightWheel = wheels[3];
			Clips(Obj("Wings", car.transform), "Take 001");
			damage.AllFan = new GameObject[3];
			for (int f = 0; f < 3; f++)
			{
				// The fans are named MainFan, Fan1 and Fan2, tagged FAN and placed at x 0, -1.5
				// and 1.5; only MainFan gets Imain set to 1.
				GameObject fan = damage.AllFan[f] = Obj(f == 0 ? "MainFan" : "Fan" + f, car.transform, "FAN");
				fan.transform.localPosition = new Vector3(f == 1 ? -1.5f : f == 2 ? 1.5f : 0, 1.2f, 0);
				Box(fan, 1, 0.2f, 1);
				Fan part = fan.AddComponent<Fan>();
				part.DM = drive;
				part.Imain = f == 0 ? 1 : 0;
				part.MyPrefab = sparks;
			}
			drive.particle = new[] { Obj("WingTrail1", car.transform), Obj("WingTrail2", car.transform) };
			drive.dust = new[] { Obj("Dust1", car.transform).AddComponent<ParticleSystem>(), Obj("Dust2", car.transform).AddComponent<ParticleSystem>() };
			drive.JoyObject = knob;
			drive.CamObject = cam;
			drive.planeimg = planeIcon;
			drive.planegreen = Tex("planegreen");
			drive.planered = Tex("planered");
			drive.ResetPoint = resets;
		}
		return cars;
	}

	/// <summary>Traffic, pedestrians, a map tile, the arrow, a chase camera and the ground.</summary>
	static void BuildWorld(Transform world, GameObject car)
	{
		// The traffic car has its own Rigidbody and four wheels, and drives a square path of four
		// waypoints starting at (30, 0, 0).
		GameObject ai = Obj("AICar", world);
		ai.transform.position = new Vector3(30, 0, -10);
		AI_Car driver = ai.AddComponent<AI_Car>();
		driver.MyCarRB = ai.AddComponent<Rigidbody>();
		driver.FrontLeftWheel = Obj("AIFrontLeft", ai.transform).AddComponent<WheelCollider>();
		driver.FrontRightWheel = Obj("AIFrontRight", ai.transform).AddComponent<WheelCollider>();
		driver.RearLeftWheel = Obj("AIRearLeft", ai.transform).AddComponent<WheelCollider>();
		driver.RearRightWheel = Obj("AIRearRight", ai.transform).AddComponent<WheelCollider>();
		driver.pathGroup = Path(world, "AIPath", new Vector3(30, 0, 0), new Vector3(30, 0, 40), new Vector3(70, 0, 40), new Vector3(70, 0, 0));
		driver.distance = 3;

		GameObject flyer = Obj("AIFLY", world);
		flyer.transform.position = new Vector3(-30, 30, 0);
		Clips(flyer, "Take 001");
		Box(flyer, 3, 1, 3);
		flyer.AddComponent<AIFLY>();
		// END is a box 200 along z from the flyer's start at (-30, 30, 0).
		Box(Obj("END", world), 10, 10, 1).transform.position = new Vector3(-30, 30, 200);

		// Each walker starts on the first waypoint of its own path.
		CharacterWalking man = Walker<CharacterWalking>(world, "Man", new Vector3(-10, 0, 5));
		man.pathGroup = Path(world, "ManPath", new Vector3(-10, 0, 5), new Vector3(-10, 0, 15), new Vector3(-20, 0, 15));
		man.distance = 0.5f;
		CharacterWalkinggirl girl = Walker<CharacterWalkinggirl>(world, "Girl", new Vector3(10, 0, 5));
		girl.pathGroup = Path(world, "GirlPath", new Vector3(10, 0, 5), new Vector3(10, 0, 15), new Vector3(20, 0, 15));
		girl.distance = 0.5f;

		GameObject tile = Obj("MapTile", world);
		// The map tile and the chase camera follow the chosen car only.
		tile.AddComponent<MapSet>().CAR = car;
		Obj("Arrow", world).AddComponent<Arrow>();
		GameObject chase = Obj("FollowCamera", world);
		chase.AddComponent<Camera>();
		FolowCam follow = chase.AddComponent<FolowCam>();
		follow.car = car.transform;
		// The chase camera sits 3 up and 6 behind, with position and rotation damping of 2.
		follow.distance = new Vector3(0, 3, -6);
		follow.positiondamping = 2;
		follow.rotationdamping = 2;

		Box(Obj("dust", world), 20, 1, 20).transform.position = new Vector3(-40, -0.5f, -40);
		Box(Obj("waterrrr", world), 20, 1, 20).transform.position = new Vector3(40, -0.5f, -40);
		// The dust and waterrrr boxes are flat 20 by 20 slabs with their tops at y 0, and City is
		// a 20-unit cube tagged CITY that rests on y 0.
		Box(Obj("City", world, "CITY"), 20, 20, 20).transform.position = new Vector3(0, 10, -100);
	}

	static T Walker<T>(Transform world, string name, Vector3 position) where T : MonoBehaviour, new()
	{
		GameObject o = Obj(name, world);
		o.transform.position = position;
		Clips(o, "walk", "death", "C1");
		Box(o, 0.5f, 1.8f, 0.5f);
		// Before the component is added, the walker gets the clips walk, death and C1 and a 0.5 by
		// 1.8 by 0.5 box.
		return o.AddComponent<T>();
	}

	static Transform Path(Transform world, string name, params Vector3[] points)
	{
		// The waypoints are children of a group left at the origin.
		Transform group = Obj(name, world).transform;
		// Waypoints are named after the group with a number, such as AIPath1 to AIPath4.
		for (int i = 0; i < points.Length; i++) Obj(name + (i + 1), group).transform.position = points[i];
		return group;
	}
}
