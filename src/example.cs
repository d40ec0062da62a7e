/*
 * Drives the store for testing. Its public methods look items up by id, print their text and
 * price, buy them and reset saved data, and it logs the outcome of restore requests.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class example : MonoBehaviour
{
    void Start()
    {
        PELLATORStoreManager.onRestorePurchases += OnRestorePurchases;
    }

    public void ResetPlayerPrefs()
    {
        PlayerPrefsHelper.DeleteAll();
    }

    public void GetInfo(string id)
    {
        PELLATORItemBase item = PELLATORStoreManager.Instance.FindItemByID(id);

        string t = item.Title;
        string d = item.description;
        string p = item.price;

        Debug.Log(string.Format("Item {0}\n{1} price = {2}", t, d, p));
    }

    public void Buy(string id)
    {
        PELLATORItemBase item = PELLATORStoreManager.Instance.FindItemByID(id);

        if (item != null)
        {
            // No failure callback is passed, so a failed purchase reaches no handler here.
            PELLATORStoreManager.Instance.BuyItem(item, OnDone);
        }
        else
        {
            Debug.LogError("Айтемы то назначь сначала");
        }
    }

    void OnDone(PELLATORItemBase item)
    {
        // Only the gold item adds to the saved gold total, by the item's value.
        if (item.id == "gold")
        {
            PELLATORItemConsumable ici = item as PELLATORItemConsumable;
            if (ici != null)
            {
                PELLATORGold.Value += ici.value;
            }
        }
    }

    void OnFail(PELLATORItemBase item)
    {
        Debug.Log("fail with " + item.id);
    }


    void OnRestorePurchases(bool result)
    {
        if (result)
        {
            Debug.Log("succesfully restored");
        }
        else
        {
            Debug.Log("failed to restore");
        }
    }
}
