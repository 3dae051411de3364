using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	public class CharacterTests
	{
		// A new game without zombies (in the blank scene they stand among the desks, and every student
		// who sees one runs), one frame on: the clock has sent the cast off for the morning (Main state 12).
		static Main Morning()
		{
			// A single frame is enough for the clock to hand out the morning goals.
			Main main = Game.NewGame("/Canvas/TopMenu/Button12");
			Host.Frame();
			return main;
		}

		// A student standing on the ground (the ones sent home at the start are placed under the
		// stand-in's ground plane, where no floor holds them).
		static Character Student()
		{
			// A y below -0.5 leaves out students sent home under the ground plane.
			return Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && !c.isDead && c.transform.position.y > -0.5f);
		}

		static TextMesh Balloon(Character c)
		{
			// FindDeep is used because the balloon text may sit below a direct child.
			return Character.FindDeep(c.gameObject, "FukidasiText").GetComponent<TextMesh>();
		}

		[Fact]
		public void TalkTextShowsInTheBalloonMessageInTheHudAndGetNameIsTheStatusPlateName()
		{
			Morning();
			Character s = Student();
			s.showTalkText("テストの吹き出し");
			// Index 30 is an NPC. Its message is expected on the player's HUD, not its own.
			Main.chcc[30].showMessage("テストのお知らせ"); // an NPC's message goes to the player's HUD
			string screen = Host.Screen();
			Assert.Equal("テストの吹き出し", Balloon(s).text);
			Assert.Contains("/FukidasiText: テストの吹き出し", screen);
			Assert.Contains("/Canvas/Game/Message: テストのお知らせ", screen);
			// the balloon clears after a while, the HUD message a little later
			Host.RunSeconds(3.5f);
			Assert.DoesNotContain("テストの吹き出し", Host.Screen());
			Assert.Contains("テストのお知らせ", Host.Screen());
			Host.RunSeconds(2f);
			Assert.DoesNotContain("テストのお知らせ", Host.Screen());
			// getName(n), asked of anyone, is the name on character n's status plate
			Character teacher = Main.chcc.First(c => c != null && c.type == 1);
			foreach (Character c in new[] { s, teacher })
				Assert.StartsWith(Main.chcc[2].getName(c.no) + "(", c.StatusText.text);
			Assert.NotEqual(Main.chcc[2].getName(s.no), Main.chcc[2].getName(teacher.no));
		}

		[Fact]
		public void StudentSentToItsDeskWalksThereAndArrives()
		{
			Main main = Morning();
			Character s = Student();
			GameObject desk = main.getMyDesk(s.no);
			// The student starts 8 m east of her desk.
			s.transform.position = desk.transform.position + new Vector3(8f, 0f, 0f);
			s.newGoal0(11, desk); // as Main's clock sends the school to class
			Host.RunSeconds(0.5f);
			float walking = Vector3.Distance(s.transform.position, desk.transform.position);
			// A distance of at most 7.9 means she has moved; at least 1 means she did not jump to
			// the desk.
			Assert.InRange(walking, 1f, 7.9f); // on the way, not there at once
			float nearest = walking;
			// Capped at 300 frames in case the goal is never reached.
			for (int i = 0; i < 300 && !s.isGoal; i++)
			{
				Host.Frame();
				nearest = Mathf.Min(nearest, Vector3.Distance(s.transform.position, desk.transform.position));
			}
			// there, the crowd at the same spot may nudge it aside (personalSpace)
			Assert.True(s.isGoal, "arrives at its goal");
			// The nearest distance is checked, not the final one, since the crowd may push her off
			// the spot.
			Assert.True(nearest < 0.8f, "reached the desk: " + nearest);
		}

		[Fact]
		public void WitnessFleesAwayFromTheThreat()
		{
			Morning();
			Character s = Student();
			GameObject threat = Main.ch[2];
			// The threat stands 1 m west of the student, so fleeing away from it means going east
			// (away.x > 3).
			threat.transform.position = new Vector3(19f, 0f, 20f);
			s.transform.position = new Vector3(20f, 0f, 20f);
			// as the witness code does on seeing the threat
			s.targetNo = 2;
			s.state = 2;
			s.newGoal();
			Host.RunSeconds(3f);
			Vector3 away = s.transform.position - threat.transform.position;
			Assert.True(away.magnitude > 4f, "fled to " + s.transform.position + " from " + threat.transform.position);
			Assert.True(away.x > 3f, "fled away from the threat, not past it: " + away);
		}

		[Fact]
		public void StateSetByTheClockRunsItsCoroutineWhichHandsOnToTheNextState()
		{
			Main main = Morning();
			Character s = Student();
			Assert.Equal(0, s.shoes);
			Vector3 start = new Vector3(8f, 0f, 6f);
			s.transform.position = start;
			s.newGoal0(7, null); // as Main's morning sends everyone to the shoe lockers
			bool changed = false;
			// Capped at 1500 frames. The loop ends once state 12 is reached.
			for (int i = 0; i < 1500 && s.state != 12; i++)
			{
				Host.Frame();
				// `|=` keeps the flag once the text has shown, even after the balloon clears.
				changed |= Balloon(s).text == "上履きにチェンジ";
			}
			// state 7's coroutine walked the student to its locker, changed shoes, said so, and handed on to state 12
			Assert.Equal(12, s.state);
			Assert.True(changed, "the balloon said 上履きにチェンジ");
			Assert.Equal(1, s.shoes);
			Assert.True(Vector3.Distance(s.transform.position, start) > 5f, "walked to the lockers");
			// state 12's coroutine runs: the student now heads for its desk
			for (int i = 0; i < 30 && s.goal == null; i++)
				Host.Frame();
			Assert.Same(main.getMyDesk(s.no), s.goal);
		}

		[Fact]
		public void AStudentOutOfHerUniformChangesAtHerLockerForTheTeaCeremonyLesson()
		{
			Main main = Game.NewGame("/Canvas/TopMenu/Button12");
			for (int i = 0; i < 300 && main.timeSchedule < 1f; i++)
				Host.Frame(); // the 7:00 bell has rung: the errands it hands out would override her lesson
			// She must be female, not just talked (timer2 <= 0) and not talking, so nothing cuts
			// her errand short.
			Character s = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && c.sex == 0 && !c.isDead
				&& c.transform.parent == null && c.timer2 <= 0 && !c.isCommunicate && c.transform.position.y > -0.5f);
			s.timer2 = 120; // as if she had just talked: no chat breaks off her way
			s.cosNo = 5; // her gym clothes, as a tennis lesson left her
			s.taikuNo = 10; // 茶道
			s.newGoal0(5, null); // as Main's TaikuClass sends the class to its lockers
			string said = string.Empty;
			// Every frame's balloon is appended with '|', so a text shown for even one frame is
			// found.
			for (int i = 0; i < 900 && s.state != 53; i++)
			{
				Host.Frame();
				said += Balloon(s).text + "|";
			}
			Assert.Contains("茶道の授業です\nロッカーに行きます", said);
			Assert.Contains("制服にチェンジ", said);
			Assert.Equal(53, s.state); // the tea ceremony lesson
			Assert.True(s.isUniform(s.no));
		}

		[Fact]
		public void ASecondConversationOffersTheTalkButtonsTheFirstHid()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd("/Canvas/TopMenu/Button12");
			CombatTests.TalkTo(main, CombatTests.FreeStudent());
			// With no liking, the confession button is absent on the first talk. The second talk
			// must still bring it up.
			Assert.DoesNotContain("/Canvas/Talk/Button7/", Host.Screen()); // no confession offered: she does not like this one
			Host.Click("/Canvas/Talk/Button8"); // ｷｬﾝｾﾙ
			Character second = CombatTests.FreeStudent();
			// The reputation array is indexed by student number.
			Main.chcc[2].reputation[second.no] = 50; // she likes the second one enough to confess
			CombatTests.TalkTo(main, second);
			string screen = Host.Screen();
			Assert.Contains("/Canvas/Talk/Button1/Text: ほめる", screen);
			Assert.Contains("/Canvas/Talk/Button7/Text: 告白", screen);
		}

		[Fact]
		public void TheLoverOfAnAcceptedConfessionCanBeTalkedToAgainAndKissed()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd("/Canvas/TopMenu/Button12");
			Character s = CombatTests.FreeStudent();
			Main.chcc[2].reputation[s.no] = 50; // she likes the student enough to confess
			// The two values are set separately: the first decides whether the confession is
			// offered, the second whether it is accepted.
			s.reputation[2] = 140; // and is liked enough to be accepted
			CombatTests.TalkTo(main, s);
			Host.Click("/Canvas/Talk/Button7"); // 告白
			Host.RunSeconds(4.5f);
			Assert.Contains("は恋人になりました", Host.Screen());
			Assert.Equal(2, s.lover);
			s.timer2 = 0f; // the wait after a talk (40-100 s) and after a confession (4 min), passed
			s.kissTimer = 0f;
			CombatTests.TalkTo(main, s);
			Assert.Contains("/Canvas/Talk/Button4/Text: キス", Host.Screen());
			// Seeding makes the click's single random draw the same on every run.
			Random.InitState(1); // the click draws once: not the one time in ten she says "wait a bit"
			Host.Click("/Canvas/Talk/Button4");
			bool kissed = false;
			for (int i = 0; i < 120 && !kissed; i++)
			{
				Host.Frame();
				kissed = Balloon(s).text == "大好き";
			}
			Assert.True(kissed, "her balloon: " + Balloon(s).text);
		}
	}
}
