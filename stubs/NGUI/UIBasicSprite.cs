// Stand-in for NGUI's UIBasicSprite: a widget with a fill amount kept within 0..1.
using System;

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Math.Clamp(value, 0f, 1f); }
	}
}
