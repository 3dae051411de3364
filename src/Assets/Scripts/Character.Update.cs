/*
 * Runs one frame of a character's life: load, menu and pause gates, then hiding or removing
 * characters that leave the scene, then timers and bodily meters (urine, power, hungry, o2, mp,
 * emotion). After that it handles death, sleep, freeze and fall landings, and dispatches to Mob,
 * Zombie or Player. Remaining characters react to what they witness (murder, swings, zombies,
 * corpses, toilet intruders), pick needs-driven goals, and finally walk a NavMesh path corner by
 * corner. Characters reach each other through the shared Main.ch and Main.chcc lists, indexed by
 * character number. The method is a long chain of early returns, so where a block sits decides
 * which characters ever reach it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

namespace Yandere
{
	public partial class Character :MonoBehaviour
	{
		/// <summary>
		/// Unity calls this once per frame on each active, enabled instance. Many branches end in
		/// return, so a later block only runs for characters that passed every earlier gate; moving
		/// a block changes who it affects.
		/// </summary>
		private void Update()
		{
			// Nothing runs until main exists and has finished loading. loadComplete is tested
			// again further down, after the menu and pause gates.
			if (this.main == null || !this.main.loadComplete)
			{
				return;
			}
			// Type 0 characters whose number is above env1.studentMax are torn down every frame:
			// items dropped, bag and kasa destroyed, animator, agent and renderers disabled. A
			// studentMax of -1 turns the cap off. Example: with studentMax 20, character 21 hides
			// here and returns, so none of its later logic ever runs. The isExit branch below
			// repeats the same teardown.
			if (this.type == 0 && this.main.env1.studentMax != -1 && this.no > this.main.env1.studentMax)
			{
				this.setupNPC2(this.no, true);
				// Clearing isItemHave to -1 and holdItem to null after the drop keeps the drop
				// from repeating on the next frame.
				if (this.holdItem != null)
				{
					this.ItemDrop(this.holdItem);
					this.isItemHave = -1;
					this.holdItem = null;
				}
				if (this.holdItem2 != null)
				{
					this.ItemDrop(this.holdItem2);
					this.isItemHave2 = -1;
					this.holdItem2 = null;
				}
				if (this.myBag)
				{
					Object.Destroy(this.myBag);
				}
				// restoreRagDoll is only called while rb is non-kinematic, so frames where the
				// rigidbody is already kinematic skip it.
				if (!this.rb.isKinematic)
				{
					this.restoreRagDoll(this.no, true, true);
				}
				// Each disable is guarded by an enabled test, so after the first frame these
				// checks change nothing.
				if (this.anim && this.anim.enabled)
				{
					this.anim.enabled = false;
				}
				if (this.agent && this.agent.enabled)
				{
					this.agent.enabled = false;
				}
				if (this.skinRender && this.skinRender.enabled)
				{
					this.skinRender.enabled = false;
				}
				if (this.myHair && this.myHair.enabled)
				{
					this.myHair.enabled = false;
				}
				if (this.myHair2 && this.myHair2.enabled)
				{
					this.myHair2.enabled = false;
				}
				if (this.myHair3 && this.myHair3.enabled)
				{
					this.myHair3.enabled = false;
				}
				if (this.myMegane && this.myMegane.enabled)
				{
					this.myMegane.enabled = false;
				}
				// Baloon is a GameObject, so its state is read through active and changed with
				// SetActive rather than an enabled flag.
				if (this.Baloon && this.Baloon.active)
				{
					this.Baloon.SetActive(false);
				}
				if (this.armBand && this.armBand.enabled)
				{
					this.armBand.enabled = false;
				}
				if (this.kasa != null)
				{
					Object.Destroy(this.kasa);
				}
				return;
			}
			// The NavMeshAgent is switched off on any frame where isNoRagDoll is false.
			if (!this.isNoRagDoll && this.agent != null && this.agent.enabled)
			{
				this.agent.enabled = false;
			}
			// When playerHipmaster is null, exactly one of these two calls happens. Live, awake,
			// unfrozen characters get setupNPC with true, and frozen, sleeping or dead ones get it
			// with false.
			if (this.playerHipmaster == null && !this.freeze && !this.sleep && !this.isDead)
			{
				this.setupNPC(this.no, true);
			}
			if (this.playerHipmaster == null && (this.freeze || this.sleep || this.isDead))
			{
				this.setupNPC(this.no, false);
			}
			// magicFlag stops the whole update here, after setupNPC but before any timer or
			// animation work.
			if (this.magicFlag)
			{
				return;
			}
			// The Animator is found lazily, first from mecanim and, for character numbers 45, 47
			// and 2, from this object itself. This only happens for live, awake, present
			// characters with useLOD below 3.
			if (!this.isDead && !this.sleep && !this.isExit && this.useLOD < 3)
			{
				if (this.anim == null && this.mecanim != null)
				{
					this.anim = this.mecanim.GetComponent<Animator>();
				}
				if (this.no == 45 && this.anim == null)
				{
					this.anim = base.GetComponent<Animator>();
				}
				if (this.no == 47 && this.anim == null)
				{
					this.anim = base.GetComponent<Animator>();
				}
				if (this.no == 2 && this.anim == null)
				{
					this.anim = base.GetComponent<Animator>();
				}
			}
			// For the controlled character, leaving a swing is forced by jumping, death, isSleep
			// or ragdoll (isNoRagDoll false). The onSwing flag is cleared, the character is
			// unparented, the swing's axis and rotation are zeroed, and scale is reset to a
			// uniform height. The two swings are handled by identical blocks.
			if (this.no == this.playerNo)
			{
				this.setupNPC2(this.no, true);
				if (this.main.onSwing && (this.isJump || this.isDead || this.isSleep || !this.isNoRagDoll))
				{
					this.main.onSwing = false;
					base.transform.parent = null;
					this.main.swing_axis = 0f;
					this.main.swing.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
					// Once unparented, localScale no longer inherits from the swing, so it is set
					// back to height on all three axes.
					base.transform.localScale = new Vector3(this.height, this.height, this.height) * 1f;
				}
				if (this.main.onSwing2 && (this.isJump || this.isDead || this.isSleep || !this.isNoRagDoll))
				{
					this.main.onSwing2 = false;
					base.transform.parent = null;
					this.main.swing_axis2 = 0f;
					this.main.swing2.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
					base.transform.localScale = new Vector3(this.height, this.height, this.height) * 1f;
				}
				// The same four conditions also pull the player out of the krutil. inKrutil is
				// cleared before getoffNearHuman is called with main.krutil.
				if (this.isJump || this.isDead || this.isSleep || !this.isNoRagDoll)
				{
					if (this.main.inKrutil)
					{
						base.transform.parent = null;
						this.main.inKrutil = false;
						this.getoffNearHuman(this.main.krutil);
					}
				}
			}
			// While the top menu is showing, the player only updates its balloon and characters of
			// type 50 and above do nothing. Other NPCs carry on through the rest of the method.
			if (Main.isTopMenu)
			{
				if (this.no == this.playerNo)
				{
					this.BaloonUpdate();
					return;
				}
				if (this.type >= 50)
				{
					return;
				}
			}
			if (!this.main.loadComplete3)
			{
				return;
			}
			// During pause, the speed parameter is zeroed so walk cycles freeze. The second test
			// returns for characters without an Animator.
			if (Main.pause && this.anim)
			{
				this.anim.SetFloat("speed", 0f);
				return;
			}
			if (Main.pause)
			{
				return;
			}
			if (!this.main.loadComplete)
			{
				return;
			}
			// A dead controlled character calls GameOver2 every frame and does nothing else.
			if (this.no == this.playerNo && this.isDead)
			{
				this.BaloonUpdate();
				this.GameOver2();
				return;
			}
			// A character flagged isExit gets the same teardown as a character over the student
			// cap, then returns.
			if (this.isExit)
			{
				this.setupNPC2(this.no, true);
				if (this.holdItem != null)
				{
					this.ItemDrop(this.holdItem);
					this.isItemHave = -1;
					this.holdItem = null;
				}
				if (this.holdItem2 != null)
				{
					this.ItemDrop(this.holdItem2);
					this.isItemHave2 = -1;
					this.holdItem2 = null;
				}
				if (this.myBag)
				{
					Object.Destroy(this.myBag);
				}
				if (!this.rb.isKinematic)
				{
					this.restoreRagDoll(this.no, true, true);
				}
				if (this.anim && this.anim.enabled)
				{
					this.anim.enabled = false;
				}
				if (this.agent && this.agent.enabled)
				{
					this.agent.enabled = false;
				}
				if (this.skinRender && this.skinRender.enabled)
				{
					this.skinRender.enabled = false;
				}
				if (this.myHair && this.myHair.enabled)
				{
					this.myHair.enabled = false;
				}
				if (this.myHair2 && this.myHair2.enabled)
				{
					this.myHair2.enabled = false;
				}
				if (this.myHair3 && this.myHair3.enabled)
				{
					this.myHair3.enabled = false;
				}
				if (this.myMegane && this.myMegane.enabled)
				{
					this.myMegane.enabled = false;
				}
				if (this.Baloon && this.Baloon.active)
				{
					this.Baloon.SetActive(false);
				}
				if (this.armBand && this.armBand.enabled)
				{
					this.armBand.enabled = false;
				}
				if (this.kasa != null)
				{
					Object.Destroy(this.kasa);
				}
				return;
			}
			// myHairMeganeSetup is retried every frame for sex 0, type below 45, useLOD below 3,
			// until myHair or myHair2 has been assigned.
			if (this.myHair == null && this.myHair2 == null && this.sex == 0 && this.type < 45 && this.useLOD < 3)
			{
				this.myHairMeganeSetup();
			}
			// Countdown timers only decrease while non-negative, so each one settles just below
			// zero. Later code treats <= 0 or < 0 as expired, and resetting the timer re-arms it.
			if (this.timerFast >= 0f)
			{
				this.timerFast -= Time.deltaTime;
			}
			if (this.timerFast2 >= 0f)
			{
				this.timerFast2 -= Time.deltaTime;
			}
			if (this.timer3 >= 0f)
			{
				this.timer3 -= Time.deltaTime;
			}
			if (this.pointTimer >= 0f)
			{
				this.pointTimer -= Time.deltaTime;
			}
			// Dead branch. It blanks speech, forgets targetedTeacher once that teacher is dead
			// too, and unlinks the lover. The partner's lover field is only cleared if it points
			// back at this character.
			if (this.isDead)
			{
				this.showTalkText(string.Empty);
				if (this.targetedTeacher != -1 && Main.chcc[this.targetedTeacher].isDead)
				{
					this.targetedTeacher = -1;
				}
				if (this.lover >= 0)
				{
					if (Main.chcc[this.lover].lover == this.no)
					{
						Main.chcc[this.lover].lover = -1;
					}
					this.lover = -1;
				}
				// Dead characters of type 50 or 54 are removed once ztimer runs out. If the player
				// is dragging this one, the drag is released first, then coroutines stop, the
				// GameObject is destroyed and both Main.ch and Main.chcc slots become null. Other
				// code must therefore null-check those slots.
				if (this.type == 50 || this.type == 54)
				{
					if (this.ztimer >= 0f)
					{
						this.ztimer -= Time.deltaTime;
					}
					else
					{
						if (Main.chcc[this.playerNo].isDrag == this.no)
						{
							Main.chcc[this.playerNo].dragDisConnect(this.isDrag);
							Main.chcc[this.playerNo].isDrag = -1;
						}
						base.StopAllCoroutines();
						Object.Destroy(base.gameObject);
						Main.ch[this.no] = null;
						Main.chcc[this.no] = null;
						return;
					}
				}
				if (this.anim && this.anim.enabled)
				{
					this.anim.enabled = false;
				}
				if (this.agent && this.agent.enabled)
				{
					this.agent.enabled = false;
				}
				if (this.kasa != null)
				{
					Object.Destroy(this.kasa);
				}
				// Dead bodies that are not rendered and are more than 20 units from the camera
				// have all renderers turned off. Otherwise they are turned back on, with the
				// armband only if isArmBand is set. Either way a dead character returns here every
				// frame.
				if (!this.isRendere && this.distCamera > 20f)
				{
					if (this.skinRender && this.skinRender.enabled)
					{
						this.skinRender.enabled = false;
					}
					if (this.myHair && this.myHair.enabled)
					{
						this.myHair.enabled = false;
					}
					if (this.myHair2 && this.myHair2.enabled)
					{
						this.myHair2.enabled = false;
					}
					if (this.myHair3 && this.myHair3.enabled)
					{
						this.myHair3.enabled = false;
					}
					if (this.myMegane && this.myMegane.enabled)
					{
						this.myMegane.enabled = false;
					}
					if (this.Baloon && this.Baloon.active)
					{
						this.Baloon.SetActive(false);
					}
					if (this.armBand && this.armBand.enabled)
					{
						this.armBand.enabled = false;
					}
					return;
				}
				if (this.skinRender && !this.skinRender.enabled)
				{
					this.skinRender.enabled = true;
				}
				if (this.myHair && !this.myHair.enabled)
				{
					this.myHair.enabled = true;
				}
				if (this.myHair2 && !this.myHair2.enabled)
				{
					this.myHair2.enabled = true;
				}
				if (this.myHair3 && !this.myHair3.enabled)
				{
					this.myHair3.enabled = true;
				}
				if (this.myMegane && !this.myMegane.enabled)
				{
					this.myMegane.enabled = true;
				}
				if (this.Baloon && !this.Baloon.active)
				{
					this.Baloon.SetActive(true);
				}
				if (this.isArmBand && this.armBand && !this.armBand.enabled)
				{
					this.armBand.enabled = true;
				}
				return;
			}
			// Once ballonTalkTimer expires, showTalkText with an empty string is called on every
			// frame until the timer is set again.
			if (this.ballonTalkTimer >= 0f)
			{
				this.ballonTalkTimer -= Time.deltaTime;
			}
			else
			{
				this.showTalkText(string.Empty);
			}
			// stopTaklingEachOther likewise repeats every frame while talkTimer is expired.
			if (this.talkTimer >= 0f)
			{
				this.talkTimer -= Time.deltaTime;
			}
			else
			{
				this.stopTaklingEachOther();
			}
			// While env1.greenTimer is positive, kissTimer drains at double rate. Example: a 0.1 s
			// frame subtracts 0.2 instead of 0.1.
			if (this.main.env1.greenTimer > 0f)
			{
				if (this.kissTimer >= 0f)
				{
					this.kissTimer -= Time.deltaTime * 2f;
				}
			}
			else if (this.kissTimer >= 0f)
			{
				this.kissTimer -= Time.deltaTime;
			}
			// The controlled character's on-screen message is cleared once mesTimer drops below
			// zero.
			if (this.no == this.playerNo && this.gameMessage != null)
			{
				if (this.mesTimer >= 0f)
				{
					this.mesTimer -= Time.deltaTime;
				}
				if (this.mesTimer < 0f)
				{
					this.showMessage(string.Empty);
				}
			}
			this.CacheUpdate();
			// distCamera is recomputed every frame after CacheUpdate. It sets the think interval,
			// the dead-body cull, LOD, look-at and informationUpdate ranges.
			this.distCamera = Vector3.Distance(this.cameraTransform.position, base.transform.position);
			// AI think block, for NPCs and for the player under Main.Auto. It runs only when
			// timer5 has expired, and timer5 is then reset from camera distance.
			if (this.no != this.playerNo || Main.Auto)
			{
				if (!this.freeze && !this.sleep && !this.isDead)
				{
					// The agent is disabled every frame here and may be re-enabled further down in
					// the same think step.
					if (this.agent && this.agent.enabled)
					{
						this.agent.enabled = false;
					}
					if (this.timer5 >= 0f)
					{
						this.timer5 -= Time.deltaTime;
					}
					else
					{
						// The Sanity animation bool is cleared when the relevant hand is empty:
						// tempItem for NPCs of type 0, holdItem for the player.
						if (this.no != this.playerNo && this.type == 0 && this.tempItem == null && this.anim != null && this.anim.GetBool("Sanity"))
						{
							this.anim.SetBool("Sanity", false);
						}
						if (this.no == this.playerNo && this.holdItem == null && this.anim != null && this.anim.GetBool("Sanity"))
						{
							this.anim.SetBool("Sanity", false);
						}
						// A lover is dropped once this character's reputation toward them is zero
						// or less, with the same back-link check as in the death branch.
						if (this.lover >= 0 && this.reputation[this.lover] <= 0f)
						{
							if (Main.chcc[this.lover].lover == this.no)
							{
								Main.chcc[this.lover].lover = -1;
							}
							this.lover = -1;
						}
						// Characters in state 7 or 0 put the school uniform on when datetime is in
						// [25200, 28800) and isUniform is false. Both sex checks use the same
						// condition, and character number 2 is excluded.
						if (this.no != 2)
						{
							if (this.state == 7 || this.state == 0)
							{
								if (this.sex == 0 && this.type == 0 && this.main.datetime >= 25200f && this.main.datetime < 28800f && !this.isUniform(this.no))
								{
									this.setSchoolUniform();
								}
								if (this.sex == 1 && this.type == 0 && this.main.datetime >= 25200f && this.main.datetime < 28800f && !this.isUniform(this.no))
								{
									this.setSchoolUniform();
								}
							}
						}
						// stateCheckUpdate runs before the club test, so the club test sees
						// whatever state it leaves.
						this.stateCheckUpdate();
						// During the datetime window [52200, 64800), a type 0 club member in state
						// 0 gets the club's activity state and a new goal. Some clubs also need a
						// specific cosNo, and that number differs by sex. Example: club 4 needs
						// cosNo 11 for sex 0 but cosNo 2 otherwise, and both lead to state 25.
						// Clubs 3, 6, 7 and 8 do not test cosNo. The tests are separate ifs, not
						// else-ifs.
						if (this.type == 0 && this.main.datetime >= 52200f && this.main.datetime < 64800f && this.clubNo > 0 && this.state == 0)
						{
							if (this.sex == 0)
							{
								if (this.clubNo == 1 && this.cosNo == 5)
								{
									this.state = 9;
									this.newGoal();
								}
								if (this.clubNo == 2 && this.cosNo == 3)
								{
									this.state = 10;
									this.newGoal();
								}
								if (this.clubNo == 3)
								{
									this.state = 23;
									this.newGoal();
								}
								if (this.clubNo == 4 && this.cosNo == 11)
								{
									this.state = 25;
									this.newGoal();
								}
								if (this.clubNo == 5 && this.cosNo == 5)
								{
									this.state = 29;
									this.newGoal();
								}
								if (this.clubNo == 6)
								{
									this.state = 46;
									this.newGoal();
								}
								if (this.clubNo == 7)
								{
									this.state = 43;
									this.newGoal();
								}
								if (this.clubNo == 8)
								{
									this.state = 45;
									this.newGoal();
								}
								if (this.clubNo == 9 && this.cosNo == 5)
								{
									this.state = 44;
									this.newGoal();
								}
							}
							else
							{
								if (this.clubNo == 1 && this.cosNo == 2)
								{
									this.state = 9;
									this.newGoal();
								}
								if (this.clubNo == 2 && this.cosNo == 1)
								{
									this.state = 10;
									this.newGoal();
								}
								if (this.clubNo == 3)
								{
									this.state = 23;
									this.newGoal();
								}
								if (this.clubNo == 4 && this.cosNo == 2)
								{
									this.state = 25;
									this.newGoal();
								}
								if (this.clubNo == 5 && this.cosNo == 2)
								{
									this.state = 29;
									this.newGoal();
								}
								if (this.clubNo == 6)
								{
									this.state = 46;
									this.newGoal();
								}
								if (this.clubNo == 7)
								{
									this.state = 43;
									this.newGoal();
								}
								if (this.clubNo == 8)
								{
									this.state = 45;
									this.newGoal();
								}
								if (this.clubNo == 9 && this.cosNo == 2)
								{
									this.state = 44;
									this.newGoal();
								}
							}
						}
						// Types up to 5 in state 0 with shoes == 1 switch to state 8 outside
						// [21600, 64800). The return comes before timer5 is reset, so timer5 stays
						// expired and the think block runs again on the next frame.
						if (this.type <= 5)
						{
							if (this.main.datetime >= 64800f || this.main.datetime < 21600f)
							{
								if (this.state == 0 && this.shoes == 1)
								{
									this.state = 8;
									this.newGoal();
									return;
								}
							}
						}
						// Think interval by camera distance: under 4 gives 0.1 s, under 6 gives
						// 0.2, under 10 gives 0.5, under 15 gives 1.3, under 20 gives 2, and
						// anything farther gives 5. Example: a character 12 units away thinks
						// every 1.3 s.
						if (this.distCamera < 4f)
						{
							this.timer5 = 0.1f;
						}
						else if (this.distCamera < 6f)
						{
							this.timer5 = 0.2f;
						}
						else if (this.distCamera < 10f)
						{
							this.timer5 = 0.5f;
						}
						else if (this.distCamera < 15f)
						{
							this.timer5 = 1.3f;
						}
						else if (this.distCamera < 20f)
						{
							this.timer5 = 2f;
						}
						else
						{
							this.timer5 = 5f;
						}
						// Agent re-enable requires a NavMesh, no ragdoll, no jump or sitting, and
						// useLOD below 3. Within that, rendered characters qualify, and types 45
						// and 47 qualify even when not rendered. Every case also needs isSakamichi
						// false, a kinematic rb, no SitDown animation and isGoal false.
						if (!this.isNoNavMesh && this.isNoRagDoll && !this.isJump && !this.isJump2 && !this.isSitdown && this.useLOD < 3)
						{
							if (!this.isSakamichi && this.agent && this.isRendere && !this.agent.enabled && this.rb.isKinematic && !this.isAnime("SitDown") && !this.isGoal)
							{
								this.agent.enabled = true;
								this.agent.updatePosition = true;
								this.agent.updateRotation = true;
							}
							if (this.type == 45 && !this.isSakamichi && this.agent && !this.agent.enabled && this.rb.isKinematic && !this.isAnime("SitDown") && !this.isGoal)
							{
								this.agent.enabled = true;
								this.agent.updatePosition = true;
								this.agent.updateRotation = true;
							}
							if (this.type == 47 && !this.isSakamichi && this.agent && !this.agent.enabled && this.rb.isKinematic && !this.isAnime("SitDown") && !this.isGoal)
							{
								this.agent.enabled = true;
								this.agent.updatePosition = true;
								this.agent.updateRotation = true;
							}
						}
					}
				}
			}
			// timer is the path-recheck interval used further down, and it is ticked on every
			// frame.
			if (this.timer >= 0f)
			{
				this.timer -= Time.deltaTime;
			}
			// timer2 also drains twice as fast under greenTimer. Once it reaches zero,
			// lastCommunicateNo is reset to -1 and talkNearest becomes possible again.
			if (this.main.env1.greenTimer > 0f)
			{
				if (this.timer2 >= 0f)
				{
					this.timer2 -= Time.deltaTime * 2f;
				}
				if (this.timer2 <= 0f)
				{
					this.lastCommunicateNo = -1;
				}
			}
			else
			{
				if (this.timer2 >= 0f)
				{
					this.timer2 -= Time.deltaTime;
				}
				if (this.timer2 <= 0f)
				{
					this.lastCommunicateNo = -1;
				}
			}
			// nowMurder and nowSwing stay set until timer4 expires. Witnesses read these flags
			// from the player's Character, so timer4 controls how long an act can be seen.
			if (this.timer4 >= 0f)
			{
				this.timer4 -= Time.deltaTime;
			}
			else
			{
				if (this.nowMurder)
				{
					this.nowMurder = false;
				}
				if (this.nowSwing)
				{
					this.nowSwing = false;
				}
			}
			// Cooking completes on the frame timer6 crosses zero from above. Sound and main.gas
			// stop and main.cookingFood goes to the right hand. A right-hand item is moved to the
			// torso if holdItem2 is free, and dropped otherwise. cookingFood is cleared last, so
			// it is handed out only once.
			if (this.timer6 > 0f)
			{
				this.timer6 -= Time.deltaTime;
				if (this.timer6 <= 0f)
				{
					this.stopSound();
					this.main.gas.Stop();
					if (this.holdItem == null)
					{
						this.holdItem = this.main.cookingFood;
						this.itemEquipRightHand(this.holdItem);
					}
					else if (this.holdItem2 == null)
					{
						this.holdItem2 = this.holdItem;
						this.itemEquipTorso(this.holdItem2);
						this.holdItem = this.main.cookingFood;
						this.itemEquipRightHand(this.holdItem);
					}
					else
					{
						this.ItemDrop(this.holdItem);
						this.holdItem = null;
						this.holdItem = this.main.cookingFood;
						this.itemEquipRightHand(this.holdItem);
					}
					this.main.cookingFood = null;
				}
			}
			// Needs accumulation. Outside states 13 and 24, urine rises 0.02/s, power 0.1/s (both
			// only below type 50) and hungry 0.006/s. In states 13 and 24, urine stops and hungry
			// rises 0.008/s. Example: 60 s in a normal state adds 1.2 urine and 0.36 hungry.
			if (this.state != 13 && this.state != 24)
			{
				if (this.type < 50)
				{
					this.urine += Time.deltaTime * 0.02f;
				}
				if (this.type < 50)
				{
					this.power += Time.deltaTime * 0.1f;
				}
				this.hungry += Time.deltaTime * 0.006f;
			}
			else
			{
				if (this.type < 50)
				{
					this.power += Time.deltaTime * 0.1f;
				}
				this.hungry += Time.deltaTime * 0.008f;
			}
			// Types 2, 47 and 41 have hunger pinned at zero every frame.
			if (this.type == 2)
			{
				this.hungry = 0f;
			}
			if (this.type == 47)
			{
				this.hungry = 0f;
			}
			if (this.type == 41)
			{
				this.hungry = 0f;
			}
			// o2 regenerates 10/s and drains 15/s while submerged, a net loss of 5/s. Example:
			// starting at the 100 cap, it reaches 0 after 20 s.
			if (!this.isDead)
			{
				this.o2 += 10f * Time.deltaTime;
			}
			// Submerged means one of these: in water while crouching or being dragged (isDrag2) or
			// held (isDakko) by the player; or past z -210 at y <= -0.7 while dragged; or at y <=
			// -1.972 unconditionally; or at y <= -1 while crouching.
			if ((this.inWater && (this.isCrouch || Main.chcc[this.playerNo].isDrag2 == this.no || Main.chcc[this.playerNo].isDakko == this.no)) || (base.transform.position.z < -210f && (base.transform.position.y <= -0.7f && Main.chcc[this.playerNo].isDrag2 == this.no)) || (base.transform.position.z < -210f && base.transform.position.y <= -1.972f) || (base.transform.position.z < -210f && this.isCrouch && base.transform.position.y <= -1f))
			{
				// The speech line depends on o2: one line below 10, another below 30, blank below
				// 40, and no change at 40 or above.
				if (Main.English)
				{
					if (this.o2 < 10f)
					{
						this.showTalkText("(帮帮我!)");
					}
					else if (this.o2 < 30f)
					{
						this.showTalkText("(我不 能\n呼吸了)");
					}
					else if (this.o2 < 40f)
					{
						this.showTalkText(string.Empty);
					}
				}
				else if (this.o2 < 10f)
				{
					this.showTalkText("(助けて)");
				}
				else if (this.o2 < 30f)
				{
					this.showTalkText("(息ができない)");
				}
				else if (this.o2 < 40f)
				{
					this.showTalkText(string.Empty);
				}
				this.o2 -= Time.deltaTime * 15f;
			}
			// o2 is clamped to [0, 100]. At zero, the character is killed with noBloodkill. The
			// player triggers isGameOver and GameOver0, while an NPC adds to humanKillerCount
			// unless zombie mode is on.
			if (this.o2 >= 100f)
			{
				this.o2 = 100f;
			}
			if (this.o2 <= 0f)
			{
				this.o2 = 0f;
				this.noBloodkill(base.transform.forward, 10f, 0f);
				if (this.no == this.playerNo)
				{
					Main.isGameOver = true;
					this.GameOver0();
				}
				else if (!this.main.isZombie)
				{
					Main.humanKillerCount++;
				}
			}
			if (this.type < 50)
			{
				// mp regenerates at 0.3 times magicLevel per second. Example: magicLevel 2 gives
				// 0.6/s, about 167 s from 0 to 100, and magicLevel 0 gives none.
				this.mp += Time.deltaTime * 0.3f * this.magicLevel;
			}
			// Clamps: mp and urine are capped at 100 with no lower bound here, power and hungry
			// are kept in [0, 100], and emotion is kept in [-100, 100].
			if (this.mp >= 100f)
			{
				this.mp = 100f;
			}
			if (this.power >= 100f)
			{
				this.power = 100f;
			}
			if (this.power < 0f)
			{
				this.power = 0f;
			}
			if (this.hungry >= 100f)
			{
				this.hungry = 100f;
			}
			if (this.hungry < 0f)
			{
				this.hungry = 0f;
			}
			if (this.urine >= 100f)
			{
				this.urine = 100f;
			}
			if (this.emotion > 100f)
			{
				this.emotion = 100f;
			}
			if (this.emotion < -100f)
			{
				this.emotion = -100f;
			}
			if (this.sleep && this.sleepTimer > 0f)
			{
				this.sleepTimer -= Time.deltaTime;
			}
			// Waking: when sleepTimer has run out for a live, present sleeper, the ragdoll is
			// restored, setupNPC is called with true, sleep is cleared, a line is spoken, and the
			// frame ends.
			if (this.sleep && this.sleepTimer <= 0f && !this.isDead && !this.isExit)
			{
				this.restoreRagDoll(this.no, true, true);
				this.setupNPC(this.no, true);
				this.sleep = false;
				if (Main.English)
				{
					this.showTalkText("我睡得很好.");
				}
				else
				{
					this.showTalkText("よく寝た");
				}
				return;
			}
			// Frozen or sleeping characters do no AI. If character number 2 is holding this one
			// (isDakko) and it is not the player, it picks what to look at from the other
			// characters.
			if (this.freeze || this.sleep)
			{
				if (this.no == Main.chcc[2].isDakko && this.no != this.playerNo)
				{
					float nearestDist = 999f;
					int nearestLookNo = -1;
					// The scan skips character 2, itself, null slots and exited characters. A
					// candidate within 1.5 becomes targetNo. A farther candidate with a clear
					// Linecast between heads (layer mask 1) becomes the look candidate. Both
					// branches share nearestDist.
					for (int i = 0; i < Main.ch.Count; i++)
					{
						if (i != 2 && this.no != i && !(Main.ch[i] == null))
						{
							Character character = Main.chcc[i];
							if (!character.isExit)
							{
								float distance = this.getDistance(i);
								float dot = this.getDot(i);
								// Direction filter using getDot. Beyond 3 units a candidate needs
								// dot >= -0.2; between 0.2 and 3 it needs dot >= -0.4. Example:
								// distance 2 with dot -0.3 passes, dot -0.5 fails, and distance 5
								// with dot -0.3 fails.
								if ((distance <= 3f || dot >= -0.2f) && (distance <= 0.2f || distance >= 3f || dot >= -0.4f))
								{
									if (distance < nearestDist && distance < 1.5f)
									{
										nearestDist = distance;
										this.targetNo = i;
									}
									else if (distance < nearestDist && this.playerHead && !Physics.Linecast(this.playerHead.transform.position, character.playerHead.transform.position, out this.hit, 1))
									{
										nearestDist = distance;
										nearestLookNo = i;
									}
								}
							}
						}
					}
					// Switching to a new look target resets lookWeight and lookCount, so the look
					// blends in from zero.
					if (nearestLookNo != -1 && this.lookTarget != nearestLookNo)
					{
						this.lookTarget = nearestLookNo;
						this.lookWeight = 0f;
						this.lookCount = 0;
					}
				}
				// informationUpdate is throttled to every 0.6 s through timerFast, for rendered
				// characters within 10 units that are not type 50.
				if (this.type != 50 && this.timerFast <= 0f && this.distCamera < 10f && this.isRendere)
				{
					this.timerFast = 0.6f;
					this.informationUpdate();
				}
				this.ay = (this.ax = 0f);
				if (this.anim && this.anim.enabled)
				{
					this.anim.SetFloat("speed", 0f);
				}
				if (this.sleep)
				{
					this.showTalkText("ZZzzz");
				}
				// Fall landing check. It applies to a live, ragdolled (non-kinematic) body that
				// the player is not dragging, with vertical velocity between 0 and 0.05. It also
				// needs a ray cast from 0.5 above the body, 0.6 long, to hit layer 0, meaning
				// ground within 0.1 below the origin.
				if (!this.magicFlag && this.rb && !this.rb.isKinematic && Main.chcc[this.playerNo].isDrag2 != this.no && !this.isDead && this.rb.velocity.y >= 0f && this.rb.velocity.y <= 0.05f && Physics.Raycast(base.transform.position + (Vector3.up * 0.5f), Vector3.down, out this.hit, 0.6f, 1))
				{
					Debug.Log("rb.ve=" + this.rb.velocity);
					// fallDistance is measured from dropPositionY, which is then reset to 0.
					// Damage of (int)fallDistance * 4 applies at 2 or more when caniOS allows it.
					// Example: a fall of 3.7 casts to 3 and deals 12.
					float fallDistance = this.dropPositionY - base.transform.position.y;
					this.dropPositionY = 0f;
					Debug.Log(string.Concat(new object[]
					{
						"dropy=",
						this.dropPositionY,
						" groundy=",
						base.transform.position.y,
						" 落下距離=",
						fallDistance
					}));
					if (fallDistance < 2f && this.sleep)
					{
					}
					else if (fallDistance >= 2f && this.main.caniOS())
					{
						this.getDamage2(this.no, "Spine", base.transform.position, Vector3.up, 13f, (int)fallDistance * 4);
					}
					// Non-sleepers stand back up: ragdoll restored, timer5 set to -1 so they think
					// on the next frame, freeze cleared, damage trigger played and state reset to
					// 0. Sleepers stay asleep.
					if (!this.isDead && !this.sleep)
					{
						this.restoreRagDoll(this.no, true, true);
						this.timer5 = -1f;
						this.freeze = false;
						this.anim.SetTrigger("damage");
						this.state = 0;
						this.newGoal();
					}
				}
				return;
			}
			// Emotion drops 0.05/s for the first of these that holds: hungry above 70, power below
			// 20, urine above 79. Because of the else-if chain they never stack.
			if (this.hungry > 70f)
			{
				this.emotion -= Time.deltaTime * 0.05f;
			}
			else if (this.power < 20f)
			{
				this.emotion -= Time.deltaTime * 0.05f;
			}
			else if (this.urine > 79f)
			{
				this.emotion -= Time.deltaTime * 0.05f;
			}
			if (this.anim == null)
			{
				return;
			}
			// Types 40 and 41 go to Mob. Types 50 and up go to Zombie, except the player when Auto
			// is off. Everyone else has the Zombie animator bool cleared.
			if (this.type >= 40 && this.type <= 41)
			{
				this.Mob();
				return;
			}
			if (this.type >= 50 && (this.no != this.playerNo || (this.no == this.playerNo && Main.Auto)))
			{
				this.Zombie();
				return;
			}
			if (this.anim)
			{
				this.anim.SetBool("Zombie", false);
			}
			// The manually controlled player runs Player and stops. Under Auto, Player runs and
			// the AI below also runs, unless setupWindow or wait is set.
			if (this.no == this.playerNo)
			{
				if (!Main.Auto)
				{
					this.Player();
					return;
				}
				if (Main.Auto)
				{
					this.Player();
				}
				if (this.setupWindow)
				{
					return;
				}
				if (this.wait)
				{
					this.ay = (this.ax = 0f);
					if (this.anim && this.anim.enabled)
					{
						this.anim.SetFloat("speed", 0f);
					}
					return;
				}
			}
			if (this.skinRender && this.no != this.playerNo)
			{
				this.LOD();
			}
			// Witnessing. A player swing counts if the player is lookable within 12. A murder
			// counts within 20 units without a sight test when this character is aiming a weapon,
			// and otherwise only if the player is lookable within 15. A seen murder overrides a
			// seen swing, and zombie mode suppresses both.
			bool seeSwing = Main.chcc[this.playerNo].nowSwing;
			if (seeSwing && !this.lookable(this.playerNo, 12f))
			{
				seeSwing = false;
			}
			bool seeMurder = Main.chcc[this.playerNo].nowMurder;
			if (seeMurder)
			{
				if (this.isAimWeapon())
				{
					if (this.getDistance(this.playerNo) > 20f)
					{
						seeMurder = false;
					}
				}
				else if (!this.lookable(this.playerNo, 15f))
				{
					seeMurder = false;
				}
			}
			if (seeMurder)
			{
				seeSwing = false;
			}
			if (this.main.isZombie)
			{
				seeMurder = (seeSwing = false);
			}
			// Being nearly run over: the player is on a mobile going faster than 1.5 and is closer
			// than 1.3. Reputation toward the player drops by 10 through setReputation2 and the
			// character flees in state 2.
			if (Main.chcc[this.playerNo].isMobile && this.state != 2 && Main.chcc[this.playerNo].speed > 1.5f && this.getDistance(this.playerNo) < 1.3f)
			{
				this.targetNo = this.playerNo;
				if (Main.English)
				{
					this.showTalkText("小心!");
				}
				else
				{
					this.showTalkText("あぶない");
				}
				this.setReputation2(this.no, this.playerNo, -10f);
				this.state = 2;
				this.newGoal();
				return;
			}
			if (this.state != 2 && this.state != 1 && this.state != 4)
			{
				// Types 40, 41, 47 and 49 flee on a seen murder or on sight of a known murderNo
				// within 15. Every witness reaction resets humanKillerCount to 0.
				if (((this.type >= 40 && this.type <= 41) || this.type == 47 || this.type == 49) && (seeMurder || this.lookable(this.murderNo, 15f)))
				{
					Main.humanKillerCount = 0;
					if (Main.English)
					{
						this.showTalkText("嗷，天呐!");
					}
					else
					{
						this.showTalkText("きゃー");
					}
					this.state = 2;
					this.newGoal();
					return;
				}
			}
			// Ordinary type 0 students outside clubs 100 and 110 go to report (state 1). A notice
			// naming them with their 1-based number goes to character 2: character 6 shows as #7.
			// The English branch always posts it, the other branch only on a seen murder. deadNo
			// is filled only when the murder was seen.
			if (this.state != 1 && this.state != 4 && this.type == 0 && this.clubNo != 110 && this.clubNo != 100 && (seeMurder || this.lookable(this.murderNo, 15f)))
			{
				Main.humanKillerCount = 0;
				if (Main.English)
				{
					this.showTalkText("嗷，天呐!\n我要去\n告诉老师");
					Main.chcc[2].showMessage("这事情被 " + this.getName(this.no) + "看到了(#" + (this.no + 1) + ")");
				}
				else
				{
					if (this.sex == 0)
					{
						this.showTalkText("きゃー\n先生に伝えないと");
					}
					else
					{
						this.showTalkText("うわ\n先生に言わないと");
					}
					if (seeMurder)
					{
						Main.chcc[2].showMessage(this.getName(this.no) + "(#" + (this.no + 1) + ")に見られた");
					}
				}
				if (seeMurder)
				{
					this.deadNo = this.GetNearestHumanDead();
				}
				this.murderNo = this.playerNo;
				this.goal = Main.ch[this.murderNo];
				this.state = 1;
				this.newGoal();
				return;
			}
			// Teachers and clubs 100 and 110 move to capture the player (state 4, captureReason
			// 0). There is no return here. The later witness checks all require state other than
			// 4, so they skip, and the frame continues to BaloonUpdate.
			if (this.state != 4 && (this.isTeacher(this.type) || this.clubNo == 110 || this.clubNo == 100) && (seeMurder || this.lookable(this.murderNo, 15f)))
			{
				Main.humanKillerCount = 0;
				if (Main.English)
				{
					this.showTalkText("你在做什么?");
					Main.chcc[2].showMessage("这事情被 " + this.getName(this.no) + "看到了(#" + (this.no + 1) + ")");
				}
				else
				{
					this.showTalkText("なにやってるの！？");
					if (seeMurder)
					{
						Main.chcc[2].showMessage(this.getName(this.no) + "(#" + (this.no + 1) + ")に見られた");
					}
				}
				this.murderNo = this.playerNo;
				this.goal = Main.ch[this.murderNo];
				this.goalNo = this.playerNo;
				this.captureReason = 0;
				this.state = 4;
				this.newGoal();
			}
			// A seen swing with no murder and no known murderer makes the teacher group capture
			// the player with captureReason 3, after a 10 reputation drop through setReputation.
			if (this.state != 4 && (this.isTeacher(this.type) || this.clubNo == 110 || this.clubNo == 100) && seeSwing && !seeMurder && this.murderNo < 0)
			{
				this.targetNo = this.playerNo;
				if (Main.English)
				{
					this.showTalkText("当心!");
					Main.chcc[2].showMessage("这事情被 " + this.getName(this.no) + "看到了(#" + (this.no + 1) + ")");
				}
				else
				{
					if (this.sex == 0)
					{
						this.showTalkText("あぶないでしょ");
					}
					else
					{
						this.showTalkText("あぶないだろ");
					}
					Main.chcc[2].showMessage(this.getName(this.no) + "(#" + (this.no + 1) + ")に見られました");
				}
				this.setReputation(this.no, this.playerNo, -10f);
				this.murderNo = this.playerNo;
				this.goal = Main.ch[this.murderNo];
				this.goalNo = this.playerNo;
				this.captureReason = 3;
				this.state = 4;
				this.newGoal();
			}
			// Students, mobs and types 47 and 49 simply flee from a seen swing.
			if (this.state != 4 && this.state != 2 && ((this.type == 0 && this.clubNo != 110 && this.clubNo != 100) || (this.type >= 40 && this.type <= 41) || this.type == 47 || this.type == 49) && seeSwing && !seeMurder)
			{
				this.targetNo = this.playerNo;
				if (Main.English)
				{
					this.showTalkText("小心!");
				}
				else
				{
					this.showTalkText("あぶない");
				}
				this.state = 2;
				this.newGoal();
				return;
			}
			// Types 48 and 46 react to a swing only when the player is also lookable within 5, and
			// they capture with captureReason 3.
			if (this.state != 4 && (this.type == 48 || this.type == 46) && seeSwing && !seeMurder && this.murderNo < 0 && this.lookable(this.playerNo, 5f))
			{
				this.targetNo = this.playerNo;
				if (Main.English)
				{
					this.showTalkText("当心!");
					Main.chcc[2].showMessage("这被 " + this.getName(this.no) + "看到了(#" + (this.no + 1) + ")");
				}
				else
				{
					this.showTalkText("なんだお前？");
					Main.chcc[2].showMessage(this.getName(this.no) + "(#" + (this.no + 1) + ")に見られました");
				}
				this.murderNo = this.playerNo;
				this.goal = Main.ch[this.murderNo];
				this.goalNo = this.playerNo;
				this.captureReason = 3;
				this.state = 4;
				this.newGoal();
			}
			this.BaloonUpdate();
			// Once per second, via timerFast2, characters in a toilet or dressing area check for
			// intruders. The inner toilet test requires this character to be sex 0 in the women's
			// toilet, seeing a sex 1 character there within 5.
			if (this.timerFast2 <= 0f)
			{
				this.timerFast2 = 1f;
				if (((this.sex == 1 && this.inMensToilet) || (this.sex == 0 && this.inWomensToilet)) && this.state != 2 && this.state != 1 && this.state != 4 && this.state != 3)
				{
					for (int j = 0; j < Main.ch.Count; j++)
					{
						if (j != this.no && !(Main.chcc[j] == null) && !Main.chcc[j].isDead && !Main.chcc[j].isExit && Main.chcc[j].type < 50)
						{
							if (this.sex == 0 && Main.chcc[j].sex == 1 && this.inWomensToilet && Main.chcc[j].inWomensToilet && this.lookable(j, 5f))
							{
								// On the first intruder found, the character plays Surprised and
								// turns to them. If the intruder is character 2 and this is a
								// teacher, it goes to capture with captureReason 2 (toilet) or 5
								// (dressing area). Otherwise it flees. The break stops the scan
								// after that one.
								this.anim.SetTrigger("Surprised");
								this.LookAtNow(j);
								if (Main.English)
								{
									// The line shown depends on whether character 2 is sex 1 and
									// this character is in state 20.
									if (Main.chcc[2].sex == 1 && this.state == 20)
									{
										this.showTalkText("我感到惭愧.");
									}
									else
									{
										this.showTalkText(" 出去!");
									}
								}
								else if (Main.chcc[2].sex == 1 && this.state == 20)
								{
									this.showTalkText("入っちゃだめ");
								}
								else
								{
									this.showTalkText("きゃー\n男子がいる");
								}
								if (j == 2 && this.isTeacher(this.type))
								{
									this.reportNo = 2;
									this.murderNo = 2;
									this.deadNo = -1;
									this.captureReason = 2;
									this.state = 4;
									this.goal = null;
									this.goalNo = 2;
									this.newGoal();
								}
								else
								{
									this.state = 2;
									this.newGoal();
								}
								break;
							}
						}
					}
				}
				if (this.sex == 0 && this.inDressingArea && this.state != 2 && this.state != 1 && this.state != 4 && this.state != 3)
				{
					for (int k = 0; k < Main.ch.Count; k++)
					{
						if (k != this.no && !(Main.chcc[k] == null) && !Main.chcc[k].isDead && !Main.chcc[k].isExit && Main.chcc[k].type < 50)
						{
							if (Main.chcc[k].sex == 1 && Main.chcc[k].inDressingArea && this.lookable(k, 5f))
							{
								this.anim.SetTrigger("Surprised");
								this.LookAtNow(k);
								if (Main.English)
								{
									if (Main.chcc[2].sex == 1 && this.state == 20)
									{
										this.showTalkText("我感到羞愧.");
									}
									else
									{
										this.showTalkText("出去!");
									}
								}
								else if (Main.chcc[2].sex == 1 && this.state == 20)
								{
									this.showTalkText("入っちゃだめ");
								}
								else
								{
									this.showTalkText("きゃー\n男子がいる");
								}
								if (k == 2 && this.isTeacher(this.type))
								{
									this.reportNo = 2;
									this.murderNo = 2;
									this.deadNo = -1;
									this.captureReason = 5;
									this.state = 4;
									this.goal = null;
									this.goalNo = 2;
									this.newGoal();
								}
								else
								{
									this.state = 2;
									this.newGoal();
								}
								break;
							}
						}
					}
				}
			}
			if (this.timerFast <= 0f)
			{
				if (this.anim == null && this.mecanim != null && (this.mecanim.name == "f02_h_noRag" || this.mecanim.name == "f05_h_noRag" || this.mecanim.name == "m01_h_noRag" || this.mecanim.name == "furyo_norag" || this.mecanim.name == "Reimu_norag" || this.mecanim.name == "ZomOyaji_noRag" || this.mecanim.name == "zgirl_noRag" || this.mecanim.name == "zomOyaji"))
				{
					this.anim = this.mecanim.GetComponent<Animator>();
					if (this.anim)
					{
						if (this.type >= 50)
						{
							this.anim.SetBool("Zombie", true);
						}
						else
						{
							this.anim.SetBool("Zombie", false);
						}
					}
				}
				// Slower tick, every 0.4 to 0.8 s: kasa, setupNPC2 and murderNo refresh, then
				// missions 12, 13 and 14 at humanKillerCount of at least 1, 5 and 30. These are
				// re-asserted on every tick while the count stays high.
				this.updateKasa();
				this.setupNPC2(this.no, true);
				this.updateMurderNo();
				if (Main.humanKillerCount >= 1)
				{
					this.main.SetMissionComplete(12);
				}
				if (Main.humanKillerCount >= 5)
				{
					this.main.SetMissionComplete(13);
				}
				if (Main.humanKillerCount >= 30)
				{
					this.main.SetMissionComplete(14);
				}
				// The heart effect plays when LoveMax reaches 100 toward a LoveMaxNo other than
				// self that is lookable within 6. It stops when love falls, the target is cleared,
				// zombie mode starts, or the target leaves sight.
				if (!this.isHeartMoving && this.LoveMax >= 100f && this.LoveMaxNo >= 0 && this.no != this.LoveMaxNo && this.heart != null && this.lookable(this.LoveMaxNo, 6f))
				{
					this.heart.Play();
					this.isHeartMoving = true;
				}
				if (this.isHeartMoving && this.heart != null && (this.LoveMax < 100f || this.LoveMaxNo < 0 || this.main.isZombie))
				{
					this.heart.Stop();
					this.isHeartMoving = false;
				}
				if (this.isHeartMoving && this.heart != null && !this.lookable(this.LoveMaxNo, 6f))
				{
					this.heart.Stop();
					this.isHeartMoving = false;
				}
				// lookableNearestNo is cached for the bloody-player check below. Look-at runs only
				// for NPCs within 15 units of the camera.
				this.lookableNearestNo = this.GetNearest();
				if (this.no != this.playerNo && this.distCamera < 15f)
				{
					this.LookNearestCharacter();
				}
				if (this.distCamera < 10f && this.isRendere)
				{
					this.informationUpdate();
				}
			}
			// This second block has the same condition and runs in the same frame as the one
			// above, because that block never changes timerFast. Resetting timerFast here, before
			// any return below, keeps the tick from re-running on the next frame.
			if (this.timerFast <= 0f)
			{
				if (this.isRendere)
				{
					// no / 500f is float division, so character 50 adds 0.1 s and a rendered one
					// ticks every 0.5 s. The offset spreads characters' ticks across different
					// frames.
					this.timerFast = 0.4f + this.no / 500f;
				}
				else
				{
					this.timerFast = 0.8f + this.no / 500f;
				}
				// A toilet slot held by this character is freed once it is not in state 18 and at
				// least 1.5 units from that toilet's position.
				if (Main.Toilet01 == this.no && this.state != 18 && Vector3.Distance(base.transform.position, Main.Toilet01Pos.transform.position) >= 1.5f)
				{
					Main.Toilet01 = -1;
				}
				if (Main.Toilet02 == this.no && this.state != 18 && Vector3.Distance(base.transform.position, Main.Toilet02Pos.transform.position) >= 1.5f)
				{
					Main.Toilet02 = -1;
				}
				// The nearest corpse and the nearest zombie only count if they are lookable within
				// 15. Otherwise they are treated as -1.
				int nearestHumanDead = this.GetNearestHumanDead();
				if (nearestHumanDead != -1 && !this.lookable(nearestHumanDead, 15f))
				{
					nearestHumanDead = -1;
				}
				int nearestZombie = this.GetNearestZombie();
				if (nearestZombie != -1 && !this.lookable(nearestZombie, 15f))
				{
					nearestZombie = -1;
				}
				// Zombie reactions, in priority order. Type 47 fights zombies of type 51 or
				// higher, type 45 fights any zombie, and any human holding an aimable weapon
				// fights (all state 28). Other humans flee (state 2). Each reaction returns.
				if (this.type == 47 && nearestZombie != -1 && Main.chcc[nearestZombie].type >= 51 && this.state != 28)
				{
					this.targetNo = nearestZombie;
					if (Main.English)
					{
						this.showTalkText("僵尸!");
					}
					else
					{
						this.showTalkText("ゾンビだ");
					}
					this.state = 28;
					this.newGoal();
					return;
				}
				if (nearestZombie != -1 && this.type == 45 && this.state != 28)
				{
					this.targetNo = nearestZombie;
					if (Main.English)
					{
						this.showTalkText("僵尸!");
					}
					else
					{
						this.showTalkText("ゾンビだ");
					}
					this.state = 28;
					this.newGoal();
					return;
				}
				if (nearestZombie != -1 && this.type < 50 && this.state != 28 && this.holdItem && this.isAimWeapon())
				{
					this.targetNo = nearestZombie;
					if (Main.English)
					{
						this.showTalkText("僵尸!");
					}
					else
					{
						this.showTalkText("ゾンビだ");
					}
					this.state = 28;
					this.newGoal();
					return;
				}
				if (this.state != 2 && this.state != 28 && nearestZombie != -1 && this.type < 50)
				{
					this.targetNo = nearestZombie;
					if (Main.English)
					{
						this.showTalkText("僵尸!");
					}
					else
					{
						this.showTalkText("ゾンビだ");
					}
					this.state = 2;
					this.newGoal();
					return;
				}
				// A type 0 character whose nearest lookable character is the player, with the
				// player's bloody at 3 or more, flees.
				if (this.state != 2 && this.state != 1 && this.state != 4 && this.state != 3 && this.lookableNearestNo == this.playerNo && Main.chcc[this.lookableNearestNo].bloody >= 3 && this.type == 0 && this.type < 50)
				{
					this.targetNo = this.lookableNearestNo;
					if (Main.English)
					{
						this.showTalkText("你\n受伤了!");
					}
					else if (this.sex == 0)
					{
						this.showTalkText("血まみれよ!");
					}
					else
					{
						this.showTalkText("血まみれだ!");
					}
					this.state = 2;
					this.newGoal();
					return;
				}
				// Corpse discovery for types 0 and 47 sends them to report (state 1). The deadNo
				// != nearestHumanDead test stops the same corpse from re-triggering on every tick.
				if ((this.type == 0 || this.type == 47) && nearestHumanDead != -1 && this.murderNo < 0 && this.deadNo != nearestHumanDead && this.state != 28 && this.state != 1 && this.state != 2 && !seeMurder)
				{
					if (Main.English)
					{
						this.showTalkText("哦，我的天啊!\n你做了什么!");
					}
					else
					{
						this.showTalkText("死んでる");
					}
					this.deadNo = nearestHumanDead;
					this.murderNo = -1;
					this.state = 1;
					this.newGoal();
					return;
				}
				// Types 1 to 3 only speak if the corpse already has a targetedTeacher, keep their
				// state, and carry on through the rest of the tick. Otherwise they take the corpse
				// in state 3.
				if (this.type >= 1 && this.type <= 3 && nearestHumanDead != -1 && this.murderNo < 0 && this.deadNo != nearestHumanDead && this.state != 28 && this.state != 4 && this.state != 3 && !seeMurder)
				{
					if (Main.chcc[nearestHumanDead].targetedTeacher != -1)
					{
						if (Main.English)
						{
							this.showTalkText("这取决于你");
						}
						else
						{
							this.showTalkText("まかせる");
						}
					}
					else
					{
						if (Main.English)
						{
							this.showTalkText("哦，我的天！\n太可怕了！\n谁能做到这一点!");
						}
						else
						{
							this.showTalkText("死んでる");
						}
						this.deadNo = nearestHumanDead;
						this.murderNo = -1;
						this.state = 3;
						this.newGoal();
						return;
					}
				}
				// Type 4 takes any unclaimed corpse in state 3 without the targetedTeacher test.
				// Unlike the other corpse checks, it does not exclude state 28.
				if (this.type == 4 && nearestHumanDead != -1 && this.murderNo < 0 && this.deadNo != nearestHumanDead && this.state != 4 && this.state != 3 && !seeMurder)
				{
					if (Main.English)
					{
						this.showTalkText("哦我的天!\n太可怕了!\n谁能做到这一点!");
					}
					else
					{
						this.showTalkText("死んでる");
					}
					this.deadNo = nearestHumanDead;
					this.murderNo = -1;
					this.state = 3;
					this.newGoal();
					return;
				}
				// Type 45 only reacts to corpses that are also type 45, and only if isTeacher
				// holds for it.
				if (this.type == 45 && nearestHumanDead != -1 && Main.chcc[nearestHumanDead].type == 45 && this.murderNo < 0 && this.deadNo != nearestHumanDead && this.state != 28 && this.state != 4 && this.state != 3 && this.isTeacher(this.type) && !seeMurder)
				{
					if (Main.chcc[nearestHumanDead].targetedTeacher != -1)
					{
						if (Main.English)
						{
							this.showTalkText("这取决于你");
						}
						else
						{
							this.showTalkText("まかせる");
						}
					}
					else
					{
						if (Main.English)
						{
							this.showTalkText("哦我的天!\n太可怕了!\n谁能做到这一点!");
						}
						else
						{
							this.showTalkText("死んでる");
						}
						this.deadNo = nearestHumanDead;
						this.murderNo = -1;
						this.state = 3;
						this.newGoal();
						return;
					}
				}
				// A full bladder (urine at 100) starts the statePee coroutine from this tick
				// unless the character is waiting or in states 1 to 4.
				if (this.urine >= 100f && this.type < 50 && !this.wait && this.state != 1 && this.state != 2 && this.state != 4 && this.state != 3)
				{
					base.StartCoroutine(this.statePee());
					return;
				}
				// At urine 80 or more, sex 0 of type up to 5 or type 46 heads to toilet03 in state
				// 18. The sex 1 branch enters state 37 without setting a goal here.
				if (this.urine >= 80f && (this.type <= 5 || this.type == 46) && this.sex == 0 && this.state != 4 && this.state != 3 && this.state != 1 && this.state != 2 && this.state != 18 && this.state != 37)
				{
					if (Main.English)
					{
						this.showTalkText("我需要嘘嘘，\n真糟糕!");
					}
					else
					{
						this.showTalkText("トイレに行こう");
					}
					// During a started lesson in state 11, the excuse line replaces the first
					// line. getMyClassNo is 1-based, so class 2 reads startStudy index 1.
					if (this.type == 0 && this.state == 11 && Main.startStudy[this.getMyClassNo(this.no) - 1])
					{
						if (Main.English)
						{
							this.showTalkText("老师\n我要去\n 洗手间.");
						}
						else
						{
							this.showTalkText("先生\nトイレに\n行ってきます");
						}
					}
					this.state = 18;
					this.goal = this.toilet03;
					this.newGoal();
					return;
				}
				if (this.urine >= 80f && this.sex == 1 && this.state != 4 && this.state != 3 && this.state != 1 && this.state != 2 && this.state != 18 && this.state != 37)
				{
					if (Main.English)
					{
						this.showTalkText("我真的要嘘嘘\n真糟糕!");
					}
					else
					{
						this.showTalkText("トイレに行こう");
					}
					if (this.type == 0 && this.state == 11 && Main.startStudy[this.getMyClassNo(this.no) - 1])
					{
						if (Main.English)
						{
							this.showTalkText("老师\n我要去\n 洗手间.");
						}
						else
						{
							this.showTalkText("先生\nトイレに\n行ってきます");
						}
					}
					this.state = 37;
					this.newGoal();
					return;
				}
				// talkNearest is only tried once timer2 has expired and the character is not busy
				// reporting, fleeing, capturing, heading to a toilet or in state 11.
				if (this.timer2 <= 0f && this.state != 4 && this.state != 3 && this.state != 1 && this.state != 2 && this.state != 18 && this.state != 37 && this.state != 11)
				{
					this.talkNearest();
				}
				// Complaint lines for nearby idle characters. isBarabara always speaks and lowers
				// emotion, and only on tick frames, not every frame. Hunger, fatigue and bladder
				// lines only appear when the balloon text is empty, so they do not overwrite other
				// speech.
				if (this.distCamera < 15f && !this.isCommunicate && (this.no != this.playerNo || Main.Auto))
				{
					if (Main.English)
					{
						if (this.isBarabara > 0)
						{
							this.emotion -= Time.deltaTime;
							this.showTalkText("哎哟!");
						}
						else if (this.hungry > 76f && this.fukidasi.text == string.Empty)
						{
							this.showTalkText("我饿了.");
						}
						else if (this.power < 15f && this.fukidasi.text == string.Empty)
						{
							this.showTalkText("我累了.");
						}
						else if (this.sex == 0 && this.state != 18 && this.urine > 79f && this.fukidasi.text == string.Empty)
						{
							this.showTalkText("我要炸了!");
						}
						else if (this.sex == 1 && this.state != 37 && this.urine > 79f && this.fukidasi.text == string.Empty)
						{
							this.showTalkText("我要炸了!");
						}
					}
					else if (this.isBarabara > 0)
					{
						this.emotion -= Time.deltaTime;
						this.showTalkText("痛い");
					}
					else if (this.hungry > 76f && this.fukidasi.text == string.Empty)
					{
						this.showTalkText("腹減ったあ");
					}
					else if (this.power < 15f && this.fukidasi.text == string.Empty)
					{
						this.showTalkText("疲れた");
					}
					else if (this.sex == 0 && this.state != 18 && this.urine > 79f && this.fukidasi.text == string.Empty)
					{
						this.showTalkText("トイレ行きたい");
					}
					else if (this.sex == 1 && this.state != 37 && this.urine > 79f && this.fukidasi.text == string.Empty)
					{
						this.showTalkText("トイレ行きたい");
					}
				}
				// At hungry 80 or more, held food is eaten through the eatFood coroutine.
				// Otherwise, with at least 120 money: type 45 goes to the shop2 waypoint, and
				// after datetime 64800 it is a 50/50 choice between that waypoint and state 34.
				// Before then, the school shop (state 16) is chosen on a 50/50 roll only if
				// Main.shopperNo is alive, otherwise state 34.
				if (this.hungry >= 80f && this.state != 4 && this.state != 3 && this.state != 1 && this.state != 2 && this.state != 37 && this.state != 18 && this.state != 34 && this.state != 16 && this.state != 26)
				{
					if (this.holdItem != null && this.isFoods(this.holdItem))
					{
						base.StartCoroutine(this.eatFood());
					}
					else if (this.money >= 120)
					{
						if (this.type == 45)
						{
							this.state = 26;
							this.goal = GameObject.Find("/WayPoint/shop2");
							this.newGoal();
							return;
						}
						else if (this.main.datetime >= 64800f)
						{
							if (Random.Range(0, 10000) < 5000)
							{
								this.state = 26;
								this.goal = GameObject.Find("/WayPoint/shop2");
								this.newGoal();
							}
							else
							{
								this.state = 34;
								this.newGoal();
							}
						}
						else if (Random.Range(0, 10000) < 5000 && Main.shopperNo >= 0 && !Main.chcc[Main.shopperNo].isDead)
						{
							this.state = 16;
							this.goal = GameObject.Find("/School/shop2");
							this.newGoal();
						}
						else
						{
							this.state = 34;
							this.newGoal();
						}
					}
				}
			}
			// speed is zeroed here on every frame and only set again further down for characters
			// that actually move, so any early return leaves them standing.
			if (this.anim && this.anim.enabled)
			{
				this.anim.SetFloat("speed", 0f);
			}
			// While in a conversation, emotion rises 0.5/s. Within 8 units of the camera the
			// balloon is shown and the character faces its partner. It never moves while talking.
			if (this.isCommunicate && this.talkingNo >= 0)
			{
				this.emotion += Time.deltaTime * 0.5f;
				if (this.distCamera < 8f && this.Baloon)
				{
					this.Baloon.SetActive(true);
					this.Fukidasi.SetActive(true);
					this.LookAtNow(this.talkingNo);
					this.lookTarget = this.talkingNo;
					this.LookAtTarget(this.talkingNo);
				}
				return;
			}
			if (this.wait)
			{
				return;
			}
			if (this.speed == 0f)
			{
				return;
			}
			if (this.isGoal)
			{
				return;
			}
			// On a mobile, the SitDown pose is held. For mobileNo 6, both wheels spin at 600 ×
			// speed degrees per second and bikeAngle wraps at 360.
			if (this.isMobile)
			{
				this.anim.SetBool("SitDown", true);
				if (this.mobileNo == 6 && this.BikeZenrin != null)
				{
					this.bikeAngle += Time.deltaTime * this.speed;
					if (this.bikeAngle >= 360f)
					{
						this.bikeAngle -= 360f;
					}
					this.BikeZenrin.transform.Rotate(new Vector3(600f * this.speed * Time.deltaTime, 0f, 0f));
					this.BikeKourin.transform.Rotate(new Vector3(600f * this.speed * Time.deltaTime, 0f, 0f));
				}
			}
			if (!this.isMobile)
			{
				if (this.anim && this.anim.enabled)
				{
					// Crouch follows isCrouch, and every sitting or activity bool is cleared so
					// the walk state can play.
					if (this.isCrouch)
					{
						this.anim.SetBool("Crouch", true);
					}
					else
					{
						this.anim.SetBool("Crouch", false);
					}
					this.anim.SetBool("Piano", false);
					this.anim.SetBool("BlackBoard", false);
					this.anim.SetBool("Sleep", false);
					this.anim.SetBool("SitDown", false);
					this.anim.SetBool("SitDown2", false);
					this.anim.SetBool("SitDown3", false);
					this.anim.SetBool("typing", false);
					this.anim.SetBool("Bath", false);
					this.anim.SetBool("Sanity", false);
					if (this.anim.GetBool("SitDown"))
					{
						return;
					}
					if (this.anim.GetBool("SitDown2"))
					{
						return;
					}
					// Movement is postponed while a sit, greeting, reaction, damage or fire
					// animation, or a transition out of sitting, is still playing.
					if (this.isAnime("SitDown"))
					{
						return;
					}
					if (this.isAnime("SitDown2"))
					{
						return;
					}
					if (this.isAnime("Greet"))
					{
						return;
					}
					if (this.isAnime("Greet2"))
					{
						return;
					}
					if (this.isAnime("Surprised"))
					{
						return;
					}
					if (this.isAnime("Joy"))
					{
						return;
					}
					if (this.isAnime("damage"))
					{
						return;
					}
					if (this.isAnime("Sad"))
					{
						return;
					}
					if (this.isAnime("Fire"))
					{
						return;
					}
					if (this.isAnimeTransit("SitDown -> idle"))
					{
						return;
					}
					if (this.isAnimeTransit("SitDown2 -> idle"))
					{
						return;
					}
					if (this.isAnimeTransit("SitDown -> Walk"))
					{
						return;
					}
					if (this.isAnimeTransit("SitDown -> Run"))
					{
						return;
					}
					// Standing poses, dances, janken and hug cut straight to idle with a
					// zero-length CrossFade so walking can start at once.
					if (this.isAnime("Seiza"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Sleep2"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Peace"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("UsaPeace"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose2"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose3"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose4"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose5"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose6"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Pose7"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("JankenGu"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("JankenPa"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("JankenChoki"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Dance"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Dance2"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Dance3"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Dance4"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Dance5"))
					{
						this.anim.CrossFade("idle", 0f);
					}
					if (this.isAnime("Hug"))
					{
						this.anim.CrossFade("idle", 0f);
					}
				}
				// A disabled Animator is enabled briefly to read the SitDown bools. It stays
				// enabled, and the frame ends, if either is set; otherwise it is disabled again.
				if (this.anim && !this.anim.enabled)
				{
					this.anim.enabled = true;
					if (this.anim.GetBool("SitDown"))
					{
						return;
					}
					if (this.anim.GetBool("SitDown2"))
					{
						return;
					}
					this.anim.enabled = false;
				}
			}
			this.isSitdown = false;
			this.isSleep = false;
			if (this.ob1 && this.ob1.active)
			{
				this.ob1.SetActive(false);
			}
			if (this.ob2 && this.ob2.active)
			{
				this.ob2.SetActive(false);
			}
			if (!this.isMobile)
			{
				// Animation speed scales with Main.speed2 and Main.speed4, the same factors used
				// for the actual movement below.
				this.anim.SetFloat("speed", this.speed * Main.speed2 * Main.speed4);
			}
			// When capturing (state 4), the character walks straight at the target instead of
			// following the path. Within 0.4 it stops with isGoal. Within 1.5, or within 2 while
			// the target is not jumping, it turns toward the target on yaw only and steps along
			// its facing, with the vertical part taken from the direction to the target.
			if (this.state == 4 && this.goal && this.goalNo >= 0)
			{
				float goalDist = Vector3.Distance(base.transform.position, this.goal.transform.position);
				if (goalDist < 0.4f)
				{
					this.isGoal = true;
					if (this.anim && this.anim.enabled)
					{
						this.anim.SetFloat("speed", 0f);
					}
					return;
				}
				if (goalDist < 1.5f)
				{
					Quaternion lookRot = Quaternion.LookRotation(this.goal.transform.position - base.transform.position);
					lookRot = Quaternion.Euler(0f, lookRot.eulerAngles.y, 0f);
					base.transform.rotation = Quaternion.Lerp(base.transform.rotation, lookRot, Time.deltaTime * 10f * Main.speed4);
					Vector3 toGoal = (this.goal.transform.position - base.transform.position).normalized;
					Vector3 moveDir = base.transform.forward;
					moveDir.y = toGoal.y;
					moveDir = moveDir.normalized;
					base.transform.position += moveDir * Time.deltaTime * this.speed * Main.speed2 * Main.speed4;
					return;
				}
				if (goalDist < 2f && !Main.chcc[this.goalNo].isJump)
				{
					Quaternion lookRot = Quaternion.LookRotation(this.goal.transform.position - base.transform.position);
					lookRot = Quaternion.Euler(0f, lookRot.eulerAngles.y, 0f);
					base.transform.rotation = Quaternion.Lerp(base.transform.rotation, lookRot, Time.deltaTime * 10f * Main.speed4);
					Vector3 toGoal = (this.goal.transform.position - base.transform.position).normalized;
					Vector3 moveDir = base.transform.forward;
					moveDir.y = toGoal.y;
					moveDir = moveDir.normalized;
					base.transform.position += moveDir * Time.deltaTime * this.speed * Main.speed2 * Main.speed4;
					return;
				}
			}
			// Every 1 s (3 s for type 50 and above) the path is recomputed if a live target has
			// moved more than 1 unit from goalPos plus goalBias. Height is ignored when the
			// difference is under 1.5.
			if (this.timer <= 0f && this.goal != null && this.goalNo >= 0 && Main.chcc[this.goalNo] != null && !Main.chcc[this.goalNo].isDead)
			{
				this.timer = 1f;
				if (this.type >= 50)
				{
					this.timer = 3f;
				}
				Vector3 goalCheckPos = this.goalPos;
				if (Mathf.Abs(goalCheckPos.y - this.goal.transform.position.y) < 1.5f)
				{
					goalCheckPos.y = this.goal.transform.position.y;
				}
				if (Vector3.Distance(goalCheckPos, this.goal.transform.position + this.goalBias) > 1f)
				{
					this.calcPath();
					return;
				}
			}
			// Club activity states 9, 10 and 29 use the same recheck for goals that are not
			// characters.
			if (this.timer <= 0f && this.goal != null && this.clubNo > 0 && (this.state == 9 || this.state == 10 || this.state == 29))
			{
				this.timer = 1f;
				Vector3 goalCheckPos = this.goalPos;
				if (Mathf.Abs(goalCheckPos.y - this.goal.transform.position.y) < 1.5f)
				{
					goalCheckPos.y = this.goal.transform.position.y;
				}
				if (Vector3.Distance(goalCheckPos, this.goal.transform.position + this.goalBias) > 1f)
				{
					this.calcPath();
					return;
				}
			}
			// Arrival test at 0.4 units, with height ignored when within 1.5. If the goal is a
			// live character that has moved more than 1 unit since planning, the path is
			// recomputed instead of arriving. Otherwise the character snaps to goalPos and sets
			// isGoal.
			Vector3 currentPos = base.transform.position;
			if (Mathf.Abs(currentPos.y - this.goalPos.y) < 1.5f)
			{
				currentPos.y = this.goalPos.y;
			}
			if (Vector3.Distance(currentPos, this.goalPos) < 0.4f)
			{
				if (this.goal && this.goalNo >= 0 && !Main.chcc[this.goalNo].isDead)
				{
					if (Vector3.Distance(this.goal.transform.position + this.goalBias, this.goalPos) > 1f)
					{
						this.calcPath();
						return;
					}
				}
				base.transform.position = this.goalPos;
				this.isGoal = true;
				if (this.anim && this.anim.enabled)
				{
					this.anim.SetFloat("speed", 0f);
				}
				return;
			}
			// An empty path sets isGoal2 and stops the walk.
			if (this.path.corners.Length == 0)
			{
				this.isGoal2 = true;
				if (this.anim && this.anim.enabled)
				{
					this.anim.SetFloat("speed", 0f);
				}
				return;
			}
			// index is clamped into the corner array so a shorter recomputed path cannot be
			// indexed out of range.
			if (this.index > this.path.corners.Length - 1)
			{
				this.index = this.path.corners.Length - 1;
			}
			if (this.index < 0)
			{
				this.index = 0;
			}
			Vector3 cornerPos = base.transform.position;
			if (Mathf.Abs(cornerPos.y - this.path.corners[this.index].y) < 1.5f)
			{
				cornerPos.y = this.path.corners[this.index].y;
			}
			// A corner counts as reached within 0.3 units. The character snaps onto it and targets
			// the next one through NextPos, or sets isGoal2 at the last corner.
			if (Vector3.Distance(cornerPos, this.path.corners[this.index]) < 0.3f)
			{
				base.transform.position = this.path.corners[this.index];
				if (this.index < this.path.corners.Length - 1)
				{
					this.index++;
					this.NextPos = this.path.corners[this.index];
				}
				else
				{
					if (this.anim && this.anim.enabled)
					{
						this.anim.SetFloat("speed", 0f);
					}
					this.isGoal2 = true;
				}
				return;
			}
			// Facing is set directly to the corner's yaw, with no smoothing. isSakamichi is set
			// when the normalized direction's y is outside (-0.1, 0.1), and while it is set the
			// agent is not re-enabled in the think block.
			Quaternion cornerRot = Quaternion.LookRotation(this.path.corners[this.index] - base.transform.position);
			cornerRot = Quaternion.Euler(0f, cornerRot.eulerAngles.y, 0f);
			Vector3 cornerDir = (this.path.corners[this.index] - base.transform.position).normalized;
			this.isSakamichi = true;
			if (cornerDir.y < 0.1f && cornerDir.y > -0.1f)
			{
				this.isSakamichi = false;
			}
			Vector3 position = base.transform.position + (cornerDir * Time.deltaTime * this.speed * Main.speed2 * Main.speed4);
			base.transform.SetPositionAndRotation(position, cornerRot);
			// Walking outside state 13 costs 0.15 × speed power and adds 0.06 × speed hunger per
			// second. Example: at speed 2, power falls 0.3/s and hungry rises 0.12/s.
			if (this.state != 13)
			{
				this.power -= this.speed * Time.deltaTime * 0.15f;
				this.hungry += this.speed * Time.deltaTime * 0.06f;
			}
		}
	}
}
