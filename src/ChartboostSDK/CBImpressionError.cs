/*
 * Names the ways an impression can fail, numbered from zero.
 */
using UnityEngine;

namespace ChartboostSDK {
	/// <summary>
	/// Cb impression error
	/// </summary>
	public enum CBImpressionError
	{
		Internal,
		InternetUnavailable,
		TooManyConnections,
		WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
		/// <summary>
		/// Skips 7, so NoHostActivity becomes 9 and UserCancellation 10.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity,
		UserCancellation
	}
}
