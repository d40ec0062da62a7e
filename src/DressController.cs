/*
 * Lets the player step through hat and cloak models, shown as children of the Hats and Cloaks
 * objects, and buy the one on display. An index of -1 means nothing is worn, and 0 to childCount-1
 * picks the one active child; NextCloth and PrevCloth move it and keep a single child active.
 * Start restores the indexes and bought flags from PlayerPrefs. The Show methods switch which
 * category the arrows act on and broadcast it through OnStateChanged, while HasNext, HasPrev, the
 * open checks and BuyCurrentItem read the same indexes.
 */
using System;
using UnityEngine;

public class DressController : MonoBehaviour
{
    /// <summary>
    /// Starts as an empty lambda so it can be invoked without a null check.
    /// </summary>
    public static Action<DressState> OnStateChanged = a => { };

    public DressItem[] CloaksDress, HatsDress;
    public GameObject Cloaks, Hats;
    /// <summary>
    /// Static, so the indexes are shared by every DressController and kept between scenes.
    /// </summary>
    public static int currentCloak = -1, currentHat = -1;
    DressState state;
    /// <summary>
    /// Static copy of state, exposed through State so other code can read the category without a
    /// reference to this component.
    /// </summary>
    static DressState _state;

    void Start()
    {
        currentCloak = PlayerPrefs.GetInt("CurrentCloak", -1);
        currentHat = PlayerPrefs.GetInt("CurrentHat", -1);

        // Bought flags are loaded only when a saved index is 0 or more; -1 skips both the flags
        // and the child activation.
        if (currentCloak >= 0)
        {
            for (var i = 0; i < CloaksDress.Length; i++)
                CloaksDress[i].bought = PlayerPrefs.GetInt(CloaksDress[i].itemName, 0) == 0 ? false : true;

            Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
        }
        if (currentHat >= 0)
        {
            for (var i = 0; i < HatsDress.Length; i++)
                HatsDress[i].bought = PlayerPrefs.GetInt(HatsDress[i].itemName, 0) == 0 ? false : true;

            Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
        }
    }

    public static DressState State
    {
        get { return _state; }
    }

    public void NextCloth()
    {
        switch (state)
        {
			case DressState.Cloaks:
                if (currentCloak < Cloaks.transform.childCount - 1)
                {
                    currentCloak++;
                    Debug.Log(currentCloak.ToString());
                    Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
                    // Coming from -1, the index reaches 0 and there is no previous child to hide;
                    // moving from 1 to 2 shows child 2 and hides child 1.
                    if (currentCloak > 0)
                        Cloaks.transform.GetChild(currentCloak - 1).gameObject.SetActive(false);
                }
                break;
            case DressState.Hats:
                if (currentHat < Hats.transform.childCount - 1)
                {
                    currentHat++;
                    Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
                    if (currentHat > 0)
                        Hats.transform.GetChild(currentHat - 1).gameObject.SetActive(false);
                }
                break;
        }
    }

    public void PrevCloth()
    {
        switch (state)
        {
			case DressState.Cloaks:
                if (currentCloak > 0)
                {
                    currentCloak--;
                    Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
                    Cloaks.transform.GetChild(currentCloak + 1).gameObject.SetActive(false);
                }
                else if (currentCloak == 0)
                {
                    // At index 0, stepping back hides child 0 and lands on -1, leaving nothing
                    // worn.
                    Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(false);
                    currentCloak--;
                }
                break;
            case DressState.Hats:
                if (currentHat > 0)
                {
                    currentHat--;
                    Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
                    Hats.transform.GetChild(currentHat + 1).gameObject.SetActive(false);
                }
                else if (currentHat == 0)
                {
                    Hats.transform.GetChild(currentHat).gameObject.SetActive(false);
                    currentHat--;
                }
                break;
        }
    }

    public bool isCurrentCloakOpen()
    {
        // With no item shown there is nothing to buy, so this counts as open.
        if (currentCloak < 0) return true;
        return PlayerPrefs.GetInt(CloaksDress[currentCloak].itemName, 0) == 0 ? false : true;

    }

    public bool isCurrentHatOpen()
    {
        if (currentHat < 0) return true;
        return PlayerPrefs.GetInt(HatsDress[currentHat].itemName, 0) == 0 ? false : true;
    }

    public void BuyCurrentItem()
    {
        // The hat is checked first, so when both the shown hat and the shown cloak are locked, one
        // call buys only the hat.
        if (!isCurrentHatOpen())
        {
            HatsDress[currentHat].BuyDressItem();
        }
        else if (!isCurrentCloakOpen())
        {
            CloaksDress[currentCloak].BuyDressItem();
        }
    }

    public void ShowHats()
    {
        state = DressState.Hats;
        _state = state;
        OnStateChanged(state);
    }

    public void ShowCloaks()
    {
        state = DressState.Cloaks;
        _state = state;

        OnStateChanged(state);
    }

    public void ShowCats()
    {
        // In the Cats state NextCloth and PrevCloth do nothing, and HasNext and HasPrev return
        // false.
        state = DressState.Cats;
        _state = state;

        OnStateChanged(state);
    }

    public bool HasNext()
    {
        switch (state)
        {
            case DressState.Cloaks:
                if (currentCloak >= Cloaks.transform.childCount - 1)
                    return false;
                else return true;

            case DressState.Hats:
                if (currentHat >= Hats.transform.childCount - 1)
                    return false;
                else return true;
        }
        return false;
    }

    public bool HasPrev()
    {
        switch (state)
        {
            case DressState.Cloaks:
                // HasPrev stays true at index 0 because PrevCloth can still step back to -1.
                if (currentCloak < 0)
                    return false;
                else return true;

            case DressState.Hats:
                if (currentHat < 0)
                    return false;
                else return true;
        }
        return false;
    }
}
