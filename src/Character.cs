/*
 * Runs four location routines as Unity coroutines for one character: a men's toilet visit, library
 * study, the student council room and a seaside outing. Each leg of travel follows the same
 * pattern: clear goal and goalNo, set goalPos, call calcPath, reset isGoal and isGoal2, then yield
 * one frame at a time until either flag is set. The routines treat isGoal2 as the cue to give up
 * or retry. Seats and toilets are claimed through owner arrays on main2, where -1 means free and a
 * claimed slot holds this.no. Timed waits are divided by Main.speed4, and ending a routine sets
 * state to 0 and newGoalTanomu so a new goal is requested.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Each pass of the outer loop reacts to other occupants, walks to wayPoints[1], scans the
        /// toilets once, then exits if urine has dropped below 20 or speeds up and repeats.
        /// </summary>
        private IEnumerator MensToilet()
        {	
            // Precondition: a character with urine under 20 leaves at once without any travel,
            // handing control back through state 0.
            if (this.urine < 20f)
            {
                this.state = 0;
                this.newGoalTanomu = true;
                
                yield break;
            }
            if (Main.English)
            {
                this.showTalkText("我去男生\n洗手间.");
            }
            else
            {
                this.showTalkText("男子トイレに行きます");
            }
            bool flag = false;
            // A 3000 in 10000 roll (30%) sets flag, which restricts the toilet scan to free "wct"
            // fixtures; without it only "toilet02" fixtures match, and their owner slot is not
            // checked at selection.
            if (UnityEngine.Random.Range(0, 10000) < 3000)
            {
                flag = true;
            }

            while (true)
            {
                yield return null;
                // The reaction needs this character to have sex 1 and the other sex 0, so the
                // character can never match itself. The break after the first reaction limits it
                // to one per pass; the wait is (3 to 6) / speed4 + 1, so a roll of 4 with speed4 2
                // waits 3 seconds.
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if(Main.chcc[i] != null && !Main.chcc[i].isDead && Main.chcc[i].sex == 0 && this.sex == 1 && Main.chcc[i].sex == 0 && this.inMensToilet && Main.chcc[i].inMensToilet)
                    {
                        if (this.lookable(i, 5.0f))
                        {
                            this.wait = true;
                            this.anim.SetTrigger("Embar");

                            if (Main.English)
                            {
                                this.showTalkText("为什么？");
                            }
                            else
                            {
                                this.showTalkText("なんで\nいるの？");
                            }
                            this.LookAtNow(i);
                            yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 6f) / Main.speed4 + 1f);
                            this.wait = false;
                            break;
                        }
                    }
                }
                // Within 2 units of the waypoint no new path is made. If the walk ends through
                // isGoal2, the character pauses (1 to 3) / speed4 seconds and the continue
                // restarts the pass, including the occupant check.
                if (Vector3.Distance(this.transform.position, this.main2.wayPoints[1].transform.position) > 2f)
                {
                    this.goal = null;
                    this.goalNo = -1;
                    this.goalPos = this.main2.wayPoints[1].transform.position;
                    this.calcPath();
                    this.isGoal = (this.isGoal2 = false);
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return null;
                    }
                    if (this.isGoal2)
                    {
                        yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f) / Main.speed4);
                        continue;
                    }
                    this.personalSpace();
                }
                for (int j = 0; j < this.main2.mensToilets.Length; j++)
                {
                    // One frame is yielded before each fixture is tested, so a full scan takes at
                    // least as many frames as there are toilets.
                    yield return null;
                    if ((this.main2.mensToiletsOwn[j] == -1 && flag && this.main2.mensToilets[j].name == "wct") || (!flag && this.main2.mensToilets[j].name == "toilet02"))
                    {
                        this.showTalkText(string.Empty);
                        this.goal = null;
                        this.goalNo = -1;
                        this.goalPos = this.main2.mensToilets[j].transform.position;
                        this.calcPath();
                        this.isGoal = (this.isGoal2 = false);
                        while (!this.isGoal && !this.isGoal2)
                        {
                            // If another character claims this toilet during the approach, the
                            // walk stops with isGoal still false, so nothing is claimed and the
                            // scan moves to the next index.
                            if (this.main2.mensToiletsOwn[j] != -1)
                            {
                                break;
                            }
                            yield return null;
                        }
                        // On arrival the character claims the slot, snaps to the fixture pose and
                        // turns 180 degrees to face away from it.
                        if (this.isGoal)
                        {
                            this.main2.mensToiletsOwn[j] = this.no;
                            this.wait = true;
                            this.transform.position = this.main2.mensToilets[j].transform.position;
                            this.transform.rotation = this.main2.mensToilets[j].transform.rotation;
                            this.transform.Rotate(new Vector3(0f, 180f, 0f));
                            // The two fixture kinds need different placement: "toilet02" moves 0.2
                            // along the fixture's forward and passes 0.24 to getPosWithY, while
                            // "wct" moves 0.2 backward, passes 0.16 and sits down.
                            if (this.main2.mensToilets[j].name == "toilet02")
                            {
                                this.transform.position += this.main2.mensToilets[j].transform.forward * 0.2f;
                                this.transform.position = this.getPosWithY(this.transform.position, 0.24f);
                            }
                            if (this.main2.mensToilets[j].name == "wct")
                            {
                                this.transform.position -= this.main2.mensToilets[j].transform.forward * 0.2f;
                                this.transform.position = this.getPosWithY(this.transform.position, 0.16f);
                                this.anim.SetBool("SitDown", true);
                                this.isSitdown = true;
                            }
                            // Relief needs urine strictly above 20; the shown amount is rounded to
                            // a whole number, so 37.6 appears as "-38", after which urine is
                            // cleared and emotion rises by 10.
                            if (this.urine > 20f)
                            {
                                yield return new WaitForSeconds(3f);
                                this.pointText("-" + this.urine.ToString("0"), Color.white);
                                this.urine = 0f;
                                this.playSound(this.main.se12);
                                if (Main.English)
                                {
                                    this.showTalkText("很好");
                                }
                                else
                                {
                                    this.showTalkText("すっきり");
                                }
                                this.emotion += 10f;
                                yield return new WaitForSeconds(3f);
                                this.wait = false;
                            }
                            this.anim.SetBool("SitDown", false);
                            this.isSitdown = false;
                            break;
                        }
                    }
                }
                // This check follows the scan, so a character who found no usable toilet stays in
                // the loop with a new random speed between 1 and 2.
                if (this.urine < 20f)
                {
                    this.state = 0;
                    this.newGoalTanomu = true;
                    
                    yield break;
                }
                this.speed = UnityEngine.Random.Range(1f, 2f);
                if (Main.English)
                {
                    this.showTalkText("快点");
                }
                else
                {
                    this.showTalkText("早く出ろー");
                }
            }
        }
		
		/// <summary>
		/// Club 103 members go to wayPoints[12], snap to its pose and end there without resetting
		/// state. All others walk to wayPoints[0] and then loop between wandering and sitting.
		/// </summary>
		private IEnumerator Study()
		{
			if (Main.English)
			{
				this.showTalkText("我要去\n图书馆.");
			}
			else
			{
				this.showTalkText("図書室に行きます");
			}
			if (this.clubNo == 103)
			{
				this.goal = null;
				this.goalNo = -1;
				this.goalPos = this.main2.wayPoints[12].transform.position;
				this.calcPath();
				this.isGoal = (this.isGoal2 = false);
				while (!this.isGoal && !this.isGoal2)
				{
					yield return null;
				}
				this.transform.position = this.main2.wayPoints[12].transform.position;
				this.transform.rotation = this.main2.wayPoints[12].transform.rotation;
				yield break;
			}
			this.goal = null;
			this.goalNo = -1;
			this.goalPos = this.main2.wayPoints[0].transform.position;
			this.calcPath();
			this.isGoal = (this.isGoal2 = false);
			while (!this.isGoal && !this.isGoal2)
			{
				yield return null;
			}
			// Failing to reach the library ends the routine and asks for a new goal.
			if (this.isGoal2)
			{
				this.state = 0;
				this.newGoalTanomu = true;
				yield break;
			}
			// Each pass has a 500 in 10000 (5%) chance of ending the loop, so a stay lasts about
			// 20 passes on average.
			while (UnityEngine.Random.Range(0, 10000) >= 500)
			{
				this.speed = UnityEngine.Random.Range(1f, 2f);
				// 80% of passes wander to a point from getEscapePos(2f), half of them with a
				// spoken line, then idle (1 to 10) / speed4 seconds; the other 20% look for a
				// chair.
				if (UnityEngine.Random.Range(0, 10000) < 8000)
				{
					if (UnityEngine.Random.Range(0, 10000) < 5000)
					{
						if (Main.English)
						{
							this.showTalkText("有好书吗?");
						}
						else
						{
							this.showTalkText("なんかいい本\nないかなあ");
						}
					}
					else
					{
						this.showTalkText(string.Empty);
					}
					this.goal = null;
					this.goalNo = -1;
					this.goalPos = this.getEscapePos(2f);
					this.calcPath();
					this.isGoal = (this.isGoal2 = false);
					while (!this.isGoal && !this.isGoal2)
					{
						yield return null;
					}
					yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 10f) / Main.speed4);
				}
				else
				{
					this.showTalkText(string.Empty);
					// Chairs are tried in index order with one frame per index; the first free one
					// is walked to, and if it is claimed before arrival the scan continues with
					// the next index.
					for (int i = 0; i < this.main2.libChairsOwn.Length; i++)
					{
						yield return null;
						if (this.main2.libChairsOwn[i] != -1)
						{
							continue;
						}
						this.goal = null;
						this.goalNo = -1;
						this.goalPos = this.main2.libChairs[i].transform.position;
						this.calcPath();
						this.isGoal = (this.isGoal2 = false);
						while (!this.isGoal && !this.isGoal2)
						{
							if (this.main2.libChairsOwn[i] != -1)
							{
								break;
							}
							yield return null;
						}
						// A seated character is placed 0.13 along the chair's forward and stays
						// (10 to 25) / speed4 seconds, then the chair scan ends for this pass.
						if (this.isGoal)
						{
							this.main2.libChairsOwn[i] = this.no;
							this.transform.position = this.main2.libChairs[i].transform.position;
							this.transform.rotation = this.main2.libChairs[i].transform.rotation;
							this.transform.position += this.main2.libChairs[i].transform.forward * 0.13f;
							this.anim.SetBool("SitDown", true);
							this.isSitdown = true;
							yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 25f) / Main.speed4);
							this.anim.SetBool("SitDown", false);
							this.isSitdown = false;
							break;
						}
					}
				}
			}
			this.showTalkText(string.Empty);
			this.state = 0;
			this.newGoalTanomu = true;
			yield break;
		}
		
		/// <summary>
		/// After reaching wayPoints[2] the character loops forever between wandering and council
		/// chairs; only a failed first walk (isGoal2) ends the routine.
		/// </summary>
		private IEnumerator StudentCouncil()
		{
			if (Main.English)
			{
				this.showTalkText("我会去\n议会.");
			}
			else
			{
				this.showTalkText("生徒会室に行きます");
			}
			this.goal = null;
			this.goalNo = -1;
			this.goalPos = this.main2.wayPoints[2].transform.position;
			this.calcPath();
			this.isGoal = (this.isGoal2 = false);
			while (!this.isGoal && !this.isGoal2)
			{
				yield return null;
			}
			if (this.isGoal2)
			{
				this.state = 0;
				this.newGoalTanomu = true;
				
			}
			else
			{
				while (true)
				{
					this.speed = UnityEngine.Random.Range(1f, 2f);
					// 80% of passes wander to a getEscapePos(2f) point and idle; the rest look for
					// a council chair by the same first-free scan the library uses.
					if (UnityEngine.Random.Range(0, 10000) < 8000)
					{
						this.goal = null;
						this.goalNo = -1;
						this.goalPos = this.getEscapePos(2f);
						this.calcPath();
						this.isGoal = (this.isGoal2 = false);
						while (!this.isGoal && !this.isGoal2)
						{
							yield return null;
						}
						yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 10f) / Main.speed4);
					}
					else
					{
						this.showTalkText(string.Empty);
						for (int i = 0; i < this.main2.CouncilChairsOwn.Length; i++)
						{
							yield return null;
							if (this.main2.CouncilChairsOwn[i] != -1)
							{
								continue;
							}
							this.goal = null;
							this.goalNo = -1;
							this.goalPos = this.main2.CouncilChairs[i].transform.position;
							this.calcPath();
							this.isGoal = (this.isGoal2 = false);
							while (!this.isGoal && !this.isGoal2)
							{
								if (this.main2.CouncilChairsOwn[i] != -1)
								{
									break;
								}
								yield return null;
							}
							if (this.isGoal)
							{
								this.main2.CouncilChairsOwn[i] = this.no;
								this.transform.position = this.main2.CouncilChairs[i].transform.position;
								this.transform.rotation = this.main2.CouncilChairs[i].transform.rotation;
								this.transform.position += this.main2.CouncilChairs[i].transform.forward * 0.13f;
								this.anim.SetBool("SitDown", true);
								this.isSitdown = true;
								yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 25f) / Main.speed4);
								this.anim.SetBool("SitDown", false);
								this.isSitdown = false;
								break;
							}
						}
					}
				}
			}
			// Reached only after the isGoal2 branch, since the other branch never leaves its loop.
			yield break;
		}
		
		/// <summary>
		/// Walks to wayPoints[3], may change into swimwear, drops the bag, then loops forever
		/// choosing one activity per pass from a single roll.
		/// </summary>
		private IEnumerator SwimmingPool()
		{
			if (Main.English)
			{
				this.showTalkText("我要去\n海边.");
			}
			else
			{
				this.showTalkText("海に行きます");
			}
			this.speed = UnityEngine.Random.Range(2.6f, 3.2f);
			yield return this.gotoPos(this.main2.wayPoints[3].transform.position);
			this.personalSpace();
			if (this.type == 0)
			{
				if (Main.English)
				{
					this.showTalkText("我换了游泳衣");
				}
				else
				{
					this.showTalkText("水着にチェンジ");
				}
				// For type 0 with sex 0: model 1 gets costume 32; otherwise 40% get costume 3 and
				// the rest draw from 32 to 34, with 34 replaced by 35, giving 32, 33 or 35.
				if (this.sex == 0)
				{
					if (this.model == 1)
					{
						this.cosNo = 32;
					}
					else if (UnityEngine.Random.Range(0, 10000) < 4000)
					{
						this.cosNo = 3;
					}
					else
					{
						this.cosNo = UnityEngine.Random.Range(32, 35);
						if (this.cosNo == 34)
						{
							this.cosNo = 35;
						}
					}
				}
				else
				{
					this.cosNo = 1;
				}
				this.main.costumeEyeChange(this.no, this.cosNo, this.eyeColor, 0);
			}
			// Types 1 to 5 get a fixed costume (34 for sex 0, 1 otherwise); any other type keeps
			// its current costume.
			if (this.type >= 1 && this.type <= 5)
			{
				if (Main.English)
				{
					this.showTalkText("我换了游泳衣");
				}
				else
				{
					this.showTalkText("水着にチェンジ");
				}
				if (this.sex == 0)
				{
					this.cosNo = 34;
				}
				else
				{
					this.cosNo = 1;
				}
				this.main.costumeEyeChange(this.no, this.cosNo, this.eyeColor, 0);
			}
			this.dropBag();
			this.speed = UnityEngine.Random.Range(2f, 3f);
			yield return this.gotoPos(this.getEscapePos(5f));
			while (true)
			{
				// The integer roll from 0 to 9999 is compared as a float against band limits that
				// decide the activity.
				float chance = UnityEngine.Random.Range(0, 10000);
				this.speed = UnityEngine.Random.Range(1f, 2.5f);
				this.anim.SetBool("Swim", false);
				// While z is above -182 the pass only walks back to wayPoints[3], and no activity
				// is rolled.
				if (this.transform.position.z > -182f)
				{
					yield return this.gotoPos(this.main2.wayPoints[3].transform.position);
				}
				else if (this.lover >= 0 && chance < 3500f)
				{
					// goalNo is set to the lover without a goalPos, so calcPath is given a
					// character index to walk toward.
					this.goalNo = this.lover;
					if (Main.English)
					{
                        this.showTalkText("我爱某某某");

                    }
					else
					{
                        this.showTalkText("好き");
                    }
					this.calcPath();
					this.isGoal = (this.isGoal2 = false);
					while (!this.isGoal && !this.isGoal2)
					{
						yield return null;
					}
					if (this.goalNo >= 0)
					{
						this.personalSpace();
						this.LookAtNow(this.goalNo);
						// The two rolls are separate: Greet plays 30% of the time, Greet2 70% ×
						// 30% = 21%, and about 49% get no greeting.
						if (UnityEngine.Random.Range(0, 1000) < 300)
						{
							this.anim.SetTrigger("Greet");
						}
						else if (UnityEngine.Random.Range(0, 1000) < 300)
						{
							this.anim.SetTrigger("Greet2");
						}
						yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 15f) / Main.speed4);
					}
				}
				else if (chance < 1000f)
				{
					this.showTalkText(string.Empty);
					this.anim.SetFloat("speed", 0f);
					this.wait = true;
					yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 30f) / Main.speed4);
					this.wait = false;
				}
				else if (chance < 1500f)
				{
					this.showTalkText(string.Empty);
					this.isSitdown = true;
					this.anim.SetFloat("speed", 0f);
					this.anim.CrossFade("Seiza", 0f);
					this.wait = true;
					yield return new WaitForSeconds(UnityEngine.Random.Range(30f, 60f) / Main.speed4);
					this.anim.CrossFade("idle", 0f);
					this.isSitdown = false;
					this.wait = false;
				}
				else if (chance < 2000f)
				{
					this.showTalkText(string.Empty);
					this.isSitdown = true;
					this.anim.SetBool("Bath", true);
					this.wait = true;
					yield return new WaitForSeconds(UnityEngine.Random.Range(30f, 60f) / Main.speed4);
					this.anim.SetBool("Bath", false);
					this.isSitdown = false;
					this.wait = false;
				}
				else if (chance < 2500f)
				{
					this.showTalkText(string.Empty);
					this.isSleep = true;
					this.anim.SetFloat("speed", 0f);
					this.anim.CrossFade("Sleep2", 0f);
					this.wait = true;
					yield return new WaitForSeconds(UnityEngine.Random.Range(30f, 60f) / Main.speed4);
					this.anim.CrossFade("idle", 0f);
					this.isSleep = false;
					this.wait = false;
				}
				else if (chance < 3000f)
				{
					this.showTalkText(string.Empty);
					this.isSleep = true;
					this.anim.SetBool("Sleep", true);
					this.wait = true;
					yield return new WaitForSeconds(UnityEngine.Random.Range(30f, 60f) / Main.speed4);
					this.anim.SetBool("Sleep", false);
					this.isSleep = false;
					this.wait = false;
				}
				else if (this.type == 0 && chance >= 9000f)
				{
					bool flag = false;
					// The free-seat check comes first so that 100 random draws are not spent when
					// every seat is taken.
					for (int i = 0; i < this.main2.SeaChairsOwn.Length; i++)
					{
						if (this.main2.SeaChairsOwn[i] == -1)
						{
							flag = true;
							break;
						}
					}
					if (flag)
					{
						// Up to 100 random indices are tried, one frame each; an owned seat is
						// skipped, and the approach is cut short if the target gets claimed.
						for (int j = 0; j < 100; j++)
						{
							int num = UnityEngine.Random.Range(0, this.main2.SeaChairsOwn.Length);
							yield return null;
							if (this.main2.SeaChairsOwn[num] != -1)
							{
								continue;
							}
							this.speed = UnityEngine.Random.Range(2f, 2.5f);
							this.goal = null;
							this.goalNo = -1;
							this.goalPos = this.main2.SeaChairs[num].transform.position;
							this.calcPath();
							this.isGoal = (this.isGoal2 = false);
							while (!this.isGoal && !this.isGoal2 && this.main2.SeaChairsOwn[num] == -1)
							{
								yield return null;
							}
							if (this.main2.SeaChairsOwn[num] == -1 && !this.isGoal2)
							{
								if (!this.isGoal)
								{
									break;
								}
								this.main2.SeaChairsOwn[num] = this.no;
								this.transform.position = this.main2.SeaChairs[num].transform.position;
								this.transform.rotation = this.main2.SeaChairs[num].transform.rotation;
								this.isSitdown = true;
								this.wait = true;
								this.showTalkText(string.Empty);
								// Both lounge-chair poses lift the character 0.29 and turn it 180
								// degrees; 35% lie with an 8-degree tilt using Sleep2, the rest
								// with an 11-degree tilt using the Sleep flag.
								if (this.main2.SeaChairs[num].name == "loungeChair")
								{
									if (UnityEngine.Random.Range(0, 10000) < 3500)
									{
										this.anim.SetFloat("speed", 0f);
										this.anim.CrossFade("Sleep2", 0f);
										this.transform.position += Vector3.up * 0.29f;
										this.transform.Rotate(Vector3.up * 180f);
										this.transform.Rotate(new Vector3(1f, 0f, 0f) * 8f);
										yield return new WaitForSeconds(UnityEngine.Random.Range(60f, 100f) / Main.speed4);
										this.anim.CrossFade("idle", 0f);
									}
									else
									{
										this.anim.SetBool("Sleep", true);
										this.transform.position += Vector3.up * 0.29f;
										this.transform.Rotate(Vector3.up * 180f);
										this.transform.Rotate(new Vector3(1f, 0f, 0f) * 11f);
										yield return new WaitForSeconds(UnityEngine.Random.Range(60f, 100f) / Main.speed4);
										this.anim.SetBool("Sleep", false);
									}
								}
								// A bench gives a sitting pose for (60 to 100) / speed4 seconds
								// before the seat search ends.
								if (this.main2.SeaChairs[num].name == "arbor_bench")
								{
									this.anim.SetBool("SitDown", true);
									yield return new WaitForSeconds(UnityEngine.Random.Range(60f, 100f) / Main.speed4);
									this.anim.SetBool("SitDown", false);
								}
								this.isSitdown = false;
								this.wait = false;
								break;
							}
						}
					}
				}
				else
				{
					// This default covers rolls from 3000 to 8999 and any unclaimed higher rolls,
					// wandering to a getEscapePos(5f) point.
					yield return this.gotoPos(this.getEscapePos(5f));
				}
			}
        }
    }
}
