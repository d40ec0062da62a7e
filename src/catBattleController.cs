/*
 * Runs the UI lifecycle of a cat battle minigame. StartBattle shows the battle objects and locks
 * the cursor. Win or Lose shows the matching result panel and records the outcome in loosed, and
 * Restart and ReturnToGame both branch on that flag. isRestart keeps a replayed win from granting
 * the reward again.
 */
using UnityEngine;

public class catBattleController : MonoBehaviour {
	/// <summary>
	/// Only the first instance to run Awake sets this; later instances leave it unchanged.
	/// </summary>
	public static catBattleController instance;

	private bool isRestart;
	private bool loosed;

	public GameObject battleGameobject;
	public GameObject catBattleNGUI;
	public GameObject catBattleUI;
	public GameObject WinPanel;
	public GameObject LosePanel;
	public GameObject startCatBattleArea;

	public GameObject CarCamera;

	[HideInInspector]
	public int currentEnemy;

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
	}

	void Start () {
		HideUI();
		isRestart = false;
		loosed = false;
	}

	/// <summary>
	/// Passing true hides the battle object and both UI roots, and false shows them.
	/// </summary>
	private void DisableAll(bool disable = true)
	{
		battleGameobject.SetActive (!disable);
		catBattleNGUI.SetActive (!disable);
		catBattleUI.SetActive (!disable);
	}

	private void HideUI()
	{
		DisableAll (true);

		WinPanel.SetActive (false);
		LosePanel.SetActive (false);
	}

	public void StartBattle()
	{
		interfaceController.getInstance ().ShowMainNoAdsButton (false);

		HideUI ();

		// HideUI first clears any result panels, then the battle objects are turned back on.
		DisableAll (false);

		MainCatScript.instance.Init ();

		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
	}
		
	public void Restart()
	{
		HideUI ();

		// After a win, a restart replays the battle through a fade; after a loss, it goes back to
		// the minigame menu.
		if (!loosed) {

			isRestart = true;
			
			minigameController.instance.ActionWithFading (StartBattle);
		} else {

			minigameController.instance.ShowMinigameMenu();
		}
	}

	public void ReturnToGame()
	{
		isRestart = false;

		if (!loosed) {

			EnemyCat.instance.UnlockNextCat();
		}

		HideUI ();
		minigameController.instance.ActionWithFading (HideUI);

		minigameController.instance.ActionWithFading (minigameController.instance.Exit);
	}

	public void Win()
	{
		if (CarCamera) {

			CarCamera.SetActive (true);
		}

		loosed = false;

		AnalytiAll.EventManager.LogEvent ("Cat battle Win");

		HideUI ();
		catBattleUI.SetActive (true);
		WinPanel.SetActive (true);
		LosePanel.SetActive (false);

		interfaceController.getInstance ().ShowMainNoAdsButton (true);
		interfaceController.getInstance ().ShowCoinPanel (false);

		if (!isRestart)
			minigameController.instance.getReward ();

		// Once the stored CatNumber reaches 6, the area that starts battles is turned off.
		if (PlayerPrefs.GetInt ("CatNumber", 0) >= 6) {

			startCatBattleArea.SetActive (false);
		}
	}

	public void Lose()
	{
		if (CarCamera) {

			CarCamera.SetActive (true);
		}

		loosed = true;

		AnalytiAll.EventManager.LogEvent ("Cat battle Lose");
		AMEvents.Ad.Interstitial.Show ();


		HideUI ();
		catBattleUI.SetActive (true);
		LosePanel.SetActive (true);
		WinPanel.SetActive (false);

		interfaceController.getInstance ().ShowCoinPanel (false);
		interfaceController.getInstance ().ShowMainNoAdsButton (true);
	}


}
