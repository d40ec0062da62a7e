/*
 * Checks small components one at a time, each in a fresh Session: monster XML loading and saving,
 * copying the shipped monster file, the on-screen logger, drag with coasting, and the grid
 * scaler's cell sizes. Most tests build objects with a host script and compare what it prints. The
 * rest read the files or objects it produced.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SmallPartsTests
	{
		[Fact]
		public void MonstersRoundTripThroughXml()
		{
			using (Session s = new Session())
			{
				// Each monster takes its name from the name attribute and its health from the
				// Health element.
				MonsterContainer read = MonsterContainer.LoadFromText(
					"<MonsterCollection><Monsters><Monster name=\"Rat\"><Health>7</Health></Monster>" +
					"<Monster name=\"Dog\"><Health>40</Health></Monster></Monsters></MonsterCollection>");
				string path = Path.Combine(Application.persistentDataPath, "round.xml");
				read.Save(path);
				MonsterContainer back = MonsterContainer.Load(path);
				// Save replaces the file: a shorter list leaves nothing of the longer one behind.
				new MonsterContainer { Monsters = new[] { read.Monsters[1] } }.Save(path);
				MonsterContainer last = MonsterContainer.Load(path);
				// back was loaded before the overwrite, so it still holds both monsters.
				Assert.Equal(new[] { "Rat", "Dog" }, Array.ConvertAll(back.Monsters, m => m.Name));
				Assert.Equal(new[] { 7, 40 }, Array.ConvertAll(back.Monsters, m => m.Health));
				Assert.Equal("Dog", Assert.Single(last.Monsters).Name);
				Assert.Equal(40, last.Monsters[0].Health);
			}
		}

		[Fact]
		public void XmlAdapterCopiesTheShippedMonstersToThePersistentFolder()
		{
			using (Session s = new Session())
			{
				s.Run("new Scene/XmlAdapter xmlAdapter\nframe");
				MonsterContainer copy = MonsterContainer.Load(Path.Combine(Application.persistentDataPath, "monsters.xml"));
				MonsterContainer shipped = MonsterContainer.Load(Path.Combine(Application.dataPath, "monsters.xml"));
				// Without this check, two empty lists would compare equal and the copy check would
				// prove nothing.
				Assert.NotEmpty(shipped.Monsters);
				Assert.Equal(Array.ConvertAll(shipped.Monsters, m => m.Name + "=" + m.Health), Array.ConvertAll(copy.Monsters, m => m.Name + "=" + m.Health));
			}
		}

		[Fact]
		public void XmlAdapterWithoutTheSourceFileWritesNothing()
		{
			string empty = Path.Combine(Path.GetTempPath(), "game-tests-data-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(empty);
			// The data folder is set to a new, empty folder before the adapter runs, so it has no
			// monsters.xml to read.
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", empty);
			try
			{
				using (Session s = new Session())
				{
					string printed = s.Run("new Scene/XmlAdapter xmlAdapter\nframe");
					Assert.Contains("FileNotFoundException", printed);
					Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "monsters.xml")));
				}
			}
			finally
			{
				// Cleared even if the test fails, so later tests read the shipped data folder
				// again.
				Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
			}
		}

		[Fact]
		public void LoggerAppendsEachLogLineWithTimeAndTypeAndClearEmptiesIt()
		{
			using (Session s = new Session())
			{
				string printed = s.Run(
					"new Canvas/Log Text logger\n" +
					"frame 1 0.5\n" +
					"new Scene/Box debugEnableDisable\n" +
					"active Scene/Box false\n" +
					"print Canvas/Log Text.text\n" +
					"call Canvas/Log:logger.Clear\n" +
					"print Canvas/Log Text.text");
				// The box logs "IS ENABLED" when it is created and "IS DISABLED" when it is
				// deactivated, both as errors, and each line ends with a newline.
				Assert.Contains("Canvas/Log Text.text = [0.5][Error]: Box IS ENABLED\n[0.5][Error]: Box IS DISABLED\n\n", printed);
				Assert.EndsWith("Canvas/Log Text.text = \n", printed);
				// A reference is kept because the object is searched for by path, and the next
				// script changes the scene.
				UnityEngine.UI.Text log = Host.CommandHost.Find("Canvas/Log").GetComponent<UnityEngine.UI.Text>();
				s.Run("scene 1\nnew Scene/Box debugEnableDisable\nframe");
				// Once the scene has changed, the old logger no longer appends lines.
				Assert.Equal("", log.text);
			}
		}

		[Fact]
		public void DragFollowsAPressShorterThanAPhysicsStepAndCoasts()
		{
			using (Session s = new Session())
			{
				s.Run("new UI/Strip drag_obj UITexture TweenPosition\nset UI/Strip:Transform.localPosition 5,0,0\nset UI/Strip:drag_obj.dragSpeed 0.01\n" +
					"set UI/Strip:TweenPosition.from 5,0,0\nset UI/Strip:TweenPosition.to 5,0,0\nframe 1 0.02\nmouse 100 0 0 down\nframe 1 0.01\nmouse 40 0\nframe 1 0.015");
				Transform strip = Host.CommandHost.Find("UI/Strip").transform;
				// The press moves from x 100 to 40, so the strip moves by -60 × dragSpeed 0.01 =
				// -0.6, from 5 to 4.4, even though both frames are shorter than a default physics
				// step of 0.02.
				Assert.Equal(4.4f, strip.localPosition.x, 3);
				s.Run("mouse 40 0 0 up\nframe 1 0.01\nframe 30");
				// After release the strip keeps moving left for a short distance before it stops.
				Assert.InRange(strip.localPosition.x, 4.3f, 4.39f);
			}
		}

		/// <summary>
		/// Five sprites, matching the five cells that each row is sized for.
		/// </summary>
		const string Sprites =
			"set UI/Grid:gridScaler.sprites[0] @UI/Grid/A:UISprite\n" +
			"set UI/Grid:gridScaler.sprites[1] @UI/Grid/B:UISprite\n" +
			"set UI/Grid:gridScaler.sprites[2] @UI/Grid/C:UISprite\n" +
			"set UI/Grid:gridScaler.sprites[3] @UI/Grid/D:UISprite\n" +
			"set UI/Grid:gridScaler.sprites[4] @UI/Grid/E:UISprite\n";

		[Fact]
		public void GridScalerCellsAreAFifthOfTheWidgetAndFollowItsResize()
		{
			using (Session s = new Session())
			{
				string printed = s.Run(
					"new UI/Grid UIWidget UIGrid gridScaler\n" +
					"set UI/Grid:UIWidget.width 1000\n" +
					"set UI/Grid:gridScaler.koef 4\n" + Sprites +
					"frame\n" +
					"print UI/Grid UIGrid.cellWidth\n" +
					"print UI/Grid/A UISprite.width\n" +
					"print UI/Grid/C Transform.localPosition\n" +
					"set UI/Grid:UIWidget.width 500\n" +
					"frame\n" +
					"print UI/Grid UIGrid.cellWidth\n" +
					"print UI/Grid/E UISprite.width");
				// With width 1000, each cell is 1000/5 = 200, and C at index 2 sits at 2 × 200 =
				// 400. A sprite is 200 − 200/koef 4 = 150.
				Assert.Contains("UI/Grid UIGrid.cellWidth = 200\nUI/Grid/A UISprite.width = 150\nUI/Grid/C Transform.localPosition = (400.0, 0.0, 0.0)\n", printed);
				// After the resize to 500, a cell is 100 and a sprite is 100 − 25 = 75, so the
				// scaler follows the widget's size on the next frame.
				Assert.Contains("UI/Grid UIGrid.cellWidth = 100\nUI/Grid/E UISprite.width = 75\n", printed);
			}
		}

		[Fact]
		public void GridScalerSizesByHeightOrByTheParentPanelForTextures()
		{
			using (Session s = new Session())
			{
				string printed = s.Run(
					"new UI/Grid UIWidget UIGrid gridScaler\n" +
					"set UI/Grid:UIWidget.height 600\n" +
					"set UI/Grid:gridScaler.height true\n" +
					"set UI/Grid:gridScaler.koef 2\n" +
					"set UI/Grid:gridScaler.widgets[0] @UI/Grid/A:UIWidget\n" +
					"set UI/Grid:gridScaler.widgets[1] @UI/Grid/B:UIWidget\n" +
					"set UI/Grid:gridScaler.widgets[2] @UI/Grid/C:UIWidget\n" +
					"set UI/Grid:gridScaler.widgets[3] @UI/Grid/D:UIWidget\n" +
					"set UI/Grid:gridScaler.widgets[4] @UI/Grid/E:UIWidget\n" +
					"new Panel UIPanel\n" +
					"set Panel:UIPanel.width 1000\n" +
					"new Panel/Textures UIWidget UIGrid gridScaler\n" +
					"set Panel/Textures:gridScaler.koef 2\n" +
					"set Panel/Textures:gridScaler.textures[0] @Panel/Textures/A:UITexture\n" +
					"set Panel/Textures:gridScaler.textures[1] @Panel/Textures/B:UITexture\n" +
					"set Panel/Textures:gridScaler.textures[2] @Panel/Textures/C:UITexture\n" +
					"set Panel/Textures:gridScaler.textures[3] @Panel/Textures/D:UITexture\n" +
					"set Panel/Textures:gridScaler.textures[4] @Panel/Textures/E:UITexture\n" +
					"frame\n" +
					"print UI/Grid UIGrid.cellHeight\n" +
					"print UI/Grid/A UIWidget.width\n" +
					"print Panel/Textures UIGrid.cellWidth\n" +
					"print Panel/Textures/A UITexture.width");
				// With height mode on, a cell is 600/5 = 120 high, and a widget is 120 − 120/koef
				// 2 = 60 wide.
				Assert.Contains("UI/Grid UIGrid.cellHeight = 120\nUI/Grid/A UIWidget.width = 60\n", printed);
				// The texture grid takes its size from the parent panel's width of 1000, not from
				// its own widget; with koef 2 a texture is half its cell, 97 of 194.
				Assert.Contains("Panel/Textures UIGrid.cellWidth = 194\nPanel/Textures/A UITexture.width = 97\n", printed);
			}
		}
	}
}
