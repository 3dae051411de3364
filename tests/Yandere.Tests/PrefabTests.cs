using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// What the prefab parts of the stand-in's table let the player do.
	public class PrefabTests
	{
		// an object as the scene holds it, with a collider, in front of the player
		internal static GameObject Place(string name, Character player)
		{
			// Half a metre ahead along her facing.
			GameObject go = (GameObject)Object.Instantiate(Resources.Load(name), player.transform.position + player.transform.forward * 0.5f, Quaternion.identity);
			go.name = name;
			// The collider is added here on top of what the prefab has.
			go.AddComponent(typeof(BoxCollider));
			return go;
		}

		// a new game away from the crowd, with a free student 5 m to the player's side
		static Character StudentAside()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character s = CombatTests.FreeStudent();
			s.transform.position = Main.chcc[2].transform.position + new Vector3(5, 0, 0);
			return s;
		}

		// runs frames until the action text shows, then presses the button
		internal static void PressWhen(string prompt, string button)
		{
			// Waits up to 60 frames for the prompt. If it never shows, the Assert fails with the
			// screen's text.
			for (int i = 0; i < 60 && !Host.Screen().Contains(prompt); i++)
				Host.Frame();
			Assert.Contains(prompt, Host.Screen());
			Host.HoldKey(button, 0.05f);
			// One second after the press, for the action to finish.
			Host.RunSeconds(1f);
		}

		// she picks up the item placed in front of her when "(A)拾う" shows it
		static GameObject PickUp(string name, Character player)
		{
			GameObject go = Place(name, player);
			PressWhen("/Canvas/Game/ActionText (1): (A)拾う " + name, "joystick button 0");
			return go;
		}

		[Fact]
		public void ThePlayerPicksUpAnItemInFrontOfHer()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			GameObject knife = PickUp("Knife", player);

			Assert.Same(knife, player.holdItem);
			Assert.Contains(": (A)アイテム・メニュー", Host.Screen());
		}

		[Fact]
		public void ThePlayerBuysFromAShopItem()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			player.money = 1000;
			GameObject item = Place("item", player);
			buy b = item.AddComponent(typeof(buy)) as buy;
			b.itemName = "Knife";
			b.price = 300;
			b.no = 102;

			PressWhen("/Canvas/Game/ActionText (1): (A)Knifeを買う(300円)", "joystick button 0");

			// 1000 - 300 = 700.
			Assert.Equal(700, player.money);
			Assert.Equal("Knife", player.holdItem.name);
		}

		[Fact]
		public void AnIngredientChosenAtTheCounterLiesOnHerTray()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			Place("fish", player).tag = "CafeFood2"; // as the café's counter holds it

			PressWhen("/Canvas/Game/ActionText (1): (A)fishを選ぶ", "joystick button 0");

			Assert.Equal("tray", player.holdItem.name);
			GameObject food = player.holdItem.GetComponent<tray>().food;
			Assert.Equal("fish", food.name);
			Assert.Same(player.holdItem.transform, food.transform.parent);
		}

		[Fact]
		public void TheGoatEatsTheFeedThePlayerBought()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			buy b = Place("item", player).AddComponent(typeof(buy)) as buy;
			b.itemName = "feed";
			b.price = 200;
			b.no = 155;
			PressWhen("/Canvas/Game/ActionText (1): (A)餌を買う(200円)", "joystick button 0");
			GameObject feed = player.holdItem;
			Assert.Equal("feed", feed.name);

			Goat goat = CombatTests.SceneGoat();
			goat.transform.position = feed.transform.position; // she holds it out to its mouth
			Host.RunFrames(2);
			// The goat's state reads 2 two frames after the feed reaches it.
			Assert.Equal(2, goat.state); // eating
			Host.RunSeconds(6f);

			// A destroyed Unity object compares as false, so this checks that the feed is gone.
			Assert.False(feed);
			Assert.Equal(0, goat.state);
		}

		[Fact]
		public void AnItemPutIntoAStudentsDeskIsTakenByHerAtHerSeatWhoThanksThePlayer()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd("/Canvas/TopMenu/Button12"); // no zombies among the desks
			Character player = Main.chcc[2];
			GameObject choco = PickUp("choco", player);
			// Up to 300 frames for timeSchedule to reach 1.
			for (int i = 0; i < 300 && main.timeSchedule < 1f; i++)
				Host.Frame(); // the 7:00 bell has rung: the errands it hands out (holiday) would override her class
			Character s = CombatTests.FreeStudent(); // not mid-talk, whose end would send her back to what she did before
			s.timer2 = 120; // as if she had just talked: no chat breaks off her way to class
			s.myDesk.transform.position = player.transform.position + player.transform.forward; // in front of her, as play's move puts it
			PressWhen("/Canvas/Game/ActionText (1): (A)机の中にchocoを入れる", "joystick button 0");
			Assert.Same(choco, s.myDesk.GetComponent<desk>().item);

			float regard = s.reputation[2];
			GameObject seat = main.getMyDesk(s.no);
			s.transform.position = seat.transform.position + new Vector3(2f, 0f, 0f);
			s.newGoal0(11, seat); // as Main's clock sends the school to class
			bool asked = false;
			// Up to 600 frames. asked latches the question, since the balloon moves on to the
			// thanks.
			for (int i = 0; i < 600 && !DayTests.Balloon(s).EndsWith("\nチョコ\nありがとう！"); i++)
			{
				Host.Frame();
				asked |= DayTests.Balloon(s) == "机になにか入ってる？";
			}

			Assert.True(asked, "she asked what is in her desk");
			Assert.Equal(player.getLname(2) + "\nチョコ\nありがとう！", DayTests.Balloon(s));
			Assert.Same(choco, s.holdItem);
			Assert.True(s.reputation[2] > regard, "she thinks better of the player");
		}

		[Fact]
		public void AKickHitsTheStudentInFrontWhoFleesFromThePlayer()
		{
			Character s = StudentAside();
			Character player = Main.chcc[2];
			Host.Frame();

			Host.HoldKey("joystick button 2", 0.05f);		// (X) with empty hands: a kick
			// The kick starts before the student is moved into range, three frames later.
			Host.RunFrames(3);
			s.transform.position = player.transform.position + player.transform.forward * 0.7f;
			Host.RunFrames(3);

			// a student (type 0) loses no hp to a kick off iOS (attack.cs: caniOS), but is hit and flees from the kicker
			Assert.Equal(2, s.state);
			Assert.Equal(2, s.targetNo);
		}

		[Fact]
		public void AThrownKnifeHitsTheStudentOnItsWay()
		{
			Character s = StudentAside();
			Character player = Main.chcc[2];
			Place("ThrowingKnife", player).GetComponent<ball2>().zansu = 1;
			PressWhen("/Canvas/Game/ActionText (1): (A)投げナイフを拾う", "joystick button 0");
			s.hp = 100f;

			Host.HoldKey("joystick button 2", 0.05f);		// (X): throw it
			for (int i = 0; i < 30 && player.holdItem != null; i++)
				Host.Frame();
			GameObject thrown = GameObject.Find("ThrowingKnife");
			Rigidbody rb = thrown.GetComponent<Rigidbody>();
			// Puts the student 1.5 m further along the knife's flight and 0.9 m lower, in its
			// path.
			s.transform.position = thrown.transform.position + rb.velocity.normalized * 1.5f - Vector3.up * 0.9f;
			Host.RunFrames(10);

			// The hit takes 100 down to 40.
			Assert.Equal(40f, s.hp);
			Assert.Same(s.transform, thrown.transform.parent);
		}

		[Fact]
		public void TheLighterBurnsTheStudentInFrontOfThePlayer()
		{
			Character s = StudentAside();
			Character player = Main.chcc[2];
			PickUp("Lighter", player);
			Host.SetAxis("Vertical", 1f);		// she walks a few steps, on her feet
			Host.RunSeconds(0.5f);
			Host.SetAxis("Vertical", 0f);
			Host.RunSeconds(0.5f);
			Vector3 front = player.transform.position + player.transform.forward * 0.7f;
			// y is set to 0, so the student stands on the ground rather than at the player's
			// height.
			s.transform.position = new Vector3(front.x, 0f, front.z);		// the student stands on the ground

			PressWhen("/Canvas/Game/ActionText (1): (X)Burn", "joystick button 2");

			Assert.True(s.freeze);
			Assert.True(s.isDead);
		}

		[Fact]
		public void TheSprayCansFireBurnsTheStudentItReaches()
		{
			Character s = StudentAside();
			Character player = Main.chcc[2];
			PickUp("Spraycan", player);
			s.transform.position = player.transform.position + player.transform.forward * 2f;

			Host.HoldKey("joystick button 2", 0.05f);		// (X): fire ahead of her
			Host.RunFrames(3);

			Assert.True(s.freeze);
			Assert.True(s.isDead);
		}

		[Fact]
		public void TheCardGamesPlayerTapsACardInHerHandAndPlaysIt()
		{
			CombatTests.NewGameAwayFromTheCrowd();
			Character player = Main.chcc[2];
			PickUp("Cards", player);
			PressWhen("(A)アイテム・メニュー", "joystick button 0");
			// three students beside her, not talking (one who is frozen in a talk is not dealt in)
			foreach (Character c in Main.chcc.Where(c => c != null && c.type == 0 && c.no != 2 && !c.isDead && !c.freeze && !c.isCommunicate).Take(3).ToList())
				c.transform.position = player.transform.position + player.transform.right * 2f;
			PressWhen("(L)大富豪", "joystick button 4");		// (L): three students sit down to play
			trump game = GameObject.Find("/Main").GetComponent<trump>();
			// the scene's camera looks over her shoulder at her hand
			Camera.main.transform.position = player.transform.position - player.transform.forward + Vector3.up * 1.8f;
			// The camera aims at card 6, keeping her hand in view so the taps can land on it.
			Camera.main.transform.LookAt(Host.Where("/f02_h_tomoka/myCard 6"));

			// on her turn she taps a card, strongest first, and plays it with (A); with none that beats the table she passes (B)
			System.Func<bool> played = () => game.status.StartsWith("You ") && game.status != "You pass";
			for (int turn = 0; turn < 20 && !played(); turn++)
			{
				// Waits up to 3000 frames for her turn: playerNo 0 with state 3.
				for (int i = 0; i < 3000 && !(game.playerNo == 0 && game.state == 3); i++)
					Host.Frame();
				// Cards are tried from 12 down to 0 until one is played.
				for (int n = 12; n >= 0 && !played(); n--)
				{
					Host.Tap("/f02_h_tomoka/myCard " + n);
					Host.Frame();
					Host.HoldKey("joystick button 0", 0.05f);
					Host.RunFrames(4);
				}
				Host.HoldKey("joystick button 1", 0.05f);
				Host.RunFrames(4);
			}

			Assert.True(played(), game.status);
			Assert.Contains(game.status, Host.Screen());
		}
	}
}
