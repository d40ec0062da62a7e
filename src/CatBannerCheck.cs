/*
 * Holds a widget array and a coefficient that the inspector slider limits to 0–0.16.
 */
using System;
using UnityEngine;

public class CatBannerCheck : MonoBehaviour
{
	private void Start()
	{
	}

	private int offset;

	private bool baner;

	public UIWidget[] widgets;

	private bool needActive;

	[Range(0f, 0.16f)]
	public float coefficient = 0.1f;
}
