/*
 * Tracks a refilling energy meter that limits play to five attempts, plus a small helper that logs
 * the clock and counts enabled attempt markers. EnergyForGame loads the stored energy and exit
 * time in Start, refills energy every frame in Update, draws it on progress sprites and an
 * attempts label, and writes it back on quit or after each spent attempt. Attempts are spent
 * through RemoveOneCountEnergy. They are refilled with fish through BuyEnergy, or by the store's
 * energy item through CheckBuy. EnergyInGame is the plain record read from PlayerPrefsController.
 */
using UnityEngine;
using System;


public class EnergyController : MonoBehaviour {

    public OneEnergeScript[] popitki;

    System.DateTime now { get { return DateTime.Now; } }

    void Start()
    {
        CDebug.Log("ololo: " + now);
        // Seconds since the Unix epoch in UTC, cast to int, logged next to the local time.
        int timestamp = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
        CDebug.Log("ololo: " + timestamp);
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Counts the entries of popitki whose component is enabled; for example, three of five enabled
    /// gives 3.
    /// </summary>
    int AvailablePopitkiCount()
    {
        int count = 0;
        for (int i = 0; i < popitki.Length; i++)
        {
            if (popitki[i].enabled) count++;
        }
        return count;
    }

    void SaveEnergy()
    {

    }
}

/// <summary>
/// Plain record of stored energy and times, filled by PlayerPrefsController.GetStatsEnergy in Init.
/// </summary>
public class EnergyInGame
{
    /// <summary>
    /// Текущая энргия.
    /// </summary>
    public float CountEnergy;
    /// <summary>
    /// Текущее время.
    /// </summary>
    public DateTime CurrTime;
    /// <summary>
    /// Последнее время при выходе.
    /// </summary>
    public DateTime LastTime;
}

/// <summary>
/// Контроллер энергии
/// </summary>
public class EnergyForGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last EnergyForGame to wake is the one other code reaches.
    /// </summary>
    public static EnergyForGame Inst;
    /// <summary>
    /// Default parameters
    /// </summary>
    public static int DEFF_ATTEMPT_COUNT = 5;                                   // ПОПЫТОК
    public static int ENEGRY_PRICE = 2;                                          // цена энергии
    public static float DEFF_VALUE_ENERGY = 1;                                    // default Energy - 100%
    /// <summary>
    /// Energy per attempt is 1 / 5 = 0.2, so full energy holds five attempts.
    /// </summary>
    public float different = DEFF_VALUE_ENERGY / DEFF_ATTEMPT_COUNT;

    public static float CostGame = 0.25f;
    public static float CostFullUpgrd = 0.5f;
    public static bool FreezTimeEnergy;
    /// <summary>
    /// Sprite энергии (TOP).
    /// </summary>
    public UnityEngine.GameObject particles;
    public UISprite[] ProgressEnergy;
    public UILabel[] LabelTime;
    public UILabel LabelAttempts;
    public TweenScale IconEnergy_Scale;
    public TweenColor IconEnergy_Color;
    public GameObject shop;
    #region level
    /// <summary>
    /// Seconds of in-game refill since the last SetEnergy; the refill stops once this reaches
    /// STEP_TIME × CONVERT_MIN = 300.
    /// </summary>
    private float CurrentTime = 0;              // Current time for convert.
    private float STEP_TIME = 5f;                 // Step time for convert.
    private float StepPlusEnergy = 0.02f;
    private float CoefStepInApp = 1f;
    #endregion

    /// <summary>
    /// Update and the display code read this without a null check, so Init in Start must run before
    /// them.
    /// </summary>
    private EnergyInGame _Energy;

    /// <summary>
    /// True for 0.5 s after ShowSetEnergy, which pauses the refill so the drop is shown.
    /// </summary>
    private bool isShowSetEnergy;

    private const float CONVERT_MIN = 60f;                         // Min to sec.

    /// <summary>
    /// Subscribes to the store's purchase event and, for paid users, hides the energy bar and the
    /// attempts label.
    /// </summary>
    void OnEnable()
    {
        Shop.OnDanonEvent += CheckBuy;
        if(Shop.isPaid)
        {
            foreach(var sprite in ProgressEnergy)
            {
                sprite.enabled = false;
            }
            LabelAttempts.enabled = false;
        }
    }
    void OnDisable()
    {
        Shop.OnDanonEvent -= CheckBuy;
    }
    // PUBLIC ----------------------------------------------------------
    void Awake()
    {
        Inst = this;
    }
    void Start()
    {
        shop.SetActive(false);
        Init();
        isShowSetEnergy = false;
    }

