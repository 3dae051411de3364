// Stand-in for the Unity Ads SDK before 4.0 (not its code): it serves a blank ad. Ads are ready once
// Initialize has run; Show calls the result callback on the next frame with Finished, or with the result
// a test has set in NextResult for that one ad (Failed if Initialize has not run).
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed = 0,
		Skipped = 1,
		Finished = 2
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// a hidden scene object whose coroutines end the ads shown
		sealed class AdPlayer : MonoBehaviour
		{
		}

		static bool initialized;
		static AdPlayer player;

		// The result of the next ad shown; back to Finished once it is used.
		public static ShowResult NextResult = ShowResult.Finished;

		// This player can show (blank) ads.
		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = initialized ? NextResult : ShowResult.Failed;
			NextResult = ShowResult.Finished;
			if (showOptions == null || showOptions.resultCallback == null)
				return;
			if (player == null)
				player = (AdPlayer)new GameObject("Advertisement", true).AddComponent(typeof(AdPlayer));
			player.StartCoroutine(End(showOptions.resultCallback, result));
		}

		// the ad ends on the next frame
		static IEnumerator End(Action<ShowResult> resultCallback, ShowResult result)
		{
			yield return null;
			resultCallback(result);
		}
	}
}
