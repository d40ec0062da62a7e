/*
 * Builds the menu scene from a text script that Session runs, then checks the game's objects
 * directly. Scene returns one long script: sound, the cats from CatsScene, the wardrobe, a row of
 * three cat platforms, menucontrol with its five windows, the confirm window, the buy/play check
 * and the fish counter, ending with a frame. Each test runs that script, then sends keys, clicks
 * or method calls, and checks which windows are active, what the labels say and what PlayerPrefs
 * saved. The static helpers at the bottom find an object by path and read its state. Keys puts a
 * frame after every key, so each press is handled before the next one.
 */
using System.Text;
using Host;
using UnityEngine;
using Xunit;
using static UnityEngine.PlayerPrefs;

namespace Game.Tests;
// The menu scene: menucontrol's windows, confirm window (Ok), fish, three cats on platforms, wardrobe, Buy/Play.
public class MenuTests
{
	/// <summary>
	/// Path prefixes reused in script lines: the part before the colon names an object and the part
	/// after it names a component; W and Sel end in a slash so that a child name can be appended.
	/// </summary>
	const string M = "UI/menucontrol:menucontrol", P = "UI/menucontrol:playClick", W = "UI/Windows/", Sel = "UI/Windows/SelectCats/", Ok = "UI/Ok/Button";

	static string Scene()
	{
		// NextLevel is static, so it keeps whatever an earlier test or scene left in it; setting
		// it here makes every build start from the same value.
		menucontrol.NextLevel = menucontrol.next_menu.nothing;
		StringBuilder s = new StringBuilder("scene menu\nnew Sound SoundPlayer AudioSource\n" + CatsScene() + "new Dress DressScript\n");
		string[] tabs = { "cats", "cloak", "hat" }, windows = { "Main", "Settings", "SelectCats", "SelectLevels", "Shop" };
		string d = "set Dress:DressScript.";
		// Three wardrobe tabs and three items of each kind: item i is saved under the key cloak{i}
		// or hat{i}, cloaks cost 30 and hats 20, and every item starts inactive.
		for (int i = 0; i < 3; i++)
			s.Append($"{d}{tabs[i]}Button @Dress/{tabs[i]}:UISprite\nnew Dress/Cloaks/C{i}\nactive Dress/Cloaks/C{i} false\n"
				+ $"{d}CloaksDress[{i}].itemName cloak{i}\n{d}CloaksDress[{i}].price 30\nnew Dress/Hats/H{i}\nactive Dress/Hats/H{i} false\n{d}HatsDress[{i}].itemName hat{i}\n{d}HatsDress[{i}].price 20\n");
		// The platform array is cleared, then filled index by index; platform i sits at x = 6i (0,
		// 6 and 12), which is why selecting cat 1 later moves the row to x = -6.
		s.Append("new Row Cats3DMove\nset Row:Cats3DMove.cam @Camera:Camera\nset Row:Cats3DMove.catsPlatforms null\n");
		for (int i = 0; i < 3; i++)
			s.Append($"new Row/P{i} rotator\nset Row/P{i}:Transform.localPosition {i * 6},0,0\nset Row:Cats3DMove.catsPlatforms[{i}] @Row/P{i}\nset Row/P{i}:Transform.name Player\n");
		// Buy and Play under SelectCats are wired into CheckBuy below, and the tests expect
		// exactly one of the two to be shown at a time.
		s.Append($"new UI/menucontrol menucontrol playClick\nnew UI/Ok ConfurmWindow\nnew {Sel}CheckBuy CheckBuy\nnew {Sel}Play playClick\nnew Fish/Error UISprite TweenColor\nnew Fish fishesController\n");
		// Window slots 0 to 4 are Main, Settings, SelectCats, SelectLevels and Shop, in the order
		// of the windows array.
		for (int i = 0; i < 5; i++)
			s.Append($"set {M}.windows[{i}].win @{W}{windows[i]}\n");
		// Field wirings written as path.field value pairs; a value starting with @ names an
		// object, optionally followed by :Component.
		string ok = "UI/Ok:ConfurmWindow.", buy = Sel + "CheckBuy:CheckBuy.", fish = "Fish:fishesController.";
		foreach (string f in new[] { "Dress:DressScript.Cloaks @Dress/Cloaks", "Dress:DressScript.Hats @Dress/Hats", M + ".fishes @Fish", M + ".catAttempts @UI/CatAttempts",
			M + ".ExitWindow @UI/Exit", M + ".confurmWindow @UI/Ok:ConfurmWindow", ok + "_title @UI/Ok/Title:UILabel", ok + "_discription @UI/Ok/Text:UILabel", ok + "_price @UI/Ok/Price:UILabel",
			ok + "btn @UI/Ok/Button:UIEventTrigger", buy + "buyButton @" + Sel + "Buy", buy + "playButton @" + Sel + "Play", buy + "dialogWindow @" + Sel + "Dialog",
			buy + "PriceLabel @" + Sel + "Buy/Price:UILabel", fish + "scoreSpr @Fish/Count:UILabel", fish + "errorSpr @Fish/Error", "Fish/Error:TweenColor.enabled false" })
			s.Append("set " + f + "\n");
		// The confirm and exit windows must start inactive because the tests check when they
		// appear; the closing frame lets the components start up before the test goes on.
		return s + "active UI/Ok false\nactive UI/Exit false\nnew UI/Next UISprite BoxCollider CheckNext\nnew UI/Prev UISprite BoxCollider CheckPrev\nnew UI/CatName UILabel GetCatName\nframe\n";
	}

