/*
 * Adds whole-string Split overloads and part of the Main behaviour. That part has a numbered list
 * of game states, a coroutine that polls a share server for commands addressed to this client, and
 * a coroutine that settles a rock-paper-scissors round between two characters. The polling loop
 * matches lines against ChatNameField or GhostNameField plus env1.uniqueStr, and can place an item
 * in the right hand of chcc[2]. The round coroutine reads and writes jankenCombo and money on two
 * chcc entries. Both methods are IEnumerators, so they only run when started as Unity coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Extension methods let a string be split on a whole string separator instead of a single char;
/// the overloads without options keep empty entries (StringSplitOptions.None).
/// </summary>
public static class StringExtensions
{
	public static string[] Split(this string self, string separator)
	{
		return self.Split (separator, StringSplitOptions.None);
	}

	public static string[] Split(this string self, string separator, StringSplitOptions options)
	{
		// Wraps the single separator in an array so the framework's string-array Split overload
		// can be used.
		return self.Split (new[]{ separator }, options);
	}

	public static string[] Split(this string self, params string[] separator)
	{
		return self.Split (separator, StringSplitOptions.None);
	}
}

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		//================================================================
		// ゲーム状態
		//================================================================
		public enum GameStateName
		{
			/// <summary>
			/// Every member carries an explicit integer, so the values do not follow declaration
			/// order (toGameClub is 0x17 = 23, while the later gotoClassRoom is 0xb = 11). Code
			/// that stores or compares states as ints depends on these numbers, not on member
			/// position.
			/// </summary>
			freetime = 0,//自由行動・部活
			escape    = 1,
			escape2   = 2,
			gotoAccident = 3,
			gotoCapture  = 4,

			gotoLocker = 5,
			gotoLocker2 = 6,
			gotoGate = 7,
			gotoGate2 = 8,

			toTennisClub = 9,
			toSwimmingClub = 0xa,
			toGameClub = 0x17,
			toKarateClub = 0x19,
			toBaskeClub = 0x1d,
			toMusicClub = 0x2b,
			toSoccerClub = 0x2c,
			toCookingClub = 0x2d,
			toGardeningClub = 0x2e,
			toBaseBallClub = 0x33,

			gotoClassRoom = 0xb,
			gotoSchool = 0xc,
			afterSchool = 0xd,
			cleanSchool = 0x32,
			finStudy = 0xe,
			finStudyAll = 15,
			library = 38,
			council = 39,
			sea = 40,
			shrine = 52,
			sadouClub = 53,
			bad = 41,
			reimu = 42,

			actToilet = 18,
			mensToilet = 37,

			allSchoolMeetings = 30,
			physicalMeasure = 31,

			gotoShop  = 16,
			waitShop  = 17,
			gotoShop2 = 26,
			waitShop2 = 27,

			attack = 28,
			talking = 19,
			FollowMe = 20,
			Call = 21,

			zombie = 22,
			zombie2 = 36,
			home = 24,
			home2 = 32,
			cafe = 34,
			cafeMaid = 35,
			sakura = 33,
			barber = 54,
			basement = 47,
			catchball = 48,
			inBox = 49,
			idle = 99,
		}

		/// <summary>
		/// Endless poll loop: every round it fetches the command list, looks for "give" lines
		/// addressed to this client, and equips the named food item on chcc[2] if that hand is
		/// empty.
		/// </summary>
		IEnumerator recvCommandFromWebLoop ()
		{
			yield return null;

			while (true) {
				// Each round starts with a 4 second pause, so the server is asked at most about
				// once every 4 seconds plus the wait below.
				yield return new WaitForSeconds (4f);
				string url = "";
				url = "http://share-server.example/share.cgi?act=cmd";
				WWW www = new WWW (url);
				float t = Time.time;
				// Gives the request up to 5 seconds; a slower response is dropped for this round
				// and retried in the next one.
				while (!www.isDone && Time.time<=(t+5.0f)) {
					yield return null;
				}

				if (www.isDone && www.error==null) {
					if (www.text != string.Empty) {
						// One command per line; each line has the form sender<>target<>command,
						// with the command written as verb,item.
						string[] strs1 = www.text.Split("\n"[0]); 

						bool setFlg = false;

						for (int i=0; i<strs1.Length; i++) {
							// Only the first env1.ghostMax lines are examined; later lines are
							// ignored this round.
							if (i >= env1.ghostMax) {
								break;
							}

							string[] strs2 = strs1 [i].Split("<>");
							if (strs2.Length >= 3) {
								if (strs2 [1] != string.Empty) {
									// A line applies only when its target equals the chat name or
									// the ghost name joined to env1.uniqueStr with a colon, for
									// example "Ann:abc".
									if (strs2 [1] == ChatNameField.text + ":" + env1.uniqueStr || strs2 [1] == GhostNameField.text + ":" + env1.uniqueStr) {
										string[] strs3 = strs2 [2].Split (',');
										if (strs3.Length >= 2) {
											int no = getItemNo (strs3 [1]);
											if (strs3 [0] == "give") {
												if (chcc [2].holdItem == null) {
													// getItemNo must map the item name to 0 through 12;
													// other results (such as a negative value) are
													// skipped without equipping anything.
													if (no >= 0 && no <= 12) {
														setFlg = true;
														GameObject go1 = (GameObject)Instantiate (Resources.Load ("foods/" + strs3 [1]));
														if (go1 != null) {
															// Instantiate appends "(Clone)" to the name;
															// removing it keeps the held object's name equal to
															// the resource name.
															go1.name = go1.name.Replace ("(Clone)", string.Empty);
															chcc [2].holdItem = go1;
															chcc [2].isItemHave = no;
															chcc [2].itemEquipRightHand (chcc [2].holdItem);
															// An empty sender field produces the anonymous form
															// of the message.
															if (strs2 [0] == string.Empty) {
																if (English) {
																	chcc [2].showMessage ("无名把 " + strs3 [1] + " 给了你");
																} else {
																	chcc [2].showMessage ("名無しより" + strs3 [1] + "を受け取った");
																}
															} else {
																if (English) {
																	chcc [2].showMessage (strs2 [0] + " 把 " + strs3 [1] + " 给了你");
																} else {
																	chcc [2].showMessage (strs2 [0] + "より" + strs3 [1] + "を受け取った");
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}

						// After at least one item was equipped, an act=unset request is sent with
						// the same name:uniqueStr id, using whichever of the Chat or Ghost canvas
						// objects exists.
						if (setFlg) {
							if (GameObject.Find ("/Canvas/Chat")) {
								url = "http://share-server.example/share.cgi?act=unset&val=" + WWW.EscapeURL (ChatNameField.text + ":" + env1.uniqueStr);
								www = new WWW (url);
							} else if (GameObject.Find ("/Canvas/Ghost")) {
								url = "http://share-server.example/share.cgi?act=unset&val=" + WWW.EscapeURL (GhostNameField.text + ":" + env1.uniqueStr);
								www = new WWW (url);
							}
						}
					}
				}

				www = null;
			}
		}
		/// <summary>
		/// After a 3 second pause, resolves a round between characters no1 and no2 from their hands
		/// jc1 and jc2 (0, 1 or 2). It shows the result text and animations, then moves the points
		/// between their money.
		/// </summary>
		IEnumerator JankenTalk(int jc1,int jc2,int no1,int no2)
		{
			yield return new WaitForSeconds (3f);
			int  tip = 0;
			// no1 wins on the pairs (0,1), (1,2) and (2,0). The combo is incremented before
			// multiplying, so a winner whose combo was 1 earns 300 * 2 = 600.
			if (jc1 == 0 && jc2 == 1) {
				tip = 300 * ++chcc [no1].jankenCombo;
			} else if (jc1 == 1 && jc2 == 2) {
				tip = 300 * ++chcc [no1].jankenCombo;
			} else if (jc1 == 2 && jc2 == 0) {
				tip = 300 * ++chcc [no1].jankenCombo;
			} else if (jc1 == 0 && jc2 == 2) {
				// no1 loses on the reverse pairs: with a combo of 3 the tip is -3*100-100 = -400,
				// and the combo resets to 0. Equal hands or values outside 0..2 leave tip at 0 and
				// the combo untouched.
				tip = -chcc [no1].jankenCombo * 100 - 100;
				chcc [no1].jankenCombo = 0;
			} else if (jc1 == 1 && jc2 == 0) {
				tip = -chcc [no1].jankenCombo * 100 - 100;
				chcc [no1].jankenCombo = 0;
			} else if (jc1 == 2 && jc2 == 1) {
				tip = -chcc [no1].jankenCombo * 100 - 100;
				chcc [no1].jankenCombo = 0;
			}
			if (tip > 0) {
				if (English) {
					if (chcc [no1].jankenCombo >= 2) {
						chcc [no1].showTalkText (chcc [no1].jankenCombo + " 胜利!");
					} else {
						chcc [no1].showTalkText ("胜利!");
					}
					chcc [no2].showTalkText ("失败");
				} else {
					if (chcc [no1].jankenCombo >= 2) {
						chcc [no1].showTalkText (chcc [no1].jankenCombo + "連勝!");
					} else {
						chcc [no1].showTalkText ("勝ち!");
					}
					chcc [no2].showTalkText ("負け");
				}
				chcc [no1].anim.CrossFade ("idle", 0f);
				chcc [no1].anim.SetTrigger ("Joy");
				chcc [no2].anim.CrossFade ("idle", 0f);
				chcc [no2].anim.SetTrigger ("Sad");
			} else if (tip < 0) {
				if (English) {
					chcc [no2].showTalkText ("赢!");
					chcc [no1].showTalkText ("输");
				} else {
					chcc [no2].showTalkText ("勝ち!");
					chcc [no1].showTalkText ("負け");
				}
				chcc [no2].anim.CrossFade ("idle", 0f);
				chcc [no2].anim.SetTrigger ("Joy");
				chcc [no1].anim.CrossFade ("idle", 0f);
				chcc [no1].anim.SetTrigger ("Sad");
			} else {
				if (English) {
					chcc [no2].showTalkText ("画");
					chcc [no1].showTalkText ("画");
				} else {
					chcc [no2].showTalkText ("あいこ");
					chcc [no1].showTalkText ("あいこ");
				}
			}
			// Points are zero-sum: no1 gains tip and no2 loses the same amount. Each side's number
			// is shown in yellow when it benefits and red when it pays.
			if (tip > 0 || tip < 0) {
				if (tip < 0) {
					chcc [no1].pointText (tip.ToString (), Color.red);
				} else {
					chcc [no1].pointText (tip.ToString (), Color.yellow);

				}
				chcc [no1].money += tip;
				if (tip > 0) {
					chcc [no2].pointText (tip.ToString (), Color.red);
				} else {
					chcc [no2].pointText (tip.ToString (), Color.yellow);

				}
				chcc [no2].money -= tip;
			}
		}
	}
}
