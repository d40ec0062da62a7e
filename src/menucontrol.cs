using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000342 RID: 834
public class menucontrol : MonoBehaviour
{
	// Token: 0x0400A3ED RID: 41965
	public GameObject menu;

	// Token: 0x0400A3EE RID: 41966
	public GameObject fishes;

	// Token: 0x0400A3EF RID: 41967
	public GameObject catAttempts;

	// Token: 0x0400A3F0 RID: 41968
	public GameObject buyAllCatsWindow;

	// Token: 0x0400A3F3 RID: 41971
	public static menucontrol Instance;

	// Token: 0x0400A3F4 RID: 41972
	public ConfurmWindow confurmWindow;

	// Token: 0x0400A3F5 RID: 41973
	public GameObject ExitWindow;

	// Token: 0x0400A3F6 RID: 41974
	public static menucontrol.next_menu NextLevel;

	// Token: 0x0400A3F7 RID: 41975
	public List<Window> windows = new List<Window>();

	// Token: 0x0400A3F8 RID: 41976
	public static bool Launched;

	// Token: 0x0400A3F9 RID: 41977
	private menucontrol.menuSelects current;

	// Token: 0x0400A3FA RID: 41978
	private Stack<menucontrol.menuSelects> history = new Stack<menucontrol.menuSelects>();

	// Token: 0x02000344 RID: 836
	public enum menuSelects
	{
		// Token: 0x0400A3FE RID: 41982
		main,
		// Token: 0x0400A3FF RID: 41983
		settings,
		// Token: 0x0400A400 RID: 41984
		selectCats,
		// Token: 0x0400A401 RID: 41985
		selectLevels,
		// Token: 0x0400A402 RID: 41986
		currencyShop,
		// Token: 0x0400A403 RID: 41987
		back,
		// Token: 0x0400A404 RID: 41988
		exit
	}

	// Token: 0x02000345 RID: 837
	public enum next_menu
	{
		// Token: 0x0400A406 RID: 41990
		nothing,
		// Token: 0x0400A407 RID: 41991
		selectCats,
		// Token: 0x0400A408 RID: 41992
		selectLevel
	}

	// Token: 0x060019FB RID: 6651 RVA: 0x000D21E0 File Offset: 0x000D03E0
	public GameObject FindWindowByName(string name)
	{
		// Returns the last window whose Name matches, not the first; null when none matches, so
		// callers that dereference the result need the name to exist.
		GameObject result = null;
		foreach (Window window in this.windows)
		{
			if (window.Name.Equals(name))
			{
				result = window.win;
			}
		}
		return result;
	}

	// Token: 0x060019FD RID: 6653 RVA: 0x000D225C File Offset: 0x000D045C
	public void SetMenu(menucontrol.menuSelects select)
	{
		// Any navigation first closes an open exit window, so a second exit or back request hides
		// it.
		if (this.ExitWindow && this.ExitWindow.activeSelf)
		{
			this.ExitWindow.SetActive(false);
		}
		// An open confirm window takes the whole request: it is closed and nothing else happens,
		// so one back press only dismisses the dialog.
		if (this.confurmWindow && this.confurmWindow.gameObject.activeSelf)
		{
			this.confurmWindow.gameObject.SetActive(false);
			return;
		}
		// Forward moves push the previous screen onto history, so back can return to it.
		switch (select)
		{
		case menucontrol.menuSelects.main:
			this.history.Push(this.current);
			this.current = select;
			this.Main();
			break;
		case menucontrol.menuSelects.settings:
			this.history.Push(this.current);
			this.current = select;
			this.Settings();
			break;
		case menucontrol.menuSelects.selectCats:
			this.history.Push(this.current);
			this.current = select;
			this.SelectCats();
			break;
		case menucontrol.menuSelects.selectLevels:
			this.history.Push(this.current);
			this.current = select;
			this.Select_Level();
			break;
		case menucontrol.menuSelects.currencyShop:
			this.history.Push(this.current);
			this.current = select;
			this.OpenShop();
			break;
		case menucontrol.menuSelects.exit:
			this.history.Push(this.current);
			this.current = select;
			this.showExitWindow();
			break;
		case menucontrol.menuSelects.back:
		{
			// Once Start's entry has been popped the history is empty, and back only closes the exit
			// window above.
			if (this.history.Count == 0)
			{
				break;
			}
			menucontrol.menuSelects menuSelects = this.history.Pop();
			switch (menuSelects)
			{
			// Going back onto main opens the exit window rather than the main screen.
			case menucontrol.menuSelects.main:
				this.current = menuSelects;
				this.showExitWindow();
				break;
			case menucontrol.menuSelects.settings:
				this.current = menuSelects;
				this.Settings();
				break;
			case menucontrol.menuSelects.selectCats:
				this.current = menuSelects;
				this.SelectCats();
				break;
			case menucontrol.menuSelects.selectLevels:
				this.current = menuSelects;
				this.Select_Level();
				break;
			case menucontrol.menuSelects.currencyShop:
				this.current = menuSelects;
				this.OpenShop();
				// A popped exit or back value matches no case and only leaves current unchanged.
				break;
			}
			break;
		}
		}
	}

