/*
 * Lets the player cycle a cloak and a hat on the cat by showing one child of the Cloaks or Hats
 * object at a time, where index -1 means nothing is worn. The static currentCloak and currentHat
 * indexes are shared by every method and are restored from PlayerPrefs in Start. ShowCloaks,
 * ShowHats and ChooseCats set dressMenuState, and NextCloth, PrevCloth, HasNext and HasPrev act
 * only on the category it names. Ownership is a PlayerPrefs int keyed by each item's itemName,
 * read by the isCurrent*Open checks and written by DressItem when an item is bought.
 */
using UnityEngine;

public class DressScript : MonoBehaviour {
	public static DressScript instance;
	public static int currentCloak = -1;
	public static int currentHat = -1;
	public enum DressMenuState{Cats, Cloak, Hat}
	public UISprite catsButton;
	public UISprite cloakButton;
	public UISprite hatButton;
	public DressItem[] CloaksDress;
	public DressItem[] HatsDress;
	public GameObject lockIcon;
	public GameObject Cloaks;
	public GameObject Hats;
	/// <summary>
	/// The enum's default value is Cats, so no category is active until ShowCloaks or ShowHats is
	/// called.
	/// </summary>
	public DressMenuState dressMenuState =  new DressMenuState();
	float unactiveAlpha = 0.4f;
	float activeAlpha    = 0.8f;
	void Start () {
		instance = this;
		currentCloak =	PlayerPrefs.GetInt("CurrentCloak",-1);
		currentHat =	PlayerPrefs.GetInt("CurrentHat",-1);
		// The bought flags are read only when a cloak index is saved. The index must be smaller
		// than the number of children under Cloaks.
		if(currentCloak >=0){
			foreach(DressItem d in CloaksDress){
				d.bought = PlayerPrefs.GetInt(d.itemName, 0) == 0? false:true;
			}
			Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
		}
		if(currentHat >=0){
			foreach(DressItem d in HatsDress){
				d.bought = PlayerPrefs.GetInt(d.itemName, 0) == 0? false:true;
				
			}
			Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
			}
	}

	public void NextCloth(){
		switch(dressMenuState){
		case DressMenuState.Cloak:
			// With three children the index steps -1, 0, 1, 2 and then stops. Each step shows the
			// new child and hides the one before it.
			if(currentCloak < Cloaks.transform.childCount - 1){
				currentCloak++;
				Debug.Log(currentCloak.ToString());
				Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
				// Going from -1 to 0 there is no earlier child to hide.
				if(currentCloak>0) Cloaks.transform.GetChild(currentCloak-1).gameObject.SetActive(false);
			}
			break;
		case DressMenuState.Hat:
			if(currentHat < Hats.transform.childCount - 1){
				currentHat++;
				Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
				if(currentHat>0)Hats.transform.GetChild(currentHat-1).gameObject.SetActive(false);
			}
			break;
		}
	}
	public void PrevCloth(){
		switch(dressMenuState){
		case DressMenuState.Cloak:
			if(currentCloak >0 ){
				currentCloak--;
				Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
				Cloaks.transform.GetChild(currentCloak+1).gameObject.SetActive(false);
			}else if(currentCloak == 0){
				Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(false);
				currentCloak--;
			}
			break;
		case DressMenuState.Hat:
			if(currentHat >0 ){
				currentHat--;
				Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
				Hats.transform.GetChild(currentHat+1).gameObject.SetActive(false);
			}else if(currentHat == 0){
				Hats.transform.GetChild(currentHat).gameObject.SetActive(false);
				currentHat--;
			}
			break;
		}

	}

