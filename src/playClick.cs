/*
 * Menu buttons that forward to menucontrol.SetMenu. Only the shop button checks the scene, and it
 * uses interfaceController outside the menu scene.
 */
using UnityEngine;

public class playClick : MonoBehaviour
{
	public void ClickMenu()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.main);
	}

	public void ClickSettings()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.settings);
	}

	public void ClickSelectCat()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.selectCats);
	}

	public void ClickSelectLevel()
	{
		// Stores the current cloak and hat choices before moving to level select.
		PlayerPrefs.SetInt("CurrentCloak", DressScript.currentCloak);
		PlayerPrefs.SetInt("CurrentHat", DressScript.currentHat);
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.selectLevels);
	}

	public void ClickCurrencyShop()
	{
		if (Application.loadedLevelName == "menu")
		{
			menucontrol.Instance.SetMenu(menucontrol.menuSelects.currencyShop);
			return;
		}
		interfaceController.getInstance().ShowShop();
	}

	public void ClickBack()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.back);
		Debug.LogError("BACCKCK SETTINGI BUTTON");
	}
}
