/*
 * Keeps the player's fish currency in PlayerPrefs under "currency" and shows it on a label.
 * Rewards from the in-app shop and from missions arrive through GetFishes, which animates each
 * fish to the counter and credits it on arrival. balance holds fish still in flight, and
 * OnApplicationQuit or OnDestroy credit whatever remains, then zero it. Purchases go through
 * BuyCat, which either spends, saves and redraws, or flashes an error and opens the currency shop.
 */
using UnityEngine;

public class fishesController : MonoBehaviour
{
    public UILabel scoreSpr;
    public GameObject errorSpr;
    public static fishesController Instance;
    /// <summary>
    /// Fish announced but not yet credited: StartTransaction raises it, and each IncrementCoin
    /// lowers it by one.
    /// </summary>
    int balance;
    string key;
    TweenColor error;

    public fishesController() { }
    int _fishCount = 0;
    // Use this for initialization
    void Start()
    {
        balance = 0;
        error = errorSpr.GetComponent<TweenColor>();
        Instance = this;
        key = "currency";
        _fishCount = PlayerPrefs.GetInt(key, 0);
        UpdateFishCount();
        // Subscribed here and removed in OnDestroy.
        InnAppShopItem.BuyAction += GetFishes;
        gamecontroller.rewardForMission += GetFishes;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartTransaction(int count)
    {
        balance += count;
    }

    /// <summary>
    /// Fish bought in the shop or won in a mission fly one by one from where they are shown to
    /// the fish counter, each counted as it arrives.
    /// </summary>
    void GetFishes(Transform from, int count)
    {
        StartTransaction(count);
        for (int i = 0; i < count; i++)
        {
            // Each clone shares the parent of from, and 0.05 s delays stagger them, so 10 fish
            // start over 0.45 s and the last lands at 0.95 s.
            GameObject fish = Instantiate(from.gameObject, from.parent);
            LeanTween.move(fish, GetPointForAnimation(), 0.5f).setDelay(i * 0.05f).setOnComplete(() =>
            {
                Destroy(fish);
                IncrementCoin();
            });
        }
    }

    public Vector3 GetPointForAnimation()
    {
        return errorSpr.transform.position;
    }

    /// <summary>
    /// Spends and returns true only when the count covers cost; a cost equal to the count leaves
    /// zero.
    /// </summary>
    public bool BuyCat(int cost)
    {
        if (IsFishesEnoughtForBuy(cost))
        {
            _fishCount -= cost;
            SaveScore();
            UpdateFishCount();
            return true;
        }
        ShowNotAvailableFishes();
        if (menucontrol.Instance)
        {
            menucontrol.Instance.SetMenu(menucontrol.menuSelects.currencyShop);
        }
        return false;
    }

    public void IncrementCoin()
    {
        _fishCount++;
        balance--;
        SaveScore();
        UpdateFishCount();
    }
    public void BuyFishes(int count)
    {
        _fishCount += count;
        SaveScore();
        UpdateFishCount();
    }

    void OnApplicationQuit()
    {
        // Credits fish whose flight never finished; zeroing balance keeps OnDestroy from crediting
        // them again.
        BuyFishes(balance);
        balance = 0;
    }

    void OnDestroy()
    {
        InnAppShopItem.BuyAction -= GetFishes;
        gamecontroller.rewardForMission -= GetFishes;
        BuyFishes(balance);
        balance = 0;
    }

    void SaveScore()
    {
        PlayerPrefs.SetInt(key, _fishCount);
        PlayerPrefs.Save();
    }

    void ShowNotAvailableFishes()
    {
        error.enabled = true;
        Invoke("StopShowNotAvailableFishes", 0.5f);
    }

    void StopShowNotAvailableFishes()
    {
        error.ResetToBeginning();
        error.enabled = false;
        error.ResetToBeginning();
        errorSpr.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
    }

    void UpdateFishCount()
    {
        scoreSpr.text = _fishCount.ToString();
    }

    bool IsFishesEnoughtForBuy(int cost)
    {
        return _fishCount >= cost;
    }
}
