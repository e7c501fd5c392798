using UnityEngine;

/// <summary>
/// Follows the player along z at a fixed 14 units behind, keeping the camera's own x and y.
/// </summary>
public class Camera : MonoBehaviour {

	
	public GameObject player;
	
	Transform myTransform;

	// Use this for initialization
	void Start () {

		myTransform = transform;

	}
	
	// Update is called once per frame
	void Update () {


		// The player is looked up by tag on every frame, so a swapped player object is still
		// found; if none is tagged, the next line throws.
		player = GameObject.FindGameObjectWithTag("Player");

		this.transform.position = new Vector3(myTransform.position.x,transform.position.y,player.transform.position.z - 14f);
	}
}
