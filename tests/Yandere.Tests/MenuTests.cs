/*
 * Exercises the title, HUD, setup and move menus and checks that settings, saves and unlocks
 * survive a restart. Reopen imitates a restart by opening a scene on a fresh folder, then
 * resetting Host and pointing YANDERE_DATA back at an earlier folder before the first frame.
 * NewGameOn adds a New Game click and waits for loadComplete3. Tests that restart read their
 * folder from the environment variable first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	public class MenuTests
	{
		// Opens the scene again on the same save folder, as the start does (Game.Open, keeping the folder).
		static Main Reopen(string data)
		{
			Game.Open(); // first a game on another folder, so the settings are read back from the disk
			Host.Reset();
			// The variable is set after Host.Reset and before the first frame, the same order
			// Game.Open keeps for its fresh folder.
			Environment.SetEnvironmentVariable("YANDERE_DATA", data);
			Main main = GameObject.Find("/Main").GetComponent<Main>();
			Host.Frame();
			return main;
		}

		static Main NewGameOn(string data)
		{
			Main main = Reopen(data);
			Host.Click("/Canvas/TopMenu/Button1");
			// The same 3000-frame cap as Game.NewGame, plus one frame after loading.
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Assert.True(main.loadComplete3);
			Host.Frame();
			return main;
		}

		[Fact]
		public void HudButtonOpensTheSetupMenuWhoseSettingIsKeptAfterReopening()
		{
			Game.NewGame();
			// The folder Game.Open picked for this game; reopening on it later reads back what the
			// menus wrote there.
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Click("/Canvas/Game/Button1");
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 5", Host.Screen()); // the default
			Host.Click("/Canvas/SetupMenu/Button56");
			// One press steps the count from 5 to 7; after the restart env1.cars and the button
			// both show 7.
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 7", Host.Screen());
			Host.Click("/Canvas/Game/Button3"); // another HUD button closes it and opens its own panel
			Assert.DoesNotContain("/Canvas/SetupMenu/", Host.Screen());
			Assert.Contains("/Canvas/Move/Button19/Text: 翌日", Host.Screen());
			Host.Click("/Canvas/Game/Button3"); // a second press closes
			Assert.DoesNotContain("/Canvas/Move/", Host.Screen());

			Main main = NewGameOn(data);
			Assert.Equal(7, main.env1.cars);
			Host.Click("/Canvas/Game/Button1");
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 7", Host.Screen());
		}

		[Fact]
		public void ASecondSetupPressChangesItsSettingWhichIsKept()
		{
			Game.NewGame("/Canvas/TopMenu/Button12"); // a new install: the chat is off, its HUD button hidden
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Click("/Canvas/Game/Button1");
			Host.Click("/Canvas/SetupMenu/Button17");
			Host.Click("/Canvas/SetupMenu/Button52");
			Assert.Contains("/Canvas/SetupMenu/Button17/Text: ＢＧＭ:70%", Host.Screen());
			Assert.Contains("/Canvas/SetupMenu/Button52/Text: ＳＥ:70%", Host.Screen());
			Assert.Contains("/Canvas/SetupMenu/Button43/Text: 低画質", Host.Screen()); // the default: a smaller screen
			// Under 低画質 the screen width is 1024; one press to 中画質 puts it back to the display's
			// system width.
			Assert.Equal(1024, Screen.width);
			Host.Click("/Canvas/SetupMenu/Button43");
			Assert.Contains("/Canvas/SetupMenu/Button43/Text: 中画質", Host.Screen());
			Assert.Equal(Display.main.systemWidth, Screen.width); // the display's own size again

			NewGameOn(data);
			Host.Click("/Canvas/Game/Button1");
			Assert.Contains("/Canvas/SetupMenu/Button17/Text: ＢＧＭ:70%", Host.Screen());
			Assert.Contains("/Canvas/SetupMenu/Button52/Text: ＳＥ:70%", Host.Screen());
		}

		[Fact]
		public void ASlotSavedFromSetupLoadsFromTheTitlesButton()
		{
			Game.NewGame();
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Frame();
			// A money value set by hand, so the load later shows the saved slot, not a fresh
			// start.
			Main.chcc[2].money = 4321;
			Host.Click("/Canvas/Game/Button1");
			Assert.Contains("/Canvas/SetupMenu/Button1/Text: セーブゲーム1", Host.Screen());
			Host.Click("/Canvas/SetupMenu/Button1");
			Assert.Contains("/Canvas/Game/Message: ゲームセーブ", Host.Screen());

			Main main = Reopen(data);
			// Button2 on the title loads the slot SetupMenu/Button1 wrote before the restart.
			Host.Click("/Canvas/TopMenu/Button2"); // load game 1
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Assert.True(main.loadComplete3);
			Assert.Equal(4321, Main.chcc[2].money);
			Assert.Contains("/Canvas/Game/Message: ロードゲームでは時間は朝に戻ります", Host.Screen());
		}

		[Fact]
		public void MoveMenuNextDayAdvancesTheDayAndTheMissionButtonShowsTheList()
		{
			Main main = Game.NewGame();
			Host.Frame();
			Assert.StartsWith("1day(月)", Game.Text("/Canvas/Game/StatusText"));
			Host.Click("/Canvas/Game/Button3");
			Assert.Contains("/Canvas/Move/Button19/Text: 翌日", Host.Screen());
			Host.Click("/Canvas/Move/Button19");
			Host.Frame();
			Assert.StartsWith("2day(火)", Game.Text("/Canvas/Game/StatusText"));
			// State 12 is the same state the clock reaches on the first morning (see
			// CharacterTests.Morning).
			Assert.Equal(12, main.state); // the morning again: to school
			Host.Click("/Canvas/Game/Button2");
			Assert.Contains("/Canvas/Mission/ScrollView/Content/Node(Clone): #1. 自分の席に座る", Host.Screen());
		}

		[Fact]
		public void AMovePlaceWarpsThePlayerThere()
		{
			Game.NewGame();
			Host.Frame();
			Vector3 library = new Vector3(30f, 0f, -50f);
			// Waypoint 12 is moved to a known point first, so the warp's target can be compared
			// exactly.
			GameObject.Find("/Main2").GetComponent<Main2>().wayPoints[12].transform.position = library;
			Host.Click("/Canvas/Game/Button3");
			Assert.Contains("/Canvas/Move/Button58/Text: 図書室", Host.Screen());
			Host.Click("/Canvas/Move/Button58");
			Assert.Equal(library, Main.chcc[2].transform.position);
		}

		[Fact]
		public void ReviveEveryoneBringsTheDeadBack()
		{
			Game.NewGame();
			Host.Frame();
			// The first two students other than the player, killed directly, then checked dead
			// after one frame before the revive.
			Character[] dead = Main.chcc.Where(c => c != null && c.type == 0 && c.no != 2).Take(2).ToArray();
			foreach (Character c in dead)
				c.kill(Vector3.forward, 1f, 0f);
			Host.Frame();
			Assert.All(dead, c => Assert.True(c.isDead));
			Host.Click("/Canvas/Game/Button1");
			Assert.Contains("/Canvas/SetupMenu/Button44/Text: 全員復活", Host.Screen());
			Host.Click("/Canvas/SetupMenu/Button44");
			Assert.All(dead, c => Assert.False(c.isDead));
			Assert.All(dead, c => Assert.Equal("生き返った", c.transform.Find("FukidasiText").GetComponent<TextMesh>().text));
		}

		[Fact]
		public void ThePlayerStaysFemaleAfterASave()
		{
			Game.NewGame();
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Frame();
			Assert.Equal(0, Main.chcc[2].sex);
			Host.Click("/Canvas/Game/Button5"); // back to the title: the settings are saved
			Host.Click("/Canvas/Kakunin/Button1");

			Main main = Reopen(data);
			Assert.Equal(0, main.env1.sex);
			Assert.Equal(0, Main.chcc[2].sex);
		}

		[Fact]
		public void AnAdUnlockedItemStaysWornAfterRestart()
		{
			Game.Open();
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Click("/Canvas/TopMenu/ScrollView/Content/NekoMimi01/Button"); // locked: the ad plays first
			Host.Frame();
			Assert.Equal(1, Main.chcc[2].nekoMimi);

			Main main = Reopen(data);
			// The unlock is saved as lockItem[0] = 1, and nekoMimi is 1 again after the restart.
			Assert.Equal(1, main.env1.lockItem[0]);
			Assert.Equal(1, Main.chcc[2].nekoMimi);
		}

		[Fact]
		public void ClothesButtonsChangeTheCostume()
		{
			Main main = Game.Open();
			Assert.Equal(0, Main.chcc[2].cosNo);
			Host.Click("/Canvas/TopMenu/Button15"); // 服装 >>
			Assert.Equal(1, Main.chcc[2].cosNo);
			Assert.Same(main.humanoidMeshes[1], Main.chcc[2].skinRender.sharedMesh);
			Host.Click("/Canvas/TopMenu/Button4"); // << 服装
			// Two presses back from 1 trace 1 → 0 → 48: below the first costume the count wraps to
			// 48.
			Host.Click("/Canvas/TopMenu/Button4"); // from the first round to the last
			Assert.Equal(48, Main.chcc[2].cosNo);
		}

		[Fact]
		public void JankenResultFollowsTheHandsShownADrawIncluded()
		{
			Game.NewGame();
			Host.Frame();
			Character player = Main.chcc[2];
			Character s = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && !c.isDead);
			string[] hands = { "グー", "チョキ", "パー" }; // as jankenPose draws them
			// Button order follows hands: index 1 is Button11 (チョキ), index 2 Button10 (パー); index
			// 0 is never clicked.
			string[] buttons = { "Button9", "Button11", "Button10" };
			string win = player.getName(2) + "の勝ち!", loss = player.getName(s.no) + "の勝ち!";
			var seen = new System.Collections.Generic.HashSet<string>();
			// The loop stops once a win, a loss and a rematch ending in グー or チョキ have all been
			// seen; a rematch her パー ends is not counted.
			Func<bool> everyKind = () => seen.Contains(win) && seen.Contains(loss) && (seen.Contains("あいこ 0") || seen.Contains("あいこ 1"));
			for (int round = 0; round < 60 && !everyKind(); round++)
			{
				int mine = 1 + round % 2; // チョキ or パー: グー is the rematch's hand
				s.transform.position = player.transform.position + player.transform.forward * 0.7f;
				player.startTalk(s.no, "お話しよう"); // as (A) starts a talk; it opens the talk window
				s.startTalk2(2, string.Empty);
				Host.Frame();
				// The message is cleared so the result read later belongs to this round.
				GameObject.Find("/Canvas/Game/Message").GetComponent<UnityEngine.UI.Text>().text = "";
				Host.Click("/Canvas/Talk/" + buttons[mine]);
				int hers = Array.IndexOf(hands, DayTests.Balloon(s));
				Assert.True(hers >= 0, "her hand: " + DayTests.Balloon(s));
				// The player wins when her hand is the next one in hands: チョキ (1) beats パー (2), パー
				// (2) beats グー (0).
				string expected = hers == (mine + 1) % 3 ? win : loss;
				if (hers == mine) // あいこで・・・ しょっ！: the player shows グー, and she draws again
				{
					int again = -1;
					bool shot = false;
					for (int i = 0; i < 90 && again < 0; i++)
					{
						Host.Frame();
						shot |= DayTests.Balloon(s) == "しょっ！";
						// Only after しょっ！ has shown is a hand in her balloon taken as the rematch
						// hand, so the first round's hand is not read again.
						again = shot ? Array.IndexOf(hands, DayTests.Balloon(s)) : -1;
					}
					Assert.True(again >= 0, "a draw goes to a rematch");
					// Against the player's グー: her グー (0) is a draw, チョキ (1) a win for the player,
					// パー (2) a loss.
					expected = new[] { "引き分けだ...", win, loss }[again];
					seen.Add("あいこ " + again);
				}
				Host.RunSeconds(1.5f);
				Assert.Equal(expected, Game.Text("/Canvas/Game/Message"));
				seen.Add(expected);
			}
			// The failure message lists the outcomes seen in up to 60 rounds.
			Assert.True(everyKind(), string.Join(", ", seen));
		}
	}
}
