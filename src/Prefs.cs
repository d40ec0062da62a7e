using UnityEngine;

/// <summary>
/// Saves an int under the given key and writes PlayerPrefs to disk at once.
/// </summary>
public static class Prefs
{
	public static void Save(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
