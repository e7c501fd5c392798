/*
 * Shows the end-of-run summary, scaled from a 1280x800 layout. Start increments a stored GameOver
 * counter and sets isShowRate when the new count is in a fixed list. OnGUI reads Distance and
 * Score from PlayerPrefs and draws them with Restart, which loads Level1, and Main Menu, which
 * loads Level0. While isShowRate is set, it also draws a rating panel with a store link.
 */
using UnityEngine;
using StartApp;

public class GameOver : MonoBehaviour {


	public Texture2D gameSummary;
	public Rect gameSummaryR;
	public GUIStyle BGText;
	public Rect BGR;

	public GUIStyle scoreStyle;
	public Rect scoreR;

	public GUIStyle distanceCoveredStyle;
	public Rect distanceCoveredR;

	public GUIStyle restart;
	public Rect restartR;

	public GUIStyle mainMenuStyle;
	public Rect mainMenuR;

	public GUIStyle rateBackStyle;
	public Rect rateBackR;
	
	public GUIStyle rateLaterStyle;
	public Rect rateLaterR;

	public GUIStyle rateUsStyle;
	public Rect rateUsR;

	public bool isShowRate;

	private float native_width = 1280;
	private float native_height = 800;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so the first game over stores 1.
		PlayerPrefs.SetInt("GameOver", PlayerPrefs.GetInt("GameOver") + 1);
		// The panel appears only on game overs 1, 2, 5, 9, 15, 25, 39 and 60. For example, a count
		// of 3 leaves it hidden.
		if (PlayerPrefs.GetInt ("GameOver") == 1 || PlayerPrefs.GetInt ("GameOver") == 2|| PlayerPrefs.GetInt ("GameOver") == 5 || PlayerPrefs.GetInt ("GameOver") == 9 || PlayerPrefs.GetInt ("GameOver") == 15 || PlayerPrefs.GetInt ("GameOver") == 25 || PlayerPrefs.GetInt ("GameOver") == 39 || PlayerPrefs.GetInt ("GameOver") == 60 )
						isShowRate = true;
				else
						isShowRate = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Escape quits at once here, with no delay or prompt.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	
	}

	void OnGUI () {

		float ratio_width = Screen.width  / native_width;
		float ratio_height = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (ratio_width , ratio_height , 1));
		GUI.DrawTexture(gameSummaryR,gameSummary);

		GUI.Label(BGR,"Game Over",BGText);

		// Distance is rounded to a whole number before the M suffix, so 1234.6 shows as 1235M.
		GUI.Label(distanceCoveredR,"Distance: "+Mathf.Round(PlayerPrefs.GetFloat("Distance"))+"M",distanceCoveredStyle);
		GUI.Label(scoreR,"Score:  "+PlayerPrefs.GetInt("Score"),scoreStyle);

		if(GUI.Button(restartR,"Restart",restart))
		{
			Application.LoadLevel("Level1");
		}
		
		if(GUI.Button(mainMenuR,"Main Menu",mainMenuStyle))
		{
			Application.LoadLevel("Level0");
		}
	

		if(isShowRate)
		{
			GUI.Label(rateBackR,"Rate Traffic Racer BMW Vision",rateBackStyle);

			if(GUI.Button(rateLaterR,"Rate Later",rateLaterStyle))
			{
				// Hides the panel only for this scene; the counter decides again at the next game
				// over.
				isShowRate = false;
				
			}

			
			
			if(GUI.Button(rateUsR,"Rate",rateUsStyle))
			{
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=traffic.racer.bmw.vision.torrolin.com");

			}
		}
	}


}
