/*
 * Keeps one persistent list of cats and reloads their bought flags from PlayerPrefs once a second.
 * The first instance survives scene loads and becomes Instance, and any later copy is destroyed
 * through the static kostil flag.
 */
using UnityEngine;
using SimpleJSON;
using System;

//Хранилище котов и данных о них
public class Cats : MonoBehaviour
{
	public static Cats Instance;
	public static bool kostil = false;
	public static Action OnAllCatsUnlocked = () => {};
	public Cat[] cats = new Cat[9];
	


	void Awake()
	{
		if (kostil == true)
			Destroy(gameObject);
		else {

			kostil = true;
			DontDestroyOnLoad (gameObject);
			Instance = this;
			InvokeRepeating ("CheckForBuy", 0, 1f);
		}
	}
	void Start()
	{
		CheckForBuy ();
	}

	void Update()
	{
	}

	public void buyCurrent()
	{
		int i = Cats3DMove.Instance.GetCurrent ();
		if (Instance.cats [i].bought == false) {
			Instance.cats [i].BuyCat ();
		}
	}

	public void CheckRestoreCats()
	{
        if(Application.loadedLevelName != "loading")
        {

            // Owning either the second non-consumable or the all-cats store item unlocks every
            // cat.
            if (PELLATORStoreManager.Instance.nonconsumables[1].bought || PELLATORStoreManager.Instance.FindItemByID("com.zaltarel.CatSimulator3Dmops.allcats").bought)
            {
                Cats.Instance.cats [0].BuyAllCats ();
            }
            
            CheckForBuy();
        }
	}
	public void CheckForBuy()
	{
		bool flag = false;
		foreach (Cat a in cats)
		{
			if (PlayerPrefs.HasKey(a.name))
			{
				a.bought = true;
			}
			else
			{
				flag = true;
				a.bought = false;
			}
		}
		// flag stays false only when every cat already had a saved key. The check repeats each
		// second, so OnAllCatsUnlocked fires again on each pass.
		if (!flag)
		{
			OnAllCatsUnlocked();
		}

		// Cat 0 is forced open and saved after the all-unlocked test, so on a first run its
		// missing key still counts as locked.
		cats[0].bought = true;
		Prefs.Save(cats[0].name,1);
	}

	public bool isCatOpen(int index)
	{
		 // An out-of-range index is logged and reported as not open.
		 if (index >= 0 && index < cats.Length)
		{
			return cats[index].isBought();
		}
		CDebug.LogError("error index Cats.cs");
		return false;
	}


}
