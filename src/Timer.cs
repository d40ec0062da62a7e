using UnityEngine;
using System;

/// <summary>
/// Counts down before running an action, as when the cat waits at an NPC or a minigame spot.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer instance;

	void Awake()
	{
		instance = this;
	}

	public void actionWithTimerCount(Action action)
	{
	}

	public void clearTimerAndStop()
	{
	}
}
