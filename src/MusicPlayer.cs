using UnityEngine;

/// <summary>
/// The background music. Volume, a level over the player's music volume, goes onto its
/// AudioSource; Pause and Resume stop and restart it.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	public static MusicPlayer Instance;

	public AudioSource source;

	float volume = 1f;

	public float Volume
	{
		get { return volume; }
		set
		{
			volume = value;
			if (source)
				source.volume = value * UserSettings.MusicVolume;
		}
	}

	void Awake()
	{
		Instance = this;
		if (source == null)
			source = GetComponent<AudioSource>();
	}

	public void Pause()
	{
		if (source)
			source.Stop();
	}

	public void Resume()
	{
		if (source && !source.isPlaying)
			source.Play();
	}
}
