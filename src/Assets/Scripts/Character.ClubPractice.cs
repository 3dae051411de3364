/*
 * Club coroutines for a character. Each one sets a target, calls calcPath, then checks isGoal and
 * isGoal2 every frame until the walk ends, and keeps looping on random choices while state still
 * holds the value it set. goTanomu claims a seat in the shared Main.FreeSeats table and types
 * there. goKarate plays random attack triggers or wanders. goBaske chases ball3 and passes it
 * among characters whose clubNo or taikuNo is 5. taidanTanomu takes the bag back, opens a shoe
 * locker door and sets shoes to 1, then sets state 12 and newGoalTanomu.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Yandere {
	public partial class Character : MonoBehaviour {
		/// <summary>
		/// Walks to the game waypoint, then repeats until state changes: it sits on a claimed seat
		/// and types, or gives the seat up and wanders within 4 units of the arrival point.
		/// </summary>
		IEnumerator goTanomu() {
			speed = UnityEngine.Random.Range (1.4f, 1.6f);
			stackPoint = 0;
			if (Main.English) {
				showTalkText ("我要加入\n游戏俱乐部");
			}
			else {
				showTalkText ("ゲーム研究会へ行きます");
			}
			state = 23;
			goal = null;
			goalPos = GameObject.Find ("/WayPoint/game").transform.position;
			goalNo = -1;
			calcPath ();
			isGoal = isGoal2 = false;
			anim.SetBool ("SitDown", false);
			anim.SetBool ("SitDown2", false);
			// The walk here ends only on isGoal, so a wait that ends on isGoal2 alone does not
			// leave this loop.
			while (!isGoal) {
				yield return null;
			}
			dropBag ();
			bool ok = false;
			Vector3 pos = goalPos;
			// The state set above is captured on arrival. Once anything changes state, the loop
			// stops at its next check, after any wait still running.
			int state2 = state;
			while (state == state2) {
				// Random.Range(0, 10000) < 3000 is a 30% chance each pass to stand up, free any
				// seat held and pick a new spot near the arrival point.
				if (UnityEngine.Random.Range (0, 10000) < 3000) {
					anim.SetBool ("SitDown", false);
					anim.SetBool ("SitDown2", false);
					// Frees every FreeSeats slot holding this character's no, and the matching
					// sittingSeat slot, so no stale claim blocks others.
					for (int i = 0; i < Main.FreeSeats.Length; i++) {
						if (Main.FreeSeats [i] == no) {
							Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
						}
					}
					ok = false;
					goal = null;
					goalPos = getEscapePos (pos, 4f);
				}
				else {
					if (!ok) {
						goal = null;
						// Seats are tried in the fixed order 10, 31, 32, 33, 34, 35, 36. The first
						// one holding -1 is claimed by writing no before walking there, so other
						// characters see it as taken.
						if (Main.FreeSeats [10] == -1) {
							goal = Main.freeSeat [10];
							Main.FreeSeats [10] = no;
						}
						else if (Main.FreeSeats [31] == -1) {
							goal = Main.freeSeat [31];
							Main.FreeSeats [31] = no;
						}
						else if (Main.FreeSeats [32] == -1) {
							goal = Main.freeSeat [32];
							Main.FreeSeats [32] = no;
						}
						else if (Main.FreeSeats [33] == -1) {
							goal = Main.freeSeat [33];
							Main.FreeSeats [33] = no;
						}
						else if (Main.FreeSeats [34] == -1) {
							goal = Main.freeSeat [34];
							Main.FreeSeats [34] = no;
						}
						else if (Main.FreeSeats [35] == -1) {
							goal = Main.freeSeat [35];
							Main.FreeSeats [35] = no;
						}
						else if (Main.FreeSeats [36] == -1) {
							goal = Main.freeSeat [36];
							Main.FreeSeats [36] = no;
						}
						else {
							anim.SetBool ("SitDown", false);
							anim.SetBool ("SitDown2", false);
							for (int i = 0; i < Main.FreeSeats.Length; i++) {
								if (Main.FreeSeats [i] == no) {
									Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
								}
							}
							ok = false;
							goal = null;
							goalPos = getEscapePos (pos, 4f);
						}
					}
				}
				if (ok) {
					showTalkText (string.Empty);
					// Each wait is divided by Main.speed4. For example, 8 s with speed4 = 2
					// becomes 4 s.
					yield return new WaitForSeconds (UnityEngine.Random.Range (6f, 10f) / Main.speed4);
				}
				else {
					calcPath ();
					isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) {
						yield return null;
					}
					// isGoal2 counts as not arriving: the character calls personalSpace and
					// pauses, and ok stays false.
					if (isGoal2) {
						personalSpace ();
						yield return new WaitForSeconds (UnityEngine.Random.Range (2f, 3f) / Main.speed4);
					}
					else if (goal && goal.name.IndexOf ("Chair") >= 0) {
						ok = true;
						if (Main.English) {
							showTalkText ("我很有趣.");
						}
						else {
							showTalkText ("楽しい");
						}
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool ("typing", true);
						yield return new WaitForSeconds (UnityEngine.Random.Range (20f, 50f) / Main.speed4);
					}
					else {
						personalSpace ();
						showTalkText (string.Empty);
						yield return new WaitForSeconds (UnityEngine.Random.Range (6f, 10f) / Main.speed4);
					}
				}
			}
		}

		/// <summary>
		/// Walks to the karate waypoint, then picks a random action on each pass until state no
		/// longer matches the captured value.
		/// </summary>
		IEnumerator goKarate() {
			speed = UnityEngine.Random.Range (1.4f, 1.6f);
			stackPoint = 0;
			if (taikuNo != 0) {
				if (Main.English) {
					showTalkText ("我要去上\n空手道课");
				}
				else {
					showTalkText ("空手の授業へ行きます");
				}
			}
			else {
				if (Main.English) {
					showTalkText ("我要加入\n空手道俱乐部");
				}
				else {
					showTalkText ("空手部へ行きます");
				}
			}
			state = 25;
			goal = null;
			goalPos = GameObject.Find ("/WayPoint/karate").transform.position;
			goalNo = -1;
			calcPath ();
			isGoal2 = isGoal = false;
			anim.SetBool ("SitDown", false);
			anim.SetBool ("SitDown2", false);
			while (!isGoal) {
				yield return null;
			}
			showTalkText (string.Empty);
			Vector3 pos = goalPos;
			int state2 = state;
			while (true) {
				anim.SetBool ("SitDown", false);
				if (state != state2) {
					yield break;
				}
				// Ranges from 0 to 10000: 0–1000 is about 10% (Nage plus a line of speech), and
				// each of the next three 1500-value bands is 15% (Punch, Kick2, Kick). The
				// remaining ~45% walks to a spot within 2 units of the arrival point.
				int num = UnityEngine.Random.Range (0, 10000);
				if (num <= 1000) {
					anim.SetTrigger ("Nage");
					playSound (main.se27);
					if (Main.English) {
						showTalkText ("天呐!");
					}
					else {
						showTalkText ("せいや");
					}
				}
				else if (num <= 2500) {
					anim.SetTrigger ("Punch");
					playSound (main.se27);
				}
				else if (num <= 4000) {
					anim.SetTrigger ("Kick2");
					playSound (main.se27);
				}
				else if (num <= 5500) {
					anim.SetTrigger ("Kick");
					playSound (main.se27);
				}
				else {
					showTalkText (string.Empty);
					goalPos = getEscapePos (pos, 2f);
					calcPath ();
					isGoal2 = isGoal = false;
					while (!isGoal && !isGoal2) {
						yield return null;
					}
					personalSpace ();
					// After an isGoal2 stop, continue skips the shared wait below, so only one
					// wait runs.
					if (isGoal2) {
						yield return new WaitForSeconds (UnityEngine.Random.Range (6f, 10f) / Main.speed4);
						continue;
					}
				}
				yield return new WaitForSeconds (UnityEngine.Random.Range (6f, 10f) / Main.speed4);
			}
		}

		/// <summary>
		/// Walks to the basketball waypoint, then loops: chase ball3 when this character is nearest
		/// to it, otherwise roam, and pass the ball when close enough.
		/// </summary>
		IEnumerator goBaske() {
			speed = UnityEngine.Random.Range (2.4f, 2.6f);
			stackPoint = 0;
			if (taikuNo != 0) {
				if (Main.English) {
					showTalkText ("我要去上\n篮球课");
				}
				else {
					showTalkText ("バスケの授業に行きます");
				}
			}
			else {
				if (Main.English) {
					showTalkText ("我要去参加\n篮球俱乐部");
				}
				else {
					showTalkText ("バスケ部へ行きます");
				}
			}
			state = 29;
			goal = null;
			goalPos = GameObject.Find ("/WayPoint/baske").transform.position;
			goalNo = -1;
			calcPath ();
			isGoal2 = isGoal = false;
			anim.SetBool ("SitDown", false);
			anim.SetBool ("SitDown2", false);
			while (!isGoal) {
				yield return null;
			}
			int num = 0;
			// num counts the other live, present, unfrozen characters. When taikuNo is nonzero it
			// counts those with taikuNo 5, otherwise those with clubNo 5. It sets the range for
			// choosing a random pass target later.
			for (int i = 0; i < Main.ch.Count; i++) {
				if (i != no && !(Main.ch [i] == null) && !Main.chcc [i].isDead && !Main.chcc [i].isExit && !Main.chcc [i].freeze) {
					if (taikuNo != 0 && Main.chcc [i].taikuNo == 5) {
						num++;
					}
					if (taikuNo == 0 && Main.chcc [i].clubNo == 5) {
						num++;
					}
				}
			}
			goalBias = Vector3.zero;
			bool passNo = false;
			// 目標位置・移動目標位置
			Vector3 pos = goalPos;
			int state2 = state;
			while (state == state2) {
				int num2 = -1;
				float num3 = 9999f;
				float num4 = Vector3.Distance (ball3.transform.position, transform.position);
				Vector3 position;
				// Beyond 3 units, the nearest eligible character to the ball is found, which can
				// be this one. Within 3 units this character is taken as nearest at once.
				if (num4 > 3f) {
					for (int j = 0; j < Main.ch.Count; j++) {
						if (!(Main.ch [j] == null) && !Main.chcc [j].isDead && !Main.chcc [j].isExit && !Main.chcc [j].freeze) {
							if (Main.chcc [j].clubNo == 5 || Main.chcc [j].taikuNo == 5) {
								num4 = Vector3.Distance (ball3.transform.position, Main.ch [j].transform.position);
								if (num4 < num3) {
									num3 = num4;
									num2 = j;
								}
							}
						}
					}
				}
				else {
					num2 = no;
				}
				// passNo blocks chasing straight after this character passes. The roam branch
				// clears it, so chasing can resume on the pass after.
				if (num2 == no && !passNo) {
					goal = ball3;
					goalPos = ball3.transform.position;
					if (Main.English) {
						showTalkText ("我会\n紧跟着球.");
					}
					else {
						showTalkText ("ボールを追う");
					}
					speed = 3f;
				}
				else {
					passNo = false;
					goal = null;
					goalPos = getEscapePos (pos, 4f);
					speed = 1.5f;
				}
				calcPath ();
				isGoal2 = isGoal = false;
				// Only isGoal ends this wait.
				while (!isGoal) {
					yield return null;
				}
				position = transform.position;
				// The ball's height is copied into the position, so the 0.8 check measures
				// horizontal distance only.
				position.y = ball3.transform.position.y;
				num4 = Vector3.Distance (ball3.transform.position, position);
				if (num4 < 0.8f && !passNo) {
					// Any character other than no 2 has a 30% chance to pass to character 2 and
					// set passNo. Otherwise it passes to a random eligible teammate.
					if (no != 2 && UnityEngine.Random.Range (0, 1000) < 300) {
						LookAtNow (2);
						isCrouch = false;
						anim.SetTrigger ("Kick");
						Invoke ("kick2", 0.4f);
						if (Main.English) {
							showTalkText ("把球\n 传给" + getName (2));
						}
						else {
							showTalkText (getName (2) + "にボールをパス");
						}
						passNo = true;
						yield return new WaitForSeconds (1.5f);
					}
					else {
						// num5 counts down over eligible characters. For example, with num = 3 and
						// num5 = 1, the first match is skipped and the second one gets the pass.
						// When no character matches, no pass is made and the loop goes on.
						int num5 = UnityEngine.Random.Range (0, num);
						for (int k = 0; k < Main.ch.Count; k++) {
							if (k != no && !(Main.ch [k] == null) && !Main.chcc [k].isDead && !Main.chcc [k].isExit && !Main.chcc [k].freeze && (Main.chcc [k].clubNo == 5 || Main.chcc [k].taikuNo == 5)) {
								if (num5 <= 0) {
									LookAtNow (k);
									isCrouch = false;
									anim.SetTrigger ("Kick");
									Invoke ("kick2", 0.4f);
									if (Main.English) {
										showTalkText ("把球\n传给 " + getLname (k));
									}
									else {
										showTalkText (getLname (k) + "にボールをパス");
									}
									yield return new WaitForSeconds (1.5f);
									break;
								}
								num5--;
							}
						}
					}
				}
				else {
					yield return new WaitForSeconds (UnityEngine.Random.Range (1.5f, 3) / Main.speed4);
				}
			}
		}

		/// <summary>
		/// Before heading to the state 12 destination, the character gets its bag back, changes
		/// shoes at a locker door, and finishes by setting state 12 and newGoalTanomu.
		/// </summary>
		IEnumerator taidanTanomu() {
			if (type == 0) {
				if (myBag == null && no != playerNo) {
					if (Main.English) {
						showTalkText ("我的包\n丢了!");
					}
					else {
						showTalkText ("カバンが無い！");
					}
				}
				// If character 2 holds this bag in either slot, that slot is cleared first, so the
				// bag is not held by two characters when it is equipped here.
				if (holdItem2 == null && myBag != null && no != playerNo) {
					if (Main.chcc [2].holdItem == myBag) {
						Main.chcc [2].holdItem = null;
						Main.chcc [2].isItemHave = -1;
					}
					if (Main.chcc [2].holdItem2 == myBag) {
						Main.chcc [2].holdItem2 = null;
						Main.chcc [2].isItemHave2 = -1;
					}
					itemEquipTorso (myBag);
					isItemHave2 = 14;
					holdItem2 = myBag;
				}
			}
			// When type is 40 or more, every locker step is skipped and state is reset to 0.
			if (type >= 40) {
				newGoalTanomu = true;
				state = 0;
				yield break;
			}
			if (shoes == 0) {
				GameObject shoesLocker = null;
				// Door numbers cycle from 1 to 8 with no. For example, no = 13 gives 13 % 8 + 1 =
				// 6.
				int shoesLockerDoorNo = no % 8 + 1;
				if (shoesLockerDoorNo > 8) {
					shoesLockerDoorNo = 8;
				}
				goal = null;
				goalNo = -1;
				// Type 2 goes straight to shopChair and exits with shoes still 0, so this branch
				// runs again on the next call.
				if (type == 2) {
					goalPos = GameObject.Find ("/School/shopChair").transform.position;
					state = 12;
					newGoalTanomu = true;
					yield break;
				}
				else if (type >= 1 && type <= 5) {
					shoesLocker = GameObject.Find ("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (8)/door" + shoesLockerDoorNo);
					goalPos = shoesLocker.transform.position + shoesLocker.transform.forward * 0.5f;
					goalPos.y = 0;
				}
				else {
					shoesLocker = GameObject.Find ("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (" + (getMyClassNo (no) - 1) + ")/door" + shoesLockerDoorNo);
					goalPos = shoesLocker.transform.position + shoesLocker.transform.forward * 0.5f;
					goalPos.y = 0;
				}
				if (shoesLocker == null) {
					Debug.Log ("#" + no + "ob is null");
				}
				bool arrived;
				// Retries the path after a 1 s pause until the walk ends with isGoal, so isGoal2
				// stops never count as arriving.
				do {
					calcPath ();
					anim.SetBool ("SitDown", false);
					anim.SetBool ("SitDown2", false);
					isGoal2 = isGoal = false;
					while (!isGoal && !isGoal2) {
						yield return null;
					}
					arrived = isGoal;
					if (!arrived) {
						yield return new WaitForSeconds (1);
					}
				} while (!arrived);
				personalSpace ();
				if (type == 0) {
					LookAtNow (shoesLocker);
					// The door is swung open by rotating it -90° and placing it at an offset that
					// depends on its number. After the wait, it is reset to zero position and
					// identity rotation.
					shoesLocker.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
					if (shoesLockerDoorNo == 1 || shoesLockerDoorNo == 5 || shoesLockerDoorNo == 1 || shoesLockerDoorNo == 5) {
						shoesLocker.transform.localPosition = new Vector3 (0.5f, 0, -0.1f);
					}
					if (shoesLockerDoorNo == 2 || shoesLockerDoorNo == 6 || shoesLockerDoorNo == 2 || shoesLockerDoorNo == 6) {
						shoesLocker.transform.localPosition = new Vector3 (0.203f, 0, 0.196f);
					}
					if (shoesLockerDoorNo == 3 || shoesLockerDoorNo == 7 || shoesLockerDoorNo == 3 || shoesLockerDoorNo == 7) {
						shoesLocker.transform.localPosition = new Vector3 (-0.13f, 0, 0.48f);
					}
					if (shoesLockerDoorNo == 4 || shoesLockerDoorNo == 8 || shoesLockerDoorNo == 4 || shoesLockerDoorNo == 8) {
						shoesLocker.transform.localPosition = new Vector3 (-0.414f, 0, 0.8f);
					}
					yield return new WaitForSeconds (10 / Main.speed4 + 0.5f);
					shoesLocker.transform.localPosition = Vector3.zero;
					shoesLocker.transform.localRotation = Quaternion.identity;
					if (Main.English) {
						showTalkText ("我换了 \n鞋");
					}
					else {
						showTalkText ("上履きにチェンジ");
					}
					shoes = 1;
				}
				// Same door motion as the type 0 branch. Only one of the two branches can run for
				// a given type.
				if (type >= 1 && type <= 5) {
					LookAtNow (shoesLocker);
					shoesLocker.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
					if (shoesLockerDoorNo == 1 || shoesLockerDoorNo == 5) {
						shoesLocker.transform.localPosition = new Vector3 (0.5f, 0, -0.1f);
					}
					if (shoesLockerDoorNo == 2 || shoesLockerDoorNo == 6) {
						shoesLocker.transform.localPosition = new Vector3 (0.203f, 0, 0.196f);
					}
					if (shoesLockerDoorNo == 3 || shoesLockerDoorNo == 7) {
						shoesLocker.transform.localPosition = new Vector3 (-0.13f, 0, 0.47f);
					}
					if (shoesLockerDoorNo == 4 || shoesLockerDoorNo == 8) {
						shoesLocker.transform.localPosition = new Vector3 (-0.414f, 0, 0.8f);
					}
					yield return new WaitForSeconds (10 / Main.speed4 + 0.5f);
					shoesLocker.transform.localPosition = Vector3.zero;
					shoesLocker.transform.localRotation = Quaternion.identity;
					if (Main.English) {
						showTalkText ("我换了 \n鞋");
					}
					else {
						showTalkText ("上履きにチェンジ");
					}
					shoes = 1;
				}
				shoesLocker = null;
			}
			// Reached with shoes already set. Setting state 12 with newGoalTanomu hands the
			// character to the next goal.
			state = 12;
			newGoalTanomu = true;
		}
	}
}
