/*
 * Each frame sets the volume of every AudioSource on this object to the UserSettings music or
 * sound volume, chosen by sourseType.
 */
using UnityEngine;

public class audioplayer : MonoBehaviour {

	private AudioSource[] sourse;
	public enum audioSourseType{music, sound};
	public audioSourseType sourseType;

	void Start () {
		sourse = GetComponents<AudioSource>();

	}
	

	void Update () {
		if(sourseType==audioSourseType.music)
		{
			foreach(AudioSource item in sourse)
			{item.volume = UserSettings.MusicVolume;}

		}
		else
		{
			foreach(AudioSource item in sourse)
			{item.volume = UserSettings.SoundVolume;}

		}
	
	}
}
