/*
 * Shows the fish count from gamecontroller as "x N", refreshed every frame.
 */
using UnityEngine;

public class money : MonoBehaviour
{
	public UILabel m;

	private void Update()
	{
		this.m.text = "x " + gamecontroller.Instance.fishes_count;
	}
}
