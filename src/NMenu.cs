using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The main menu's controller, counterpart of NGameMenu in the menu scene.
/// </summary>
public class NMenu : MonoBehaviour
{
	public static NMenu Instance;

	/// <summary>
	/// On by default: NGameMenu offers the next scene in the build list as the next level.
	/// </summary>
	public static bool AutoUnlock = true;

	public event Action OnInitComplete;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// UserSettings are read from PlayerPrefs; the event waits one frame, so the menu's scripts have
	/// taken their widgets in Start before they show the settings.
	/// </summary>
	IEnumerator Start()
	{
		yield return null;
		if (OnInitComplete != null)
			OnInitComplete();
	}

	// Each button is shown for the state it undoes: the sound-enabled button turns sound off.
	public void OnSoundEnabledButton_Click()
	{
		UserSettings.SoundEnabled = false;
	}

	public void OnSoundDisabledButton_Click()
	{
		UserSettings.SoundEnabled = true;
	}

	public void OnMusicEnabledButton_Click()
	{
		UserSettings.MusicEnabled = false;
	}

	public void OnMusicDisabledButton_Click()
	{
		UserSettings.MusicEnabled = true;
	}
}
