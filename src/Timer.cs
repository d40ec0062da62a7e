using UnityEngine;
using System;

/// <summary>
/// Counts down before running an action, as when the cat waits at an NPC or a minigame spot.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer instance;

	public float seconds = 3f;

	Action action;
	float left;

	void Awake()
	{
		instance = this;
	}

	// Calls while a countdown runs are ignored, so a spot asking every physics step starts it once.
	public void actionWithTimerCount(Action action)
	{
		if (this.action != null)
			return;
		this.action = action;
		left = seconds;
	}

	public void clearTimerAndStop()
	{
		action = null;
	}

	void Update()
	{
		if (action == null)
			return;
		left -= Time.deltaTime;
		if (left <= 0f)
		{
			Action done = action;
			action = null;
			done();
		}
	}
}
