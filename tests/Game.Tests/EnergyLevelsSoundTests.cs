/*
 * Xunit tests for the energy bar and shop, level starts, the level map, the level frames and the
 * sound settings. Each test opens a Session, builds a scene from text commands passed to s.Run,
 * calls game methods by path, and checks the printed state or PlayerPrefs. Static state outlives a
 * session: EnergyForGame.FreezTimeEnergy, Shop.isPaid and the PlayerPrefs table. Start therefore
 * resets the flags before each test builds its scene. The assertions treat one attempt as 0.2 of
 * energy: 0.25 shows 1, 0.4 shows 2, 0.8 shows 4 and a full 1 shows 5.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EnergyLevelsSoundTests
	{
		// The menu scene's energy bar and energy shop (with the wait button), fish counter, confirm window and menucontrol.
		const string EnergyMenu = @"scenes menu 1 4 outside
scene menu
new M/SoundPlayer SoundPlayer AudioSource
new M/Fishes/Count UILabel
new M/Fishes/Error UISprite TweenColor
new M/Fishes fishesController
set M/Fishes:fishesController.scoreSpr @M/Fishes/Count:UILabel
set M/Fishes:fishesController.errorSpr @M/Fishes/Error
new M/Confirm/Text UILabel
new M/Confirm/Price UILabel
new M/Confirm/Buy UIEventTrigger
new M/Confirm ConfurmWindow
set M/Confirm:ConfurmWindow._title @M/Confirm/Price:UILabel
set M/Confirm:ConfurmWindow._discription @M/Confirm/Text:UILabel
set M/Confirm:ConfurmWindow._price @M/Confirm/Price:UILabel
set M/Confirm:ConfurmWindow.btn @M/Confirm/Buy:UIEventTrigger
active M/Confirm false
new M/menucontrol menucontrol
set M/menucontrol:menucontrol.fishes @M/Fishes
set M/menucontrol:menucontrol.catAttempts @M/Attempts
set M/menucontrol:menucontrol.confurmWindow @M/Confirm:ConfurmWindow
new M/Shop/Wait/Time UILabel
active M/Shop false
add M/Shop CheckInternet
set M/Shop:CheckInternet.onlyWaitButton true
set M/Shop:CheckInternet.waitButton @M/Shop/Wait
new M/E/Bar UISprite
new M/E/Frame UISprite TweenColor
set M/E/Frame:TweenColor.enabled false
new M/E/Label UILabel
active M/E false
add M/E EnergyForGame
set M/E:EnergyForGame.ProgressEnergy[0] @M/E/Bar:UISprite
set M/E:EnergyForGame.ProgressEnergy[1] @M/E/Back:UISprite
set M/E:EnergyForGame.ProgressEnergy[2] @M/E/Frame:UISprite
set M/E:EnergyForGame.particles @M/E/Particles
set M/E:EnergyForGame.LabelAttempts @M/E/Label:UILabel
set M/E:EnergyForGame.shop @M/Shop
active M/E true
frame
";

		// The settings window under menucontrol with MusicAndSoundController, NMenu first, the sources and SoundOnOff.
		const string SettingsMenu = @"scene menu
new M/NMenu NMenu
new M/SoundPlayer SoundPlayer AudioSource
new M/Music
active M/Music false
add M/Music AudioSource OldCustomAudioSource
set M/Music:OldCustomAudioSource.sourseType music
active M/Music true
new M/Cat audioplayer AudioSource
set M/Cat:audioplayer.sourseType sound
new M/Camera AudioListener
new M/W/Settings/MusicBar UISlider
new M/W/Settings/SoundBar UISlider
new M/W/Settings Settings SoundOnOff
set M/W/Settings:Settings.barMusic @M/W/Settings/MusicBar:UISlider
set M/W/Settings:Settings.barSound @M/W/Settings/SoundBar:UISlider
set M/W/Settings:SoundOnOff.music @M/Camera:AudioListener
set M/W/Settings:SoundOnOff.sonb @M/W/Settings/ListenerOn
set M/W/Settings:SoundOnOff.sofb @M/W/Settings/ListenerOff
new M/menucontrol menucontrol MusicAndSoundController
set M/menucontrol:menucontrol.fishes @M/Fishes
set M/menucontrol:menucontrol.catAttempts @M/Attempts
set M/menucontrol:menucontrol.windows[0].win @M/W/Main
set M/menucontrol:menucontrol.windows[1].Name Settings
set M/menucontrol:menucontrol.windows[1].win @M/W/Settings
set M/menucontrol:MusicAndSoundController.soundOnBtn @M/W/Settings/SoundOn
set M/menucontrol:MusicAndSoundController.soundOffBtn @M/W/Settings/SoundOff
set M/menucontrol:MusicAndSoundController.musicOnBtn @M/W/Settings/MusicOn
set M/menucontrol:MusicAndSoundController.musicOffBtn @M/W/Settings/MusicOff
frame 2
";

		/// <summary>
		/// Creates the session first, then resets the static flags and the FirstLaunchClear pref
		/// that it and earlier tests may have left behind.
		/// </summary>
		static Session Start()
		{
			Session s = new Session();
			EnergyForGame.FreezTimeEnergy = false;
			Shop.isPaid = false;
			PlayerPrefs.SetInt("FirstLaunchClear", 0);
			return s;
		}

		/// <summary>
		/// Stores the energy and its timestamp as strings in the current culture. SavedEnergy
		/// parses with the same culture, so the two round-trip. For example, minutesAgo 4 stamps
		/// the energy four minutes before now, which lets the game count the time spent away.
		/// </summary>
		static void SaveEnergy(float energy, double minutesAgo)
		{
			PlayerPrefs.SetString("Energy.CountEnergy", energy.ToString());
			PlayerPrefs.SetString("Energy.LastDateTime", DateTime.Now.AddMinutes(-minutesAgo).ToString());
		}

		static float SavedEnergy()
		{
			return float.Parse(PlayerPrefs.GetString("Energy.CountEnergy"));
		}

		/// <summary>
		/// Prints one member and keeps the text after the first " = ". For example,
		/// "M/Shop/Wait/Time UILabel.text = 04:59" gives "04:59".
		/// </summary>
		static string Value(Session s, string path, string member)
		{
			string line = s.Run("print " + path + " " + member).Trim();
			return line.Substring(line.IndexOf(" = ") + 3);
		}

		[Fact]
		public void EnergyShowsAttemptsSellsARefillAndHidesForPaidPlayers()
		{
			using (Session s = Start())
			{
				// 0.25 saved a minute ago shows one attempt. The first purchase is tried with no
				// fish, so the label stays at 1.
				SaveEnergy(0.25f, 1);
				s.Run(EnergyMenu);
				Assert.Equal("1", Value(s, "M/E/Label", "UILabel.text"));
				s.Run("call M/menucontrol:menucontrol.SetConfurmWindowEnergy\nclick M/Confirm/Buy");
				Assert.Equal("1", Value(s, "M/E/Label", "UILabel.text"));
				Assert.Equal("Buy 4 attempts for 8 fish?", Value(s, "M/Confirm/Text", "UILabel.text"));
				// After 25 fish are bought, the 8-fish refill fills the bar to 5 and leaves 25 - 8
				// = 17 in currency.
				s.Run("call M/Fishes:fishesController.BuyFishes 25\ncall M/menucontrol:menucontrol.SetConfurmWindowEnergy\nclick M/Confirm/Buy\nframe");
				Assert.Equal("5", Value(s, "M/E/Label", "UILabel.text"));
				Assert.Equal(17, PlayerPrefs.GetInt("currency"));
				// A further purchase at full energy must not charge, so currency stays at 17.
				s.Run("call M/E:EnergyForGame.BuyEnergy");
				Assert.Equal(17, PlayerPrefs.GetInt("currency"));
				// The flag is set only across the reactivation, so the EnergyForGame setup sees a
				// paid player. It is cleared before the assertions so that a failure cannot leave
				// it set for other tests.
				Shop.isPaid = true;
				s.Run("active M/E false\nactive M/E true");
				Shop.isPaid = false;
				Assert.Contains("Bar [UISprite (disabled)", s.Run("print M/E"));
				Assert.Contains("Label [UILabel (disabled)", s.Output);
			}
		}

		[Fact]
		public void EnergyRefillsInPlayFullAfterFiveMinutesAwayAndIsSavedOnQuit()
		{
			using (Session s = Start())
			{
				// 0.4 saved four minutes ago still shows 2, while the same energy saved six
				// minutes ago, below, opens full at 5.
				SaveEnergy(0.4f, 4);
				s.Run(EnergyMenu);
				Assert.Equal("2", Value(s, "M/E/Label", "UILabel.text"));
				s.Run("frame 60 1");
				Assert.Equal("3", Value(s, "M/E/Label", "UILabel.text"));
				// Quitting must save the energy raised in play to about 0.6, one attempt above the
				// starting 0.4.
				s.Run("quit");
				Assert.InRange(SavedEnergy(), 0.6f, 0.61f);
			}
			using (Session s = Start())
			{
				SaveEnergy(0.4f, 6);
				s.Run(EnergyMenu);
				Assert.Equal("5", Value(s, "M/E/Label", "UILabel.text"));
			}
		}

		[Fact]
		public void StartingALevelTakesAnAttemptAndSavesIt()
		{
			using (Session s = Start())
			{
				// Nothing is saved here, so the bar starts full at 5.
				s.Run(EnergyMenu);
				Assert.Equal("5", Value(s, "M/E/Label", "UILabel.text"));
				// Starting a level saves 1 - 0.2 = 0.8. Rebuilding the menu then reads that value
				// back and shows 4.
				Assert.Contains("scene 1 loaded", s.Run("call M/menucontrol:menucontrol.LoardFirstLevel"));
				Assert.InRange(SavedEnergy(), 0.8f, 0.801f);
				s.Run(EnergyMenu);
				Assert.Equal("4", Value(s, "M/E/Label", "UILabel.text"));
			}
		}

		[Fact]
		public void AStartIsRefusedWhenShortAndTheShopShowsTheWait()
		{
			using (Session s = Start())
			{
				// 0.1 is less than the 0.2 one attempt needs.
				SaveEnergy(0.1f, 1);
				s.Run(EnergyMenu);
				// A refused start loads no scene. Instead it enables the frame's TweenColor and
				// opens the shop with a wait timer starting at "04:".
				Assert.DoesNotContain("loaded", s.Run("call M/menucontrol:menucontrol.LoadSecondLevel\nframe"));
				Assert.Equal("True", Value(s, "M/E/Frame", "TweenColor.enabled"));
				Assert.StartsWith("M/Shop/Wait/Time UILabel.text = 04:", s.Run("print M/Shop/Wait/Time UILabel.text"));
				Assert.Contains("Shop [CheckInternet]", s.Run("print M"));
				// The saved energy must stay exactly 0.1, because a refused start takes nothing.
				Assert.InRange(SavedEnergy(), 0.1f, 0.1f);
			}
		}

		[Fact]
		public void LevelMapOpensUpToTheSavedLevelAndTheLoadersLoadTheirScenes()
		{
			using (Session s = Start())
			{
				// Level 2 is open, so frames R1 and R2 show, R3 and lock L2 are inactive, and lock
				// L3 stays active (its line ends without a component list).
				PlayerPrefs.SetInt("opened_level", 2);
				s.Run(EnergyMenu + @"new M/Map/R1 UITexture TweenAlpha
new M/Map/R2 UITexture TweenAlpha
new M/Map/R3 UITexture TweenAlpha
active M/Map false
add M/Map mapController
set M/Map:mapController.lvl1Ramka @M/Map/R1
set M/Map:mapController.lvl2Ramka @M/Map/R2
set M/Map:mapController.lvl3Ramka @M/Map/R3
set M/Map:mapController.lvl2Locked @M/Map/L2
set M/Map:mapController.lvl3Locked @M/Map/L3
active M/Map true");
				string map = s.Run("print M/Map");
				foreach (string shown in new[] { "R1 [", "R2 [", "R3 (inactive)", "L2 (inactive)", "L3\n" })
					Assert.Contains(shown, map);
				// Reactivating the map with level 3 open must show R3, hide L3 and reset R1's
				// TweenAlpha to disabled with fill and alpha at 1.
				PlayerPrefs.SetInt("opened_level", 3);
				map = s.Run("active M/Map false\nset M/Map/R1:TweenAlpha.enabled true\nactive M/Map true\nprint M/Map");
				foreach (string shown in new[] { "R1 [UITexture {fillAmount=1, alpha=1}, TweenAlpha (disabled)]", "R3 [", "L3 (inactive)" })
					Assert.Contains(shown, map);
				// The scene names "4" and "outside" are among those listed by the first line of
				// EnergyMenu. The menu is rebuilt before the third start because the second start
				// loaded scene 4. Two starts from full leave 1 - 2 × 0.2 = 0.6.
				Assert.Contains("scene 4 loaded", s.Run("call M/menucontrol:menucontrol.LoadSecondLevel"));
				Assert.Contains("scene outside loaded", s.Run(EnergyMenu + "call M/menucontrol:menucontrol.LoadThirdLevel"));
				Assert.InRange(SavedEnergy(), 0.6f, 0.601f);
			}
		}

		[Fact]
		public void GenerateRamkiBuildsTheFramesAndOpensThemUpToTheOpenedLevel()
		{
			using (Session s = Start())
			{
				// GenerateRamki reads "_opened_level", a different key from the map's
				// "opened_level".
				PlayerPrefs.SetInt("_opened_level", 2);
				s.Run(@"new P/Ramka Ramka HingeJoint2D Rigidbody2D UIDragScrollView
new P/Ramka/Col BoxCollider UIDragScrollView
new P/Ramka/Number UILabel
set P/Ramka:Ramka.col @P/Ramka/Col:BoxCollider
set P/Ramka:Ramka.lockIcon @P/Ramka/Lock
set P/Ramka:Ramka.number @P/Ramka/Number:UILabel
new L/Scroll UIScrollView
new L/Rope Rigidbody2D
new L/Frames GenerateRamki
set L/Frames:GenerateRamki.ramkaPrefab @P/Ramka
set L/Frames:GenerateRamki.rb @L/Rope:Rigidbody2D
set L/Frames:GenerateRamki.scrollView @L/Scroll:UIScrollView
set L/Frames:GenerateRamki.interval 3
set L/Frames:GenerateRamki.prices[20] 90
call L/Frames:GenerateRamki.generateRamka
frame");
				// Counts the frames under L/Rope by splitting the printout on "[Ramka,". 21
				// occurrences give 22 pieces, hence the - 1.
				Assert.Equal(21, s.Run("print L/Rope").Split("[Ramka,").Length - 1);
				// With level 2 opened, frame 2's lock is hidden and frame 3's lock stays active.
				Assert.Contains("Lock (inactive)", s.Run("print L/Rope/Ramka2lvl"));
				Assert.Contains("Lock\n", s.Run("print L/Rope/Ramka3lvl"));
				Assert.Contains("text=\"4\"", s.Output);
				// The price set at index 20 ends up on Ramka20lvl. Its x of 60 equals 20 × the
				// interval of 3.
				Assert.Equal("90", Value(s, "L/Rope/Ramka20lvl", "Ramka.price"));
				Assert.StartsWith("(60.0,", Value(s, "L/Rope/Ramka20lvl", "Transform.position"));
				Assert.Equal("Scroll", Value(s, "L/Rope/Ramka20lvl/Col", "UIDragScrollView.scrollView"));
				Assert.Contains("GetActualOpenedLvl => Ramka2lvl", s.Run("call L/Frames:GenerateRamki.GetActualOpenedLvl"));
			}
		}

		[Fact]
		public void SettingsButtonsAndSlidersSwitchTheSoundAndTheSourcesFollow()
		{
			using (Session s = Start())
			{
				// Turns sound and music off through the controller, moves both sliders, and then
				// turns sound off again through SoundOnOff.
				s.Run(SettingsMenu + @"call M/menucontrol:menucontrol.Settings
call M/menucontrol:MusicAndSoundController.Sound_Off
call M/menucontrol:MusicAndSoundController.Music_Off
set M/W/Settings/MusicBar:UISlider.value 0.3
set M/W/Settings/SoundBar:UISlider.value 0.6
frame 2
call M/W/Settings:SoundOnOff.Sound_Off");
				Assert.False(UserSettings.SoundEnabled);
				Assert.False(UserSettings.MusicEnabled);
				string w = s.Run("print M");
				// Each On button shows and each Off button hides once its setting is off. The
				// listener and the music source are disabled.
				foreach (string shown in new[] { "SoundOn\n", "SoundOff (inactive)", "MusicOn\n", "MusicOff (inactive)", "Camera [AudioListener (disabled)]", "Music [AudioSource (disabled)" })
					Assert.Contains(shown, w);
				// Each source's volume follows its slider: the music source takes the music
				// slider's 0.3, the cat's sound source the sound slider's 0.6.
				Assert.Equal("0.3", Value(s, "M/Music", "AudioSource.volume"));
				Assert.Equal("0.6", Value(s, "M/Cat", "AudioSource.volume"));
				s.Run("call M/menucontrol:MusicAndSoundController.Music_On\nframe");
				Assert.True(UserSettings.MusicEnabled);
				Assert.Contains("Music [AudioSource,", s.Run("print M/Music"));
			}
		}

		[Fact]
		public void SettingsAreKeptAfterARestart()
		{
			using (Session s = Start())
			{
				// The music slider is moved after Sound_Off, and Settings is called afterwards.
				s.Run(SettingsMenu + @"call M/menucontrol:MusicAndSoundController.Sound_Off
set M/W/Settings/MusicBar:UISlider.value 0.3
call M/menucontrol:menucontrol.Settings
frame");
				// Dropping the in-memory table makes the next read load the file, so the rebuilt
				// menu shows only what was written to disk.
				PlayerPrefs.Reload();
				s.Run(SettingsMenu);
				string w = s.Run("print M/W/Settings");
				// The music slider keeps 0.3 and the untouched sound slider shows 1. Sound stays
				// off while music stays on.
				foreach (string shown in new[] { "MusicBar [UISlider {value=0.3}]", "SoundBar [UISlider {value=1}]", "SoundOn\n", "SoundOff (inactive)", "MusicOff\n" })
					Assert.Contains(shown, w);
				// A music source in another scene takes the saved music volume of 0.3.
				s.Run("scene 1\nnew G/Menu NGameMenu\nactive G/Menu false\nnew G/Music AudioSource My_Audio\nset G/Music:My_Audio.isMusic true\nframe");
				Assert.Equal("0.3", Value(s, "G/Music", "AudioSource.volume"));
			}
		}
	}
}
