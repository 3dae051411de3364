/*
 * Runs a character's item and body actions as coroutines: riding between two lift points, knife
 * and syringe attacks on a target index, and throwing or dropping held items and dragged bodies.
 * It also picks costumes, restarts goals, keeps a small state stack and draws path lines. The
 * attack coroutines run on the acting character but write straight into the target's component
 * through Main.chcc. They clear `freeze` on both sides once the action lands. Many routines share
 * `freeze`, `holdItem`, `isItemHave` and `isDrag`, resetting them at the end of a sequence.
 * newGoal calls StopAllCoroutines before restarting eventSystem, so it cancels any item coroutine
 * still running on this character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

namespace Yandere
{ 
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// Snaps the root to liftStart, then each frame lerps toward liftGoal by deltaTime*0.3 of
		/// the remaining gap, so travel slows as it nears the goal (at 60 fps about 0.5% of the gap
		/// per frame). Once within 2 units it snaps exactly onto the goal and undoes the freeze,
		/// the kinematic flag and the SitDown pose.
		/// </summary>
		private IEnumerator moveLift()
		{
			base.transform.root.position = this.main.liftStart.transform.position;
			this.freeze = true;
			// Making the Rigidbody kinematic keeps physics from fighting the direct position
			// writes; the flag is restored after arrival.
			if (this.isSki)
			{
				base.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}
			this.anim.SetBool("SitDown", true);
			for (;;)
			{
				base.transform.root.position = Vector3.Lerp(base.transform.root.position, this.main.liftGoal.transform.position, Time.deltaTime * 0.3f);
				yield return null;
				// The distance is measured after the yield, so at least one frame of motion always
				// happens before the loop can end.
				float dist = Vector3.Distance(base.transform.root.position, this.main.liftGoal.transform.position);
				if (dist < 2f)
				{
					break;
				}
			}
			base.transform.root.position = this.main.liftGoal.transform.position;
			this.anim.SetBool("SitDown", false);
			if (this.isSki)
			{
				base.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			}
			this.freeze = false;
			yield break;
		}

		/// <summary>
		/// Mirror of moveLift: starts at liftGoal and lerps back to liftStart, with the same 2-unit
		/// stop and final snap.
		/// </summary>
		private IEnumerator moveLift2()
		{
			base.transform.root.position = this.main.liftGoal.transform.position;
			this.freeze = true;
			if (this.isSki)
			{
				base.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}
			this.anim.SetBool("SitDown", true);
			for (;;)
			{
				base.transform.root.position = Vector3.Lerp(base.transform.root.position, this.main.liftStart.transform.position, Time.deltaTime * 0.3f);
				yield return null;
				float dist = Vector3.Distance(base.transform.root.position, this.main.liftStart.transform.position);
				if (dist < 2f)
				{
					break;
				}
			}
			base.transform.root.position = this.main.liftStart.transform.position;
			this.anim.SetBool("SitDown", false);
			if (this.isSki)
			{
				base.transform.root.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			}
			this.freeze = false;
			yield break;
		}

		/// <summary>
		/// Turns toward the target for 3.2 seconds of frame time, then spawns blood at the target's
		/// torso and applies getDamage2 with the values 10 and 60, and finally unfreezes both
		/// characters.
		/// </summary>
		private IEnumerator KnifeAttack(int no)
		{
			float timer = 3.2f;
			while (timer > 0f)
			{
				timer -= Time.deltaTime;
				this.LookAtNow(no);
				yield return null;
			}
			this.main.getBloodFlush(Main.chcc[no].playerTorso.transform.position, Main.ch[no]);
			Main.chcc[no].getDamage2(this.no, "Spine", Main.chcc[no].playerTorso.transform.position, base.transform.forward, 10f, 60f);
			Main.chcc[no].freeze = false;
			this.freeze = false;
			yield break;
		}

		

		/// <summary>
		/// Acts only when the syringe is not yet empty. It marks the syringe empty before the 1.6 s
		/// wait, so a second call during that window does nothing. The branch is chosen by syr.no.
		/// Most branches wait another 5 seconds before changing the target, so their isDead, type
		/// or sleep checks reflect the state before that wait.
		/// </summary>
		private IEnumerator SyringeAttack(int no)
		{
			Syringe syr = this.holdItem.GetComponent<Syringe>();
			if (!syr.empty)
			{
				syr.empty = true;
				yield return new WaitForSeconds(1.6f);
				

				// 安全のためにnullチェック
				if (this.holdItem == null)
					yield break;

				// The held renderer's material is swapped to syringeMat[0] before any effect
				// applies.
				MeshRenderer smesh = this.holdItem.GetComponent<MeshRenderer>();
				Material smat = smesh.material;
				smesh.material = this.main.syringeMat[0];
				Main.chcc[no].freeze = false;
				this.freeze = false;
				if (Main.English)
				{
					this.showTalkText("我注射了\0\0\0\0\0\0 " + syr.mname);
				}
				else
				{
					this.showTalkText(syr.mname + "注入");
				}
				// Branch 0 runs only when caniOS returns true; otherwise syr.no 0 matches no later
				// branch and falls through to the final yield break.
				if (syr.no == 0 && this.main.caniOS())
				{
					if (!Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(5f);
						Main.chcc[no].wait = true;
						Main.chcc[no].anim.SetBool("APPREHENDED", true);
						yield return new WaitForSeconds(5f);
						// After 5 s in the APPREHENDED pose, the target takes getDamage2 with the
						// values 0 and 200.
						Main.chcc[no].getDamage2(this.no, "Spine", Main.chcc[no].playerTorso.transform.position, base.transform.forward, 0f, 200f);
						Main.chcc[no].wait = false;
					}
					yield break;
				}
				if (syr.no == 1)
				{
					if (Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(4f);
						// Heal and ThankYou are started on the target's MonoBehaviour, so they run
						// under the target's lifetime and stop with the target's own
						// StopAllCoroutines.
						Main.chcc[no].StartCoroutine(this.Heal(no));
						yield return new WaitForSeconds(1.5f);
						Main.chcc[no].StartCoroutine(this.ThankYou(no));
					}
					yield break;
				}
				if (syr.no == 2)
				{
					if (!Main.chcc[no].sleep && !Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(5f);
						Main.chcc[no].sleep = true;
						// The Animator and NavMeshAgent are turned off before restoreRagDoll so
						// they stop driving bones and position; the agent's update flags are
						// cleared before the agent is disabled.
						if (Main.chcc[no].anim && Main.chcc[no].anim.enabled)
						{
							Main.chcc[no].anim.enabled = false;
						}
						if (Main.chcc[no].agent && Main.chcc[no].agent.enabled)
						{
							Main.chcc[no].agent.updatePosition = false;
							Main.chcc[no].agent.updateRotation = false;
							Main.chcc[no].agent.enabled = false;
						}
						Main.chcc[no].restoreRagDoll(no, false, false);
						// Records the height at the moment the target falls asleep.
						Main.chcc[no].dropPositionY = Main.ch[no].transform.position.y;
						Main.chcc[no].showTalkText("ZZzzz");
						Main.chcc[no].sleepTimer = 300f;
						Main.chcc[no].murderNo = -1;
						// Cancels everything the target was running, including coroutines started
						// on it by others.
						Main.chcc[no].StopAllCoroutines();
					}
					else if (Main.chcc[no].sleep && !Main.chcc[no].isDead)
					{
						Main.chcc[no].showTalkText("ZZzzz");
						Main.chcc[no].sleepTimer = 300f;
						Main.chcc[no].murderNo = -1;
					}
					yield break;
				}
				if (syr.no == 3)
				{
					if (Main.chcc[no].type < 50 && !Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(5f);
						Main.chcc[no].wait = true;
						Main.chcc[no].anim.SetBool("APPREHENDED", true);
						yield return new WaitForSeconds(5f);
						Main.chcc[no].wait = false;
						Main.chcc[no].anim.SetBool("APPREHENDED", false);
						Main.chcc[no].murderNo = -1;
						Main.chcc[no].makeZombie(no);
					}
					yield break;
				}
				if (syr.no == 4)
				{
					if (Main.chcc[no].type < 50 && !Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(5f);
						// Adds 50 with no cap applied here.
						Main.chcc[no].urine += 50f;
					}
					yield break;
				}
				if (syr.no == 5)
				{
					// Needs a type above 50 other than 54, which matches the types RestoreZombie
					// converts back.
					if (Main.chcc[no].type > 50 && !Main.chcc[no].isDead && Main.chcc[no].type != 54)
					{
						yield return new WaitForSeconds(5f);
						this.RestoreZombie(no);
						yield return new WaitForSeconds(5f);
						Main.chcc[no].freeze = false;
						Main.chcc[no].murderNo = -1;
						Main.chcc[no].StartCoroutine(this.ThankYou(no));
					}
					yield break;
				}
				else if (syr.no == 6)
				{
					if (!Main.chcc[no].isDead)
					{
						yield return new WaitForSeconds(5f);
						Main.chcc[no].hungry = 100f;
					}
					yield break;
				}
				else if (syr.no == 7)
				{
					// Applies at once, with no wait and no isDead check.
					Main.chcc[no].hp = Main.chcc[no].hpMax;
					yield break;
				}
				else if (syr.no == 8)
				{
					// Branches 8 and 9 share one shape: freeze the target, stop the animator with
					// speed 0, and overwrite material slots 0 and 1. The renderer must have at
					// least two slots. isIced and isRocked are set as opposites, so only one look
					// is active at a time.
					if (Main.chcc[no].type != 45 && Main.chcc[no].type != 47 && Main.chcc[no].type != 54 && Main.chcc[no].skinRender != null)
					{
						Main.chcc[no].freeze = true;
						Main.chcc[no].isIced = true;
						Main.chcc[no].isRocked = false;
						Main.chcc[no].anim.speed = 0f;
						Material[] mats = Main.chcc[no].skinRender.materials;
						mats[0] = this.main.iced;
						mats[1] = this.main.iced;
						Main.chcc[no].skinRender.sharedMaterials = mats;
					}
					yield break;
				}
				else if (syr.no == 9)
				{
					if (Main.chcc[no].type != 45 && Main.chcc[no].type != 47 && Main.chcc[no].type != 54 && Main.chcc[no].skinRender != null)
					{
						Main.chcc[no].freeze = true;
						Main.chcc[no].isRocked = true;
						Main.chcc[no].isIced = false;
						Main.chcc[no].anim.speed = 0f;
						Material[] mats2 = Main.chcc[no].skinRender.materials;
						mats2[0] = this.main.petrify;
						mats2[1] = this.main.petrify;
						Main.chcc[no].skinRender.sharedMaterials = mats2;
					}
					yield break;
				}
			}
			// Reached when the syringe was already empty.
			yield break;
		}

		/// <summary>
		/// Turns a type above 50 (except 54) back into a human type. Explicit pairs come first
		/// (52→45, 53→47, 55→48, 57→46, 56→49); for other types the new type comes from the index.
		/// For example, with TeacherStartNo 30 and classMax 5: index 12 → 0, 35 → 2, 32 → 1, 36 → 3
		/// and 39 → 41. If no case matches, the type is left as is, but everything after still
		/// runs.
		/// </summary>
		private void RestoreZombie(int no)
		{
			if (no < 0)
			{
				return;
			}
			if (Main.chcc[no].type < 50)
			{
				return;
			}
			if (Main.chcc[no].type == 50)
			{
				return;
			}
			if (Main.chcc[no].type == 54)
			{
				return;
			}
			if (Main.chcc[no].type == 52)
			{
				Main.chcc[no].type = 45;
			}
			else if (Main.chcc[no].type == 53)
			{
				Main.chcc[no].type = 47;
			}
			else if (Main.chcc[no].type == 55)
			{
				Main.chcc[no].type = 48;
			}
			else if (Main.chcc[no].type == 57)
			{
				Main.chcc[no].type = 46;
			}
			else if (Main.chcc[no].type == 56)
			{
				Main.chcc[no].type = 49;
			}
			else if (no < Main.TeacherStartNo)
			{
				Main.chcc[no].type = 0;
			}
			else if (no == Main.TeacherStartNo + Main.classMax)
			{
				Main.chcc[no].type = 2;
			}
			else if (no < Main.TeacherStartNo + Main.classMax)
			{
				Main.chcc[no].type = 1;
			}
			else if (no == Main.TeacherStartNo + Main.classMax + 1)
			{
				Main.chcc[no].type = 3;
			}
			else if (no == Main.TeacherStartNo + Main.classMax + 2)
			{
				Main.chcc[no].type = 4;
			}
			else if (no == Main.TeacherStartNo + Main.classMax + 3)
			{
				Main.chcc[no].type = 40;
			}
			else if (no == Main.TeacherStartNo + Main.classMax + 4)
			{
				Main.chcc[no].type = 41;
			}
			else if (no == 64)
			{
				Main.chcc[no].type = 5;
			}
			// The message goes out through the component at index 2, whatever index is being
			// restored.
			this.main.SetMissionComplete(11);
			if (Main.English)
			{
				Main.chcc[2].showMessage(string.Concat(new object[]
				{
					"#",
					no + 1,
					" ",
					this.getName(no),
					" 修复"
				}));
			}
			else
			{
				Main.chcc[2].showMessage(string.Concat(new object[]
				{
					"#",
					no + 1,
					" ",
					this.getName(no),
					"が人間に戻った"
				}));
			}
			// anim may still be null at this point, so it is fetched from mecanim before the
			// zombie bools are cleared and idle is forced.
			if (Main.chcc[no].anim == null && Main.chcc[no].mecanim != null)
			{
				Main.chcc[no].anim = Main.chcc[no].mecanim.GetComponent<Animator>();
			}
			if (Main.chcc[no].anim != null)
			{
				Main.chcc[no].anim.SetBool("Zombie", false);
				Main.chcc[no].anim.SetBool("ZomCrawl", false);
				Main.chcc[no].anim.SetBool("ZomWalk", false);
				Main.chcc[no].anim.SetBool("ZomEat", false);
				Main.chcc[no].anim.CrossFade("idle", 0f);
			}
			Main.chcc[no].freeze = true;
			if (Main.English)
			{
				Main.chcc[no].showTalkText("什么?");
			}
			else if (Main.chcc[no].sex == 0)
			{
				Main.chcc[no].showTalkText("あれ？\n私どうしたの？");
			}
			else
			{
				Main.chcc[no].showTalkText("あれ？\n俺どうしたの？");
			}
			this.UpdateStatusName(no);
			// Non-player characters, and every character in Auto mode, get state 0 and a fresh
			// eventSystem through newGoal.
			if (no != this.playerNo || Main.Auto)
			{
				Main.chcc[no].state = 0;
				Main.chcc[no].newGoal();
			}
			if (no == this.playerNo)
			{
				Main.chcc[no].cc.enabled = true;
			}
		}

		/// <summary>
		/// Sets isItemHave to -1 for the whole swing so other code sees empty hands. It waits a
		/// frame on each side of the Swing3 trigger plus 0.9 s. Then it detaches the item, turns on
		/// physics and fires an impulse of 25 forward and 4 down. Only the first collider found
		/// (box, then capsule, then sphere) stops being a trigger.
		/// </summary>
		private IEnumerator ItemRolling()
		{
			if (this.holdItem == null)
			{
				yield break;
			}
			int isItemHave2 = this.isItemHave;
			this.isItemHave = -1;
			yield return null;
			this.anim.SetTrigger("Swing3");
			yield return null;
			yield return new WaitForSeconds(0.9f);
			this.holdItem.transform.parent = null;
			this.holdItem.GetComponent<Rigidbody>().isKinematic = false;
			if (this.holdItem.GetComponent<BoxCollider>())
			{
				this.holdItem.GetComponent<BoxCollider>().isTrigger = false;
			}
			else if (this.holdItem.GetComponent<CapsuleCollider>())
			{
				this.holdItem.GetComponent<CapsuleCollider>().isTrigger = false;
			}
			else if (this.holdItem.GetComponent<SphereCollider>())
			{
				this.holdItem.GetComponent<SphereCollider>().isTrigger = false;
			}
			this.holdItem.GetComponent<Rigidbody>().AddForce(base.transform.forward * 25f + Vector3.down * 4f, ForceMode.Impulse);
			this.isItemHave = isItemHave2;
			this.isItemHave = -1;
			this.holdItem = null;
			yield break;
		}

		/// <summary>
		/// Drops or throws the held item; for the player, weapon aiming is switched off first.
		/// </summary>
		private IEnumerator ItemDrop(bool throwMode)
		{
			if (this.holdItem == null)
			{
				yield break;
			}
			if (this.isAimWeapon() && this.no == this.playerNo)
			{
				this.AimWeaponOff();
			}
			int isItemHave2 = this.isItemHave;
			this.isItemHave = -1;
			// Items are matched by exact GameObject name. Bombs, mines and fireworks are armed
			// even on a plain drop, not only on a throw.
			if (this.holdItem.name == "TimeBomb" || this.holdItem.name == "BigTimeBomb")
			{
				this.holdItem.GetComponent<TimeBomb>().trigger = true;
			}
			if (this.holdItem.name == "Mine" || this.holdItem.name == "BigMine")
			{
				this.holdItem.GetComponent<Mime>().trigger = true;
			}
			if (this.holdItem.name == "FireWorks")
			{
				this.holdItem.GetComponent<FireWorks>().timer = 5f;
			}
			// A throw adds the Swing3 animation and a 0.4 s delay before release.
			if (throwMode)
			{
				this.anim.SetTrigger("Swing3");
				yield return new WaitForSeconds(0.4f);
			}
			this.holdItem.transform.parent = null;
			if (this.holdItem.GetComponent<BoxCollider>())
			{
				this.holdItem.GetComponent<BoxCollider>().isTrigger = false;
			}
			else if (this.holdItem.GetComponent<CapsuleCollider>())
			{
				this.holdItem.GetComponent<CapsuleCollider>().isTrigger = false;
			}
			else if (this.holdItem.GetComponent<SphereCollider>())
			{
				this.holdItem.GetComponent<SphereCollider>().isTrigger = false;
			}
			Rigidbody rb = this.holdItem.GetComponent<Rigidbody>();
			// Unlike ItemRolling, a missing Rigidbody is tolerated; the item is simply unparented.
			// Gravity is forced on, and only a throw adds the impulse of 10 forward and 3 up.
			if (rb != null)
			{
				rb.isKinematic = false;
				rb.useGravity = true;
				if (throwMode)
				{
					rb.AddForce(base.transform.forward * 10f + Vector3.up * 3f, ForceMode.Impulse);
				}
			}
			this.holdItem = null;
			yield break;
		}

		/// <summary>
		/// isDrag holds the dragged character's index, with -1 meaning none. Crouch is cleared
		/// before the swing.
		/// </summary>
		private IEnumerator BodyThrow()
		{
			if (this.isDrag < 0)
			{
				yield break;
			}
			this.isCrouch = false;
			this.anim.SetBool("Crouch", false);
			yield return null;
			this.anim.SetTrigger("Swing3");
			yield return null;
			yield return new WaitForSeconds(0.4f);
			// Checked again after the wait, because dragging may have ended during the swing.
			if (this.isDrag < 0)
			{
				yield break;
			}
			this.dragDisConnect(this.isDrag);
			// The body is disconnected first so the impulse of 170 forward and 60 up acts on free
			// hip and torso bodies.
			Main.chcc[this.isDrag].playerHipmaster.GetComponent<Rigidbody>().AddForce(base.transform.forward * 170f + Vector3.up * 60f, ForceMode.Impulse);
			Main.chcc[this.isDrag].playerTorso.GetComponent<Rigidbody>().AddForce(base.transform.forward * 170f + Vector3.up * 60f, ForceMode.Impulse);
			this.isDrag = -1;
			yield break;
		}

		/// <summary>
		/// Each call adds another 3 degrees about local z to both eyebrows, so repeated calls build
		/// up.
		/// </summary>
		public void setEyebrow(int no, float val)
		{
			Main.chcc[no].eyebrow_left.transform.Rotate(new Vector3(0f, 0f, 1f) * 3f);
			Main.chcc[no].eyebrow_right.transform.Rotate(new Vector3(0f, 0f, 1f) * 3f);
		}

		/// <summary>
		/// Types 1–5 get a fixed costume, and types 40, 41, 46 and 48 keep their current cosNo; for
		/// all of these the hair setup is reapplied. Any other positive type returns unchanged.
		/// Type 0 or below picks a costume from env1.uniform (sex 0) or uniform2 (sex 1).
		/// </summary>
		public void setSchoolUniform()
		{
			if (this.main == null)
			{
				return;
			}
			if (this.type >= 1 && this.type <= 3)
			{
				this.cosNo = 2;
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
			else if (this.type == 5)
			{
				this.cosNo = 11;
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
			else if (this.type == 4)
			{
				this.cosNo = 12;
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
			else if (this.type == 46 || this.type == 48)
			{
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
			else if (this.type == 40 || this.type == 41)
			{
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
			else
			{
				if (this.type > 0)
				{
					return;
				}
				int cosNo = 0;
				if (this.sex == 0 && this.model == 0)
				{
					if (this.main.env1.uniform == 0)
					{
						// Later checks override earlier ones. For example, index 21: 21%4=1 keeps
						// 1, then 21%20=1 gives 14. Index 8: 8%4=0 gives 10, and 8%20=8 leaves it
						// at 10.
						cosNo = 1;
						if (this.no % 4 == 0)
						{
							cosNo = 10;
						}
						if (this.no % 4 == 2)
						{
							cosNo = 13;
						}
						if (this.no % 20 == 1)
						{
							cosNo = 14;
						}
						if (this.no % 20 == 3)
						{
							cosNo = 16;
						}
						if (this.no % 20 == 5)
						{
							cosNo = 19;
						}
					}
					else if (this.main.env1.uniform == 1)
					{
						cosNo = 0;
					}
					else if (this.main.env1.uniform == 2)
					{
						cosNo = 30;
					}
					else if (this.main.env1.uniform == 3)
					{
						cosNo = 31;
					}
					else if (this.main.env1.uniform == 5)
					{
						cosNo = 36;
					}
					else if (this.main.env1.uniform == 6)
					{
						cosNo = 37;
					}
					else if (this.main.env1.uniform == 7)
					{
						cosNo = 38;
					}
					else if (this.main.env1.uniform == 8)
					{
						cosNo = 42;
					}
					else if (this.main.env1.uniform == 9)
					{
						cosNo = 43;
					}
					else if (this.main.env1.uniform == 10)
					{
						cosNo = 44;
					}
					else if (this.main.env1.uniform == 4)
					{
						// Uniform setting 4 is a 50/50 random pick between the patterned set and
						// costume 0.
						if (UnityEngine.Random.Range(0, 10000) < 5000)
						{
							cosNo = 1;
							if (this.no % 4 == 0)
							{
								cosNo = 10;
							}
							if (this.no % 4 == 2)
							{
								cosNo = 13;
							}
							if (this.no % 20 == 1)
							{
								cosNo = 14;
							}
							if (this.no % 20 == 3)
							{
								cosNo = 16;
							}
							if (this.no % 20 == 5)
							{
								cosNo = 19;
							}
						}
						else
						{
							cosNo = 0;
						}
					}
					// For uniform settings 2–7, club numbers 100–110 other than 103 override the
					// choice with 45 (46 for model 1).
					if (this.main.env1.uniform >= 2 && this.main.env1.uniform <= 7)
					{
						if (this.clubNo >= 100 && this.clubNo <= 110 && this.clubNo != 103)
						{
							cosNo = 45;
						}
					}
				}
				else if (this.sex == 0 && this.model == 1)
				{
					if (this.main.env1.uniform == 0)
					{
						cosNo = 1;
					}
					else if (this.main.env1.uniform == 1)
					{
						cosNo = 0;
					}
					else if (this.main.env1.uniform == 2)
					{
						cosNo = 30;
					}
					else if (this.main.env1.uniform == 3)
					{
						cosNo = 31;
					}
					else if (this.main.env1.uniform == 5)
					{
						cosNo = 33;
					}
					else if (this.main.env1.uniform == 6)
					{
						cosNo = 34;
					}
					else if (this.main.env1.uniform == 7)
					{
						cosNo = 35;
					}
					else if (this.main.env1.uniform == 8)
					{
						cosNo = 39;
					}
					else if (this.main.env1.uniform == 9)
					{
						cosNo = 40;
					}
					else if (this.main.env1.uniform == 10)
					{
						cosNo = 41;
					}
					else if (this.main.env1.uniform == 4)
					{
						if (UnityEngine.Random.Range(0, 10000) < 5000)
						{
							cosNo = 1;
						}
						else
						{
							cosNo = 0;
						}
					}
					if (this.main.env1.uniform >= 2 && this.main.env1.uniform <= 7)
					{
						if (this.clubNo >= 100 && this.clubNo <= 110 && this.clubNo != 103)
						{
							cosNo = 46;
						}
					}
				}
				else if (this.sex == 1)
				{
					if (this.main.env1.uniform2 == 0)
					{
						cosNo = 6;
					}
					else if (this.main.env1.uniform2 == 1)
					{
						cosNo = 0;
					}
					else if (this.main.env1.uniform2 == 2)
					{
						cosNo = 7;
					}
					else if (this.main.env1.uniform2 == 3)
					{
						cosNo = 7;
					}
					else if (this.main.env1.uniform2 == 5)
					{
						cosNo = 8;
					}
					else if (this.main.env1.uniform2 == 6)
					{
						cosNo = 9;
					}
					else if (this.main.env1.uniform2 == 7)
					{
						cosNo = 10;
					}
					else if (this.main.env1.uniform2 == 4)
					{
						if (UnityEngine.Random.Range(0, 10000) < 5000)
						{
							cosNo = 6;
						}
						else
						{
							cosNo = 0;
						}
					}
				}
				if (this.cosNo != cosNo)
				{
					this.cosNo = cosNo;
				}
				// setupHair is called on every path through this branch, so the costume is
				// reapplied even when cosNo did not change.
				this.main.setupHair(this.no, this.hairNo, this.rev, this.hairColor, this.eyeColor, this.megane, this.cosNo);
			}
		}

		/// <summary>
		/// Works only on dead characters. If the player is dragging the body, the drag is released
		/// first.
		/// </summary>
		private void makeDeadbodyToExit(int no)
		{
			if (no < 0)
			{
				return;
			}
			if (!Main.chcc[no].isDead)
			{
				return;
			}
			if (Main.chcc[this.playerNo].isDrag == no)
			{
				Main.chcc[this.playerNo].dragDisConnect(no);
				Main.chcc[this.playerNo].isDrag = -1;
			}
			if (Main.chcc[no].type == 50 || Main.chcc[no].type == 54)
			{
				Main.chcc[no].StopAllCoroutines();
				// For types 50 and 54 the object is destroyed and both array slots are set to
				// null, so later code must null-check these entries; other types are only flagged
				// isExit.
				UnityEngine.Object.Destroy(Main.ch[no].gameObject);
				Main.ch[no] = null;
				Main.chcc[no] = null;
			}
			else
			{
				Main.chcc[no].isExit = true;
			}
		}

		/// <summary>
		/// A new goal is refused while the character is held frozen by the player, asleep, dead or
		/// exiting. It is also refused for the non-Auto player and in states 1, 3 or 4. Otherwise
		/// the state and goal are stored, goalNo is reset to -1 and newGoal restarts the behaviour.
		/// </summary>
		public void newGoal0(int state0, GameObject goal0)
		{
			if (this.freeze && Main.chcc[this.playerNo].isDakko == this.no)
			{
				return;
			}
			if (this.sleep)
			{
				return;
			}
			if (this.isDead || this.isExit)
			{
				return;
			}
			if (this.playerNo == this.no && !Main.Auto)
			{
				return;
			}
			if (this.state == 1)
			{
				return;
			}
			if (this.state == 4)
			{
				return;
			}
			if (this.state == 3)
			{
				return;
			}
			this.state = state0;
			this.goal = goal0;
			this.goalNo = -1;
			this.newGoal();
		}

		/// <summary>
		/// Ends any conversation, then stops every coroutine on this character, including the item
		/// coroutines in this file, before restarting eventSystem.
		/// </summary>
		public void newGoal()
		{
			if (this.isDead || this.isExit)
			{
				return;
			}
			if (this.playerNo == this.no && !Main.Auto)
			{
				return;
			}
			if (this.isCommunicate)
			{
				this.stopTaklingEachOther();
			}
			base.StopAllCoroutines();
			base.StartCoroutine(this.eventSystem());
		}

		/// <summary>
		/// Animator info for layer 0 is cached only while the animator is enabled; otherwise the
		/// previous values stay in place.
		/// </summary>
		private void CacheUpdate()
		{
			this.transformForward = base.transform.forward;
			if (this.anim && this.anim.enabled)
			{
				this._transitionInfo = this.anim.GetAnimatorTransitionInfo(0);
			}
			if (this.anim && this.anim.enabled)
			{
				this._stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
			}
		}

		/// <summary>
		/// Saves the current state and advances. The pointer is clamped to the last slot, so on a
		/// full stack the top entry is overwritten. For example, with Length 4, pushes after the
		/// third leave stackPoint at 3.
		/// </summary>
		public void pushTalk()
		{
			if (this.no == this.playerNo && !Main.Auto)
			{
				return;
			}
			this.stateStack[this.stackPoint].state = this.state;
			this.stackPoint++;
			if (this.stackPoint >= this.stateStack.Length)
			{
				this.stackPoint = this.stateStack.Length - 1;
			}
		}

		/// <summary>
		/// Pops by stepping back, clamped at 0, so popping more times than was pushed keeps
		/// returning slot 0.
		/// </summary>
		public void popTalk()
		{
			if (this.no == this.playerNo && !Main.Auto)
			{
				return;
			}
			this.stackPoint--;
			if (this.stackPoint < 0)
			{
				this.stackPoint = 0;
			}
			this.state = this.stateStack[this.stackPoint].state;
		}

		/// <summary>
		/// Draws only when index lies in 1..corners-1. Corners already passed are moved to the
		/// current position. Every point is raised by half the head's world y; for example, head y
		/// 1.6 lifts the line by 0.8.
		/// </summary>
		private void LineRender()
		{
			if (this.LR == null)
			{
				return;
			}
			if (this.path == null)
			{
				return;
			}
			if (this.path.corners == null)
			{
				return;
			}
			if (this.index < 1)
			{
				return;
			}
			if (this.index >= this.path.corners.Length)
			{
				return;
			}
			this.LR.SetVertexCount(this.path.corners.Length);
			for (int i = 0; i < this.path.corners.Length; i++)
			{
				Vector3 p = this.path.corners[i];
				if (i < this.index)
				{
					p = base.transform.position;
				}
				this.LR.SetPosition(i, p + 0.5f * this.playerHead.transform.position.y * Vector3.up);
			}
		}

		/// <summary>
		/// Replaces whatever LR held with a two-point segment.
		/// </summary>
		private void gunLine(Vector3 pos1, Vector3 pos2)
		{
			this.LR.SetVertexCount(2);
			this.LR.SetPosition(0, pos1);
			this.LR.SetPosition(1, pos2);
		}
	}
}
