/*
 * Checks engine behaviours the game relies on: scene reload, animation, sight, rotation, physics
 * parenting, dragging, sitting, touch input and the shadow. Each test starts a scene through
 * Game.Open or Game.NewGame, places characters or objects by hand, drives input through Host or by
 * setting fields, and advances frames before asserting. The player is Main.chcc[2].
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// Jobs that rest on the engine behaving as Unity does.
	public class EngineTests
	{
		/// <summary>
		/// The open point PlayerAway moves the player to; the cart is placed 5 m along x from it.
		/// </summary>
		static readonly Vector3 Spot = new Vector3(40, 0, 40);

		// a new game, the player stepped away from the crowd at the spawn
		static Character PlayerAway()
		{
			Game.NewGame();
			Character player = Main.chcc[2];
			player.transform.position = Spot;
			Host.Frame();
			return player;
		}

		static Character Student()
		{
			// Index 2 is the player; a parented transform is skipped, so the student returned
			// stands free in the scene.
			return Main.chcc.First(c => c != null && c.type == 0 && c.no != 2 && !c.isDead && c.transform.parent == null);
		}

		[Fact]
		public void TheTitlesModelButtonReloadsTheSceneWithTheNextModel()
		{
			Game.Open();
			Assert.Contains("/Canvas/TopMenu/Button18/Text: 女子1", Host.Screen());

			Host.Click("/Canvas/TopMenu/Button18");
			Host.Frame();

			Assert.Contains("/Canvas/TopMenu/Button18/Text: 女子2", Host.Screen());
		}

		[Fact]
		public void ThePlayerWalksAgainOnceHerGreetingIsOver()
		{
			Character player = PlayerAway();
			player.anim.SetTrigger("Greet"); // as a talk ends in a greeting
			Host.SetAxis("Vertical", 1f);
			Host.RunSeconds(0.5f);
			// Sampled half a second in; she must then cover over 1 m in the next second with the
			// axis still held.
			Vector3 greeting = player.transform.position;
			Host.RunSeconds(1f);
			Host.SetAxis("Vertical", 0f);
			Assert.True(Vector3.Distance(greeting, player.transform.position) > 1f, "walks on after the greeting");
		}

		[Fact]
		public void AStudentSeesTheOneStandingInFrontOfIt()
		{
			PlayerAway();
			Character s = Student();
			Character player = Main.chcc[2];
			s.transform.position = player.transform.position + player.transform.forward * 3f;
			// 3 m in front of the player and turned to face her, well inside the range of 10
			// passed to lookable.
			s.transform.rotation = Quaternion.LookRotation(-player.transform.forward);
			Host.Frame();

			Assert.True(s.lookable(2, 10f), "the witness sees the player: characters do not block its look");
		}

		[Fact]
		public void ACoinSpinsAtSeventyDegreesASecond()
		{
			Game.Open();
			GameObject coin = GameObject.Find("/Coin");
			coin.AddComponent(typeof(rotate));
			Host.Frame();
			float start = coin.transform.eulerAngles.y;
			Host.RunSeconds(1f);
			// Adding 360 before the modulo handles a pass through zero: start 350 and end 60 give
			// (60 - 350 + 360) % 360 = 70.
			Assert.InRange((coin.transform.eulerAngles.y - start + 360f) % 360f, 65f, 75f);
		}

		[Fact]
		public void ADraggedCorpseComesAlongWithThePlayer()
		{
			Character player = PlayerAway();
			Character s = Student();
			s.transform.position = player.transform.position + player.transform.forward * 1f;
			// shot dead, as the player's gun does it
			GameObject b = Object.Instantiate(Resources.Load("Bullet"), s.transform.position + new Vector3(0, 1, -3), Quaternion.identity) as GameObject;
			b.name = "Bullet";
			bullet bu = b.GetComponent<bullet>();
			bu.fw = new Vector3(0, 0, 1);
			bu.owner = 2;
			// CombatTests kills a student with at most five 40-damage shots, so this single
			// 200-damage bullet suffices.
			bu.damage = 200;
			bu.speed = 40;
			Host.RunFrames(10);
			Assert.True(s.isDead);
			bool pressed = false;
			// isDrag stays -1 until a drag starts; the key is held once, only when the prompt
			// names this student, within 30 frames.
			for (int i = 0; i < 30 && player.isDrag == -1; i++)
			{
				if (!pressed && Host.Screen().Contains("(A)引っ張る " + player.getName(s.no)))
				{
					pressed = true;
					Host.HoldKey("joystick button 0", 0.05f);
				}
				Host.Frame();
			}
			Assert.Equal(s.no, player.isDrag);
			Vector3 corpse = s.transform.position;

			Host.SetAxis("Vertical", 1f);
			Host.RunSeconds(2f);
			Host.SetAxis("Vertical", 0f);

			Assert.True(Vector3.Distance(corpse, s.transform.position) > 1f, "the corpse is dragged along");
		}

		[Fact]
		public void AStudentSentToClassSitsOnItsEmptyChair()
		{
			Main main = Game.NewGame("/Canvas/TopMenu/Button12"); // no zombie among the desks to run from
			Host.Frame();
			Character s = Main.chcc.First(c => c != null && c.type == 0 && c.no > 2 && !c.isDead && c.transform.parent == null);
			GameObject desk = main.getMyDesk(s.no);
			s.transform.position = desk.transform.position + new Vector3(2f, 0f, 0f);
			s.newGoal0(11, desk); // as Main's clock sends the school to class
			for (int i = 0; i < 300 && !s.isSitdown; i++)
				Host.Frame();

			Assert.True(s.isSitdown, "sits down");
			Assert.DoesNotContain("/FukidasiText: どけよ", Host.Screen());
		}

		[Fact]
		public void AnItemDroppedIntoTheCartIsCarriedInIt()
		{
			PlayerAway();
			GameObject cart = Object.Instantiate(Resources.Load("cart"), Spot + new Vector3(5f, 0f, 0f), Quaternion.identity) as GameObject;
			cart.name = "cart";
			cart.GetComponent<Cart>().center = cart.transform.Find("center").gameObject;
			cart.GetComponent<Collider>();
			Host.Frame();
			// Dropped 0.8 m above the cart and given a second to fall, the cola must end up
			// parented to the cart's transform.
			GameObject cola = Object.Instantiate(Resources.Load("Cola"), cart.transform.position + Vector3.up * 0.8f, Quaternion.identity) as GameObject;
			cola.name = "Cola";
			cola.GetComponent<Rigidbody>();
			cola.GetComponent<Collider>();
			Host.RunSeconds(1f);

			Assert.Same(cart.transform, cola.transform.parent);
		}

		[Fact]
		public void TappingTheOnScreenBPadCrouchesThePlayer()
		{
			Character player = PlayerAway();
			Main main = GameObject.Find("/Main").GetComponent<Main>();
			// Setting onClicked on Main's pad field skips the touch input; one frame must turn it
			// into a crouch.
			main._joypadB.onClicked = true; // as the on-screen (B) pad does when tapped
			Host.Frame();

			Assert.True(player.isCrouch, "(B) crouches");
		}

		[Fact]
		public void ThePlayersShadowSinksWithHerInTheWater()
		{
			Character player = PlayerAway();
			Main main = GameObject.Find("/Main").GetComponent<Main>();
			player.inWater = true; // as the water she steps into sets it
			Host.Frame();

			// The shadow follows her height at an offset of 1.8, to two decimals: a player at y =
			// 0 gives a shadow at -1.8.
			Assert.Equal(player.transform.position.y - 1.8f, main.shadow.transform.position.y, 2);
		}
	}
}
