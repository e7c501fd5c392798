using UnityEngine;

public class CarContolScript : MonoBehaviour {
	
	
	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;
	
	public Transform WheelFLTransform;
	public Transform WheelFRTransform;
	public Transform WheelRLTransform;
	public Transform WheelRRTransform;

	
	public GameObject centerOfMass ;
	
	public GameObject race;
	public GameObject brake;
	
	public int raceValue;
	public int brakeValue;
	
	public Vector3 eulerTest;
	
	public float currentSpeed;
	public float maxTorque = 50f;
	public float lowestSteerAtSpeed = 50f;
	public float lowSpeedSteerAngel = 10f;
	public float highSpeedSteerAngel = 1f;
	public float topSpeed = 150f;
	public float maxReverseSpeed = 50f;
	public float decellarationSpeed = 30f;
	public float carCurrentSpeed;
	
	void Awake() 
	{
		// Caps the frame rate at 30 for the whole game, not only for this car.
		Application.targetFrameRate = 30;
	}
	
	// Use this for initialization
	void Start () 
	{
		
		raceValue = 0;
		brakeValue = 0;
		// GameStart adds this at run time, so the wheels come from the car's CarBasicControlling
		// and the buttons are found by name.
		CarBasicControlling basic = GetComponent<CarBasicControlling>();
		WheelFL = basic.WheelFL;
		WheelFR = basic.WheelFR;
		WheelRL = basic.WheelRL;
		WheelRR = basic.WheelRR;
		WheelFLTransform = basic.WheelFLTransform.transform;
		WheelFRTransform = basic.WheelFRTransform.transform;
		WheelRLTransform = basic.WheelRLTransform.transform;
		WheelRRTransform = basic.WheelRRTransform.transform;
		race = GameObject.Find ("Race");
		brake = GameObject.Find ("Brake");
		rigidbody.centerOfMass = new Vector3(0,-0.1f,0);
		//to set the starting slip value
		WithRaceSlip();

		// Runs before any FixedUpdate, so this copies the default of 0.
		carCurrentSpeed = currentSpeed;
	}
	
	//handgling all the UI fuctionality
	void Update()
	{
		//touch functionalites
		TouchCode();
		
		//accelaratoin and braking code
		CheckRaceAndBrake();
		
	    //Rotate the wheel colder with the current RPM 
		WheelFLTransform.Rotate(WheelFL.rpm / 60 *360 * Time.deltaTime, 0, 0);
		WheelFRTransform.Rotate(WheelFR.rpm / 60 *360 * Time.deltaTime, 0, 0);
		WheelRLTransform.Rotate(WheelRL.rpm / 60 *360 * Time.deltaTime, 0, 0);
		WheelRRTransform.Rotate(WheelRR.rpm / 60 *360 * Time.deltaTime, 0, 0);
		
		// turn the front wheels with the steer angle
		WheelFLTransform.localEulerAngles = new Vector3(WheelFLTransform.localEulerAngles.x,
		                                                WheelFL.steerAngle - WheelFLTransform.localEulerAngles.z,
		                                                WheelFLTransform.localEulerAngles.z);
		
		WheelFRTransform.localEulerAngles = new Vector3(WheelFRTransform.localEulerAngles.x,
		                                                WheelFR.steerAngle - WheelFRTransform.localEulerAngles.z,
		                                                WheelFRTransform.localEulerAngles.z);

        WheelPosition();
	}
	
	void FixedUpdate()
	{
		//to control the car based on Tilt controls
		Controle();
	}
	
