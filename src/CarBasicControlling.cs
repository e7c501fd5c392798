/*
 * Drives a wheel-collider car on touch devices. Tilting the device steers. Touch boxes set the
 * raceValue and brakeValue flags, and RaceOrBrakeCheck turns those flags into motor and brake
 * torque on the rear wheels. Update runs the steps in a fixed order: auto-throttle, flip recovery,
 * touch input, torque, speed, wheel visuals, steering, back light and wheel placement.
 * currentSpeed is therefore read by the torque step before being refreshed for the same frame.
 * OnGUI draws the pedals and the speedometer unless PauseResume reports a pause.
 */
using UnityEngine;

public class CarBasicControlling : MonoBehaviour {
	private float native_width = 1280f;
	private float native_height = 800f;
	public Rect myPos;
	private float fingerDownTime = -1f;
	private Vector2 fingerDownPos = Vector2.zero;
	public Texture2D race1;
	public Texture2D race2;
	public Rect raceR;
	public Texture2D brake1;
	public Texture2D brake2;
	public Rect brakeR;
	public GUIStyle speedOMeterStyle;
	public Rect speedOMeterR;
	public GameObject race;
	public GameObject brake;
	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;
	public GameObject WheelFLTransform;
	public GameObject WheelFRTransform;
	public GameObject WheelRLTransform;
	public GameObject WheelRRTransform;
	public bool raceValue;
	public bool brakeValue;
	public bool tempBool;
	public float maxRaceTorque;
	public float maxBrakeTorque;
	public float currentSpeed;
	public float topSpeed = 220f;
	public GameObject backLightObject;
	public Material brakeLightMat;
	public Material idleLightMat;

