// Stand-in for CN Controls' CNJoystick: its axes are the first touch's drag from where it began, over dragRadius pixels, clamped to -1..1; 0 when untouched.
using System;
using UnityEngine;

public class CNJoystick : CNAbstractController
{
	public float dragRadius = 100f;

	bool dragging;
	float startX;
	float startY;

	void Update()
	{
		if (Input.touchCount == 0)
		{
			Release();
			return;
		}
		Touch touch = Input.touches[0];
		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			Release();
			return;
		}
		if (touch.phase == TouchPhase.Began || !dragging)
		{
			dragging = true;
			startX = touch.position.x;
			startY = touch.position.y;
		}
		horizontal = Math.Clamp((touch.position.x - startX) / dragRadius, -1f, 1f);
		vertical = Math.Clamp((touch.position.y - startY) / dragRadius, -1f, 1f);
	}

	void Release()
	{
		dragging = false;
		horizontal = 0f;
		vertical = 0f;
	}
}
