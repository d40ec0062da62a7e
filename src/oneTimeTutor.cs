using UnityEngine;

// Token: 0x0200036E RID: 878
public class oneTimeTutor : MonoBehaviour
{
	// Token: 0x0400A4BC RID: 42172
	public string key;

	// Token: 0x0400A4BD RID: 42173
	public KeyCode keyKode;

	// Token: 0x0400A4BE RID: 42174
	private int timeShow = 5;

	private float shown;

	// Token: 0x06001AA2 RID: 6818 RVA: 0x00011878 File Offset: 0x0000FA78
	private void Start()
	{
		// Each hint shows once per player: one already seen is hidden at once.
		if (PlayerPrefs.GetInt(this.key, 0) == 1)
		{
			base.gameObject.SetActive(false);
			return;
		}
		Prefs.Save(this.key, 1);
	}

	// Token: 0x06001AA3 RID: 6819 RVA: 0x00002CD3 File Offset: 0x00000ED3
	private void Update()
	{
		// Shows for timeShow seconds, or until its key is pressed.
		this.shown += Time.deltaTime;
		if (this.shown >= (float)this.timeShow || Input.GetKeyDown(this.keyKode))
		{
			base.gameObject.SetActive(false);
		}
	}
}
