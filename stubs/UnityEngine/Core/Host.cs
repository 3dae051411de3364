// Stand-in for Unity's engine (not Unity's code): the host side. Host is not part of Unity's API: it lets
// the start (play/) and the tests do what the Unity player does: run frames, hold keys and axes, reset.
// Other parts of the stand-in add to this partial class (Click, Screen).
namespace UnityEngine
{
	public static partial class Host
	{
		// One frame: time advances, Start for new behaviours, Update, Invoke, coroutines, LateUpdate,
		// FixedUpdate and physics, end-of-frame coroutines, then the destroys that are due.
		public static void Frame()
		{
			World.Frame();
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				World.Frame();
		}

		public static void RunSeconds(float gameSeconds)
		{
			float end = Time.time + gameSeconds;
			while (Time.time < end - 1E-04f)
				World.Frame();
		}

		// The key reads as held for that many game seconds from the next frame on (GetKeyDown on its first frame).
		public static void HoldKey(string name, float seconds)
		{
			Input.HoldKey(name, seconds);
		}

		public static void SetAxis(string name, float value)
		{
			Input.SetAxis(name, value);
		}

		// Forgets the whole scene and all state of the stand-in's core: a test starts clean.
		public static void Reset()
		{
			World.Reset();
		}
	}
}
