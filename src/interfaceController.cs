using UnityEngine;

/// <summary>
/// The in-game HUD.
/// </summary>
public class interfaceController : MonoBehaviour
{
	static interfaceController instance;

	public GameObject missionsGrid;
	public GameObject coinPanel;
	public GameObject shop;
	public UILabel timeLabel;

	// The action buttons a mission may need.
	public GameObject cheeseButton;
	public GameObject peeButton;
	public GameObject scratchButton;
	public GameObject whistleButton;

	public static interfaceController getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	// The mission's clock, as gamecontroller writes it.
	void Update()
	{
		if (AllMissions.isMissionActiveNow)
			timeLabel.text = gamecontroller.Instance.timeStr;
	}

	// Toggles between play and the pause; the win, loss and loading screens stay as they are.
	public void PauseClick()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause)
			NGameMenu.Instance.OnPlayBackButton_Click();
		else if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal)
			NGameMenu.Instance.OnPauseButton_Click();
	}

	public void BackToGame()
	{
		// NGameMenu's resume has already brought back the play controls and the time scale.
	}

	public void ShowCoinPanel(bool show)
	{
		coinPanel.SetActive(show);
	}

	public void ShowMainNoAdsButton(bool show)
	{
		// The HUD's no-ads button is its check_ads part, which hides it once no-ads is bought.
		foreach (check_ads noAds in GetComponentsInChildren<check_ads>(true))
			noAds.gameObject.SetActive(show);
	}

	public void ShowShop()
	{
		shop.SetActive(true);
	}

	/// <summary>
	/// Shows the buttons the current mission needs: cheese for its mice, pee for the slippers,
	/// scratch for the sofas, the whistle when it may be used. A scene without a button skips it.
	/// </summary>
	public void CheckButtons()
	{
		MissionsInLevels mission = gamecontroller.Instance.currentMission;
		if (cheeseButton)
			cheeseButton.SetActive(mission.UseCheese > 0);
		if (peeButton)
			peeButton.SetActive(mission.PipiInTapki > 0);
		if (scratchButton)
			scratchButton.SetActive(mission.PodranoDivanov > 0);
		if (whistleButton)
			whistleButton.SetActive(mission.UseWistle > 0);
	}

	/// <summary>
	/// Switches the HUD to the mission: its checklist shows (EndGame hides it again).
	/// </summary>
	public void GoToMissions()
	{
		missionsGrid.SetActive(true);
	}

	public void Drat()
	{
		// A sofa already torn, or one whose scratch is still pending, is not scratched again.
		if (!gamecontroller.Instance.IsPodrano() && !gamecontroller.Instance.IsInvoking("Podrano"))
			gamecontroller.Instance.DratMebel();
	}

	public void OnCheeseClick()
	{
		gamecontroller.Instance.cheesSpawn();
	}
}
