using UnityEngine;
using System;

/// <summary>
/// The in-app shop. OnDanonEvent is raised with the item of each completed purchase.
/// </summary>
public class Shop : MonoBehaviour
{
	public static Shop Instance;

	/// <summary>
	/// Set for players who paid; hides energy and shop buttons.
	/// </summary>
	public static bool isPaid;

	public static event Action<PELLATORItemBase> OnDanonEvent;

	void Awake()
	{
		Instance = this;
	}

	public void Buy_1(string id)
	{
	}

	public void BuyNoads()
	{
	}

	public bool isInnAppBought(string id)
	{
		return false;
	}

	public PELLATORItemConsumable GetConsumableItem(string id)
	{
		return null;
	}

	public void startVisibleNoInterConnection()
	{
	}
}
