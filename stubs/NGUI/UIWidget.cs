// Stand-in for NGUI's UIWidget: holds colour (alpha is its a), size and aspect-ratio setting.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;

	Color mColor = new Color(1f, 1f, 1f, 1f);
	int mWidth = 100;
	int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}
}
