/*
 * Holds one cat's shop data and unlocks it in three ways: for a video, for fish, or together with
 * every other cat. Each way records the cat's name with Prefs.Save and logs analytics events.
 */
using UnityEngine;
using System;
using SimpleJSON;

[Serializable]
public class Cat
{
	public int price;
	public int innApp;
	public bool bought;
	public string name;
	public string innAppId;
	public Material mat;
	public GameObject model;
	public Mesh mesh;

	public bool isBought(){
		return bought;
	}

	public string GetPriceFish(){
		return price.ToString();
	}

	public string GetPriceInnApp(){
	    return PELLATORStoreManager.Instance.FindItemByID(this.name).price;
	}

	public string GetPrice()
	{
		return GetPriceFish ();
	}

	public void OpenCat()
	{
		bought = true;
		// Cats.CheckForBuy treats a cat as bought whenever a PlayerPrefs key with its name exists.
		Prefs.Save(this.name,1);
		SafeAnalytics.LogEvent ("Buy_cat_for_Video"+name);
		SafeAnalytics.LogEvent ("Buy_cat_for_Video");
	}

	//INNApp
	//This is method for buy INN-applications 
	public void BuyAllCats()
	{
		foreach (Cat a in Cats.Instance.cats)
		{
			CDebug.Log ("Success 1");
			Prefs.Save(a.name,1);
			bought = true;
		}
	}

	//Buy cat method
	//Success buy if have money an UnSuccess if not
	public void BuyCat()
	{
		// fishesController.BuyCat decides whether the fish price can be paid. When it can't,
		// nothing is saved and the cats selection menu is shown again.
		if (fishesController.Instance.BuyCat (price)) {
			CDebug.Log ("Success");
			Prefs.Save(this.name,1);
			bought = true;
			SafeAnalytics.LogEvent ("Buy_cat_for_Fish"+name);
			SafeAnalytics.LogEvent ("Buy_cat_for_Fish");
		} else {
			CDebug.Log ("UnSuccess");
			menucontrol.Instance.SetMenu (menucontrol.menuSelects.selectCats);
		}
	}

	public delegate void SuccesfulBuy(PELLATORItemBase item);
}

public class CatConfigurtion
{

}

public class CatsConfigurtion
{
	
}
