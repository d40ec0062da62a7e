using System;
using UnityEngine;

// Token: 0x02000387 RID: 903
public class next_level_tutor : MonoBehaviour
{
	// Token: 0x06001B15 RID: 6933 RVA: 0x000D75B8 File Offset: 0x000D57B8
	public void next()
	{
		SafeAnalytics.ButtonClick("To_Main_Menu_Button");
		SoundPlayer.Instance.PlayClick();
		menucontrol.NextLevel = menucontrol.next_menu.nothing;
		CustomLevelLoader.LoadLevel("menu");
	}

	// Token: 0x06001B16 RID: 6934 RVA: 0x000D75E0 File Offset: 0x000D57E0
	public void next_Level()
	{
		SafeAnalytics.ButtonClick("To_Select_Level_Menu_Button");
		// Caps the unlocked level count at 3; at 3 or above a completion unlocks nothing more.
		if (PlayerPrefs.GetInt("opened_level", 1) < 3)
		{
			PlayerPrefs.SetInt("opened_level", PlayerPrefs.GetInt("opened_level", 1) + 1);
		}
		Debug.LogError("UNLOCKING " + PlayerPrefs.GetInt("opened_level", 1));
		OnLevelCompleted();
		// Restores normal time before loading the menu, because the scene may have been paused at
		// scale 0.
		Time.timeScale = 1f;
		SoundPlayer.Instance.PlayClick();
		// Tells the menu scene which screen to open after loading.
		menucontrol.NextLevel = menucontrol.next_menu.selectLevel;
		CustomLevelLoader.LoadLevel("menu");
	}

	// Token: 0x06001B17 RID: 6935 RVA: 0x000D7670 File Offset: 0x000D5870
	public void continueGame()
	{
		Time.timeScale = 1f;
		// Shows menu child 1 and hides child 3; the indices depend on the child order of the menu
		// object.
		gamecontroller.Instance.menu.transform.GetChild(1).gameObject.SetActive(true);
		gamecontroller.Instance.menu.transform.GetChild(3).gameObject.SetActive(false);
		gamecontroller.Instance.ShowTimerPanel(false);
		AllMissions.isMissionActiveNow = false;
		NGameMenu.Instance.OnPlayBackButton_Click();
	}

	// Token: 0x06001B18 RID: 6936 RVA: 0x0001207D File Offset: 0x0001027D
	public void realNextLevel()
	{
		SoundPlayer.Instance.PlayClick();
		NGameMenu.Instance.OnNextLevelButton_Click();
	}

	// Token: 0x0400A507 RID: 42247
	public static Action OnLevelCompleted = delegate()
	{
	};
}
