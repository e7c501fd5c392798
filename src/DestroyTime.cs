using System;
using UnityEngine;

/// <summary>
/// Counts scaled frame time, so a time scale of zero holds the object in place indefinitely.
/// </summary>
public class DestroyTime : MonoBehaviour
{
	// Initialize
	private float timer;
    /// <summary>
    /// Seconds until this object destroys itself; zero or less removes it on its first frame.
    /// </summary>
    public float destroyAfter = 7f;

	private void Update()
	{
		// Timer
		timer += Time.deltaTime;

		// Check Timer
		if(destroyAfter <= timer)
		{
			// Destroy Object
			Destroy(gameObject);
		}
	}
}
