using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	public class StartTests
	{
		[Fact]
		public void BootShowsTheTitleMenu()
		{
			Game.Open();
			string screen = Host.Screen();
			Assert.Contains("/Canvas/TopMenu/Button12/Text: (B)New Game", screen);
			Assert.Contains("/Canvas/TopMenu/Button19/Text: 帽子", screen);
			Assert.True(Main.isTopMenu);
		}

		[Fact]
		public void TheGameSpeaksTheSystemsLanguage()
		{
			Game.Open("en_US.UTF-8");
			Assert.True(Main.English);
			Assert.False(Main.Spanish);
			Game.Open("es_ES.UTF-8"); // the Spanish table, over the English texts
			Assert.True(Main.English);
			Assert.True(Main.Spanish);
			Game.Open("ja_JP.UTF-8");
			Assert.False(Main.English);
			Assert.False(Main.Spanish);
		}

		[Fact]
		public void TheStudentsAtTheTitleAreDrawnAnewAtEachStart()
		{
			Game.Open();
			string first = string.Join(", ", Main.chcc.Select(c => c.lname + " " + c.fname));
			Thread.Sleep(1100); // the draw follows the clock's second
			Game.Open();
			Assert.NotEqual(first, string.Join(", ", Main.chcc.Select(c => c.lname + " " + c.fname)));
		}

		[Fact]
		public void ANewGamesPlayerStartsOnFootWithNoOneOnTheRideNorUnderTheGround()
		{
			Main main = Game.NewGame();
			Host.RunSeconds(6f); // the students who start in their homes come down to the street

			Assert.False(main.inKrutil);
			Assert.All(Main.chcc.Where(c => c != null), c => Assert.Null(c.transform.parent));
			Assert.All(Main.chcc.Where(c => c != null), c => Assert.True(c.transform.position.y > -0.5f, c.no + " under the ground"));
		}

		[Fact]
		public void NewGameSpawnsTheCastAndRunsTheSchoolDay()
		{
			Main main = Game.NewGame("/Canvas/TopMenu/Button12"); // no zombie among the desks to run from
			Assert.InRange(Main.chcc.Count, 69, 80);
			Assert.False(Main.isTopMenu);
			// The clock takes the school to class: Main's state 11 sends each student to its desk.
			for (int i = 0; i < 30000 && main.state != 11; i++)
				Host.Frame();
			Assert.Equal(11, main.state);
			Assert.Matches(new Regex(@"^1day\(月\) .* \d\d:\d\d"), Game.Text("/Canvas/Game/StatusText"));
			var goingToClass = Main.chcc.Where(c => c.type == 0 && c.state == 11).ToList();
			Assert.True(goingToClass.Count >= 20, goingToClass.Count + " students go to class");
			Host.RunSeconds(10);
			int arrived = goingToClass.Count(c => Vector3.Distance(c.transform.position, main.getMyDesk(c.no).transform.position) < 3f);
			Assert.True(arrived >= goingToClass.Count * 3 / 4, arrived + " of " + goingToClass.Count + " at their desks");
		}
	}
}
