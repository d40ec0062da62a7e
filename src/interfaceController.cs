using UnityEngine;

/// <summary>
/// The in-game HUD.
/// </summary>
public class interfaceController : MonoBehaviour
{
	static interfaceController instance;

	public GameObject missionsGrid;

	public static interfaceController getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public void PauseClick()
	{
		// Only a running game pauses; the win, loss and loading screens stay as they are.
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal)
			NGameMenu.Instance.OnPauseButton_Click();
	}

	public void BackToGame()
	{
	}

	public void ShowCoinPanel(bool show)
	{
	}

	public void ShowMainNoAdsButton(bool show)
	{
		// The HUD's no-ads button is its check_ads part, which hides it once no-ads is bought.
		foreach (check_ads noAds in GetComponentsInChildren<check_ads>(true))
			noAds.gameObject.SetActive(show);
	}

	public void ShowShop()
	{
	}

	public void CheckButtons()
	{
	}

	public void GoToMissions()
	{
	}

	public void Drat()
	{
		// A sofa already torn is not scratched again.
		if (!gamecontroller.Instance.IsPodrano())
			gamecontroller.Instance.DratMebel();
	}

	public void OnCheeseClick()
	{
		gamecontroller.Instance.cheesSpawn();
	}
}
