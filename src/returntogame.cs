/*
 * Resumes play from the pause menu, through its button or the Escape key, by way of NGameMenu and
 * interfaceController.
 */
using UnityEngine;

public class returntogame : MonoBehaviour
{
	public GameObject menu_pause;

	public GameObject menu_game;

	public GameObject js;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.ReturnClick();
		}
	}

	public void ReturnClick()
	{
		NGameMenu.Instance.OnPlayBackButton_Click();
		SoundPlayer.Instance.PlayClick();
		interfaceController.getInstance().BackToGame();
	}
}
