// Stand-in for NGUI's UITweener: while enabled, carries its factor from 0 to 1 over `duration` seconds, applies the sampled value each frame, and switches itself off at the end (plays once).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float mFactor;

	public void Play()
	{
		PlayForward();
	}

	public void PlayForward()
	{
		enabled = true;
	}

	// Puts the factor back to the start and applies the `from` value.
	public void ResetToBeginning()
	{
		mFactor = 0f;
		OnUpdate(0f);
	}

	void Update()
	{
		mFactor = duration > 0f ? mFactor + Time.deltaTime / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
			return;
		}
		OnUpdate(mFactor);
	}

	// Applies the value at `factor` (0 = from, 1 = to) to the target.
	protected abstract void OnUpdate(float factor);
}