	/// <summary>
	/// An index of -1 counts as open, so there is nothing to buy. CloaksDress is indexed by the
	/// same position as the children of Cloaks.
	/// </summary>
	public bool isCurrentCloakOpen(){
		if(currentCloak < 0) return true;
		return PlayerPrefs.GetInt(CloaksDress[currentCloak].itemName, 0) == 0? false:true;
	}
	public bool isCurrentHatOpen(){
		if(currentHat < 0) return true;
		return PlayerPrefs.GetInt(HatsDress[currentHat].itemName, 0) == 0? false:true;
	}
	public void ShowButtons(bool show = true){
		cloakButton.gameObject.SetActive(show);
		hatButton.gameObject.SetActive(show);
		catsButton.gameObject.SetActive(show);
	}

	/// <summary>
	/// The hat is checked first: a locked hat is bought even if the cloak is locked too, as the Buy
	/// price and the confirm window offer it. With both open there is nothing to buy.
	/// </summary>
	public void BuyCurrentItem(){
		if(!isCurrentHatOpen())HatsDress[currentHat].BuyDressItem();
		else if(!isCurrentCloakOpen())CloaksDress[currentCloak].BuyDressItem();
	}

	public void ShowCloaks(){
		changeAlpha(cloakButton);
		dressMenuState = DressMenuState.Cloak;
		if(currentCloak >=0 )
			Cloaks.transform.GetChild(currentCloak).gameObject.SetActive(true);
	}
	public void ShowHats(){
		changeAlpha(hatButton);
		dressMenuState = DressMenuState.Hat;
		if(currentHat >=0 )
			Hats.transform.GetChild(currentHat).gameObject.SetActive(true);
	}
	public void ChooseCats(){
		changeAlpha(catsButton);
		dressMenuState = DressMenuState.Cats;
	}
	/// <summary>
	/// Dims all three tab buttons, then raises only the chosen one to activeAlpha.
	/// </summary>
	private void changeAlpha(UISprite spr){
		catsButton.alpha  = unactiveAlpha;
		cloakButton.alpha = unactiveAlpha;
		hatButton.alpha	  = unactiveAlpha;
		spr.alpha         = activeAlpha;
	}

	/// <summary>
	/// The Cats state has no items to step through, so it always reports false.
	/// </summary>
	public bool HasNext(){
		switch(dressMenuState){
		case DressMenuState.Cloak:
			if(currentCloak < Cloaks.transform.childCount-1)
				return true;
			return false;

		case DressMenuState.Hat:
			if(currentHat < Hats.transform.childCount-1)
				return true;
			return false;
		default: return false;
		}
	}
	public bool HasPrev(){
		switch(dressMenuState){
		case DressMenuState.Cloak:
			// This is true at index 0 because PrevCloth can still step down to -1, which means
			// nothing is worn.
			if(currentCloak >= 0)
				return true;
			return false;
			
		case DressMenuState.Hat:
			if(currentHat >= 0)
				return true;
			return false;
		default: return false;
		}
	}

}


 [System.Serializable]
public class DressItem{
	public string itemName;
	public int price;
	public bool bought;
	/// <summary>
	/// Limits jumpBonus to 0 to 0.6 in the Inspector.
	/// </summary>
	[Range(0f,0.6f)]
	public float jumpBonus;
	public float naperstkiWinBonus;
	public float mouseRacingWinBonus;
	public float catBattleStrenghtBonus;

	public bool isBought(){
		return bought;
	}
	public int GetPrice(){
		return price;
	}

	/// <summary>
	/// Marks the item as owned and saves it without charging any fish.
	/// </summary>
	public void OpenDressItem(){
		bought = true;
		Prefs.Save(itemName, 1);
			}

	public void BuyDressItem(){
		// When BuyCat accepts the price, ownership is saved and two analytics events are logged,
		// one with the item name appended. Otherwise the currency shop menu opens.
		if (fishesController.Instance.BuyCat(price))
		{
			Prefs.Save(itemName,1);
			bought = true;
			SafeAnalytics.LogEvent("Buy_dressItem_for_Fish"+itemName);
			SafeAnalytics.LogEvent("Buy_dressItem_for_Fish");
		}
		else
		{
			menucontrol.Instance.SetMenu(menucontrol.menuSelects.currencyShop);
		}

	}

}
