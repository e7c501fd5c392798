using UnityEngine;

public class Level0CarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates one degree per frame, so the spin speed follows the frame rate.
		this.transform.Rotate (Vector3.up);
		
	}
}
