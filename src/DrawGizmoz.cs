using UnityEngine;

public class DrawGizmoz : MonoBehaviour
{
	/// <summary>
	/// Editor-only marker: a yellow sphere of radius one at this object's position.
	/// </summary>
	private void OnDrawGizmos()
	{
		// Set Color un Unity
		Gizmos.color = Color.yellow;
		
		// Create a Sphere at Yelow
		Gizmos.DrawSphere(transform.position, 1f);
	}
}
