using UnityEngine;

/// <summary>
/// Raises a static event so that any listener can open the shop.
/// </summary>
public class goToShop : MonoBehaviour
{
    public delegate void Example();
    public static event Example GoShopEvent;

    // Use this for initialization
    void Start()
    {
    }

    // ПЕРЕХОД В МАГАЗИН

    public void GoShop()
    {
        // Throws if there are no subscribers.
        GoShopEvent();
    }

}
