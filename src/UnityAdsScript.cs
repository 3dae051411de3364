/*
 * Shows Unity Ads interstitial and rewarded videos and applies rewards to the shared state in
 * Main. Awake finds the Main object and initializes the ads service with a per-platform game id,
 * in test mode only in the Windows editor. Both show methods set the static Main.pause flag before
 * a video plays, and their result callbacks clear it when the video ends, so the game stays paused
 * for the whole ad. ShowRewardedAd stores the requested mode in RewardMode, and
 * HandleShowResultReward reads it later to choose the reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;
namespace Yandere
{
	public class UnityAdsScript : MonoBehaviour
	{

		/// <summary>
		/// Reward mode of the last rewarded request: 0 revives character slot 2, 1 sets the green
		/// timer, and 2 or more unlocks the item at index mode - 2.
		/// </summary>
		int RewardMode;
		public Main main;
		public AdMob admob;

		void Awake ()
		{
			// Without an object at root path /Main, main stays unset and the ads service is not
			// initialized here.
			if (GameObject.Find ("/Main") == null)
				return;
			main = GameObject.Find ("/Main").GetComponent<Main> ();
			// Initialize the Ads service:
			if (Advertisement.isSupported) {
				if (Application.platform == RuntimePlatform.WindowsEditor) {
					Advertisement.Initialize ("YOUR_ANDROID_GAME_ID", true);
					Debug.Log ("unityAds:supported test");
				} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
					Advertisement.Initialize ("YOUR_IOS_GAME_ID", false);
					Debug.Log ("unityAds:supported iOS");
				} else {
					Advertisement.Initialize ("YOUR_ANDROID_GAME_ID", false);
					Debug.Log ("unityAds:supported Android");                            
				}
			} else {
				Debug.Log ("unityAds:Platform not supported");
			}
		}
		public void ShowAd ()
		{
			// Check if UnityAds ready before calling Show method:
			if (Advertisement.IsReady ("video")) {
				Main.pause = true;
				Debug.Log ("unity ad ready");
				ShowOptions options1 = new ShowOptions ();
				options1.resultCallback = HandleShowResult;
				Advertisement.Show ("video", options1);
				Debug.Log ("UnityAds inter show.");
			} else {
				Debug.Log ("Unity ad not ready");
				Main.pause = false;
			}
		}

		/// <summary>
		/// Each result only logs, and pause is cleared in every case, including Failed.
		/// </summary>
		private void HandleShowResult (ShowResult result)
		{
			switch (result) {
			case ShowResult.Finished:
				Debug.Log ("The ad was successfully shown.");
				break;
			case ShowResult.Skipped:
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
			}
			Main.pause = false;
		}




		public void ShowRewardedAd (int mode)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				Main.pause = false;
				return;
			}
			if (Advertisement.IsReady ("rewardedVideo")) {
				Main.pause = true;
				RewardMode = mode;
				Debug.Log ("rewardedVideo is ready");
				ShowOptions options2 = new ShowOptions ();
				options2.resultCallback = HandleShowResultReward;
				Advertisement.Show ("rewardedVideo", options2);
			} else {
				// When the rewarded placement is not ready, iOS returns with no reward and leaves
				// pause unchanged. Other platforms unlock the item directly for modes 2 and up
				// without an ad, and modes 0 and 1 get nothing. Example: mode 5 unlocks index 3
				// only if both lockItem and LockItems have more than 3 entries.
				if (Main.iOS)
					return;
				if (mode >= 2 && mode - 2 < main.env1.lockItem.Length && mode - 2 < main.LockItems.Length) {
					RewardMode = mode;
					main.env1.lockItem [RewardMode - 2] = 1;
					main.LockItems [RewardMode - 2].sprite = main.UnLockSprite;
					main.setLockItems (RewardMode);
					main.envSave ();
					Main.pause = false;
				}
			}
		}
		/// <summary>
		/// Rewards are granted only on Finished; Skipped and Failed give nothing, and pause is
		/// cleared in all three cases.
		/// </summary>
		private void HandleShowResultReward (ShowResult result)
		{
			switch (result) {
			case ShowResult.Finished:
				Debug.Log ("The ad was successfully shown.");



				// Mode 0 restores slot 2 in place: it clears its murder state, rebuilds its
				// ragdoll, re-enables the animator and controller, disables the nav agent, resets
				// posture flags, refills hp to hpMax and o2 to 100, stands it upright keeping only
				// its yaw, and clears game over.
				if (RewardMode == 0) {//luck
					Main.chcc [2].clearMurderNo (2);
					Main.chcc [2].isDead = false;
					Main.chcc [2].isExit = false;
					Main.chcc [2].restoreRagDoll (2,true,true);//重力処理　trueで有効
					Main.chcc [2].anim.enabled = true;
					Main.chcc [2].cc.enabled = true;
					Main.chcc [2].agent.updatePosition = false;
					Main.chcc [2].agent.updateRotation = false;
					Main.chcc [2].agent.enabled = false;
				
					Main.chcc [2].isCrouch = false;
					Main.chcc [2].isSitdown = false;
					Main.chcc [2].freeze = false;
					Main.chcc [2].wait = false;
					Main.chcc [2].anim.SetBool ("APPREHENDED", false);
					Main.chcc [2].hp = Main.chcc [2].hpMax;
				
					Main.chcc [2].o2 = 100.0f;
					Main.chcc [2].gameObject.transform.rotation = Quaternion.Euler (0, Main.chcc [2].gameObject.transform.rotation.eulerAngles.y, 0);
					if (Main.chcc [2].skinRender)
						Main.chcc [2].skinRender.enabled = true;
					Main.isGameOver = false;
					main.setupHair (2, Main.chcc [2].hairNo, Main.chcc [2].rev, Main.chcc [2].hairColor, Main.chcc [2].eyeColor, Main.chcc [2].megane, Main.chcc [2].cosNo);

				
				
					// Every other present, living, non-exited character whose type is 1 to 5, 46
					// or 48, or type 0 with sex 1, or whose club is 100 or 110, gets murderNo -1,
					// stops crouching and speaks a line.
					for (int i = 0; i < Main.ch.Count; i++) {
						if (i == 2)
							continue;
						if (Main.ch [i] == null)
							continue;
						if (Main.chcc [i].isDead)
							continue;
						if (Main.chcc [i].isExit)
							continue;
						if (Main.chcc [i].type >= 1 && Main.chcc [i].type <= 5 || Main.chcc [i].type == 46 || Main.chcc [i].type == 48 || 
							Main.chcc [i].type == 0 && Main.chcc [i].sex == 1 || 
							Main.chcc [i].clubNo == 100 || Main.chcc [i].clubNo == 110) {
							Main.chcc [i].murderNo = -1;
							Main.chcc [i].isCrouch = false;
							Main.chcc [i].anim.SetBool ("Crouch", false);
							if (Main.English)
								Main.chcc [i].showTalkText ("Lucky you!");
							else
								Main.chcc [i].showTalkText ("Lucky you!");
						}
					}
				}
				if (RewardMode == 1) {//green
					main.env1.greenTimer = 1800;
					main.envSave ();
				}
				if (RewardMode >= 2 && RewardMode - 2 < main.env1.lockItem.Length && RewardMode - 2 < main.LockItems.Length) {
					main.env1.lockItem [RewardMode - 2] = 1;
					main.LockItems [RewardMode - 2].sprite = main.UnLockSprite;
					main.setLockItems (RewardMode);
					main.envSave ();
				}


				break;
			case ShowResult.Skipped:
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
			}
			Main.pause = false;

		}
	}
}
