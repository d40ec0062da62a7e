using UnityEngine;

/// <summary>
/// The settings window's volume sliders.
/// </summary>
public class Settings : MonoBehaviour
{
	public UISlider barMusic;
	public UISlider barSound;
}
