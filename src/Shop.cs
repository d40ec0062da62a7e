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

	// Shown when a purchase can't reach the store.
	public GameObject noInterConnection;

	void Awake()
	{
		Instance = this;
		Glob.instanse.shopp = this;
		goToShop.GoShopEvent += OpenShop;
		PELLATORStoreManager.onRestorePurchases += OnRestorePurchases;
		// What the owned products grant is checked once the store is ready.
		if (PELLATORStoreManager.Instance && PELLATORStoreManager.Instance.inited)
			OnInit(true);
		else
			PELLATORStoreManager.onInit += OnInit;
	}

	void OnDestroy()
	{
		goToShop.GoShopEvent -= OpenShop;
		PELLATORStoreManager.onRestorePurchases -= OnRestorePurchases;
		PELLATORStoreManager.onInit -= OnInit;
	}

	// With no connection or an uninitialised store, the no-connection panel is shown instead.
	public void Buy_1(string id)
	{
		if (InternetCon.Instance.InternetAviablee && PELLATORStoreManager.Instance.inited)
		{
			PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.FindItemByID(id), OnDone);
		}
		else
		{
			startVisibleNoInterConnection();
		}
	}

	public void BuyNoads()
	{
		if (!isInnAppBought(Glob.noads))
		{
			Buy_1(Glob.noads);
		}
	}

	public bool isInnAppBought(string id)
	{
		PELLATORItemBase item = PELLATORStoreManager.Instance.FindItemByID(id);
		return item != null && item.bought;
	}

	public PELLATORItemConsumable GetConsumableItem(string id)
	{
		return PELLATORStoreManager.Instance.FindItemByID(id) as PELLATORItemConsumable;
	}

	public void startVisibleNoInterConnection()
	{
		noInterConnection.SetActive(true);
	}

	void OnDone(PELLATORItemBase item)
	{
		CheckBought();
		if (OnDanonEvent != null)
			OnDanonEvent(item);
	}

	void OnInit(bool inited)
	{
		if (inited)
		{
			CheckBought();
			Cats.Instance.CheckRestoreCats();
		}
	}

	void OnRestorePurchases(bool restored)
	{
		CheckBought();
		Cats.Instance.CheckRestoreCats();
	}

	// The paid version and ad removal follow what is owned.
	void CheckBought()
	{
		isPaid = isInnAppBought(Glob.paid);
		if (isInnAppBought(Glob.noads))
			AMEvents.Ad.Banner.DisableAd();
	}

	// The shop opens as the currency shop button opens it: through the menu in the menu scene, the
	// interface elsewhere.
	void OpenShop()
	{
		if (Application.loadedLevelName == "menu")
			menucontrol.Instance.SetMenu(menucontrol.menuSelects.currencyShop);
		else
			interfaceController.getInstance().ShowShop();
	}
}
