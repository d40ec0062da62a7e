using UnityEngine;

/// <summary>
/// Loads scenes for the game's menus. AppPause and NeedPause carry a pause that happened while
/// loading into the next scene's NGameMenu.
/// </summary>
public static class CustomLevelLoader
{
	public static bool AppPause;
	public static bool NeedPause;

	public static void LoadLevel(string levelName)
	{
		// NGameMenu freezes time while loading; the new scene starts at normal speed.
		Time.timeScale = 1f;
		Application.LoadLevel(levelName);
	}

	public static void LoadLevel(int levelIndex)
	{
		Time.timeScale = 1f;
		Application.LoadLevel(levelIndex);
	}
}
