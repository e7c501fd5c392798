/*
 * Runs the car selection screen. Update uses index to put one of six cars at the middle marker and
 * park the rest at the left marker. OnGUI draws cash, stats, lock icons, prices, unlock buttons
 * and the arrows, scaled from a 1280x800 layout. Start reads the unlock flags and cash from
 * PlayerPrefs, and each purchase writes them back. Pressing play stores Index and switches to a
 * second view whose two buttons load scene "1" or "2" and store Scene. Escape or the exit button
 * quits one second later through wait.
 */
using UnityEngine;
using System.Collections;
using StartApp;

public class Control0 : MonoBehaviour {
	/// <summary>
	/// False shows the selection controls; true hides them and shows only the two scene buttons. It
	/// is set when play is pressed and never cleared in this class.
	/// </summary>
	public bool isShowingSunNight;
	public GUIStyle sunny;
	public Rect sunnyR;
	public GUIStyle night;
	public Rect nightR;
	public GUIStyle forward;
	public Rect forwardR;
	public GUIStyle backward;
	public Rect backwardR;
	public GUIStyle play;
	public Rect playR;
	public Texture2D lockTex;
	public Rect lockR;
	public GUIStyle boxSpeedDown;
	public Rect boxSpeedDownR;
	public Rect boxAccDownR;
	public GUIStyle boxSpeedUp;
	public GUIStyle labelStyle;
	public Rect car0SpeedR;
	public Rect car0AccR;
	public Rect car1SpeedR;
	public Rect car1AccR;
	public Rect car2SpeedR;
	public Rect car2AccR;
	public Rect car3SpeedR;
	public Rect car3AccR;
	public Rect car4SpeedR;
	public Rect car4AccR;
	public GUIStyle unlock;
	public Rect unlockR;
	public GUIStyle carPrice;
	public Rect car1PriceR;
	public Rect car2PriceR;
	public Rect car3PriceR;
	public Rect car4PriceR;
	public bool car1Unlock;
	public bool car2Unlock;
	public bool car3Unlock;
	public bool car4Unlock;
	public GUIStyle totalCashStyle;
	public Rect totalCashR;
	public GUIStyle exit;
	public Rect exitR;
	public GUIStyle moreGames;
	public Rect moreGamesR;

	/// <summary>
	/// Update indexes cars[0] to cars[5] directly, so the array needs at least six entries; cars[0]
	/// has no unlock flag and is always playable.
	/// </summary>
	public GameObject[] cars;
	public GameObject left;
	public GameObject middle;
	public GameObject right;
	/// <summary>
	/// Ranges from -5 to 5. Forward steps from 0 give 1 to 5 and backward steps give -1 to -5, and
	/// each negative value shows the same car as index plus 6: -1 shows car 5 and -5 shows car 1.
	/// </summary>
	public int index;
	/// <summary>
	/// Loaded from the TotalCash key and reduced by each purchase; the label draws it as "$"
	/// followed by the number.
	/// </summary>
	public int totalCash;

	/// <summary>
	/// The layout size the GUI rectangles are written for; OnGUI scales them to the real screen
	/// each pass.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;

	void Start () {
		isShowingSunNight = false;
		// GetInt returns 0 for a missing key, so each car stays locked until its key has been set
		// to 1.
		car1Unlock = PlayerPrefs.GetInt ("Car1Unlock") == 1;
		car2Unlock = PlayerPrefs.GetInt ("Car2Unlock") == 1;
		car3Unlock = PlayerPrefs.GetInt ("Car3Unlock") == 1;
		car4Unlock = PlayerPrefs.GetInt ("Car4Unlock") == 1;
		totalCash = PlayerPrefs.GetInt ("TotalCash");
		index = 0;
	}

	void Update () {

		// Escape does not quit at once; wait delays Application.Quit by one second.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine(wait());
		}

