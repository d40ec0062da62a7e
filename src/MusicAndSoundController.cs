using UnityEngine;

// Token: 0x02000354 RID: 852
public class MusicAndSoundController : MonoBehaviour
{
	// Token: 0x0400A479 RID: 42105
	private Settings settings;

	// Token: 0x0400A47A RID: 42106
	public UISlider barSound;

	// Token: 0x0400A47B RID: 42107
	public UISlider barMusic;

	// Token: 0x0400A47C RID: 42108
	public GameObject soundOnBtn;

	// Token: 0x0400A47D RID: 42109
	public GameObject soundOffBtn;

	// Token: 0x0400A47E RID: 42110
	public GameObject musicOnBtn;

	// Token: 0x0400A47F RID: 42111
	public GameObject musicOffBtn;

	// Token: 0x06001A4C RID: 6732 RVA: 0x000D3288 File Offset: 0x000D1488
	private void Awake()
	{
		// Subscribed in Awake so the handler is in place before NMenu raises its init event.
		NMenu.Instance.OnInitComplete += this.HandleOnInitComplete;
	}

	// Token: 0x06001A4D RID: 6733 RVA: 0x000D32A0 File Offset: 0x000D14A0
	private void Start()
	{
		menucontrol menu = base.gameObject.GetComponent<menucontrol>();
		// Throws if no window is named Settings or it has no Settings component.
		this.settings = menu.FindWindowByName("Settings").GetComponent<Settings>();
		this.barMusic = this.settings.barMusic;
		this.barSound = this.settings.barSound;
	}

	// Token: 0x06001A4E RID: 6734 RVA: 0x000D32F0 File Offset: 0x000D14F0
	private void Update()
	{
		// Button states are rebuilt every frame from UserSettings, so any change made elsewhere
		// shows up on the next frame.
		this.barSound.ForceUpdate();
		// Enabled music shows the off button, so the visible button is always the action that
		// toggles the state.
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

	// Token: 0x06001A50 RID: 6736 RVA: 0x000D3384 File Offset: 0x000D1584
	private void HandleOnInitComplete()
	{
		// Unity's bool operator is false for a destroyed object; the event can still fire after
		// this component is gone.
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

	// Token: 0x06001A51 RID: 6737 RVA: 0x00011392 File Offset: 0x0000F592
	public void Sound_On()
	{
		// The button that turns sound on calls the handler named for disabled sound, since the
		// button is only shown while sound is off.
		NMenu.Instance.OnSoundDisabledButton_Click();
		this.soundOnBtn.SetActive(false);
		this.soundOffBtn.SetActive(true);
	}

	// Token: 0x06001A52 RID: 6738 RVA: 0x00005692 File Offset: 0x00003892
	private void Sound_On_Button()
	{
		this.soundOnBtn.SetActive(false);
		this.soundOffBtn.SetActive(true);
	}

	// Token: 0x06001A53 RID: 6739 RVA: 0x000113B8 File Offset: 0x0000F5B8
	public void Music_On()
	{
		NMenu.Instance.OnMusicDisabledButton_Click();
	}

	// Token: 0x06001A54 RID: 6740 RVA: 0x000113C4 File Offset: 0x0000F5C4
	public void Sound_Off()
	{
		NMenu.Instance.OnSoundEnabledButton_Click();
		this.soundOnBtn.SetActive(true);
		this.soundOffBtn.SetActive(false);
	}

	// Token: 0x06001A55 RID: 6741 RVA: 0x000113E5 File Offset: 0x0000F5E5
	public void Music_Off()
	{
		NMenu.Instance.OnMusicEnabledButton_Click();
	}
}
