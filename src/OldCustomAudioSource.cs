/*
 * Keeps this object's AudioSource enabled and at the volume UserSettings holds for music or sound,
 * per sourseType. OnEnable applies the current values and subscribes to the UserSettings change
 * events; OnDisable unsubscribes, so the handlers are attached only while the component is
 * enabled.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class OldCustomAudioSource : MonoBehaviour {
	
	public enum audioSourseType{
		music, sound
	};
	
	AudioSource source;
	public audioSourseType sourseType;

	void OnEnable(){
		source = GetComponent<AudioSource>() ;
		// Without an AudioSource the component removes itself instead of subscribing.
		if (source){
			if (sourseType == audioSourseType.music)
				source.enabled = UserSettings.MusicEnabled;
			else
				source.enabled = UserSettings.SoundEnabled;
			if (sourseType == audioSourseType.music)
				source.volume = UserSettings.MusicVolume;
			else
				source.volume = UserSettings.SoundVolume;
			Subscribe();
		}
		else
			Destroy(this);
	}

	void OnDisable() {
		Unsubscribe ();
	}

	void Subscribe()
	{
		UserSettings.SoundVolumeChanged += HandleSoundVolumeChanged;
		// Both volume events share one handler, which reads the value for sourseType, so a change
		// to the other kind only reapplies the same value.
		UserSettings.MusicVolumeChanged += HandleSoundVolumeChanged;
		UserSettings.SoundChanged += HandleSoundChanged;
		UserSettings.MusicChanged += HandleSoundChanged;
	}

	void HandleSoundVolumeChanged()
	{
		if (sourseType == audioSourseType.music)
			source.volume = UserSettings.MusicVolume;
		else
			source.volume = UserSettings.SoundVolume;
	}

	void Unsubscribe()
	{
		UserSettings.SoundVolumeChanged -= HandleSoundVolumeChanged;
		UserSettings.MusicVolumeChanged -= HandleSoundVolumeChanged;
		UserSettings.SoundChanged -= HandleSoundChanged;
		UserSettings.MusicChanged -= HandleSoundChanged;
	}

	void HandleSoundChanged()
	{
		if (sourseType == audioSourseType.music)
			source.enabled = UserSettings.MusicEnabled;
		else
			source.enabled = UserSettings.SoundEnabled;
	}
}