		// Wraps the arrow count. One forward step past 5 gives 6, which returns to 0, and one
		// backward step past -5 gives -6, which also returns to 0.
		if (index > 5) {
			index = 0;
		}
		if(index <- 5)
		{
			index = 0;
		}
		// Each block puts one car at the middle marker and the other five at the left marker, so
		// only the selected car sits at the display spot.
		if (index == 0) {
			cars [0].transform.position = middle.transform.position;
			cars [1].transform.position = left.transform.position;
			cars [2].transform.position = left.transform.position;
			cars [3].transform.position = left.transform.position;
			cars [4].transform.position = left.transform.position;
			cars [5].transform.position = left.transform.position;
		}
		if (index == 1 || index == -5) {
			cars [1].transform.position = middle.transform.position;
			cars [0].transform.position = left.transform.position;
			cars [2].transform.position = left.transform.position;
			cars [3].transform.position = left.transform.position;
			cars [4].transform.position = left.transform.position;
			cars [5].transform.position = left.transform.position;
		}
		if (index == 2 || index == -4) {
			cars [2].transform.position = middle.transform.position;
			cars [1].transform.position = left.transform.position;
			cars [0].transform.position = left.transform.position;
			cars [3].transform.position = left.transform.position;
			cars [4].transform.position = left.transform.position;
			cars [5].transform.position = left.transform.position;
		}
		if (index == 3 || index == -3) {
			cars [3].transform.position = middle.transform.position;
			cars [1].transform.position = left.transform.position;
			cars [2].transform.position = left.transform.position;
			cars [0].transform.position = left.transform.position;
			cars [4].transform.position = left.transform.position;
			cars [5].transform.position = left.transform.position;
		}
		if (index == 4 || index == -2) {
			cars [4].transform.position = middle.transform.position;
			cars [1].transform.position = left.transform.position;
			cars [2].transform.position = left.transform.position;
			cars [3].transform.position = left.transform.position;
			cars [0].transform.position = left.transform.position;
			cars [5].transform.position = left.transform.position;
		}
		if (index == 5 || index == -1) {
			cars [5].transform.position = middle.transform.position;
			cars [1].transform.position = left.transform.position;
			cars [2].transform.position = left.transform.position;
			cars [3].transform.position = left.transform.position;
			cars [4].transform.position = left.transform.position;
			cars [0].transform.position = left.transform.position;
		}



