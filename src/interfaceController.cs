using UnityEngine;

/// <summary>
/// The in-game HUD.
/// </summary>
public class interfaceController : MonoBehaviour
{
	static interfaceController instance;

	public GameObject missionsGrid;
	public GameObject coinPanel;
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

	public void PauseClick()
	{
	}

	public void BackToGame()
	{
	}

	public void ShowCoinPanel(bool show)
	{
		coinPanel.SetActive(show);
	}

	public void ShowMainNoAdsButton(bool show)
	{
	}

	public void ShowShop()
	{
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
	}

	public void OnCheeseClick()
	{
	}
}
