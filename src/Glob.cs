/*
 * Holds store item ids and a lazily created shared instance that starts in-app purchases. Buy_1
 * buys only when the internet is reachable and the store manager is initialized; otherwise it
 * shows the shop's no-connection notice. OnDone then turns off the banner ad after an ad-removal
 * purchase.
 */
using UnityEngine;

public class Glob
{
	public const string paid = "pro";
	public const string energy = "energy";
	public const string noads = "noads";
	public const string cat1 = "cat1";
	public const string cat2 = "cat2";
	public const string cat3 = "cat3";

	public static bool flag=false;

	static Glob _inst;
	public static Glob instanse {
		get {
			// Creates the instance on first read; the setter below ignores assigned values.
			return _inst = _inst ?? new Glob ();
		}
		set{ }
	}
	public bool writen;
	public bool paused;
    public Shop shopp;

	void OnCross(){
		// пауза на игру
		if (NGameMenu.Instance != null) {
			NGameMenu.Instance.OnPauseButton_Click ();
		}
		// Pauses the game first, when a game menu exists, before starting the purchase.
		BuyNoads ();
	}

    public void BuyNoads()
    {
        if (!PELLATORStoreManager.Instance.FindItemByID(noads).bought)
        {
            Buy_1(noads);
        }
    }

	public void Buy_1(string id) {
        if (InternetCon.Instance.InternetAviablee)
        {
            if (PELLATORStoreManager.Instance.inited)
            {
                PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.FindItemByID(id), OnDone, OnFail);
            }
            else
            {
                shopp.startVisibleNoInterConnection();
            }
        }
        else
        {
            shopp.startVisibleNoInterConnection();
        }
	}

	/// <summary>
	/// A failed purchase is ignored; nothing is shown or changed.
	/// </summary>
	void OnFail(PELLATORItemBase item)
	{
        
    }

    void OnDone(PELLATORItemBase item)
    {
        if (item.id == "RemoveAds")
        {
            PELLATORItemNonconsumable noAds = item as PELLATORItemNonconsumable;
            if (noAds != null)
            {
                if (PELLATORStoreManager.Instance.nonconsumables[0].bought)
                {
                    AMEvents.Ad.Banner.DisableAd();
                }
            }
        }

    }
}
