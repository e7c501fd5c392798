using UnityEngine;

public class CarFront : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only logs when the front hits a guardrail; health is handled by CarHealth.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Guardrail") {
			Debug.Log ("lllllllllllllllllllllllllllllllllllll");
			
		}
	}
}
