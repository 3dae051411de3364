/*
 * Three tests drive the game through Host: a pad button on the title starts play, the vertical
 * axis moves the player character Main.ch[2], and a cat placed beside her closes in.
 */
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// What a player does from play: a pad button, the stick, and a behaviour placed as the scene held it.
	public class PlayerTests
	{
		[Fact]
		public void PadButtonBOnTheTitleStartsANewGameWithoutZombies()
		{
			Main main = Game.Open();
			Host.HoldKey("joystick button 1", 0.1f);
			// Polls for at most 3000 frames, so a load that never finishes fails the asserts
			// instead of hanging.
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Assert.False(Main.isTopMenu);
			Assert.True(main.loadComplete3);
			Host.Frame();
			Assert.DoesNotContain("ゾンビ", Game.Text("/Canvas/Game/StatusText"));
		}

		[Fact]
		public void StickWalksThePlayer()
		{
			Game.NewGame();
			Host.RunSeconds(2f);
			Vector3 before = Main.ch[2].transform.position;
			Host.SetAxis("Vertical", 1f);
			Host.RunSeconds(2f);
			Host.SetAxis("Vertical", 0f);
			Assert.True(Vector3.Distance(before, Main.ch[2].transform.position) > 2f);
		}

		[Fact]
		public void PlacedCatWalksTowardThePlayer()
		{
			Game.NewGame();
			Host.RunSeconds(2f);
			Vector3 player = Main.ch[2].transform.position;
			// The cat starts 12 m away along x, so passing means it closed more than 4 m in ten
			// seconds.
			Host.Place("/cat", "cat", player + new Vector3(12f, 0f, 0f));
			Host.RunSeconds(10f);
			Assert.True(Vector3.Distance(player, Host.Where("/cat")) < 8f);
		}
	}
}
