/*
 * Builds one furnished level from the Scene script and plays it through a Session, checking the
 * cat's movement, NPC missions, the mission countdown, doors, fish and vase spawning, stars and
 * the HUD. Each turns a separated list into one formatted command per item, and In and Meet send
 * the cat into Npc1's trigger. Run replaces ~ in any script with the spawned cat's path before
 * sending it. Start returns the Session still open for more Run calls and direct component checks,
 * while Play disposes it and returns all that was printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// A level: the cat, the NPC's missions, the HUD. Start builds it as level.txt does.
	public class LevelTests
	{
		/// <summary>
		/// The spawner clones P/Cat under itself, so the played cat is found at this path.
		/// </summary>
		public const string Cat = "Spawner/Cat(Clone)";
		const string In = "trigger enter ~ ";
		/// <summary>
		/// One frame spawns the cat, the cat enters Npc1's trigger, and 200 frames let the
		/// countdown finish so the mission starts.
		/// </summary>
		const string Meet = "frame\n" + In + "Npc1\nframe 200\n";
		/// <summary>
		/// The cat picks up one fish from the spawned row; Fish3 collects all three the spawner
		/// places.
		/// </summary>
		const string Fish = "trigger enter Fish/Rows/Row/Fish(Clone) ~\nframe\n";
		const string Fish3 = Fish + Fish + Fish;

		static string Each(string format, string items, char by = ' ')
		{
			// Each item goes to string.Format as {0} with its index as {1}, one line per item;
			// Each("print {0}", "A;B", ';') gives two print lines.
			return string.Concat(items.Split(by).Select((x, i) => string.Format(format, x, i) + "\n"));
		}

		/// <summary>
		/// P is inactive, so the cat and item prototypes under it do not run until the spawners
		/// clone them. Npc1's missions are Fish1, three fish in 90 s, and Vases1, two vases in 60
		/// s. Blockers starts inactive and gamecontroller's doors field points at it.
		/// </summary>
		public static readonly string Scene = @"scenes 1 outside
scene 1
new Sound AudioSource SoundPlayer
new P
active P false
new P/Cat Controller3DExample move_script
tag P/Cat Player
new P/Cat/Cocoon Animator SkinnedMeshRenderer
" + Each("set P/Cat:move_script.{0}", "gchs @P/Cat/gchs|gch @P/Cat/gch|wch1 @P/Cat/wch1|controller @P/Cat:Controller3DExample|MeshRend @P/Cat/Cocoon:SkinnedMeshRenderer", '|') + @"set P/Cat/gchs:Transform.localPosition 0,0.2,0
set P/Cat/gch:Transform.localPosition 0,-0.2,0
new P/Fish item
new P/Vase item
new Glass/Vase item
set P/Fish:item.particle @P/Bits
" + Each("set {0}:item.VAZA true\nset {0}:item.particle @P/Bits", "P/Vase Glass/Vase") + @"new Floor BoxCollider
tag Floor Flo
set Floor:BoxCollider.size 100,1,100
set Floor:BoxCollider.center 0,-0.5,0
new Camera Camera vThirdPersonCamera
new CNControlCamera/Joystick CNJoystick
new Spawner catSpawner
set Spawner:catSpawner.AbisCat @P/Cat
set Spawner:catSpawner.vCamera @Camera:vThirdPersonCamera
new Npc1 Npc
tag Npc1 npc
set Npc1:Npc.lookPoint @Npc1/Look
" + Each("set Npc1:Npc.missions[{0}", "0].Name Fish1|0].Fishes 3|0].LevelTime 90|0].KitchenOpen true|1].Name Vases1|1].BrokeVasa 2|1].LevelTime 60|1].HasDog true|1].WCOpen true|1].UseWistle 1", '|') + @"new Doors DoorsController
" + Each("set Doors:DoorsController.{0}[0] @Doors/{0}", "toiletDoors bedRoomDoors dinningRoomDoors kitchenDoors") + @"new Blockers
active Blockers false
new Blockers/WC doorWC
new Blockers/Bedroom doorBedroom
new Fish FishSpawner
" + Each("set Fish:FishSpawner.{0}", "FishPrefab @P/Fish|defaultFishContainter @Fish/Rows|count 3|dist 1", '|') + @"new Fish/Rows/Row
add Glass GlassItemsSpawner
set Glass:GlassItemsSpawner.items[0] @P/Vase
new Spot
tag Spot wayspot
new Owner Hozyain
new Owner/Model NavMeshAgent Animator
new AI enemy NavMeshAgent
set AI:enemy.fearHouses @DogHouse
new GUI interfaceController BannerSetup NGameMenu
" + Each("new GUI/{0}", "Controls Game Pause End") + @"new H/Clock UIPanel TweenAlpha
new H/List MissionsView
set H/List:MissionsView.progress @H/List/Progress
" + Each("set H/List:MissionsView.rows[{1}] @H/List/{0}", "Fish Mice Vases Slippers Sofas") + @"new H/Note MissionsNotify
" + Each("set H/Note:MissionsNotify.missions[{1}].sprite @H/Note/{0}", "Fish Mice Vases Slippers Sofas Reward") + @"new H/Coins money
set H/Coins:money.m @H/Coins/Label
new H/Count Timer
set H/Count:Timer.label @H/Count/Label
active H/Count/Label false
new H/Jump jumping AudioSource TweenScale
" + Each("set GUI:interfaceController.{0}", "missionsGrid @H/List|coinPanel @H/Coins|timeLabel @H/Clock/Time|cheeseButton @GUI/Controls/cheese|peeButton @GUI/Controls/pee|scratchButton @GUI/Controls/scratch|whistleButton @GUI/Controls/whistle", '|') + @"set GUI:NGameMenu.TemplateRoot @GUI
set GUI:BannerSetup.menuWidget @GUI/Menu
" + Each("set GUI:NGameMenu.{0} @GUI/Menu/{0}", "pauseButton menuButton restartButton playBackButton nextLevelButton winLabel lossLabel controlWidget notifyWidget buttonBGSprite") + @"new Level gamecontroller
tag Level gameControl
" + Each("set Level:gamecontroller.{0}", "menu @GUI|timerPanel @H/Clock|doors @Blockers|npc1 @Npc1|miisionViews[0] @H/List", '|');

		// The level; more (where ~ is the spawned cat) adds to it before the first frame.
		public static Session Start(string more = "")
		{
			Session s = new Session();
			Run(s, Scene + more);
			return s;
		}

		static string Run(Session s, string commands)
		{
			return s.Run(commands.Replace("~", Cat));
		}

		// Runs the level with more and gives back what it printed.
		static string Play(string more)
		{
			// The session is disposed before the caller checks, so only the printed output and
			// static state such as gamecontroller.Instance or PlayerPrefs are left to inspect.
			using (Session s = Start(more))
				return s.Output;
		}

		static string P(string paths)
		{
			// Paths are split on semicolons because one print argument may hold a space, as in a
			// path followed by a component field.
			return Each("print {0}", paths, ';');
		}

		static void Has(string shown, params string[] parts)
		{
			foreach (string part in parts)
				Assert.Contains(part, shown);
		}

		[Fact]
		public void CatIsTheFirstWalksFacingItsWayAndMeetsTriggers()
		{
			string j = "H/Jump jumping.";
			// The Cats list is emptied and given two materials, and the first ends on the cat's
			// mesh. Holding D, then W, walks the cat to (1.6, 0, 1.6) facing +z, and releasing
			// leaves it grounded in the stay state. The jump trigger sets jumping_bool until exit,
			// a stay on batut sets batut_jump, and 70 frames clear it again.
			Has(Play("new Cats Cats\nset Cats:Cats.cats null\n" + Each("set Cats:Cats.cats[{1}].mat.name {0}", "Murka Barsik") + Each("new {0}\ntag {0} {0}", "jump batut")
				+ "frame\nhold D\nframe 60\n" + P("~/Cocoon SkinnedMeshRenderer.material;Camera vThirdPersonCamera.target;Level gamecontroller.currentCat;~ move_script.state")
				+ "release D\nhold W\nframe 60\n" + P("~/Cocoon Animator.Parameters") + "release W\nframe\n" + P("~ Transform.position;~/Cocoon Transform.forward;~ move_script.state;~ move_script.isgrounded")
				+ In + "jump\n" + P(j + "jumping_bool") + "trigger exit ~ jump\ntrigger stay ~ batut\n" + P(j + "jumping_bool;" + j + "batut_jump") + "frame 70\n" + P(j + "batut_jump")),
				"material = Murka", "target = Cat(Clone)", "currentCat = Cat(Clone)", "state = walk", "{Move=True}", "(1.6, 0.0, 1.6)", "(0.0, 0.0, 1.0)", "state = stay", "isgrounded = True",
				"= True\n" + j + "jumping_bool = False\n" + j + "batut_jump = True\n" + j + "batut_jump = False");
		}

		[Fact]
		public void RigidbodyCatJumpsAndWalks()
		{
			// The Rigidbody cat's ground checks and walk check all use one child 0.2 below it;
			// Space and a 0.02 s step follow.
			using (Session s = Start("new Rb Rigidbody movement\nset Rb:Transform.position 10,0.1,0\n" + Each("set Rb:movement.{0}", "gch1 @Rb/G|gch2 @Rb/G|wch1 @Rb/G|Player @Rb|anim @Rb/M:Animator|joystick @CNControlCamera/Joystick:CNJoystick", '|')
				+ "set Rb/G:Transform.localPosition 0,-0.2,0\nframe\nkey Space\nframe\nframe 1 0.02\n"))
			{
				Rigidbody body = GameObject.Find("Rb").GetComponent<Rigidbody>();
				// The jump leaves an upward velocity of 0.2; onPress plus another step makes it
				// 0.4.
				Assert.Equal(0.2f, body.velocity.y, 3);
				Run(s, "call Rb:movement.onPress\nframe\nframe 1 0.02");
				Assert.Equal(0.4f, body.velocity.y, 3);
				// A touch that begins and then keeps moving to (100, 100) for 20 steps drives the
				// body at speed 5 and turns it off its starting yaw.
				Input.HostTouches(new[] { new Touch { phase = TouchPhase.Began } });
				for (int i = 0; i < 20; i++)
				{
					Run(s, "frame 1 0.02");
					Input.HostTouches(new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100) } });
				}
				Assert.Equal(5f, body.velocity.magnitude, 3);
				Assert.True(body.transform.eulerAngles.y > 1f);
			}
		}

		[Fact]
		public void NpcMissionIsWonWithItsFish()
		{
			// The mission-done icon is wired, the cat meets Npc1, and collecting all three fish
			// wins the mission.
			string shown = Play("new Icon ChangeIconIfMissionDone\n" + Each("set Icon:ChangeIconIfMissionDone.{0} @Icon/{0}", "missionDone missionNotDone") + "frame\n" + In + "Npc1\n"
				+ P("H/Count/Label UILabel.text") + "frame 200\n" + P("Fish/Rows/Row;H") + Fish3 + P("GUI/Menu/winLabel;H;Icon/missionDone UISprite.enabled") + "prefs");
			// Splitting on the tag gives one piece more than there are matches, so 3 means the
			// spawner's count of 3 fish.
			Assert.Equal(3, shown.Split("Fish(Clone) [item]").Length - 1);
			// Before the countdown ends the label reads 3; then the list shows 0/1 missions and
			// 0/3 fish with 1:29 left of 90 s. After the fish it shows the win, 1/1, a reward of x
			// 3 and saved prefs for stars, mission index, completion and fish.
			Has(shown, "text = 3\n", "Progress [UILabel {text=\"0/1\"", "text=\"0/3\"", "text=\"1:29\"", "REWARD FOR MISSION!", "winLabel\n",
				"List (inactive)", "text=\"1/1\"", "Coins (inactive)", "\"x 3\"", "Note [MissionsNotify]\n    Fish [UISprite {",
				"enabled = True", "Fish1_stars_count = 3\n", "1Npc1_mission = 1\n", "1Completed = 1\n", "fishes = 3\n", "CurLevel = 1\n");
			// Winning moves Npc1 on to its second mission.
			Assert.Equal("Vases1", GameObject.Find("Npc1").GetComponent<Npc>().GetMissionFromNpc().Name);
		}

		[Fact]
		public void TimeOutLosesAndRestartStartsAgain()
		{
			// 130 frames of 0.7 s make 91 s, past the 90 s limit, so the mission is lost with one
			// fish held. The warning hides and the lose sound plays; RestartMission then puts the
			// cat back at the origin and hides the end screens.
			Has(Play("new GUI/End/Warning disableIfMissionNotComplete\n" + Meet + Fish + "set ~:Transform.position 4,0,4\nframe 130 0.7\n"
				+ P("GUI/Menu/lossLabel;GUI/End;Sound SoundPlayer.lastPlayed") + "prefs\ncall Level:gamecontroller.RestartMission\nframe\n" + P("~ Transform.position;GUI/End;GUI/Menu/lossLabel")),
				"lossLabel\n", "Warning (inactive)", "lastPlayed = lose", "fishes = 1\n", "(0.0, 0.0, 0.0)", "End (inactive)", "lossLabel (inactive)");
			// Restarting zeroes the fish count and refills the timer to nearly its 90 s limit.
			Assert.Equal(0, gamecontroller.Instance.fishes_count);
			Assert.True(gamecontroller.Instance.timer > 89f);
		}

		[Fact]
		public void VaseMissionRespawnsAndCountsBreakables()
		{
			string vase = "Glass/Vase(Clone)", broke = "trigger enter " + vase + " ~\nframe\n";
			// Mission 1 needs two vases, so a second spawn point and item2 are added; two floor
			// hits leave the vase whole, and each pickup breaks one.
			string shown = Play("set Npc1:Npc.currentMission 1\nset Glass:GlassItemsSpawner.items[1] @P/Vase\nadd P/Vase item2\nset P/Vase:item2.gc @Level\n" + Meet
				+ P("Glass;AI;GUI/Controls") + "collide " + vase + " Floor\ncollide " + vase + " Floor\n" + broke + P("Level gamecontroller.brokeVasa;Level gamecontroller.score_count") + broke + "prefs");
			// The vase mission shows only the whistle control. One break gives brokeVasa 1 and
			// score 2, and the second completes it with 3 stars and the NPC on mission 2.
			Has(shown, "Glass [GlassItemsSpawner]\n  Vase(Clone) [item, item2]\n  Vase(Clone) [item, item2]\nAI [", "cheese (inactive)\n  pee (inactive)\n  scratch (inactive)\n  whistle\n",
				"brokeVasa = 1", "score_count = 2", "Vases1_stars_count = 3", "1Npc1_mission = 2");
		}

		/// <summary>
		/// The time left out of Fish1's 90 s decides the stars: 80 gives 3, 50 gives 2 and 20 gives
		/// 1, while a saved 3 is kept over a new 1.
		/// </summary>
		[Theory]
		[InlineData(80, 0, 3)]
		[InlineData(50, 0, 2)]
		[InlineData(20, 0, 1)]
		[InlineData(20, 3, 3)]
		public void StarsFollowTimeLeft(int timeLeft, int saved, int stars)
		{
			using (Session s = Start(Meet + "set Level:gamecontroller.timer " + timeLeft + "\n"))
			{
				// Set after Start so the saved count is in place before the fish are collected.
				PlayerPrefs.SetInt("Fish1_stars_count", saved);
				Assert.Contains("Fish1_stars_count = " + stars + "\n", Run(s, Fish3 + "prefs"));
			}
		}

		[Fact]
		public void MissionIsRefusedWhileOneRuns()
		{
			// Meeting Npc1 again while the fish mission runs, even with Return pressed, starts no
			// new countdown: the label stays hidden, the fish is kept and the timer runs on below
			// 87.
			Assert.Contains("Label (inactive)", Play(Meet + Fish + In + "Npc1\nkey Return\nframe 200\n" + P("H/Count")));
			Assert.Equal(1, gamecontroller.Instance.fishes_count);
			Assert.True(gamecontroller.Instance.timer < 87f);
		}

		[Fact]
		public void DoorsFollowTheMission()
		{
			// With mission 1 selected the toilet doors go inactive, and after meeting Npc1 the WC
			// blocker is inactive while Bedroom stays.
			Has(Play("new Npc3\nset Npc1:Npc.currentMission 1\nframe\n" + P("Doors") + Meet + P("Blockers")),
				"Doors [DoorsController]\n  toiletDoors (inactive)\n  bedRoomDoors\n  dinningRoomDoors\n  kitchenDoors\n", "Blockers\n  WC (inactive) [doorWC]\n  Bedroom [doorBedroom]\n");
			// On the second level the kitchen door turns to 90 degrees and the bathRoom door stays
			// at 0.
			Play("new Npc3\nset Doors:DoorsController.isSecondLevel true\n" + Each("set Doors:DoorsController.doorsOf2lvl[{1}] @{0}\nset {0}:DoorLoc2Script.openRotation 0,90,0\nset {0}:DoorLoc2Script.conditions[0] {0}", "kitchen bathRoom") + "frame\n");
			Assert.Equal(new[] { 90f, 0f }, new[] { "kitchen", "bathRoom" }.Select(d => Mathf.Round(GameObject.Find(d).transform.eulerAngles.y)));
		}

		[Fact]
		public void TimerCountsDownOnceAndLeavingCancelsIt()
		{
			// Leaving the trigger 60 frames in cancels the countdown, so no mission is active; a
			// second entry 130 frames in does not restart it, and the mission is active 70 frames
			// later.
			Assert.Contains("Count [Timer]\n  Label (inactive)", Play("frame\n" + In + "Npc1\nframe 60\ntrigger exit ~ Npc1\nframe 200\n" + P("H/Count")));
			Assert.False(AllMissions.isMissionActiveNow);
			Play("frame\n" + In + "Npc1\nframe 130\n" + In + "Npc1\nframe 70\n");
			Assert.True(AllMissions.isMissionActiveNow);
		}

		[Fact]
		public void NpcsFinalMissionHasItsOwnFishThenNoneIsLeft()
		{
			// Mission 4 uses the spawner's final-mission container, so its three fish go under
			// Final while Fish/Rows stays empty.
			using (Session s = Start("set Npc1:Npc.currentMission 4\n" + Each("set Npc1:Npc.missions[4].{0}", "Fishes 3|LevelTime 60", '|')
				+ "set Fish:FishSpawner.finalMissionNpc1Container @Final\nnew Final/Row\n" + Meet + P("Final;Fish/Rows")))
			{
				Assert.EndsWith("Final\n  Row\n" + string.Concat(Enumerable.Repeat("    Fish(Clone) [item]\n", 3)) + "Rows\n  Row\n", s.Output);
				Npc npc = GameObject.Find("Npc1").GetComponent<Npc>();
				// Once its fish are collected Npc1 has no mission left, and a fresh Npc1 in a
				// reloaded scene 1 starts at index 5.
				Run(s, Fish3.Replace("Fish/Rows", "Final") + "scene 1\nnew Npc1 Npc");
				Assert.Null(npc.GetMissionFromNpc());
				Assert.Equal(5, GameObject.Find("Npc1").GetComponent<Npc>().currentMission);
			}
		}
	}
}
