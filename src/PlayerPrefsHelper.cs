/*
 * Every method passes straight through to PlayerPrefs under the caller's key, so values written
 * here and by direct PlayerPrefs calls read back the same.
 */
using UnityEngine;

/// <summary>
/// Thin wrapper over PlayerPrefs with the same keys. Bools are stored as ints 0/1.
/// </summary>
public static class PlayerPrefsHelper
{
	public static int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		// Nothing here calls PlayerPrefs.Save, so the value stays in memory until something saves
		// or the application quits normally.
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static bool GetBool(string key)
	{
		// Any nonzero int reads as true, so a stored 2 gives true, and a missing key gives false.
		return PlayerPrefs.GetInt(key, 0) != 0;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
	}
}
