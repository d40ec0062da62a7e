using UnityEngine;

// Token: 0x02000352 RID: 850
public class money : MonoBehaviour
{
	// Token: 0x0400A477 RID: 42103
	public UILabel m;

	// Token: 0x06001A49 RID: 6729 RVA: 0x000D3250 File Offset: 0x000D1450
	private void Update()
	{
		// Rewritten every frame, so the label follows the fish count without any events.
		this.m.text = "x " + gamecontroller.Instance.fishes_count;
	}
}
