/*
 * Keeps the TweenScale idle from Start until Play enables and starts it; Play does nothing if no
 * tween was found.
 */
using UnityEngine;

public class playCustomTween : MonoBehaviour
{
	private void Start()
	{
		this.twScale = base.gameObject.GetComponent<TweenScale>();
		this.twScale.enabled = false;
	}

	public void Play()
	{
		if (this.twScale)
		{
			this.twScale.enabled = true;
			this.twScale.Play();
		}
	}

	private TweenScale twScale;
}
