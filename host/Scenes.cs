// The scenes and resources that the Unity editor would hold, set up in code in build order:
// only the objects that the scripts look up, hold in their fields or collide with. The art is
// blank, each style is named after its field, and each rect of a screen has its own place.
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Each type becomes a prefab resource "Traffic/" + type, and the vehicle is tagged with that
	/// type.
	/// </summary>
	static readonly string[] trafficTypes = { "Ambulance", "Bus", "Fall_Guy", "Monster_Truck", "Monster_Truck_OLD", "Police", "SC_Truck", "Truck_Cabin", "Truck_Container", "TukTuk" };
	/// <summary>
	/// The next free grid slot for Rect fields filled by Add. It is reset to 0 where a screen
	/// starts its layout, and per car.
	/// </summary>
	static int cell;

	/// <summary>
	/// Registration order is the build index that LoadLevel(int) uses: Level0 is 0, Level1 is 1,
	/// "1" is 2, "2" is 3, GameOver is 4 and Test is 5.
	/// </summary>
	public static void Register () {
		Engine.AddScene ("Level0", MainMenuScene);
		Engine.AddScene ("Level1", CarSelectScene);
		Engine.AddScene ("1", DriveScene);
		Engine.AddScene ("2", DriveScene);
		Engine.AddScene ("GameOver", GameOverScene);
		Engine.AddScene ("Test", TestScene);
		foreach (string type in trafficTypes) {
			// Prefab runs the builder at once, while the engine's building flag is set, so each
			// vehicle is made with its own type.
			Engine.AddResource ("Traffic/" + type, Engine.Prefab (() => Vehicle (type)));
		}
		Engine.AddResource ("ScoreText", Engine.Prefab (ScoreText));
		// A plain texture resource, not a prefab.
		Engine.AddResource ("SpeedOMeter", new Texture2D (1, 1) { name = "SpeedOMeter" });
	}

	static void MainMenuScene () {
		cell = 0;
		GameObject menu = new GameObject ("MainMenu");
		menu.AddComponent<AudioSource> ();
		Add<MainMenu> (menu);
		Ads ().MainMenu_Banner = true;
		new GameObject ("DisplayCar").AddComponent<Level0CarScript> ();
	}

	static void CarSelectScene () {
		cell = 0;
		// Added through Add, so Control0's Rect fields get grid slots starting from 0.
		Control0 control = Add<Control0> (new GameObject ("Control0"));
		control.cars = new GameObject[6];
		for (int i = 0; i < 6; i++) control.cars[i] = new GameObject ("Car" + i);
		// Left, middle and right stand at x -20, 0 and 20.
		control.left = Make ("Left", null, -20, 0, 0);
		control.middle = Make ("Middle", null, 0, 0, 0);
		control.right = Make ("Right", null, 20, 0, 0);
	}

	static void DriveScene () {
		GameStart game = new GameObject ("GameStart").AddComponent<GameStart> ();
		game.carSpawn = Make ("CarSpawn", null, 0, 1.56f, 10);
		game.cars = new GameObject[5];
		// Prefab calls the lambda at once, so i is still the current value and the prefabs are
		// named Car0 to Car4.
		for (int i = 0; i < 5; i++) game.cars[i] = Engine.Prefab (() => Car ("Car" + i, game.carSpawn));
		// Road 1 spans z 0 to 200 and road 2 spans z 200 to 400.
		Road (1, 0);
		Road (2, 200);
		// Both sides are centred at z 200 with length 400, so each covers both roads (200 ± 200).
		Box (Make ("RoadSide", null, 11, 1, 200), new Vector3 (1, 2, 400)).tag = "RoadSide";
		Box (Make ("Guardrail", null, -11, 1, 200), new Vector3 (1, 2, 400)).tag = "Guardrail";
		// The Race button spans x 1100 to 1260 at the right of the 1280-wide screen; Brake spans x
		// 20 to 180 at the left.
		Button<RaceScript> ("Race", new Rect (1100, 220, 160, 160));
		Button<BrakeScript> ("Brake", new Rect (20, 220, 160, 160));
		GameObject view = Make ("Camera", null, 0, 5, -4);
		view.AddComponent<Camera> ();
		view.AddComponent<TrafficAI2> ();
		// Twelve children named "0" to "11", each placed at the camera's position.
		for (int i = 0; i < 12; i++) Make ("" + i, view.transform, 0, 5, -4);
		// A 20-wide box 20 units behind the start.
		Box (Make ("TrafficDestroy", null, 0, 1, -20), new Vector3 (20, 4, 2)).AddComponent<TrafficDestroy> ();
	}

	static void GameOverScene () {
		cell = 0;
		Add<GameOver> (new GameObject ("GameOver"));
		Ads ().GameOver_Interstitial = true;
	}

	static void TestScene () {
		new GameObject ("Level0").AddComponent<Level0> ();
		new GameObject ("HeyZapAdsShowing").AddComponent<HeyZapAdsShowing> ();
		new GameObject ("ChartBoostAdsShow").AddComponent<ChartBoostAdsShow> ();
		new GameObject ("StartAppAdShow").AddComponent<StartAppAdShow> ();
		new GameObject ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		new GameObject ("TouchScriptSample").AddComponent<TouchScriptSample> ();
		new GameObject ("TouchScript").AddComponent<TouchScript> ();
		new GameObject ("TestAI").AddComponent<TestAI> ();
		new GameObject ("DrawGizmoz").AddComponent<DrawGizmoz> ();
	}

	/// <summary>
	/// Each call makes a new AdmobAdds object with fixed ad unit IDs.
	/// </summary>
	static AdmobAdds Ads () {
		AdmobAdds ads = new GameObject ("AdmobAdds").AddComponent<AdmobAdds> ();
		ads.BannerID = "banner";
		ads.InterstitialID = "interstitial";
		return ads;
	}

	// A road with its end, its trigger and six traffic spawn points, 200 long from z.
	static void Road (int n, float z) {
		Transform road = Make ("Road" + n, null, 0, 0, z).transform;
		// The end marker is placed at the far end of this road.
		Make ("End" + n, road, 0, 0, z + 200);
		// A box 1 high centred at y -0.5, so the ground's top lies at y 0.
		Box (Make ("Ground" + n, road, 0, -0.5f, z + 100), new Vector3 (20, 1, 200));
		// A box across the road at its middle, tagged NewRoad1 or NewRoad2.
		Box (Make ("NewRoad" + n, road, 0, 1, z + 100), new Vector3 (20, 4, 1)).tag = "NewRoad" + n;
		// Odd points sit at x -4 and even points at x 4, so they alternate lanes. Along z they
		// step by 25 from z + 65: for road 1 that gives 65, 90, 115, 140, 165 and 190.
		for (int i = 1; i <= 6; i++) Make ("Road" + n + "SpawnPoint" + i, road, i % 2 == 0 ? 4 : -4, 1.56f, z + 40 + 25 * i);
	}

	static void Button<T> (string name, Rect inset) where T : Component {
		GameObject button = new GameObject (name);
		// GUITexture.HitTest tests screen points against this inset.
		button.AddComponent<GUITexture> ().pixelInset = inset;
		button.AddComponent<T> ();
	}

	// A player's car: body, wheels, lights, front, back and seven cameras.
	static GameObject Car (string name, GameObject spawn) {
		// Each car's scripts lay out their rects from the first slot.
		cell = 0;
		// The car is built at the origin, so the world positions below are also its local offsets.
		GameObject car = Box (Make (name, null, 0, 0, 0), new Vector3 (2, 1.4f, 4.4f));
		car.AddComponent<Rigidbody> ();
		CarBasicControlling basic = Add<CarBasicControlling> (car);
		// The wheels sit at x ±1, y -0.9 and z ±1.4 around the body.
		basic.WheelFL = Wheel (car, "WheelFL", -1, 1.4f);
		basic.WheelFR = Wheel (car, "WheelFR", 1, 1.4f);
		basic.WheelRL = Wheel (car, "WheelRL", -1, -1.4f);
		basic.WheelRR = Wheel (car, "WheelRR", 1, -1.4f);
		basic.WheelFLTransform = Make ("WheelFLMesh", car.transform, -1, -0.9f, 1.4f);
		basic.WheelFRTransform = Make ("WheelFRMesh", car.transform, 1, -0.9f, 1.4f);
		basic.WheelRLTransform = Make ("WheelRLMesh", car.transform, -1, -0.9f, -1.4f);
		basic.WheelRRTransform = Make ("WheelRRMesh", car.transform, 1, -0.9f, -1.4f);
		basic.backLightObject = Make ("BackLight", car.transform, 0, 0.2f, -2.2f);
		basic.backLightObject.AddComponent<Renderer> ();
		for (int i = 1; i <= 2; i++) {
			// BackLight1 sits at x -0.7 and BackLight2 at x 0.7, each tagged with its own name.
			GameObject light = Make ("BackLight" + i, car.transform, i == 1 ? -0.7f : 0.7f, 0.2f, -2.2f);
			light.AddComponent<Light> ().intensity = 8;
			light.tag = "BackLight" + i;
		}
		// The front box lies at z 2.3, just past the body's half-length of 2.2; the back box lies
		// just behind it.
		Box (Make ("CarFront", car.transform, 0, 0, 2.3f), new Vector3 (2, 1, 0.2f)).AddComponent<CarFront> ();
		Box (Make ("CarBack", car.transform, 0, 0, -2.3f), new Vector3 (2, 2, 0.2f)).tag = "PlayerBack";
		Add<PauseResume> (car);
		Add<CarHealth> (car).startPoint = spawn;
		CameraChanging cameras = Add<CameraChanging> (car);
		for (int i = 0; i < 7; i++) {
			// Camera i sits at height 2 + 0.5i and z -6 + i, from (0, 2, -6) for Camera0 to (0, 5,
			// 0) for Camera6. Only Camera0 starts active.
			GameObject view = Make ("Camera" + i, car.transform, 0, 2 + i * 0.5f, -6 + i);
			view.SetActive (i == 0);
			// CameraChanging needs public fields camera0 to camera6; GetField finds them by those
			// names.
			typeof (CameraChanging).GetField ("camera" + i).SetValue (cameras, view);
		}
		car.AddComponent<CarSmashSetting> ();
		return car;
	}

	// A traffic vehicle, named and tagged by its type, with a back part tagged TrafficBack.
	static GameObject Vehicle (string type) {
		// The body is 5 long, so the back box at z -2.6 sits just behind its half-length of 2.5.
		GameObject vehicle = Box (Make (type, null, 0, 0, 0), new Vector3 (2.4f, 2, 5));
		vehicle.tag = type;
		vehicle.AddComponent<Rigidbody> ();
		TrafficForwardMovement drive = vehicle.AddComponent<TrafficForwardMovement> ();
		drive.WheelFL = Wheel (vehicle, "WheelFL", -1, 1.8f);
		drive.WheelFR = Wheel (vehicle, "WheelFR", 1, 1.8f);
		drive.WheelRL = Wheel (vehicle, "WheelRL", -1, -1.8f);
		drive.WheelRR = Wheel (vehicle, "WheelRR", 1, -1.8f);
		Box (Make ("Back", vehicle.transform, 0, 0, -2.6f), new Vector3 (2.4f, 2, 0.2f)).tag = "TrafficBack";
		return vehicle;
	}

	static GameObject ScoreText () {
		GameObject text = new GameObject ("ScoreText");
		text.AddComponent<TextMesh> ();
		text.AddComponent<DestroyTime> ();
		return text;
	}

	static WheelCollider Wheel (GameObject body, string name, float x, float z) {
		return Make (name, body.transform, x, -0.9f, z).AddComponent<WheelCollider> ();
	}

	/// <summary>
	/// Position is set in world space after the parent is set.
	/// </summary>
	static GameObject Make (string name, Transform parent, float x, float y, float z) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent;
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Box (GameObject o, Vector3 size) {
		// A plain Collider is an axis-aligned box that Physics.Raycast tests against.
		o.AddComponent<Collider> ().size = size;
		return o;
	}

	// Adds a script with its inspector fields filled: each style named after its field, blank
	// art, and each rect in the next free place of a grid over the 1280 x 800 screen.
	static T Add<T> (GameObject o) where T : Component {
		T script = o.AddComponent<T> ();
		// DeclaredOnly fills only fields that T declares itself, not inherited ones. Fields of
		// other types keep their values.
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.FieldType == typeof (GUIStyle)) {
				f.SetValue (script, new GUIStyle { name = f.Name });
			} else if (f.FieldType == typeof (Texture2D)) {
				f.SetValue (script, new Texture2D (1, 1) { name = f.Name });
			} else if (f.FieldType == typeof (Material)) {
				f.SetValue (script, new Material { name = f.Name });
			} else if (f.FieldType == typeof (Rect)) {
				// The grid has 8 columns 160 apart and rows 80 apart, each rect 140 x 60. For cell
				// 9: x = 1 × 160 + 10 = 170, y = 1 × 80 + 10 = 90.
				f.SetValue (script, new Rect (cell % 8 * 160 + 10, cell / 8 * 80 + 10, 140, 60));
				cell++;
			}
		}
		return script;
	}
}
