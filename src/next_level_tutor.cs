/*
 * Button handlers for the level-end and pause screens. The two menu loaders set
 * menucontrol.NextLevel first, and the menu's Start reads it to choose the screen it opens on.
 */
using System;
using UnityEngine;

public class next_level_tutor : MonoBehaviour
{
	public void next()
	{
		SafeAnalytics.ButtonClick("To_Main_Menu_Button");
		SoundPlayer.Instance.PlayClick();
		menucontrol.NextLevel = menucontrol.next_menu.nothing;
		CustomLevelLoader.LoadLevel("menu");
	}

	public void next_Level()
	{
		SafeAnalytics.ButtonClick("To_Select_Level_Menu_Button");
		// Unlocks one more level, capped at 3: 1 becomes 2, 2 becomes 3, and 3 stays 3.
		if (PlayerPrefs.GetInt("opened_level", 1) < 3)
		{
			PlayerPrefs.SetInt("opened_level", PlayerPrefs.GetInt("opened_level", 1) + 1);
		}
		Debug.LogError("UNLOCKING " + PlayerPrefs.GetInt("opened_level", 1));
		OnLevelCompleted();
		Time.timeScale = 1f;
		SoundPlayer.Instance.PlayClick();
		menucontrol.NextLevel = menucontrol.next_menu.selectLevel;
		CustomLevelLoader.LoadLevel("menu");
	}

	public void continueGame()
	{
		Time.timeScale = 1f;
		// Depends on the child order of the game menu: child 1 is shown and child 3 is hidden.
		gamecontroller.Instance.menu.transform.GetChild(1).gameObject.SetActive(true);
		gamecontroller.Instance.menu.transform.GetChild(3).gameObject.SetActive(false);
		gamecontroller.Instance.ShowTimerPanel(false);
		AllMissions.isMissionActiveNow = false;
		NGameMenu.Instance.OnPlayBackButton_Click();
	}

	public void realNextLevel()
	{
		SoundPlayer.Instance.PlayClick();
		NGameMenu.Instance.OnNextLevelButton_Click();
	}

	/// <summary>
	/// Starts as an empty delegate, so calling it with no subscribers does not throw.
	/// </summary>
	public static Action OnLevelCompleted = delegate()
	{
	};
}
