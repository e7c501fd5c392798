/*
 * Drives the day scene "1" through Play sessions whose Do lines feed touches, tilt, wheel rpm,
 * moves, trigger entries and hits between frames, then checks how the car, the traffic and the GUI
 * respond. Drive opens the scene and runs one frame, so the saved car already exists as "Player"
 * before any step. Player and FirstTraffic fetch components from that car and from the camera's
 * traffic list. Angle compares Euler angles around the circle. The pay table holds each traffic
 * tag's inclusive range of pay for a hit.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Driving: the day scene "1" with the spawned car.
public class DriveTests {

	// The lowest and highest pay of each traffic type.
	static readonly Dictionary<string, int[]> pay = new Dictionary<string, int[]> {
		{ "Ambulance", new[] { 70, 99 } }, { "Bus", new[] { 90, 119 } }, { "Fall_Guy", new[] { 40, 69 } },
		{ "Monster_Truck", new[] { 60, 79 } }, { "Monster_Truck_OLD", new[] { 60, 79 } }, { "Police", new[] { 30, 59 } },
		{ "SC_Truck", new[] { 80, 119 } }, { "Truck_Cabin", new[] { 70, 109 } }, { "Truck_Container", new[] { 100, 149 } },
		{ "TukTuk", new[] { 20, 49 } } };

	// The scene after the spawned car's first frame.
	static Play Drive (params string[] prefs) {
		Play p = new Play ("1", prefs);
		p.Frames (1);
		return p;
	}
	static T Player<T> (Play p) where T : Component {
		return p.Find ("Player").GetComponent<T> ();
	}
	static GameObject FirstTraffic (Play p) {
		return p.Find ("Camera").GetComponent<TrafficAI2> ().generatedTraffic[0];
	}

	/// <summary>
	/// Adds 540, takes the result modulo 360 and subtracts 180, so angles a full turn apart compare
	/// as equal. For example, expected 0 and actual 359.995 give 899.995 % 360 - 180 = -0.005,
	/// which is inside the 0.01 tolerance.
	/// </summary>
	static void Angle (float expected, float actual) {
		Assert.InRange ((actual - expected + 540f) % 360f - 180f, -0.01f, 0.01f);
	}

	[Fact]
	public void StartSpawnsTheSavedCar () {
		// Index 2 is in range. The indexes 5 and -4 check how the spawn code maps other saved
		// values, here to Car0 and Car2.
		string[,] cases = { { "2", "Car2(Clone)" }, { "5", "Car0(Clone)" }, { "-4", "Car2(Clone)" } };
		for (int i = 0; i < cases.GetLength (0); i++) {
			using (Play p = Drive ("Index=" + cases[i, 0])) {
				GameObject car = p.Find ("Player");
				Assert.Equal (cases[i, 1], car.name);
				Assert.Equal (10f, car.transform.position.z);
				Assert.NotNull (car.GetComponent<InfinitePath> ());
				Assert.NotNull (car.GetComponent<TrafficAI> ());
				Assert.NotNull (car.GetComponent<CarContolScript> ());
			}
		}
	}

	[Fact]
	public void RoadsLeapfrogOncePerSecond () {
		using (Play p = Drive ()) {
			// Road2 is first parked at z 999, so its new z of 200 shows it is placed, not shifted
			// by a step. Entering NewRoad2 within the same second leaves Road1 at 0, and only the
			// entry after the 35-frame wait carries it to 400 with End1 at 600.
			p.Do ("move Road2 0 0 999", "enter Player NewRoad1", "frame");
			Assert.Equal (200f, p.Find ("Road2").transform.position.z);
			p.Do ("enter Player NewRoad2", "frame");
			Assert.Equal (0f, p.Find ("Road1").transform.position.z);
			p.Frames (25);
			Assert.NotNull (p.Find ("NewRoad1"));
			p.Frames (10);
			Assert.Null (p.Find ("NewRoad1"));
			p.Do ("enter Player NewRoad2", "frame");
			Assert.Equal (400f, p.Find ("Road1").transform.position.z);
			Assert.Equal (600f, p.Find ("End1").transform.position.z);
		}
	}

	[Fact]
	public void TrafficSpawnsOnEachRoadUnlikeItsNeighbours () {
		using (Play p = Drive ()) {
			TrafficAI ai = Player<TrafficAI> (p);
			p.Do ("enter Player NewRoad1", "frame");
			GameObject[] road1 = { ai.clone1, ai.clone2, ai.clone3, ai.clone4, ai.clone5, ai.clone6 };
			for (int i = 0; i < 6; i++) Assert.Equal (p.Find ("Road1SpawnPoint" + (i + 1)).transform.position, road1[i].transform.position);
			for (int i = 0; i < 4; i++) Assert.NotEqual (road1[i].tag, road1[i + 1].tag);
			p.Frames (35);
			p.Do ("enter Player NewRoad2", "frame");
			// Road 1 puts clone1 to clone6 on its six spawn points, and road 2 puts clone7 to
			// clone12 on its own. Clone6 leads the list only for comparison, so every neighbouring
			// pair, including the first car of the new road and the last of the old one, has
			// different tags.
			GameObject[] road2 = { ai.clone6, ai.clone7, ai.clone8, ai.clone9, ai.clone10, ai.clone11, ai.clone12 };
			for (int i = 0; i < 6; i++) {
				Assert.Equal (p.Find ("Road2SpawnPoint" + (i + 1)).transform.position, road2[i + 1].transform.position);
				Assert.NotEqual (road2[i].tag, road2[i + 1].tag);
			}
		}
	}

	[Fact]
	public void HitTrafficPaysOncePerSpawnAndCashIsKept () {
		using (Play p = Drive ("TotalCash=1000")) {
			TrafficAI ai = Player<TrafficAI> (p);
			p.Do ("enter Player NewRoad1", "frame");
			// The first hit pays an amount within the range for the clone's tag and shows it as
			// "+$" and the amount on the spawned score text. Hitting the same clone again adds
			// nothing, while clone7 from the next road's spawn pays again.
			p.Do ("hit Player " + ai.clone1.name, "frame");
			int cash = TrafficAI.gameCash;
			Assert.InRange (cash, pay[ai.clone1.tag][0], pay[ai.clone1.tag][1]);
			Assert.Equal ("+$" + cash, p.Find ("ScoreText(Clone)").GetComponent<TextMesh> ().text);
			p.Do ("hit Player " + ai.clone1.name, "frame");
			Assert.Equal (cash, TrafficAI.gameCash);
			p.Frames (35);
			p.Do ("enter Player NewRoad2", "frame");
			p.Do ("hit Player " + ai.clone7.name, "frame");
			Assert.True (TrafficAI.gameCash > cash);
			// A width below zero ends the run, and the next frame adds the run's cash to the 1000
			// preset in TotalCash.
			Player<CarHealth> (p).healthBarR1.width = -1;
			p.Frames (1);
			Assert.Equal (1000 + TrafficAI.gameCash, PlayerPrefs.GetInt ("TotalCash"));
		}
	}

	[Fact]
	public void PedalButtons () {
		using (Play p = Drive ()) {
			CarBasicControlling car = Player<CarBasicControlling> (p);
			// Touches at x 1150 and x 100 (y 300) fall on the race and brake buttons. Race gives
			// both rear wheels 50 motor torque, and brake gives them 100 brake torque.
			p.Do ("touch 1150 300 Began", "frame");
			Assert.Equal (50f, car.WheelRL.motorTorque);
			Assert.Equal (50f, car.WheelRR.motorTorque);
			p.Do ("touch 1150 300 Ended", "frame", "touch 100 300 Began", "frame");
			Assert.Equal (100f, car.WheelRL.brakeTorque);
			Assert.Equal (100f, car.WheelRR.brakeTorque);
			// Releasing the brake leaves 20 brake torque on the front wheels and none on the rear.
			// Pressing race again clears the front brake as well.
			p.Do ("touch 100 300 Ended", "frame");
			Assert.Equal (20f, car.WheelFL.brakeTorque);
			Assert.Equal (0f, car.WheelRR.brakeTorque);
			Assert.Equal (0f, car.WheelRR.motorTorque);
			p.Do ("touch 1150 300 Began", "frame");
			Assert.Equal (0f, car.WheelRR.brakeTorque);
			Assert.Equal (0f, car.WheelFR.brakeTorque);
			// a finger that slides off Race and lifts lets go of the throttle
			p.Do ("touch 700 300 Moved", "frame", "touch 700 300 Ended", "frame", "frame");
			Assert.Equal (0f, car.WheelRR.motorTorque);
			p.Frames (35);
			// At rpm 300 the speed reads 57 and the rear-left wheel model turns and sits at y 0.5.
			// Once the car is lifted to y 10, the wheel sits at 10 - 0.9 - 0.3 = 8.8.
			p.Do ("tilt 0.5", "rpm Player 300", "frame");
			Assert.True (car.WheelFL.steerAngle > 0);
			Assert.Equal (57f, Player<CarContolScript> (p).currentSpeed);
			Assert.NotEqual (0f, car.WheelRLTransform.transform.localEulerAngles.x);
			Assert.Equal (0.5f, car.WheelRLTransform.transform.position.y, 3);
			p.Do ("move Player 0 10 10", "frame");
			Assert.Equal (10f - 0.9f - 0.3f, car.WheelRLTransform.transform.position.y, 3);
		}
	}

	[Fact]
	public void TouchZones () {
		using (Play p = Drive ()) {
			CarBasicControlling car = Player<CarBasicControlling> (p);
			Renderer backLight = car.backLightObject.renderer;
			// With CarContolScript disabled, the y 140 touch zones are tested. On the first
			// untouched frame the car is already racing with 20 motor torque; at rpm 300 racing
			// stops, 57 appears on the GUI and the back light shows brakeLightMat.
			Player<CarContolScript> (p).enabled = false;
			p.Frames (1);
			Assert.True (car.raceValue);
			Assert.Equal (20f, car.WheelRR.motorTorque);
			p.Do ("rpm Player 300", "frame", "frame");
			Assert.False (car.raceValue);
			Assert.NotNull (p.Gui ("57"));
			Assert.Equal ("brakeLightMat", backLight.material.name);
			p.Do ("touch 1200 140 Began", "frame");
			Assert.True (car.raceValue);
			Assert.Equal ("idleLightMat", backLight.material.name);
			// At rpm 2000 the rear motor torque drops to 0 even while race is held.
			p.Do ("rpm Player 2000", "frame", "frame");
			Assert.Equal (0f, car.WheelRR.motorTorque);
			p.Do ("touch 1200 140 Ended", "frame", "touch 50 140 Began", "frame");
			Assert.True (car.brakeValue);
			Assert.Equal (50f, car.WheelRR.brakeTorque);
			Assert.Equal ("brakeLightMat", backLight.material.name);
			p.Do ("touch 50 140 Ended", "frame");
			Assert.False (car.raceValue || car.brakeValue);
			Assert.Equal (0f, car.WheelRR.brakeTorque);
			// A yaw of 120 is undone on the next frame: the rotation returns to identity and y is
			// set to 17.3.
			car.transform.eulerAngles = new Vector3 (0, 120, 0);
			p.Frames (1);
			Assert.Equal (Quaternion.identity, car.transform.rotation);
			Assert.Equal (17.3f, car.transform.position.y);
		}
	}

	[Fact]
	public void RaceAndBrakeLightsKeepTheHeading () {
		using (Play p = Drive ()) {
			Transform car = p.Find ("Player").transform;
			Light light1 = p.Find ("BackLight1").GetComponent<Light> ();
			Light light2 = p.Find ("BackLight2").GetComponent<Light> ();
			// The car faces 10 degrees. Holding race pitches it to 358.5, that is -1.5 degrees,
			// and braking pitches it to 2. Each eases back to 0 within 35 frames while the yaw
			// stays at 10, and the back lights switch between intensities 3 and 8.
			car.eulerAngles = new Vector3 (0, 10, 0);
			p.Do ("touch 1150 300 Began", "frame");
			Assert.Equal (3f, light1.intensity);
			Assert.Equal (3f, light2.intensity);
			Angle (358.5f, car.eulerAngles.x);
			Angle (10f, car.eulerAngles.y);
			p.Frames (35);
			Angle (0f, car.eulerAngles.x);
			p.Do ("touch 1150 300 Ended", "frame");
			Assert.Equal (8f, light2.intensity);
			p.Do ("touch 100 300 Began", "frame");
			Assert.Equal (8f, light1.intensity);
			Angle (2f, car.eulerAngles.x);
			Angle (10f, car.eulerAngles.y);
			p.Frames (35);
			Angle (0f, car.eulerAngles.x);
			p.Do ("touch 100 300 Ended", "frame");
			Assert.Equal (3f, light1.intensity);
			Angle (10f, car.eulerAngles.y);
		}
	}

	[Fact]
	public void HealthScoreAndDistance () {
		using (Play p = Drive ()) {
			CarHealth health = Player<CarHealth> (p);
			int score = health.score;
			// Moving from the start at z 10 to z 110 covers 100 metres, which raises the score by
			// one and shows "Distance: 100M".
			p.Do ("move Player 0 1.56 110", "frame");
			Assert.Equal (score + 1, health.score);
			Assert.NotNull (p.Gui ("Score: " + health.score));
			Assert.NotNull (p.Gui ("Distance: 100M"));
			// Loss is measured from a width of 550: a roadside hit takes 20 to 29, and a following
			// hit on a traffic back brings the total loss to 40 to 58.
			p.Do ("hit Player RoadSide");
			Assert.InRange (550 - health.healthBarR1.width, 20, 29);
			p.Do ("hit Player TrafficBack");
			Assert.InRange (550 - health.healthBarR1.width, 40, 58);
			// Roadside hits repeat, at most 30 times, until GameOver is printed. The 100 m
			// distance and a higher score must then be saved.
			for (int i = 0; i < 30 && !p.Printed ("scene: GameOver"); i++) p.Do ("hit Player RoadSide", "frame");
			Assert.True (p.Printed ("scene: GameOver"));
			Assert.Equal (100f, PlayerPrefs.GetFloat ("Distance"), 3);
			Assert.True (PlayerPrefs.GetInt ("Score") > score);
		}
	}

	[Fact]
	public void HealthBarEndsTheGameBelowZeroOnly () {
		using (Play p = Drive ()) {
			// A width of exactly zero keeps the game running for three frames; only a negative
			// width such as -0.5 ends it.
			Player<CarHealth> (p).healthBarR1.width = 0;
			p.Frames (3);
			Assert.False (p.Printed ("scene: GameOver"));
			Player<CarHealth> (p).healthBarR1.width = -0.5f;
			p.Frames (1);
			Assert.True (p.Printed ("scene: GameOver"));
		}
	}

	[Fact]
	public void PauseResumeRestartAndMenu () {
		using (Play p = Drive ()) {
			// Pausing sets timeScale to 0, prints the interstitial ad line and shows the menu.
			// Restart prints a second load of scene 1, and Menu loads Level0 and restores
			// timeScale to 1.
			p.Click ("| |");
			Assert.Equal (0f, Time.timeScale);
			Assert.True (p.Printed ("ad: StartApp interstitial"));
			Assert.NotNull (p.Gui ("Menu"));
			p.Click ("Resume");
			Assert.Equal (1f, Time.timeScale);
			p.Click ("| |");
			p.Click ("Restart");
			p.Frames (1);
			Assert.Equal (2, p.printed.FindAll (l => l == "scene: 1").Count);
			p.Click ("| |");
			p.Click ("Menu");
			Assert.True (p.Printed ("scene: Level0"));
			Assert.Equal (1f, Time.timeScale);
			p.Click ("Play");
			Quaternion before = p.Find ("Car0").transform.rotation;
			p.Click ("exit");
			// On Level0, Car0's rotation changes across the exit click, and quit has happened 30
			// frames later.
			Assert.NotEqual (before, p.Find ("Car0").transform.rotation);
			p.Frames (30);
			Assert.True (Engine.quit);
		}
	}

	[Fact]
	public void CamerasFollowAndChange () {
		using (Play p = Drive ()) {
			CameraChanging cameras = Player<CameraChanging> (p);
			p.Do ("move Player 0 1.56 100", "frame");
			// With the car at z 100 the camera sits at z 86, 14 behind it.
			Assert.Equal (86f, p.Find ("Camera").transform.position.z, 3);
			p.Click ("cameraStyle");
			Assert.True (cameras.camera1.activeSelf);
			Assert.False (cameras.camera0.activeSelf);
			// After camera1, six more clicks pass camera2 to camera6 and wrap back to camera0. The
			// style button is hidden during a pause.
			for (int i = 0; i < 6; i++) p.Click ("cameraStyle");
			p.Frames (1);
			Assert.True (cameras.camera0.activeSelf);
			Assert.False (cameras.camera6.activeSelf);
			p.Click ("| |");
			Assert.Null (p.Gui ("cameraStyle"));
		}
	}

	[Fact]
	public void TrafficBehindIsDestroyed () {
		using (Play p = Drive ()) {
			GameObject vehicle = FirstTraffic (p);
			Assert.Equal (-20f, p.Find ("TrafficDestroy").transform.position.z);
			// The trigger at z -20 removes a traffic vehicle that enters it but leaves RoadSide in
			// place. The removed vehicle then equals null under the destroyed-equals-null rule.
			p.Do ("enter TrafficDestroy " + vehicle.name, "enter TrafficDestroy RoadSide", "frame");
			Assert.True (vehicle == null);
			Assert.NotNull (p.Find ("RoadSide"));
		}
	}

	[Fact]
	public void TrafficDrivesBrakesAndStaysUp () {
		using (Play p = Drive ()) {
			GameObject vehicle = FirstTraffic (p);
			TrafficForwardMovement drive = vehicle.GetComponent<TrafficForwardMovement> ();
			// Two frames at rpm 424 give the traffic vehicle 12 motor torque and no brake. Placed
			// at z 4 it brakes with 10 on the rear wheels, at z 100 the brake is released, and
			// dropped to y 0 it is put back at 1.56.
			p.Do ("rpm Player 424", "frame", "frame");
			Assert.Equal (12f, drive.WheelRR.motorTorque);
			Assert.Equal (0f, drive.WheelRR.brakeTorque);
			p.Do ("move " + vehicle.name + " 0 1.56 4", "frame");
			Assert.Equal (10f, drive.WheelRL.brakeTorque);
			p.Do ("move " + vehicle.name + " 0 1.56 100", "frame");
			Assert.Equal (0f, drive.WheelRL.brakeTorque);
			p.Do ("move " + vehicle.name + " 0 0 4", "frame");
			Assert.Equal (1.56f, vehicle.transform.position.y);
		}
	}

	// The bands are strict: at 75, 85, 100 and 150 and at 49 the torque stays as it was.
	[Fact]
	public void TrafficTorqueBandEdges () {
		// Each pair is an rpm and the motor torque expected two frames later. Where the torque
		// repeats, as with 12 for 398 after 424 or 17 for 531 and 796 after 637, the step lands on
		// a band edge and the previous torque stays.
		int[,] steps = { { 318, 10 }, { 424, 12 }, { 398, 12 }, { 477, 15 }, { 451, 15 }, { 637, 17 }, { 531, 17 }, { 796, 17 }, { 318, 10 }, { 260, 10 } };
		using (Play p = Drive ()) {
			TrafficForwardMovement drive = FirstTraffic (p).GetComponent<TrafficForwardMovement> ();
			for (int i = 0; i < steps.GetLength (0); i++) {
				p.Do ("rpm Player " + steps[i, 0], "frame", "frame");
				Assert.Equal ((float)steps[i, 1], drive.WheelRR.motorTorque);
			}
		}
	}

	[Fact]
	public void TrafficAheadOfTheCamera () {
		using (Play p = Drive ()) {
			TrafficAI2 ai = p.Find ("Camera").GetComponent<TrafficAI2> ();
			// The first generated entry starts on Road1SpawnPoint1. Entry 1 keeps the name "1"
			// until the player reaches z 50, when a clone replaces it with a tag unlike entry 2's,
			// while entry 3 is still "3".
			Assert.Equal (p.Find ("Road1SpawnPoint1").transform.position, ai.generatedTraffic[0].transform.position);
			Assert.Equal ("1", ai.generatedTraffic[1].name);
			p.Do ("move Player 0 1.56 50", "frame");
			Assert.EndsWith ("(Clone)", ai.generatedTraffic[1].name);
			Assert.NotEqual (ai.generatedTraffic[1].tag, ai.generatedTraffic[2].tag);
			Assert.Equal ("3", ai.generatedTraffic[3].name);
		}
	}

	[Fact]
	public void CarSetStraightAndGuardrailLogged () {
		using (Play p = Drive ()) {
			Transform car = p.Find ("Player").transform;
			// A yaw of 60, or a roll of 65 at y 3, is straightened on the next frame and the car
			// is set to y 16.
			car.eulerAngles = new Vector3 (0, 60, 0);
			p.Frames (1);
			Angle (0f, car.eulerAngles.y);
			Assert.Equal (16f, car.position.y);
			car.eulerAngles = new Vector3 (0, 0, 65);
			car.position = new Vector3 (0, 3, 10);
			p.Frames (1);
			Angle (0f, car.eulerAngles.z);
			Assert.Equal (16f, car.position.y);
			p.Do ("hit CarFront Guardrail");
			Assert.True (p.Printed ("log: lllllllllllllllllllllllllllllllllllll"));
		}
	}

	[Fact]
	public void DestroyTimeAfterItsSeconds () {
		using (Play p = Drive ()) {
			GameObject text = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("ScoreText"), Vector3.zero, Quaternion.identity);
			// With destroyAfter set to 1, the instantiated ScoreText is still there after 25
			// frames and gone after 35.
			text.GetComponent<DestroyTime> ().destroyAfter = 1;
			p.Frames (25);
			Assert.True (text != null);
			p.Frames (10);
			Assert.True (text == null);
		}
	}

	// A pause holds what counts scaled time: DestroyTime and the race button's WaitForSeconds.
	[Fact]
	public void PauseHoldsTimers () {
		using (Play p = Drive ()) {
			GameObject text = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("ScoreText"), Vector3.zero, Quaternion.identity);
			text.GetComponent<DestroyTime> ().destroyAfter = 1;
			// Race is pressed just before the pause, so the pitch is caught at 358.5. Sixty paused
			// frames change neither the pitch nor the score text, and 35 frames after Resume both
			// have run their course.
			p.Do ("touch 1150 300 Began", "frame");
			p.Click ("| |");
			p.Frames (60);
			Assert.True (text != null);
			Angle (358.5f, p.Find ("Player").transform.eulerAngles.x);
			p.Click ("Resume");
			p.Frames (35);
			Assert.True (text == null);
			Angle (0f, p.Find ("Player").transform.eulerAngles.x);
		}
	}
}
