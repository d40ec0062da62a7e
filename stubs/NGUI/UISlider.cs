// Stand-in for NGUI's UISlider: holds a value within 0..1.
using System;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0f, 1f); }
	}

	// NGUI redraws the thumb and fill here; nothing is drawn in this stand-in.
	public void ForceUpdate()
	{
	}
}
