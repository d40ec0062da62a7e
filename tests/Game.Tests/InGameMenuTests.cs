/*
 * Drives the in-game menu, the end screens, the result screen and the tutorial through scripted
 * Session runs, then checks printed state, Time.timeScale, PlayerPrefs and static menu fields.
 * Level, EndPanel, Result and Tutorial build their scenes as script text, and tests run one of
 * them before sending keys, ad events, frames or direct method calls. One Session serves several
 * Run calls in a test, so later scripts see the objects and statics the earlier ones left. Tests
 * run a builder again when they need a fresh scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests;

// Issue 7: in a level, the pause menu, the result screen and the tutorial.
public class InGameMenuTests
{
	/// <summary>
	/// Appended after a step so the printed State line shows where the menu ended up, such as
	/// Pause, Normal or Win.
	/// </summary>
	const string State = "print UI NGameMenu.State\n";

	static string Call(string method)
	{
		// Builds a script line that invokes the named method on the NGameMenu component of the UI
		// object.
		return "call UI:NGameMenu." + method + "\n";
	}

	// A level with its in-game menu; TemplateWidget and UserWidget are left for the menu to find under its root.
	static string Level(bool autoResume = true)
	{
		// UI stays inactive while its components and fields are set and is activated only at the
		// end, so Unity starts those components with everything already wired. Every public
		// GameObject field of NGameMenu is found by reflection and pointed at an object named W/
		// plus the field's name, so a new field gets its own object without editing this script;
		// the three buttons then get their click scripts.
		return "scenes loading menu 0 1 4\nscene 1\nnew HUD interfaceController\nnew Sound SoundPlayer AudioSource\nnew UI\nactive UI false\nadd UI UIRoot NGameMenu BannerSetup\nset UI:NGameMenu.AutoResume " + autoResume
			+ "\nset UI:NGameMenu.TemplateRoot @UI:UIRoot\nnew UI/TemplateWidget UIWidget\nnew UI/UserWidget UIWidget\nset UI:BannerSetup.menuWidget @UI/TemplateWidget:UIWidget\n"
			+ string.Concat(typeof(NGameMenu).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => "set UI:NGameMenu." + f.Name + " @W/" + f.Name + "\n"))
			+ "add W/playBackButton returntogame\nadd W/menuButton returntomenu\nadd W/restartButton replay_game\nactive UI true\nframe\n";
	}

	[Fact]
	public void PauseAndResumeSetTheTimeScale()
	{
		using Session s = new Session();
		// The volume check below expects the music source to keep this value of 0.3 through the
		// pause and resume.
		UserSettings.MusicVolume = 0.3f;
		s.Run(Level() + "new Music AudioSource MusicPlayer\n");
		// The first Escape pauses and stops time at 0; the second returns to Normal and a time
		// scale of 1.
		Assert.Contains("State = Pause", s.Run("key Escape\nframe\n" + State));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("State = Normal", s.Run("key Escape\nframe\n" + State));
		Assert.Equal(1f, Time.timeScale);
		// The music plays on at the player's volume.
		Assert.Contains("volume = 0.3", s.Run("print Music AudioSource.volume"));
		// Winning shows winLabel and slows time to 0.6 rather than stopping it; losing afterwards
		// shows lossLabel.
		Assert.Contains("  winLabel\n", s.Run(Call("OnWon") + "print W"));
		Assert.Equal(0.6f, Time.timeScale);
		Assert.Contains("  lossLabel\n", s.Run(Call("OnLost") + "print W"));
	}

	[Fact]
	public void RestartAndMenuLoad()
	{
		using Session s = new Session();
		// Read first because the counter is static and may hold counts from other tests, so only
		// the rise of 1 is checked.
		int before = AMEvents.AMEvents.ApplicationInactiveCalls;
		string printed = s.Run(Level() + "new Res CustomResourcesManager\n" + Call("OnRestartButton_Click"));
		// Splitting on the marker gives one more piece than there are matches; the level's own
		// load plus the restart's make 2.
		Assert.Equal(2, printed.Split("scene 1 loaded").Length - 1);
		Assert.Equal(before + 1, AMEvents.AMEvents.ApplicationInactiveCalls);
		Assert.Contains("scene menu loaded", s.Run(Level() + Call("OnMenuButton_Click")));
	}

	[Theory]
	[InlineData("pause"), InlineData("interstitial"), InlineData("cross")]
	public void AdEventsForceAPauseResumeUndoes(string ad)
	{
		using Session s = new Session();
		s.Run(Level());
		// Each kind of ad event leaves the game paused once ten frames have passed, and a resume
		// event restores Normal.
		Assert.Contains("State = Pause", s.Run("ad " + ad + "\nframe 10\n" + State));
		Assert.Contains("State = Normal", s.Run("ad resume\n" + State));
	}

	[Fact]
	public void HideAndShowWidgetsFoundUnderRoot()
	{
		using Session s = new Session();
		s.Run(Level());
		// After Hide only the template widget is turned off, and Escape then leaves the state at
		// Normal instead of pausing.
		Assert.Contains("  TemplateWidget (inactive)", s.Run(Call("Hide") + "print UI"));
		Assert.Contains("State = Normal", s.Run("key Escape\nframe\n" + State));
		// HideAll also turns off UserWidget, which no field names but which sits under the same
		// template root; ShowAll leaves nothing under UI inactive.
		Assert.Contains("  UserWidget (inactive)", s.Run(Call("Show") + Call("HideAll") + "print UI"));
		Assert.DoesNotContain("inactive", s.Run(Call("ShowAll") + "print UI"));
	}

	[Fact]
	public void PauseMenuButtons()
	{
		using Session s = new Session();
		s.Run(Level());
		// Pausing by the button and then calling the returntogame script's ReturnClick brings the
		// state back to Normal.
		Assert.Contains("State = Normal", s.Run(Call("OnPauseButton_Click") + "call W/playBackButton:returntogame.ReturnClick\n" + State));
		Assert.Contains("scene 1 loaded", s.Run("call W/restartButton:replay_game.replay"));
		// Leaving through the menu button also resets the time scale to 1 and points the menu at
		// cat selection.
		Assert.Contains("scene Menu loaded", s.Run(Level() + Call("OnPauseButton_Click") + "call W/menuButton:returntomenu.ReturnClick"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(menucontrol.next_menu.selectCats, menucontrol.NextLevel);
	}

	// The end panel is the GUI's child 3 and the in-game panel its child 1, as gamecontroller has them.
	const string EndPanel = "new V/Top\nnew V/Game/Timer UIWidget TweenAlpha\nnew V/Pause\nnew V/End next_level_tutor\nnew G gamecontroller\nset G:gamecontroller.enabled false\nset G:gamecontroller.menu @V\nset G:gamecontroller.timerPanel @V/Game/Timer\n";

	[Fact]
	public void NextLevelTutorButtons()
	{
		using Session s = new Session();
		// After a win the in-game panel is turned off and continueGame is called; 70 frames later
		// play is Normal at time scale 1, the Game panel is active again with its timer hidden,
		// and the End panel is inactive.
		string printed = s.Run(Level() + EndPanel + Call("OnWon") + "active V/Game false\ncall V/End:next_level_tutor.continueGame\nframe 70\nprint V\n" + State);
		Assert.Contains("State = Normal", printed);
		Assert.Contains("  Game\n    Timer (inactive)", printed);
		Assert.Contains("  End (inactive)", printed);
		Assert.Equal(1f, Time.timeScale);
		// next_Level prints the level it unlocks, stores 2 as opened_level and points the menu at
		// level selection.
		Assert.Contains("UNLOCKING 2", s.Run("call V/End:next_level_tutor.next_Level"));
		Assert.Equal(2, PlayerPrefs.GetInt("opened_level"));
		Assert.Equal(menucontrol.next_menu.selectLevel, menucontrol.NextLevel);
		// realNextLevel loads the scene named 4, while next returns to the menu and clears
		// NextLevel to nothing.
		Assert.Contains("scene 4 loaded", s.Run(Level() + EndPanel + "call V/End:next_level_tutor.realNextLevel"));
		Assert.Contains("scene menu loaded", s.Run(Level() + EndPanel + "call V/End:next_level_tutor.next"));
		Assert.Equal(menucontrol.next_menu.nothing, menucontrol.NextLevel);
	}

	[Fact]
	public void DisableMenuWhileInterstitial()
	{
		using Session s = new Session();
		// A menu scene holding only a disableMenu object whose top and bottom fields point at two
		// siblings under UI.
		s.Run("scenes menu\nscene menu\nnew UI/Ads disableMenu\nset UI/Ads:disableMenu.top @UI/Top\nset UI/Ads:disableMenu.bottom @UI/Bottom");
		Assert.Contains("  Top (inactive)\n  Bottom (inactive)", s.Run("call UI/Ads:disableMenu.Otklychit\nprint UI"));
		// An interstitial ad event makes both halves active again.
		Assert.Contains("  Top\n  Bottom\n", s.Run("ad interstitial\nprint UI"));
	}

	// The result screen of a level that scored the given points.
	static string Result(string scene, int points)
	{
		// gamecontroller is disabled, so Unity calls none of its Update methods and it only
		// carries score_count. The score's nlb, plb and gcb fields, its nine cat icons and its
		// five star and sound pairs each get an object under S, and 200 frames let the result
		// screen fill in.
		return "scenes 0 1 4\nscene " + scene + "\nnew G gamecontroller\nset G:gamecontroller.enabled false\nset G:gamecontroller.score_count " + points + "\nnew S score\n" + string.Concat("nlb plb gcb".Split().Select(b => "set S:score." + b + " @S/" + b + "\n"))
			+ string.Concat(Enumerable.Range(0, 9).Select(i => "set S:score.cat_icons[" + i + "] @S/Cat" + i + "\n"))
			+ string.Concat(Enumerable.Range(0, 5).Select(i => "set S:score.stars[" + i + "] @S/Star" + i + "\nset S:score.sounds[" + i + "] @S/Sound" + i + "\n"))
			+ "set S:score.result_score @S/Result:UILabel\nframe 200\n";
	}

	[Fact]
	public void ResultScreen()
	{
		using Session s = new Session();
		// The player named by the Name pref starts with 10 under its own key and has cat 2
		// selected.
		PlayerPrefs.SetString("Name", "Murka");
		PlayerPrefs.SetInt("Murka", 10);
		PlayerPrefs.SetInt("Selected", 2);
		// With 170 points in scene 4 the label shows 170, star 2 stays hidden while its sound
		// shows, star 3 shows, and only the selected cat's icon is active. The player's count
		// rises from 10 to 13, and the per-player opened level and best score become 1 and 170.
		string printed = s.Run(Result("4", 170) + "print S");
		Assert.Contains("Result [UILabel {text=\"170\"", printed);
		Assert.Contains("  Star2 (inactive)\n  Sound2\n  Star3\n", printed);
		Assert.Contains("  Cat1 (inactive)\n  Cat2\n  Cat3 (inactive)", printed);
		Assert.Equal(13, PlayerPrefs.GetInt("Murka"));
		Assert.Equal(1, PlayerPrefs.GetInt("Murka_opened_level"));
		Assert.Equal(170, PlayerPrefs.GetInt("Murka_bestscore"));
		// time_result copies the in-game clock text, here 1:15, into the result label within one
		// frame.
		Assert.Contains("text = 1:15", s.Run("new T time_result\nset T:time_result.game_time @T/Game:UILabel\nset T:time_result.result_time @T/Result:UILabel\nset T/Game:UILabel.text 1:15\nframe\nprint T/Result UILabel.text"));
		printed = s.Run("new E enableStars\nset E:enableStars.LeftStar @E/L:UITexture\nset E:enableStars.CenterStar @E/C:UITexture\nset E:enableStars.RightStar @E/R:UITexture\ncall E:enableStars.EnableStars 2\nprint E");
		// EnableStars 2 leaves the center and right stars filled; after EnableStars 0 the right
		// star's texture is disabled.
		Assert.Contains("C [UITexture {fillAmount=1, alpha=1}]\n  R [UITexture {fillAmount=1, alpha=0.8627451}]", printed);
		Assert.Contains("R [UITexture (disabled)", s.Run("call E:enableStars.EnableStars 0\nprint E"));
	}

	const string Tutorial = "scenes 0 menu\nscene 0\nnew UI/Joy TweenScale\nnew UI/Joy/Base\nnew UI/Joy/Stick TweenPosition\nnew UI/jump UISprite BoxCollider\nnew G gamecontroller\nset G:gamecontroller.enabled false\nset G:gamecontroller.jostick @UI/Joy\n"
		+ "add G TutorialController\nset G:TutorialController.vasa @Vase\nset G:TutorialController.finish @Finish\nnew P1 tutor_part\nset P1:tutor_part.finish @Finish\nnew P2 tutor_part2\nset P2:tutor_part2.finish @Sign\n"
		+ "new F Final\nset F:Final.Obj @Reward\nnew Cat\ntag Cat Player\nnew Sofa\ntag Sofa Tutor\nset G:gamecontroller.timer 10\nframe\n";

	[Fact]
	public void TutorialWaitsForInputFinalSavesDone()
	{
		using Session s = new Session();
		// Before any input the joystick tweens play, the vase is hidden and the timer reads 90,
		// not the 10 the script set.
		string printed = s.Run(Tutorial + "print UI\nprint Vase\nprint G gamecontroller.timer");
		Assert.Contains("Joy [TweenScale]", printed);
		Assert.Contains("Stick [TweenPosition]", printed);
		Assert.Contains("Vase (inactive)", printed);
		Assert.Contains("timer = 90", printed);
		// Space stops the joystick's scale tween, shows the vase and enables the jump button's
		// collider.
		printed = s.Run("key Space\nframe\nprint UI\nprint Vase\nprint UI/jump BoxCollider.enabled");
		Assert.Contains("Joy [TweenScale (disabled)]", printed);
		Assert.Contains("Vase\n", printed);
		Assert.Contains("enabled = True", printed);
		// tutor_part shows Finish when the Player-tagged cat enters; tutor_part2 ignores a stay by
		// the Tutor-tagged sofa and shows Sign only while the cat stays.
		Assert.Contains("Finish\n", s.Run("trigger enter P1 Cat\nprint Finish"));
		Assert.Contains("Sign (inactive)", s.Run("trigger stay P2 Sofa\nprint Sign"));
		Assert.Contains("Sign\n", s.Run("trigger stay P2 Cat\nprint Sign"));
		// Final hides itself, shows the reward and stores TutorialDone as 1; a later run of the
		// same tutorial then starts with the first part and Final already inactive.
		printed = s.Run("trigger enter F Cat\nprint F\nprint Reward");
		Assert.Contains("F (inactive)", printed);
		Assert.Contains("Reward\n", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
		printed = s.Run(Tutorial + "print P1\nprint F");
		Assert.Contains("P1 (inactive)", printed);
		Assert.Contains("F (inactive)", printed);
	}

	[Fact]
	public void SkipTutorOneTimeTutorKrikNull()
	{
		using Session s = new Session();
		// Skipping from closeOnGame returns to the menu aimed at cat selection, while
		// gamecontroller's own SkipTutor returns with NextLevel cleared to nothing.
		Assert.Contains("scene menu loaded", s.Run(Tutorial + "new Skip closeOnGame\ncall Skip:closeOnGame.SkipTutor"));
		Assert.Equal(menucontrol.next_menu.selectCats, menucontrol.NextLevel);
		Assert.Contains("scene menu loaded", s.Run(Tutorial + "call G:gamecontroller.SkipTutor"));
		Assert.Equal(menucontrol.next_menu.nothing, menucontrol.NextLevel);
		// With KrikTime at 50 and CurLevel 2, sixty frames later the skip button is hidden, the
		// hint shows and KrikTime is back at 0.
		krikbytime.KrikTime = 50f;
		PlayerPrefs.SetInt("CurLevel", 2);
		string hint = "new Hint oneTimeTutor\nset Hint:oneTimeTutor.key hint_jump\nset Hint:oneTimeTutor.keyKode Space\n";
		string printed = s.Run(Tutorial + "new Skip closeOnGame\n" + hint + "new Shout KrikNull\nframe 60\nprint Skip\nprint Hint");
		Assert.Contains("Skip (inactive)", printed);
		Assert.Contains("Hint [oneTimeTutor]", printed);
		Assert.Equal(0f, krikbytime.KrikTime);
		// A hint hides on its key or after 5 s, and shows once per player.
		Assert.Contains("Hint (inactive)", s.Run("key Space\nframe\nprint Hint"));
		// The hint_jump key, already shown once, starts hidden on a fresh run; hint_run, never
		// shown, hides by itself after 310 frames.
		Assert.Contains("Hint (inactive)", s.Run(Tutorial + hint + "frame\nprint Hint"));
		Assert.Contains("Hint (inactive)", s.Run(Tutorial + hint.Replace("jump", "run") + "frame 310\nprint Hint"));
	}

	[Fact]
	public void PauseTwiceKeepsTimeScaleEndScreensStay()
	{
		using Session s = new Session();
		s.Run(Level());
		// A custom time scale of 0.5 must survive an ad pause, a manual pause on top of it and the
		// ad's resume.
		Time.timeScale = 0.5f;
		s.Run("ad pause\nframe 20\n" + Call("OnPauseButton_Click") + "ad resume");
		Assert.Equal(0.5f, Time.timeScale);
		// Once won, neither Escape nor the HUD's pause click moves the state away from Win.
		Assert.Contains("State = Win", s.Run(Call("OnWon") + "key Escape\nframe\ncall HUD:interfaceController.PauseClick\n" + State));
	}

	[Fact]
	public void ResumeUndoesOnlyAStillForcedPause()
	{
		using Session s = new Session();
		s.Run(Level());
		// A pause the player chose is not undone by an ad's resume.
		Assert.Contains("State = Pause", s.Run(Call("OnPauseButton_Click") + "ad resume\n" + State));
		// Returning to play between the ad pause and a new manual pause ends the forced pause, so
		// the later resume must leave the manual one alone.
		string leftThenPausedAgain = "ad pause\nframe 10\n" + Call("OnPlayBackButton_Click") + "frame 120\n" + Call("OnPauseButton_Click") + "ad resume\n";
		Assert.Contains("State = Pause", s.Run(Call("OnPlayBackButton_Click") + leftThenPausedAgain + State));
		// With AutoResume false, the ad's resume leaves even the forced pause in place.
		Assert.Contains("State = Pause", s.Run(Level(false) + "ad pause\nframe 10\nad resume\n" + State));
	}

	[Fact]
	public void NextLevelChecks()
	{
		using Session s = new Session();
		// By index, as an unknown index or name is refused; a name goes before the index.
		Assert.Contains("scene 4 loaded", s.Run(Level() + "set UI:NGameMenu.NextLevel 4\nset UI:NGameMenu.NextLevel 9\nset UI:NGameMenu.NextLevelName nowhere\n" + Call("OnNextLevelButton_Click")));
		// The level's scenes are loading, menu, 0, 1 and 4, so index 4 is the scene named 4 and
		// index 9 lies past all five; here the name 0 takes precedence over index 4.
		Assert.Contains("scene 0 loaded", s.Run(Level() + "set UI:NGameMenu.NextLevel 4\nset UI:NGameMenu.NextLevelName 0\n" + Call("OnNextLevelButton_Click")));
		// With opened_level already at 3 the unlock reports 3, not the 2 that
		// NextLevelTutorButtons sees.
		PlayerPrefs.SetInt("opened_level", 3);
		Assert.Contains("UNLOCKING 3", s.Run(Level() + EndPanel + "call V/End:next_level_tutor.next_Level"));
	}

	[Fact]
	public void ScorePaysOnceTutorialFirstTimeOnly()
	{
		using Session s = new Session();
		// Scene 4 pays 3 on its first result; the first scene 0 result pays 3 more and sets
		// tutor_compl, and a repeat of scene 0 pays nothing.
		s.Run(Result("4", 100) + "frame 100");
		Assert.Equal(3, PlayerPrefs.GetInt(""));
		s.Run(Result("0", 100));
		Assert.Equal(6, PlayerPrefs.GetInt(""));
		Assert.Equal(1, PlayerPrefs.GetInt("tutor_compl"));
		s.Run(Result("0", 100));
		Assert.Equal(6, PlayerPrefs.GetInt(""));
	}
}
