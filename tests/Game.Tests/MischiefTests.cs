/*
 * Plays the cat's mischief in a level built from script fragments, then checks the game
 * controller's counters, sounds, animator flags and HUD buttons. Start always runs Level first and
 * appends a fragment (Cheese, Slippers, Sofa, Owner, Vase or Dog) that uses Level's objects, such
 * as the controller at L/GC, the cat at L/Cat and the inactive Prefabs holder. Most checks read
 * values as printed text through Get, so counters and booleans are compared as strings such as "1"
 * or "False". Bool and Status read an animator flag and the scratch meter.
 */
using System.Globalization;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The cat's mischief in a level (cheese and mice, peeing, scratching), the owner and the dog.
	public class MischiefTests
	{
		// The level (L): its gamecontroller with what its Start looks up, the cat, the HUD, and an inactive holder for prefabs.
		const string Level = @"
new Cat_sim_3D_GUI/A
new Cat_sim_3D_GUI/B
new Cat_sim_3D_GUI/C
new Cat_sim_3D_GUI/D
new CNControlCamera/Joystick
new L/TimerPanel TweenAlpha
new L/GC gamecontroller
tag L/GC gameControl
set L/GC:gamecontroller.timerPanel @L/TimerPanel
new L/Cat/Cocoon/Model Animator animation_script
tag L/Cat Player
set L/GC:gamecontroller.currentCat @L/Cat
new L/Sound AudioSource SoundPlayer
new L/HUD interfaceController
new Prefabs
active Prefabs false
";

		/// <summary>
		/// The cheese and mouse prefabs sit under the inactive Prefabs holder, and the mouse hole
		/// is at x = 5.
		/// </summary>
		const string Cheese = @"
new Prefabs/Cheese Rigidbody CheeseController
set Prefabs/Cheese:Rigidbody.isKinematic true
set L/GC:gamecontroller.cheesePref @Prefabs/Cheese
new Prefabs/Mouse NavMeshAgent MissionMouse
new L/HUD/Cheese UISprite BoxCollider enableCheese
new L/HUD/Cheese/Gray UISprite
set L/HUD/Cheese:enableCheese.graySpriteObj @L/HUD/Cheese/Gray
new L/Mice MouseSpawner
set L/Mice:MouseSpawner.mousePref @Prefabs/Mouse
new L/Mice/Hole
set L/Mice/Hole:Transform.position 5,0,0
frame
";

		/// <summary>
		/// Enters the slippers and presses C once, so every test using this starts with one pee
		/// already counted.
		/// </summary>
		const string Slippers = @"
new L/Slippers aboveTapki
new L/HUD/Pee UISprite BoxCollider enableOnTapki
new L/HUD/Pee/Icon
frame
trigger enter L/Slippers L/Cat
key C
frame
";

		/// <summary>
		/// 150 frames pass before the cat reaches the sofa; the scratch meter refills at
		/// restoreSpeed 0.5.
		/// </summary>
		const string Sofa = @"
new L/Sofa MeshRenderer BoxCollider changeMaterial AboveSofa
set L/Sofa:changeMaterial.normal sofaNormal
set L/Sofa:changeMaterial.podrano sofaTorn
new L/HUD/Scratch dratController
new L/HUD/Scratch/Button UIEventTrigger Drat
set L/HUD/Scratch/Button:Drat.restoreSpeed 0.5
frame 150
trigger enter L/Sofa L/Cat
frame
";

		/// <summary>
		/// The cat is moved to z = 8, away from the two wayspots at x = 4 and x = -4, and one vase
		/// is added.
		/// </summary>
		static readonly string Owner = @"
set L/Cat:Transform.position 0,0,8
new L/KrikNull KrikNull
new L/Spot1
tag L/Spot1 wayspot
set L/Spot1:Transform.position 4,0,0
new L/Spot2
tag L/Spot2 wayspot
set L/Spot2:Transform.position -4,0,0
new L/Owner NavMeshAgent Animator Hozyain HozPzditCat
new L/Owner/Model
new Prefabs/Shards
" + Vase("Vase");

		// A vase the cat breaks when it touches it.
		static string Vase(string name)
		{
			// The shards come from the Prefabs holder, and each call with a new name adds another
			// vase with VAZA set.
			return string.Format("new L/{0} BoxCollider item\nset L/{0}:item.VAZA true\nset L/{0}:item.particle @Prefabs/Shards\n", name);
		}

		/// <summary>
		/// From the dog at x = 0.3, Near at x = 10 is 9.7 away and Far at x = -20 is 20.3 away, so
		/// Far is the farthest flee spot.
		/// </summary>
		const string Dog = @"
set L/Cat:Transform.position 0,0,8
new L/Home
tag L/Home home
new L/FearHouses/Near
tag L/FearHouses/Near home
set L/FearHouses/Near:Transform.position 10,0,0
new L/FearHouses/Far
tag L/FearHouses/Far home
set L/FearHouses/Far:Transform.position -20,0,0
new AI NavMeshAgent Animator BoxCollider enemy switchtarget
set AI:Transform.position 0.3,0,0
set AI:NavMeshAgent.stoppingDistance 0.1
new AI/Zzz
new AI/Mouth BoxCollider contact_enemy
set AI:enemy.fearHouses @L/Home
set AI:switchtarget.en @AI:enemy
set AI:switchtarget.anim @AI:Animator
set AI:switchtarget.zzz @AI/Zzz
set AI:switchtarget.fearHouses @L/FearHouses
new Prefabs/WhistleWaves
set L/GC:gamecontroller.svistParticl @Prefabs/WhistleWaves
frame 30
";

		static Session Start(string script)
		{
			Session s = new Session();
			// KrikNull in the level puts the shout's clock back to 0.
			krikbytime.KrikTime = 50f;
			// Level comes first because every fragment wires into objects it creates.
			s.Run(Level + script);
			return s;
		}

		// What `print PATH Type.member` shows.
		static string Get(Session s, string what)
		{
			string printed = s.Run("print " + what);
			// The print output ends in " = value", so the value is taken as the trimmed text after
			// the last " = ".
			return printed.Substring(printed.LastIndexOf(" = ") + 3).Trim();
		}

		static string GC(Session s, string counter)
		{
			return Get(s, "L/GC gamecontroller." + counter);
		}

		static float Status(Session s)
		{
			// Parsed with the invariant culture so that the decimal point reads the same on any
			// system.
			return float.Parse(Get(s, "L/HUD/Scratch/Button Drat.status"), CultureInfo.InvariantCulture);
		}

		static bool Bool(string path, string parameter)
		{
			return CommandHost.Find(path).GetComponent<Animator>().GetBool(parameter);
		}

		[Fact]
		public void CheeseLiesTenSecondsMiceRunForItACaughtMouseCounts()
		{
			// Mousing starts and E drops cheese; 61 frames later the spawned mouse is between x =
			// 1 and x = 2, having left the hole at x = 5.
			using (Session s = Start(Cheese + "call L/Mice:MouseSpawner.StartMousing\nkey E\nframe\nframe 60"))
			{
				Assert.Equal("1", GC(s, "useCheese"));
				Assert.InRange(CommandHost.Find("Mouse(Clone)").transform.position.x, 1f, 2f);
				// Touching the mouse catches it: one mouse, 50 points.
				s.Run("trigger enter Mouse(Clone) L/Cat\nframe");
				Assert.Equal("1", GC(s, "coughtMouses"));
				Assert.Equal("50", GC(s, "score_count"));
				// 601 frames after the drop the cheese is gone, and the button shows its grey
				// child with its collider off.
				s.Run("frame 540");
				Assert.Equal("null", GC(s, "cheese"));
				Assert.Contains("  Gray [UISprite {", s.Run("print L/HUD/Cheese"));
				Assert.Equal("False", Get(s, "L/HUD/Cheese BoxCollider.enabled"));
			}
		}

		[Fact]
		public void OneCheeseAtATimeNoneWhileGrey()
		{
			// Two E presses and a click still drop only one cheese while one is lying.
			using (Session s = Start(Cheese + "key E\nframe\nkey E\nframe\ncall L/HUD:interfaceController.OnCheeseClick"))
			{
				Assert.Equal("1", GC(s, "useCheese"));
				// 610 frames later E still does nothing because the button is grey; 61 frames
				// after that it is clickable and E drops a second cheese.
				s.Run("frame 610\nkey E\nframe");
				Assert.Equal("1", GC(s, "useCheese"));
				s.Run("frame 61 1");
				Assert.Equal("True", Get(s, "L/HUD/Cheese BoxCollider.enabled"));
				s.Run("key E\nframe");
				Assert.Equal("2", GC(s, "useCheese"));
				// A mouse mission's start refills the button while this cheese lies; when it goes, the cooldown starts full.
				s.Run("frame 300\nset L/HUD/Cheese:UISprite.fillAmount 1\nframe 320\nkey E\nframe");
				Assert.Equal("2", GC(s, "useCheese"));
			}
		}

		[Fact]
		public void PeeingOnTheSlippersCountsAnimatesAndSounds()
		{
			using (Session s = Start(Slippers))
			{
				// One pee on the slippers: 70 points, the loop sound, Ssat on the cat's animator
				// and the pee button emptied to fillAmount 0.
				Assert.Equal("1", GC(s, "pipiInTapki"));
				Assert.Equal("70", GC(s, "score_count"));
				Assert.Equal("2cat_piss_loop", Get(s, "L/Sound SoundPlayer.lastPlayed"));
				Assert.True(Bool("L/Cat/Cocoon/Model", "Ssat"));
				Assert.Contains("Pee [UISprite {spriteName=\"\", fillAmount=0,", s.Run("print L/HUD/Pee"));
			}
		}

		[Fact]
		public void PeeButtonRefillsInTenSecondsAndHidesOffTheSlippers()
		{
			// A second C 300 frames after the first is refused while the button refills, and
			// another 300 frames turn it back on.
			using (Session s = Start(Slippers + "frame 300\nkey C\nframe"))
			{
				Assert.Equal("1", GC(s, "pipiInTapki"));
				Assert.Equal("False", Get(s, "L/HUD/Pee BoxCollider.enabled"));
				s.Run("frame 300");
				Assert.Equal("True", Get(s, "L/HUD/Pee BoxCollider.enabled"));
				s.Run("key C\nframe");
				Assert.Equal("2", GC(s, "pipiInTapki"));
				// Leaving the slippers disables the button sprite and hides its icon.
				s.Run("trigger exit L/Slippers L/Cat\nframe");
				Assert.Contains("Pee [UISprite (disabled)", s.Run("print L/HUD/Pee"));
				Assert.Contains("  Icon (inactive)", s.Run("print L/HUD/Pee"));
			}
		}

		[Fact]
		public void ScratchTearsTheSofaThreeSecondsLaterAndEmptiesAFullMeter()
		{
			using (Session s = Start(Sofa))
			{
				// The button is active because the cat is on the sofa; its click delegates are
				// added here, interfaceController.Drat first and then Drat.Action.
				GameObject button = CommandHost.Find("L/HUD/Scratch/Button");
				Assert.True(button.activeSelf);
				UIEventTrigger onButton = button.GetComponent<UIEventTrigger>();
				onButton.onClick.Add(new EventDelegate(CommandHost.Find("L/HUD").GetComponent<interfaceController>(), "Drat"));
				onButton.onClick.Add(new EventDelegate(button.GetComponent<Drat>(), "Action"));
				s.Run("click L/HUD/Scratch/Button\nframe");
				// The click empties the meter and starts DratMebel, but the sofa is not torn yet.
				Assert.True(Status(s) < 0.1f);
				Assert.True(Bool("L/Cat/Cocoon/Model", "DratMebel"));
				Assert.Equal("sofaNormal", Get(s, "L/Sofa Renderer.material"));
				// After 60 frames refilling at 0.5, Action on the part-full meter still leaves it
				// above 0.4.
				s.Run("frame 60\ncall L/HUD/Scratch/Button:Drat.Action");
				Assert.True(Status(s) > 0.4f);
				// 181 frames after the click the sofa shows its torn material and is counted once.
				s.Run("frame 120");
				Assert.Equal("sofaTorn", Get(s, "L/Sofa Renderer.material"));
				Assert.Equal("1", GC(s, "podranoDivanov"));
			}
		}

		[Fact]
		public void ATornSofaCountsOnceAndTheButtonHidesOffIt()
		{
			// Three R presses, 30 and 200 frames apart, still count one torn sofa.
			using (Session s = Start(Sofa + "key R\nframe 30\nkey R\nframe 200\nkey R\nframe 200"))
			{
				Assert.Equal("1", GC(s, "podranoDivanov"));
				s.Run("trigger exit L/Sofa L/Cat\nframe");
				Assert.False(CommandHost.Find("L/HUD/Scratch/Button").activeSelf);
			}
		}

		[Fact]
		public void OwnerIdlesAtWayspotsShoutsAndFollowsTheCatAndTakesPoints()
		{
			// After 120 frames the owner idles at one of the two wayspots.
			using (Session s = Start(Owner + Vase("Vase2") + "frame 120"))
			{
				Assert.Contains(Get(s, "L/Owner Transform.position"), new[] { "(4.0, 0.0, 0.0)", "(-4.0, 0.0, 0.0)" });
				Assert.True(Bool("L/Owner", "idle"));
				// With 5 points, a broken vase makes him shout, stop idling and walk towards the
				// cat at z = 8.
				s.Run("set L/GC:gamecontroller.score_count 5\ntrigger enter L/Vase L/Cat\nframe 60");
				Assert.True(Hozyain.Krick);
				Assert.False(Bool("L/Owner", "idle"));
				Assert.True(CommandHost.Find("L/Owner").transform.position.z > 2f);
				s.Run("frame 300");
				Assert.False(Hozyain.Krick);
				// He reached the cat during the shout and scolded it once; a later shout takes points again.
				Assert.Equal("2", GC(s, "score_count"));
				// The next shout takes the score from 2 down to 0.
				s.Run("trigger enter L/Vase2 L/Cat\nframe 120");
				Assert.Equal("0", GC(s, "score_count"));
				Assert.DoesNotContain("Exception", s.Output);
			}
		}

		[Fact]
		public void ShoutLastsFiveSecondsAndComesAtMostEveryThree()
		{
			using (Session s = Start(Owner + Vase("Vase2") + Vase("Vase3") + "frame\ntrigger enter L/Vase L/Cat"))
			{
				// A broken vase sets the next shout time to three seconds from now, checked to
				// 0.001.
				float first = krikbytime.KrikTime;
				Assert.Equal(Time.time + 3f, first, 3);
				// A second vase 60 frames later leaves that time alone; a third, 190 frames after
				// the first, sets a new one.
				s.Run("frame 60\ntrigger enter L/Vase2 L/Cat");
				Assert.Equal(first, krikbytime.KrikTime);
				s.Run("frame 130\ntrigger enter L/Vase3 L/Cat");
				Assert.Equal(Time.time + 3f, krikbytime.KrikTime, 3);
				// The shout is still running 100 frames after the third vase and has ended 15
				// frames later; all three vases count as broken.
				s.Run("frame 100");
				Assert.True(Hozyain.Krick);
				s.Run("frame 15");
				Assert.False(Hozyain.Krick);
				Assert.Equal("3", GC(s, "brokeVasa"));
			}
		}

		[Fact]
		public void DogWakesOnAShoutFightsAndTheWhistleSendsItFarthest()
		{
			using (Session s = Start(Dog + Owner + "frame"))
			{
				// The dog sleeps until the shout, then searches, runs and targets the cat.
				Assert.Equal("sleep", Get(s, "AI switchtarget.State"));
				s.Run("trigger enter L/Vase L/Cat\nframe 60");
				Assert.Equal("findCat", Get(s, "AI switchtarget.State"));
				Assert.True(Bool("AI", "Running"));
				Assert.Equal("Cat", Get(s, "AI enemy.target"));
				// Within 300 frames the dog has fought the cat at least once.
				s.Run("frame 300");
				Assert.NotEqual("0", GC(s, "fightWithDog"));
				// The whistle plays its sound and sends the dog to Far; 120 frames later the dog
				// sound plays and whistle waves sit under the cat's Cocoon.
				s.Run("call L/GC:gamecontroller.Svistim");
				Assert.Equal("4whistle1", Get(s, "L/Sound SoundPlayer.lastPlayed"));
				Assert.Equal("Far", Get(s, "AI enemy.target"));
				s.Run("frame 120");
				Assert.Equal("5dog", Get(s, "L/Sound SoundPlayer.lastPlayed"));
				Assert.Contains("WhistleWaves(Clone)", s.Run("print L/Cat/Cocoon"));
				// With HasDog set, a warning using hide is shown 110 frames after it is created
				// and disabled 15 frames later.
				s.Run("set L/GC:gamecontroller.currentMission.HasDog true\nnew L/HUD/DogWarning UISprite hide\nframe 110");
				Assert.Contains("DogWarning [UISprite {", s.Run("print L/HUD/DogWarning"));
				s.Run("frame 15");
				Assert.Contains("DogWarning [UISprite (disabled)", s.Run("print L/HUD/DogWarning"));
			}
		}

		[Fact]
		public void CatNearbyStartsATimedChaseNotWhileTheDogBites()
		{
			// The cat is at z = 3; while the mouth holds it, a stay in the dog's trigger leaves
			// the target at Home.
			using (Session s = Start(Dog + Owner + "set L/Cat:Transform.position 0,0,3\ntrigger enter AI/Mouth L/Cat\nframe\ntrigger stay AI L/Cat\nframe"))
			{
				Assert.Equal("Home", Get(s, "AI enemy.target"));
				// 95 frames after the bite ends, a stay starts the chase: target Cat and the dog's
				// collider off.
				s.Run("trigger exit AI/Mouth L/Cat\nframe 95\ntrigger stay AI L/Cat\nframe");
				Assert.Equal("Cat", Get(s, "AI enemy.target"));
				Assert.Equal("False", Get(s, "AI BoxCollider.enabled"));
				// The chase is still on 116 frames in and over by 126, when the target returns to
				// Home.
				s.Run("frame 115");
				Assert.Equal("Cat", Get(s, "AI enemy.target"));
				s.Run("frame 10");
				Assert.Equal("Home", Get(s, "AI enemy.target"));
				// 60 frames later the dog sleeps again with its collider on, and one exit is saved
				// under _exits.
				s.Run("frame 60");
				Assert.Equal("sleep", Get(s, "AI switchtarget.State"));
				Assert.Equal("True", Get(s, "AI BoxCollider.enabled"));
				Assert.Equal(1, PlayerPrefs.GetInt("_exits"));
				// A shout still wakes it into a chase.
				s.Run("trigger enter L/Vase L/Cat\nframe 2");
				Assert.Equal("Cat", Get(s, "AI enemy.target"));
			}
		}
	}
}
