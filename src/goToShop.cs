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
        // With no subscriber there is no shop to open.
        if (GoShopEvent != null)
            GoShopEvent();
    }

}
