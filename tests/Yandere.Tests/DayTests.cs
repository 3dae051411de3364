using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// The school day: students talking to each other, zombie mode, "come here", club time, the
	// student council and the card game's players.
	public class DayTests
	{
		// a quiet spot away from the crowd at the spawn, where the player stands (the zombies far off)
		static Vector3 Spot;

		static Main NewGameAtTheSpot()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd();
			// Spot is static and reset by every test that calls this method.
			Spot = Main.chcc[2].transform.position;
			// Type 50 and above are zombies. They are moved 60 m off so none frightens the
			// students.
			foreach (Character z in Main.chcc.Where(c => c != null && c.type >= 50 && !c.isDead))
				z.transform.position = Spot + new Vector3(0, 0, -60);
			return main;
		}

		static Character[] Students(int n)
		{
			// clubNo 100 and up are the council (see 855), left out here.
			return Main.chcc.Where(c => c != null && c.type == 0 && c.no != 2 && !c.isDead && c.clubNo < 100 && !c.isCommunicate
				&& !c.freeze && c.transform.parent == null && c.transform.position.y > -0.5f).Take(n).ToArray();
		}

		internal static string Balloon(Character c)
		{
			return Character.FindDeep(c.gameObject, "FukidasiText").GetComponent<TextMesh>().text;
		}

		[Fact]
		public void TwoStudentsTalkingPassOnARumour()
		{
			NewGameAtTheSpot();
			// students on their way to the lockers, an errand that waits out the talk: one who took free
			// time's random errand (hungry, to the cafe: state 34) breaks the talk off at once
			Character[] s = Students(60).Where(c => c.state == 7).Take(3).ToArray();
			Character a = s[0], b = s[1], subject = s[2];
			a.goodRumorNo = subject.no;
			a.goodRumorPower = 100;
			a.transform.position = Spot + new Vector3(10, 0, 0);
			b.transform.position = Spot + new Vector3(10, 0, 0.6f);
			// as talkNearest starts a talk with the partner it has found
			Assert.True(a.startTalk(b.no, "お話しよう"));
			b.startTalk2(a.no, string.Empty);
			bool said = false;
			for (int i = 0; i < 300 && !said; i++)
			{
				Host.Frame();
				said = Balloon(a).Contains("優しいよね");
			}
			Assert.True(said, "the rumour was told: " + Balloon(a));
			// Both the rumour's subject and the pair are shown with 1-based numbers.
			Assert.Contains(a.getName(subject.no) + "の良い噂が流れた(#" + (a.no + 1) + "->#" + (b.no + 1) + ")", Host.Screen());
			Assert.Equal(subject.no, b.goodRumorNo);
		}

		[Fact]
		public void ACrimeIsWitnessedWhileAZombieLivesFarAway()
		{
			Main main = NewGameAtTheSpot();
			Assert.Contains(Main.chcc, c => c != null && c.type >= 50 && !c.isDead && !c.isExit); // one spawns each hour
			Character player = Main.chcc[2];
			player.transform.rotation = Quaternion.identity;
			Character w = Students(1)[0];
			w.transform.position = Spot + new Vector3(0, 0, 3);
			w.transform.rotation = Quaternion.Euler(0, 180, 0); // facing the player
			w.newGoal0(0, null); // free time, over any fright at the zombie
			Host.RunSeconds(0.5f);
			Assert.False(main.isZombie);
			// timer4 sets how long the act lasts, which gives the witness frames to see it.
			player.timer4 = 1f; // the act lasts a second, as the player's attacks hold it
			player.setNowMurder();
			for (int i = 0; i < 30 && w.murderNo != 2; i++)
				Host.Frame();
			Assert.Equal(2, w.murderNo);
			Assert.Contains(w.getName(w.no) + "(#" + (w.no + 1) + ")に見られた", Host.Screen());
		}

		[Fact]
		public void AnIdlePlayerIsNotBittenByTheZombiesOfTheMorning()
		{
			Game.NewGame(); // zombies on
			Character player = Main.chcc[2];
			float hp = player.hp, nearest = float.MaxValue;
			for (int s = 0; s < 40; s++)
			{
				Host.RunSeconds(1f);
				foreach (Character z in Main.chcc.Where(c => c != null && c.type >= 50 && !c.isDead))
					nearest = System.Math.Min(nearest, Vector3.Distance(z.transform.position, player.transform.position));
			}

			// Below 1000 proves a zombie was about, since otherwise nearest stays at
			// float.MaxValue. Above 20 means none came close.
			Assert.True(nearest < 1000f && nearest > 20f, "a zombie came within " + nearest + " m");
			Assert.False(player.isDead);
			Assert.Equal(hp, player.hp);
		}

		[Fact]
		public void ACalledStudentComesToThePlayer()
		{
			NewGameAtTheSpot();
			Character player = Main.chcc[2];
			Character s = Students(1)[0];
			s.transform.position = Spot + new Vector3(5, 0, 0);
			Host.Frame();
			player.sendCall(); // Y, then A
			// Calling sets state 21 at once, with no frame needed in between.
			Assert.Equal(21, s.state);
			Host.RunSeconds(5f);
			float d = Vector3.Distance(s.transform.position, player.transform.position);
			Assert.True(d < 2.5f, "came beside the player: " + d);
		}

		[Fact]
		public void ClubTimeFromTheMoveMenuDoesNotTurnTheClockBack()
		{
			Main main = Game.NewGame();
			Host.Click("/Canvas/Game/Button3");
			Host.Click("/Canvas/Move/Button29"); // 部活時間
			Host.RunSeconds(2f);
			Assert.Equal(15, main.state);
			// 53100 s is 14:45 and 54000 s is 15:00, hence "14:4" in the status text.
			Assert.InRange(main.datetime, 53100f, 54000f);
			Assert.Contains("部活時間 14:4", Game.Text("/Canvas/Game/StatusText"));
		}

		[Fact]
		public void ClubTimeSendsEachStudentToItsClubNotBackToItsPeLesson()
		{
			Main main = NewGameAtTheSpot();
			Character[] s = Main.chcc.Where(c => c != null && c.type == 0 && c.no != 2 && !c.isDead && c.transform.position.y > -0.5f).ToArray();
			foreach (Character c in s)
				c.taikuNo = 6; // the class had gardening in period 6
			main.timeSchedule = 8;
			// The time is set to the club-time mark so the switch happens on the next frame.
			main.datetime = 53100; // club time, this frame
			string said = string.Empty;
			for (int i = 0; i < 30; i++)
			{
				Host.Frame();
				said += Host.Screen();
			}
			Assert.Equal(15, main.state);
			Assert.Contains("部へ行きます", said);
			Assert.DoesNotContain("の授業へ行きます", said);
			Assert.All(s.Where(c => c.clubNo != 6), c => Assert.NotEqual(46, c.state));
		}

		[Fact]
		public void ACouncilMemberGoesToTheCouncilRoom()
		{
			NewGameAtTheSpot();
			Character[] council = Main.chcc.Where(c => c != null && c.clubNo >= 100 && c.clubNo <= 102).ToArray();
			Assert.Equal(new[] { 100, 101, 102 }, council.Select(c => c.clubNo).OrderBy(n => n));
			Character m = council[0];
			m.transform.position = Spot + new Vector3(2, 0, 0);
			bool went = false;
			// Each of these three lines rules out one errand that would take her elsewhere first.
			m.hungry = 0; // not off to the shop first
			m.timer2 = 60f; // nor to a chat
			m.setSchoolUniform(); // nor to the lockers to change
			// Up to 10 draws of free time, since her errand is chosen at random.
			for (int k = 0; k < 10 && !went; k++)
			{
				m.newGoal0(0, null); // free time, as the clock sends everyone at break
				for (int f = 0; f < 200 && m.state == 0; f++)
					Host.Frame();
				went = m.state == 39; // or, now and then, the library
			}
			Assert.True(went, "went to the council room");
			for (int f = 0; f < 30 && Balloon(m) == string.Empty; f++)
				Host.Frame();
			Assert.Equal("生徒会室に行きます", Balloon(m));
			Vector3 room = GameObject.Find("/Main2").GetComponent<Main2>().wayPoints[2].transform.position;
			float d0 = Vector3.Distance(m.transform.position, room);
			Host.RunSeconds(2f);
			// She must be at least 1 m nearer the council room after 2 s.
			Assert.True(Vector3.Distance(m.transform.position, room) < d0 - 1f, "walks to the council room");
		}

		[Fact]
		public void TheCardGamesPlayersWalkOnAfterItEnds()
		{
			Main main = NewGameAtTheSpot();
			Character[] near = Students(3);
			// Three students stand 1 to 3 m to the side and 1 m ahead, where the card game can
			// take them as players.
			for (int i = 0; i < 3; i++)
				near[i].transform.position = Spot + new Vector3(1 + i, 0, 1);
			main.trumpGame.initGame(); // L with the cards in hand
			// The first member is left out. The other three are the ones watched.
			Character[] s = main.trumpGame.member.Skip(1).Select(n => Main.chcc[n]).ToArray();
			foreach (Character c in s)
				c.timer2 = 60f; // just talked: they play rather than chat
			Host.RunSeconds(1f);
			Assert.Equal(1, main.MiniGameMode);
			main.trumpGame.endGame(); // R
			Vector3[] at = s.Select(c => c.transform.position).ToArray();
			float[] moved = new float[3];
			// 360 frames for each to move more than 0.5 m from where the game left it.
			for (int f = 0; f < 360; f++)
			{
				Host.Frame();
				for (int i = 0; i < 3; i++)
					moved[i] = System.Math.Max(moved[i], Vector3.Distance(at[i], s[i].transform.position));
			}
			for (int i = 0; i < 3; i++)
			{
				// 99 is the state the card game gives its players.
				Assert.NotEqual(99, s[i].state);
				Assert.True(moved[i] > 0.5f, s[i].no + " walks on");
			}
		}
	}
}
