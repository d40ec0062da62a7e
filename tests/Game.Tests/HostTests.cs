/*
 * Plays the README's example session through Session and checks that the menu scene loads with
 * SelectCats as its only active window.
 */
using Xunit;

namespace Game.Tests
{
	public class HostTests
	{
		[Fact]
		public void ReadmeSessionShowsTheCatSelectionWindow()
		{
			using (Session s = new Session())
			{
				string printed = s.Run(Session.Readme("## Example session"));
				Assert.Contains("scene menu loaded", printed);
				Assert.Contains("  SelectCats\n", printed);
				foreach (string other in new[] { "Main", "Settings", "SelectLevels", "Shop", "Exit" })
					Assert.Contains("  " + other + " (inactive)\n", printed);
			}
		}
	}
}
