/*
 * Builds level scenes from a compact spec, plays the three minigames reached from the level's
 * spots plus the claw training, and checks fish, panels, cameras and ads shown. Scene expands the
 * spec into the line script Session runs. Level, Battle, Race and Thimbles are spec fragments
 * joined per test, so objects that Level defines, such as Spots/catBattle or MG/Panel, are used by
 * the others. Start opens a session, counts interstitial impressions in ads, buys 10 fish when the
 * spec has a fish controller, and can stand the cat in a spot. Each game test then goes through a
 * bid, a win and a loss, checking the fish balance and the ads at each step.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// The minigames of a level: the bid menu at the spots, cat battle, mouse racing, thimbles, claw training.
	public class MinigameTests
	{
		// Scene lines: "+PATH Types" is new; "PATH:Type f=v ..." sets fields, bare ones to the "*=v" value (* for the name); others are commands.
		static string Scene(string spec)
		{
			return string.Concat(spec.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Select(l =>
			{
				string[] w = l.Split(' ');
				// The *= word is the template for every bare word on its line and is not emitted
				// as a field itself.
				string all = w.FirstOrDefault(x => x.StartsWith("*="));
				if (l[0] == '+') return "new " + l.Substring(1) + "\n";
				// A first word without a colon is a command such as active, tag or add, and passes
				// through unchanged.
				if (!w[0].Contains(':')) return l + "\n";
				// Each word after the path:Type becomes its own set line on that component.
				return string.Concat(w.Skip(1).Where(x => x != all).Select(x => "set " + w[0] + "." + (x.Contains('=') ? x.Replace("=", " ") : x + " " + all.Substring(2).Replace("*", x)) + "\n"));
			}));
		}

		// HUD, fish, countdown, the in-game menu (no pause on ads, its widgets not built), the cat, the spots, the minigame menu.
		static readonly string Level = @"+Sound SoundPlayer AudioSource
+HUD interfaceController
HUD:interfaceController coinPanel=@HUD/Coins
+HUD/NoAds check_ads
+HUD/Error UISprite TweenColor
+fishes fishesController
+Timer/Label UILabel
+Timer Timer
Timer:Timer label=@Timer/Label
+Cam Camera
+Spawn/Cat Controller3DExample
+MG/Panel TweenScale
+MG minigameController
+GM
active GM false
add GM NGameMenu
GM:NGameMenu FullscreenShowPause=false enabled=false
active GM true
HUD/NoAds:check_ads ads=@HUD/NoAds
fishes:fishesController scoreSpr=@HUD/Fish:UILabel errorSpr=@HUD/Error
Spawn/Cat:Controller3DExample MovementJoystick=@HUD/Controls:CNJoystick
MG:minigameController CatCamera=@Cam catSimUIElements[0]=@HUD/Controls startMissionZones[0]=@Spots/Npc catSpawner=@Spawn bidPanel=@MG/Panel
MG:minigameController mouseChoosePanel=@MG/Choose blackScreen=@MG/Black:Image title bidLabel chooseMouseBidLabel *=@MG/*:Text
" + string.Concat("catBattle mouseRacing naperstki".Split(' ').Select(n => $"+Spots/{n} BoxCollider\ntag Spots/{n} {n}\n"));

		// The fighting cat and the enemy are wired asleep and woken together; their bars and labels; the panels; enemies 0 to 5.
		static readonly string Battle = @"+B
active B false
+B/Cat MainCatScript Animator Animation StartRunScript DeathScript
+B/Enemy Animator EnemyCat
+B/Enemy/Body MeshRenderer
+BN/Icon UISprite EnemyCatIcon
+BN/Icon/Bar UISlider
+BN/Icon/Value UILabel
+BN/Energy UISlider
B/Enemy/Body:MeshRenderer materials[0]=@Grey
B/Enemy:EnemyCat EnemyLivesIcon=@BN/Icon:EnemyCatIcon MainCat=@B/Cat:MainCatScript
B/Cat:MainCatScript Enemy=@B/Enemy:EnemyCat EnemyLivesIcon=@BN/Icon:EnemyCatIcon speedStandBy=1 speedRunning=4 resentDelay=0.5 energyForClaw=0.1
B/Cat:MainCatScript Claw=@BN/Claw:Button ClawImage=@BN/ClawImage:Image LivesIcon=@BN/Lives EnergyIcon=@BN/Energy FallDown EndRun Up PussyPaws *=@B/*
B/Cat:MainCatScript Arrow LeftHand RightHand LeftHandButton RightHandButton Yuppi cut *=@BN/*
B/Cat:MainCatScript LiveValue LiveStartValue EnergyValue EnergyStartValue ForceStartValue *=@BN/*:UILabel
B/Cat:MainCatScript MyAudio PreFightMusic FightMusic AttackAudio ClawsAudio RunAudio HissAudio GongAudio *=@B/Sound:AudioSource
B/Cat:MainCatScript WinMusicAudio LossMusicAudio *=@B/*:AudioSource
B/EndRun:Transform position=0,0,4
B/Up:Transform position=0,0.5,4
B/Cat:StartRunScript EndRun=@B/EndRun
active B true
+BC catBattleController
BC:catBattleController battleGameobject=@B catBattleNGUI=@BN catBattleUI=@BU WinPanel=@BU/Win LosePanel=@BU/Lose startCatBattleArea=@Spots/catBattle
" + string.Concat(Enumerable.Range(0, 6).Select(i => "B/Enemy:EnemyCat enemyMaterials[" + i + "]=@M" + i + "\nBN/Icon:EnemyCatIcon catIcons[" + i + "]=@I" + i + "\n"));

		/// <summary>
		/// The three mice go into mouses as 0 spyro, 1 brain and 2 pinky, the order the arrows step
		/// through.
		/// </summary>
		const string Race = @"+R
+RU/Count Text TweenScale
+RC mouseRacingController
RC:mouseRacingController spyro brain pinky *=@R/*
RC:mouseRacingController mouses[0]=@R/spyro mouses[1]=@R/brain mouses[2]=@R/pinky followCamera=@R/Cam:SmoothFollow music=@R/Music:AudioSource mouseRacing=@R
RC:mouseRacingController startMissionArea=@Spots/mouseRacing startMouseArea=@R/Start winPanel=@RU/Win losePanel=@RU/Lose nextMouseButton=@MG/Next
RC:mouseRacingController prevMouseButton=@MG/Prev countdownLabel=@RU/Count:Text
";

		// Three cups tagged naperstok, 5 units in front of the thimbles camera; the mouse at the screen's centre points at the middle one.
		static readonly string Thimbles = @"+T Animator
+TC naperstkiController
TC:naperstkiController camera=@T/Cam:Camera music=@T/Music:AudioSource naperstkiAnim=@T:Animator startMissionArea=@Spots/naperstki naperstkiCat=@T/Cat
TC:naperstkiController ball=@T/Ball winPanel=@TU/Win losePanel=@TU/Lose
" + string.Concat("LMR".Select((c, i) => $"+T/{c} BoxCollider\ntag T/{c} naperstok\nT/{c}:Transform localPosition={i - 1},0,5\nTC:naperstkiController naperstki[{i}]=@T/{c}\n"));

		/// <summary>
		/// Interstitial impressions since the last Start; it is static, so Start sets it back to 0.
		/// </summary>
		static int ads;

		// A session with the scene built, 10 fish and, given a spot, the cat standing in it through the countdown.
		static Session Start(string scene, string spot = null)
		{
			Session s = new Session();
			ads = 0;
			AMEvents.Ad.Interstitial.Impression += () => ads++;
			// Only a spec that creates fishes gets the 10 fish, so ClawTraining, which has none,
			// skips the purchase.
			s.Run(Scene(scene) + "frame\n" + (scene.Contains("+fishes") ? "call fishes:fishesController.BuyFishes 10\n" : "") + (spot == null ? "" : "trigger stay Spawn/Cat Spots/" + spot + "\nframe 4 1"));
			return s;
		}

		static GameObject G(string path) { return CommandHost.Find(path); }
		static bool On(string path) { return G(path).activeSelf; }
		static T C<T>(string path) { return G(path).GetComponent<T>(); }
		/// <summary>
		/// The balance comes from the saved currency key, not from a label.
		/// </summary>
		static int Fish { get { return PlayerPrefs.GetInt("currency"); } }

		[Fact]
		public void BidMenuAtASpot()
		{
			// No spot is given to Start, so the test runs the spot trigger itself and times the
			// panel.
			using (Session s = Start(Level + Thimbles))
			{
				// Two frames in the spot are not yet enough for the bid panel; after two more and
				// a key it opens, hiding the spawn and the HUD controls.
				s.Run("trigger stay Spawn/Cat Spots/naperstki\nframe 2 1");
				Assert.False(On("MG/Panel"));
				s.Run("frame 2 1\nkey Minus\nframe");
				Assert.True(On("MG/Panel") && !On("Spawn") && !On("HUD/Controls"));
				Assert.Equal("Shell game", C<Text>("MG/title").text);
				Assert.Equal("2", C<Text>("MG/bidLabel").text);
				// The bid starts at 2, and five steps up (four incBid calls and Plus) reach 12, so
				// each step adds 2.
				s.Run(string.Concat(Enumerable.Repeat("call MG:minigameController.incBid\n", 4)) + "key Plus\nframe\nkey Return\nframe 3 1");
				Assert.Equal("12", C<Text>("MG/bidLabel").text);
				// A bid of 12 against 10 fish leaves the fish and the panel as they were, with the
				// thimbles camera still off.
				Assert.True(Fish == 10 && On("MG/Panel") && !C<Camera>("T/Cam").enabled);
				// Four steps down give 12 - 4 × 2 = 4; playing spends it (10 - 4 = 6), and 29
				// frames in the black screen is at about half alpha.
				s.Run(string.Concat(Enumerable.Repeat("call MG:minigameController.decBid\n", 3)) + "key Minus\nframe\nkey Return\nframe\nkey Return\nframe 29");
				Assert.Equal(6, Fish);
				Assert.True(Math.Abs(C<Image>("MG/Black").color.a - 0.5f) < 0.1f && !C<Camera>("T/Cam").enabled);
				// 69 frames into the fade the thimbles camera is on and the panel gone; 60 frames
				// later the black screen is inactive.
				s.Run("frame 40");
				Assert.True(C<Camera>("T/Cam").enabled && !On("MG/Panel"));
				s.Run("frame 60");
				Assert.False(On("MG/Black"));
				// Returning brings back the spawn and the HUD controls and clears the static
				// isMinigame.
				s.Run("call TC:naperstkiController.ReturnToMainGame\nframe 130");
				Assert.True(On("Spawn") && On("HUD/Controls") && !minigameController.isMinigame);
			}
		}

		// Left and right paws in turns (mouse buttons 0 and 1), 5 frames apart, 40 times.
		static readonly string Paws = string.Concat(Enumerable.Range(0, 40).Select(i => "mouse 640 360 " + (i % 2) + " click\nframe 5\n"));

		[Fact]
		public void CatBattle()
		{
			using (Session s = Start(Level + Battle, "catBattle"))
			{
				// Return bids the default 2 (10 - 2 = 8); W runs the cat to Up at (0, 0.5, 4), yet
				// the fight has not started and the no-ads badge is hidden.
				s.Run("key Return\nframe 130\nkey W\nframe 120");
				Assert.Equal(8, Fish);
				Assert.Equal(new Vector3(0, 0.5f, 4), G("B/Cat").transform.position);
				Assert.False(MainCatScript.instance.isStart || On("HUD/NoAds"));
				// 130 frames later the fight is on and the paw buttons are shown.
				s.Run("frame 130");
				Assert.True(MainCatScript.instance.isStart && On("BN/LeftHandButton"));
				// A paw takes force/2 (2.5); L, R, L: the third is a combo (5); claws out, L again: double force (5).
				s.Run("mouse 640 360 0 click\nframe\nmouse 640 360 1 click\nframe");
				Assert.Equal("95", C<UILabel>("BN/Icon/Value").text);
				s.Run("mouse 640 360 0 click\nframe");
				Assert.Equal("90", C<UILabel>("BN/Icon/Value").text);
				s.Run("key Space\nframe\nmouse 640 360 0 click\nframe");
				Assert.Equal("85", C<UILabel>("BN/Icon/Value").text);
				// Forty alternating paws win: the badge shows, 8 + 4 = 12 fish, and the cat has
				// spent energy.
				s.Run(Paws + "frame 130");
				Assert.True(On("BU/Win") && On("HUD/NoAds") && Fish == 12 && MainCatScript.instance.energy < 20f);
				// After Restart and a second win the fish stay at 12, and the win music plays
				// again after being stopped.
				s.Run("call B/WinMusicAudio:AudioSource.Stop\ncall BC:catBattleController.Restart\nframe 130\nkey W\nframe 300\n" + Paws + "frame 130");
				Assert.True(On("BU/Win") && Fish == 12 && C<AudioSource>("B/WinMusicAudio").isPlaying);
				// Returning after the first win saves CatNumber 1.
				s.Run("call BC:catBattleController.ReturnToGame\nframe 130");
				Assert.True(On("Spawn") && PlayerPrefs.GetInt("CatNumber") == 1);
				// The next battle: enemy 1; the cat only waits and the enemy's hits kill it.
				s.Run("trigger exit Spawn/Cat Spots/catBattle\ntrigger stay Spawn/Cat Spots/catBattle\nframe 4 1\nkey Return\nframe 130");
				EnemyCat enemy = EnemyCat.instance;
				// Enemy 1 has force 1.5 and vitality 100 and takes material M1 and icon I1 from
				// the arrays Battle fills for indices 0 to 5; invariant formatting keeps the
				// decimal point.
				Assert.Equal("1.5 100 M1 I1", FormattableString.Invariant($"{enemy.enemyForce} {enemy.enemyVitality} {C<MeshRenderer>("B/Enemy/Body").material.name} {C<UISprite>("BN/Icon").spriteName}"));
				// A loss shows one interstitial.
				s.Run("key W\nframe 2500");
				Assert.True(On("BU/Lose") && ads == 1);
				// Restart after a loss goes back to the bid panel.
				s.Run("call BC:catBattleController.Restart");
				Assert.True(On("MG/Panel"));
				// The next battle starts without the loss jingle.
				s.Run("call B/LossMusicAudio:AudioSource.Stop\nkey Return\nframe 130");
				Assert.False(C<AudioSource>("B/LossMusicAudio").isPlaying);
			}
		}

		[Fact]
		public void MouseRacingFirstAtTheFinishDecides()
		{
			using (Session s = Start(Level + Race, "mouseRacing"))
			{
				// Two A steps from the start stop at spyro, mouse 0, where Prev is hidden.
				s.Run("key A\nframe\nkey A\nframe");
				Assert.True(C<SmoothFollow>("R/Cam").target.name == "spyro" && !On("MG/Prev"));
				// D and RightArrow reach pinky, mouse 2, hiding Next; the seed command comes
				// before Return starts the race.
				s.Run("key D\nframe\ncall RC:mouseRacingController.RightArrow\nseed 1\nkey Return\nframe 62");
				Assert.True(mouseRacingController.instance.choosedMouseName == "pinky" && !On("MG/Next") && C<AudioSource>("R/Music").isPlaying);
				// 62 frames in, the countdown reads 3, and 120 frames later it reads 1: one step
				// every 60 frames.
				Assert.Equal("3", C<Text>("RU/Count").text);
				s.Run("frame 120");
				Assert.Equal("1", C<Text>("RU/Count").text);
				s.Run("frame 60");
				int wins = 0;
				// Six races, seeds 1 to 6; the mouse furthest along z has passed 10 and decides
				// whether the win or the lose panel shows.
				for (int seed = 1; seed <= 6; seed++)
				{
					s.Run((seed > 1 ? "call RC:mouseRacingController.Restart\nseed " + seed + "\nkey Return\nframe 240\n" : "") + "frame 460");
					Transform first = mouseRacingController.instance.mouses.OrderByDescending(m => m.localPosition.z).First();
					bool won = first.name == "pinky";
					Assert.True(first.localPosition.z >= 10f && On("RU/Win") == won && On("RU/Lose") != won);
					wins += won ? 1 : 0;
				}
				// Six bids of 2; each win paid 4, each loss showed an ad.
				Assert.True(wins > 0 && wins < 6 && ads == 6 - wins && Fish == 10 - 12 + 4 * wins);
				// Restart puts the mice back at z = 0 and reopens the mouse choice.
				s.Run("call RC:mouseRacingController.Restart");
				Assert.True(G("R/pinky").transform.localPosition.z == 0f && On("MG/Choose"));
				s.Run("call RC:mouseRacingController.ReturnToMainGame\nframe 130");
				Assert.True(On("Spawn") && !On("R"));
			}
		}

		[Fact]
		public void ThimblesChanceToWinDecides()
		{
			// chanceToWin is 100 in the spec for the first game and is set to 0 for the second.
			using (Session s = Start(Level + Thimbles + "TC:naperstkiController chanceToWin=100", "naperstki"))
			{
				s.Run("key Return\nframe 62");
				// 62 frames after the bid exactly one cup is lifted to y = 0.218, and the ball
				// sits 0.05 below it.
				GameObject lifted = naperstkiController.instance.naperstki.Single(c => Math.Abs(c.transform.localPosition.y - 0.218f) < 1e-4f);
				Assert.Equal(G("T/Ball").transform.position, lifted.transform.position - new Vector3(0, 0.05f, 0));
				s.Run("frame 4 1");
				Assert.True(On("T/Cat") && (bool)C<Animator>("T").Parameters["shuffle"]);
				// The click lifts the middle cup, and with chance 100 it wins: 10 - 2 + 4 = 12
				// fish.
				s.Run("key Plus\nframe 9 1\nmouse 640 360 0 click\nframe");
				Assert.Equal(0.218f, G("T/M").transform.localPosition.y, 4);
				s.Run("frame 60");
				Assert.True(On("TU/Win") && Fish == 12);
				s.Run("call TC:naperstkiController.Restart");
				Assert.True(On("MG/Panel") && !On("TU/Win"));
				// With chance 0 the same click loses: 12 - 2 = 10 fish and one ad.
				s.Run("set TC:naperstkiController.chanceToWin 0\nkey Return\nframe 14 1\nmouse 640 360 0 click\nframe 60");
				Assert.True(On("TU/Lose") && !On("TU/Win") && ads == 1 && Fish == 10);
			}
		}

		[Fact]
		public void ClawTraining()
		{
			// Each attack is one call followed by one frame.
			string attack = "call Claws:ScratchClawsScript.Attack\nframe\n";
			// No Level here, only a disabled game menu, the paws, the claws and their UI, so no
			// fish are bought.
			using (Session s = Start(@"+GM NGameMenu
GM:NGameMenu enabled=false
+Paws Animator PawsScript
+Claws ScratchClawsScript
+UI/EnergyIcon UISlider
Paws:PawsScript Scratch=@Claws:ScratchClawsScript
Claws:ScratchClawsScript isScratch=true spendingEnergy=5 youWon=3 EnergyIcon RestEnergy ForceImage ForceIcon AttackButton *=@UI/*
Claws:ScratchClawsScript EnergyCurrentValue ForceCurrentValue *=@UI/*:UILabel"))
			{
				// A fresh save: force 5 (shown as 50) and energy 20.
				Assert.Equal("50", C<UILabel>("UI/ForceCurrentValue").text);
				// With energy 20 and spendingEnergy 5, one attack leaves 15, shown as 15 / 20 =
				// 0.75.
				s.Run(attack);
				Assert.True((bool)C<Animator>("Paws").Parameters["Scratch"] && C<UISlider>("UI/EnergyIcon").value == 0.75f);
				// After three attacks the force image shows and the saved force is 5.2.
				s.Run(attack + attack);
				Assert.True(On("UI/ForceImage") && Math.Abs(PlayerPrefs.GetFloat("force") - 5.2f) < 1e-4f);
				// At 5 each, 20 energy is gone after four attacks; after the fifth the saved
				// energy is 0 and RestEnergy shows.
				s.Run(attack + attack);
				Assert.True(On("UI/RestEnergy") && PlayerPrefs.GetFloat("energy") == 0f);
				// 240 frames later the rest notice is hidden and Scratch is off.
				s.Run("frame 240");
				Assert.False(On("UI/RestEnergy") || (bool)C<Animator>("Paws").Parameters["Scratch"]);
			}
		}
	}
}
