/*
 * Defines two store item kinds, non-consumable and subscription. Each reports its Unity IAP
 * ProductType and reads and writes its bought flag in PlayerPrefsHelper under a key made of the
 * kind plus the id. For an id of gold the non-consumable key is InApp.NonConsumable.gold, and the
 * different prefixes keep the two kinds from sharing a key.
 */
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class PELLATORItemNonconsumable : PELLATORItemBase
{
    protected override ProductType GetItemType()
    {
        return ProductType.NonConsumable;
    }

    protected override bool GetBought()
    {
        return PlayerPrefsHelper.GetBool("InApp.NonConsumable." + id);
    }

    protected override void SetBought(bool val)
    {
        PlayerPrefsHelper.SetBool("InApp.NonConsumable." + id, val);
    }
}

[System.Serializable]
public class PELLATORItemSubscription : PELLATORItemBase
{
    protected override ProductType GetItemType()
    {
        return ProductType.Subscription;
    }

    protected override bool GetBought()
    {
        return PlayerPrefsHelper.GetBool("InApp.Subscription." + id);
    }

    protected override void SetBought(bool val)
    {
        PlayerPrefsHelper.SetBool("InApp.Subscription." + id, val);
    }
}
