using UnityEngine;

// Token: 0x0200038D RID: 909
public class replay_game : MonoBehaviour
{
	// Token: 0x06001B26 RID: 6950 RVA: 0x000D7B34 File Offset: 0x000D5D34
	public void replay()
	{
		SafeAnalytics.ButtonClick("Replay_Button");
		// Reloads the active scene asynchronously; the click sound plays while the load is still
		// running.
		Application.LoadLevelAsync(Application.loadedLevelName);
		SoundPlayer.Instance.PlayClick();
	}
}
