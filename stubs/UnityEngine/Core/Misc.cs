// Stand-in for Unity's engine (not Unity's code): Time, Random, Input, Resources, Debug, SerializeField.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Simulated clock: each frame is 1/30 s of game time, times timeScale (see Host.Frame).
	public static class Time
	{
		internal const float FrameSeconds = 1f / 30f;
		internal static float timeScale = 1f;
		internal static float timeValue;
		internal static float realTimeValue;
		internal static int frameCount;
		// inside FixedUpdate, deltaTime is the fixed step
		internal static bool inFixedStep;

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameSeconds * timeScale; } }
		public static float time { get { return timeValue; } }
		public static float realtimeSinceStartup { get { return realTimeValue; } }
		public static float fixedDeltaTime = 0.02f;

		internal static void Reset()
		{
			timeScale = 1f;
			timeValue = 0f;
			realTimeValue = 0f;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		static int seedValue;

		public static void InitState(int seed)
		{
			seedValue = seed;
			generator = new System.Random(seed);
		}

		[Obsolete("Random.seed is obsolete since Unity 5.4; use InitState/state")]
		public static int seed
		{
			get { return seedValue; }
			set { InitState(value); }
		}

		// min inclusive, max exclusive (max is returned when min >= max would leave nothing else)
		public static int Range(int min, int max)
		{
			if (min >= max)
				return min;
			return generator.Next(min, max);
		}

		// both ends inclusive
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(generator.Next(0, 1 << 24) / (double)((1 << 24) - 1));
		}

		// a point inside the sphere of radius 1, evenly spread
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 p;
				do
					p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (p.magnitude > 1f);
				return p;
			}
		}

		[Obsolete("Random.RandomRange is obsolete; use Random.Range")]
		public static int RandomRange(int min, int max)
		{
			return Range(min, max);
		}

		[Obsolete("Random.RandomRange is obsolete; use Random.Range")]
		public static float RandomRange(float min, float max)
		{
			return Range(min, max);
		}

		internal static void Reset()
		{
			InitState(0);
		}
	}

	public enum KeyCode
	{
		A = 97,
		D = 100,
		W = 119,
		X = 120
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
	}

	// Keys are held by the host (Host.HoldKey); names as Unity's ("space", "a", "left shift", "mouse 0").
	public static class Input
	{
		class Hold
		{
			public int firstFrame;
			public int lastFrame;
		}

		static readonly Dictionary<string, Hold> holds = new Dictionary<string, Hold>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Gyroscope gyroscope = new Gyroscope();
		static Vector3 mousePositionValue;

		public static Gyroscope gyro { get { return gyroscope; } }
		public static Vector3 mousePosition { get { return mousePositionValue; } }

		public static bool GetKey(string name)
		{
			Hold h;
			return holds.TryGetValue(name.ToLowerInvariant(), out h) && Time.frameCount >= h.firstFrame && Time.frameCount <= h.lastFrame;
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKey(key.ToString());
		}

		public static bool GetKeyDown(string name)
		{
			Hold h;
			return holds.TryGetValue(name.ToLowerInvariant(), out h) && Time.frameCount == h.firstFrame;
		}

		public static bool GetKeyUp(string name)
		{
			Hold h;
			return holds.TryGetValue(name.ToLowerInvariant(), out h) && Time.frameCount == h.lastFrame + 1;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown("mouse " + button);
		}

		public static float GetAxis(string name)
		{
			float v;
			return axes.TryGetValue(name, out v) ? v : 0f;
		}

		internal static void HoldKey(string name, float seconds)
		{
			Hold h = new Hold();
			h.firstFrame = Time.frameCount + 1;
			h.lastFrame = h.firstFrame + Math.Max(0, (int)Math.Ceiling(seconds / Time.deltaTime) - 1);
			holds[name.ToLowerInvariant()] = h;
		}

		internal static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		internal static void Point(Vector3 position)
		{
			mousePositionValue = position;
		}

		internal static void Reset()
		{
			holds.Clear();
			axes.Clear();
			gyroscope.enabled = false;
			mousePositionValue = Vector3.zero;
		}
	}

	public static class Resources
	{
		// path -> the asset placeholder (an inactive prefab outside the scene)
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> typed = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			// A text asset that ships with the game (Assets/Resources/<path>.txt, copied beside the program).
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (System.IO.File.Exists(file))
				return new TextAsset { name = path, content = System.IO.File.ReadAllText(file) };
			GameObject prefab;
			if (!prefabs.TryGetValue(path, out prefab))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				prefab = new GameObject(name, false);
				prefab.placeholder = true;
				prefab.asset = true;
				// the characters (Yandere/…) are on "Ignore Raycast", as the game's ray masks show
				if (path.StartsWith("Yandere/"))
					prefab.layer = 2;
				prefabs[path] = prefab;
				Prefabs.Fill(path, prefab);
			}
			return prefab;
		}

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
				return (T)Load(path);
			if (typeof(Component).IsAssignableFrom(typeof(T)))
				return ((GameObject)Load(path)).GetComponent<T>();
			Object asset;
			string key = typeof(T).FullName + ":" + path;
			if (!typed.TryGetValue(key, out asset))
			{
				asset = World.NewAsset(typeof(T), path.Substring(path.LastIndexOf('/') + 1));
				typed[key] = asset;
			}
			return (T)asset;
		}

		internal static void Reset()
		{
			prefabs.Clear();
			typed.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// No AttributeUsage: Unity 5.x-2018 allows it on classes too (see gaps.md §a).
	public sealed class SerializeField : Attribute
	{
	}

	public struct LayerMask
	{
		// Unity's built-in layers; the stand-in's objects are on "Default", the characters on "Ignore Raycast".
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int i = Array.IndexOf(builtIn, n);
				if (i >= 0)
					mask |= 1 << i;
			}
			return mask;
		}
	}
}