	//UI functionality
	void TouchCode()
	{
		// With no finger down both pedals are let go; otherwise pedal state only changes on touches
		// over the race or brake textures, and a finger that moves keeps the last value.
		if(Input.touches.Length <= 0)
		{
			raceValue = 0;
			brakeValue = 0;
		}
		else
		{
			for(int i = 0; i < Input.touchCount; ++i)
			{
				if(race.guiTexture.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						raceValue = 1;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						raceValue = 0;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Stationary)
					{
						raceValue = 1;
					}
				}
				else if(brake.guiTexture.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						brakeValue = 1;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						brakeValue = 0;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Stationary)
					{
						Debug.Log("brake applied");
						brakeValue = 1;
					}
				}
				
			}
		}
	}
	
	void CheckRaceAndBrake()
	{
		//applying rotation to the wheels to make it run // race increase and decreasing the speed to make it stop
		if( raceValue == 1)
		{
            Debug.Log("dddddddddddddddddd");
			// While accelerating, front brake torque is 0, which clears the coasting brake.
			maxTorque = 50f;
			decellarationSpeed = 0f;
			WheelFR.brakeTorque = decellarationSpeed;
			WheelFL.brakeTorque = decellarationSpeed;
			WheelRR.brakeTorque = decellarationSpeed;
			WheelRL.brakeTorque = decellarationSpeed;
			if(currentSpeed < topSpeed)
			{
				WheelRR.motorTorque = maxTorque * raceValue;
				WheelRL.motorTorque = maxTorque * raceValue;
				
			}
			else
			{
				WheelFR.brakeTorque = decellarationSpeed;
				WheelFL.brakeTorque = decellarationSpeed;
				WheelRR.motorTorque = 0;
				WheelRL.motorTorque = 0;
			}
		}
		
		//just let the car stop by its own
		if(raceValue == 0 && brakeValue == 0)
		{
			//change the slip value to make it more sleepy
			WithRaceSlip();
			
			// Coasting puts 20 brake torque on the front wheels and zero motor torque, so the car
			// slows down by itself.
			decellarationSpeed = 20f;
			WheelFR.brakeTorque = decellarationSpeed;
			WheelFL.brakeTorque = decellarationSpeed;
			WheelRR.motorTorque = maxTorque * raceValue;
			WheelRL.motorTorque = maxTorque * raceValue;
			
		}
		
		// while pressing brake slowing down
		if(brakeValue == 1)
		{
			decellarationSpeed = 100f;
			WheelRR.brakeTorque = decellarationSpeed;
			WheelRL.brakeTorque = decellarationSpeed;
		}
	}
	
	//to control the changes which is occured in tilt and according to that make it turn
	void Controle()
	{
		//caculating the speed of the rear wheel and storing it in the currentSpeed
		currentSpeed = 2f*22/7 * WheelRL.radius * WheelRL.rpm *60/1000;
		currentSpeed = Mathf.Round(currentSpeed);
		
		
		//change the rotaion of the car by the tilt direction (Left, Right) by differenct values
		WheelFL.steerAngle =20f * Input.acceleration.x;
		WheelFR.steerAngle = 20f * Input.acceleration.x; 
		
		
		//Getting the actual velocity of the car from the magnitude of the rigidboby of the car detected
		float speed = (rigidbody.velocity.magnitude/lowestSteerAtSpeed);
		
		
		//Interpolation to very the rotation of the car accoding to speed
		float speedNow = Mathf.Lerp(lowSpeedSteerAngel,highSpeedSteerAngel,speed);
		
		
		//x is for left and right turns
		speedNow *=Input.acceleration.x;
		
		//main changing variables for the wheel collider rotaion
		WheelFL.steerAngle = speedNow;
		WheelFR.steerAngle = speedNow; 
		

		
	}
	
		void WheelPosition()
	{
		RaycastHit WheelHit;
		Vector3 tempPos;
		// Places the visible wheel on the ground when the ray hits within radius plus suspension
		// travel, otherwise at full suspension extension.
		if (Physics.Raycast(WheelFL.transform.position, -WheelFL.transform.up,out WheelHit, WheelFL.radius + WheelFL.suspensionDistance))
		{
			tempPos = WheelHit.point + WheelFL.transform.up * WheelFL.radius;
		}
		else
		{
			tempPos = WheelFL.transform.position - WheelFL.transform.up * WheelFL.suspensionDistance;
		}
		WheelFLTransform.transform.position = tempPos;

		if (Physics.Raycast(WheelFR.transform.position, -WheelFR.transform.up,out WheelHit, WheelFR.radius + WheelFR.suspensionDistance))
		{
			tempPos = WheelHit.point + WheelFR.transform.up * WheelFR.radius;
		}
		else
		{
			tempPos = WheelFR.transform.position - WheelFR.transform.up * WheelFR.suspensionDistance;
		}
		WheelFRTransform.transform.position = tempPos;

		if (Physics.Raycast(WheelRL.transform.position, -WheelRL.transform.up,out WheelHit, WheelRL.radius + WheelRL.suspensionDistance))
		{
			tempPos = WheelHit.point + WheelRL.transform.up * WheelRL.radius;
		}
		else
		{
			tempPos = WheelRL.transform.position - WheelRL.transform.up * WheelRL.suspensionDistance;
		}
		WheelRLTransform.transform.position = tempPos;

		if (Physics.Raycast(WheelRR.transform.position, -WheelRR.transform.up, out WheelHit, WheelRR.radius + WheelRR.suspensionDistance))
		{
			tempPos = WheelHit.point + WheelRR.transform.up * WheelRR.radius;
		}
		else
		{
			tempPos = WheelRR.transform.position - WheelRR.transform.up * WheelRR.suspensionDistance;
		}
		WheelRRTransform.transform.position = tempPos;
	}
	
	void WithRaceSlip()
	{
	
	WheelFrictionCurve fric;
		fric = new WheelFrictionCurve();
		fric.extremumSlip = 1;
		fric.extremumValue = 30000f;
		fric.asymptoteSlip = 2;
		fric.asymptoteValue = 5000f;
		fric.stiffness = 1; 
		
		WheelFL.forwardFriction = fric;
		WheelFR.forwardFriction = fric;
		WheelRL.forwardFriction = fric;
		WheelRR.forwardFriction = fric;
		
		WheelFrictionCurve fric1;
		fric1 = new WheelFrictionCurve();
		fric1.extremumSlip = 1;
		fric1.extremumValue = 10000f;
		fric1.asymptoteSlip = 2;
		fric1.asymptoteValue = 1000f;
		fric1.stiffness = 1; 
		
		WheelFL.sidewaysFriction = fric1;
		WheelFR.sidewaysFriction = fric1;
		WheelRL.sidewaysFriction = fric1;
		WheelRR.sidewaysFriction = fric1;
	
	}
	
	/// <summary>
	/// Changes only the rear wheels, with stiffness taken from the arguments.
	/// </summary>
	void SetSlip(float currentForwardFriction, float currentSidewayFriction)
	{
		WheelFrictionCurve f1;
		f1 = new WheelFrictionCurve();
		f1.stiffness = currentForwardFriction;
		f1.extremumSlip = 1;
		f1.extremumValue = 20000f;
		f1.asymptoteSlip = 2;
		f1.asymptoteValue = 10000f;
		
		WheelFrictionCurve f2;
		f2 = new WheelFrictionCurve();
		f2.stiffness = currentSidewayFriction;
		f2.extremumSlip = 1;
		f2.extremumValue = 10000f;
		f2.asymptoteSlip = 2;
		f2.asymptoteValue = 1000f;
		
		WheelRR.forwardFriction = f1;
		WheelRL.forwardFriction = f1;
		WheelRR.sidewaysFriction = f2;
		WheelRL.sidewaysFriction = f2;
	}
}
