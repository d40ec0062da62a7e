using UnityEngine;

// Token: 0x02000390 RID: 912
public class SoundOnOff : MonoBehaviour
{
	// Token: 0x0400A50D RID: 42253
	public AudioListener music;

	// Token: 0x0400A50E RID: 42254
	public GameObject sonb;

	// Token: 0x0400A50F RID: 42255
	public GameObject sofb;

	// Token: 0x06001B2D RID: 6957 RVA: 0x000121D5 File Offset: 0x000103D5
	public void Sound_On()
	{
		// Switching the AudioListener mutes or unmutes all audio, not only music.
		this.music.enabled = true;
		this.sonb.SetActive(false);
		this.sofb.SetActive(true);
	}

	// Token: 0x06001B2E RID: 6958 RVA: 0x000121FC File Offset: 0x000103FC
	public void Sound_Off()
	{
		this.music.enabled = false;
		this.sonb.SetActive(true);
		this.sofb.SetActive(false);
	}
}
