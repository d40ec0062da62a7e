using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// A consumable store item; value is the amount one purchase gives.
/// </summary>
[System.Serializable]
public class PELLATORItemConsumable : PELLATORItemBase
{
	public int value;

	// A consumable is not kept as owned between sessions.
	bool isBought;

	protected override ProductType GetItemType()
	{
		return ProductType.Consumable;
	}

	protected override bool GetBought()
	{
		return isBought;
	}

	protected override void SetBought(bool val)
	{
		isBought = val;
	}
}
