/*
 * Holds the plumbing that all store back ends share. Buy stores one success callback and one
 * failure callback, and the back end later reports the outcome through Purchase or PurchaseFailed,
 * which run the stored callback once and clear it. Initialized and InitializeFailed report
 * start-up through onInit.
 */
using UnityEngine;
using System;

public class PELLATORStoreBase
{
    public bool isPurchasing;

    public bool inited;

    /// <summary>
    /// Empty default, so onInit can be called with no subscribers.
    /// </summary>
    public System.Action<bool> onInit = (a) => { };

    protected System.Action<PELLATORItemBase> callback, fail;
    private static Action<bool> it;

    public virtual void Init(PELLATORItemBase[] items)
    {
    }

    public virtual void Buy(PELLATORItemBase i, Action<PELLATORItemBase> c, Action<PELLATORItemBase> f)
    {
        callback = c;
        fail = f;
    }

    public virtual void InitializeFailed()
    {
        onInit(false);
        Debug.LogError("[DDDSTORE]: Can't init store plug-in");
    }

    public virtual void Purchase(PELLATORItemBase item)
    {
        // An item that FindItemByID does not know is replaced by null, so the success callback
        // then receives null.
        if (item != null && item.id != null && PELLATORStoreManager.Instance.FindItemByID(item.id) != null)
        {
            Debug.Log("[DDDSTORE]: Purchased " + item.id);
        }
        else
        {
            item = null;
        }

        // Only non-consumables and subscriptions get a bought flag here; consumables are left to
        // the callback.
        if (item is PELLATORItemNonconsumable)
        {
            PELLATORItemNonconsumable nci = item as PELLATORItemNonconsumable;
            nci.bought = true;
        }

        if (item is PELLATORItemSubscription)
        {
            PELLATORItemSubscription nci = item as PELLATORItemSubscription;
            nci.bought = true;
        }

        if (callback != null)
        {
            callback(item);
            // Cleared after one use, so a second Purchase without a new Buy runs no callback.
            callback = null;
        }
    }

    public virtual void PurchaseFailed(PELLATORItemBase item)
    {
        Debug.LogError("[DDDSTORE]: Can't buy item" + item.id);
        if (fail != null)
        {
            fail(item);
            fail = null;
        }
    }

    public virtual void Initialized()
    {
        inited = true;
        onInit(true);
        Debug.Log("[DDDSTORE]: inited store plug-in");
    }

    public virtual bool Restore()
    {
        return false;
    }
}
