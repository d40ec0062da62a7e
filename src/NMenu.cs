using UnityEngine;
using System;

/// <summary>
/// The main menu's controller, counterpart of NGameMenu in the menu scene.
/// </summary>
public class NMenu : MonoBehaviour
{
	public static NMenu Instance;

	/// <summary>
	/// When set, NGameMenu offers the next scene in the build list as the next level.
	/// </summary>
	public static bool AutoUnlock;

	public event Action OnInitComplete;

	void Awake()
	{
		Instance = this;
	}

	public void OnSoundEnabledButton_Click()
	{
	}

	public void OnSoundDisabledButton_Click()
	{
	}

	public void OnMusicEnabledButton_Click()
	{
	}

	public void OnMusicDisabledButton_Click()
	{
	}
}
