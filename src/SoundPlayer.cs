using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sound effects by name through its AudioSource, while sound is on, at the
/// sound volume.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;

	public AudioSource source;
	public string clickSound = "click";

	/// <summary>
	/// The name of the last sound played.
	/// </summary>
	public string lastPlayed;

	// The game ships no sound files here, so each name gets a blank clip of that name.
	Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	void Awake()
	{
		Instance = this;
		if (source == null)
			source = GetComponent<AudioSource>();
	}

	public void Play(string soundName)
	{
		Play(soundName, 1f);
	}

	public void Play(string soundName, float volume)
	{
		if (!UserSettings.SoundEnabled || source == null)
			return;
		AudioClip clip;
		if (!clips.TryGetValue(soundName, out clip))
		{
			clip = AudioClip.Create(soundName, 1, 1, 44100, false);
			clips[soundName] = clip;
		}
		source.clip = clip;
		source.volume = UserSettings.SoundVolume * volume;
		source.Play();
		lastPlayed = soundName;
	}

	public void PlayClick()
	{
		Play(clickSound);
	}
}
