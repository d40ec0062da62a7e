using UnityEngine;

// Token: 0x0200038C RID: 908
public class playCustomTween : MonoBehaviour
{
	// Token: 0x06001B23 RID: 6947 RVA: 0x000D7B00 File Offset: 0x000D5D00
	private void Start()
	{
		// Needs a TweenScale on the same object; it is disabled at start so nothing plays until
		// Play is called.
		this.twScale = base.gameObject.GetComponent<TweenScale>();
		this.twScale.enabled = false;
	}

	// Token: 0x06001B24 RID: 6948 RVA: 0x0001212F File Offset: 0x0001032F
	public void Play()
	{
		// Checked because the tween may be missing or Play may run before Start has set it.
		if (this.twScale)
		{
			this.twScale.enabled = true;
			this.twScale.Play();
		}
	}

	// Token: 0x0400A509 RID: 42249
	private TweenScale twScale;
}
