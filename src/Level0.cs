using UnityEngine;

public class Level0 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	/// <summary>
	/// Placeholder start screen that goes straight to Level1.
	/// </summary>
	void OnGUI () {
		
		if(GUI.Button(new Rect(100,100,100,100),"Start Game"))
		{
			Application.LoadLevel("Level1");
		}
	}
}