    /// <summary>
    /// Refills first, then redraws the bar and the attempts count on each frame.
    /// </summary>
    void Update()
    {
        if (!isShowSetEnergy)
        {
            CheckTime_Energy();
        }
        ShowCurrStateEnergy();
        VisibleEnergy();
    }

    void OnApplicationQuit()
    {
        SaveStatsEnergy();
    }

    /// <summary>
    /// At full energy the label shows five directly rather than a computed count.
    /// </summary>
    void VisibleEnergy()
    {
        if (_Energy.CountEnergy >= 1f)
            LabelAttempts.text = DEFF_ATTEMPT_COUNT.ToString();
        else
            LabelAttempts.text = GetCountAttempts().ToString();
    }

    /// <summary>
    /// Whole attempts left, truncated: for example, 0.55 / 0.2 = 2.75 gives 2.
    /// </summary>
    public int GetCountAttempts()
    {
        return (int)(_Energy.CountEnergy / different);
    }

    /// <summary>
    /// Инициализация параметров энергии.
    /// </summary>
    private void Init()
    {
        _Energy = new EnergyInGame();
        // The new EnergyInGame is overwritten at once by the stored one.
        _Energy = PlayerPrefsController.GetStatsEnergy(PlayerPrefsController.KeyPrefsEnergy);
        
        // While frozen by SaveLocalStatsEnergy, the offline refill below is skipped.
        if (!FreezTimeEnergy)
        {
            DateTime CurrTime = DateTime.Now;
            DateTime LastDateTime = _Energy.LastTime;
            // If more than five minutes have passed since the saved exit time, energy is restored
            // to full, matching the 300-second in-game refill.
            LastDateTime = LastDateTime.AddMinutes(STEP_TIME);
            if (DateTime.Compare(CurrTime, LastDateTime) > 0)
            {
                _Energy.CountEnergy = DEFF_VALUE_ENERGY;
            }
        }
    }

    /// <summary>
    /// Both overloads store the energy and the local time as strings; that time becomes the
    /// LastTime that Init compares against.
    /// </summary>
    public void SaveStatsEnergy(float currEnergy)
    {
        DateTime CurrTime = DateTime.Now;

        /// Сохранить новый барьер и время выхода.
        PlayerPrefsController.SaveCurrentEnergy(PlayerPrefsController.KeyPrefsEnergy, PlayerPrefsController.enListParamsEnergy.CountEnergy, currEnergy.ToString());
        PlayerPrefsController.SaveCurrentEnergy(PlayerPrefsController.KeyPrefsEnergy, PlayerPrefsController.enListParamsEnergy.LastDateTime, CurrTime.ToString());
    }
    public void SaveStatsEnergy()
    {
        DateTime CurrTime = DateTime.Now;

        /// Сохранить новый барьер и время выхода.
        PlayerPrefsController.SaveCurrentEnergy(PlayerPrefsController.KeyPrefsEnergy, PlayerPrefsController.enListParamsEnergy.CountEnergy, _Energy.CountEnergy.ToString());
        PlayerPrefsController.SaveCurrentEnergy(PlayerPrefsController.KeyPrefsEnergy, PlayerPrefsController.enListParamsEnergy.LastDateTime, CurrTime.ToString());
    }
    /// <summary>
    /// Saves, then freezes the offline refill so the next Init keeps the saved value.
    /// </summary>
    public void SaveLocalStatsEnergy()
    {
        SaveStatsEnergy();
        FreezTimeEnergy = true;
    }
    public void SetEnergy(float newEnergy)
    {
        _Energy.CountEnergy = newEnergy;
        // Resetting CurrentTime starts a new 300-second refill window from this value.
        CurrentTime = 0;
    }

    /// <summary>
    /// Spends difEnergy and pauses the refill for 0.5 s until ResetShowEnergy runs.
    /// </summary>
    public void ShowSetEnergy(float difEnergy)
    {
        isShowSetEnergy = true;
        SetEnergy(_Energy.CountEnergy - difEnergy);
        Invoke("ResetShowEnergy", 0.5f);
    }

    void ResetShowEnergy()
    {
        isShowSetEnergy = false;
    }

    /// <summary>
    /// True when cost_ can be paid without going below zero; for example, 0.3 against a cost of
    /// 0.25 is true.
    /// </summary>
    public bool isAccessBuyOfEnergy(float cost_)
    {
        return _Energy.CountEnergy - cost_ >= 0;
    }

    /// <summary>
    /// With no energy loaded, play is allowed. Otherwise this shows the no-energy hint and the shop
    /// when energy is short, then returns whether one attempt (0.2) can be paid.
    /// </summary>
    public bool isAccessBuyOfEnergy()
    {
        if (_Energy != null)
        {
            ShowNoEnergy();
            return _Energy.CountEnergy - different >= 0;
        }
        else return true;
    }

