using UnityEngine;
using System;

/// <summary>
/// Counts down before running an action, as when the cat waits at an NPC or a minigame spot.
/// The seconds left show on label; calls while counting are ignored.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer instance;

	public UILabel label;
	public float seconds = 3f;

	Action action;
	float left;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (action == null)
			return;
		left -= Time.deltaTime;
		if (left > 0f)
		{
			label.text = Mathf.CeilToInt(left).ToString();
			return;
		}
		Action run = action;
		clearTimerAndStop();
		run();
	}

	public void actionWithTimerCount(Action action)
	{
		if (this.action != null)
			return;
		this.action = action;
		left = seconds;
		label.text = Mathf.CeilToInt(left).ToString();
		label.gameObject.SetActive(true);
	}

	public void clearTimerAndStop()
	{
		action = null;
		label.gameObject.SetActive(false);
	}
}
