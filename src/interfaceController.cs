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
	}

	public void BackToGame()
	{
	}

	public void ShowCoinPanel(bool show)
	{
	}

	public void ShowMainNoAdsButton(bool show)
	{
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
