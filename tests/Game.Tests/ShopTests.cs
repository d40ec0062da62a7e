/*
 * Drives the shop through host scripts: each test opens a Session with a connection, builds a
 * store manager and a menu scene from script text, then buys items with purchases either declined
 * or answered as paid. It then checks labels, shown objects, statics and saved prefs. Store fills
 * the manager's item arrays while its object is inactive, and Scene adds the menu's shop objects
 * on top of that. Paid turns on paid answers for a single run, and Value and Shown read results
 * back.
 */
using System;
using com.amazon.device.iap.cpt;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
	public class ShopTests
	{
		// Purchases need a connection: each test has one unless it takes it away.
		static Session Open()
		{
			Session s = new Session();
			// Set after the Session is built, because its constructor puts the statics back to
			// their first-run values and could undo an earlier override.
			Application.internetReachabilityOverride = NetworkReachability.ReachableViaLocalAreaNetwork;
			return s;
		}

		// The store with its items ("array[i] id [member value]"), filled in while inactive as a scene holds it.
		static string Store(params string[] items)
		{
			// The manager is added to an inactive object, so all its fields are set before it
			// wakes up when the object is activated at the end.
			string s = "scenes loading menu 1\nscene loading\nnew S\nactive S false\nadd S PELLATORStoreManager\nset S:PELLATORStoreManager.subscriptions[0].id vip\n";
			foreach (string item in items)
			{
				// Splitting into at most three parts keeps "member value" whole, so
				// "consumables[0] energy value 1" gives id and idWindowsStore "energy" plus the
				// line "set S:PELLATORStoreManager.consumables[0].value 1".
				string[] p = item.Split(' ', 3);
				string at = "set S:PELLATORStoreManager." + p[0] + ".";
				s += at + "id " + p[1] + "\n" + at + "idWindowsStore " + p[1] + "\n" + (p.Length > 2 ? at + p[2] + "\n" : "");
			}
			return s + "active S true\n";
		}

		/// <summary>
		/// Setting the list to null first leaves exactly two cats, Murka at 0 and Barsik at 1;
		/// later tests read cats[1] and the "Barsik" pref.
		/// </summary>
		const string Cats = "new Cats Cats\nset Cats:Cats.cats null\nset Cats:Cats.cats[0].name Murka\nset Cats:Cats.cats[1].name Barsik\n";

		// The menu's shop: store, cats, fish counter, energy bar (at 1 attempt), a fish pack row, the no-ads button and the buy buttons.
		static readonly string Scene = Store("consumables[0] energy value 1", "consumables[1] fish3 value 3", "nonconsumables[0] noads",
			"nonconsumables[1] allcats idGooglePlay com.zaltarel.CatSimulator3Dmops.allcats", "nonconsumables[2] pro") + "scene menu\nnew Net InternetCon\n" + Cats + @"
new NoNet
active NoNet false
new Shop Shop
set Shop:Shop.noInterConnection @NoNet
new Fish/Icon UISprite TweenColor
set Fish/Icon:Transform.position 5,0,0
add Fish fishesController
set Fish:fishesController.scoreSpr @Fish:UILabel
set Fish:fishesController.errorSpr @Fish/Icon
new Shop/Row InnAppShopItem
set Shop/Row:InnAppShopItem.texture @Shop/Row/Icon:UITexture
set Shop/Row:InnAppShopItem.Name @Shop/Row/Name:UILabel
set Shop/Row:InnAppShopItem.Coins @Shop/Row/Coins:UILabel
set Shop/Row:InnAppShopItem.Price @Shop/Row/Price:UILabel
set Shop/Row:InnAppShopItem.id fish3
new Energy EnergyForGame
set Energy:EnergyForGame.ProgressEnergy[0] @Energy/Bar:UISprite
set Energy:EnergyForGame.LabelAttempts @Energy/Attempts:UILabel
set Energy:EnergyForGame.particles @Energy/Particles
set Energy:EnergyForGame.shop @Energy/Shop
new NoAds check_ads
set NoAds:check_ads.ads @NoAds/Button
new Btn
active Btn false
add Btn EnableBtn CheckInternet buttHider
set Btn:EnableBtn.normal @Btn/A
set Btn:EnableBtn.noEnternet @Btn/NoA
set Btn:CheckInternet.buy @Btn/B
set Btn:CheckInternet.noInternetBuy @Btn/NoB
set Btn:buttHider.butt @Btn/C
active Btn true
frame
call Energy:EnergyForGame.SetEnergy 0.2
frame
";

		/// <summary>
		/// The finally block turns paid answers off even when the script throws, so later runs in
		/// the same test are declined again.
		/// </summary>
		static string Paid(Session s, string script)
		{
			UnityPurchasing.TestAnswersPaid = true;
			try { return s.Run(script); }
			finally { UnityPurchasing.TestAnswersPaid = false; }
		}

		// What `print PATH Type.member` shows.
		static string Value(Session s, string path)
		{
			string line = s.Run("print " + path).Trim();
			// Takes everything after the first " = ", so "Gold Text.text = value= 50" yields
			// "value= 50" with the value's own '=' kept.
			return line.Substring(line.IndexOf(" = ") + 3);
		}

		static bool Shown(string path)
		{
			// Reads the object's own active flag, not whether its parents are active.
			return Host.CommandHost.Find(path).activeSelf;
		}

		[Fact]
		public void StoreFillsItemsRestoresKeepsItsFirstInstanceAndExampleAddsGoldOnlyWhenPaid()
		{
			using (Session s = Open())
			{
				// Nothing is paid yet, so Restore fails and the unpaid Buy leaves the gold display
				// at 0.
				string printed = s.Run(Store("consumables[0] gold value 50", "nonconsumables[0] noads") + "new Example example\nnew Gold visualizer Text\n" +
					"set Gold:visualizer.id gold\nframe\ncall Example:example.GetInfo gold\ncall S:PELLATORStoreManager.Restore\ncall Example:example.Buy gold\nframe");
				Assert.Contains("Item gold\ngold description price = $0.99", printed);
				Assert.Contains("failed to restore", printed);
				Assert.Equal("value= 0", Value(s, "Gold Text.text"));
				Paid(s, "call Example:example.Buy gold\nframe");
				Assert.Equal("value= 50", Value(s, "Gold Text.text"));
				Assert.Equal(50, PELLATORGold.Value);
				// A second manager in a new scene leaves no S2 object behind, while the first one
				// in S still reports inited after the scene change.
				Assert.Contains("no object S2", s.Run("scene menu\nnew S2 PELLATORStoreManager\nprint S2"));
				Assert.Equal("True", Value(s, "S PELLATORStoreManager.inited"));
			}
		}

		[Fact]
		public void AmazonStoreFillsItemsAndBuysOnlyWhenPaid()
		{
			using (Session s = Open())
			{
				s.Run(Store("consumables[0] gold", "nonconsumables[0] noads idAmazon amazon.noads"));
				PELLATORStoreAmazon amazon = new PELLATORStoreAmazon();
				amazon.Init(PELLATORStoreManager.Instance.all.ToArray());
				// The item is found by its Amazon id, but the success callback later reports its
				// store id "noads".
				PELLATORItemBase noads = PELLATORStoreManager.Instance.FindItemByID("amazon.noads");
				Assert.True(amazon.inited);
				Assert.Equal("$0.99", noads.price);
				string result = null;
				// Without paid answers the store calls the failure callback, not the success one.
				amazon.Buy(noads, i => result = "done", i => result = "failed");
				Assert.Equal("failed", result);
				AmazonIapV2Impl.TestAnswersPaid = true;
				try { amazon.Buy(noads, i => result = "done " + i.id, i => result = "failed"); }
				finally { AmazonIapV2Impl.TestAnswersPaid = false; }
				Assert.Equal("done noads", result);
				Assert.True(noads.bought);
			}
		}

		[Fact]
		public void PurchaseInARunIsDeclinedAndGrantsNothing()
		{
			using (Session s = Open())
			{
				// Every purchase path is tried unpaid, followed by 60 frames, so any delayed grant
				// would also show up in the checks below.
				s.Run(Scene + "call Shop/Row:InnAppShopItem.Buy\ncall Shop:Shop.Buy_1 energy\nnew M\nactive M false\nadd M menucontrol\ncall M:menucontrol.NoAds\ncall Shop:Shop.Buy_1 allcats\ncall Shop:Shop.Buy_1 pro\ncall S:PELLATORStoreManager.Restore\nframe 60");
				// The row shows the fish3 item's id, its value 3 and its price.
				Assert.Equal("fish3 3 $0.99", Value(s, "Shop/Row/Name UILabel.text") + " " + Value(s, "Shop/Row/Coins UILabel.text") + " " + Value(s, "Shop/Row/Price UILabel.text"));
				Assert.Equal("1", Value(s, "Energy/Attempts UILabel.text"));
				Assert.Equal("0", Value(s, "Fish UILabel.text"));
				Assert.True(Shown("NoAds/Button") && AMEvents.Ad.Banner.Enabled);
				Assert.False(global::Cats.Instance.cats[1].bought || Shop.isPaid || Shown("NoNet"));
				// No saved pref name contains "InApp", so a declined purchase stores nothing.
				Assert.DoesNotContain("InApp", s.Run("prefs"));
			}
		}

		[Fact]
		public void PaidEnergyItemRefillsTheEnergy()
		{
			using (Session s = Open())
			{
				// ShowShop opens Energy/Shop first, so the check below proves that the paid energy
				// item closes it again.
				Paid(s, Scene + "call Energy:EnergyForGame.ShowShop\ncall Shop:Shop.Buy_1 energy\nframe");
				Assert.Equal("5", Value(s, "Energy/Attempts UILabel.text"));
				Assert.False(Shown("Energy/Shop"));
			}
		}

		[Fact]
		public void PaidFishPackAndMissionRewardFlyInAndAreSaved()
		{
			using (Session s = Open())
			{
				Paid(s, Scene + "call Shop/Row:InnAppShopItem.Buy\nframe 2");
				// After two frames the count is still 0; the fish are still on their way to the
				// counter.
				Assert.Equal("0", Value(s, "Fish UILabel.text"));
				s.Run("frame 60\nnew N MissionsNotify\nset N:MissionsNotify.missions[5].sprite @N/Icon:UISprite\nnew G\nactive G false\nadd G gamecontroller\ncall G:gamecontroller.RewardForMissionCompletion\nframe 60");
				// After 60 more frames and the mission reward, the label and the saved "currency"
				// both read 5, covering both rewards.
				Assert.Equal("5", Value(s, "Fish UILabel.text"));
				Assert.Equal(5, PlayerPrefs.GetInt("currency"));
				// Printing the three objects shows no "(Clone)" left, so the copies made for the
				// fly-in are gone.
				Assert.DoesNotContain("(Clone)", s.Run("print Fish\nprint Shop\nprint N"));
			}
		}

		[Fact]
		public void PaidNoAdsHidesTheNoAdsButtonAndTheBanner()
		{
			using (Session s = Open())
			{
				Paid(s, Scene + "new M\nactive M false\nadd M menucontrol\ncall M:menucontrol.NoAds\nframe");
				Assert.False(Shown("NoAds/Button") || AMEvents.Ad.Banner.Enabled);
			}
		}

		[Fact]
		public void OwnedAllCatsOpenTheCatsAfterARestoreAndWhenTheStoreIsReady()
		{
			using (Session s = Open())
			{
				Paid(s, Scene + "call Shop:Shop.Buy_1 allcats\ncall S:PELLATORStoreManager.Restore");
				Assert.True(global::Cats.Instance.cats[1].bought);
				// With the key deleted, only a Shop created in a later scene can write Barsik back
				// to 1.
				PlayerPrefs.DeleteKey("Barsik");
				s.Run("scene 1\nnew Shop Shop");
				Assert.Equal(1, PlayerPrefs.GetInt("Barsik"));
			}
		}

		[Fact]
		public void PaidProSetsIsPaidAndHidesWhatPaidPlayersDoNotSee()
		{
			using (Session s = Open())
			{
				// Energy is switched off and on again so it passes through enabling with isPaid
				// already set, and then hides its bar and attempts label.
				Paid(s, Scene + "call Shop:Shop.Buy_1 pro\nnew P/Button UISprite BoxCollider ControlShopButton\nnew P/Free destoryOnFree\nactive Energy false\nactive Energy true\nframe");
				Assert.True(Shop.isPaid);
				GameObject button = Host.CommandHost.Find("P/Button");
				Assert.False(button.GetComponent<UISprite>().enabled || button.GetComponent<BoxCollider>().enabled || Shown("P/Free"));
				Assert.False(Host.CommandHost.Find("Energy/Bar").GetComponent<UISprite>().enabled);
				Assert.False(Host.CommandHost.Find("Energy/Attempts").GetComponent<UILabel>().enabled);
			}
		}

		[Fact]
		public void GetCostShowsTheInAppButtonOnlyUntilPaid()
		{
			using (Session s = Open())
			{
				// The cat is marked as an in-app cat with price 7, and M stays inactive.
				s.Run(Cats + "set Cats:Cats.cats[0].innApp 1\nset Cats:Cats.cats[0].price 7\nnew M\nactive M false\nadd M Cats3DMove\nnew C getCost");
				foreach (string f in "costFish costInnApp costFishBtnAndroid textForFish textForInnapp name age discription".Split(' '))
					s.Run("set C:getCost." + f + " @C/" + f + ":UILabel");
				foreach (string f in "FishBtn InnAppBtn VideoBtn FishBtnAndroid".Split(' '))
					s.Run("set C:getCost." + f + " @C/" + f + "\nactive C/" + f + " " + (f == "InnAppBtn" ? "false" : "true"));
				// M is inactive, so Instance is assigned here directly.
				Cats3DMove.Instance = Host.CommandHost.Find("M").GetComponent<Cats3DMove>();
				s.Run("frame");
				Assert.True(Shown("C/InnAppBtn") && !Shown("C/FishBtn"));
				Assert.Equal("7", Value(s, "C/costInnApp UILabel.text"));
				Shop.isPaid = true;
				// The buttons are set back to the opposite state, so the frame that follows shows
				// that getCost now hides the in-app button.
				s.Run("active C/InnAppBtn false\nactive C/FishBtn true\nframe");
				Assert.True(!Shown("C/InnAppBtn") && Shown("C/FishBtn"));
			}
		}

		[Fact]
		public void BuyButtonsShowWithAConnectionAndGlobBuysThroughTheStore()
		{
			using (Session s = Open())
			{
				s.Run(Scene + "call Shop:Shop.Buy_1 fish3");
				Assert.True(Shown("Btn/A") && Shown("Btn/B") && Shown("Btn/C"));
				Assert.False(Shown("Btn/NoA") || Shown("Btn/NoB") || Shown("NoNet"));
				// The first, declined call leaves noads unbought; only the paid call marks it.
				Glob.instanse.BuyNoads();
				Assert.False(PELLATORStoreManager.Instance.FindItemByID("noads").bought);
				UnityPurchasing.TestAnswersPaid = true;
				try { Glob.instanse.BuyNoads(); }
				finally { UnityPurchasing.TestAnswersPaid = false; }
				Assert.True(PELLATORStoreManager.Instance.FindItemByID("noads").bought);
			}
		}

		[Fact]
		public void WithoutAConnectionPurchasesShowTheNoConnectionPanelAndNoInternetButtons()
		{
			using (Session s = Open())
			{
				// This replaces the connection that Open set up.
				Application.internetReachabilityOverride = NetworkReachability.NotReachable;
				Paid(s, Scene + "call Shop:Shop.Buy_1 energy\nframe");
				Assert.True(Shown("NoNet") && Shown("Btn/NoA") && Shown("Btn/NoB"));
				Assert.False(Shown("Btn/A") || Shown("Btn/B") || Shown("Btn/C"));
				// Even with paid answers, nothing is granted without a connection.
				Assert.Equal("1", Value(s, "Energy/Attempts UILabel.text"));
				s.Run("active NoNet false");
				Glob.instanse.BuyNoads();
				// BuyNoads shows the panel again after the script has hidden it.
				Assert.True(Shown("NoNet"));
			}
		}

		[Fact]
		public void GoShopOpensTheCurrencyShopInTheMenuAndTheInterfaceShopInALevel()
		{
			using (Session s = Open())
			{
				s.Run(Scene + "new M menucontrol\nnew Go goToShop\ncall Go:goToShop.GoShop");
				Assert.Equal("currencyShop", Value(s, "M menucontrol.current"));
				s.Run("scene 1\nnew HUD/Shop\nactive HUD/Shop false\nadd HUD interfaceController\nset HUD:interfaceController.shop @HUD/Shop\nnew Shop Shop\nnew Go goToShop\ncall Go:goToShop.GoShop");
				Assert.True(Host.CommandHost.Find("HUD/Shop").activeSelf);
				// The new menu scene has no menucontrol, and GoShop still prints no exception
				// there.
				Assert.DoesNotContain("Exception", s.Run("scene menu\nnew Go goToShop\ncall Go:goToShop.GoShop"));
			}
		}
	}
}
