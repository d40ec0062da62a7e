/*
 * Restores normal time and loads the Menu scene, asking it to open on cat select.
 */
using UnityEngine;

public class returntomenu : MonoBehaviour
{
	public void ReturnClick()
	{
		Time.timeScale = 1f;
		SafeAnalytics.ButtonClick("Return_menu_Button");
		menucontrol.NextLevel = menucontrol.next_menu.selectCats;
		Application.LoadLevel("Menu");
		SoundPlayer.Instance.PlayClick();
	}
}
