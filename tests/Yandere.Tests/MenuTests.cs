using System;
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
			Environment.SetEnvironmentVariable("YANDERE_DATA", data);
			Main main = GameObject.Find("/Main").GetComponent<Main>();
			Host.Frame();
			return main;
		}

		// The panels are opened by the HUD, whose buttons the scene itself wired to them (a hidden panel is
		// found under the canvas: GameObject.Find finds only what is shown).
		static void Show(string panel)
		{
			GameObject.Find("/Canvas").transform.Find(panel).gameObject.SetActive(true);
		}

		static Main NewGameOn(string data)
		{
			Main main = Reopen(data);
			Host.Click("/Canvas/TopMenu/Button1");
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Assert.True(main.loadComplete3);
			Host.Frame();
			return main;
		}

		[Fact]
		public void SetupMenuButtonChangesItsSettingShowsItAndKeepsItAfterReopening()
		{
			Main main = Game.Open();
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Show("SetupMenu");
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 5", Host.Screen()); // the default
			Host.Click("/Canvas/SetupMenu/Button56");
			Assert.Equal(7, main.env1.cars);
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 7", Host.Screen());

			main = Reopen(data);
			Assert.Equal(7, main.env1.cars);
			Show("SetupMenu");
			Assert.Contains("/Canvas/SetupMenu/Button56/Text: 汽車 7", Host.Screen());
		}

		[Fact]
		public void SaveGame1WritesASaveThatLoadingReadsBack()
		{
			Main main = Game.NewGame();
			string data = Environment.GetEnvironmentVariable("YANDERE_DATA");
			Host.Frame();
			Main.chcc[2].money = 4321;
			Show("SetupMenu");
			Assert.Contains("/Canvas/SetupMenu/Button1/Text: セーブゲーム1", Host.Screen());
			Host.Click("/Canvas/SetupMenu/Button1");
			Assert.Contains("/Canvas/Game/Message: ゲームセーブ", Host.Screen());

			main = NewGameOn(data);
			Assert.NotEqual(4321, Main.chcc[2].money);
			main.playLoad(1); // as StartSpawns loads save slot 1
			Assert.Equal(4321, Main.chcc[2].money);
			Assert.Contains("/Canvas/Game/Message: ロードゲームでは時間は朝に戻ります", Host.Screen());
		}

		[Fact]
		public void MoveMenuNextDayAdvancesTheDay()
		{
			Main main = Game.NewGame();
			Host.Frame();
			Assert.StartsWith("1day(月)", Game.Text("/Canvas/Game/StatusText"));
			Show("Move");
			Assert.Contains("/Canvas/Move/Button19/Text: 翌日", Host.Screen());
			Host.Click("/Canvas/Move/Button19");
			Host.Frame();
			Assert.StartsWith("2day(火)", Game.Text("/Canvas/Game/StatusText"));
			Assert.Equal(12, main.state); // the morning again: to school
		}
	}
}
