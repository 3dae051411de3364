/*
 * Nested coroutine state machines for Character run scripted scenes: a school physical exam, a
 * wetting accident, three heart-injection scenes aimed at another character, classroom cleaning
 * and a captive who wanders and bathes. Each one is a hand-written IEnumerator. MoveNext reads the
 * step field, sets it to -1 and then dispatches. Helper methods set current and write the next
 * step, but only while disposing is false, so returning false or calling Dispose ends the routine.
 * The routines drive the owner by setting goal or goalPos, calling calcPath and then polling
 * isGoal and isGoal2 each frame. The exam routines also coordinate through the static Main fields
 * mesure1, mesure2, nurseNo and chcc, which act as shared station slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		private sealed partial class PhysicalMeasureRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			/// <summary>
			/// locker and lockerDoor are found by scene path using owner.no + 1, so owner 0 uses
			/// locker1. heightCm and weightKg are derived from owner.height. step is the resume
			/// point, and -1 means finished. disposing stops helpers from writing a new step after
			/// Dispose.
			/// </summary>
			internal GameObject locker, lockerDoor; internal float heightCm, weightKg; internal Character owner; internal object current; internal bool disposing; internal int step;
			[DebuggerHidden]
			public void Dispose()
			{
				// Setting step to -1 makes any later MoveNext fall to the default case and return
				// false. The disposing flag keeps helpers that run afterwards from writing a live
				// step back.
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				// Clearing step before the dispatch means any branch that returns false without
				// setting step leaves the routine finished.
				this.step = -1;
				switch (num)
				{
				case 0u:
					// Characters with sex 1 or type above 5 skip the exam. Setting state 0 and
					// newGoalTanomu hands control back to normal goal selection.
					if (this.owner.sex == 1 || this.owner.type > 5)
					{
						this.owner.newGoalTanomu = true;
						this.owner.state = 0;
						return false;
					}
					// Type 0 walks to its locker, and type 4 goes to the nurse object and runs the
					// measuring post. Any other type ends at the final return false with its state
					// left unchanged.
					if (this.owner.type == 0)
					{
						this.owner.speed = UnityEngine.Random.Range(1f, 2.5f);
						if (Main.English)
						{
							this.owner.showTalkText("Phyical Mesurement\nI'll go to my locker");
						}
						else
						{
							this.owner.showTalkText("身体測定だから\nロッカーに行きます");
						}
						this.locker = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.owner.no + 1).ToString());
						return this.walkToLocker();
					}
					if (this.owner.type == 4)
					{
						// The value -2 keeps both stations closed while the type-4 character walks
						// over. queueHeight and queueWeight only claim a slot whose value is -1,
						// and waitNurseArrival opens both.
						Main.mesure1 = -2;
						Main.mesure2 = -2;
						this.owner.goal = null;
						this.owner.goalPos = this.owner.nurse.transform.position;
						this.owner.calcPath();
						// Both arrival flags are reset after calcPath so that the next poll sees
						// only the new trip.
						this.owner.isGoal = (this.owner.isGoal2 = false);
						this.owner.speed = 2.5f;
						return this.waitNurseArrival();
					}
					return false;
				// Cases 1 to 3 are resume points set by checkLockerArrival and openLocker during
				// the outbound locker trip.
				case 1u:
					return this.checkLockerArrival();
				case 2u:
					return this.walkToLocker();
				case 3u:
					return this.changeToBathTowel(4);
				case 4u:
					// cosNo 5 is applied through costumeEyeChange with the current eyeColor. The
					// door is then put back to its closed local pose before the owner heads to the
					// nurse4 waiting point.
					this.owner.cosNo = 5;
					this.owner.main.costumeEyeChange(this.owner.no, this.owner.cosNo, this.owner.eyeColor, 0);
					if (Main.English)
					{
						this.owner.showTalkText("I changed to the gym suit");
					}
					else
					{
						this.owner.showTalkText("体操着にチェンジ");
					}
					this.lockerDoor.transform.localRotation = Quaternion.identity;
					this.lockerDoor.transform.localPosition = Vector3.zero;
					this.owner.goal = null;
					this.owner.goalPos = this.owner.nurse4.transform.position;
					this.owner.calcPath();
					this.owner.isGoal = (this.owner.isGoal2 = false);
					return this.waitMeasureArrival();
				// Cases 5 and 6 keep polling arrival at the waiting point and at the height
				// station until isGoal is set.
				case 5u:
					return this.waitMeasureArrival();
				case 6u:
					return this.waitHeightArrival();
				case 7u:
					// Height scales linearly from a base of 158. For example, height 1.1 gives 158
					// + 0.1 × 158 = 173.8, shown as 173.8cm, and height 1.0 gives exactly 158.0.
					this.heightCm = 158f + (this.owner.height - 1f) * 158f;
					if (Main.English)
					{
						Main.chcc[Main.nurseNo].showTalkText("your height is\n" + this.heightCm.ToString("0.0") + "cm");
					}
					else
					{
						Main.chcc[Main.nurseNo].showTalkText("身長" + this.heightCm.ToString("0.0") + "cm");
					}
					// The wait scales down as Main.speed4 rises: at speed4 2 it is 2/2 + 1 = 2
					// seconds. The routine then resumes at step 8 to queue for the weight station.
					this.current = new WaitForSeconds(2f / Main.speed4 + 1f);
					if (!this.disposing)
					{
						this.step = 8;
					}
					return true;
				case 8u:
				// Step 15 is queueWeight's own retry, so both paths re-check the weight slot.
				case 15u:
					return this.queueWeight();
				case 9u:
					return this.waitWeightArrival();
				case 10u:
					// Weight uses the same scale as height with a base of 53. For example, height
					// 1.02 gives 53 + 0.02 × 53 = 54.06.
					this.weightKg = 53f + (this.owner.height - 1f) * 53f;
					if (Main.English)
					{
						Main.chcc[Main.nurseNo].showTalkText("Your weight is\n" + this.weightKg.ToString("0.0") + "kg");
					}
					else
					{
						Main.chcc[Main.nurseNo].showTalkText("体重" + this.weightKg.ToString("0.0") + "kg");
					}
					// Because weight is 53 × height, the check passes once height reaches about
					// 1.019. A height of 1.02 gives 54.06, which triggers it, while 1.0 gives
					// 53.0, which does not.
					if (this.weightKg >= 54f)
					{
						if (Main.English)
						{
							this.owner.showTalkText("I’m \nfreaking out.");
						}
						else
						{
							this.owner.showTalkText("やばい");
						}
						this.owner.anim.SetTrigger("Sad");
						for (int i = 0; i < Main.ch.Count; i++)
						{
							// Each type-0 character that exists in Main.ch and is at its goal
							// reacts with a roll below 5000 out of 0 to 9999, which is about a 50%
							// chance.
							if (Main.ch[i] && Main.chcc[i].isGoal && Main.chcc[i].type == 0 && UnityEngine.Random.Range(0, 10000) < 5000)
							{
								if (Main.English)
								{
									Main.chcc[i].showTalkText("You’re \nfreaking out.");
								}
								else
								{
									Main.chcc[i].showTalkText("やばい");
								}
							}
						}
					}
					this.current = new WaitForSeconds(2f / Main.speed4 + 1f);
					if (!this.disposing)
					{
						this.step = 11;
					}
					return true;
				case 11u:
					if (Main.English)
					{
						Main.chcc[Main.nurseNo].showTalkText("Next!");
					}
					else
					{
						Main.chcc[Main.nurseNo].showTalkText("次");
					}
					// Both stations are freed only here. mesure1 stays claimed through the whole
					// weight step, so a second character cannot start its height measurement until
					// the first finishes weighing.
					Main.mesure1 = -1;
					Main.mesure2 = -1;
					this.owner.showTalkText(string.Empty);
					this.owner.goal = null;
					this.locker = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.owner.no + 1).ToString());
					// The return goal is half a unit in front of the locker, the same spot that
					// walkToLocker uses.
					this.owner.goalPos = this.locker.transform.position + this.locker.transform.forward * 0.5f;
					this.owner.calcPath();
					// The sit flags are cleared so the owner walks back instead of staying in a
					// seated pose.
					this.owner.anim.SetBool("SitDown", false);
					this.owner.anim.SetBool("SitDown2", false);
					this.owner.isGoal = (this.owner.isGoal2 = false);
					this.owner.speed = 2f;
					return this.waitLockerReturn();
				case 12u:
					return this.waitLockerReturn();
				case 13u:
					// The return trip goes through the bath towel costume again, with step 14 as
					// the follow-up, before the uniform is restored.
					return this.changeToBathTowel(14);
				case 14u:
					this.owner.setSchoolUniform();
					if (Main.English)
					{
						this.owner.showTalkText("I changed to uniform");
					}
					else
					{
						this.owner.showTalkText("制服にチェンジ");
					}
					this.lockerDoor.transform.localPosition = Vector3.zero;
					this.lockerDoor.transform.localRotation = Quaternion.identity;
					// Once the door is closed and the owner is back in uniform, control returns to
					// normal goal selection.
					this.owner.state = 0;
					this.owner.newGoalTanomu = true;
					return false;
				case 16u:
					// Step 16 is the polling retry from queueHeight, and steps 17 and 18 keep the
					// type-4 path running.
					return this.queueHeight();
				case 17u:
					return this.waitNurseArrival();
				case 18u:
					return this.watchMeasurement();
				default:
					return false;
				}
			}

			/// <summary>
			/// goalNo is reset to -1 and goal to null, so calcPath routes to goalPos. Both arrival
			/// flags are cleared before the first check.
			/// </summary>
			private bool walkToLocker()
			{
				this.owner.goal = null;
				this.owner.goalNo = -1;
				this.owner.goalPos = this.locker.transform.position + this.locker.transform.forward * 0.5f;
				this.owner.calcPath();
				this.owner.isGoal = (this.owner.isGoal2 = false);
				return this.checkLockerArrival();
			}

			/// <summary>
			/// There are three outcomes here. With neither flag set, the routine polls again next
			/// frame at step 1. With only isGoal2 set, it waits and then re-paths from step 2. With
			/// isGoal set, the locker opens.
			/// </summary>
			private bool checkLockerArrival()
			{
				if (!this.owner.isGoal && !this.owner.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				if (!this.owner.isGoal)
				{
					this.current = new WaitForSeconds(5f / Main.speed4 + 1f);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				return this.openLocker(3);
			}

			/// <summary>
			/// The door's local rotation of 90 degrees plus its offset shows it as open. The next
			/// parameter lets the outbound trip (step 3) and the return trip (step 13) share this
			/// code.
			/// </summary>
			private bool openLocker(int next)
			{
				this.owner.LookAtNow(this.locker);
				this.lockerDoor = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.owner.no + 1).ToString() + "/door");
				this.lockerDoor.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
				this.lockerDoor.transform.localPosition = new Vector3(0.015f, 0f, 0.523f);
				this.current = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.disposing)
				{
					this.step = next;
				}
				return true;
			}

			/// <summary>
			/// cosNo 4 is the costume used in both directions. The caller chooses the step that
			/// applies the following costume.
			/// </summary>
			private bool changeToBathTowel(int next)
			{
				this.owner.cosNo = 4;
				this.owner.main.costumeEyeChange(this.owner.no, this.owner.cosNo, this.owner.eyeColor, 0);
				if (Main.English)
				{
					this.owner.showTalkText("I changed to bath towel");
				}
				else
				{
					this.owner.showTalkText("バスタオルにチェンジ");
				}
				this.current = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.disposing)
				{
					this.step = next;
				}
				return true;
			}

			/// <summary>
			/// Only isGoal counts here, unlike the locker check, which also reacts to isGoal2.
			/// </summary>
			private bool waitMeasureArrival()
			{
				if (!this.owner.isGoal)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 5;
					}
					return true;
				}
				this.owner.showTalkText(string.Empty);
				// On arrival the owner is snapped exactly to goalPos and pushed apart with
				// personalSpace. It then faces the height station before trying to claim it.
				this.owner.transform.position = this.owner.goalPos;
				this.owner.personalSpace();
				this.owner.LookAtNow(this.owner.nurse2.transform.position);
				return this.queueHeight();
			}

			private bool queueHeight()
			{
				// When a nurse index is set, the nurse is moved into state 31 through newGoal0
				// unless it is already in that state. The call repeats harmlessly on later
				// retries.
				if (Main.nurseNo >= 0 && Main.chcc[Main.nurseNo].state != 31)
				{
					Main.chcc[Main.nurseNo].newGoal0(31, null);
				}
				// The owner claims the height slot with its own number. watchMeasurement uses this
				// number to turn the type-4 character toward the character being measured.
				if (Main.mesure1 == -1)
				{
					Main.mesure1 = this.owner.no;
					this.owner.goal = null;
					this.owner.goalPos = this.owner.nurse2.transform.position;
					this.owner.speed = 0.6f;
					this.owner.calcPath();
					this.owner.isGoal = (this.owner.isGoal2 = false);
					return this.waitHeightArrival();
				}
				// When the slot is taken, the routine retries every 0.1 seconds at step 16 rather
				// than every frame.
				this.current = new WaitForSeconds(0.1f);
				if (!this.disposing)
				{
					this.step = 16;
				}
				return true;
			}

			private bool waitHeightArrival()
			{
				if (!this.owner.isGoal)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 6;
					}
					return true;
				}
				if (Main.English)
				{
					this.owner.showTalkText("Has my height\nincreased?");
				}
				else
				{
					this.owner.showTalkText("背伸びたかな？");
				}
				// Talk text is cleared on every type-0 character at its goal and on the nurse, so
				// only the measured character's line is shown.
				for (int i = 0; i < Main.ch.Count; i++)
				{
					if (Main.ch[i] && Main.chcc[i].isGoal && Main.chcc[i].type == 0)
					{
						Main.chcc[i].showTalkText(string.Empty);
					}
				}
				Main.chcc[Main.nurseNo].showTalkText(string.Empty);
				// The owner takes the nurse2 transform's exact pose so the measurement is shown in
				// place. The wait is 5/speed4 + 1 seconds, which is 6 seconds at speed4 1.
				this.owner.transform.rotation = this.owner.nurse2.transform.rotation;
				this.owner.transform.position = this.owner.nurse2.transform.position;
				this.current = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.disposing)
				{
					this.step = 7;
				}
				return true;
			}

			private bool queueWeight()
			{
				// The weight slot works like the height slot but is polled every frame at step 15.
				// current is null, not a timed wait.
				if (Main.mesure2 == -1)
				{
					Main.mesure2 = this.owner.no;
					this.owner.goal = null;
					this.owner.goalPos = this.owner.nurse3.transform.position;
					this.owner.speed = 0.6f;
					this.owner.calcPath();
					this.owner.isGoal = (this.owner.isGoal2 = false);
					return this.waitWeightArrival();
				}
				this.current = null;
				if (!this.disposing)
				{
					this.step = 15;
				}
				return true;
			}

			private bool waitWeightArrival()
			{
				if (!this.owner.isGoal)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 9;
					}
					return true;
				}
				// On arrival at nurse3 the owner copies that transform's pose. After 5/speed4 + 1
				// seconds, step 10 computes and announces the weight.
				this.owner.showTalkText("・・・");
				this.owner.transform.rotation = this.owner.nurse3.transform.rotation;
				this.owner.transform.position = this.owner.nurse3.transform.position;
				this.current = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.disposing)
				{
					this.step = 10;
				}
				return true;
			}

			private bool waitLockerReturn()
			{
				if (!this.owner.isGoal)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 12;
					}
					return true;
				}
				// Step 13 follows the door opening on the return trip and leads to the second
				// towel change.
				return this.openLocker(13);
			}

			/// <summary>
			/// This is used only on the type-4 path. After arrival the stations open by going from
			/// -2 to -1, and the routine switches to watching.
			/// </summary>
			private bool waitNurseArrival()
			{
				if (!this.owner.isGoal)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 17;
					}
					return true;
				}
				if (Main.English)
				{
					this.owner.showTalkText("Start \nPhisical Mesurement!");
				}
				else
				{
					this.owner.showTalkText("身体測定\nはじめるわよ");
				}
				this.owner.transform.position = this.owner.goalPos;
				this.owner.LookAtNow(2);
				Main.mesure1 = -1;
				Main.mesure2 = -1;
				return this.watchMeasurement();
			}

			/// <summary>
			/// This loops every 0.1 seconds at step 18 and never returns false on its own. It
			/// prefers the height-slot occupant, falls back to the weight-slot occupant, and does
			/// not turn at all while both slots are free.
			/// </summary>
			private bool watchMeasurement()
			{
				if (Main.mesure1 >= 0)
				{
					this.owner.LookAtNow(Main.mesure1);
				}
				else if (Main.mesure2 >= 0)
				{
					this.owner.LookAtNow(Main.mesure2);
				}
				this.current = new WaitForSeconds(0.1f);
				if (!this.disposing)
				{
					this.step = 18;
				}
				return true;
			}

			/// <summary>
			/// Under Unity's coroutine runner, a null current resumes on the next frame and a
			/// WaitForSeconds delays the next MoveNext.
			/// </summary>
			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// These routines cannot be rewound. Restarting a scene needs a fresh instance with
			/// step 0.
			/// </summary>
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// This runs in three timed stages: freeze in a pose, show tears and spawn the Urine
		/// effect, then recover with an emotion penalty.
		/// </summary>
		private sealed class PeeAccidentRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;

			[DebuggerHidden]
			public void Dispose()
			{
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				// The English text ignores sex. The Japanese text has one line for sex 0 and
				// another for every other value.
				case 0u:
					if (Main.English)
					{
						this.owner.showTalkText("I had an accident.");
					}
					else if (this.owner.sex == 0)
					{
						this.owner.showTalkText("いやーん");
					}
					else
					{
						this.owner.showTalkText("うわー");
					}
					// isSitdown, the APPREHENDED animation flag and wait stay set until stage 2
					// clears them.
					this.owner.isSitdown = true;
					this.owner.anim.SetBool("APPREHENDED", true);
					this.owner.wait = true;
					this.current = new WaitForSeconds(2f);
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				case 1u:
					this.owner.StartCoroutine(this.owner.EmotionMarkMoving("Namida", -1));
					// The Urine prefab is spawned at the hip bone's current position with no
					// rotation, and owner.urine is reset to 0.
					UnityEngine.Object.Instantiate(Resources.Load("Urine"), this.owner.playerHipmaster.transform.position, Quaternion.identity);
					this.owner.urine = 0f;
					this.owner.wow(false);
					// The delay is 3 + 25/speed4 seconds, for example 28 seconds at speed4 1 or
					// 15.5 seconds at speed4 2.
					this.current = new WaitForSeconds(3f + 25f / Main.speed4);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				case 2u:
					this.owner.wait = false;
					this.owner.anim.SetBool("APPREHENDED", false);
					this.owner.isSitdown = false;
					if (Main.English)
					{
						this.owner.showTalkText("It's awful");
					}
					else
					{
						this.owner.showTalkText("最悪");
					}
					// The routine ends after a flat drop of 50 in emotion, shown as floating blue
					// text. Setting step to -1 before the break makes the final return false
					// permanent.
					this.owner.emotion -= 50f;
					this.owner.pointText("-50emotion", Color.blue);
					this.step = -1;
					break;
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// no2 indexes Main.chcc for the target. heartStart stores the heart effect's rest position
		/// so it can be restored. round counts injection passes, and frame counts movement frames
		/// within a pass.
		/// </summary>
		private sealed class CafeHeartRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;

			[DebuggerHidden]
			public void Dispose()
			{
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				case 0u:
					this.owner.showTalkText(string.Empty);
					// If the target's cafeState is already 0, the routine ends before freezing the
					// owner, so there is nothing to undo.
					if (Main.chcc[this.no2].cafeState == 0)
					{
						return false;
					}
					this.owner.freeze = true;
					this.heartStart = this.owner.heart.transform.position;
					this.owner.heart.Play();
					this.owner.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.owner.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.owner.LookAtNow(this.no2);
					// The cafeState is re-checked every frame, so a target that leaves mid-pass
					// cuts the scene short through finish.
					if (Main.chcc[this.no2].cafeState == 0)
					{
						return this.finish();
					}
					this.frame++;
					return this.moveHeart();
				default:
					return false;
				}
			}

			private bool moveHeart()
			{
				// Each pass is 40 frames of Lerp with factor Time.deltaTime, so the heart closes
				// that fraction of the remaining gap each frame. At 60 fps it covers about 1 −
				// (59/60)^40, which is roughly 49% of the way toward a still target.
				if (this.frame < 40)
				{
					this.owner.heart.transform.position = Vector3.Lerp(this.owner.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
					this.current = null;
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				if (Main.chcc[this.no2].cafeState == 0)
				{
					return this.finish();
				}
				this.round++;
				return this.nextRound();
			}

			private bool nextRound()
			{
				// The condition round <= 1 gives exactly two passes, round 0 and round 1. Each
				// pass resets the heart to heartStart at step 1.
				if (this.round <= 1)
				{
					if (Main.English)
					{
						this.owner.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.owner.showTalkText("萌え、\n萌え、\nきゅ～ん！");
					}
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				return this.finish();
			}

			private bool finish()
			{
				this.owner.showTalkText(string.Empty);
				this.owner.heart.Stop();
				this.owner.heart.transform.position = this.heartStart;
				// The target gets sendEval0 with the owner's number and 5 only if it is still in a
				// cafe state. The freeze is lifted in every case.
				if (Main.chcc[this.no2].cafeState != 0)
				{
					Main.chcc[this.no2].sendEval0(this.owner.no, 5f);
				}
				this.owner.freeze = false;
				this.step = -1;
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// This is the same heart scene as the cafe version without the cafeState checks. It runs
		/// four passes of 100 frames, then calls RestoreZombie on the target and finally clears the
		/// target's freeze flag.
		/// </summary>
		private sealed class ZombieCureHeartRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;

			[DebuggerHidden]
			public void Dispose()
			{
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				case 0u:
					this.owner.showTalkText(string.Empty);
					this.owner.freeze = true;
					this.heartStart = this.owner.heart.transform.position;
					this.owner.heart.Play();
					this.owner.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.owner.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.owner.LookAtNow(this.no2);
					this.frame++;
					return this.moveHeart();
				case 3u:
					Main.chcc[this.no2].freeze = false;
					this.step = -1;
					return false;
				default:
					return false;
				}
			}

			private bool moveHeart()
			{
				// At 60 fps, 100 Lerp frames cover about 1 − (59/60)^100, which is roughly 81% of
				// the gap toward a still target.
				if (this.frame < 100)
				{
					this.owner.heart.transform.position = Vector3.Lerp(this.owner.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
					this.current = null;
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				this.round++;
				return this.nextRound();
			}

			private bool nextRound()
			{
				// With round < 4 there are four passes, round 0 to 3.
				if (this.round < 4)
				{
					if (Main.English)
					{
						this.owner.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.owner.showTalkText("萌え、\n萌え、\nきゅ～ん！");
					}
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				this.owner.showTalkText(string.Empty);
				this.owner.heart.Stop();
				this.owner.heart.transform.position = this.heartStart;
				this.owner.freeze = false;
				// The owner is unfrozen before RestoreZombie. The target's freeze flag is cleared
				// only at step 3, after 1 + 3/speed4 seconds.
				this.owner.RestoreZombie(this.no2);
				this.current = new WaitForSeconds(1f + 3f / Main.speed4);
				if (!this.disposing)
				{
					this.step = 3;
				}
				return true;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// This runs the four-pass heart sequence of the zombie routine. The effect is different:
		/// the target's hp is set to hpMax.
		/// </summary>
		private sealed class HealHeartRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;

			[DebuggerHidden]
			public void Dispose()
			{
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				case 0u:
					this.owner.showTalkText(string.Empty);
					this.owner.freeze = true;
					this.heartStart = this.owner.heart.transform.position;
					this.owner.heart.Play();
					this.owner.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.owner.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.owner.LookAtNow(this.no2);
					this.frame++;
					return this.moveHeart();
				case 3u:
					Main.chcc[this.no2].freeze = false;
					this.step = -1;
					return false;
				default:
					return false;
				}
			}

			private bool moveHeart()
			{
				if (this.frame < 100)
				{
					this.owner.heart.transform.position = Vector3.Lerp(this.owner.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
					this.current = null;
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				this.round++;
				return this.nextRound();
			}

			private bool nextRound()
			{
				if (this.round < 4)
				{
					if (Main.English)
					{
						this.owner.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.owner.showTalkText("萌え、\n萌え、\nきゅ～ん！");
					}
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				this.owner.showTalkText(string.Empty);
				this.owner.heart.Stop();
				this.owner.heart.transform.position = this.heartStart;
				this.owner.freeze = false;
				// The heal is a full restore to hpMax and does not depend on the current hp.
				Main.chcc[this.no2].hp = Main.chcc[this.no2].hpMax;
				Main.chcc[this.no2].pointText("hp recovery", new Color(1f, 1f, 1f));
				this.current = new WaitForSeconds(1f + 3f / Main.speed4);
				if (!this.disposing)
				{
					this.step = 3;
				}
				return true;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// This runs only for type 0. The owner walks to its desk, equips a deck brush, then loops
		/// forever between random spots within radius 2 of the desk, pausing at each one with the
		/// Sanity animation.
		/// </summary>
		private sealed class CleanSchoolRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal Vector3 deskPos;

			internal GameObject brush;

			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;

			[DebuggerHidden]
			public void Dispose()
			{
				this.disposing = true;
				this.step = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				case 0u:
					if (this.owner.type != 0)
					{
						this.owner.state = 0;
						this.owner.newGoalTanomu = true;
						return false;
					}
					if (Main.English)
					{
						this.owner.showTalkText("Let's clean");
					}
					else
					{
						this.owner.showTalkText("掃除しよ");
					}
					this.owner.isSitdown = false;
					this.owner.anim.SetBool("SitDown", false);
					return this.goToDesk();
				case 1u:
					return this.checkDeskArrival();
				case 2u:
					return this.goToDesk();
				case 3u:
					return this.checkCleanArrival();
				case 4u:
					this.owner.anim.SetBool("Sanity", false);
					return this.walkOn();
				case 5u:
					this.owner.anim.SetBool("Sanity", false);
					return this.pickNextSpot();
				default:
					return false;
				}
			}

			private bool goToDesk()
			{
				// This targets the desk object through goal rather than a position.
				// checkDeskArrival later reads the same desk's position.
				this.owner.goal = this.owner.getMyDesk(this.owner.no);
				this.owner.goalNo = -1;
				this.owner.calcPath();
				this.owner.isGoal = (this.owner.isGoal2 = false);
				return this.checkDeskArrival();
			}

			private bool checkDeskArrival()
			{
				if (!this.owner.isGoal && !this.owner.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				// When only isGoal2 is set, the routine waits 1 + 3/speed4 seconds and re-paths to
				// the desk from step 2.
				if (!this.owner.isGoal)
				{
					this.current = new WaitForSeconds(1f + 3f / Main.speed4);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				this.deskPos = this.owner.getMyDesk(this.owner.no).transform.position;
				// Any previous tempItem is destroyed before the new brush is stored there, so
				// repeated runs do not stack held items.
				if (this.owner.tempItem != null)
				{
					UnityEngine.Object.Destroy(this.owner.tempItem);
				}
				this.brush = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deckbrush"));
				// Instantiated prefabs get a "(Clone)" suffix in Unity. It is stripped so the
				// brush keeps the prefab's plain name.
				this.brush.name = this.brush.name.Replace("(Clone)", string.Empty);
				this.owner.itemEquipRightHand(this.brush);
				this.owner.tempItem = this.brush;
				return this.pickNextSpot();
			}

			private bool pickNextSpot()
			{
				this.owner.goal = null;
				this.owner.goalNo = -1;
				// deskPos is captured once at arrival, so every cleaning spot is drawn around that
				// position with a radius of 2. Speed is re-rolled between 0.3 and 1 for each leg.
				this.owner.goalPos = this.owner.getEscapePos(this.deskPos, 2f);
				this.owner.speed = UnityEngine.Random.Range(0.3f, 1f);
				return this.walkOn();
			}

			private bool walkOn()
			{
				this.owner.calcPath();
				this.owner.isGoal = (this.owner.isGoal2 = false);
				return this.checkCleanArrival();
			}

			private bool checkCleanArrival()
			{
				if (!this.owner.isGoal && !this.owner.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 3;
					}
					return true;
				}
				// Sanity is set on either arrival flag and cleared at step 4 or 5 before moving
				// again.
				this.owner.anim.SetBool("Sanity", true);
				if (this.owner.isGoal)
				{
					// A full arrival pauses 5 to 15 seconds divided by speed4, then picks a new
					// spot at step 5. An arrival with only isGoal2 pauses 3 to 5 seconds, then
					// re-paths to the same goalPos at step 4.
					this.current = new WaitForSeconds(UnityEngine.Random.Range(5f, 15f) / Main.speed4);
					if (!this.disposing)
					{
						this.step = 5;
					}
					return true;
				}
				this.current = new WaitForSeconds(UnityEngine.Random.Range(3f, 5f) / Main.speed4);
				if (!this.disposing)
				{
					this.step = 4;
				}
				return true;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		private sealed partial class BasementCaptiveRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			/// <summary>
			/// talkRoll and bathRoll hold the latest 0 to 9999 rolls that pick the spoken line and
			/// the choice to bathe.
			/// </summary>
			internal int talkRoll;

			internal int bathRoll;

			internal Character owner;

			internal object current;

			internal bool disposing;

			internal int step;
			/// <summary>
			/// These members behave like those of the other routines. Reset throws, and Dispose
			/// ends the routine.
			/// </summary>
			object IEnumerator<object>.Current { get { return this.current; } }
			object IEnumerator.Current { get { return this.current; } }
			public void Reset() { throw new NotSupportedException(); }
			public void Dispose() { this.disposing = true; this.step = -1; }

			public bool MoveNext()
			{
				uint num = (uint)this.step;
				this.step = -1;
				switch (num)
				{
				case 0u:
					if (Main.English)
					{
						this.owner.showTalkText("help me");
					}
					else
					{
						this.owner.showTalkText("助けて");
					}
					return this.flee();
				case 1u:
					return this.checkArrival();
				case 2u:
				// Both wait outcomes resume at flee, so the captive cycles through fleeing and
				// resting until disposed.
				case 3u:
					return this.flee();
				default:
					return false;
				}
			}

			private bool flee()
			{
				// When this character is the player's and Main.Auto is off, the routine clears the
				// text and ends instead of moving the character.
				if (this.owner.no == this.owner.playerNo && !Main.Auto)
				{
					this.owner.showTalkText(string.Empty);
					return false;
				}
				this.owner.isSitdown = false;
				this.owner.anim.SetBool("Bath", false);
				this.owner.speed = UnityEngine.Random.Range(0.4f, 1.3f);
				this.owner.goal = null;
				this.owner.goalNo = -1;
				// A new escape point at radius 2 and a random speed between 0.4 and 1.3 are chosen
				// on every cycle.
				this.owner.goalPos = this.owner.getEscapePos(2f);
				this.owner.calcPath();
				this.owner.isGoal = (this.owner.isGoal2 = false);
				return this.checkArrival();
			}

			private bool checkArrival()
			{
				// Either arrival flag ends the leg here, unlike routines that re-path when only
				// isGoal2 is set.
				if (!this.owner.isGoal && !this.owner.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				// The talk roll gives three lines at 10% each for the ranges below 1000, 2000 and
				// 3000. The remaining 70% clears the text.
				this.talkRoll = UnityEngine.Random.Range(0, 10000);
				if (Main.English)
				{
					if (this.talkRoll < 1000)
					{
						this.owner.showTalkText("help me");
					}
					else if (this.talkRoll < 2000)
					{
						this.owner.showTalkText("I want to go home");
					}
					else if (this.talkRoll < 3000)
					{
						this.owner.showTalkText("I'm scared!");
					}
					else
					{
						this.owner.showTalkText(string.Empty);
					}
				}
				else if (this.talkRoll < 1000)
				{
					this.owner.showTalkText("助けて");
				}
				else if (this.talkRoll < 2000)
				{
					this.owner.showTalkText("家に帰りたい");
				}
				else if (this.talkRoll < 3000)
				{
					this.owner.showTalkText("怖い!");
				}
				else
				{
					this.owner.showTalkText(string.Empty);
				}
				this.bathRoll = UnityEngine.Random.Range(0, 10000);
				// A bath roll below 2000, which is 20%, seats the character with the Bath
				// animation for 10 to 20 seconds divided by speed4. Otherwise it waits 1 to 20
				// seconds. Both paths resume at flee.
				if (this.bathRoll < 2000)
				{
					this.owner.isSitdown = true;
					this.owner.anim.SetBool("Bath", true);
					this.current = new WaitForSeconds(UnityEngine.Random.Range(10f, 20f) / Main.speed4);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				this.current = new WaitForSeconds(UnityEngine.Random.Range(1f, 20f) / Main.speed4);
				if (!this.disposing)
				{
					this.step = 3;
				}
				return true;
			}
		}
	}
}
