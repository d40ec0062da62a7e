/*
 * Restarts the current scene by reloading it asynchronously.
 */
using UnityEngine;

public class replay_game : MonoBehaviour
{
	public void replay()
	{
		SafeAnalytics.ButtonClick("Replay_Button");
		Application.LoadLevelAsync(Application.loadedLevelName);
		SoundPlayer.Instance.PlayClick();
	}
}
