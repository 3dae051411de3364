using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Yandere.Tests
{
	// The game's share requests go to the stand-in share server, started once in this process on a free
	// port before the first test: the game's HTTP client takes its proxy from http_proxy (as the README
	// sets it for play) when it first sends.
	public class OnlineTests
	{
		static readonly string proxy;

		static OnlineTests()
		{
			// Port 0 lets the system pick a free port. The listener is stopped so the server can
			// bind that port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			MethodInfo server = Assembly.Load("ShareServer").EntryPoint;
			// A background thread, so the server does not keep the test process alive.
			new Thread(() => server.Invoke(null, new object[] { new[] { port.ToString() } })) { IsBackground = true }.Start();
			// Waits up to 100 × 50 ms = 5 s for the server to accept connections.
			for (int i = 0; i < 100 && !Listening(port); i++)
				Thread.Sleep(50);
			proxy = "http://127.0.0.1:" + port;
			// Set in the static constructor, which runs before any test here lets the game send.
			Environment.SetEnvironmentVariable("http_proxy", proxy);
		}

		static bool Listening(int port)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		// A request as another player's game sends it.
		static string Get(string query)
		{
			// The explicit proxy sends the request to the local server whatever host the URL
			// names.
			using (HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy) }))
				return client.GetStringAsync("http://game-share.example/" + query).Result;
		}

		// Another player's position, in the game's line: x,y,z,rotY,sex,hairNo,cosNo,megane,isItemHave,speed
		static void PutGhost(string name, Vector3 at)
		{
			// F1 formats in the current culture. Every call here happens while it writes a point,
			// so (1.5, 0, 2.5) gives 1.5,0.0,2.5,0,0,0,0,0,-1,0.
			Get("share.cgi?act=pos&no=0&val=" + WWW.EscapeURL(name) + "<>" + WWW.EscapeURL(at.x.ToString("F1") + "," + at.y.ToString("F1") + "," + at.z.ToString("F1") + ",0,0,0,0,0,-1,0"));
		}
		// The name plate of the ghost of that player.
		static TextMesh Plate(Main main, string name)
		{
			return main.netGhostName.First(n => n != null && n.text == name);
		}

		[Fact]
		public void ChatTurnedOnInSetupOpensAfterReturningToTheTitleAndSendsWhatThePlayerTyped()
		{
			Main main = Game.NewGame();
			Host.Click("/Canvas/Game/Button1");
			Host.Click("/Canvas/SetupMenu/Button51"); // chat on: saved, its HUD button answers from the next start
			Host.Click("/Canvas/Game/Button5");
			Host.Click("/Canvas/Kakunin/Button1");
			Host.Frame();
			main = GameObject.Find("/Main").GetComponent<Main>();
			Host.Click("/Canvas/TopMenu/Button1");
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Host.Click("/Canvas/Game/Button8");
			Host.Type("/Canvas/Chat/NameField", "Ai");
			Host.Type("/Canvas/Chat/TextField", "hello everyone");
			Host.Click("/Canvas/Chat/Button");
			Host.RunSeconds(4f);
			Assert.Contains("/Canvas/Chat/Text: Ai: hello everyone", Host.Screen());
		}

		[Fact]
		public void AnotherPlayersGhostAppearsWhereTheServerHasItWithItsNamePlate()
		{
			PutGhost("Alice:al1", new Vector3(1f, 0f, 2f));
			Main main = Game.NewGame();
			Host.Click("/Canvas/Game/Button9");
			Host.RunSeconds(6f);
			Assert.Contains("/StatusText: Alice:al1", Host.Screen());
			TextMesh plate = Plate(main, "Alice:al1");
			Assert.True(Vector3.Distance(new Vector3(1f, 0f, 2f), plate.transform.position) < 0.01f);

			// on a device whose locale writes a decimal comma, the server's numbers (with a point) still read right
			PutGhost("Bob:bo1", new Vector3(1.5f, 0f, 2.5f));
			CultureInfo culture = CultureInfo.CurrentCulture;
			// Only the game's own reading runs under a comma culture.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Host.RunSeconds(6f);
			}
			finally
			{
				// Restored in finally, so later tests never run under de-DE even if the run
				// throws.
				CultureInfo.CurrentCulture = culture;
			}
			Assert.True(Vector3.Distance(new Vector3(1.5f, 0f, 2.5f), Plate(main, "Bob:bo1").transform.position) < 0.01f);
		}

		[Fact]
		public void AFoodGivenToAGhostArrivesOnceAndIsThenGoneFromTheServer()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd(); // and from the lift
			main.GhostNameField.text = "Hanako";
			string me = "Hanako:" + main.env1.uniqueStr;
			Host.Click("/Canvas/Game/Button9");
			Host.Click("/Canvas/Ghost/Button"); // the player's own position, so her own ghost stands by her
			Host.RunSeconds(6f);
			Character player = Main.chcc[2];
			// The player is put on her own ghost's plate, so the give goes to that ghost.
			player.transform.position = Plate(main, me).transform.position;
			player.holdItem = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("foods/Cola"));
			player.holdItem.name = "Cola";
			Host.HoldKey("joystick button 0", 0.1f);
			Host.RunSeconds(0.3f);
			Assert.Null(player.holdItem);
			// The give waits on the server until the receiving game picks it up.
			Assert.Contains(me + "<>give,Cola", Get("share.cgi?act=cmd"));
			Host.RunSeconds(4f);
			Assert.Equal("Cola", player.holdItem.name);
			Assert.Contains("/Canvas/Game/Message: " + me + "よりColaを受け取った", Host.Screen());
			// Once it has been received, no command naming her is left on the server.
			Assert.DoesNotContain("<>" + me + "<>", Get("share.cgi?act=cmd"));
		}

		[Fact]
		public void AReceivedFoodCanBeGivenOnToAGhost()
		{
			Main main = CombatTests.NewGameAwayFromTheCrowd();
			main.GhostNameField.text = "Hanako";
			PutGhost("Bob:b0b", Main.ch[2].transform.position);
			// A give from Bob to her, waiting on the server before she goes online.
			Get("share.cgi?act=set&val=" + WWW.EscapeURL("Bob:b0b") + "<>" + WWW.EscapeURL("Hanako:" + main.env1.uniqueStr) + "<>give,Cola");
			Host.Click("/Canvas/Game/Button9");
			Host.RunSeconds(6f);
			Assert.Equal("Cola", Main.chcc[2].holdItem.name);
			Main.ch[2].transform.position = Plate(main, "Bob:b0b").transform.position;
			Host.Frame();
			Assert.Contains("(A)Colaを渡す", Host.Screen());
		}

		[Fact]
		public void KujiButtonsStepTheDigitsAndReimuAnswersHigherOrLowerThanTheNumberSent()
		{
			Main main = Game.NewGame();
			main.kujiWindow(true); // as buying from Reimu opens it
			Host.Click("/Canvas/Kuji/Button (1)"); // first digit up
			Host.Click("/Canvas/Kuji/Button (3)"); // second digit up, twice
			Host.Click("/Canvas/Kuji/Button (3)");
			// Going down from 0 wraps round to 9, which gives the digits 1, 2, 0, 9.
			Host.Click("/Canvas/Kuji/Button (8)"); // fourth digit down, from 0 round to 9
			Assert.Contains("/Canvas/Kuji/Text (1): 1209", Host.Screen());
			Host.Click("/Canvas/Kuji/Button2");
			// In the verbatim string, \\n matches a backslash followed by n in the screen text,
			// not a line break.
			string answer = @"正解は\\n1209より\\nもっと(上|下)よ"; // in Reimu's balloon, until she says something else
			// Waits up to 30 frames for her answer.
			for (int i = 0; i < 30 && !System.Text.RegularExpressions.Regex.IsMatch(Host.Screen(), answer); i++)
				Host.Frame();
			Assert.Matches(answer, Host.Screen());
		}

		[Fact]
		public void ALineSaidToAnotherShowsInThePlayersSmartphoneTimeline()
		{
			Game.NewGame();
			Character other = Main.chcc.First(c => c != null && c.type == 0 && c.no != 2);
			Main.chcc[2].startTalk2(other.no, "また明日ね");
			Main.SetActive(GameObject.Find("/Canvas"), "SmartPhone", true);
			Host.Click("/Canvas/SmartPhone/Button1");
			Assert.Contains(": また明日ね to:" + Main.chcc[2].getName(other.no) + " ", Host.Screen());
		}
	}
}
