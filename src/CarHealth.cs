/*
 * Tracks health, score and distance for the player car, and ends the run when health is spent. The
 * width of healthBarR1 is itself the health value. It starts at 550 and drops by 20 to 29 on each
 * hit with a RoadSide or TrafficBack object. Once it falls below zero, the results are saved to
 * PlayerPrefs and the GameOver scene is loaded.
 */
using UnityEngine;

public class CarHealth : MonoBehaviour {
	private float native_width = 1280f;
	private float native_height = 800f;
	public GUIStyle healthBarStyle;
	public Rect healthBarR;
	public GUIStyle healthBarStyle1;
	public Rect healthBarR1;
	public GUIStyle scoreStyle;
	public Rect scoreR;
	public GUIStyle distanceCoveredStyle;
	public Rect distanceCoveredR;
	public int score;
	public float distance;
	public GameObject startPoint;
	
	// Use this for initialization
	void Start () {
		score = 0;
		// Clearing the saved results at the start means a run that never finishes leaves 0 for the
		// GameOver scene.
		PlayerPrefs.SetInt ("Score", 0);
		PlayerPrefs.SetFloat ("Distance", 0);
		healthBarR1.width = 550;
	}
	
	// Update is called once per frame
	void Update () {
		// Distance is the straight-line gap from startPoint, not the length of the path driven.
		distance = Vector3.Distance (transform.position, startPoint.transform.position);
		if (!gameObject.GetComponent<PauseResume> ().isPause) {
			// The integer Random.Range excludes its upper bound, so this always adds 1, giving one
			// point per unpaused frame.
			score = score + Random.Range (1, 2);
		}
		if (healthBarR1.width < 0f) {
			PlayerPrefs.SetInt ("Score", score);
			PlayerPrefs.SetFloat ("Distance", distance);
			// The cash earned in this run, held in TrafficAI.gameCash, is added to the stored
			// total.
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + TrafficAI.gameCash);
			healthBarR1.width = 0;
			Application.LoadLevel ("GameOver");
		}
				
	}
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		if (!GetComponent<PauseResume> ().isPause) {
			
			GUI.Label (healthBarR1, "", healthBarStyle1);
			GUI.Label (healthBarR, "", healthBarStyle);
			GUI.Label (scoreR, "Score: " + score, scoreStyle);
			GUI.Label (distanceCoveredR, "Distance: " + Mathf.Round (distance) + "M", distanceCoveredStyle);
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "RoadSide" || col.gameObject.tag == "TrafficBack") {
			// The upper bound is excluded, so each hit costs 20 to 29. From 550, it takes between
			// 19 hits at 29 each and 28 hits at 20 each to go below zero.
			healthBarR1.width -= Random.Range(20,30);
		}
	}
}