		// All six cars turn about the up axis at 10 degrees per second, whether they are shown or
		// parked.
		cars [0].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
		cars [1].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
		cars [2].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
		cars [3].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
		cars [4].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
		cars [5].transform.Rotate (Vector3.up * Time.deltaTime * 10.0f);
	}

	void OnGUI () {


		// Example: on a 1920x1200 screen both ratios are 1.5, so a Rect at x=500 is drawn at 750
		// pixels.
		float ratio_width = Screen.width / native_width;
		float ratio_height = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (ratio_width , ratio_height , 1));
		// Cash, exit and more-games controls appear only on the selection view, not on the scene
		// view.
		if (!isShowingSunNight) {
			GUI.Label(totalCashR,"$"+totalCash,totalCashStyle);
		
		}
		if (!isShowingSunNight) {
						if (GUI.Button (exitR, string.Empty, exit)) {

					StartCoroutine (wait ());
						}
			if (GUI.Button(moreGamesR,string.Empty,moreGames)) {

				Application.OpenURL("https://play.google.com/store/apps/developer?id=TorroLin+Techs");
				
			}
				}
		// This only draws the lock icon; the unlock flags are read from PlayerPrefs in Start, so a
		// bought car stays unlocked when the scene loads again.
		if (index == 0) {

		} else if (index == 1 || index == -5) {
			if (!car1Unlock) {
				GUI.DrawTexture(lockR,lockTex);
			}else{
			}
		} else if (index == 2 || index == -4) 
		{
			if (!car2Unlock) {
				GUI.DrawTexture(lockR,lockTex);
			}else{
			}
		}else if (index == 3 || index == -3) {
			if (!car3Unlock) {
				GUI.DrawTexture(lockR,lockTex);
			}else{
			}
		}else if (index == 4 || index == -2) {
			if (!car4Unlock) {
				GUI.DrawTexture(lockR,lockTex);
			}else{
			}
		}else if (index == 5 || index == -1) {
			// Car 5 has no unlock flag, so its lock icon is drawn every time it is selected.
			GUI.DrawTexture(lockR,lockTex);
			
		}


		if (index == 0) {
			// Every car shows the same Speed and Acc labels over a shared background bar; only the
			// foreground bar rectangle, set on the component, differs per car.
			GUI.Label(new Rect(500,660,80,40),"Speed",labelStyle);
			GUI.Box(boxSpeedDownR,string.Empty,boxSpeedDown);
			GUI.Box(car0SpeedR,string.Empty,boxSpeedUp);
			GUI.Label(new Rect(500,710,80,40),"Acc",labelStyle);
			GUI.Box(boxAccDownR,string.Empty,boxSpeedDown);
			GUI.Box(car0AccR,string.Empty,boxSpeedUp);
			
		} else if (index == 1 || index == -5) {
			GUI.Label(new Rect(500,660,80,40),"Speed",labelStyle);
			GUI.Box(boxSpeedDownR,string.Empty,boxSpeedDown);
			GUI.Box(car1SpeedR,string.Empty,boxSpeedUp);
			GUI.Label(new Rect(500,710,80,40),"Acc",labelStyle);
			GUI.Box(boxAccDownR,string.Empty,boxSpeedDown);
			GUI.Box(car1AccR,string.Empty,boxSpeedUp);
			if(!car1Unlock)
			{
				// Car 1's price label is hidden once it is unlocked, while cars 2 to 4 draw their
				// price label whether or not they are unlocked.
				GUI.Label(car1PriceR,"$"+"100000",carPrice);
			}
			
			if(!car1Unlock)
			{
				
				if(GUI.Button(unlockR,string.Empty,unlock))
				{
					
					// A purchase needs cash at least equal to the price; the new balance and the
					// unlock are both written to PlayerPrefs at once.
					if(totalCash > 100000 || totalCash == 100000)
					{
						// Example: with 250000 cash, buying car 1 leaves 150000, and both keys are
						// written in the same click.
						totalCash = totalCash - 100000;
						PlayerPrefs.SetInt("TotalCash",totalCash);
						
						car1Unlock = true;
						PlayerPrefs.SetInt("Car1Unlock",1);
					}
					
					
				}
			}
		} else if (index == 2 || index == -4) {
			GUI.Label(new Rect(500,660,80,40),"Speed",labelStyle);
			GUI.Box(boxSpeedDownR,string.Empty,boxSpeedDown);
			GUI.Box(car2SpeedR,string.Empty,boxSpeedUp);
			GUI.Label(new Rect(500,710,80,40),"Acc",labelStyle);
			GUI.Box(boxAccDownR,string.Empty,boxSpeedDown);
			GUI.Box(car2AccR,string.Empty,boxSpeedUp);
			GUI.Label(car2PriceR,"$"+"200000",carPrice);
			if(!car2Unlock)
			{
				
				if(GUI.Button(unlockR,string.Empty,unlock))
				{
					
					// Same rule at 200000: with 199999 cash the click does nothing and the car
					// stays locked.
					if(totalCash > 200000 || totalCash == 200000)
					{
						totalCash = totalCash - 200000;
						PlayerPrefs.SetInt("TotalCash",totalCash);
						
						car2Unlock = true;
						PlayerPrefs.SetInt("Car2Unlock",1);
					}
					
					
				}
			}
		}
		else if (index == 3 || index == -3) {
			GUI.Label(new Rect(500,660,80,40),"Speed",labelStyle);
			GUI.Box(boxSpeedDownR,string.Empty,boxSpeedDown);
			GUI.Box(car3SpeedR,string.Empty,boxSpeedUp);
			GUI.Label(new Rect(500,710,80,40),"Acc",labelStyle);
			GUI.Box(boxAccDownR,string.Empty,boxSpeedDown);
			GUI.Box(car3AccR,string.Empty,boxSpeedUp);
			GUI.Label(car3PriceR,"$"+"300000",carPrice);
			if(!car3Unlock)
			{
				
				if(GUI.Button(unlockR,string.Empty,unlock))
				{
					
					if(totalCash > 300000 || totalCash == 300000)
					{
						totalCash = totalCash - 300000;
						PlayerPrefs.SetInt("TotalCash",totalCash);
						
						car3Unlock = true;
						PlayerPrefs.SetInt("Car3Unlock",1);
					}
					
					
				}
			}
		}else if (index == 4 || index == -2) {
			GUI.Label(new Rect(500,660,80,40),"Speed",labelStyle);
			GUI.Box(boxSpeedDownR,string.Empty,boxSpeedDown);
			GUI.Box(car4SpeedR,string.Empty,boxSpeedUp);
			GUI.Label(new Rect(500,710,80,40),"Acc",labelStyle);
			GUI.Box(boxAccDownR,string.Empty,boxSpeedDown);
			GUI.Box(car4AccR,string.Empty,boxSpeedUp);
			GUI.Label(car4PriceR,"$"+"450000",carPrice);
			if(!car4Unlock)
			{
				
				if(GUI.Button(unlockR,string.Empty,unlock))
				{
					
					// Car 4 costs 450000, matching its price label.
					if(totalCash > 450000 || totalCash == 450000)
					{
						totalCash = totalCash - 450000;
						PlayerPrefs.SetInt("TotalCash",totalCash);
						
						car4Unlock = true;
						PlayerPrefs.SetInt("Car4Unlock",1);
					}
					
					
				}
			}
		} else if (index == 5 || index == -1) {
			
		}
		

		
		if (!isShowingSunNight) {
			// Each arrow click changes index by one; Update wraps the value and moves the cars on
			// its next run.
			if (GUI.Button (forwardR, string.Empty, forward)) {
				index = index + 1;
			}
			if (GUI.Button (backwardR, string.Empty, backward)) {
				index = index - 1;
			}
		}
		
		
		
		
		if (!isShowingSunNight) {
			// Play is drawn only for car 0 or an unlocked car 1 to 4. Car 5 (index 5 or -1) never
			// gets a play button.
			if (index == 0) {
				if (GUI.Button (playR, string.Empty, play)) {
					// The selected index is saved as shown, so a car reached by going backward is
					// stored as a negative value such as -5; GameStart maps it to the car shown.
					PlayerPrefs.SetInt ("Index", index);
					// The switch takes effect from the next OnGUI pass, which hides the selection
					// controls and shows the scene buttons.
					isShowingSunNight = true;
					
					
					
				}
			} else if (index == 1 || index == -5) {
				if (car1Unlock) {
					
					if (GUI.Button (playR, string.Empty, play)) {
						PlayerPrefs.SetInt ("Index", index);
						isShowingSunNight = true;
						
						
						
					}
				}
			} else if (index == 2 || index == -4) {
				if (car2Unlock) {
					if (GUI.Button (playR, string.Empty, play)) {
						PlayerPrefs.SetInt ("Index", index);
						isShowingSunNight = true;
						
						
						
					}
				}
			} else if (index == 3 || index == -3) {
				
				if (car3Unlock) {
					if (GUI.Button (playR, string.Empty, play)) {
						PlayerPrefs.SetInt ("Index", index);
						isShowingSunNight = true;
						
						
						
					}
				}
				
				
			} else if (index == 4 || index == -2) {
				
				if (car4Unlock) {
					if (GUI.Button (playR, string.Empty, play)) {
						PlayerPrefs.SetInt ("Index", index);
						isShowingSunNight = true;
						
						
						
					}
				}
				
				
			} else if (index == 5 || index == -1) {
				
			}
		}
		
		// Each button loads scene "1" or "2" by name and saves the matching Scene number, 1 or 2.
		if (isShowingSunNight) {
			
			if (GUI.Button (sunnyR, string.Empty, sunny)) {
			
				Application.LoadLevel ("1");
				
				
				PlayerPrefs.SetInt ("Scene", 1);
			}
			if (GUI.Button (nightR, string.Empty, night)) {
		
				Application.LoadLevel ("2");
				
				
				PlayerPrefs.SetInt ("Scene", 2);
				
			}
		}
		
	}
	
	/// <summary>
	/// Shared by Escape and the exit button. WaitForSeconds counts scaled time, so the quit comes
	/// after one second of game time.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds (1);
		Application.Quit();
	}


}
