// Stand-in for LeanTween's LTDescr: one running tween, with its chained setters (delay, repeat, completion callback).
using System;
using UnityEngine;

public class LTDescr
{
	internal GameObject gameObject;
	internal float time;
	internal float delay;
	// Runs to play in all; -1 plays for ever.
	internal int repeat = 1;
	internal Action onComplete;
	// Called once, when the first run starts (after the delay): captures the start state.
	internal Action onStart;
	// Applies the tween at ratio 0..1 of the current run.
	internal Action<float> onApply;

	float passed;
	bool started;
	int runsDone;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setRepeat(int repeat)
	{
		this.repeat = repeat;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	// Advances by dt seconds; true when the tween has ended (or its object is gone).
	internal bool Advance(float dt)
	{
		if (gameObject == null)
			return true;
		if (delay > 0f)
		{
			delay -= dt;
			if (delay > 0f)
				return false;
			dt = -delay;
			delay = 0f;
		}
		if (!started)
		{
			started = true;
			if (onStart != null)
				onStart();
		}
		passed += dt;
		if (time > 0f && passed < time)
		{
			onApply(passed / time);
			return false;
		}
		// A run ends: the next run starts again from the beginning.
		onApply(1f);
		runsDone++;
		if (repeat >= 0 && runsDone >= repeat)
			return true;
		passed = time > 0f ? passed - time : 0f;
		onApply(0f);
		return false;
	}
}
