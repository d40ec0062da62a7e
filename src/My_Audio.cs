using UnityEngine;

/// <summary>
/// Sets this source's volume every frame from settings and menu state.
/// </summary>
public class My_Audio : MonoBehaviour {
	AudioSource AS;
	float StartVolume;
	public bool isMusic;
	// Use this for initialization
	void Start () {
		AS = GetComponent<AudioSource> ();		
		AS.volume = UserSettings.SoundVolume;
		StartVolume = AS.volume;	
	}


	void Update () {

		if (!isMusic) {
			StartVolume = UserSettings.SoundVolume;
			AS.volume = StartVolume;
			// Silent outside the main menu.
			if (NGameMenu.Instance.State != NGameMenu.States.MainMenu && AS.volume != 0)
				AS.volume = 0;
			// In the main menu this compares against MusicVolume but assigns SoundVolume.
			if (NGameMenu.Instance.State == NGameMenu.States.MainMenu && AS.volume != UserSettings.MusicVolume)
				AS.volume = UserSettings.SoundVolume;

		} else {
			// Music follows MusicVolume in the main menu and is silent elsewhere.
			StartVolume = UserSettings.MusicVolume;
			AS.volume = StartVolume;
			if (NGameMenu.Instance.State != NGameMenu.States.MainMenu && AS.volume != 0)
				AS.volume = 0;
			if (NGameMenu.Instance.State == NGameMenu.States.MainMenu && AS.volume != UserSettings.MusicVolume)
				AS.volume = UserSettings.MusicVolume;
		}
		
	}
}
