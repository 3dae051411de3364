/*
 * Runs zombie behaviour for a Character as coroutine loops that pick the nearest eligible human,
 * path to it, attack on contact, and otherwise wander or walk back to the character held in
 * zomMaster. Both zombie loops use the same candidate filter: they reject types 45 and 47, iced or
 * rocked characters, the master, and any target for which lookable(no, 15f) fails. Both treat a
 * calcPath result with length 0 as "no route" and fall back to wandering. Also here are ragdoll
 * knock-down coroutines with and without blood, a bobbing emotion-mark animation, the player's
 * status-line builder, and helpers that parent nearby characters to an object or release them.
 * State is shared through goal, goalNo, goalPos, speed, isGoal and isGoal2, and through the static
 * Main.ch / Main.chcc lists indexed by character number.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;

namespace Yandere{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// Endless zombie state that first freezes for 4 seconds and then alternates two phases: an
		/// inner chase/wander loop polled every 0.2 s, and a 4-second idle after arrival or an
		/// attack, followed by a fresh target choice.
		/// </summary>
		public IEnumerator stateZombie()
        {
			// Marking the goal as reached with zero speed keeps the character still during the
			// opening wait.
			this.isGoal = true;
			this.speed = 0f;
			yield return new WaitForSeconds(4f);
			// Speed multiplier grows with the day number; for example day 9 falls into the ">= 8"
			// branch and gives 1.5, while day 0 or 1 keeps 1.0.
			float zomSpeedbase = 1f;
			if (this.main.day >= 12)
			{
				zomSpeedbase *= 1.9f;
			}
			else if (this.main.day >= 10)
			{
				zomSpeedbase *= 1.7f;
			}
			else if (this.main.day >= 8)
			{
				zomSpeedbase *= 1.5f;
			}
			else if (this.main.day >= 6)
			{
				zomSpeedbase *= 1.3f;
			}
			else if (this.main.day >= 4)
			{
				zomSpeedbase *= 1.2f;
			}
			else if (this.main.day >= 2)
			{
				zomSpeedbase *= 1.1f;
			}
			// Candidate filter; each check turns the index back to -1, so later checks are skipped
			// once one rejects it.
			int no = -1;
			no = this.GetNearestHuman();
			if (no != -1 && Main.chcc[no].type == 45)
			{
				no = -1;
			}
			if (no != -1 && Main.chcc[no].type == 47)
			{
				no = -1;
			}
			if (no != -1 && Main.chcc[no].isIced)
			{
				no = -1;
			}
			if (no != -1 && Main.chcc[no].isRocked)
			{
				no = -1;
			}
			if (no != -1 && this.lookable(no, 15f) == false)
			{
				no = -1;
			}
			if (no != -1 && this.zomMaster == no)
			{
				no = -1;
			}
			if (no != -1)
			{
				// Only types 51 and above show the groan text; the sound below plays for every
				// zombie type.
				if (this.type >= 51)
				{
					if (Main.English)
					{
						this.showTalkText("Uuuuunnnngg");
					}
					else
					{
						this.showTalkText("がおー");
					}
				}
				this.playSound(this.main.se21);
				this.lookTarget = no;
				this.LookAtTarget(no);
				// A zero look weight is set here even though a look target is assigned.
				this.lookWeight = 0f;
				this.goal = null;
				this.goalNo = no;
				// Chase speed is a random 0.6 to 0.8 of the day multiplier; on day 9 that is 0.9
				// to 1.2.
				this.speed = UnityEngine.Random.Range(0.6f, 0.8f) * zomSpeedbase;
				// Type 51 with club 1 or 2 chases 10% faster, e.g. 0.7 × 1.5 × 1.1 ≈ 1.16.
				if (this.type == 51 && this.clubNo >= 1 && this.clubNo <= 2)
				{
					this.speed *= 1.1f;
				}
			}
			else
			{
				this.showTalkText(string.Empty);
				this.goalNo = -1;
				this.goal = null;
				// No target: wander to a point chosen by getZombieNextPos with 10f, at half the
				// base speed.
				this.goalPos = this.getZombieNextPos(10f);
				this.speed = 0.5f * zomSpeedbase;
			}
			// calcPath sets length; a length of 0 means no route was found, so the next block
			// switches to wandering and computes a new path.
			this.calcPath();
			if (this.length == 0)
			{
				this.showTalkText(string.Empty);
				this.goalNo = -1;
				this.goal = null;
				this.goalPos = this.getZombieNextPos(10f);
				this.speed = 0.5f * zomSpeedbase;
				this.calcPath();
			}
			// Both goal flags are cleared so that the inner loop runs until movement reports
			// arrival again.
			this.isGoal = (this.isGoal2 = false);
			// The timer drops by 0.1 per 0.2-second poll, so 6 / 0.1 = 60 polls, and a forced
			// re-target happens about every 12 seconds.
			float timer = 6f;
			for (; ; )
			{
				yield return new WaitForSeconds(0.2f);
				// This loop exits when isGoal becomes true, either by arrival or by being near the
				// master, or by the break after an attack.
				while (!this.isGoal)
				{
					yield return new WaitForSeconds(0.2f);
					// Only targets still below type 50 and within 0.5 units are attacked; the
					// coroutine waits for ZombieAttack to finish and then drops to the idle phase.
					if (no >= 0 && Main.chcc[no].type < 50 && Vector3.Distance(base.transform.position, Main.ch[no].transform.position) < 0.5f)
					{
						yield return base.StartCoroutine(this.ZombieAttack(no));
						break;
					}
					// An idle zombie near its master (within 2 units) counts as arrived and stops
					// chasing.
					if (no == -1 && this.zomMaster >= 0 && Vector3.Distance(base.transform.position, Main.ch[this.zomMaster].transform.position) < 2f)
					{
						this.isGoal = true;
					}
					else
					{
						timer -= 0.1f;
						// A re-target happens when the timer runs out, the current target has
						// become type 50 or above, or the target is dead.
						if (timer <= 0f || (no >= 0 && Main.chcc[no].type >= 50) || (no >= 0 && Main.chcc[no].isDead))
						{
							timer = 6f;
							int no2 = this.GetNearestHuman();
							if (no2 != -1 && Main.chcc[no2].type == 45)
							{
								no2 = -1;
							}
							if (no2 != -1 && Main.chcc[no2].type == 47)
							{
								no2 = -1;
							}
							if (no2 != -1 && Main.chcc[no2].isIced)
							{
								no2 = -1;
							}
							if (no2 != -1 && Main.chcc[no2].isRocked)
							{
								no2 = -1;
							}
							if (no2 != -1 && this.zomMaster == no2)
							{
								no2 = -1;
							}
							if (no2 != -1 && this.lookable(no2, 15f) == false)
							{
								no2 = -1;
							}
							// Only a different candidate triggers a switch: the zombie stops for 2
							// seconds facing the new target before it starts the chase.
							if (no2 != -1 && no != no2)
							{
								no = no2;
								this.LookAtTarget(no);
								this.lookTarget = no;
								this.lookWeight = 0f;
								this.speed = 0f;
								yield return new WaitForSeconds(2f);
								if (this.type >= 51)
								{
									if (Main.English)
									{
										this.showTalkText("Uuuuunnnngg");
									}
									else
									{
										this.showTalkText("がおー");
									}
								}
								this.speed = UnityEngine.Random.Range(0.6f, 0.8f) * zomSpeedbase;
								if (this.type == 51 && this.clubNo >= 1 && this.clubNo <= 2)
								{
									this.speed *= 1.1f;
								}
								this.playSound(this.main.se21);
								this.goal = null;
								this.goalNo = no;
								this.calcPath();
								// If the new target has no route, the zombie gives it up and
								// wanders instead.
								if (this.length == 0)
								{
									no = -1;
									this.speed = 0.5f * zomSpeedbase;
									this.goalNo = -1;
									this.goal = null;
									this.goalPos = this.getZombieNextPos(10f);
									this.calcPath();
								}
							}
							else
							{
								// With no new candidate, the zombie walks to its master at full
								// base speed; continue restarts the poll loop without falling
								// through to the wander setup.
								if (this.zomMaster >= 0 && this.goalNo != this.zomMaster)
								{
									this.goal = null;
									this.goalNo = this.zomMaster;
									this.calcPath();
									if (this.length != 0)
									{
										this.speed = 1f * zomSpeedbase;
										this.isGoal = (this.isGoal2 = false);
										continue;
									}
								}
								if (this.type >= 51)
								{
									this.showTalkText(string.Empty);
								}
								// With no master route, the target is cleared and the zombie
								// wanders.
								no = -1;
								this.speed = 0.5f * zomSpeedbase;
								this.goalNo = -1;
								this.goal = null;
								this.goalPos = this.getZombieNextPos(10f);
								this.calcPath();
							}
							this.isGoal = (this.isGoal2 = false);
						}
					}
				}
				// Arrival or attack phase: spread out from neighbours, go silent, stand for 4
				// seconds, then choose again with the same filter.
				this.personalSpace();
				this.showTalkText(string.Empty);
				this.speed = 0f;
				yield return new WaitForSeconds(4f);
				no = this.GetNearestHuman();
				if (no != -1 && Main.chcc[no].type == 45)
				{
					no = -1;
				}
				if (no != -1 && Main.chcc[no].type == 47)
				{
					no = -1;
				}
				if (no != -1 && Main.chcc[no].isIced)
				{
					no = -1;
				}
				if (no != -1 && Main.chcc[no].isRocked)
				{
					no = -1;
				}
				if (no != -1 && this.lookable(no, 15f) == false)
				{
					no = -1;
				}
				if (no != -1 && this.zomMaster == no)
				{
					no = -1;
				}
				if (no != -1)
				{
					if (this.type >= 51)
					{
						if (Main.English)
						{
							this.showTalkText("Uuuuunnnngg");
						}
						else
						{
							this.showTalkText("がおー");
						}
					}
					this.speed = UnityEngine.Random.Range(0.6f, 0.8f) * zomSpeedbase;
					if (this.type == 51 && this.clubNo >= 1 && this.clubNo <= 2)
					{
						this.speed *= 1.1f;
					}
					this.playSound(this.main.se21);
					this.goal = null;
					this.goalNo = no;
					this.calcPath();
					if (this.length == 0)
					{
						this.speed = 0.5f * zomSpeedbase;
						this.goal = null;
						this.goalPos = this.getZombieNextPos(10f);
						this.goalNo = -1;
						this.calcPath();
					}
				}
				else
				{
					// With no candidate, the zombie follows its master unless it is already within
					// 2 units; that continue skips the flag reset at the bottom, so if isGoal is
					// still set the next pass idles again.
					if (this.zomMaster >= 0 && this.goalNo != this.zomMaster)
					{
						if (Vector3.Distance(base.transform.position, Main.ch[this.zomMaster].transform.position) < 2f)
						{
							continue;
						}
						this.goal = null;
						this.goalNo = this.zomMaster;
						this.calcPath();
						if (this.length != 0)
						{
							// Returning to the master uses 2.5 times the base speed, faster than
							// any chase speed.
							this.speed = 2.5f * zomSpeedbase;
							this.isGoal = (this.isGoal2 = false);
							continue;
						}
					}
					this.speed = 0.5f * zomSpeedbase;
					this.goal = null;
					this.goalPos = this.getZombieNextPos(10f);
					this.goalNo = -1;
					this.calcPath();
				}
				this.isGoal = (this.isGoal2 = false);
			}
		}
		/// <summary>
		/// Faster-polling zombie variant: it checks every 0.4 s using Time.deltaTime and a fixed
		/// base of 0.8. Its speeds are 0.88 for the first wander, 1.2 for later wanders, 2.0 toward
		/// the master and 2.24 for a chase.
		/// </summary>
		public IEnumerator stateZombie2()
		{
			int no = -1;
			float zomSpeedbase = 0.8f;
			float timer0 = 0.4f;
			this.goal = null;
			this.goalNo = -1;
			this.goalPos = this.getZombieNextPos(10f);
			this.isGoal = (this.isGoal2 = false);
			this.calcPath();
			this.speed = 1.1f * zomSpeedbase;
			for (; ; )
			{
				yield return null;
				timer0 -= Time.deltaTime;
				if (timer0 <= 0f)
				{
					timer0 = 0.4f;
					// After an attack the target is cleared and isGoal is set, so the arrival
					// branch below starts a pause and a new wander or master route unless a new
					// candidate is picked first.
					if (no != -1 && Main.chcc[no].type < 50 && Vector3.Distance(base.transform.position, Main.ch[no].transform.position) < 0.5f)
					{
						this.isGoal = true;
						yield return base.StartCoroutine(this.ZombieAttack(no));
						no = -1;
						this.speed = 0f;
						this.isGoal = true;
					}
					int no2 = this.GetNearestHuman();
					if (no2 != -1 && Main.chcc[no2].type == 45)
					{
						no2 = -1;
					}
					if (no2 != -1 && Main.chcc[no2].type == 47)
					{
						no2 = -1;
					}
					if (no2 != -1 && Main.chcc[no2].isIced)
					{
						no2 = -1;
					}
					if (no2 != -1 && Main.chcc[no2].isRocked)
					{
						no2 = -1;
					}
					if (no2 != -1 && lookable(no2, 15f) == false)
                    {
						no2 = -1;
                    }
					if (no2 != -1 && this.zomMaster == no2)
					{
						no2 = -1;
					}
					// Before chasing a new candidate the zombie pauses 0.5 to 2 seconds scaled by
					// Main.speed4; with speed4 = 2 the pause is 0.25 to 1 second.
					if (no2 != -1 && no != no2)
					{
						this.speed = 0f;
						yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2f) / Main.speed4);
						no = no2;
						this.goal = null;
						this.goalNo = no;
						this.isGoal = (this.isGoal2 = false);
						this.calcPath();
						this.speed = 2.8f * zomSpeedbase;
						this.playSound(this.main.se21);
					}
					// Idle and within 2 units of the master: the character is marked as arrived
					// and the goal handling below is skipped for this frame.
					if (no2 == -1 && no == -1 && this.zomMaster >= 0 && Vector3.Distance(base.transform.position, Main.ch[this.zomMaster].transform.position) < 2f)
					{
						this.isGoal = true;
						continue;
					}
				}
				// When a target is set, arrival only re-paths to the same index, because the
				// target may have moved since the last path.
				if (this.isGoal || this.isGoal2)
				{
					if (no == -1)
					{
						this.personalSpace();
						this.speed = 0f;
						// Wander pause of 1 to 4 seconds, also divided by Main.speed4.
						yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 4f) / Main.speed4);
						if (this.zomMaster >= 0 && this.goalNo != this.zomMaster)
						{
							if (Vector3.Distance(base.transform.position, Main.ch[this.zomMaster].transform.position) < 2f)
							{
								continue;
							}
							this.goal = null;
							this.goalNo = this.zomMaster;
							this.calcPath();
							if (this.length != 0)
							{
								this.speed = 2.5f * zomSpeedbase;
								this.isGoal = (this.isGoal2 = false);
								continue;
							}
						}
						this.goal = null;
						this.goalNo = -1;
						this.goalPos = this.getZombieNextPos(10f);
						this.isGoal = (this.isGoal2 = false);
						this.calcPath();
						this.speed = 1.5f * zomSpeedbase;
					}
					else
					{
						this.goal = null;
						this.goalNo = no;
						this.isGoal = (this.isGoal2 = false);
						this.calcPath();
						this.speed = 2.8f * zomSpeedbase;
					}
				}
			}
		}

		/// <summary>
		/// Knock-down with blood. It clears targets and reports, drops items, and disables the
		/// CharacterController, Animator and NavMeshAgent. It then calls restoreRagDoll and, one
		/// frame later, pushes the hip and torso rigidbodies.
		/// </summary>
		private IEnumerator stateBlood(Vector3 forward, float attackpower, float delay)
		{
			this.emotion -= 100f;
			this.isGoal = true;
			this.goal = null;
			this.goalNo = -1;
			this.murderNo = -1;
			this.deadNo = -1;
			this.reportNo = -1;
			this.deadNo = -1;
			this.badRumorNo = -1;
			this.goodRumorNo = -1;
			this.ItemDrop();
			this.ItemDrop2();
			// The hip position is read before the ragdoll switch and is used as the spawn point
			// for blood.
			Vector3 pos0 = this.playerHipmaster.transform.position;
			Quaternion rot0 = base.transform.rotation;
			if (this.cc && this.cc.enabled)
			{
				this.cc.enabled = false;
			}
			if (this.anim && this.anim.enabled)
			{
				this.anim.enabled = false;
			}
			if (this.agent && this.agent.enabled)
			{
				this.agent.updatePosition = false;
				this.agent.updateRotation = false;
				this.agent.enabled = false;
			}
			if (this.type != 50 && this.type != 54)
			{
				this.showTalkText(string.Empty);
			}
			// The first blood prefab needs blood enabled, a type other than 50 or 54, and a
			// character that is neither iced nor rocked; the second one, a frame later, skips the
			// iced/rocked check.
			if (Main.BloodOk && this.type != 50 && this.type != 54 && !this.isIced && !this.isRocked)
			{
				UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Blood"), pos0, Quaternion.identity);
			}
			this.restoreRagDoll(this.no, false, false);
			yield return null;
			if (this.playerHipmaster != null && this.playerHipmaster.GetComponent<Rigidbody>())
			{
				// VelocityChange ignores mass: power 4 along forward (1,0,0) adds velocity
				// (4,2,0), since the upward part is half the power.
				this.playerHipmaster.GetComponent<Rigidbody>().AddForce(forward * attackpower + Vector3.up * attackpower * 0.5f, ForceMode.VelocityChange);
			}
			if (this.playerTorso != null && this.playerTorso.GetComponent<Rigidbody>())
			{
				this.playerTorso.GetComponent<Rigidbody>().AddForce(forward * attackpower + Vector3.up * attackpower * 0.5f, ForceMode.VelocityChange);
			}
			this.UpdateStatusName();
			if (this.type != 50 && this.type != 54)
			{
				this.showTalkText(string.Empty);
			}
			if (Main.BloodOk && this.type != 50 && this.type != 54)
			{
				yield return null;
				UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Blood"), pos0, Quaternion.identity);
			}
			yield break;
		}

		/// <summary>
		/// Same reset, item drop, ragdoll and impulse as stateBlood, but without turning off
		/// components, clearing talk text or spawning blood.
		/// </summary>
		private IEnumerator stateNoBlood(Vector3 forward, float attackpower, float delay)
		{
			this.emotion -= 100f;
			this.isGoal = true;
			this.goal = null;
			this.goalNo = -1;
			this.murderNo = -1;
			this.deadNo = -1;
			this.goodRumorNo = -1;
			this.badRumorNo = -1;
			this.reportNo = -1;
			this.deadNo = -1;
			this.ItemDrop();
			this.ItemDrop2();
			this.restoreRagDoll(this.no, false, false);
			yield return null;
			if (this.playerHipmaster != null && this.playerHipmaster.GetComponent<Rigidbody>())
			{
				this.playerHipmaster.GetComponent<Rigidbody>().AddForce(forward * attackpower + Vector3.up * attackpower * 0.5f, ForceMode.VelocityChange);
			}
			if (this.playerTorso != null && this.playerTorso.GetComponent<Rigidbody>())
			{
				this.playerTorso.GetComponent<Rigidbody>().AddForce(forward * attackpower + Vector3.up * attackpower * 0.5f, ForceMode.VelocityChange);
			}
			yield break;
		}

		/// <summary>
		/// Shows one of three emotion marks and bobs it 2 units up and down; any name other than
		/// "Smile" or "Namida" shows the warn mark. Nothing happens for type 50 or above, or when
		/// any of the three renderers is missing.
		/// </summary>
		private IEnumerator EmotionMarkMoving(string name, int no)
		{
			if (this.type >= 50)
			{
				yield break;
			}
			if (this.SmileImage != null)
            {
				if (this.NamidaImage != null)
				{
					if (this.WarnImage != null)
					{
						// Asking again for a mark that is already visible returns at once, so a
						// running animation is not restarted.
						if (name == "Smile" && ((Renderer)this.SmileImage).enabled)
						{
							yield break;
						}
						if (name == "Namida" && ((Renderer)this.NamidaImage).enabled)
						{
							yield break;
						}
						if (name == "Warn" && ((Renderer)this.WarnImage).enabled)
						{
							yield break;
						}
						((Renderer)this.SmileImage).enabled = false;
						((Renderer)this.NamidaImage).enabled = false;
						((Renderer)this.WarnImage).enabled = false;
						Transform rec;
						if (name == "Smile")
						{
							((Renderer)this.SmileImage).enabled = true;
							rec = this.SmileImage.transform;
						}
						else if (name == "Namida")
						{
							((Renderer)this.NamidaImage).enabled = true;
							rec = this.NamidaImage.transform;
						}
						else
						{
							((Renderer)this.WarnImage).enabled = true;
							rec = this.WarnImage.transform;
						}
						Vector3 pos = rec.localPosition;
						float speed = 10f;
						// Seven bounces of 10 frames up and 10 frames down give 140 frames; each
						// frame re-checks rec so that a destroyed mark ends the coroutine.
						for (int j = 0; j < 7; j++)
						{
							for (int i = 0; i < speed; i++)
							{
								if (null==rec)
								{
									yield break;
								}
								rec.localPosition = Vector3.Slerp(pos, pos + Vector3.up * 2f, i / speed);
								yield return null;
							}
							for (int i = 0; i < speed; i++)
							{
								if (null==rec)
								{
									yield break;
								}
								rec.localPosition = Vector3.Slerp(pos + Vector3.up * 2f, pos, i / speed);
								yield return null;
							}
							if (null==rec)
							{
								yield break;
							}
							// The position is snapped back to its start after each bounce, since
							// the down pass ends one step short at i = 9/10.
							rec.localPosition = pos;
						}
						((Renderer)this.SmileImage).enabled = false;
						((Renderer)this.NamidaImage).enabled = false;
						((Renderer)this.WarnImage).enabled = false;
						// The face is reset only after smile or tears; after the 5-second wait,
						// any running conversation is stopped.
						if (name != "Warn")
						{
							this.NormalFace();
						}
						yield return new WaitForSeconds(5f);
						if (this.isCommunicate)
						{
							this.stopTaklingEachOther();
						}
						yield break;
					}
				}
			}
			yield break;
		}

		/// <summary>
		/// Rebuilds StatusText2 for the player's own character only. Non-human types (50 and above)
		/// show emotion, HP and hunger; other types get a line chosen by the held item and
		/// language, plus a motion suffix.
		/// </summary>
		private void playerStatusUpdate()
		{
			if (this.no != this.playerNo)
			{
				return;
			}
			if (null==this.StatusText2)
			{
				return;
			}
			if (this.type >= 50)
			{
				if (Main.English)
				{
					// Format slots follow array order: {0} hunger, {1} hp, {2} emotion, {3} hpMax.
					this.StatusText2.text = string.Format("情绪{2:f1} 生命{1:f0}/{3:f0} 饥饿{0:f0} ", new object[]
					{
						this.hungry,
						this.hp,
						this.emotion,
						this.hpMax
					});
				}
				else
				{
					this.StatusText2.text = string.Format("感情{2:f1} 生命{1:f0}/{3:f0} 空腹{0:f0} ", new object[]
					{
						this.hungry,
						this.hp,
						this.emotion,
						this.hpMax
					});
				}
				// VR mode or any UImode above 0 blanks the line after it is built.
				if (Main.vr == 1 || this.main.UImode > 0)
				{
					this.StatusText2.text = string.Empty;
				}
				return;
			}
			string str = string.Empty;
			if (this.isJump)
			{
				if (Main.English)
				{
					// Altitude while jumping is the raw world y to one decimal place.
					str = " 高度" + (1f * base.transform.position.y).ToString("0.0") + "m";
				}
				else
				{
					str = " 高度" + (1f * base.transform.position.y).ToString("0.0") + "m";
				}
			}
			// On a vehicle, mobileNo 4 replaces the jump altitude with the vehicle's height, and
			// speed is shown as 10 × speed; for example, speed 3 shows "30.0".
			if (this.isMobile)
			{
				if (this.mobileNo == 4)
				{
					if (Main.English)
					{
						str = " Alt." + (1f * this.MobileCC.transform.position.y).ToString("0.0") + "m";
					}
					else
					{
						str = " 高度" + (1f * this.MobileCC.transform.position.y).ToString("0.0") + "m";
					}
				}
				str = str + " 速度" + (10f * this.speed).ToString("0.0") + "km/h";
			}
			if (this.isSki)
			{
				// Ski speed is 10 × 0.3 × rigidbody speed, so a magnitude of 10 shows "30.0".
				str = str + " 速度" + (10f * this.skiRb.velocity.magnitude * 0.3f).ToString("0.0") + "km/h";
			}
			// Item checks go in order: ThrowingKnife, Wand, bow, and only then isAimWeapon.
			// Non-Japanese branches divide money by 100 (1500 shows 15.0), while the Japanese
			// branch shows the raw amount.
			if (Main.Spanish)
			{
				if (this.holdItem != null && this.holdItem.name == "ThrowingKnife")
				{
					this.StatusText2.text = string.Format("刀{1} 生命{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.main.zanKnife,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.holdItem != null && this.holdItem.name == "Wand")
				{
					this.StatusText2.text = string.Format("MP{1:f1} HP{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.mp,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.holdItem != null && this.holdItem.name == "bow")
				{
					this.StatusText2.text = string.Format("箭头{1} HP{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.main.zanKnife,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.isAimWeapon())
				{
					this.StatusText2.text = string.Format("枪{1}/{2} HP{4:f1} ${3:f1} ", new object[]
					{
						this.AVGEval,
						this.reload,
						this.magazine,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else
				{
					this.StatusText2.text = string.Format("HP{2:f1} 饥饿{3:f1} ${1:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.money / 100f,
						this.hp,
						this.hungry
					}) + str;
				}
			}
			else if (Main.English)
			{
				if (this.holdItem != null && this.holdItem.name == "ThrowingKnife")
				{
					this.StatusText2.text = string.Format("刀{1} 生命{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.main.zanKnife,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.holdItem != null && this.holdItem.name == "Wand")
				{
					this.StatusText2.text = string.Format("MP{1:f1} HP{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.mp,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.holdItem != null && this.holdItem.name == "bow")
				{
					this.StatusText2.text = string.Format("箭{1} HP{3:f1} ${2:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.main.zanKnife,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else if (this.isAimWeapon())
				{
					this.StatusText2.text = string.Format("枪{1}/{2} HP{4:f1} ${3:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.reload,
						this.magazine,
						this.money / 100f,
						this.hp
					}) + str;
				}
				else
				{
					this.StatusText2.text = string.Format("HP{2:f1} 饥饿{3:f1} ${1:f1} 评价{0:f1}", new object[]
					{
						this.AVGEval,
						this.money / 100f,
						this.hp,
						this.hungry
					}) + str;
				}
			}
			else if (this.holdItem != null && this.holdItem.name == "ThrowingKnife")
			{
				this.StatusText2.text = string.Format("残ナイフ{1} HP{3:f1} {2}円 評判{0:f1}", new object[]
				{
					this.AVGEval,
					this.main.zanKnife,
					this.money,
					this.hp
				}) + str;
			}
			else if (this.holdItem != null && this.holdItem.name == "Wand")
			{
				this.StatusText2.text = string.Format("MP{1:f1} HP{3:f1} {2}円 評判{0:f1}", new object[]
				{
					this.AVGEval,
					this.mp,
					this.money,
					this.hp
				}) + str;
			}
			else if (this.holdItem != null && this.holdItem.name == "bow")
			{
				this.StatusText2.text = string.Format("残矢{1} HP{3:f1} {2}円 評判{0:f1}", new object[]
				{
					this.AVGEval,
					this.main.zanKnife,
					this.money,
					this.hp
				}) + str;
			}
			else if (this.isAimWeapon())
			{
				this.StatusText2.text = string.Format("残弾{1}/{2} HP{4:f1} {3}円 評判{0:f1}", new object[]
				{
					this.AVGEval,
					this.reload,
					this.magazine,
					this.money,
					this.hp
				}) + str;
			}
			else
			{
				this.StatusText2.text = string.Format("HP{2:f1} 空腹{3:f1} {1}円 評判{0:f1}", new object[]
				{
					this.AVGEval,
					this.money,
					this.hp,
					this.hungry
				}) + str;
			}
			// In the batting box with a pitcher set, the ball, strike, out and home-run counts are
			// appended.
			if (this.main.inBatterBox && this.main.pitcherNo >= 0)
			{
				Text text = this.StatusText2;
				text.text = text.text + " B" + this.main.unfairBall + "S" + this.main.strikeBall + "O" + this.main.outCount + " HR" + this.main.homeRun;
			}
			if (Main.vr == 1 || this.main.UImode > 0)
			{
				this.StatusText2.text = string.Empty;
			}
		}

		/// <summary>
		/// Parents each eligible character within 5 units of character 2 to the given object and
		/// places it at a random x/z offset of up to 1 unit. The offset uses character 2's local y,
		/// so riders share its height.
		/// </summary>
		private void rideNearHuman(GameObject parent)
		{
			for (int i = 0; i < Main.chcc.Count; i++)
			{
				// Index 2 is the reference character and is skipped, along with dead, exited and
				// sleeping characters.
				if (!(Main.ch[i] == null) && i != 2 && !Main.chcc[i].isDead && !Main.chcc[i].isExit && !Main.chcc[i].isSleep)
				{
					if (Main.chcc[i].isNoRagDoll)
					{
						// The character that character 2 is holding (isDakko) is left alone.
						if (Main.chcc[2].isDakko != i)
						{
							float num = Vector3.Distance(Main.ch[2].transform.position, Main.ch[i].transform.position);
							if (num < 5f)
							{
								// The wait flag marks riders so that getoffNearHuman can find them
								// later.
								Main.chcc[i].wait = true;
								Main.ch[i].transform.SetParent(parent.transform);
								Vector3 vector = new Vector3(UnityEngine.Random.Range(-1f, 1f), Main.chcc[2].transform.localPosition.y, UnityEngine.Random.Range(-1f, 1f));
								Main.ch[i].transform.localPosition = Vector3.zero + vector;
								Main.chcc[i].personalSpace();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reverses rideNearHuman. Characters still waiting, parented to this object and within 5
		/// units of character 2 are released to the scene root, and their wait flag is cleared.
		/// </summary>
		private void getoffNearHuman(GameObject parent)
		{
			for (int i = 0; i < Main.chcc.Count; i++)
			{
				if (!(Main.ch[i] == null) && i != 2 && !Main.chcc[i].isDead && !Main.chcc[i].isExit && !Main.chcc[i].isSleep)
				{
					if (Main.chcc[i].isNoRagDoll)
					{
						if (Main.chcc[2].isDakko != i)
						{
							if (Main.chcc[i].wait)
							{
								if (Main.ch[i].transform.parent.gameObject == parent.gameObject)
								{
									float num = Vector3.Distance(Main.ch[2].transform.position, Main.ch[i].transform.position);
									if (num < 5f)
									{
										Main.chcc[i].wait = false;
										Main.ch[i].transform.parent = null;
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
