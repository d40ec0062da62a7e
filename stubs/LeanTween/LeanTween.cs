// Stand-in for LeanTween: value, move and rotateAround tweens, run over the engine's frames by a hidden "~LeanTween" object.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject runner;

	// Calls callOnUpdate each frame with a value going from `from` to `to` over `time` seconds.
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		LTDescr d = Add(gameObject, time);
		d.onApply = ratio => callOnUpdate(from + (to - from) * ratio);
		return d;
	}

	// Moves the object's world position from where it is when the tween starts to `to`.
	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr d = Add(gameObject, time);
		Vector3 start = Vector3.zero;
		d.onStart = () => start = gameObject.transform.position;
		d.onApply = ratio => gameObject.transform.position = Vector3.Lerp(start, to, ratio);
		return d;
	}

	// Turns the object about its own position, around `axis` (in its own space), by `add` degrees.
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		LTDescr d = Add(gameObject, time);
		float turned = 0f;
		d.onApply = ratio =>
		{
			float angle = add * ratio;
			gameObject.transform.Rotate(axis, angle - turned);
			turned = angle;
		};
		return d;
	}

	static LTDescr Add(GameObject gameObject, float time)
	{
		if (runner == null)
		{
			runner = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(runner);
			runner.AddComponent<LeanTweenRunner>();
		}
		LTDescr d = new LTDescr();
		d.gameObject = gameObject;
		d.time = time;
		tweens.Add(d);
		return d;
	}

	// Advances every live tween; tweens added meanwhile (by a completion callback) start next frame.
	internal static void Step(float dt)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!d.Advance(dt))
				continue;
			tweens.Remove(d);
			if (d.gameObject != null && d.onComplete != null)
				d.onComplete();
		}
	}
}

// The hidden runner's component: each frame advances LeanTween's tweens by Time.deltaTime.
internal class LeanTweenRunner : MonoBehaviour
{
	void Update()
	{
		LeanTween.Step(Time.deltaTime);
	}
}
