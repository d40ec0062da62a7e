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
			// Silent outside normal play.
			if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.Normal && AS.volume != 0)
				AS.volume = 0;
			// In normal play this compares against MusicVolume but assigns SoundVolume.
			if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal && AS.volume != UserSettings.MusicVolume)
				AS.volume = UserSettings.SoundVolume;

		} else {
			// Music follows MusicVolume in normal play and is silent elsewhere.
			StartVolume = UserSettings.MusicVolume;
			AS.volume = StartVolume;
			if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.Normal && AS.volume != 0)
				AS.volume = 0;
			if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal && AS.volume != UserSettings.MusicVolume)
				AS.volume = UserSettings.MusicVolume;
		}
		
	}
}
