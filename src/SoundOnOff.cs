/*
 * Turns the AudioListener on or off, then shows whichever of the two buttons does the opposite.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{
	public AudioListener music;

	public GameObject sonb;

	public GameObject sofb;

	public void Sound_On()
	{
		this.music.enabled = true;
		this.sonb.SetActive(false);
		this.sofb.SetActive(true);
	}

	public void Sound_Off()
	{
		this.music.enabled = false;
		this.sonb.SetActive(true);
		this.sofb.SetActive(false);
	}
}
