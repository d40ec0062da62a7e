// Stand-in for CN Controls' CNAbstractController: an on-screen control read through GetAxis("Horizontal"/"Vertical").
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	// Current axis values, each within -1..1.
	protected float horizontal;
	protected float vertical;

	public float GetAxis(string axisName)
	{
		if (axisName == "Horizontal")
			return horizontal;
		if (axisName == "Vertical")
			return vertical;
		throw new ArgumentException("Axis " + axisName + " is not set up on " + name);
	}
}
