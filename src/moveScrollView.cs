using UnityEngine;

// Token: 0x020004B2 RID: 1202
public class moveScrollView : MonoBehaviour
{
	// Token: 0x06001F85 RID: 8069 RVA: 0x000E71D8 File Offset: 0x000E53D8
	private void Start()
	{
		// Instance is set in Start, so it is null for any caller that runs before this Start.
		moveScrollView.Instance = this;
		this.scrollView = base.gameObject.GetComponent<UIScrollView>();
	}

	// Token: 0x06001F86 RID: 8070 RVA: 0x00012C10 File Offset: 0x00010E10
	public void moveUp()
	{
		// A negative y moves the content down, which scrolls the view up by speed.
		this.scrollView.MoveRelative(new Vector3(0f, -this.speed, 0f));
		// After every step the content is clamped back inside the panel bounds, so repeated clicks
		// cannot push it past the ends.
		this.scrollView.RestrictWithinBounds(true);
	}

	// Token: 0x06001F87 RID: 8071 RVA: 0x00012C3C File Offset: 0x00010E3C
	public void moveDown()
	{
		this.scrollView.MoveRelative(new Vector3(0f, this.speed, 0f));
		this.scrollView.RestrictWithinBounds(true);
	}

	// Token: 0x0400B243 RID: 45635
	public static moveScrollView Instance;

	// Token: 0x0400B244 RID: 45636
	private UIScrollView scrollView;

	// Token: 0x0400B245 RID: 45637
	public float speed;
}