    public void ShowShop()
    {
        shop.SetActive(true);
    }

    public void HideShop()
    {
        if (shop)
        {
            shop.SetActive(false);
        }
    }

    /// <summary>
    /// Flashes the third progress sprite's colour tween, which DisableNoEnergy undoes after 0.5 s,
    /// and opens the shop; ProgressEnergy needs at least three entries.
    /// </summary>
    void ShowNoEnergy()
    {
        if (_Energy != null)
            if (_Energy.CountEnergy - different < 0)
            {
                ProgressEnergy[2].gameObject.GetComponent<TweenColor>().Play();
                Invoke("DisableNoEnergy", 0.5f);
                ShowShop();
            }     // Нельзя купить.
    }

    void DisableNoEnergy()
    {
        ProgressEnergy[2].gameObject.GetComponent<TweenColor>().enabled=false;
        ProgressEnergy[2].gameObject.GetComponent<TweenColor>().ResetToBeginning();
        // Puts the sprite back to the tween's start colour.
        ProgressEnergy[2].gameObject.GetComponent<UISprite>().color = ProgressEnergy[2].gameObject.GetComponent<TweenColor>().from;
    }

    public void ShowNotAccessBuy()
    {
        IconEnergy_Scale.PlayForward();
        IconEnergy_Color.PlayForward();

        // After 0.2 s, ResetShowNotAccess rewinds both icon tweens.
        Invoke("ResetShowNotAccess", 0.2f);
    }

    void ResetShowNotAccess()
    {
        IconEnergy_Scale.ResetToBeginning();
        IconEnergy_Color.ResetToBeginning();
    }


    #region controll_energy

    /// <summary>
    /// Проверить времени для заинхронизации энергии в реальное время.
    /// </summary>
    private void CheckTime_Energy()
    { 
        // The refill runs while the 300-second window is open and energy is at most 1; otherwise
        // energy is set to exactly 1 and the particles are hidden.
        if (CurrentTime < STEP_TIME * CONVERT_MIN && _Energy.CountEnergy <= DEFF_VALUE_ENERGY)
        {
            particles.SetActive(true);
            CurrentTime += Time.deltaTime;
            // Adds 1/300 per second: from 0.4, reaching 1 takes 0.6 × 300 = 180 s.
            _Energy.CountEnergy += CoefStepInApp * (Time.deltaTime / (STEP_TIME * CONVERT_MIN));
        }
        else
        {
            particles.SetActive(false);
            _Energy.CountEnergy = DEFF_VALUE_ENERGY;
        }
    }

    /// <summary>
    /// Time to full at the in-game rate: energy 0.6 gives 300 × 0.4 = 120 s, shown as "02:00".
    /// </summary>
    public string GetRemaningTime()
    {
        float secondsLeft = STEP_TIME * CONVERT_MIN * (1 - _Energy.CountEnergy);
       
        TimeSpan t = TimeSpan.FromSeconds(secondsLeft);
        return string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
   
    }

    /// <summary>
    /// Отобразить энергию.
    /// </summary>
    private void ShowCurrStateEnergy()
    {
        if (ProgressEnergy[0] != null)
        {
            // The bar's fill equals the energy, from 0 to 1.
            ProgressEnergy[0].fillAmount = _Energy.CountEnergy;
            var mod = _Energy.CountEnergy %different;
        }
    }


    /// <summary>
    /// Spends one attempt, 0.2, then saves the new value with the current time right away.
    /// </summary>
    public void RemoveOneCountEnergy()
    {
        ShowSetEnergy(different);
        SaveStatsEnergy();
    }

    /// <summary>
    /// Восполнить энергию за рыбу.
    /// </summary>
    public void BuyEnergy()
    {
        // The attempts check runs first, so no fish are spent at full energy. BuyCat charges the
        // price the confirm dialog shows; when short it shows the error and opens the currency
        // shop itself.
        if (GetCountAttempts() < DEFF_ATTEMPT_COUNT && fishesController.Instance.BuyCat((DEFF_ATTEMPT_COUNT - GetCountAttempts()) * ENEGRY_PRICE))
        {
            // Reached only after BuyCat took (5 − attempts) × 2 fish, for example 6 fish at 2
            // attempts; energy then becomes full.
            SetEnergy(DEFF_VALUE_ENERGY);
            HideShop();
        }
    }

    /// <summary>
    /// Store purchase handler: an item with id "energy" refills energy and closes the shop, and
    /// other items are ignored.
    /// </summary>
    void CheckBuy(PELLATORItemBase item)
    {
        if (item.id == "energy")
        {
            SetEnergy(DEFF_VALUE_ENERGY);
            HideShop();
        }
    }
    #endregion
}
