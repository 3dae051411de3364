using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// Bombs, bullets, attacks and praise: what hurts or pleases the characters.
	public class CombatTests
	{
		static readonly Vector3 Spot = new Vector3(40, 0, 40);

		// A new game with the player stepped away from the spawn, where the cast stands.
		internal static Main NewGameAwayFromTheCrowd(string button = "/Canvas/TopMenu/Button1")
		{
			Main main = Game.NewGame(button);
			// The player stands 20 m short of Spot along z, clear of the spawn crowd.
			Main.chcc[2].transform.position = Spot + new Vector3(0, 0, -20);
			Host.Frame();
			return main;
		}

		// a student who is not talking and has not just talked (so would talk to the player)
		internal static Character FreeStudent()
		{
			// Up to 60 tries, a second apart. The return after Assert.Fail is never reached.
			for (int i = 0; i < 60; i++)
			{
				Character s = Main.chcc.FirstOrDefault(c => c != null && c.type == 0 && c.no != 2 && !c.isDead
					&& c.transform.parent == null && c.timer2 <= 0 && !c.isCommunicate);
				if (s != null)
					return s;
				Host.RunSeconds(1f);
			}
			Assert.Fail("no student free to talk");
			return null;
		}

		// the player walks up to the student and presses (A) when "(A)話す" (talk) shows: the talk window opens
		internal static void TalkTo(Main main, Character s)
		{
			Character player = Main.chcc[2];
			bool pressed = false;
			for (int i = 0; i < 60 && !main.talkWindow.activeSelf; i++)
			{
				// She is put back 0.7 m ahead of the player every frame, since she may walk off
				// between frames.
				s.transform.position = player.transform.position + player.transform.forward * 0.7f;
				string prompt = Host.Screen().Split('\n').FirstOrDefault(l => l.StartsWith("/Canvas/Game/ActionText (1): (A)")) ?? "";
				// Numbers shown on screen are 1-based. The trailing space keeps "#1 " from
				// matching "#12".
				if (!pressed && prompt.Contains("#" + (s.no + 1) + " "))
				{
					pressed = true;
					// `pressed` ensures the button is held only once, even while the window is
					// still opening.
					Host.HoldKey("joystick button 0", 0.05f);
				}
				Host.Frame();
			}
			Assert.True(main.talkWindow.activeSelf);
		}

		[Fact]
		public void ATriggeredTimeBombExplodesAfterItsCountDownAndKillsTheStudentNearIt()
		{
			NewGameAwayFromTheCrowd();
			Character near = FreeStudent();
			Character far = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && c != near && c.transform.parent == null);
			GameObject bomb = (GameObject)Object.Instantiate(Resources.Load("TimeBomb"), Spot, Quaternion.identity);
			bomb.name = "TimeBomb";
			// The fuse is set one frame after the bomb is placed, not in the frame it appears.
			Host.Frame();		// it lies there before its fuse is set
			bomb.GetComponent<TimeBomb>().trigger = true;		// as dropping, giving or kicking it does

			// After 9.5 s the bomb must still be there and "near" unhurt, because she has not been
			// moved close yet.
			Host.RunSeconds(9.5f);
			Assert.True(bomb);
			Assert.False(near.isDead);
			// Placed at 0.5 m and 8 m, one inside the blast and one outside it.
			near.transform.position = Spot + new Vector3(0.5f, 0, 0);
			far.transform.position = Spot + new Vector3(8f, 0, 0);
			float farHp = far.hp, playerHp = Main.chcc[2].hp;
			Host.RunSeconds(1f);

			Assert.False(bomb);
			Assert.True(near.isDead);
			Assert.Equal(0f, near.hp);
			Assert.False(far.isDead);
			Assert.Equal(farHp, far.hp);
			Assert.Equal(playerHp, Main.chcc[2].hp);
			Assert.False(Main.isGameOver);
		}

		[Fact]
		public void APoliceBulletThatReachesThePlayerLowersHerHp()
		{
			NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			float hp0 = player.hp;
			// as a police officer's NPCfire shoots at her from 5 m
			Vector3 gun = player.transform.position + new Vector3(0, 1, 5);
			GameObject b = (GameObject)Object.Instantiate(Resources.Load("PoliceBullet"), gun, Quaternion.LookRotation(player.transform.position - gun));
			// Aimed at her hips rather than her feet so the round reaches her body.
			b.GetComponent<PoliceBullet>().fw = (player.playerHipmaster.transform.position - gun).normalized;
			b.GetComponent<PoliceBullet>().owner = 90;

			Host.RunSeconds(1f);

			Assert.False(b);
			// Each hit takes 10 hp, with 0.1 either way allowed for float error.
			Assert.InRange(hp0 - player.hp, 9.9f, 10.1f);
			Assert.False(player.isDead);
		}

		[Fact]
		public void ShotsThatReachAStudentLowerItsHpUntilItDies()
		{
			NewGameAwayFromTheCrowd();
			Character s = FreeStudent();
			s.transform.position = Spot;
			float hp = s.hp;
			// Up to five 40-damage shots, stopping once she dies.
			for (int shot = 0; shot < 5 && !s.isDead; shot++)
			{
				// as the player's gun (shootBullet) fires an Ak-47 round at it from 3 m
				Vector3 gun = s.transform.position + new Vector3(0, 1, -3);
				GameObject b = Object.Instantiate(Resources.Load("Bullet"), gun, Quaternion.identity) as GameObject;
				b.name = "Bullet";
				bullet bu = b.GetComponent<bullet>();
				bu.fw = (s.transform.position + Vector3.up - gun).normalized;
				bu.owner = 2;
				bu.damage = 40;
				bu.speed = 40;
				Host.RunFrames(10);

				Assert.False(b);
				// hp never goes below 0, hence the Max. It is compared to 3 decimal places.
				Assert.Equal(System.Math.Max(0f, hp - 40f), s.hp, 3);
				hp = s.hp;
				if (!s.isDead)
					Assert.Equal(2, s.state);		// hurt, it runs away
			}
			Assert.True(s.isDead);
			Assert.Equal(0f, s.hp);
		}

		// the scene's goat at the spot: a body, and at its mouth the esa trigger
		internal static Goat SceneGoat()
		{
			GameObject goat = GameObject.Find("/goat");
			goat.transform.position = Spot;
			goat.GetComponent<BoxCollider>();
			GameObject mouth = GameObject.Find("/goat/mouth");
			mouth.GetComponent<esa>();
			mouth.GetComponent<SphereCollider>();
			Goat g = goat.GetComponent<Goat>();
			Host.Frame();
			return g;
		}

		[Fact]
		public void TheGoatDiesOfItsWounds()
		{
			NewGameAwayFromTheCrowd();
			Goat g = SceneGoat();
			GameObject goat = g.gameObject;

			// shots hit it for 5 each: 30 hp, it falls at the sixth
			float hp = g.hp;
			for (int shot = 1; shot <= 6; shot++)
			{
				Vector3 gun = goat.transform.position + new Vector3(0, 0, -3);
				GameObject b = Object.Instantiate(Resources.Load("Bullet"), gun, Quaternion.identity) as GameObject;
				b.name = "Bullet";
				bullet bu = b.GetComponent<bullet>();
				bu.fw = Vector3.forward;
				bu.owner = 2;
				bu.damage = 40;
				bu.speed = 40;
				Host.RunFrames(10);
				Assert.Equal(hp - 5f * shot, g.hp);
				Assert.Equal(shot < 6 ? 0 : 3, g.state);
				// Each hit can push the goat, so it is put back and stopped before the next shot.
				goat.transform.position = Spot;
				goat.GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
		}

		[Fact]
		public void ATeacherCatchesThePlayerAfterAWitnessedStab()
		{
			Game.NewGame("/Canvas/TopMenu/Button12"); // no zombie about
			Character player = Main.chcc[2];
			player.transform.position = Spot;
			player.transform.rotation = Quaternion.identity;
			Host.Frame();
			// a knife as the scene holds it, its collider the knife's size
			PrefabTests.Place("Knife", player).GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.3f);
			PrefabTests.PressWhen("/Canvas/Game/ActionText (1): (A)拾う Knife", "joystick button 0");
			Character victim = FreeStudent();
			Character witness = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && c != victim && !c.isDead && c.clubNo < 100);
			Character teacher = Main.chcc.First(c => c != null && c.isTeacher(c.type) && !c.isDead);
			string seen = "";
			for (int i = 0; i < 300 && !seen.Contains("あなたは捕まった"); i++)
			{
				// The three are re-placed each round until the victim dies, because they move
				// between rounds.
				if (!victim.isDead)
				{
					victim.transform.position = Spot + new Vector3(0, 0, 0.7f);
					witness.transform.position = Spot + new Vector3(3, 0, 2);
					witness.transform.LookAt(Spot);
					teacher.transform.position = Spot + new Vector3(-3, 0, 2);
					teacher.transform.LookAt(Spot);
					// A stab every 10 rounds, that is every 30 frames.
					if (i % 10 == 0)
						Host.HoldKey("joystick button 2", 0.05f); // (X): stab
				}
				Host.RunFrames(3);
				seen += Host.Screen();
			}

			Assert.True(victim.isDead);
			Assert.Contains(")に見られた", seen);
			Assert.Contains("あなたは捕まった", seen);
		}

		[Fact]
		public void PraisingAStudentInTheTalkWindowRaisesItsReputationTowardThePlayer()
		{
			// This test uses the no-zombie new-game button.
			Main main = NewGameAwayFromTheCrowd("/Canvas/TopMenu/Button12"); // no zombies: a student who sees one runs, and will not talk
			Character player = Main.chcc[2];
			Character s = FreeStudent();
			TalkTo(main, s);
			Assert.Equal(s.no, player.talkingNo);
			Assert.Equal(Main.English ? "崇拜" : "ほめる", Game.Text("/Canvas/Talk/Button1/Text"));
			float before = s.reputation[2];

			Host.Click("/Canvas/Talk/Button1");
			Host.Frame();

			Assert.False(main.talkWindow.activeSelf);
			// Praise raises the student's reputation of the player by 15 to 35.
			Assert.InRange(s.reputation[2] - before, 15f, 35f);
			string said = s.transform.Find("FukidasiText").GetComponent<TextMesh>().text;
			// The balloon shows one of the praise lines for her language and sex.
			Assert.Contains(said, Main.English ? s.goodE : s.sex == 0 ? s.good : s.b_good);
		}
	}
}
