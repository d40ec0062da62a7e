using UnityEngine;

/// <summary>
/// The settings window's volume sliders. Moving one changes its volume in UserSettings.
/// </summary>
public class Settings : MonoBehaviour
{
	public UISlider barMusic;
	public UISlider barSound;

	// Read every frame while the window is open; UserSettings ignores an unchanged value.
	void Update()
	{
		UserSettings.MusicVolume = barMusic.value;
		UserSettings.SoundVolume = barSound.value;
	}
}
