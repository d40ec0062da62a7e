using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// A store item as set in the inspector. Empty store ids mean the item is not sold there.
/// Subclasses decide the product type and where `bought` is kept.
/// </summary>
[System.Serializable]
public class PELLATORItemBase
{
	public string id = string.Empty;
	public string idIOS = string.Empty;
	public string idOSX = string.Empty;
	public string idTVOS = string.Empty;
	public string idGooglePlay = string.Empty;
	public string idAmazon = string.Empty;
	public string idWindowsStore = string.Empty;

	// Filled in by the store once it is initialised.
	public string Title;
	public string description;
	public string price;

	public bool bought
	{
		get { return GetBought(); }
		set { SetBought(value); }
	}

	public ProductType type
	{
		get { return GetItemType(); }
	}

	protected virtual ProductType GetItemType()
	{
		return ProductType.Consumable;
	}

	protected virtual bool GetBought()
	{
		return false;
	}

	protected virtual void SetBought(bool val)
	{
	}
}
