using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Yandere.Tests
{
	// Opens the main scene as the start does (play/), on a save folder of its own.
	static class Game
	{
		// The system's language is Japanese unless one is named (LANG, as the start reads it).
		public static Main Open(string language = "ja_JP.UTF-8")
		{
			Environment.SetEnvironmentVariable("LANG", language);
			Host.Reset();
			string data = Path.Combine(Path.GetTempPath(), "yandere-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("YANDERE_DATA", data);
			Main main = GameObject.Find("/Main").GetComponent<Main>();
			Host.Frame();
			return main;
		}

		// The title's New Game (or the one of that button), until the cast is spawned and the clock runs;
		// scene sets up, at the title, what only a scene held (as play's place, move and set do).
		public static Main NewGame(string button = "/Canvas/TopMenu/Button1", Action scene = null)
		{
			Main main = Open();
			scene?.Invoke();
			Host.Click(button);
			for (int i = 0; i < 3000 && !main.loadComplete3; i++)
				Host.Frame();
			Assert.True(main.loadComplete3);
			return main;
		}

		public static string Text(string path)
		{
			return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
		}
	}
}
