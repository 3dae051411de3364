/*
 * Runs a character's conversations and social signals: starting and ending talks, reacting to
 * evaluations, group commands, teacher reports, game-over screens and the per-frame zombie
 * routine. startTalk2 saves the current state with pushTalk and enters talking state 19;
 * stopTalking later restores it with popTalk and clears the talk flags. Many methods reach other
 * characters through Main.chcc, indexed by character number, and change them by setting state,
 * goal, goalNo or goalPos before calling newGoal. GameOver and GameOver2 poll buttons to reload
 * the scene or show ads, and Zombie walks along path.corners toward goal or goalPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere{
	public partial class Character : MonoBehaviour{ 

		// communication 
		public bool startTalk2(int no2, string text){ // no standing character -> no2 
			// Negative indices and any index past the reputation table return false before any
			// state is touched, so a failed call leaves the character unchanged.
			if (no < 0 || no2 < 0) {
				return(false);
			}
			if (no >= reputation.Length) {
				return(false);
			}
			if (no2 >= reputation.Length) {
				return(false);
			}
			// save current state 
			pushTalk ();
		
			// pushTalk must run before state is overwritten: popTalk in stopTalking restores what
			// was saved, so reversing the order would save the talking state instead of the
			// previous one.
			state = 19; // stay = 19
			anim.SetFloat("speed", 0f);
			// Movement axes are zeroed only for the player character.
			if (no == playerNo) {
				ax = ay = 0f;
			}
			LookAtNow (no2);
			lookTarget = no2;
			LookAtTarget (no2);

			// talkingNo lets stopTaklingEachOther reach the partner and is reset to -1 on stop,
			// while lastCommunicateNo keeps the partner's number after the talk ends.
			lastCommunicateNo = no2;
			isCommunicate = true;
			talkingNo = no2;

			// Unity's integer Random.Range excludes its upper bound, so timer2 is 20 to 34 for the
			// player and 40 to 99 for everyone else.
			if (no == playerNo) {
				timer2 = Random.Range (20, 35);
			} else {
				timer2 = Random.Range (40, 100);
			}

			// Only characters numbered 0 to 69 gain a reputation point for starting a talk; the
			// length check repeats the guard above.
			if (no >= 0 && no < 70 && reputation.Length > no) {
				reputation[no]++;
			}

			// An empty text is replaced with a fixed placeholder for the current language, so the
			// timeline entry and the bubble never stay blank.
			if (text == string.Empty) {
				if (Main.English) {
					text = "嗡嗡嗡...";
				} else {
					text = "ひそひそ";
				}
			} 

			main.addTimeline (no, no2, text);
			showTalkText (text);

			// personalSpace is skipped while the SitDown animation is playing.
			if (!isAnime ("SitDown")) {
				personalSpace ();
			}

			talkTimer = 20;

			return(true);
		}

		/// <summary>
		/// Looping coroutine: each pass waits 3 to 10 seconds and, if the character is still in
		/// state 19 and talking, shows a line and starts itself again by name.
		/// </summary>
		IEnumerator stateTalk(int no2){
			yield return new WaitForSeconds (Random.Range (3f, 10f));
			if (state == 19 && isCommunicate) {
				// Types 133 to 136 have timer2 set to 99 on every pass while the talk lasts.
				if (type == 133) {
					timer2 = 99;
				}
				if (type == 134) {
					timer2 = 99;
				}
				if (type == 135) {
					timer2 = 99;
				}
				if (type == 136) {
					timer2 = 99;
				}

				// The line depends on both this character's sex and the partner's; with a negative
				// no2 nothing is shown, but the loop still restarts.
				if (no2 >= 0) {
					if (sex == 0) {
						if (Main.chcc [no2].sex == 0) {
							showTalkText ("ひそ ひそ...");
						} else {
							showTalkText ("あいうえお");
						}
					} else {
						if (Main.chcc [no2].sex == 0) {
							showTalkText ("あいうえお");
						} else {
							showTalkText ("あいうえお");
						}
					}
				}
				// Restarting by string name keeps exactly one chain going; it ends once state
				// leaves 19 or isCommunicate is cleared, or when StopAllCoroutines runs, as Zombie
				// does.
				StartCoroutine ("stateTalk", no2);
			} 
			yield break;
		}

		/// <summary>
		/// The partner is stopped first, through its own instance, and only then this character;
		/// each side is skipped if it is not currently talking.
		/// </summary>
		public void stopTaklingEachOther(){
			if (talkingNo >= 0 && Main.chcc [talkingNo].isCommunicate) {
				Main.chcc [talkingNo].stopTalking (talkingNo);
			}
			if (isCommunicate) {
				this.stopTalking ();
			}
		}
		
		/// <summary>
		/// The panel is hidden even when no talk is active; the rest runs only while isCommunicate
		/// is true, so a second call does nothing more.
		/// </summary>
		public void stopTalking(){
			if (PanelImage && PanelImage.enabled) {
				PanelImage.enabled = false;
			}

			if (isCommunicate) {
				popTalk ();
				isCommunicate = false;
				talkingNo = -1;

				showTalkText (string.Empty);
			
				isConfess = false;
				freeze = false;
			
				// For the player under manual control the method ends here, so the ticket-driven
				// state changes below apply only to non-player characters or to the player in Auto
				// mode.
				if (no == playerNo && !Main.Auto) {
					return;
				}

				// on message

				if (state != 54 && holdItem != null && holdItem.name == "HairTicket") {
					// Hair tickets move the character to state 54 and cloth tickets to state 55,
					// each only if it is not already in that state. Because holdItem has a single
					// name, at most one of these four branches changes the state.
					state = 54;
					newGoal ();
				}

				if (state != 54 && holdItem != null && holdItem.name == "HairUndoTicket") {
					state = 54;
					newGoal ();
				}

				if (state != 55 && holdItem != null && holdItem.name == "ClothTicket") {
					state = 55;
					newGoal ();
				}

				if (state != 55 && holdItem != null && holdItem.name == "ClothUndoTicket") {
					state = 55;
					newGoal ();
				}
			}
		}

		/// <summary>
		/// Same steps as stopTalking(), applied to character no2; the player check below tests this
		/// instance's no, not no2's.
		/// </summary>
		public void stopTalking(int no2){
			if (Main.chcc [no2].isCommunicate) {
				Main.chcc [no2].popTalk ();

				Main.chcc [no2].isCommunicate = false;
				Main.chcc [no2].talkingNo = -1;

				Main.chcc [no2].showTalkText (string.Empty);

				Main.chcc [no2].isConfess = false;
				Main.chcc [no2].freeze = false;

				if (no == playerNo && !Main.Auto) {
					return;
				}

				// on message
				if (Main.chcc [no2].state != 54 && Main.chcc [no2].holdItem != null && Main.chcc [no2].holdItem.name == "HairTicket") {
					Main.chcc [no2].state = 54;
					Main.chcc [no2].newGoal ();
				}

				if (Main.chcc [no2].state != 54 && Main.chcc [no2].holdItem != null && Main.chcc [no2].holdItem.name == "HairUndoTicket") {
					Main.chcc [no2].state = 54;
					Main.chcc [no2].newGoal ();
				}

				if (Main.chcc [no2].state != 55 && Main.chcc [no2].holdItem != null && Main.chcc [no2].holdItem.name == "ClothTicket") {
					Main.chcc [no2].state = 55;
					Main.chcc [no2].newGoal ();
				}

				if (Main.chcc [no2].state != 55 && Main.chcc [no2].holdItem != null && Main.chcc [no2].holdItem.name == "ClothUndoTicket") {
					Main.chcc [no2].state = 55;
					Main.chcc [no2].newGoal ();
				}
			}
		}



		//-----------------------------------------------------
		public void pointText(string text, Color col){
			// Text is spawned only when the camera is within 6 units and pointTimer is not
			// positive; setting it to 0.3 blocks further calls until it drops back to zero or
			// below.
			if (distCamera > 6f) {
				return;
			}
			if (pointTimer > 0f) {
				return;
			}
			pointTimer = 0.3f;

			// Each axis gets up to ±0.1 of jitter, so the popup appears somewhere in a 0.2 cube
			// centred 0.5 below the head.
			Vector3 p = new Vector3 (Random.Range (-0.1f , 0.1f), Random.Range (-0.1f , 0.1f), Random.Range (-0.1f , 0.1f));
			GameObject pp = Instantiate ((GameObject)Resources.Load("point")
				, playerHead.transform.position - Vector3.up * 0.5f + p
				, transform.rotation) as GameObject;
			pp.GetComponent<point>().text = text;
			pp.GetComponent<point> ().col = col;
		}

		/// <summary>
		/// A positive value raises emotion and plays Joy, a negative one lowers it and plays Sad,
		/// and zero changes only gaze and reputation. For example, value 3 adds 3 to emotion and
		/// passes 3 to both setReputation calls.
		/// </summary>
		public void sendEval(int no2, float value){ // send to me
			LookAtNow (no2);
			if (value > 0f) {
				isSitdown = false;
				emotion += value;
				if (!isAnime ("Joy")) {
					JoyFace (no);
					if (anim) {
						anim.SetTrigger ("Joy");
					}
				}
				// In English both sexes draw from the same lists; in the other language sex 0 uses
				// good or bad and any other sex uses b_good or b_bad.
				if (sex == 0) {
					if (Main.English) {
						showTalkText (goodE [Random.Range (0, goodE.Length)]);
					} else {
						showTalkText (good [Random.Range (0, good.Length)]);
					}
				} else {
					if (Main.English) {
						showTalkText (goodE [Random.Range (0, goodE.Length)]);
					} else {
						showTalkText (b_good [Random.Range (0, b_good.Length)]);
					}
				}
				StartCoroutine (EmotionMarkMoving ("Smile", no2));
			}
			if (value < 0f) {
				isSitdown = false;
				emotion += value;
				if (!isAnime ("Sad")) {
					SadFace (no);
					if (anim) {
						anim.SetTrigger ("Sad");
					}
				}
				if (sex == 0) {
					if (Main.English) {
						showTalkText (badE [Random.Range (0, badE.Length)]);
					} else {
						showTalkText (bad [Random.Range (0, bad.Length)]);
					}
				} else {
					if (Main.English) {
						showTalkText (badE [Random.Range (0, badE.Length)]);
					} else {
						showTalkText (b_bad [Random.Range (0, b_bad.Length)]);
					}
				}
				StartCoroutine (EmotionMarkMoving ("Namida", no2));
			}

			// Reputation is updated in both directions with the same value.
			setReputation (no, no2, value); // i think her
			setReputation (no2, no, value); // she thinks me
		}

		/// <summary>
		/// Same as sendEval(no2, value), but applied to character no0; the line arrays are read
		/// from this instance, not from no0.
		/// </summary>
		public void sendEval(int no0, int no2, float value){ // send to me
			Main.chcc[no0].LookAtNow (no2);
			if (value > 0f) {
				Main.chcc[no0].isSitdown = false;
				Main.chcc[no0].emotion += value;
				if (!Main.chcc[no0].isAnime ("Joy")) {
					Main.chcc[no0].JoyFace (no0);
					if (Main.chcc[no0].anim) {
						Main.chcc[no0].anim.SetTrigger ("Joy");
					}
				}
				if (Main.chcc[no0].sex == 0) {
					if (Main.English) {
						Main.chcc[no0].showTalkText (goodE [Random.Range (0, goodE.Length)]);
					} else {
						Main.chcc[no0].showTalkText (good [Random.Range (0, good.Length)]);
					}
				} else {
					if (Main.English) {
						Main.chcc[no0].showTalkText (goodE [Random.Range (0, goodE.Length)]);
					} else {
						Main.chcc[no0].showTalkText (b_good [Random.Range (0, b_good.Length)]);
					}
				}
				Main.chcc[no0].StartCoroutine (Main.chcc[no0].EmotionMarkMoving ("Smile", no2));
			}
			if (value < 0f) {
				Main.chcc[no0].isSitdown = false;
				Main.chcc[no0].emotion += value;
				if (!Main.chcc[no0].isAnime ("Sad")) {
					Main.chcc[no0].SadFace (no0);
					if (Main.chcc[no0].anim) {
						Main.chcc[no0].anim.SetTrigger ("Sad");
					}
				}
				if (Main.chcc[no0].sex == 0) {
					if (Main.English) {
						Main.chcc[no0].showTalkText (badE [Random.Range (0, badE.Length)]);
					} else {
						Main.chcc[no0].showTalkText (bad [Random.Range (0, bad.Length)]);
					}
				} else {
					if (Main.English) {
						Main.chcc[no0].showTalkText (badE [Random.Range (0, badE.Length)]);
					} else {
						Main.chcc[no0].showTalkText (b_bad [Random.Range (0, b_bad.Length)]);
					}
				}
				Main.chcc[no0].StartCoroutine (Main.chcc[no0].EmotionMarkMoving ("Namida", no2));
			}

			Main.chcc[no0].setReputation (no0, no2, value); // i think her
			Main.chcc[no0].setReputation (no2, no0, value); // she thinks me
		}

		/// <summary>
		/// Unlike sendEval, a positive value adds emotion only when Joy is not already playing, no
		/// line is spoken, and reputation is updated in one direction only.
		/// </summary>
		public void sendEval0(int no2, float value){ // send to me
			LookAtNow (no2);
			if (value > 0f && !isAnime ("Joy")) {
				isSitdown = false;
				emotion += value;
				JoyFace (no);
				if (anim) {
					anim.SetTrigger ("Joy");
				}
				StartCoroutine (EmotionMarkMoving ("Smile", no2));
			}
			if (value < 0f) {
				isSitdown = false;
				emotion += value;
				if (!isAnime ("Sad")) {
					SadFace (no);
					if (anim) {
						anim.SetTrigger ("Sad");
					}
				}
				StartCoroutine (EmotionMarkMoving ("Namida", no2));
			}
			setReputation (no, no2, value);
		}

		/// <summary>
		/// Every other character within 6 units that is awake, alive, present, not frozen in place,
		/// type below 50, not already following or called, and not carried by the player switches
		/// to state 20 with the caller as goalNo.
		/// </summary>
		public void sendFollowMe(){
			if (Main.English) {
				showTalkText ("跟我来");
			} else {
				showTalkText ("ついてきて");
			}
			for (int i = 0; i < Main.ch.Count; i++) {
				if (no == i || Main.ch[i] == null) {
					continue;
				}
				Character cc = Main.chcc [i];
				if (cc == null) {
				    continue;
				}
				// States 20 and 21 are skipped so characters that are already following or called
				// are not retargeted.
				if (cc.state == 20) {
					continue;
				}
				if (cc.state == 21) {
					continue;
				}
				if (cc.isDead || cc.isExit || cc.isSleep || cc.sleep || cc.isRocked || cc.isIced) {
					continue;
				}
				if (cc.type >= 50) {
					continue;
				}
				// The character the player is carrying, matched through isDakko, is left alone.
				if (Main.chcc [playerNo].isDakko == i) {
					continue;
				}
				if (getDistance (i) > 6f) {
					continue;
				}
				cc.state = 20;
				// goal is cleared before newGoal, and goalNo points at the caller.
				cc.goal = null;
				cc.goalNo = no;
				cc.newGoal ();
			}
		}


		/// <summary>
		/// Same filter as sendFollowMe, but targets get state 21 and a fixed goalPos equal to the
		/// caller's position at this moment, with goalNo -1, so they do not track later movement.
		/// </summary>
		public void sendCall(){
			if (Main.English) {
				showTalkText ("呼叫");
			} else {
				showTalkText ("こっちにきて");
			}
			for (int i = 0; i < Main.ch.Count; i++) {
				if (no == i || Main.ch[i] == null) {
					continue;
				}
				Character cc = Main.chcc [i];
				if (cc == null) {
					continue;
				}
				if (cc.state == 20) {
					continue;
				}
				if (cc.state == 21) {
					continue;
				}
				if (cc.isDead || cc.isExit || cc.isSleep || cc.sleep || cc.isRocked || cc.isIced) {
					continue;
				}
				if (cc.type >= 50) {
					continue;
				}
				if (Main.chcc [playerNo].isDakko == i) {
					continue;
				}
				if (getDistance (i) > 6f) {
					continue;
				}
				cc.reportNo = no;
				cc.state = 21;
				cc.goal = null;
				cc.goalPos = transform.position;
				cc.goalNo = -1;
				cc.newGoal ();
			}
		}


		public void sendByeBye(){
			// Releases every eligible follower or called character back to state 0; unlike the two
			// commands above, there is no distance limit.
			showTalkText ("Bye Bye");
			for (int i = 0; i < Main.ch.Count; i++) {
				if (no == i || Main.ch[i] == null) {
					continue;
				}
				Character cc = Main.chcc [i];
				if (cc == null) {
					continue;
				}
				if (cc.isDead || cc.isExit || cc.isSleep || cc.sleep || cc.isRocked || cc.isIced) {
					continue;
				}
				if (cc.type >= 50) {
					continue;
				}
				if (Main.chcc [playerNo].isDakko == i) {
					continue;
				}
				if (cc.state == 20 || cc.state == 21) {
					cc.state = 0;
					cc.newGoal ();
				}
			}
		}

		//===============================================

		public void report(int murderNo2, int deadNo2, int talkNo){
			// Only characters for which isTeacher is true react to reports.
			if (!isTeacher (type)) {
				return;
			}

			// Murder report branch: it runs only when a murderer is named, this teacher is not
			// already in state 4 and has no murderer recorded, so the first report wins.
			if (murderNo2 >= 0 && state != 4 && murderNo < 0) {
				if (Main.English) {
					// talkNo + 1 is shown as a one-based number, and the message goes through
					// character 2's showMessage.
					Main.chcc [2].showMessage (getName(no) + " 从 " + getName(talkNo) + "得到报告(#" + (talkNo + 1) + ")");
				} else {
					Main.chcc [2].showMessage (getName(no) + "が" + getName(talkNo) + "(#" + (talkNo + 1) + ")から報告を受けた");
				}
				// Without an Animator the message is still shown, but no chase begins.
				if (anim == null) {
					return;
				}
				anim.SetFloat ("speed", 0f);
				isGoal = true;
			
				LookAtNow (talkNo);

				reportNo = talkNo;
				murderNo = murderNo2;
				deadNo = deadNo2;
				state = 4;
				captureReason = 0;

				goal = null;

				goalNo = murderNo2;
				newGoal ();
				return;
			}
			// Body report branch: it needs no murderer but a dead character, and a teacher that is
			// not in state 3 or 4 and has neither number recorded yet.
			if (murderNo2 < 0 && deadNo2 >= 0 && state != 3 && state != 4 && murderNo < 0 && deadNo < 0) {
				// A type 45 teacher reacts only to bodies whose type is also 45.
				if (type == 45 && Main.chcc [deadNo2].type != 45) {
					return;
				}
				if (anim == null) {
					return;
				}
				anim.SetFloat ("speed", 0f);
				isGoal = true;

				LookAtNow (talkNo);

				reportNo = talkNo;
				murderNo = murderNo2;
				deadNo = deadNo2;
				state = 3;
				goal = null;
				goalPos = Main.ch [deadNo2].transform.position;
				newGoal ();
				return;
			}
		}
			
		//-----------------------------------------------------
		public void GameOver0(){ // killed female
			// For types below 50, every other character below type 50 that is not in state 3 or 4
			// and can see this one within 15 units is sent here in state 21. Afterwards the UI,
			// aim and items are cleared for any type.
			if (type < 50) {
				for (int i = 0; i < Main.ch.Count; i++) {
					if (i == no) {
						continue;
					}
				    if (Main.chcc [i] == null) {
						continue;
					}
				    if (Main.chcc [i].type >= 50) {
						continue;
				    }
				    if (Main.chcc [i].state == 4) {
						continue;
				    }
				    if (Main.chcc [i].state == 3) {
						continue;
				    }
				    if (Main.chcc [i].lookable (no, 15f) == false) {
						continue;
				    }
					Main.chcc [i].state = 21;
					Main.chcc [i].goal = null;
					Main.chcc [i].reportNo = no;
					Main.chcc [i].goalPos = transform.position;

					Main.chcc [i].goalNo = -1;
					Main.chcc [i].newGoal ();
				    // Type 0 witnesses say one line while character 2 is alive and a different one
				    // once it is dead.
				    if (Main.chcc [i].type == 0) {
						if (Main.chcc [2].isDead == false) {
							if (Main.English) {
								Main.chcc [i].showTalkText ("太可怕了.");
							} else {
								Main.chcc [i].showTalkText ("ひどいよ");
							}
						}else{
							if (Main.English) {
								Main.chcc [i].showTalkText ("你还好吗?");
							} else {
								Main.chcc [i].showTalkText ("大丈夫？");
							}
						}
				    }
				}
			}
			main.stopSound2 ();
			main.isSniper = false;
			main.ScopeFrame.enabled = false;
			main.SmartPhoneFrame.enabled = false; // お察し下さい
			itemWindow = false;
			if (PanelImage) {
				PanelImage.enabled = false;
			}
			ax = ay = speed = 0f;

			StartCoroutine (ItemDrop (false));
			crosshair.enabled = false;
			crosshair2.enabled = false;
			gunLine (Vector3.zero, Vector3.zero);
			// The apprehended pose is set only while alive, not on a mobile, and not sitting.
			if (!isDead) {
				if (!isMobile) {
					anim.SetFloat ("speed", 0);
					anim.SetBool ("Crouch", false);
					anim.SetBool ("Aim", false);
					anim.SetBool ("AimP", false);
					if (!isAnime("SitDown")) {
						isCrouch = true;
						anim.SetBool ("APPREHENDED", true);
					}
				}
				if (Main.English) {
					showTalkText ("我很抱歉");
				} else {
					showTalkText ("ごめんなさい");
				}
			}
			showActionText(string.Empty);
			showActionText2(string.Empty);
			showActionStatic(string.Empty);
			Main.chcc [2].showMessage("");
		}

		/// <summary>
		/// Builds the capture screen and polls buttons A and B, so it reacts to input only while it
		/// is being called repeatedly.
		/// </summary>
		void GameOver(){ // killed me 
			if (isCommunicate == false && main.talkWindow.active) {
				main.talkWindow.SetActive (false);
			}

			main.isSniper = false;
			main.ScopeFrame.enabled = false;
			main.SmartPhoneFrame.enabled = false; // お察し下さい

			BaloonUpdate ();
			playerStatusUpdate ();
			if (!isMobile && isJump && cc && cc.enabled) {
				isJump = false;
				anim.SetInteger ("FlyMove", 0);
				cc.Move (Vector3.down * 2f);
			}

			string ss = string.Empty;
			if (Main.English) {
				// captureReason 0 to 5 each pick a label and any other value picks a fallback
				// label; only the non-English message includes it.
				if (captureReason == 0) {
					ss = "暴行";
				} else if (captureReason == 1) {
					ss = "亲吻";
				} else if (captureReason == 2) {
					ss = "厕所入侵";
				} else if (captureReason == 3) {
					ss = "使用武器";
				} else if (captureReason == 4) {
					ss = "偷窃";
				} else if (captureReason == 5) {
					ss = "更衣室入侵";
				} else {
					ss = "未知";
				}
			} else {
				if (captureReason == 0) {
					ss = "暴行";
				} else if (captureReason == 1) {
					ss = "キス";
				} else if (captureReason == 2) {
					ss = "トイレ侵入";
				} else if (captureReason == 3) {
					ss = "武器使用";
				} else if (captureReason == 4) {
					ss = "窃盗";
				} else if (captureReason == 5) {
					ss = "更衣室侵入";
				} else {
					ss = "不明";
				}
			}

			// The B option appears only when the rewardedVideo placement is ready; pressing B
			// hides the panel and shows that ad.
			if (Advertisement.IsReady ("rewardedVideo")) {
				if (Main.English) {
					showActionText1 ("游戏结束\n你被捕了\n(A)再试一次" + "\n" + "(B)看广告可继续");
				} else {
					showActionText1 ("ゲームオーバー\nあなたは捕まった(" + ss + ")\n(A)はじめから" + "\n" + "(B)動画広告を見て続ける");
				}
				if (main.buttonB ()) {
					PanelImage.enabled = false;
					main.ads.ShowRewardedAd (0);
				}
			} else {
				if (Main.English) {
					showActionText1 ("游戏结束\n你被捕了\n(A)再试一次");
				} else {
					showActionText1 ("ゲームオーバー\nあなたは捕まった(" + ss + ")\n(A)はじめから");
				}
			}

			// A shows an interstitial ad first when AdFlag is set and ads exist, then reloads the
			// current scene.
			if (main.buttonA ()) {
				if (Main.AdFlag && main.ads != null) {
					main.ads.ShowAd ();
				}
				Application.LoadLevel (Application.loadedLevelName);
			}
		}

		/// <summary>
		/// Death screen with the same A and B handling as GameOver; it also clears murder records
		/// through clearMurderNo(2) and blanks the action texts and the message.
		/// </summary>
		void GameOver2(){ // killed by me
			playerStatusUpdate ();

			main.isSniper = false;
			main.ScopeFrame.enabled = false;
			main.SmartPhoneFrame.enabled = false; // お察し下さい
			if (isCommunicate == false && main.talkWindow.active) {
				main.talkWindow.SetActive (false);
			}
			BaloonUpdate ();
			clearMurderNo (2);
			main.stopSound2 ();
			showActionText(string.Empty);
			showActionText2(string.Empty);
			showActionStatic(string.Empty);
			Main.chcc[2].showMessage("");

			if (Advertisement.IsReady ("rewardedVideo")) {
				if (Main.English) {
					showActionText1 ("游戏结束\n你死了\n(A)再试一次" + "\n" + "(B)看广告后可继续");	
				} else {
					showActionText1 ("ゲームオーバー\nあなたは死んだ\n(A)はじめから" + "\n" + "(B)動画広告を見て続ける");	
				}
				if (main.buttonB ()) {
					PanelImage.enabled = false;
					main.ads.ShowRewardedAd (0);
				}
			} else {
				if (Main.English) {
					showActionText1 ("游戏结束\n你死了\n(A)再试一次");	
				} else {
					showActionText1 ("ゲームオーバー\nあなたは死んだ\n(A)はじめから");	
				}
			}
			if (main.buttonA ()) {
				if (Main.AdFlag && main.ads != null) {
					main.ads.ShowAd ();
				}
				Application.LoadLevel (Application.loadedLevelName);
			}
		}

		/// <summary>
		/// Per-frame zombie routine: it clamps power and hungry, switches into a chase state, takes
		/// damage from a fast player on certain mobiles, then follows the path toward its goal.
		/// </summary>
		void Zombie(){ // kill me 
			anim.SetBool ("Zombie", true); // to stop other action
			anim.SetBool ("ZomEat", false);
			anim.SetBool ("ZomWalk" , false);
			anim.SetBool ("ZomCrawl", false);

			if (no == playerNo) {
				playerStatusUpdate ();
				speed = 2f;
			}

			// power grows by speed × deltaTime and is clamped to 0 to 100; on frames that reach
			// the end it is lowered by the same amount, so only frames that return early keep the
			// gain.
			power += speed * Time.deltaTime;  
			if (power >= 100f) {
				power = 100f;
			}
			if (power < 0f) {
				power = 0f;
			}
			if (hungry >= 100f) {
				hungry = 100f;
			}
			if (hungry < 0f) {
				hungry = 0f;
			}

			// find target and go for it 
			if (state != 22 && state != 36) {
				// StopAllCoroutines also ends the stateTalk loop. Type 54 enters state 36 and
				// every other type state 22, and this frame ends there.
				StopAllCoroutines ();
				if (type == 54) { // natsuko robot
					state = 36;
					newGoal ();
				}else{
					state = 22;
					newGoal ();
				}
				return;
			}else{
				// When the player rides mobile 1, 6, 3 or 5 faster than 3 and is within 1.5 units,
				// getDamage2 is called with the player as source and the frame ends.
				if (Main.chcc[playerNo].isMobile) {
					if (Main.chcc[playerNo].mobileNo == 1 || Main.chcc[playerNo].mobileNo == 6) { // Mouse or Cat
						if (Main.chcc [playerNo].speed > 3f) {
							float ff = Vector3.Distance (
								transform.position
								, Main.ch [playerNo].transform.position);
							if (ff < 1.5f) {
								getDamage2 (playerNo
									, "Spine"
									, playerTorso.transform.position
									, Main.ch [playerNo].transform.forward, 50f, 30f);
								return;
							}
						}
					}
				}
				if (Main.chcc [playerNo].isMobile && Main.chcc [playerNo].mobileNo == 3) { // Robot Cleaner iRobi
				    if (Main.chcc [playerNo].speed > 3f) {
						float ff = Vector3.Distance (
							transform.position
							, Main.ch [playerNo].transform.position);
						if (ff < 1.5f) {
							getDamage2 (playerNo
								, "Spine"
								, playerTorso.transform.position
								, Main.ch [playerNo].transform.forward, 50f, 30f);
							return;
						}
				    }
				}
				if (Main.chcc [playerNo].isMobile && Main.chcc [playerNo].mobileNo == 5) { // VACUUM
	                if (Main.chcc [playerNo].speed > 3f) {
		                float ff = Vector3.Distance (
							transform.position
							, Main.ch [playerNo].transform.position);
						if (ff < 1.5f) {
							getDamage2 (playerNo
								, "Spine"
								, playerTorso.transform.position
								, Main.ch [playerNo].transform.forward, 50f, 30f);
							return;
						}
				    }
			    }
			}

			// While frozen, only LOD runs, and no more than once per timerFast period.
			if (freeze) {
				if (timerFast <= 0f) {
					timerFast = 1f;
					LOD ();
				}
				return;
			}
				
			// The camera distance and nearest character are refreshed once per timerFast period,
			// and look and LOD run only within 10 units of the camera.
			if (timerFast <= 0f) {
				distCamera = Vector3.Distance (cameraTransform.position, transform.position);
				timerFast = 1f;
				lookableNearestNo = GetNearest ();
				// If the nearest character's object has been destroyed, GetNearest is called once
				// more.
				if (lookableNearestNo >= 0 && Main.ch [lookableNearestNo] == null) {
				    lookableNearestNo = GetNearest ();
				}
				if (distCamera < 10f) {
					LookNearestCharacter (); 
					LOD ();
				}
			}

			// There is no movement once the goal is reached, during an attack or eat animation, or
			// at zero speed.
			if (isGoal) {
				return;
			}
			if (isAnime("ZomAttack")) {
				return;
			}
			if (isAnime("ZomEat")) {
				return;
			}

			if (speed == 0f) {
				return;
			}

			if (timerFast <= 0f && goalNo >= 0 && Main.chcc [goalNo].isJump == false 
				&& Vector3.Distance (transform.position, goal.transform.position) < 1.5f) {
				Quaternion q = Quaternion.LookRotation (
					              goal.transform.position - transform.position);
				q = Quaternion.Euler (0f, q.eulerAngles.y, 0.0f);
				transform.rotation = Quaternion.Lerp (transform.rotation, q, Time.deltaTime * 10f * Main.speed4);
				Vector3 v = (goal.transform.position - transform.position).normalized;
				Vector3 vv = transform.forward;
				vv.y = v.y;
				vv = vv.normalized;
				transform.position = transform.position + vv * Time.deltaTime * speed * Main.speed2 * Main.speed4;
				return;
			}

			// Every 1.5 seconds, if the goal object has moved 1 unit or more from goalPos, goalPos
			// takes its new position, goal is cleared and a path is recalculated.
			if (timer <= 0f) {
				timer = 1.5f;
				if (goal && Vector3.Distance (goal.transform.position, goalPos) >= 1f) {
					goalPos = goal.transform.position;
					goal = null;
					calcPath ();
				}
			}

			float ss = 0f;
			Vector3 cPos = transform.position;
			if (goalNo >= 0) {
				// Height gaps under 1.5 are ignored before measuring, so a goal 1.2 above and 0.3
				// across counts as reached (0.3 < 0.4), and the zombie snaps onto it.
				if (Mathf.Abs (cPos.y - goal.transform.position.y) < 1.5f) {
					cPos.y = goal.transform.position.y;
				}
				ss = Vector3.Distance (cPos, goal.transform.position);
				if (ss < 0.4f) {
					transform.position = goal.transform.position;
					isGoal = true;
					return;
				}
			} else {
				if (Mathf.Abs (cPos.y - goalPos.y) < 1.5f) {
					cPos.y = goalPos.y;
				}
				ss = Vector3.Distance (cPos, goalPos);
				if (ss < 0.4f) {
					transform.position = goalPos;
					isGoal = true;
					return;
				}
			}
			// An empty path marks isGoal2 and stops the walk animation.
			if (path.corners.Length == 0) {
				isGoal2 = true;
				if (anim && anim.enabled) {
					anim.SetFloat ("speed", 0);
				}
				return;
			}
			// index is clamped into the corner range, since the path can shrink after calcPath.
			if (index > path.corners.Length - 1) {
				index = path.corners.Length - 1;
			}
			if (index < 0) {
				index = 0;
			}

			cPos = transform.position;
			ss = 0f;
			if (Mathf.Abs (cPos.y - path.corners [index].y) < 1.5f) {
				cPos.y = path.corners [index].y;
			}
			ss = Vector3.Distance (cPos, path.corners [index]);
			// Within 0.2 of a corner the zombie snaps onto it and advances; at the last corner
			// isGoal2 is set instead.
			if (ss < 0.2f) {
				transform.position = path.corners [index];
				if (index < path.corners.Length - 1) {
					index++;
				} else {
					isGoal2 = true;
				}
				return;
			}

			// Crouched zombies crawl and others walk; Zombie stays true in both cases to block
			// other actions.
			if (isCrouch) {
				anim.SetBool ("Zombie", true); // to stop other action
				anim.SetBool ("ZomEat", false);
				anim.SetBool ("ZomWalk" , false);
				anim.SetBool ("ZomCrawl", true);
			}else{
				anim.SetBool ("Zombie", true); // to stop other action
				anim.SetBool ("ZomEat", false);
				anim.SetBool ("ZomWalk" , true);
				anim.SetBool ("ZomCrawl", false);
			}

			// Dance and Hug animations are cut straight to idle so the walk can take over.
			if (isAnime ("Dance")) {
				anim.CrossFade ("idle", 0.0f);
			}
			if (isAnime ("Dance2")) {
				anim.CrossFade ("idle", 0.0f);
			}
			if (isAnime ("Dance3")) {
				anim.CrossFade ("idle", 0.0f);
			}
			if (isAnime ("Dance4")) {
				anim.CrossFade ("idle", 0.0f);
			}
			if (isAnime ("Dance5")) {
				anim.CrossFade ("idle", 0.0f);
			}
			if (isAnime ("Hug")) {
				anim.CrossFade ("idle", 0.0f);
			}

			// The turn keeps only yaw and eases toward the next corner; the step follows the
			// current facing but takes its vertical part from the direction to the corner.
			Quaternion q2 = Quaternion.LookRotation (
				path.corners [index] - transform.position);
			q2 = Quaternion.Euler (0f, q2.eulerAngles.y, 0.0f);
			q2 = Quaternion.Lerp (transform.rotation, q2, Time.deltaTime * 10f * Main.speed4);
			Vector3 v2 = (path.corners [index] - transform.position).normalized;
			Vector3 vv2 = transform.forward;
			vv2.y = v2.y;
			vv2 = vv2.normalized;
			Vector3 pos;
			// With speed 2, speed2 and speed4 at 1 and deltaTime 0.02, the step is 0.04 units, or
			// 0.012 while crawling.
			if (isCrouch) {
				pos = transform.position + vv2 * Time.deltaTime * speed * Main.speed2* Main.speed4 * 0.3f;
			} else {
				pos = transform.position + vv2 * Time.deltaTime * speed * Main.speed2* Main.speed4;
			}
			transform.SetPositionAndRotation (pos, q2);

			// hungry rises at a tenth of the rate power falls, and both are clamped at the start
			// of the next call.
			power -= speed * Time.deltaTime;
			hungry += speed * Time.deltaTime * 0.1f;
		}
	}
}
