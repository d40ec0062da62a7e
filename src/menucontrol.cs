/*
 * Drives the main menu as windows where only one is active at a time, chosen by its index in the
 * windows list. SetMenu records the screen being left on a stack, so a back request can return to
 * it. The Escape key maps each screen to a fixed neighbour, also through SetMenu. Start picks the
 * first screen from the static NextLevel, which other scenes set before loading the menu. The
 * other public methods serve buttons: they load levels after spending energy, save the chosen cat,
 * and fill the shared confirm window with a price and localized text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class menucontrol : MonoBehaviour
{
	public GameObject menu;

	public GameObject fishes;

	public GameObject catAttempts;

	public GameObject buyAllCatsWindow;

	/// <summary>
	/// Set in Awake; other scripts reach the menu through it.
	/// </summary>
	public static menucontrol Instance;

	public ConfurmWindow confurmWindow;

	public GameObject ExitWindow;

	/// <summary>
	/// Static, so it outlives scene loads; only Start reads it.
	/// </summary>
	public static menucontrol.next_menu NextLevel;

	/// <summary>
	/// Order matters, because Enable works by index: 0 main, 1 settings, 2 cat select, 3 level
	/// select, 4 shop.
	/// </summary>
	public List<Window> windows = new List<Window>();

	public static bool Launched;

	private menucontrol.menuSelects current;

	/// <summary>
	/// Holds the screens left by forward moves, newest on top. current starts as main, the enum
	/// default.
	/// </summary>
	private Stack<menucontrol.menuSelects> history = new Stack<menucontrol.menuSelects>();

	public enum menuSelects
	{
		main,
		settings,
		selectCats,
		selectLevels,
		currencyShop,
		back,
		exit
	}

	public enum next_menu
	{
		nothing,
		selectCats,
		selectLevel
	}

	/// <summary>
	/// Checks every window and keeps the last one whose name matches exactly; returns null if none
	/// matches.
	/// </summary>
	public GameObject FindWindowByName(string name)
	{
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

	public void SetMenu(menucontrol.menuSelects select)
	{
		// Any request first hides the exit window. An open confirm window takes the request
		// instead: it is closed, and no screen changes.
		if (this.ExitWindow && this.ExitWindow.activeSelf)
		{
			this.ExitWindow.SetActive(false);
		}
		if (this.confurmWindow && this.confurmWindow.gameObject.activeSelf)
		{
			this.confurmWindow.gameObject.SetActive(false);
			return;
		}
		// A forward move pushes the screen being left. For example, cat select then level select
		// then back pops cat select and reopens it.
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
			// The popped screen reopens without a push. Popping main shows the exit window rather
			// than the main window, and popping exit changes nothing.
			menucontrol.menuSelects menuSelects = this.history.Pop();
			switch (menuSelects)
			{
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
				break;
			}
			break;
		}
		}
	}

	private void Awake()
	{
		menucontrol.Instance = this;
	}

	/// <summary>
	/// Hides every window, then shows the one at i; an index past the end leaves them all hidden.
	/// </summary>
	private void Enable(int i)
	{
		foreach (Window window in this.windows)
		{
			window.DisActive();
		}
		if (i < this.windows.Count)
		{
			this.windows[i].Active();
		}
	}

	private void Main()
	{
		this.fishes.SetActive(false);
		this.catAttempts.SetActive(false);
		this.Enable(0);
	}

	public void Settings()
	{
		this.Enable(1);
		SoundPlayer.Instance.PlayClick();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.back();
		}
	}

	/// <summary>
	/// On Escape, cat select opens the exit prompt; the exit prompt, level select and settings
	/// return to cat select; main and the shop ignore the key. Each goes through SetMenu, so an
	/// open confirm window is closed instead of moving on.
	/// </summary>
	private void back()
	{
		switch (this.current)
		{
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

	public void SelectCats()
	{
		this.fishes.SetActive(true);
		this.catAttempts.SetActive(false);
		this.Enable(2);
		SoundPlayer.Instance.PlayClick();
		SafeAnalytics.ButtonClick("SelectCatsMenuEnter");
	}

	public void Select_Level()
	{
		SafeAnalytics.ButtonClick("Select_Level_Button");
		this.fishes.SetActive(true);
		this.catAttempts.SetActive(true);
		this.Enable(3);
		SoundPlayer.Instance.PlayClick();
	}

	public void OpenShop()
	{
		this.Enable(4);
	}

	private void Start()
	{
		// The default of 1 marks a first run: every saved preference is wiped once, and the flag
		// is set to 0 so later launches skip this.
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

	public void LoardFirstLevel()
	{
		// Each loader spends one energy and loads only when the energy check passes; otherwise the
		// click does nothing.
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("1");
		}
	}

	public void LoadSecondLevel()
	{
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("4");
		}
	}

	public void LoadThirdLevel()
	{
		if (EnergyForGame.Inst.isAccessBuyOfEnergy())
		{
			EnergyForGame.Inst.RemoveOneCountEnergy();
			CustomLevelLoader.LoadLevel("outside");
		}
	}

	public void SelectAndSaveCat()
	{
		this.SaveCat();
	}

	public void NoAds()
	{
		Shop.Instance.BuyNoads();
	}

	public void Exit()
	{
		Application.Quit();
	}

	public void SaveCat()
	{
		Prefs.Save("Selected", Cats3DMove.Instance.GetCurrent());
	}

	public void BackToMain()
	{
		this.SetMenu(menucontrol.menuSelects.back);
	}

	public void ShowExitWindow()
	{
		this.SetMenu(menucontrol.menuSelects.exit);
	}

	private void showExitWindow()
	{
		if (this.ExitWindow && !this.ExitWindow.activeSelf)
		{
			this.ExitWindow.SetActive(true);
		}
	}

	public void SetConfurmWindowCat()
	{
		if (this.confurmWindow)
		{
			this.confurmWindow.gameObject.SetActive(true);
			// The price comes from the cat at the carousel's current index and fills both the
			// localized text and the price label.
			int price = Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].price;
			string discription = string.Format(Localizator.GetString("confurm_buy_cat_discription"), price);
			this.confurmWindow.Set(new EventDelegate(Cats.Instance.buyCurrent), string.Empty, discription, price.ToString());
		}
	}

	public void SetConfurmWindowDressItem()
	{
		this.confurmWindow.gameObject.SetActive(true);
		int price;
		string discription;
		// A hat that is not yet open is offered first; once the current hat is open, the current
		// cloak is offered instead.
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

	public void SetConfurmWindowLevel(EventDelegate Action, string title, string discription, string price)
	{
		this.confurmWindow.gameObject.SetActive(true);
		this.confurmWindow.Set(Action, title, discription, price);
	}

	public void SetConfurmWindowEnergy()
	{
		this.confurmWindow.gameObject.SetActive(true);
		// Buys back up to the default count. With a default of 5 and 2 attempts left, 3 are bought
		// at 3 times the unit price.
		int attemptsToBuy = EnergyForGame.DEFF_ATTEMPT_COUNT - EnergyForGame.Inst.GetCountAttempts();
		int price = attemptsToBuy * EnergyForGame.ENEGRY_PRICE;
		string discription = string.Format(Localizator.GetString("want_buy"), attemptsToBuy, price);
		this.confurmWindow.Set(new EventDelegate(EnergyForGame.Inst.BuyEnergy), string.Empty, discription, price.ToString());
	}
}
