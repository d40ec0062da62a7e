using UnityEngine;

// Token: 0x0200038B RID: 907
public class playClick : MonoBehaviour
{
	// Token: 0x06001B1C RID: 6940 RVA: 0x000120A3 File Offset: 0x000102A3
	public void ClickMenu()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.main);
	}

	// Token: 0x06001B1D RID: 6941 RVA: 0x00010F6C File Offset: 0x0000F16C
	public void ClickSettings()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.settings);
	}

	// Token: 0x06001B1E RID: 6942 RVA: 0x000120B5 File Offset: 0x000102B5
	public void ClickSelectCat()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.selectCats);
	}

	// Token: 0x06001B1F RID: 6943 RVA: 0x000120CA File Offset: 0x000102CA
	public void ClickSelectLevel()
	{
		// Saves the chosen cloak and hat before leaving for level selection, so the choice
		// survives the scene change.
		PlayerPrefs.SetInt("CurrentCloak", DressScript.currentCloak);
		PlayerPrefs.SetInt("CurrentHat", DressScript.currentHat);
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.selectLevels);
	}

	// Token: 0x06001B20 RID: 6944 RVA: 0x000120F7 File Offset: 0x000102F7
	public void ClickCurrencyShop()
	{
		// In the menu scene the shop goes through menu navigation; in any other scene the
		// interface controller shows it.
		if (Application.loadedLevelName == "menu")
		{
			menucontrol.Instance.SetMenu(menucontrol.menuSelects.currencyShop);
			return;
		}
		interfaceController.getInstance().ShowShop();
	}

	// Token: 0x06001B21 RID: 6945 RVA: 0x000120C7 File Offset: 0x000102C7
	public void ClickBack()
	{
		menucontrol.Instance.SetMenu(menucontrol.menuSelects.back);
		Debug.LogError("BACCKCK SETTINGI BUTTON");
	}
}
