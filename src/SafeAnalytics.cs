using UnityEngine;

/// <summary>
/// The game's analytics calls, each handed to the analytics SDK as one plain event name.
/// </summary>
public static class SafeAnalytics
{
	public static void LogEvent(string eventName)
	{
		AnalytiAll.EventManager.LogEvent(eventName);
	}

	public static void ButtonClick(string buttonName)
	{
		AnalytiAll.EventManager.LogEvent("Button click " + buttonName);
	}

	public static void LevelWin(string levelName, string mode)
	{
		AnalytiAll.EventManager.LogEvent("Level win " + levelName + " " + mode);
	}

	public static void GameOver(string mode)
	{
		AnalytiAll.EventManager.LogEvent("Game over " + mode);
	}
}
