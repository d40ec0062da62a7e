/*
 * Each property reads PlayerPrefs afresh on every get. On set it first compares with the stored
 * value, so assigning the current value writes nothing and raises nothing. A real change is
 * stored, written to disk through Saved, and only then announced.
 */
using UnityEngine;
using System;

/// <summary>
/// Music and sound switches and volumes, kept in PlayerPrefs (on and 1 by default). Each change
/// raises its event.
/// </summary>
public static class UserSettings
{
	public static event Action SoundVolumeChanged;
	public static event Action MusicVolumeChanged;
	public static event Action SoundChanged;
	public static event Action MusicChanged;

	const string MusicEnabledKey = "MusicEnabled";
	const string SoundEnabledKey = "SoundEnabled";
	const string MusicVolumeKey = "MusicVolume";
	const string SoundVolumeKey = "SoundVolume";

	public static bool MusicEnabled
	{
		get { return PlayerPrefs.GetInt(MusicEnabledKey, 1) != 0; }
		set
		{
			// The check goes through the getter, so setting true on an unset key counts as
			// unchanged, because the default already reads as on.
			if (value == MusicEnabled)
				return;
			PlayerPrefs.SetInt(MusicEnabledKey, value ? 1 : 0);
			Saved(MusicChanged);
		}
	}

	public static bool SoundEnabled
	{
		get { return PlayerPrefs.GetInt(SoundEnabledKey, 1) != 0; }
		set
		{
			if (value == SoundEnabled)
				return;
			PlayerPrefs.SetInt(SoundEnabledKey, value ? 1 : 0);
			Saved(SoundChanged);
		}
	}

	public static float MusicVolume
	{
		get { return PlayerPrefs.GetFloat(MusicVolumeKey, 1f); }
		set
		{
			// Floats are compared exactly: a change from 0.5 to 0.50001 still counts, and it saves
			// and raises the event.
			if (value == MusicVolume)
				return;
			PlayerPrefs.SetFloat(MusicVolumeKey, value);
			Saved(MusicVolumeChanged);
		}
	}

	public static float SoundVolume
	{
		get { return PlayerPrefs.GetFloat(SoundVolumeKey, 1f); }
		set
		{
			if (value == SoundVolume)
				return;
			PlayerPrefs.SetFloat(SoundVolumeKey, value);
			Saved(SoundVolumeChanged);
		}
	}

	// Kept at once, and told to the listeners.
	static void Saved(Action changed)
	{
		PlayerPrefs.Save();
		if (changed != null)
			changed();
	}
}