	// Token: 0x060019FE RID: 6654 RVA: 0x000D23E3 File Offset: 0x000D05E3
	private void Awake()
	{
		// Other scripts reach this menu through Instance, so it is set in Awake, before any Start
		// can call it.
		menucontrol.Instance = this;
	}

	// Token: 0x060019FF RID: 6655 RVA: 0x000D23EC File Offset: 0x000D05EC
	private void Enable(int i)
	{
		// Hides every window and then shows at most one; an index at or past Count leaves all of
		// them hidden.
		foreach (Window window in this.windows)
		{
			window.DisActive();
		}
		if (i < this.windows.Count)
		{
			this.windows[i].Active();
		}
	}

	// Token: 0x06001A00 RID: 6656 RVA: 0x000D236A File Offset: 0x000D056A
	private void Main()
	{
		this.fishes.SetActive(false);
		this.catAttempts.SetActive(false);
		this.Enable(0);
	}

	// Token: 0x06001A01 RID: 6657 RVA: 0x00010F6C File Offset: 0x0000F16C
	public void Settings()
	{
		this.Enable(1);
		SoundPlayer.Instance.PlayClick();
	}

	// Token: 0x06001A02 RID: 6658 RVA: 0x000D2460 File Offset: 0x000D0660
	private void Update()
	{
		// Escape is polled every frame and goes through back(), which maps the current screen to a
		// target.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.back();
		}
	}

	// Token: 0x06001A03 RID: 6659 RVA: 0x00002CC6 File Offset: 0x00000EC6
	private void back()
	{
		switch (this.current)
		{
		// Escape on main or currencyShop does nothing; from selectCats it opens the exit window,
		// and from exit it returns to cat selection.
		case menucontrol.menuSelects.main:
			break;
		case menucontrol.menuSelects.selectCats:
			this.SetMenu(menucontrol.menuSelects.exit);
			break;
		case menucontrol.menuSelects.exit:
			this.SetMenu(menucontrol.menuSelects.selectCats);
			break;
		case menucontrol.menuSelects.selectLevels:
			this.SetMenu(menucontrol.menuSelects.selectCats);
			break;
		case menucontrol.menuSelects.settings:
			this.SetMenu(menucontrol.menuSelects.selectCats);
			break;
		}
	}

	// Token: 0x06001A04 RID: 6660 RVA: 0x000D23E3 File Offset: 0x000D05E3
	public void SelectCats()
	{
		this.fishes.SetActive(true);
		this.catAttempts.SetActive(false);
		this.Enable(2);
		SoundPlayer.Instance.PlayClick();
		SafeAnalytics.ButtonClick("SelectCatsMenuEnter");
	}

	// Token: 0x06001A05 RID: 6661 RVA: 0x000D1528 File Offset: 0x000CF728
	public void Select_Level()
	{
		SafeAnalytics.ButtonClick("Select_Level_Button");
		this.fishes.SetActive(true);
		this.catAttempts.SetActive(true);
		this.Enable(3);
		SoundPlayer.Instance.PlayClick();
	}

	// Token: 0x06001A06 RID: 6662 RVA: 0x00002CC6 File Offset: 0x00000EC6
	public void OpenShop()
	{
		this.Enable(4);
	}

	// Token: 0x06001A07 RID: 6663 RVA: 0x000D24EC File Offset: 0x000D06EC
	private void Start()
	{
		// The default of 1 makes the first run wipe every saved pref once, then the flag is stored
		// as 0 so later runs keep their saves.
		if (PlayerPrefs.GetInt("FirstLaunchClear", 1) == 1)
		{
			Debug.LogError("DELETE SAVINGS");
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("FirstLaunchClear", 0);
		}
		// SetMenu pushes the initial current (main, the enum default) onto history, so a later
		// back has something to pop. NextLevel names the screen another scene asked for.
		if (menucontrol.NextLevel == menucontrol.next_menu.selectLevel)
		{
			this.SetMenu(menucontrol.menuSelects.selectLevels);
			return;
		}
		this.SetMenu(menucontrol.menuSelects.selectCats);
		this.current = menucontrol.menuSelects.selectCats;
	}

	// Token: 0x06001A08 RID: 6664 RVA: 0x0001125A File Offset: 0x0000F45A
	public void LoardFirstLevel()
	{
		// Energy is only taken when isAccessBuyOfEnergy allows it, and before the load starts, so
		// a refused attempt costs nothing.
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("1");
		}
	}

	// Token: 0x06001A09 RID: 6665 RVA: 0x0001127D File Offset: 0x0000F47D
	public void LoadSecondLevel()
	{
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("4");
		}
	}

	// Token: 0x06001A0A RID: 6666 RVA: 0x000112A0 File Offset: 0x0000F4A0
	public void LoadThirdLevel()
	{
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("outside");
		}
	}

	// Token: 0x06001A0B RID: 6667 RVA: 0x00002CC8 File Offset: 0x00000EC8
	public void SelectAndSaveCat()
	{
		this.SaveCat();
	}

	// Token: 0x06001A0C RID: 6668 RVA: 0x000112C3 File Offset: 0x0000F4C3
	public void NoAds()
	{
		Shop.Instance.BuyNoads();
	}

	// Token: 0x06001A0D RID: 6669 RVA: 0x000112A0 File Offset: 0x0000F4A0
	public void Exit()
	{
		Application.Quit();
	}

	// Token: 0x06001A0E RID: 6670 RVA: 0x000112CF File Offset: 0x0000F4CF
	public void SaveCat()
	{
		Prefs.Save("Selected", Cats3DMove.Instance.GetCurrent());
	}

	// Token: 0x06001A0F RID: 6671 RVA: 0x00010F6C File Offset: 0x0000F16C
	public void BackToMain()
	{
		this.SetMenu(menucontrol.menuSelects.back);
	}

	// Token: 0x06001A10 RID: 6672 RVA: 0x000112EC File Offset: 0x0000F4EC
	public void ShowExitWindow()
	{
		this.SetMenu(menucontrol.menuSelects.exit);
	}

	// Token: 0x06001A11 RID: 6673 RVA: 0x000112F5 File Offset: 0x0000F4F5
	private void showExitWindow()
	{
		if (this.ExitWindow && !this.ExitWindow.activeSelf)
		{
			this.ExitWindow.SetActive(true);
		}
	}

	// Token: 0x06001A12 RID: 6674 RVA: 0x000D2624 File Offset: 0x000D0824
	public void SetConfurmWindowCat()
	{
		if (this.confurmWindow)
		{
			this.confurmWindow.gameObject.SetActive(true);
			// The price comes from the currently shown cat, so the text and the buy callback both
			// refer to that cat.
			int price = Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].price;
			string discription = string.Format(Localizator.GetString("confurm_buy_cat_discription"), price);
			this.confurmWindow.Set(new EventDelegate(Cats.Instance.buyCurrent), string.Empty, discription, price.ToString());
		}
	}

	// Token: 0x06001A13 RID: 6675 RVA: 0x000D26BC File Offset: 0x000D08BC
	public void SetConfurmWindowDressItem()
	{
		this.confurmWindow.gameObject.SetActive(true);
		int price;
		string discription;
		// When the current hat is already open, the cloak is the item offered for purchase.
		if (!DressScript.instance.isCurrentHatOpen())
		{
			price = DressScript.instance.HatsDress[DressScript.currentHat].GetPrice();
			discription = string.Format(Localizator.GetString("cs_hat"), price);
		}
		else
		{
			price = DressScript.instance.CloaksDress[DressScript.currentCloak].GetPrice();
			discription = string.Format(Localizator.GetString("cs_col"), price);
		}
		this.confurmWindow.Set(new EventDelegate(DressScript.instance.BuyCurrentItem), string.Empty, discription, price.ToString());
	}

	// Token: 0x06001A14 RID: 6676 RVA: 0x0001130C File Offset: 0x0000F50C
	public void SetConfurmWindowLevel(EventDelegate Action, string title, string discription, string price)
	{
		this.confurmWindow.gameObject.SetActive(true);
		this.confurmWindow.Set(Action, title, discription, price);
	}

	// Token: 0x06001A15 RID: 6677 RVA: 0x000D2778 File Offset: 0x000D0978
	public void SetConfurmWindowEnergy()
	{
		this.confurmWindow.gameObject.SetActive(true);
		// Offers to refill to the default count: with a default of 5 and 2 left, 3 are bought at 3
		// * ENEGRY_PRICE.
		int attemptsToBuy = EnergyForGame.DEFF_ATTEMPT_COUNT - EnergyForGame.Inst.GetCountAttempts();
		int price = attemptsToBuy * EnergyForGame.ENEGRY_PRICE;
		string discription = string.Format(Localizator.GetString("want_buy"), attemptsToBuy, price);
		this.confurmWindow.Set(new EventDelegate(EnergyForGame.Inst.BuyEnergy), string.Empty, discription, price.ToString());
	}
}
