/*
 * Shows one consumable coin pack and reports its purchase. The labels are filled from the shop's
 * item for id. When the shop raises its purchase event for this id, BuyAction fires with the
 * item's texture transform and coin amount.
 */
using UnityEngine;

public class InnAppShopItem : MonoBehaviour
{
    public static event System.Action<Transform, int> BuyAction;

    public PELLATORItemBase arr;

    public UITexture texture;
    public UILabel Name;
    public UILabel Coins;
    public UILabel Price;

    public string id;

    // Use this for initialization
    void Start()
    {
        SetCoins();
        Shop.OnDanonEvent += Danone;
    }

    void OnDestroy()
    {
        // Unsubscribing keeps the shop's static event from calling a destroyed item.
        Shop.OnDanonEvent -= Danone;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Buy()
    {
        Shop.Instance.Buy_1(id);
    }

    public void SetCoins()
    {
        Coins.text = Shop.Instance.GetConsumableItem(id).value.ToString();
        Name.text = Shop.Instance.GetConsumableItem(id).Title;
        Price.text = Shop.Instance.GetConsumableItem(id).price.ToString();
    }

    public void Danone(PELLATORItemBase item)
    {
        // Every item hears every purchase, so only the one whose id matches reacts.
        if (item.id.Equals(id))
        {
            PELLATORItemConsumable consumable = Shop.Instance.GetConsumableItem(item.id);
            if (consumable != null)
            {
                BuyAction(texture.gameObject.transform, consumable.value);
            }
        }
    }
}
