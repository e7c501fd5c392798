/*
 * Keeps a car from spinning or rolling over. Each frame, a yaw between 50 and 310 is reset to 0,
 * or, failing that, a roll between 60 and 300 is reset to 0. The car is also placed at height 16.
 * Only one of the two corrections is made per frame.
 */
using UnityEngine;

public class CarSmashSetting : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.transform.eulerAngles.y > 50.0f && gameObject.transform.eulerAngles.y < 310.0f){
			Debug.Log ("angle is now greater ");
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x , 0.0f , gameObject.transform.eulerAngles.z);
			gameObject.transform.position = new Vector3(transform.position.x, 16f, transform.position.z);
			
		}
		else if (gameObject.transform.eulerAngles.z > 60.0f && gameObject.transform.eulerAngles.z < 300.0f){
			
			
			
			
			Debug.Log ("angle is now greater ");
			gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x , gameObject.transform.eulerAngles.y , 0.0f);
			gameObject.transform.position = new Vector3(transform.position.x, 16f, transform.position.z);
		}
	}
}
