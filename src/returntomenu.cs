using UnityEngine;

// Token: 0x0200038F RID: 911
public class returntomenu : MonoBehaviour
{
	// Token: 0x06001B2B RID: 6955 RVA: 0x0001219A File Offset: 0x0001039A
	public void ReturnClick()
	{
		// Resets the time scale first, since a pause can leave it at 0 and it carries over into
		// the next scene.
		Time.timeScale = 1f;
		SafeAnalytics.ButtonClick("Return_menu_Button");
		// The menu scene reads this to open the cat selection screen.
		menucontrol.NextLevel = menucontrol.next_menu.selectCats;
		Application.LoadLevel("Menu");
		SoundPlayer.Instance.PlayClick();
	}
}
