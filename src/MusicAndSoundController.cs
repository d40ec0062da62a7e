/*
 * Keeps the sound and music toggle buttons and the volume sliders in step with UserSettings. Awake
 * subscribes to NMenu's init event. Start replaces both sliders with the ones on the Settings
 * window, found through the menucontrol on this GameObject. When init completes, the sliders take
 * the stored volumes. Update mirrors both enabled flags onto the button pairs every frame.
 */
using UnityEngine;

public class MusicAndSoundController : MonoBehaviour
{
	private Settings settings;

	public UISlider barSound;

	public UISlider barMusic;

	public GameObject soundOnBtn;

	public GameObject soundOffBtn;

	public GameObject musicOnBtn;

	public GameObject musicOffBtn;

	private void Awake()
	{
		NMenu.Instance.OnInitComplete += this.HandleOnInitComplete;
	}

	private void Start()
	{
		menucontrol menu = base.gameObject.GetComponent<menucontrol>();
		// Needs a window named Settings in menucontrol's list; FindWindowByName returns null
		// otherwise and this line throws.
		this.settings = menu.FindWindowByName("Settings").GetComponent<Settings>();
		this.barMusic = this.settings.barMusic;
		this.barSound = this.settings.barSound;
	}

	private void Update()
	{
		this.barSound.ForceUpdate();
		// An enabled flag hides its on button and shows its off button; the music pair is set only
		// here.
		if (UserSettings.MusicEnabled)
		{
			this.musicOnBtn.SetActive(false);
			this.musicOffBtn.SetActive(true);
		}
		else
		{
			this.musicOnBtn.SetActive(true);
			this.musicOffBtn.SetActive(false);
		}
		if (UserSettings.SoundEnabled)
		{
			this.soundOnBtn.SetActive(false);
			this.soundOffBtn.SetActive(true);
			return;
		}
		this.soundOnBtn.SetActive(true);
		this.soundOffBtn.SetActive(false);
	}

	private void HandleOnInitComplete()
	{
		// The handler stays subscribed, so this Unity null check skips the work once the component
		// is destroyed.
		if (this)
		{
			this.barSound.value = UserSettings.SoundVolume;
			this.barMusic.value = UserSettings.MusicVolume;
			if (UserSettings.SoundEnabled)
			{
				this.soundOnBtn.SetActive(false);
				this.soundOffBtn.SetActive(true);
				return;
			}
			this.soundOnBtn.SetActive(true);
			this.soundOffBtn.SetActive(false);
		}
	}

	public void Sound_On()
	{
		NMenu.Instance.OnSoundDisabledButton_Click();
		this.soundOnBtn.SetActive(false);
		this.soundOffBtn.SetActive(true);
	}

	private void Sound_On_Button()
	{
		this.soundOnBtn.SetActive(false);
		this.soundOffBtn.SetActive(true);
	}

	public void Music_On()
	{
		NMenu.Instance.OnMusicDisabledButton_Click();
	}

	public void Sound_Off()
	{
		NMenu.Instance.OnSoundEnabledButton_Click();
		this.soundOnBtn.SetActive(true);
		this.soundOffBtn.SetActive(false);
	}

	public void Music_Off()
	{
		NMenu.Instance.OnMusicEnabledButton_Click();
	}
}