	// Use this for initialization
	void Start () {

		
		maxRaceTorque = 20f;
		maxBrakeTorque = 50f;
		// A lowered centre of mass makes the car harder to roll over in turns.
		rigidbody.centerOfMass = new Vector3 (0, -1, 0);
		// These lookups need scene objects named exactly "Race" and "Brake".
		race = GameObject.Find ("Race");
		brake = GameObject.Find ("Brake");
		raceValue = false;
		brakeValue = false;
		tempBool = true;
		speedOMeterStyle.normal.background = (Texture2D)Resources.Load ("SpeedOMeter",typeof(Texture2D));
	}
	void Update() {
		// fingerDownTime is -1 only when no touch is being held, and then the car throttles on its
		// own. Below 50 it accelerates; at 50 or more the throttle is released. For example, speed
		// 30 sets raceValue true and speed 55 sets it false.
		if (fingerDownTime == -1) {
		if (currentSpeed < 50) {
				raceValue = true;
			} else if (currentSpeed > 40) {
				raceValue = false;
			}
				}
		// Any yaw between 90 and 270, roll between 70 and 290, or pitch between 90 and 270 counts
		// as overturned. This includes simply facing backwards. The car is then set upright,
		// facing world forward, at height 17.3.
		if (transform.eulerAngles.y > 90.0f && transform.eulerAngles.y < 270.0f || transform.eulerAngles.z > 70.0F && transform.eulerAngles.z < 290.0f || transform.eulerAngles.x > 90.0f && transform.eulerAngles.x < 270.0f) {
			transform.rotation = Quaternion.identity;
			transform.position = new Vector3(transform.position.x, 17.3f, transform.position.z);
		}
		TouchControlling ();
		RaceOrBrakeCheck ();
		// Wheel circumference times rpm gives metres per minute; times 60 and divided by 1000
		// gives km/h when the radius is in metres. With radius 0.4 and 500 rpm, this is
		// 2π·0.4·500·60/1000 ≈ 75.4, rounded to 75.
		currentSpeed = 2 * Mathf.PI * WheelRR.radius * WheelRR.rpm * 60 / 1000;
		currentSpeed = Mathf.Round(currentSpeed);
		// Each wheel mesh spins by rpm/6 × deltaTime × 10 degrees per frame. At 600 rpm and 0.016
		// s per frame, that is 16 degrees.
		WheelFLTransform.transform.Rotate (WheelFL.rpm * 60 / 360 * Time.deltaTime*10, 0, 0);
		WheelFRTransform.transform.Rotate (WheelFR.rpm * 60 / 360 * Time.deltaTime*10, 0, 0);
		WheelRLTransform.transform.Rotate (WheelRL.rpm * 60 / 360 * Time.deltaTime*10, 0, 0);
		WheelRRTransform.transform.Rotate (WheelRR.rpm * 60 / 360 * Time.deltaTime*10, 0, 0);
		WheelFLTransform.transform.localEulerAngles = new Vector3(WheelFLTransform.transform.localEulerAngles.x,WheelFL.steerAngle - WheelFLTransform.transform.localEulerAngles.z,WheelFLTransform.transform.localEulerAngles.z);
		WheelFRTransform.transform.localEulerAngles = new Vector3(WheelFRTransform.transform.localEulerAngles.x,WheelFR.steerAngle - WheelFRTransform.transform.localEulerAngles.z,WheelFRTransform.transform.localEulerAngles.z);
		// Tilting the device sideways steers by ten times the accelerometer x value, so a 1 g tilt
		// gives 10 degrees. This is set after the meshes are turned, so the visuals lag the steer
		// angle by one frame.
		WheelFL.steerAngle = 10 * Input.acceleration.x;
		WheelFR.steerAngle = 10 * Input.acceleration.x;
		CheckBackLight ();
		WheelPosition ();
	}
	void RaceOrBrakeCheck () {
		if (raceValue) {
			// At or above topSpeed, the drive torque is cut to hold the car at that speed.
			if (currentSpeed < topSpeed) {
			WheelRL.motorTorque = maxRaceTorque*1f ;
			WheelRR.motorTorque = maxRaceTorque*1f ;
			}else{
				WheelRL.motorTorque = 0f ;
				WheelRR.motorTorque = 0f ;
			}
		} 
		// Braking overrides throttle by zeroing motor torque before applying brake torque; the
		// rear brakes are let go again once the brake is released.
		if (brakeValue) {
			WheelRL.motorTorque = 0f;
			WheelRR.motorTorque = 0f;
			WheelRR.brakeTorque = maxBrakeTorque;
			WheelRL.brakeTorque = maxBrakeTorque;
				}
		if (!brakeValue) {
			WheelRR.brakeTorque = 0f;
			WheelRL.brakeTorque = 0f;
		}
		if (!raceValue) {
			WheelRL.motorTorque = maxRaceTorque*0f ;
			WheelRR.motorTorque = maxRaceTorque*0f ;
				}
	}
	void CheckBackLight () {
		// While moving with throttle, the idle material is shown. While moving without throttle,
		// whether coasting or braking, the brake material is shown. At zero speed with braking
		// held, no branch matches and the previous material stays.
		if (currentSpeed > 0f && raceValue) {
			backLightObject.renderer.material = idleLightMat;
				}
		else if (currentSpeed > 0f && !raceValue && !brakeValue) {
			backLightObject.renderer.material = brakeLightMat;
				}
				else if (currentSpeed > 0f && brakeValue) {
			backLightObject.renderer.material = brakeLightMat;
				}

		else if (!raceValue && !brakeValue) {
			backLightObject.renderer.material = idleLightMat;
		}
	}
	void WheelPosition () {
		RaycastHit hit;
		Vector3 myPos;
		
		// Each ray is cast down by radius plus suspension travel. On a hit, the mesh centre sits
		// one radius above the contact point. With no ground in reach, the wheel hangs at full
		// suspension extension.
		if(Physics.Raycast(WheelRR.transform.position,-WheelRR.transform.up,out hit,WheelRR.radius + WheelRR.suspensionDistance)) {
			myPos = hit.point + WheelRR.transform.up*WheelRR.radius;
		} else {
			myPos = WheelRR.transform.position - WheelRR.transform.up*WheelRR.suspensionDistance;
			
		}
		WheelRRTransform.transform.position = myPos;
		if(Physics.Raycast(WheelRL.transform.position,-WheelRL.transform.up,out hit,WheelRL.radius + WheelRL.suspensionDistance)) {
			myPos = hit.point + WheelRL.transform.up*WheelRL.radius;
		} else {
			myPos = WheelRL.transform.position - WheelRL.transform.up*WheelRL.suspensionDistance;
			
		}
		WheelRLTransform.transform.position = myPos;
		if(Physics.Raycast(WheelFR.transform.position,-WheelFR.transform.up,out hit,WheelFR.radius + WheelFR.suspensionDistance)) {
			myPos = hit.point + WheelFR.transform.up*WheelFR.radius;
		} else {
			myPos = WheelFR.transform.position - WheelFR.transform.up*WheelFR.suspensionDistance;
			
		}
		WheelFRTransform.transform.position = myPos;
		if(Physics.Raycast(WheelFL.transform.position,-WheelFL.transform.up,out hit,WheelFL.radius + WheelFL.suspensionDistance)) {
			myPos = hit.point + WheelFL.transform.up*WheelFL.radius;
		} else {
			myPos = WheelFL.transform.position - WheelFL.transform.up*WheelFL.suspensionDistance;
			
		}
		WheelFLTransform.transform.position = myPos;
	}
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		if (!GetComponent<PauseResume>().isPause) {
			// Both textures are drawn into the same rect, so race1 and brake1, drawn last, are the
			// ones on top.
			GUI.DrawTexture (raceR, (Texture)race2);
			GUI.DrawTexture (raceR, (Texture)race1);
		
			GUI.DrawTexture (brakeR, (Texture)brake2);
			GUI.DrawTexture (brakeR, (Texture)brake1);
			GUI.Label(speedOMeterR,""+ currentSpeed,speedOMeterStyle);
		}
	} 
	
	void TouchControlling() {
		myPos = new Rect (Screen.width-180, Screen.height-750, 200, 120);
		// Only the first touch is read. Coordinates are raw screen pixels with the origin at the
		// bottom left, not the scaled GUI space.
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary) {
					fingerDownTime = Time.time;
					fingerDownPos = touch.position;
					// The throttle box is 5 to 100 pixels from the right edge, with y between 100
					// and 180. The brake box is x from 5 to 100, with y between 100 and 170. A
					// held touch outside both boxes still sets fingerDownTime, which turns off
					// auto-throttle.
					if (fingerDownPos.x > Screen.width-100 && fingerDownPos.x < Screen.width-5 && fingerDownPos.y > 100 && fingerDownPos.y < 180) {
						Debug.Log ("In range");
						raceValue = true;
					} else if (fingerDownPos.x > 5 && fingerDownPos.x < 100 && fingerDownPos.y > 100 && fingerDownPos.y < 170) {
						Debug.Log ("In range 1");
						brakeValue = true;
					}
					
				} else if (touch.phase == TouchPhase.Ended) {
					// Lifting the finger clears both pedals and sets fingerDownTime back to -1,
					// which hands control back to the auto-throttle in Update.
					raceValue = false;
					brakeValue = false;
					fingerDownTime = -1f;
				}
			}
		}
	}
