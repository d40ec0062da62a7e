/*
 * Shows one store item's state in a Text on every frame: the gold total for a consumable,
 * otherwise the bought flag. The item is looked up by id once, in Start.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class visualizer : MonoBehaviour
{
    public string id;
    PELLATORItemBase item;

    Text t;

    void Start()
    {
        t = GetComponent<Text>();

        item = PELLATORStoreManager.Instance.FindItemByID(id);
    }

    void Update()
    {
        // Stays "not bought" when the type matches none of the three branches.
        string s = "not bought";
        if (item.type == ProductType.Consumable)
        {
            s = "value= " + PELLATORGold.Value;
        }
        else if (item.type == ProductType.NonConsumable)
        {
            PELLATORItemNonconsumable nci = item as PELLATORItemNonconsumable;
            s = "bought= " + nci.bought;
        }
        else if (item.type == ProductType.Subscription)
        {
            PELLATORItemSubscription nci = item as PELLATORItemSubscription;
            s = "bought= " + nci.bought;
        }

        t.text = s;
    }
}
