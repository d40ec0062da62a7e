// Stand-in for NGUI's UIPanel: holds its alpha and its size (the screen's until set).
using System;
using UnityEngine;

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	float mWidth;
	float mHeight;
	bool mWidthSet;
	bool mHeightSet;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Math.Clamp(value, 0f, 1f); }
	}

	public float width
	{
		get { return mWidthSet ? mWidth : Screen.width; }
		set { mWidth = value; mWidthSet = true; }
	}

	public float height
	{
		get { return mHeightSet ? mHeight : Screen.height; }
		set { mHeight = value; mHeightSet = true; }
	}
}
