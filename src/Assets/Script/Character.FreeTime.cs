/*
 * Runs a character's free-time behaviour as a coroutine. It first looks for conditions that hand
 * control to another state: it sets state to another number, flags newGoalTanomu or calls
 * newGoal(), and stops. Otherwise it branches on type. Some types wander forever, staff walk to a
 * chair, and students without a uniform change at a locker before entering a loop that picks and
 * visits free-time goals. After each calcPath the coroutine sets isGoal and isGoal2 to false and
 * yields frame by frame until one of them becomes true. Waits are divided by Main.speed4, so a
 * higher speed4 shortens them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// The checks below run in order, so an earlier match wins; for example a character in the
		/// basement goes to state 47 even when holding a ticket. The state numbers are used as they
		/// stand.
		/// </summary>
		IEnumerator stateNormal ()
		{
			if (this.inBasement) {
				this.state = 47;
				this.newGoalTanomu = true;
				yield break;
			}
			// Items are matched by name; with no item held, both ticket checks are skipped.
			if (this.holdItem != null && (this.holdItem.name == "HairTicket" || this.holdItem.name == "HairUndoTicket")) {
				this.state = 54;
				this.newGoal ();
				yield break;
			}
			if (this.holdItem != null && (this.holdItem.name == "ClothTicket" || this.holdItem.name == "ClothUndoTicket")) {
				this.state = 55;
				this.newGoal ();
				yield break;
			}
			// day % 7 gives the weekday; 5 and 6 count as holiday, so day 12 (12 % 7 = 5) is a
			// holiday.
			int weekDay = this.main.day % 7;
			bool holiday = weekDay == 5 || weekDay == 6;
			// Applies to types up to 5 except 4, on holidays or on weekdays once datetime reaches
			// 64800.
			if (this.type <= 5 && this.type != 4 && (holiday || (weekDay < 5 && this.main.datetime >= 64800f))) {
				// Random.Range with ints excludes the upper bound, so rnd is 0..2999. A club
				// member of type 0 goes to 35 when rnd is below 1500. Otherwise below 2000 gives
				// 40, 2000..2499 gives 34 and 2500..2999 gives 52; for example rnd 2300 leads to
				// state 34.
				int rnd = UnityEngine.Random.Range (0, 3000);
				// Number 5 always counts as a club member; numbers 16 and 31 count only on
				// holidays.
				bool clubMember = this.no == 5 || (holiday && (this.no == 16 || this.no == 31));
				if (this.type == 0 && clubMember && rnd < 1500) {
					this.state = 35;
					this.newGoalTanomu = true;
					yield break;
				}
				if (rnd < 2000) {
					this.state = 40;
				} else {
					// Leaving state 40 restores the school uniform before switching.
					if (this.state == 40) {
						this.setSchoolUniform ();
						if (Main.English) {
							this.showTalkText ("I changed to uniform");
						} else {
							this.showTalkText ("制服にチェンジ");
						}
					}
					this.state = rnd < 2500 ? 34 : 52;
				}
				this.newGoalTanomu = true;
				yield break;
			}
			// Clears the stack counter and crouch flag before the normal routines below.
			this.stackPoint = 0;
			this.isCrouch = false;
			// A 1000-in-10000 (10%) roll sends characters with at least 150 money and hungry above
			// 20 to state 34; types 45 and 47 are excluded.
			if (this.type != 45 && this.type != 47 && this.money >= 150 && this.hungry > 20f && UnityEngine.Random.Range (0, 10000) < 1000) {
				this.state = 34;
				this.newGoalTanomu = true;
				yield break;
			}
			if (this.type == 44) {
				this.state = 54;
				this.newGoalTanomu = true;
				yield break;
			}
			if (this.type == 47) {
				// For type 47, number 68 goes to state 55 and all others to 35.
				this.state = this.no == 68 ? 55 : 35;
				this.newGoalTanomu = true;
				yield break;
			}
			// Type 45 wanders forever. The first 10% roll picks point 23; otherwise a second 10%
			// roll picks point 20 (9% overall); otherwise it picks an escape position. It leaves
			// only when state stops being 0 during a walk.
			if (this.type == 45) {
				while (true) {
					this.goal = null;
					this.goalNo = -1;
					if (UnityEngine.Random.Range (0, 1000) < 100) {
						this.goalPos = this.main.points [23].transform.position;
					} else if (UnityEngine.Random.Range (0, 1000) < 100) {
						this.goalPos = this.main.points [20].transform.position;
					} else {
						this.goalPos = this.getEscapePos (3f);
					}
					// On caniOS, point 20 is swapped for an escape position.
					if (this.main.caniOS () && this.goalPos == this.main.points [20].transform.position) {
						this.goalPos = this.getEscapePos (3f);
					}
					this.calcPath ();
					this.isGoal = false;
					this.isGoal2 = false;
					while (!this.isGoal && !this.isGoal2) {
						// Acts as an if: any state change ends the coroutine.
						while (this.state != 0) {
							yield break;
						}
						yield return null;
					}
					// Pauses 5-10 seconds only on a real arrival; an isGoal2 result retries at
					// once with a new destination.
					if (this.isGoal) {
						yield return new WaitForSeconds (UnityEngine.Random.Range (5f, 10f) / Main.speed4);
					}
					yield return null;
				}
			}
			// Type 41 walks to points[0] and waits on isGoal alone. It sits only if that object is
			// named shop, then ends without changing state.
			if (this.type == 41) {
				this.showTalkText (string.Empty);
				this.goalNo = -1;
				this.goal = this.main.points [0];
				this.goalPos = this.goal.transform.position;
				this.calcPath ();
				this.isGoal = false;
				this.isGoal2 = false;
				while (!this.isGoal) {
					yield return null;
				}
				if (this.goal.name == "shop") {
					this.transform.position = this.goal.transform.position;
					this.transform.rotation = this.goal.transform.rotation;
					this.anim.SetBool ("SitDown", true);
					this.isSitdown = true;
				}
				yield break;
			}
			// Type 40 loops forever with no state check. If a walk ends with isGoal2, it retries
			// the same escape position after 3-5 seconds. After arriving it rests 5-15 seconds
			// before choosing a new position.
			if (this.type == 40) {
				while (true) {
					this.goal = null;
					this.goalNo = -1;
					this.goalPos = this.getEscapePos (10f);
					while (true) {
						this.calcPath ();
						this.isGoal = false;
						this.isGoal2 = false;
						while (!this.isGoal && !this.isGoal2) {
							yield return null;
						}
						if (this.isGoal) {
							break;
						}
						yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 5f) / Main.speed4);
					}
					yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 15f) / Main.speed4);
				}
			}
			// Types 48 and 46 go to state 41; type 49 goes to state 42.
			if (this.type == 48 || this.type == 46) {
				this.state = 41;
				this.newGoalTanomu = true;
				yield break;
			}
			if (this.type == 49) {
				this.state = 42;
				this.newGoalTanomu = true;
				yield break;
			}
			// After a 1-4 second pause, marks the character as arrived and stops the walk
			// animation before the type routines below.
			yield return new WaitForSeconds (UnityEngine.Random.Range (1f, 4f) / Main.speed4);
			this.isGoal = true;
			if (this.anim != null) {
				this.anim.SetFloat ("speed", 0f);
			}
			// Type 4 loops here forever and never reaches the staff branch. It stands up unless
			// the goal is the nurse spot. If isGoal2 appears while walking, it waits 10 seconds
			// and picks a new goal.
			if (this.type == 4) {
				while (true) {
					this.getFreeTimeGoal ();
					this.calcPath ();
					if (this.goal != null && this.goal.name != "nurse") {
						this.anim.SetBool ("SitDown", false);
						this.anim.SetBool ("SitDown2", false);
					}
					this.isGoal = false;
					this.isGoal2 = false;
					while (!this.isGoal) {
						yield return null;
						if (this.isGoal2) {
							yield return new WaitForSeconds (10f / Main.speed4);
							this.getFreeTimeGoal ();
							this.calcPath ();
							this.isGoal = false;
							this.isGoal2 = false;
						}
					}
					if (this.goal != null && this.goal.name == "nurse") {
						// 保健室
						this.transform.position = this.goal.transform.position;
						this.transform.rotation = this.goal.transform.rotation;
						this.anim.SetBool ("SitDown", true);
						this.isSitdown = true;
					}
					// しばし休憩
					yield return new WaitForSeconds(2f + UnityEngine.Random.Range(5f, 15f) / Main.speed4);
				}
			}
			// Type 2 uses the shop chair and types 3 and 5 use fixed staff chairs. Other types use
			// no - TeacherStartNo: 0 maps to "Chair" and 1..5 to "Chair (n)". Any other index
			// leaves goal as it was.
			if (this.type >= 1 && this.type <= 5) {
				if (this.type == 2) {
					this.goal = GameObject.Find ("/School/shopChair");
				} else if (this.type == 3) {
					this.goal = GameObject.Find ("/School/TeacherRoom/Chair (6)");
				} else if (this.type == 5) {
					this.goal = GameObject.Find ("/School/TeacherRoom/Chair (7)");
				} else {
					int teacherIndex = this.no - Main.TeacherStartNo;
					if (teacherIndex == 0) {
						this.goal = GameObject.Find ("/School/TeacherRoom/Chair");
					} else if (teacherIndex >= 1 && teacherIndex <= 5) {
						this.goal = GameObject.Find ("/School/TeacherRoom/Chair (" + teacherIndex + ")");
					}
				}
				this.calcPath ();
				this.anim.SetBool ("SitDown", false);
				this.anim.SetBool ("SitDown2", false);
				this.anim.SetBool ("typing", false);
				this.isGoal = false;
				this.isGoal2 = false;
				while (!this.isGoal && !this.isGoal2) {
					yield return null;
				}
				// If the chair walk ends with isGoal2, the character heads to its own desk
				// instead.
				if (this.isGoal2) {
					this.goal = this.getMyDesk (this.no);
					this.calcPath ();
					this.isGoal = false;
					this.isGoal2 = false;
					while (!this.isGoal && !this.isGoal2) {
						yield return null;
					}
				}
				// sitOnGoalChair does nothing unless isGoal is true and the goal is a chair, so a
				// failed fallback leaves the character standing.
				this.sitOnGoalChair ();
				// Only types 1, 3 and 5 go on to the chatting loop; type 2 ends here.
				if (this.type != 1 && this.type != 3 && this.type != 5) {
					yield break;
				}
				// Every 7-20 seconds the character re-seats. rnd below 1000 names the best student
				// and 1000..1999 the lowest. 2000..2999 praises a club, and anything else clears
				// the text.
				while (true) {
					yield return new WaitForSeconds(UnityEngine.Random.Range(7f, 20f) / Main.speed4);
					this.sitOnGoalChair ();
					int rnd = UnityEngine.Random.Range (0, 10000);
					if (rnd<2000) {
						// Only living, non-null type 0 entries count. Because the maximum starts
						// at 5, no student with inteli at or below 5 can be named best; the
						// minimum starts at 10000.
						float maxinteli = 5f;
						float mininteli = 10000f;
						int maxInteliNo = -1;
						int mixInteliNo = -1;
						for (int k = 0; k < Main.ch.Count; k++) {
							if (null == Main.chcc [k])
								continue;
							if (Main.chcc [k].isDead)
								continue;
							if (Main.chcc [k].type != 0)
								continue;
							if (Main.chcc [k].inteli > maxinteli) {
								maxinteli = Main.chcc [k].inteli;
								maxInteliNo = k;
							}
							if (Main.chcc [k].inteli < mininteli) {
								mininteli = Main.chcc [k].inteli;
								mixInteliNo = k;
							}
						}
						// If rnd is below 1000 but no one beat 5, control falls to the
						// lowest-student message.
						if (rnd<1000 && maxInteliNo>=0) {
							if (Main.English) {
								this.showTalkText ("The most excllent\n student is\n" + this.getName (maxInteliNo));
							} else {
								this.showTalkText ("一番学力優秀なのは\n" + this.getName (maxInteliNo) + "さんですね");
							}

						} else {
							if (mixInteliNo >= 0) {
								if (Main.English) {
									this.showTalkText (this.getName (mixInteliNo)+" is\nthe lowest\n academic ability.");
								} else {
									this.showTalkText ("一番学力が低いのは\n" + this.getName (mixInteliNo) + "さんですね");
								}
							}
						}
					} else if (rnd<3000) {
						// The same index reads clubNameJ, so that array must be at least as long
						// as clubNameE.
						int countB = UnityEngine.Random.Range(0,this.clubNameE.Length);
						if (Main.English) {
							this.showTalkText (this.clubNameE[countB] + " club is\ndoing his best");
						} else {
							this.showTalkText (this.clubNameJ [countB] + "部\nがんばってますよ");
						}
						
					} else {
						this.showTalkText (string.Empty);
					}
				}
			}
			// Female students out of uniform walk at speed 2 to a point 0.5 units in front of
			// locker no+1. They open its door, change to the towel costume 4 and then to the
			// uniform, and close the door by resetting its local transform.
			if (this.type == 0 && this.sex == 0 && !this.isUniform (this.no)) {
				// ロッカー開ける
				this.goal = null;
				GameObject lockerGO = GameObject.Find ("/SCHOOL_ALL/lockers/locker" + (this.no + 1));
				this.goalPos = lockerGO.transform.position + lockerGO.transform.forward * 0.5f;
				this.calcPath ();
				this.anim.SetBool ("SitDown", false);
				this.anim.SetBool ("SitDown2", false);
				this.isGoal = false;
				this.isGoal2 = false;
				this.speed = 2f;
				while (!this.isGoal) {
					yield return null;
				}
				this.LookAtNow (lockerGO);
				GameObject doorGO = GameObject.Find ("/SCHOOL_ALL/lockers/locker" + (this.no + 1) + "/door");
				doorGO.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));
				doorGO.transform.localPosition = new Vector3(0.015f, 0f, 0.523f);
				// ロッカー開けて着がえ中なう
				yield return new WaitForSeconds(5f / Main.speed4 + 1);//　着替えてる時間
				this.cosNo = 4;
				this.main.costumeEyeChange (this.no, this.cosNo, this.eyeColor, 0);
				if (Main.English) {
					this.showTalkText ("I changed to bath towel");
				} else {
					this.showTalkText ("バスタオルにチェンジ");
				}
				yield return new WaitForSeconds(5f / Main.speed4 + 1);
				this.setSchoolUniform ();
				if (Main.English) {
					this.showTalkText ("I changed to uniform");
				} else {
					this.showTalkText ("制服にチェンジ");
				}
				doorGO.transform.localPosition = Vector3.zero;
				doorGO.transform.localRotation = Quaternion.identity;
			}
			// Male students map their number to a men's locker: 2→1, 7→2, 14→3, 22→4, 30→5, 45→6,
			// and any other number to 7. They skip the towel step and keep their current speed.
			if (this.type == 0 && this.sex == 1 && !this.isUniform (this.no)) {
				// ロッカー開ける
				this.goal = null;
				GameObject lockerGO = null;
				if (this.no == 2) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 1);
				} else if (this.no == 7) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 2);
				} else if (this.no == 14) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 3);
				} else if (this.no == 22) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 4);
				} else if (this.no == 30) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 5);
				} else if (this.no == 45) {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 6);
				} else {
					lockerGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 7);
				}
				this.goalPos = lockerGO.transform.position + lockerGO.transform.forward * 0.5f;
				this.calcPath ();
				this.anim.SetBool ("SitDown", false);
				this.anim.SetBool ("SitDown2", false);
				this.isGoal = false;
				this.isGoal2 = false;
				while (!this.isGoal) {
					yield return null;
				}
				this.LookAtNow (lockerGO);
				GameObject doorGO = null;
				if (this.no == 2) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 1 + "/door");
				} else if (this.no == 7) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 2 + "/door");
				} else if (this.no == 14) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 3 + "/door");
				} else if (this.no == 22) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 4 + "/door");
				} else if (this.no == 30) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 5 + "/door");
				} else if (this.no == 45) {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 6 + "/door");
				} else {
					doorGO = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + 7 + "/door");
				}
				doorGO.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
				doorGO.transform.localPosition = new Vector3(0.015f, 0f, 0.523f);
				// ロッカー開けて着がえ中なう
				yield return new WaitForSeconds(5f / Main.speed4 + 1);//　着替えてる時間
				this.setSchoolUniform ();
				if (Main.English) {
					this.showTalkText ("I changed to uniform");
				} else {
					this.showTalkText ("制服にチェンジ");
				}
				doorGO.transform.localPosition = Vector3.zero;
				doorGO.transform.localRotation = Quaternion.identity;
			}
			// While communicating, emotion grows by the frame time. Club 103 always leaves for
			// state 38, and others have a 5% chance to do so. Clubs 100-102 leave for state 39, so
			// they never pick a free-time goal.
			while (true) {
				while (this.isCommunicate) {
					this.emotion += Time.deltaTime;
					yield return null;
				}
				if (this.clubNo == 103) {
					this.state = 38;
					this.newGoalTanomu = true;
					yield break;
				}
				if (UnityEngine.Random.Range (0, 10000) < 500) {
					this.state = 38;
					this.newGoalTanomu = true;
					yield break;
				}
				if (this.clubNo >= 100 && this.clubNo <= 102) {
					this.state = 39;
					this.newGoalTanomu = true;
					yield break;
				}
				this.getFreeTimeGoal ();
				this.calcPath ();
				this.anim.SetBool ("SitDown", false);
				this.anim.SetBool ("SitDown2", false);
				this.isGoal = false;
				this.isGoal2 = false;
				float escapeTime = UnityEngine.Random.Range (5f, 10f);
				while (!this.isGoal) {
					// Acts as an if: any state change ends the coroutine mid-walk.
					while (this.state != 0) {
						yield break;
					}
					yield return null;
					escapeTime -= Time.deltaTime;
					if (escapeTime <= 0f) {
						escapeTime = UnityEngine.Random.Range (5f, 10f);
					}
					// An isGoal2 result costs a 10 second wait and a freshly chosen goal.
					if (this.isGoal2) {
						yield return new WaitForSeconds (10f / Main.speed4);
						this.getFreeTimeGoal ();
						this.calcPath ();
						this.isGoal = false;
						this.isGoal2 = false;
					}
				}
				// At its own desk chair, the character sits only if the chair's root has reserveNo
				// -1. It then claims the chair and, after 3-6 seconds, runs stateGetItemFromDesk
				// as a nested coroutine. At another chair it sits for 20-50 scaled seconds,
				// counted down frame by frame.
				if (this.goal != null && this.goal.name.IndexOf ("Chair") >= 0) {
					if (this.goal == this.getMyDesk (this.no)) {
						// 自分の机の椅子
						this.lastSittingChair = this.goal.transform.root.GetComponent<chair> ();	// この椅子は新しく座った椅子
						if (this.lastSittingChair != null && this.lastSittingChair.reserveNo == -1) {
							this.lastSittingChair.reserveNo = this.no;
							this.transform.position = this.goal.transform.root.transform.position;
							this.transform.rotation = this.goal.transform.root.transform.rotation;
							this.anim.SetBool ("SitDown", true);
							this.isSitdown = true;
							yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 6f) / Main.speed4);
							yield return this.stateGetItemFromDesk ();
						}
					} else {
						// 他の人の机の椅子
						this.transform.position = this.goal.transform.position;
						this.transform.rotation = this.goal.transform.rotation;
						this.anim.SetBool ("SitDown", true);
						this.isSitdown = true;
						this.updateSeat ();
						this.emotion += 15;
						float remaining = UnityEngine.Random.Range (20f, 50f) / Main.speed4;
						if (Main.English) {
							this.showTalkText ("It's fun");
						} else {
							this.showTalkText ("楽しいね");
						}
						while (remaining > 0) {
							yield return null;
							remaining -= Time.deltaTime;
						}
					}
					// With power below 30, any chair visit ends with an extra 20 second rest.
					if (this.power < 30f) {
						if (Main.English) {
							this.showTalkText ("I take a break");
						} else {
							this.showTalkText ("休憩");
						}
						yield return new WaitForSeconds(20f / Main.speed4);
					}
				} else if (this.goal != null && (this.goal.name.IndexOf ("Toilet03") >= 0) && this.goal.transform.position == this.goalPos) {
					// The toilet branch applies only when goalPos equals the goal's own position
					// exactly.
					this.emotion += 15;
					this.transform.rotation = this.goal.transform.rotation;
					this.transform.position += UnityEngine.Random.Range(-0.1f, 0.1f) * this.transform.right;
					this.personalSpace ();
					yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 30f) / Main.speed4);
				} else if (this.goal != null && this.goal.name.IndexOf ("Bench") >= 0) {
					// Claims the first unowned SeaChairsOwn slot whose SeaChairs entry is the goal
					// by writing this.no into it, then sits 20-50 seconds. If no free slot
					// matches, nothing happens and a new goal is picked.
					for (int i = 0; i < this.main2.SeaChairsOwn.Length; i++) {
						if (this.main2.SeaChairs [i] == this.goal && this.main2.SeaChairsOwn [i] < 0) {
							this.main2.SeaChairsOwn [i] = this.no;
							this.anim.SetFloat ("speed", 0.0f);
							this.anim.SetBool ("Crouch", false);
							this.isCrouch = false;
							this.isSitdown = true;
							this.transform.position = this.goal.transform.position;
							this.transform.rotation = this.goal.transform.rotation;
							this.anim.SetBool ("SitDown", true);
							float remaining = UnityEngine.Random.Range (20f, 50f) / Main.speed4;
							while (remaining > 0) {
								yield return null;
								remaining -= Time.deltaTime;
							}
							break;
						}
					}
				} else {
					// A plain goal gives 10 emotion and a sideways jitter of up to 0.1. When the
					// goal is a character, it faces them and plays Greet on a 30% roll; otherwise
					// Greet2 has a 30% chance, 21% overall.
					this.emotion += 10;
					this.transform.position += UnityEngine.Random.Range(-0.1f, 0.1f) * this.transform.right;
					this.personalSpace ();
					if (this.goalNo >= 0) {
						this.personalSpace ();
						this.LookAtNow (this.goalNo);

						if (UnityEngine.Random.Range(0, 1000) < 300) {
							this.anim.SetTrigger ("Greet");
						} else if (UnityEngine.Random.Range(0, 1000) < 300) {
							this.anim.SetTrigger ("Greet2");
						}
					}
					yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 5f) / Main.speed4);
				}
				yield return null;
			}
		}
		/// <summary>
		/// Snaps the character onto an arrived-at chair goal and switches from sitting animations
		/// to typing; the staff branch calls it after each wait.
		/// </summary>
		void sitOnGoalChair ()
		{
			if (this.isGoal && this.goal != null && this.goal.name.IndexOf ("Chair") >= 0) {
				this.transform.position = this.goal.transform.position;
				this.transform.rotation = this.goal.transform.rotation;
				this.anim.SetBool ("SitDown", false);
				this.anim.SetBool ("SitDown2", false);
				this.anim.SetBool ("typing", true);
				this.isSitdown = true;
			}
		}
	}
}
