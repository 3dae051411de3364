/*
 * Two coroutines of the partial Character class walk a character to a locker, move its door, and
 * change shoes or outfit. They then hand control back through state and newGoalTanomu. imasugu
 * covers the shoe locker: it may first recover the character's bag from chcc[2], then walks to a
 * door picked from no, holds the door open for a speed-scaled time, resets it, and sets shoes to
 * 1. TairikuMaeUwabaki checks whether cosNo already suits the lesson (taikuNo), or the club
 * (clubNo) when taikuNo is 0; if it does, it jumps straight to the matching state, and otherwise
 * it walks to a changing locker, drops the bag, changes clothes and picks the follow-up state.
 * Both navigate by setting goalPos, calling calcPath and polling isGoal and isGoal2, which are set
 * outside these methods, so they only progress when run with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Yandere
{
	public partial class Character : MonoBehaviour {

		/// <summary>
		/// Coroutine for the shoe change. Each branch ends by raising newGoalTanomu: with state 0
		/// for type 40 and above, and with state 12 otherwise.
		/// </summary>
		private IEnumerator imasugu(){
			if (type >= 40) {
				newGoalTanomu = true;
				state = 0;
			} else {
				// Only type 0 characters other than the player character (playerNo) deal with the
				// bag here.
				if (type == 0) {
					if (myBag == null && no != playerNo) {
						if (Main.English) {
							showTalkText ("我的包\\n不见了！");
						} else {
							showTalkText ("カバンが無い！");
						}
					}
					// When slot 2 is free, the bag is taken back from whichever hand slot of
					// chcc[2] holds it, and that slot is cleared with -1. The bag is then equipped
					// on the torso and recorded as holdItem2.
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

				if (shoes == 0) {
					GameObject ob = null;
					// Door index from the character number: no 13 gives 13 % 8 + 1 = 6. For
					// non-negative no the result is 1 to 8, so the clamp below only bounds the
					// top.
					int num = (no % 8) + 1;
					if (num > 8) num = 8;
					// Clears any earlier object target before goalPos is set below.
					goal = null;
					goalNo = -1;


					// Type 2 skips the locker and only sets goalPos to the shop chair with state
					// 12; no shoe change happens for it here.
					if (type == 2) {
						goalPos = GameObject.Find ("/School/shopChair").transform.position;
						state = 12;
						newGoalTanomu = true;
					} else {
						// Types 1, 3, 4 and 5 share shoesLocker (8). Other types use their class
						// locker, so getMyClassNo returning 3 gives shoesLocker (2). The stand
						// point is half a unit in front of the door, flattened to y = 0.
						if (type == 1 || type == 3 || type == 4 || type == 5) {
							ob = GameObject.Find ("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (8)/door" + num);
							goalPos = ob.transform.position + ob.transform.forward * 0.5f;
							goalPos.y = 0;
						} else {
							ob = GameObject.Find ("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (" + (getMyClassNo (no) - 1) + ")/door" + num);
							goalPos = ob.transform.position + ob.transform.forward * 0.5f;
							goalPos.y = 0;
						}
						if (ob == null) {
							Debug.Log ("#" + no + "ob is null");
						}
						// Walk loop: isGoal and isGoal2 are reset, then polled each frame until
						// one is set elsewhere. Reaching isGoal2 without isGoal waits one second
						// and recomputes the path, so the loop ends only on isGoal.
						do {
							calcPath ();
							anim.SetBool ("SitDown", false);
							anim.SetBool ("SitDown2", false);
							isGoal = isGoal2 = false;
							while (!isGoal && !isGoal2) {
								yield return null;
							}
							if (!isGoal) {
								yield return new WaitForSeconds (1.0f);
							}
						} while (!isGoal);

						personalSpace ();
						if (type == 0) {
							// Opens the door by turning it -90 degrees about Y and shifting it;
							// doors n and n + 4 share an offset. The pose is held for 10 /
							// Main.speed4 + 0.5 seconds (5.5 s when speed4 is 2) and then reset to
							// zero, so the door ends closed.
							LookAtNow (ob);
							ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
							if (num == 1 || num == 5) {
								ob.transform.localPosition = new Vector3 (0.5f, 0, -0.1f);
							}
							if (num == 2 || num == 6) {
								ob.transform.localPosition = new Vector3 (0.203f, 0, 0.196f);
							}
							if (num == 3 || num == 7) {
								ob.transform.localPosition = new Vector3 (-0.13f, 0, 0.48f);
							}
							if (num == 4 || num == 8) {
								ob.transform.localPosition = new Vector3 (-0.414f, 0, 0.8f);
							}
							yield return new WaitForSeconds (10.0f / Main.speed4 + 0.5f);
							ob.transform.localPosition = Vector3.zero;
							ob.transform.localRotation = Quaternion.identity;
							if (Main.English) {
								showTalkText ("I changed \nmy shoes");
							} else {
								showTalkText ("上履きにチェンジ");
							}
							// shoes = 1 marks the change as done, so a later call takes the shoes
							// != 0 branch and goes straight to state 12.
							shoes = 1;
						}
						// Same door movement for types 1 to 5, with a slightly different z offset
						// for doors 3 and 7.
						if (type == 1 || type == 2 || type == 3 || type == 4 || type == 5) {
							LookAtNow (ob);
							ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
							if (num == 1 || num == 5) {
								ob.transform.localPosition = new Vector3 (0.5f, 0, -0.1f);
							}
							if (num == 2 || num == 6) {
								ob.transform.localPosition = new Vector3 (0.203f, 0, 0.196f);
							}
							if (num == 3 || num == 7) {
								ob.transform.localPosition = new Vector3 (-0.13f, 0, 0.47f);
							}
							if (num == 4 || num == 8) {
								ob.transform.localPosition = new Vector3 (-0.414f, 0, 0.8f);
							}
							yield return new WaitForSeconds (10.0f / Main.speed4 + 0.5f);
							ob.transform.localPosition = Vector3.zero;
							ob.transform.localRotation = Quaternion.identity;
							if (Main.English) {
								showTalkText ("I changed \nmy shoes");
							} else {
								showTalkText ("上履きにチェンジ");
							}
							shoes = 1;
						}
						state = 12;
						newGoalTanomu = true;
					}
				} else {
					// Shoes already changed: no walk, just move on to state 12.
					state = 12;
					newGoalTanomu = true;
				}

			}
		}

		/// <summary>
		/// Coroutine run before a lesson or club activity. Only type 0 characters change here; any
		/// positive type sets state 0 and returns at once. taikuNo takes priority, and clubNo is
		/// used only when taikuNo is 0.
		/// </summary>
		private IEnumerator TairikuMaeUwabaki(){
			if (type > 0) {
				newGoalTanomu = true;
				state = 0;
			} else {
				// Early exit table: if the character already wears what the activity needs, state
				// is set to that activity's state and the coroutine ends without visiting a
				// locker. With sex 1 the expected cosNo is 2 for activities 1, 4, 5 and 9, and 1
				// for activity 2. With sex 0 it is 5 for 1, 5 and 9, 3 for 2, and 11 for 4.
				// Activities 3, 6, 7, 8 and 10 need isUniform(no) instead.
				if (taikuNo != 0) {
					if (sex == 1) {
						if (taikuNo == 1 && cosNo == 2) {
							state = 9;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 2 && cosNo == 1) {
							state = 10;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 3 && isUniform (no)) {
							state = 23;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 4 && cosNo == 2) {
							state = 25;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 5 && cosNo == 2) {
							state = 29;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 6 && isUniform (no)) {
							state = 46;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 7 && isUniform (no)) {
							state = 43;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 8 && isUniform (no)) {
							state = 45;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 9 && cosNo == 2) {
							state = 44;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 10 && isUniform (no)) {
							state = 53;
							newGoalTanomu = true;
							yield break;
						}
					} else {
						if (taikuNo == 1 && cosNo == 5) {
							state = 9;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 2 && cosNo == 3) {
							state = 10;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 3 && isUniform (no)) {
							state = 23;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 4 && cosNo == 11) {
							state = 25;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 5 && cosNo == 5) {
							state = 29;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 6 && isUniform (no)) {
							state = 46;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 7 && isUniform (no)) {
							state = 43;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 8 && isUniform (no)) {
							state = 45;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 9 && cosNo == 5) {
							state = 44;
							newGoalTanomu = true;
							yield break;
						} else if (taikuNo == 10 && isUniform (no)) {
							state = 53;
							newGoalTanomu = true;
							yield break;
						}
					}
				} else {
					// Same table keyed by clubNo, with no entry for 10.
					if (sex == 1) {
						if (clubNo == 1 && cosNo == 2) {
							state = 9;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 2 && cosNo == 1) {
							state = 10;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 3 && isUniform (no)) {
							state = 23;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 4 && cosNo == 2) {
							state = 25;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 5 && cosNo == 2) {
							state = 29;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 6 && isUniform (no)) {
							state = 46;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 7 && isUniform (no)) {
							state = 43;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 8 && isUniform (no)) {
							state = 45;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 9 && cosNo == 2) {
							state = 44;
							newGoalTanomu = true;
							yield break;
						}
					} else {
						if (clubNo == 1 && cosNo == 5) {
							state = 9;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 2 && cosNo == 3) {
							state = 10;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 3 && isUniform (no)) {
							state = 23;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 4 && cosNo == 11) {
							state = 25;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 5 && cosNo == 5) {
							state = 29;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 6 && isUniform (no)) {
							state = 46;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 7 && isUniform (no)) {
							state = 43;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 8 && isUniform (no)) {
							state = 45;
							newGoalTanomu = true;
							yield break;
						} else if (clubNo == 9 && cosNo == 5) {
							state = 44;
							newGoalTanomu = true;
							yield break;
						}
					}
				}

				// The activity number indexes clubNameE or clubNameJ directly, so those arrays
				// need an entry for every taikuNo and clubNo in use.
				if (taikuNo != 0) {
					if (Main.English) {
						showTalkText (clubNameE [taikuNo] + " class\nI'll go to my locker");
					} else {
						showTalkText (clubNameJ [taikuNo] + "の授業です\nロッカーに行きます");
					}
				} else {
					if (Main.English) {
						showTalkText (clubNameE [clubNo] + " club \nI'll go to my locker");
					} else {
						showTalkText (clubNameJ [clubNo] + "部です\nロッカーに行きます");
					}
				}

				goal = null;

				GameObject ob;

				// sex 0 uses locker(no + 1), so no 4 goes to locker5. Otherwise six character
				// numbers (2, 7, 14, 22, 30, 45) map to Menslockers 1 to 6, and every other number
				// shares locker 7.
				if (sex == 0) {
					ob = GameObject.Find ("/SCHOOL_ALL/lockers/locker" + (no + 1));
				} else {
					if (no == 2) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (1));
					} else if (no == 7) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (2));
					} else if (no == 14) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (3));
					} else if (no == 22) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (4));
					} else if (no == 30) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (5));
					} else if (no == 45) {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (6));
					} else {
						ob = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (7));
					}
				}

				// Same walk-and-retry loop as the shoe change, except the retry wait is 5 /
				// Main.speed4 + 1 seconds and goalPos is recomputed on each pass without
				// flattening y.
				do {
					goal = null;
					goalNo = -1;
					goalPos = ob.transform.position + ob.transform.forward * 0.5f;
					calcPath ();
					anim.SetBool ("SitDown", false);
					anim.SetBool ("SitDown2", false);
					isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) {
						yield return null;
					}
					if (!isGoal) {
						yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);
					}
				} while (!isGoal);
				LookAtNow (ob);
				// The bag is dropped after facing the locker and before the door opens.
				dropBag ();
				// ob2 starts as the door under lockers and is replaced by the Menslockers door for
				// sex 1, following the same choice made for ob.
				GameObject ob2 = GameObject.Find ("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
				if (sex == 1) {
					if (no == 2) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (1) + "/door");
					} else if (no == 7) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (2) + "/door");
					} else if (no == 14) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (3) + "/door");
					} else if (no == 22) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (4) + "/door");
					} else if (no == 30) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (5) + "/door");
					} else if (no == 45) {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (6) + "/door");
					} else {
						ob2 = GameObject.Find ("/SCHOOL_ALL/Menslockers/locker" + (7) + "/door");
					}
				}

				// The door is opened to 90 degrees and held for 5 / Main.speed4 + 1 seconds (6 s
				// when speed4 is 1) before any costume change.
				ob2.transform.localRotation = Quaternion.Euler (new Vector3 (0, 90, 0));
				ob2.transform.localPosition = new Vector3 (0.015f, 0, 0.523f);
				yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

				// Costume blocks follow. Each is a separate if, so the last matching block decides
				// cosNo and state. With sex 1, swimming (activity 2) switches straight to cosNo 1
				// with no towel step.
				if ((taikuNo == 2 || (taikuNo == 0 && clubNo == 2)) && sex == 1) {
					cosNo = 1;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to swimsuit");
					} else {
						showTalkText ("水着にチェンジ");
					}
					state = 10;
				}

				// With sex 1, activities 1, 4, 5 and 9 switch to cosNo 2 through costumeEyeChange,
				// and state is then chosen per activity.
				if (sex == 1) {
					if (taikuNo == 1 || taikuNo == 4 || taikuNo == 5 || taikuNo == 9) {
						cosNo = 2;
						main.costumeEyeChange (no, cosNo, eyeColor, 0);
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("体操着にチェンジ");
						}
						if (taikuNo == 1) {
							state = 9;
						}
						if (taikuNo == 4) {
							state = 25;
						}
						if (taikuNo == 5) {
							state = 29;
						}
						if (taikuNo == 9) {
							state = 44;
						}
					}
				}
				if (sex == 1 && taikuNo == 0) {
					if (clubNo == 1 || clubNo == 4 || clubNo == 5 || clubNo == 9) {
						cosNo = 2;
						main.costumeEyeChange (no, cosNo, eyeColor, 0);
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("体操着にチェンジ");
						}
						if (clubNo == 1) {
							state = 9;
						}
						if (clubNo == 4) {
							state = 25;
						}
						if (clubNo == 5) {
							state = 29;
						}
						if (clubNo == 9) {
							state = 44;
						}
					}
				}

				// Activities 3, 6, 7 and 8 restore the school uniform through setSchoolUniform
				// instead of setting cosNo directly.
				if (sex == 1) {
					if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8) {
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("制服にチェンジ");
						}
						setSchoolUniform ();
						if (taikuNo == 3) {
							state = 23;
						}
						if (taikuNo == 6) {
							state = 46;
						}
						if (taikuNo == 7) {
							state = 43;
						}
						if (taikuNo == 8) {
							state = 45;
						}
					}
				}
				if (sex == 1 && taikuNo == 0) {
					if (clubNo == 3 || clubNo == 6 || clubNo == 7 || clubNo == 8) {
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("制服にチェンジ");
						}
						setSchoolUniform ();
						if (clubNo == 3) {
							state = 23;
						}
						if (clubNo == 6) {
							state = 46;
						}
						if (clubNo == 7) {
							state = 43;
						}
						if (clubNo == 8) {
							state = 45;
						}
					}
				}
				if (sex == 1) {
					if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8) {
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("制服にチェンジ");
						}
						setSchoolUniform ();
						if (taikuNo == 3) {
							state = 23;
						}
						if (taikuNo == 6) {
							state = 46;
						}
						if (taikuNo == 7) {
							state = 43;
						}
						if (taikuNo == 8) {
							state = 45;
						}
					}
				}

				// With sex 0, a change takes two steps: cosNo 4 first, then a wait of 5 /
				// Main.speed4 + 1 seconds, then the final outfit (cosNo 5 here) and the activity's
				// state.
				if (taikuNo == 1 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 9;
				}

				if (taikuNo == 5 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 29;
				}

				if (taikuNo == 9 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 44;
				}


				// The club versions of the two-step change apply only when taikuNo is 0, so a
				// lesson takes precedence over the club.
				if (clubNo == 1 && taikuNo == 0 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 9;
				}

				if (clubNo == 5 && taikuNo == 0 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 29;
				}
				if (clubNo == 9 && taikuNo == 0 && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 5;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to the gym suit");
					} else {
						showTalkText ("体操着にチェンジ");
					}
					state = 44;
				}

				// Activity 2 ends in cosNo 3 and state 10, and activity 4 below ends in cosNo 11
				// and state 25, each after the cosNo 4 step.
				if ((taikuNo == 2 || (taikuNo == 0 && clubNo == 2)) && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);
					cosNo = 3;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to swimsuit");
					} else {
						showTalkText ("水着にチェンジ");
					}
					state = 10;
				}
				if ((taikuNo == 4 || (taikuNo == 0 && clubNo == 4)) && sex == 0) {
					cosNo = 4;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to bath towel");
					} else {
						showTalkText ("バスタオルにチェンジ");
					}
					yield return new WaitForSeconds (5.0f / Main.speed4 + 1.0f);

					cosNo = 11;
					main.costumeEyeChange (no, cosNo, eyeColor, 0);
					if (Main.English) {
						showTalkText ("I changed to karate suit");
					} else {
						showTalkText ("空手着にチェンジ");
					}
					state = 25;
				}

				// Uniform activities for sex 0 use setSchoolUniform with no intermediate step and
				// no extra wait.
				if (sex == 0) {
					if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8) {
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("制服にチェンジ");
						}

						setSchoolUniform ();
						if (taikuNo == 3) {
							state = 23;
						}
						if (taikuNo == 6) {
							state = 46;
						}
						if (taikuNo == 7) {
							state = 43;
						}
						if (taikuNo == 8) {
							state = 45;
						}
					}
				}
				if (sex == 0 && taikuNo == 0) {
					if (clubNo == 3 || clubNo == 6 || clubNo == 7 || clubNo == 8) {
						if (Main.English) {
							showTalkText ("I changed to jersey");
						} else {
							showTalkText ("制服にチェンジ");
						}
						setSchoolUniform ();
						if (clubNo == 3) {
							state = 23;
						}
						if (clubNo == 6) {
							state = 46;
						}
						if (clubNo == 7) {
							state = 43;
						}
						if (clubNo == 8) {
							state = 45;
						}
					}
				}

				// The door closes only after every change and its waits have finished;
				// newGoalTanomu is then raised with state already set.
				ob2.transform.localPosition = Vector3.zero;
				ob2.transform.localRotation = Quaternion.identity;
				newGoalTanomu = true;
			}
		}
	}
}
