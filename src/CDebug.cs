using UnityEngine;

/// <summary>
/// The game's logger; forwards to Debug.
/// </summary>
public static class CDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void Log(object message, Object context)
	{
		Debug.Log(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
