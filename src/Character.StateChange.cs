/*
 * Decides what a character does next whenever its behaviour state changes, as one coroutine on the
 * partial Character class. It checks rules in a fixed order: basement return, held tickets,
 * evening or weekend rules for types 0 to 5 (except 4), buying food, and then per-type branches.
 * Most rules set state and then either call newGoal or set newGoalTanomu before ending. The other
 * branches loop forever, each round choosing a goal, calling calcPath and polling the isGoal and
 * isGoal2 flags that are set elsewhere. Waits are divided by Main.speed4, so they shrink as that
 * value grows.
 */
using UnityEngine;
using System.Collections;

namespace Yandere {
    public partial class Character : MonoBehaviour {
		/// <summary>
		/// Returns at the first rule that matches, so the order of checks is the priority order:
		/// the basement case beats any ticket, and tickets beat the time-of-day rules.
		/// </summary>
		IEnumerator stateChange() {
			// 帰ってきたとき
			if (inBasement) {
				state = 47;
				newGoalTanomu = true;
				yield break;
			}
			// Hair tickets are checked before cloth tickets. These two ticket branches call
			// newGoal directly instead of setting newGoalTanomu.
			if (holdItem != null) {       // アイテムを持っているなら
				if (holdItem.name == "HairTicket" ||
					holdItem.name == "HairUndoTicket") {
					state = 54;
					newGoal();
					yield break;
				}
			}
			if (holdItem != null) {       // アイテムを持っているなら
				if (holdItem.name == "ClothTicket" ||
					holdItem.name == "ClothUndoTicket") {
					state = 55;		// 制服のチケットを持っている
					newGoal();
					yield break;
				}
			}
			// 月〜金で制服の時間なら
			if (main.day % 7 < 5 && main.datetime >= 64800f && type <= 5 && type != 4) {
				// di falls in 0..2999. Type 0 number 5 takes state 35 when di < 1500. Otherwise di
				// < 2000 gives 40, 2000..2499 gives 34 and 2500..2999 gives 52. For example, di =
				// 2300 yields 34.
				int di = Random.Range(0, 3000);
				if (type == 0 && no == 5 && di < 1500) {
					state = 35;
					newGoalTanomu = true;
					yield break;
				}
				if (di < 2000)
					state = 40;
				else {
                    // state still holds the previous value here, because it is overwritten only on
                    // the following line. Leaving state 40 therefore restores the school uniform
                    // first.
                    if (state == 40) {
						setSchoolUniform();
						showTalkText(Main.English ? "我换了制服" : "制服にチェンジ");
					}
					state = di < 2500 ? 34 : 52;
				}
				newGoalTanomu = true;
				yield break;
			}
			// 土日なら
			if (main.day % 7 == 5 || main.day % 7 == 6) {
				if (type <= 5 && type != 4) {
					int di = Random.Range(0, 3000);
                    if (type == 0) {
                        if ((no == 5 || no == 16 || no == 31) && di < 1500) {
                            state = 35;
                            newGoalTanomu = true;
                            yield break;
                        }
                    }
                    if (di < 2000)
						state = 40;
					else {
						if (state == 40) {
							setSchoolUniform();
							showTalkText(Main.English ? "我换了制服" : "制服にチェンジ");
						}
						state = di < 2500 ? 34 : 52;
					}
					newGoalTanomu = true;
					yield break;
				}
			}
			

			// Cleared before any branch that starts moving, so a crouch left from the previous
			// state does not carry into the new goal.
			stackPoint = 0;
			isCrouch = false;

            // 所持金があり腹が減っていて、10%の確率で買い食いする
            if (type != 45 && type != 47 && (money >= 150 && hungry > 20f && Random.Range(0,10000) < 1000)) {
				state = 34;
				newGoalTanomu = true;
				yield break;
			}
			// Type 44 always goes to state 54. Type 47 goes to 55 for number 68 and to 35
			// otherwise, whatever the time.
			if (type == 44) {
				state = 54;
				newGoalTanomu = true;
				yield break;
			}
			if (type == 47) {
				if (no == 68) {
					state = 55;
					newGoalTanomu = true;
					yield break;
				}
				state = 35;
				newGoalTanomu = true;
				yield break;
			}
			if (type == 45) {
				// Type 45 never leaves this loop by itself; it ends only when state becomes
				// nonzero during a walk. Each round picks points[23] with a 10% chance, points[20]
				// with 10% of the remaining 90% (9% overall), and otherwise getEscapePos(3).
				while (true) {
					goal = null;
					goalNo = -1;
					int rand5 = Random.Range( 0,1000);
					if (rand5 < 100) {  // 斧置き場
						goalPos = main.points[23].transform.position;
					} else if(Random.Range(0, 1000) < 100) {  // 白線
						goalPos = main.points[20].transform.position;
					} else {
						goalPos = getEscapePos(3);
					}
					// When main.caniOS() returns true, the points[20] destination is swapped for
					// an escape position.
					if (main.caniOS() && goalPos == main.points[20].transform.position) goalPos = getEscapePos(3);
					calcPath();
					isGoal = false;
					isGoal2 = false;

					while (!isGoal && !isGoal2) {
						// Checking state every frame lets another state change end this coroutine
						// instead of letting it keep walking.
						if (state != 0) yield break;
						yield return null;
					}
					// Only a real arrival (isGoal) earns the 5-10 second rest. At speed4 = 2 that
					// rest is 2.5-5 seconds.
					if (isGoal) yield return new WaitForSeconds(Random.Range(5.0f, 10.0f) / Main.speed4);
					yield return null;
				}
			}

			if (type == 41) {
				showTalkText("");
				goalNo = -1;
				goal = main.points[0];
				goalPos = goal.transform.position;
				calcPath();
				isGoal = false;
				isGoal2 = false;
				while (!isGoal) {
					yield return null;
				}
				// Snaps into the seat pose only when the goal it reached is named shop.
				if (goal.name == "shop") {
					transform.position = goal.transform.position;
					transform.rotation = goal.transform.rotation;
					anim.SetBool("SitDown", true);
					isSitdown = true;
				}
				yield break;
			}
			else if (type == 40) {
				// Whenever a walk ends with isGoal2, it waits 3-5 s and retries the same escape
				// position. A new position is picked only after a true arrival followed by a 5-15
				// s rest.
				while (true) {
					goal = null;
					goalNo = -1;
					goalPos = getEscapePos(10);

					bool arrived = false;
					while (!arrived) {
						calcPath();
						isGoal = false;
						isGoal2 = false;
						while (!isGoal && !isGoal2) {
							yield return null;
						}
						arrived = isGoal;
						if (!arrived) {				// isGoal2
							yield return new WaitForSeconds(Random.Range(3f, 5f) / Main.speed4);
						}
					}
					yield return new WaitForSeconds(Random.Range(5f, 15f) / Main.speed4);
				}
			} else if (type == 48 || type == 46) {
				// Types 48 and 46 go to state 41, and type 49 goes to state 42.
				state = 41;
				newGoalTanomu = true;
				yield break;
			} else if (type == 49) {
				state = 42;
				newGoalTanomu = true;
				yield break;
			} else {
				// All remaining types pause 1-4 s before their type-specific behaviour below.
				yield return new WaitForSeconds(Random.Range(1f, 4f) / Main.speed4);
			}
			// Marks the character as stopped, with a zero speed animation, before the next goal is
			// chosen.
			isGoal = true;
			if (anim) anim.SetFloat("speed", 0);
			// When isGoal2 is set, waits 10 s and picks a different free-time goal rather than
			// retrying. Sitting poses are cleared only when the new goal is not the nurse point.
			if (type == 4) {
				while (true) {
					getFreeTimeGoal();
					calcPath();
					if (goal && goal.name != "nurse") {
						anim.SetBool("SitDown", false);
						anim.SetBool("SitDown2", false);
					}
					isGoal = false;
					isGoal2 = false;
					while (!isGoal) {
						yield return null;
						if (isGoal2) {
							yield return new WaitForSeconds(10f / Main.speed4);
							getFreeTimeGoal();
							calcPath();
							isGoal = false;
							isGoal2 = false;
						}
					}
					if (goal && goal.name == "nurse") {
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool("SitDown", true);
						isSitdown = true;
					}
					// Only the 5-15 part is scaled: with speed4 = 5 the wait is 2 + 1..3, so 3-5
					// seconds.
					yield return new WaitForSeconds(2 + Random.Range (5.0f, 15.0f) / Main.speed4);
				}
			} else if (type >= 1 && type <= 5) {		// 教師はイスへ
				if (type == 2) goal = GameObject.Find("/School/shopChair");
				else if (type == 3) goal = GameObject.Find("/School/TeacherRoom/Chair (6)");
				else if (type == 4) goal = GameObject.Find("/WayPoint/nurse");
				else if (type == 5) goal = GameObject.Find("/School/TeacherRoom/Chair (7)");
				else {
					if (no == Main.TeacherStartNo) goal = GameObject.Find("/School/TeacherRoom/Chair");
					if (no == (Main.TeacherStartNo+1)) goal = GameObject.Find("/School/TeacherRoom/Chair (1)");
					if (no == (Main.TeacherStartNo+2)) goal = GameObject.Find("/School/TeacherRoom/Chair (2)");
					if (no == (Main.TeacherStartNo+3)) goal = GameObject.Find("/School/TeacherRoom/Chair (3)");
					if (no == (Main.TeacherStartNo+4)) goal = GameObject.Find("/School/TeacherRoom/Chair (4)");
					if (no == (Main.TeacherStartNo+5)) goal = GameObject.Find("/School/TeacherRoom/Chair (5)");
				}
				calcPath();
				anim.SetBool("SitDown", false);
				anim.SetBool("SitDown2", false);
				anim.SetBool("typing", false);
				isGoal = false;
				isGoal2 = false;
				while (!isGoal && !isGoal2) {
					yield return null;
				}
				// If the walk to the chair ends with isGoal2, the character falls back to its own
				// desk from getMyDesk.
				if (isGoal2) {
					goal = getMyDesk(no);
					calcPath();
					isGoal = false;
					isGoal2 = false;
					while (!isGoal && !isGoal2) {
						yield return null;
					}
				}
				// Snaps onto the goal only when its name contains Chair, so a fallback desk
				// without that name leaves the character standing.
				if (isGoal && goal && goal.name.IndexOf("Chair") >= 0) {
					transform.position = goal.transform.position;
					transform.rotation = goal.transform.rotation;
					anim.SetBool("SitDown", false);
					anim.SetBool("SitDown2", false);
					anim.SetBool("typing", true);
					isSitdown = true;
				}
				// Only types 1, 3 and 5 continue into the endless typing loop. Any other type ends
				// the coroutine at this point.
				if (type != 1 && type != 3 && type != 5) yield break;
				while (true) {
					yield return new WaitForSeconds(Random.Range(7f, 20f) / Main.speed4);		// typingをループ
					// Re-applies the seated pose on every round, in case it has been disturbed
					// since the last one.
					if (isGoal && goal && goal.name.IndexOf("Chair") >= 0) {
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool("SitDown", false);
						anim.SetBool("SitDown2", false);
						anim.SetBool("typing", true);
						isSitdown = true;
					}
					// rand2 is split into bands: 0-999 tries the best student, 1000-1999 the
					// worst, 2000-2999 a club cheer, and 3000 and above clear the bubble. If no
					// best student exists, rand2 < 1000 also falls to the worst.
					int rand2 = Random.Range(0, 10000);
					if (rand2 < 2000) {		// 20%の確率でテスト状況などをしゃべる
						// Because max starts at 5, only students with inteli above 5 can be named
						// best; min starts at 10000. Null, dead and non-type-0 entries are
						// skipped.
						float max_score_no = 5;
						float min_score_no = 10000;
						int max_di = -1;
						int min_di = -1;
						for (int i = 0; i < Main.ch.Count; i++) {
							if (Main.chcc[i] == null || Main.chcc[i].isDead) continue;
							if (Main.chcc[i].type != 0) continue;
							if (Main.chcc[i].inteli > max_score_no) {
								max_score_no = Main.chcc[i].inteli;
								max_di = i;
							}
							if (Main.chcc[i].inteli < min_score_no) {
								min_score_no = Main.chcc[i].inteli;
								min_di = i;
							}
						}
						if (rand2 < 1000 && max_di >= 0) {
							if (Main.English) showTalkText("最不受欢迎\n的学生是\n" + getName(max_di) + "");
							else showTalkText("一番学力優秀なのは\n" + getName(max_di) + "さんですね");
						} else if (min_di >= 0) {
							if (Main.English) showTalkText(getName(min_di) + " 的学习能力是最差劲的.");
							else showTalkText("一番学力が低いのは\n" + getName(min_di) + "さんですね");
						}
					} else if (rand2 < 3000) {	// 10%の確率で部活などを応援する
						// The index is drawn from the length of clubNameE but is also used for
						// clubNameJ.
						int di = Random.Range(0, clubNameE.Length);
						if (Main.English) showTalkText(clubNameE[di] + " 俱乐部\n正在竭尽全力");
						else showTalkText(clubNameJ[di] + "部\nがんばってますよ");
					} else {    // セリフを消す
						showTalkText("");
					}
				}
			}
			// Male type 0 students who are not in uniform use the locker numbered no + 1 (no 3
			// uses locker4). They stop 0.5 units along the locker's forward direction.
			if (type == 0 && sex == 0 && !isUniform(no)) {			// ユニフォームに着替える
				goal = null;
				GameObject manLocker = null;
				manLocker = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
				goalPos = manLocker.transform.position + manLocker.transform.forward * 0.5f;
				calcPath();
				anim.SetBool("SitDown", false);
				anim.SetBool("SitDown2", false);
				isGoal = false;
				isGoal2 = false;
				// Walking speed is set to 2 only in this male branch.
				speed = 2f;
				while (!isGoal) {
					yield return null;
				}
				LookAtNow(manLocker);
				GameObject manLocker2 = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
				// Opens the door by rotating it 90 degrees and offsetting it. The door is reset to
				// zero local position and identity rotation once changing is done.
				manLocker2.transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));
				manLocker2.transform.localPosition = new Vector3(0.015f,0,0.523f);
				// The extra second is unscaled, so the wait never drops below 1 s whatever speed4
				// is.
				yield return new WaitForSeconds(5f / Main.speed4 + 1);
				// Costume 4 is shown for one wait before setSchoolUniform runs.
				cosNo = 4;
				main.costumeEyeChange(no, cosNo, eyeColor, 0);
				showTalkText(Main.English ? "我换了浴巾" : "バスタオルにチェンジ");
				yield return new WaitForSeconds(5f / Main.speed4 + 1);
				setSchoolUniform();
				showTalkText(Main.English ? "我换了制服" : "制服にチェンジ");
				manLocker2.transform.localPosition = Vector3.zero;
				manLocker2.transform.localRotation = Quaternion.identity;
				manLocker = null;
				manLocker2 = null;
			} else if (type == 0 && sex == 1 && !isUniform(no)) {		// 制服に着替える
				goal = null;
				GameObject WomanLocker = null;
				// Six student numbers map to lockers 1 to 6, and every other student shares
				// locker7. The door lookup repeats this mapping, so the two chains must stay in
				// step.
				if (no == 2) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1);
				else if (no == 7) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2);
				else if (no == 14) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3);
				else if (no == 22) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4);
				else if (no == 30) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5);
				else if (no == 45) WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6);
				else WomanLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7);
				goalPos = WomanLocker.transform.position + WomanLocker.transform.forward * 0.5f;
				calcPath();
				anim.SetBool("SitDown", false);
				anim.SetBool("SitDown2", false);
				isGoal = false;
				isGoal2 = false;
				while (!isGoal) {
					yield return null;
				}
				LookAtNow(WomanLocker);
				GameObject womanLocker2 = null;
				if (no == 2) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1 + "/door");
				else if (no == 7) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2 + "/door");
				else if (no == 14) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3 + "/door");
				else if (no == 22) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4 + "/door");
				else if (no == 30) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5 + "/door");
				else if (no == 45) womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6 + "/door");
				else womanLocker2 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7 + "/door");
				womanLocker2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
				womanLocker2.transform.localPosition = new Vector3(0.015f, 0, 0.523f);

				yield return new WaitForSeconds(5f / Main.speed4 + 1);
				setSchoolUniform();
				showTalkText(Main.English ? "我换了制服" : "制服にチェンジ");
				womanLocker2.transform.localPosition = Vector3.zero;
				womanLocker2.transform.localRotation = Quaternion.identity;
				WomanLocker = null;
				womanLocker2 = null;
			}
			// Free-time loop. Each round either hands off to another state or picks a goal, walks
			// there and performs an action.
			while (true) {
                while (isCommunicate) {		// 通報しているとき emotion増加
                    // While communicating, emotion grows by the frame time, which is 1 per second.
                    emotion += Time.deltaTime;
                    yield return null;
                }
                // Checked at the start of every round. Club 103 always goes to state 38, any other
                // character has a 5% chance of 38, and clubs 100-102 otherwise go to 39.
                if (clubNo == 103) {
					state = 38;
					newGoalTanomu = true;
					yield break;
				} else if (Random.Range(0,10000) < 500) {	// 5%の確率で
                    state = 38;
					newGoalTanomu = true;
					yield break;
				}
				else if (clubNo >= 100 && clubNo <= 102) {	// 部員は部員としてふるまう
					state = 39;
					newGoalTanomu = true;
					yield break;
				}
                getFreeTimeGoal();
                calcPath();
                anim.SetBool("SitDown", false);
                anim.SetBool("SitDown2", false);
                isGoal = false;
                isGoal2 = false;
				float max_stop = 0;
				max_stop = Random.Range(5f,10f);	// 制止時間
				while (!isGoal) {
                    if (state != 0) yield break;
                    yield return null;
					max_stop -= Time.deltaTime;
					if (max_stop <= 0) max_stop = Random.Range(5f, 10f);
					// A walk that ends with isGoal2 waits 10 s and then retries with a freshly
					// chosen goal.
					if (isGoal2) {
						yield return new WaitForSeconds(10f / Main.speed4);
						getFreeTimeGoal();
						calcPath();
						isGoal = false;
						isGoal2 = false;
					}
                }
                if (goal && goal.name.IndexOf("Chair") >= 0) {
					// At its own desk, the character sits only if the chair's reserveNo is -1,
					// claiming it with its own no, then runs stateGetItemFromDesk. If the chair is
					// already reserved, nothing happens this round.
					if (goal == getMyDesk(no)) {
						lastSittingChair = goal.transform.root.GetComponent<chair>();
						if (lastSittingChair != null && lastSittingChair.reserveNo == -1) {
							lastSittingChair.reserveNo = no;
							transform.position = goal.transform.root.transform.position;
							transform.rotation = goal.transform.root.transform.rotation;
							anim.SetBool("SitDown", true);
							isSitdown = true;
							yield return new WaitForSeconds(Random.Range(3f, 6f) / Main.speed4);
							yield return stateGetItemFromDesk();
						}
					} else {
						// Other chairs are used without reservation: updateSeat is called, emotion
						// rises by 15, and the character stays for 20-50 s.
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool("SitDown", true);
						isSitdown = true;
						updateSeat();
						emotion += 15;
						float sit_stop = Random.Range(20f, 50f) / Main.speed4;
						if (Main.English) showTalkText("有意思");
						else showTalkText("楽しいね");
						while (sit_stop > 0) {
							yield return null;
							sit_stop -= Time.deltaTime;
						}
					}
					// When power is below 30, an extra 20 s rest follows any chair visit.
					if (power < 30f) {
						if (Main.English) showTalkText("我休息一下");
						else showTalkText("休憩");
						yield return new WaitForSeconds(20f / Main.speed4);
					}
                } else if (goal && goal.name.IndexOf("Toilet03") >= 0 && goal.transform.position == goalPos) {
                    emotion += 15;
                    transform.rotation = goal.transform.rotation;
                    // A random sideways shift of up to 0.1 units, followed by personalSpace,
                    // spreads out characters who share the same spot.
                    transform.position += Random.Range(-0.1f,0.1f) * transform.right;
                    personalSpace();
                    yield return new WaitForSeconds(Random.Range(10f, 30f) / Main.speed4);
                }	else if (goal && goal.name.IndexOf("Bench") >= 0) {			// ベンチ
					// Claims the first SeaChairs entry that matches the goal and whose owner value
					// is below 0. The break stops after one claim. If the bench is already owned,
					// the character does nothing this round.
					for (int i = 0; i < main2.SeaChairsOwn.Length; i++) {
						if (main2.SeaChairs[i] == goal && main2.SeaChairsOwn[i] < 0) {
							main2.SeaChairsOwn[i] = no;
							anim.SetFloat("speed", 0);
							anim.SetBool("Crouch", false);
							isCrouch = false;
							isSitdown = true;
							transform.position = goal.transform.position;
							transform.rotation = goal.transform.rotation;
							anim.SetBool("SitDown", true);
							float sit_stop = Random.Range(20f, 50f) / Main.speed4;
							while (sit_stop > 0) {
								yield return null;
								sit_stop -= Time.deltaTime;
							}
							break;
						}
					}
				} else {

                    // Default arrival: emotion rises by 10. A greeting needs a character goal
                    // (goalNo >= 0): Greet plays 30% of the time, Greet2 about 21% (30% of the
                    // remaining 70%), and nothing the other 49%.
                    emotion += 10;
                    transform.position += Random.Range(-0.1f, 0.1f) * transform.right;
                    personalSpace();
                    // 挨拶する
                    if (goalNo >= 0) {
                        personalSpace();
                        LookAtNow(goalNo);
                        if (Random.Range(0, 1000) < 300) {
                            anim.SetTrigger("Greet");
                        } else if (Random.Range(0, 1000) < 300) {
                            anim.SetTrigger("Greet2");
                        }
                    }
                    yield return new WaitForSeconds(Random.Range(2f, 5f) / Main.speed4);
                }
                // Yields one frame at the end of each round, so even a round where nothing matched
                // still lets the frame advance.
                yield return null;
			}
		}
	}
}