	/// <summary>
	/// Scene() is called before the run, so its reset of NextLevel happens before next_Level is
	/// called in the script; the menu then opens on SelectLevels instead of its first window.
	/// </summary>
	[Fact]
	public void MenuScreensOpenAndBackWalksTheirHistory()
	{
		using Session s = new Session();
		string menu = Scene();
		Assert.Contains("DELETE SAVINGS", s.Run("scene 1\nnew L/Sound SoundPlayer\nnew L/Next next_level_tutor\ncall L/Next:next_level_tutor.next_Level\n" + menu));
		// Reset again once the menu is built, so this test leaves NextLevel as Scene found it.
		menucontrol.NextLevel = menucontrol.next_menu.nothing;
		Assert.True(Shown(W + "SelectLevels") && !Shown(W + "SelectCats") && Shown("UI/CatAttempts"));
		// Escape, then Settings, then the currency shop: the shop replaces settings, and one
		// ClickBack brings Settings back.
		s.Run(Keys("Escape") + $"call {P}.ClickSettings\ncall {P}.ClickCurrencyShop");
		Assert.True(Shown(W + "Shop") && !Shown(W + "Settings"));
		s.Run($"call {P}.ClickBack");
		Assert.True(Shown(W + "Settings"));
		// After the second back, Escape leaves SelectCats shown with the exit window open over it.
		s.Run($"call {P}.ClickBack\n" + Keys("Escape"));
		Assert.True(Shown(W + "SelectCats") && Shown("UI/Exit"));
		// The confirm window is forced open first, so ClickMenu is checked closing both it and the
		// exit window while keeping SelectCats.
		s.Run(Keys("Escape") + $"active UI/Ok true\ncall {P}.ClickMenu");
		Assert.True(!Shown("UI/Exit") && !Shown("UI/Ok") && Shown(W + "SelectCats"));
		string c = "Panels:MenuController";
		// MenuController is a separate panel switcher: after one frame it shows only the character
		// panel, and Settings swaps that for the settings panel.
		s.Run($"new Panels MenuController\nset {c}.CharacterPanel @Panels/C\nset {c}.ChooseLevelPanel @Panels/L\nset {c}.SettingsPanel @Panels/S\nframe");
		Assert.True(Shown("Panels/C") && !Shown("Panels/L") && !Shown("Panels/S"));
		s.Run($"call {c}.Settings");
		Assert.True(!Shown("Panels/C") && Shown("Panels/S"));
		// StringBuilder.Insert with a count of 5 builds five backs in one run; none of them may
		// throw or reopen the exit window.
		string backs = s.Run(new StringBuilder().Insert(0, $"call {P}.ClickBack\n", 5).ToString());
		Assert.True(!backs.Contains("Exception") && !Shown("UI/Exit"));
	}

