using UnityEngine;

/// <summary>
/// The Time.time after which the owner may shout again.
/// </summary>
public static class krikbytime
{
	public static float KrikTime;
}
