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

	// Token: 0x06001AA2 RID: 6818 RVA: 0x00011878 File Offset: 0x0000FA78
	private void Start()
	{
	}

	// Token: 0x06001AA3 RID: 6819 RVA: 0x00002CD3 File Offset: 0x00000ED3
	private void Update()
	{
		// Hides itself on the first frame after activation, so it is only visible for that one
		// frame.
		base.gameObject.SetActive(false);
	}
}