	[Fact]
	public void CarouselStepsBetweenTheCats()
	{
		using Session s = new Session();
		s.Run(Scene());
		// Murka, cat 0, comes first, so the Prev arrow is unlit.
		Assert.True(Text("UI/CatName") == "Murka" && !Lit("UI/Prev"));
		// D steps to Barsik; the rotator is off right after the step and comes back within 300
		// frames, once Barsik's platform faces forward within one degree.
		s.Run(Keys("D"));
		rotator spin = Find("Row/Player").GetComponent<rotator>();
		Transform barsik = Cats3DMove.Instance.catsPlatforms[1];
		Assert.False(spin.enabled);
		for (int i = 0; i < 300 && !spin.enabled; i++) s.Run("frame");
		Assert.True(spin.enabled && Vector3.Angle(barsik.forward, Vector3.forward) < 1f);
		// After 60 more frames the row has slid to -6, the negative of platform 1's x, checked to
		// one decimal place.
		s.Run("frame 60");
		Assert.Equal(-6f, Find("Row").transform.position.x, 1);
		Assert.True(Text("UI/CatName") == "Barsik" && !Shown("Dress/cats"));
		// Two steps right from cat 1 stop at cat 2, the last one, and Next's collider is switched
		// off.
		s.Run(Keys("RightArrow RightArrow"));
		Assert.True(Cats3DMove.Instance.current == 2 && !Find("UI/Next").GetComponent<BoxCollider>().enabled);
		float before = barsik.eulerAngles.y;
		// A touch dragged 30 px to the right turns Barsik's platform by -30 degrees in one frame;
		// DeltaAngle keeps the comparison correct across the 0/360 wrap.
		Input.HostTouches(new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30f, 0f) } });
		s.Run("frame");
		Assert.Equal(-30f, Mathf.DeltaAngle(before, barsik.eulerAngles.y), 0);
		s.Run(Keys("A") + "frame 90");
		Assert.True(spin.enabled);
		// GetCat with number 1 must take cat 1's material, checked by reference.
		Material fur = new Material();
		Cats.Instance.cats[1].mat = fur;
		s.Run("new Model SkinnedMeshRenderer GetCat\nset Model:GetCat.number 1\nframe");
		Assert.Same(fur, Find("Model").GetComponent<SkinnedMeshRenderer>().material);
	}

	[Fact]
	public void BuyingACatSpendsFishAndKeepsItAfterARestart()
	{
		using Session s = new Session();
		// Shop.isPaid is static; with it cleared, a cat with innApp set gets the in-app button
		// instead of the fish and video buttons.
		Shop.isPaid = false;
		string info = Scene() + "set Cats:Cats.cats[1].innApp 1\nnew Info getCost\n";
		// Each entry wires the getCost field named before the colon to Info/ plus the whole entry,
		// e.g. costInnApp:UILabel becomes set Info:getCost.costInnApp @Info/costInnApp:UILabel.
		foreach (string f in new[] { "FishBtn", "FishBtnAndroid", "VideoBtn", "InnAppBtn", "costInnApp:UILabel", "textForFish:UILabel", "textForInnapp:UILabel", "name:UILabel", "age:UILabel", "discription:UILabel" })
			info += $"set Info:getCost.{f.Split(':')[0]} @Info/{f}\n";
		// 150 fish, then D to Barsik, who costs 100: Buy shows price 100 and Play is hidden.
		s.Run(info + "call Fish:fishesController.BuyFishes 150\n" + Keys("D"));
		Assert.True(Shown(Sel + "Buy") && !Shown(Sel + "Play") && Text(Sel + "Buy/Price") == "100");
		Assert.True(Shown("Info/InnAppBtn") && !Shown("Info/FishBtn") && !Shown("Info/VideoBtn") && Text("Info/costInnApp") == "100");
		Assert.True(Text("Info/name") == "Barsik" && Text("Info/age") == "Age:\n3 years" && Text("Info/discription").StartsWith("A bold"));
		s.Run(Keys("Return"));
		Assert.True(Text("UI/Ok/Text") == "Buy this cat for 100 fish?" && Text("UI/Ok/Price") == "100");
		// Confirming spends 150 - 100 = 50 fish, closes the window and swaps Buy for Play.
		s.Run($"click {Ok}\nframe");
		Assert.True(Text("Fish/Count") == "50" && !Shown("UI/Ok") && Shown(Sel + "Play"));
		// Return now plays: the level list opens and the chosen cat's index 1 is saved as
		// Selected.
		s.Run(Keys("Return"));
		Assert.True(Shown(W + "SelectLevels") && GetInt("Selected") == 1);
		// The cats are built again after a new CommandHost, with the kostil flag cleared, so
		// cats[1].bought must come back from what the purchase saved, while cat 2 stays unbought.
		new CommandHost();
		Cats.kostil = false;
		s.Run(CatsScene() + "frame");
		Assert.True(Cats.Instance.cats[1].bought && !Cats.Instance.cats[2].bought);
	}

	[Fact]
	public void DressingBuysItemsForFishAndSelectCatSavesTheOutfit()
	{
		using Session s = new Session();
		// 60 fish; in the cloak view two D steps from the start land on cloak 1, and the cloak
		// tab's sprite is set to alpha 0.8.
		s.Run(Scene() + "call Fish:fishesController.BuyFishes 60\ncall Dress:DressScript.ShowCloaks\n" + Keys("D D"));
		Assert.True(Shown("Dress/Cloaks/C1") && !Shown("Dress/Cloaks/C0") && Find("Dress/cloak").GetComponent<UISprite>().alpha == 0.8f);
		Assert.True(Shown(Sel + "Buy") && Text(Sel + "Buy/Price") == "30");
		s.Run(Keys("Return"));
		Assert.Equal("Buy this cloak for 30 fish?", Text("UI/Ok/Text"));
		// After the cloak, 60 - 30 = 30 fish remain; the hat view steps to hat 0, and this time
		// SetConfurmWindowDressItem opens the confirm text instead of Return.
		s.Run($"click {Ok}\nframe\ncall Dress:DressScript.ShowHats\n" + Keys("D") + $"call {M}.SetConfurmWindowDressItem");
		Assert.True(Shown("UI/Ok") && Text("UI/Ok/Text") == "Buy this hat for 20 fish?");
		s.Run($"click {Ok}\nframe");
		// Both items are saved as 1 under their keys, and 30 - 20 = 10 fish remain.
		Assert.True(Shown(Sel + "Play") && Text("Fish/Count") == "10" && GetInt("cloak1") == 1 && GetInt("hat0") == 1);
		string c = "UI/Char/Select:char_select";
		// char_select is wired while UI/Char is inactive and only then activated, so its fields
		// are set before it starts; SelectCat opens the levels and saves cat 0 with cloak 1 and
		// hat 0.
		s.Run($"call {P}.ClickSelectLevel\ncall {P}.ClickSelectCat\nnew UI/Char\nactive UI/Char false\nnew UI/Char/Select char_select\nset {c}.menuContr @{M}\nset {c}.name @UI/Char/Box/Name:UILabel\n"
			+ $"set {c}.fish_count @UI/Char/Fish:UILabel\nset {c}.progress @UI/Char/Bar:UISprite\nactive UI/Char true\ncall {c}.SelectCat");
		Assert.True(Shown(W + "SelectLevels"));
		Assert.Equal("0 1 0", GetInt("Selected") + " " + GetInt("CurrentCloak") + " " + GetInt("CurrentHat"));
	}

	[Fact]
	public void LabelsAreLocalised()
	{
		using Session s = new Session();
		// Two labels get localisation keys as their text, one Text gets no key set, and
		// localizeLevel formats its level number; one frame applies them all.
		s.Run("scene menu\nnew L/Battle UILabel\nset L/Battle:UILabel.text cs_cat\nadd L/Battle localizeMe\nnew L/Restore Text localizeMe\n"
			+ "new L/Shell Text\nset L/Shell:Text.text cs_shell\nadd L/Shell LocalizeMeCanvas\nnew L/Level UILabel localizeLevel\nset L/Level:localizeLevel.level 3\nframe");
		Assert.True(Text("L/Battle") == "Cat battle" && Text("L/Level") == "Level 3");
		Assert.Equal("Restore purchases", Find("L/Restore").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("Shell game", Find("L/Shell").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void IsCatOpenKeepsToItsBoundsAndCheckForBuyReadsTheSavedKeys()
	{
		using Session s = new Session();
		s.Run(Scene());
		Cats cats = Cats.Instance;
		// Index 0 is open from the start, and -1 and 3 fall outside the three cats, return false
		// and log an error naming Cats.cs.
		Assert.True(cats.isCatOpen(0) && !cats.isCatOpen(1) && !cats.isCatOpen(-1) && !cats.isCatOpen(3) && s.Output.Contains("error index Cats.cs"));
		int unlocked = 0;
		System.Action count = () => unlocked++;
		Cats.OnAllCatsUnlocked += count;
		// With every saved key deleted and only Barsik and Ryzhik saved, the first CheckForBuy
		// marks cats 0 and 2 bought and saves Murka without raising OnAllCatsUnlocked; only the
		// second call raises it, once.
		DeleteAll();
		SetInt("Barsik", 1);
		SetInt("Ryzhik", 1);
		cats.CheckForBuy();
		Assert.True(unlocked == 0 && cats.cats[0].bought && cats.cats[2].bought && GetInt("Murka") == 1);
		cats.CheckForBuy();
		// Removed before the assert, so the static event holds no handler from this test.
		Cats.OnAllCatsUnlocked -= count;
		Assert.Equal(1, unlocked);
	}

	[Fact]
	public void APurchaseShortOfFishSpendsNothing()
	{
		using Session s = new Session();
		// 20 fish against Barsik's 100: confirming starts the error flash and closes the window,
		// without saving Barsik and keeping 20 fish both shown and saved.
		s.Run(Scene() + "call Fish:fishesController.BuyFishes 20\n" + Keys("D Return") + $"click {Ok}");
		TweenColor flash = Find("Fish/Error").GetComponent<TweenColor>();
		Assert.True(flash.enabled && !Shown("UI/Ok") && Shown(W + "SelectCats") && !HasKey("Barsik"));
		Assert.True(Text("Fish/Count") == "20" && GetInt("currency") == 20);
		// The flash turns itself off within 40 frames.
		s.Run("frame 40");
		Assert.False(flash.enabled);
		// Back to cat 0, then cloak 0 at 30 against 20 fish: confirming opens the shop window and
		// saves nothing.
		s.Run(Keys("A") + "call Dress:DressScript.ShowCloaks\n" + Keys("D Return") + $"click {Ok}");
		Assert.True(Shown(W + "Shop") && !HasKey("cloak0") && Text("Fish/Count") == "20");
	}

	[Fact]
	public void TheWardrobeStopsAtItsEnds()
	{
		using Session s = new Session();
		// Four D steps over three hats stop at index 2, the last one, and unlight Next.
		s.Run(Scene() + "call Dress:DressScript.ShowHats\n" + Keys("D D D D"));
		Assert.True(DressScript.currentHat == 2 && Shown("Dress/Hats/H2") && !Shown("Dress/Hats/H1"));
		Assert.False(Lit("UI/Next"));
		// Four A steps go below hat 0 to -1, where no hat is shown; confirming with nothing chosen
		// must neither throw nor leave the window open.
		string printed = s.Run(Keys("Return A A A A") + $"click {Ok}");
		Assert.True(DressScript.currentHat == -1 && !Shown("Dress/Hats/H0") && !printed.Contains("Exception") && !Shown("UI/Ok"));
		Assert.False(Lit("UI/Prev"));
		string d = "DC:DressController";
		// The same bounds in DressController with two cloaks: three NextCloth calls stop at 1,
		// three PrevCloth calls reach -1, and buying at -1 must not throw.
		s.Run($"new DC/C/C0\nnew DC/C/C1\nnew DC DressController\nset {d}.Cloaks @DC/C\nframe\n"
			+ $"call {d}.ShowCloaks\ncall {d}.NextCloth\ncall {d}.NextCloth\ncall {d}.NextCloth");
		Assert.True(DressController.State == DressState.Cloaks && DressController.currentCloak == 1 && Shown("DC/C/C1") && !Shown("DC/C/C0"));
		printed = s.Run($"call {d}.PrevCloth\ncall {d}.PrevCloth\ncall {d}.PrevCloth\ncall {d}.BuyCurrentItem");
		Assert.True(DressController.currentCloak == -1 && !Shown("DC/C/C0") && !printed.Contains("Exception"));
	}

	/// <summary>
	/// Three cats: Murka with no price set, Barsik at 100 and Ryzhik at 200; the list is cleared
	/// first so that indices 0 to 2 are exactly these.
	/// </summary>
	static string CatsScene() { return "new Cats Cats\nset Cats:Cats.cats null\nset Cats:Cats.cats[0].name Murka\nset Cats:Cats.cats[1].name Barsik\nset Cats:Cats.cats[1].price 100\nset Cats:Cats.cats[2].name Ryzhik\nset Cats:Cats.cats[2].price 200\n"; }
	/// <summary>
	/// For example "D A" becomes key D, frame, key A, frame, one command per line.
	/// </summary>
	static string Keys(string keys) { return string.Concat(System.Array.ConvertAll(keys.Split(' '), k => "key " + k + "\nframe\n")); }
	static GameObject Find(string path) { return CommandHost.Find(path); }
	static bool Lit(string path) { return Find(path).GetComponent<UISprite>().enabled; }
	static bool Shown(string path) { return Find(path).activeSelf; }
	static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
}
