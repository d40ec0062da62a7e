using UnityEngine;

// Token: 0x0200038E RID: 910
public class returntogame : MonoBehaviour
{
	// Token: 0x0400A50A RID: 42250
	public GameObject menu_pause;

	// Token: 0x0400A50B RID: 42251
	public GameObject menu_game;

	// Token: 0x0400A50C RID: 42252
	public GameObject js;

	// Token: 0x06001B28 RID: 6952 RVA: 0x00012160 File Offset: 0x00010360
	private void Update()
	{
		// Escape works like the return button while this object is active.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.ReturnClick();
		}
	}

	// Token: 0x06001B29 RID: 6953 RVA: 0x00012176 File Offset: 0x00010376
	public void ReturnClick()
	{
		// Notifies the game menu first, then plays the sound and switches the interface back to
		// gameplay.
		NGameMenu.Instance.OnPlayBackButton_Click();
		SoundPlayer.Instance.PlayClick();
		interfaceController.getInstance().BackToGame();
	}
}
