using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// The café with the scene's part set up as the README does from play.
	public class CafeTests
	{
		/// <summary>
		/// These positions both place the chairs and are where PressAt puts the player, so moving a
		/// chair means changing its press point too.
		/// </summary>
		static readonly Vector3 CafeChair = new Vector3(20, 0, 20), FastFoodChair = new Vector3(24, 0, 20);

		// play's place, move and set lines of the README's café
		static void Cafe()
		{
			Host.Place("/Cafe/Chair", "chair", CafeChair);
			Host.Set("/Cafe/Chair", "Transform", "tag", "CafeChair");
			Host.Place("/Cafe/Chair", "BoxCollider", null);
			Host.Place("/Cafe/Cake", "BoxCollider", new Vector3(20, 0, 23));
			Host.Set("/Cafe/Cake", "Transform", "tag", "CafeFood");
			Host.Place("/FastFood/Chair", "chair", FastFoodChair);
			// Type 1 sets the fast-food chair apart from the café's, which gives CafeCustomer two
			// courts to seat its two customers at.
			Host.Set("/FastFood/Chair", "chair", "type", "1");
			Host.Set("/FastFood/Chair", "Transform", "tag", "CafeChair");
			Host.Place("/FastFood/Chair", "BoxCollider", null);
			Host.Place("/FastFood/burger", "BoxCollider", new Vector3(24, 0, 23));
			Host.Set("/FastFood/burger", "Transform", "tag", "CafeFood3");
			// Bun and chopped steak share the CafeFood2 tag while the burger has CafeFood3; the
			// tray test picks these two.
			Host.Place("/FastFood/bun", "BoxCollider", new Vector3(26, 0, 23));
			Host.Set("/FastFood/bun", "Transform", "tag", "CafeFood2");
			Host.Place("/FastFood/chopped_steak", "BoxCollider", new Vector3(28, 0, 23));
			Host.Set("/FastFood/chopped_steak", "Transform", "tag", "CafeFood2");
			// Paths are joined by ';'. Test 191 picks a chair by its reserveNo, not by where it
			// sits in this list.
			Host.Set("/Main", "Main", "CafeChair", "/Cafe/Chair;/FastFood/Chair");
			Host.Set("/Main", "Main", "CafeFood", "/Cafe/Cake");
			Host.Set("/Main", "Main", "CafeFood2", "/FastFood/burger");
		}

		// A new game (no zombies) in the café's scene, the player by the café, the maids at work there, and
		// no one with the money for the café but whom the test sends.
		static Main NewGameAtTheCafe()
		{
			Main main = Game.NewGame("/Canvas/TopMenu/Button12", Cafe);
			// Capped at 300 frames. If the bell has not rung by then, the test goes on without the
			// refill.
			for (int i = 0; i < 300 && main.timeSchedule < 1f; i++)
				Host.Frame(); // the morning bell refills everyone's money (GotoSchool)
			Main.chcc[2].transform.position = new Vector3(22, 0, 15);
			foreach (Character c in Main.chcc.Where(c => c != null && c.no != 2))
				c.money = 0;
			foreach (Character c in Main.chcc.Where(c => c != null && c.no != 2 && c.state == 34))
				c.newGoal0(0, null); // one on her way to the café already: her chair is freed
			foreach (Character maid in Main.chcc.Where(c => c != null && c.state == 35))
				maid.transform.position = new Vector3(22, 0, 22);
			Host.RunSeconds(3f); // the maids take their places by their courts' chairs, and look out for guests
			// a few steps off, where they wait on the guests as well: one beside the player's sensor would be talked to
			Character[] maids = Main.chcc.Where(c => c != null && c.state == 35).ToArray();
			// Each maid stands 1.5 m further along z: 17, 18.5, 20 and so on.
			for (int i = 0; i < maids.Length; i++)
				maids[i].transform.position = new Vector3(17, 0, 17 + 1.5f * i);
			return main;
		}

		// a hungry student with money, sent to the café as the clock's stateChange does, from near it; not one
		// who is talking, whom newGoal would send back to what she did before the talk
		static Character Customer(Vector3 at)
		{
			// A y below -0.5 marks a student sent home under the ground plane. A non-null parent
			// rules out one held by something.
			Character s = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && c.state != 34 && !c.isDead && !c.isCommunicate
				&& c.transform.parent == null && c.transform.position.y > -0.5f);
			// 1500 yen is enough for the 150-yen cake. Test 196 checks the 1350 left afterwards.
			s.money = 1500;
			s.hungry = 50;
			s.urine = 0;
			s.timer2 = 120; // as if she had just talked: she does not break off to chat, nor others with her
			s.transform.position = at;
			// The state must be set before newGoal, which acts on it.
			s.state = 34;
			s.newGoal();
			return s;
		}

		// the player stands in front of the thing, facing it, and presses A when the prompt shows
		static void PressAt(Vector3 thing, string prompt)
		{
			Main.chcc[2].transform.position = thing + new Vector3(0, 0, -0.6f);
			Main.chcc[2].transform.LookAt(thing);
			// The string matches Host.Screen's "path: text" line for the action prompt.
			PrefabTests.PressWhen("/Canvas/Game/ActionText (1): " + prompt, "joystick button 0");
		}

		// runs until done (at most the seconds), keeping what each character's balloon said meanwhile
		static Dictionary<Character, List<string>> Watch(float seconds, Func<bool> done)
		{
			var said = new Dictionary<Character, List<string>>();
			// done() is checked before each frame, so the first sample is taken before any frame
			// has run.
			for (float end = Time.time + seconds; Time.time < end && !done(); Host.Frame())
				foreach (Character c in Main.chcc.Where(c => c != null))
				{
					if (!said.ContainsKey(c))
						said[c] = new List<string>();
					string text = DayTests.Balloon(c);
					// Empty balloons are skipped and repeats dropped. A text shown twice with a
					// blank in between is kept once.
					if (text != "" && said[c].LastOrDefault() != text)
						said[c].Add(text);
				}
			return said;
		}

		[Fact]
		public void ACustomerSitsOrdersIsServedPaysAndEats()
		{
			Main main = NewGameAtTheCafe();
			Character s = Customer(new Vector3(22, 0, 17));
			var said = Watch(60f, () => DayTests.Balloon(s) == "おいしかった");

			// Single fails unless exactly one of the chairs is reserved by her.
			chair seat = main.CafeChair.Select(g => g.GetComponent<chair>()).Single(c => c.reserveNo == s.no);
			Assert.True(Vector3.Distance(seat.transform.position, s.transform.position) < 0.3f, "sits on her chair");
			Assert.Contains(said[s], t => t.EndsWith("\nを頂戴"));
			Assert.Contains(said.Keys, c => c.state == 35 && said[c].Contains("お待たせしました"));
			Assert.Equal("おいしかった", DayTests.Balloon(s));
			// 1500 - 150 = 1350.
			Assert.Equal(1350, s.money);
			Assert.True(s.hungry < 5f, "ate: hungry " + s.hungry);
		}

		// two customers, the second sent when the first has her chair: one sits at each court
		static Character CafeCustomer(int type)
		{
			Character a = Customer(new Vector3(22, 0, 17));
			Watch(10f, () => a.cafeState >= 1);
			// The second customer is sent only once the first has her chair. She starts 1 m away
			// so the two do not stand on one spot.
			Character b = Customer(new Vector3(22, 0, 16));
			Watch(10f, () => b.cafeState >= 1);
			// Either customer may end up at court `type`, so the one that did is picked.
			Character s = a.cafeType == type ? a : b;
			Assert.True(s.cafeType == type && s.cafeState >= 1, "a customer has a chair at court " + type);
			return s;
		}

		[Fact]
		public void ACafeMaidGreetsTakesTheOrderFetchesTheFoodAndServesIt()
		{
			NewGameAtTheCafe();
			Character s = CafeCustomer(0);
			var said = Watch(40f, () => Main.chcc.Any(c => c != null && c.state == 35 && DayTests.Balloon(c).StartsWith("萌え")));

			// Exactly one maid must have both served and said 萌え.
			Character maid = said.Keys.Single(c => c.state == 35 && said[c].Contains("お待たせしました") && DayTests.Balloon(c).StartsWith("萌え"));
			Assert.Contains(said.Keys, c => c.state == 35 && said[c].Any(t => t.StartsWith("お帰りなさいませ\n")));
			// Greetings before the order are dropped, so the four steps are compared from the
			// order on.
			List<string> work = said[maid].SkipWhile(t => t != "オーダーを\nお聞きします").ToList();
			Assert.Equal(new[] { "オーダーを\nお聞きします", "Cake\nですね", "少々\nお待ちください", "お待たせしました" }, work.Take(4));
			Assert.Equal("Cake", s.holdItem.name);
			Assert.Equal("", s.cafeOrder);
		}

		[Fact]
		public void ThePlayerSitsOnACafeChairOrdersAndPaysTheMaid150Yen()
		{
			NewGameAtTheCafe();
			Character player = Main.chcc[2];
			PressAt(CafeChair, "(A)座る");
			Assert.Equal("Cake\nを頂戴", DayTests.Balloon(player));
			Watch(40f, () => player.holdItem != null);

			Assert.Equal("Cake", player.holdItem.name);
			// Her 1500 less the 150-yen cake.
			Assert.Equal(1350, player.money);
			Host.RunSeconds(1f);
			Assert.Contains("1350円", Game.Text("/Canvas/Game/StatusText2"));
		}

		[Fact]
		public void ThePlayerBuysCafeFoodFor120YenAndServesItToTheCustomerWhoOrderedIt()
		{
			NewGameAtTheCafe();
			// the maids on a break, taken from their work as the card game takes its players: she serves herself
			foreach (Character maid in Main.chcc.Where(c => c != null && c.state == 35))
			{
				// State 99, stopped coroutines and a far-off place keep every maid from serving,
				// so the player has to do it.
				maid.state = 99;
				maid.StopAllCoroutines();
				maid.transform.position = new Vector3(60, 0, 60);
			}
			Character player = Main.chcc[2];
			PressAt(new Vector3(20, 0, 23), "(A)Cakeを選ぶ(cafe)");
			Assert.Equal("Cake", player.holdItem.name);
			// 1500 less the 120-yen price.
			Assert.Contains("1380円", Game.Text("/Canvas/Game/StatusText2"));

			Character s = CafeCustomer(0);
			Watch(10f, () => s.cafeState == 2);
			Assert.Equal("Cake", s.cafeOrder);
			// The player stands 0.6 m in front of the customer along her forward direction, facing
			// her.
			player.transform.position = s.transform.position + s.transform.forward * 0.6f;
			player.transform.LookAt(s.transform.position);
			PrefabTests.PressWhen("/Canvas/Game/ActionText (1): (A)渡す", "joystick button 0");

			// 200 yen more than the 1380 she had left after buying the cake.
			Assert.Equal(1580, player.money);
			Assert.StartsWith("萌え", DayTests.Balloon(player));
			Watch(15f, () => DayTests.Balloon(s) == "おいしかった");
			Assert.Equal("おいしかった", DayTests.Balloon(s));
		}

		[Fact]
		public void ThePlayerBuildsATrayFromTheFastFoodIngredients()
		{
			NewGameAtTheCafe();
			Character player = Main.chcc[2];
			PressAt(new Vector3(26, 0, 23), "(A)bunを選ぶ");
			// Picking the first ingredient puts a tray in her hands rather than the bun itself.
			Assert.Equal("tray", player.holdItem.name);
			PressAt(new Vector3(28, 0, 23), "(A)chopped_steakを選ぶ");
			Host.RunSeconds(1f);

			tray t = player.holdItem.GetComponent<tray>();
			// One bun, one steak, and step 2 after two picks.
			Assert.Equal(new[] { 1, 1, 2 }, new[] { t.bun, t.steak, t.step });
			Assert.Equal(new[] { "bun", "chopped_steak" }, player.holdItem.GetComponentsInChildren<fastFood>().Select(f => f.name).OrderBy(n => n));
		}
	}
}
