// Stand-in for Unity's Application, Screen and Display (not their code): the platform is this machine (a Linux
// player), the language follows LANG, saved data live in YANDERE_DATA (default ./data). There are no
// scene files: loading a level opens the main scene again at the end of the frame (see World).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		LinuxPlayer = 13
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
		Spanish = 34
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		static string levelName = "Main";

		public static RuntimePlatform platform
		{
			// Always LinuxPlayer in this stub, whatever machine runs it; Unity reports the
			// platform the player actually runs on.
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("ja"))
					return SystemLanguage.Japanese;
				if (lang.StartsWith("es"))
					return SystemLanguage.Spanish;
				return SystemLanguage.English;
			}
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("YANDERE_DATA");
				if (string.IsNullOrEmpty(path))
					path = "./data";
				path = Path.GetFullPath(path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static NetworkReachability internetReachability
		{
			// Fixed in this stub; Unity reports the device's current connection, NotReachable when
			// offline.
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		[Obsolete("Application.loadedLevelName is obsolete since Unity 5.3; use SceneManager")]
		public static string loadedLevelName
		{
			get { return levelName; }
		}

		[Obsolete("Application.LoadLevel is obsolete since Unity 5.3; use SceneManager.LoadScene")]
		public static void LoadLevel(string name)
		{
			levelName = name;
			World.reloadScene = true;
		}

		// Nothing is drawn, so the shot is the blank screen.
		[Obsolete("Application.CaptureScreenshot is obsolete since Unity 2017.1; use ScreenCapture.CaptureScreenshot")]
		public static void CaptureScreenshot(string filename)
		{
			Texture2D shot = new Texture2D(Screen.width, Screen.height);
			shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), shot.EncodeToPNG());
		}
	}

	public static class Screen
	{
		static int screenWidth = Display.main.systemWidth;
		static int screenHeight = Display.main.systemHeight;

		public static int width
		{
			get { return screenWidth; }
		}

		public static int height
		{
			get { return screenHeight; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			screenWidth = width;
			screenHeight = height;
		}
	}

	// The one display: its native size, which the screen starts at.
	public class Display
	{
		public static readonly Display main = new Display();

		public int systemWidth
		{
			get { return 1280; }
		}

		public int systemHeight
		{
			get { return 720; }
		}
	}
}
