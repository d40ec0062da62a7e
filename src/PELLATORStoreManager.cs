/*
 * Owns the single store for the app. Awake keeps the first instance across scenes, gathers all
 * configured items into one list and starts a store back end, which later calls back into
 * FindItemByID and UpdateItemInformation. BuyItem and Restore pass straight through to that back
 * end.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using System.Collections.Generic;

public class PELLATORStoreManager : MonoBehaviour
{
    public bool fakeStore;

    public PELLATORItemConsumable[] consumables;
    public PELLATORItemNonconsumable[] nonconsumables;
    public PELLATORItemSubscription[] subscriptions;

    public List<PELLATORItemBase> all = new List<PELLATORItemBase>();

    public static System.Action<bool> onRestorePurchases = (a) => { };

    public static System.Action<bool> onInit = (a) => { };
    internal PELLATORStoreBase store;

    public static PELLATORStoreManager Instance;

    /// <summary>
    /// Forwards to the back end, so it is false until that store calls Initialized.
    /// </summary>
    public bool inited { get { return store.inited; } }

    public PELLATORItemBase FindItemByID(string id)
    {
        // Checks each item's ids in the order shown and returns the first item with any matching
        // id, or null when none match.
        foreach (var a in all)
        {
            if (a.id == id) return a;
            if (a.idTVOS == id) return a;
            if (a.idAmazon == id) return a;
            if (a.idIOS == id) return a;
            if (a.idOSX == id) return a;
            if (a.idGooglePlay == id) return a;
            if (a.idWindowsStore == id) return a;
        }

        return null;
    }
    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        DontDestroyOnLoad(gameObject);
        Init();
    }

    private void Init()
    {
        if (fakeStore)
        {
            store = new PELLATORStoreFake();
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                store = new PELLATORStoreUIAP();
            }
            else
            {
                store = new PELLATORStoreUIAP();
            }
        }
        // This copies the static onInit listeners present at this point; handlers added to
        // PELLATORStoreManager.onInit later are not reached through the store.
        store.onInit += onInit;

        // The list is filled before store.Init so lookups from store callbacks can find the items.
        all.AddRange(consumables);
        all.AddRange(nonconsumables);
        all.AddRange(subscriptions);

        Debug.Log("[DDDSTORE]: trying to init store");
        store.Init(all.ToArray());
    }

    public void UpdateItemInformation(PELLATORItemBase item, string locTitle, string locDescription, string locPrice)
    {
        item.Title = locTitle;
        item.description = locDescription;
        item.price = locPrice;
    }

    public void BuyItem(PELLATORItemBase item, Action<PELLATORItemBase> success, Action<PELLATORItemBase> failure = null)
    {
        store.Buy(item, success, failure);
    }

    public void Restore()
    {
        bool a = store.Restore();
        // Listeners receive whatever the back end's Restore returned at this moment.
        onRestorePurchases(a);
    }
}
