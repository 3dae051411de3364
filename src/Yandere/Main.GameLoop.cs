/*
 * Builds the per-second status line, drives background music changes, spawns and configures the
 * whole cast at load, and advances the in-game clock that triggers each school period. StartSpawns
 * runs first as a coroutine and sets loadComplete3 at its end. Update does nothing useful until
 * both loadComplete2 and loadComplete3 are true. After that it refreshes updateStatusText once per
 * real second and on every schedule transition. The parallel lists ch and chcc are indexed
 * together everywhere, and entries may be null after despawning, so most loops skip null slots
 * first.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		/// <summary>
		/// Builds StatusText from the day number, a weekday name, a period label and getDatetime(),
		/// then appends headcounts. As a side effect it recounts the population totals and switches
		/// BGM when the computed music mode changes. The three language branches share one shape:
		/// days where day % 7 is 5 or 6 get a holiday label, and on other days later checks
		/// overwrite earlier ones, so the time-based checks win over state-based labels.
		/// </summary>
		private void updateStatusText()
		{
			string str = string.Empty;
			if (this.state == -1)
			{
				str = string.Empty;
			}
			if (Spanish)
			{
				if (this.day % 7 == 5 || this.day % 7 == 6)
				{
					str = "Holiday";
				}
				else
				{
					if (this.state == 12)
					{
						str = "mañana";
					}
					if (this.state == 7)
					{
						str = "mañana";
					}
					if (this.state == 11)
					{
						str = "Study #" + (this.timeSchedule - 1f);
					}
					if (this.state == 14)
					{
						str = "tiempo libre";
					}
					if (this.state == 0)
					{
						str = "tiempo libre";
					}
					if (this.state == 15)
					{
						str = "hora de ir al club";
					}
					if (this.datetime >= 41400f && this.timeSchedule == 5f)
					{
						str = "hora del almuerzo";
					}
					// The early-period fallback applies only when no state matched, because of the
					// str == string.Empty test. Putting it above the state checks would let those
					// checks replace it.
					if (this.datetime < 25200f && str == string.Empty)
					{
						str = "mañana";
					}
					// This is the last assignment, so from 64800 onward the after-school label
					// replaces even a state or lunch label.
					if (this.datetime >= 64800f)
					{
						str = "despues de clases";
					}
				}
				// weeklyE is indexed by day % 7, so it needs at least seven entries. The displayed
				// day is one-based, so day 0 shows as numberName(1).
				this.StatusText.text = this.numberName(this.day + 1) + " day(" + this.weeklyE[this.day % 7] + ") " + str + " " + this.getDatetime();
			}
			else if (English)
			{
				if (this.day % 7 == 5 || this.day % 7 == 6)
				{
					str = "休息日";
				}
				else
				{
					if (this.state == 12)
					{
						str = "早上";
					}					
					if (this.state == 7)
					{
						str = "早上";
					}
					if (this.state == 11)
					{
						str = "学习 #" + (this.timeSchedule - 1f);
					}
					if (this.state == 14)
					{
						str = "自由活动";
					}
					if (this.state == 0)
					{
						str = "自由活动";
					}
					if (this.state == 31)
					{
						str = "物理测量";
					}
					if (this.state == 30)
					{
						str = "全是会议";	
					}
					if (this.state == 15)
					{
						str = "社团时间";
					}
					if (this.state == 50)
					{					
						str = "醒神时间";
					}
					if (this.datetime >= 41400f && this.timeSchedule == 5f)
					{
						str = "午餐时间";
					}
					if (this.datetime < 25200f && str == string.Empty)
					{
						str = "早上";
					}
					if (this.datetime >= 64800f)
					{
						str = "放学后";	
					}
				}
				this.StatusText.text = this.numberName(this.day + 1) + " 天(" + this.weeklyE[this.day % 7] + ") " + str + " " + this.getDatetime();
			}
			else
			{
				if (this.day % 7 == 5 || this.day % 7 == 6)
				{
					str = "休日";
				}
				else
				{
					if (this.state == 12)
					{
						str = "朝";
					}
					if (this.state == 7)
					{
						str = "朝";
					}
					if (this.state == 11)
					{
						str = "授業中 #" + (this.timeSchedule - 1f);
					}
					if (this.state == 14)
					{
						str = "自由時間";
					}
					if (this.state == 0)
					{
						str = "自由時間";
					}
					if (this.state == 31)
					{
						str = "身体測定";
					}
					if (this.state == 30)
					{
						str = "全校集会";
					}
					if (this.state == 15)
					{
						str = "部活時間";
					}
					if (this.state == 50)
					{
						str = "掃除時間";
					}
					if (this.datetime >= 41400f && this.timeSchedule == 5f)
					{
						str = "昼休み";
					}
					if (this.datetime < 25200f && str == string.Empty)
					{
						str = "朝";
					}
					if (this.datetime >= 64800f)
					{
						str = "放課後";
					}
				}
				// The Japanese branch writes the raw integer day + 1 and uses the weekly array
				// instead of weeklyE and numberName.
				this.StatusText.text = string.Concat(new object[]
				{
					this.day + 1,
					"day(",
					this.weekly[this.day % 7],
					") ",
					str,
					" ",
					this.getDatetime()
				});
			}
			// Clearing here does not leave the text empty, because the headcount lines are
			// appended afterwards. The second vr check below is the one that empties it.
			if (vr == 1)
			{
				this.StatusText.text = string.Empty;
			}
			// num collects the wanted music mode. Each later check overwrites it, so priority
			// rises from 0 (default) to 5 (game over or character 2 dead). For example, a zombie
			// game with a character in state 4 ends at 2, not 1.
			int num = 0;
			// All counters are reset here and rebuilt from scratch on every call, so they always
			// reflect the current frame rather than accumulating.
			teaCount = (stuCount = (polCount = (zomCount = 0)));
			visibleCount = 0;
			renderCount = 0;
			meshAnimatorCount = 0;
			for (int i = 0; i < ch.Count; i++)
			{
				// Null, dead and exited characters are excluded from every count and from the
				// music check.
				if (!(chcc[i] == null))
				{
					if (!chcc[i].isDead)
					{
						if (!chcc[i].isExit)
						{
							// Any counted character in state 4 raises the mode to 1, whatever its
							// type.
							if (chcc[i].state == 4)
							{
								num = 1;
							}
							// Types 46 and 48 are tested first and counted as students. Type 0
							// counts only when studentMax is -1 (no limit) or the list index is at
							// most studentMax. With studentMax 30, a type-0 character at index 31
							// falls through every branch and is not counted at all, and neither
							// are types such as 40 to 44, 47 and 49.
							if (chcc[i].type == 46 || chcc[i].type == 48)
							{
								stuCount++;
							}
							else
							{
								if (chcc[i].type == 0 && (this.env1.studentMax == -1 || i <= this.env1.studentMax))
								{
									stuCount++;
								}
								else
								{
									if (chcc[i].type >= 1 && chcc[i].type <= 5)
									{
										teaCount++;
									}
									else
									{
										if (chcc[i].type == 45)
										{
											polCount++;
										}
										else
										{
											if (chcc[i].type >= 50)
											{
												zomCount++;
											}
										}
									}
								}
							}
							if (chcc[i].isRendere)
							{
								visibleCount++;
							}
							// Each of the two hair renderers is tested on its own while skinRender
							// is enabled. A character can therefore add up to 2 across
							// meshAnimatorCount and renderCount, one for each non-null hair slot,
							// split by whether that slot is enabled.
							if (chcc[i].skinRender && chcc[i].skinRender.enabled && chcc[i].myHair != null && !chcc[i].myHair.enabled)
							{
								meshAnimatorCount++;
							}
							if (chcc[i].skinRender && chcc[i].skinRender.enabled && chcc[i].myHair != null && chcc[i].myHair.enabled)
							{
								renderCount++;
							}
							if (chcc[i].skinRender && chcc[i].skinRender.enabled && chcc[i].myHair2 != null && !chcc[i].myHair2.enabled)
							{
								meshAnimatorCount++;
							}
							if (chcc[i].skinRender && chcc[i].skinRender.enabled && chcc[i].myHair2 != null && chcc[i].myHair2.enabled)
							{
								renderCount++;
							}
						}
					}
				}
			}
			if (this.isZombie)
			{
				num = 2;
			}
			// Character 2 at z <= -182 below y 5, or using mobile number 2, selects mode 3.
			// Because this test comes after the zombie check, it overrides mode 2.
			if ((ch[2].transform.root.position.z <= -182f && ch[2].transform.root.position.y < 5f) || (chcc[2].isMobile && chcc[2].mobileNo == 2))
			{
				num = 3;
			}
			if (this.playMusic == 1)
			{
				num = 4;
			}
			if (isGameOver || chcc[2].isDead)
			{
				num = 5;
			}
			// playBGM is called only when the mode changes, so a track is not restarted each
			// second. A mode outside 0 to 5 would only update BGMmode and play nothing.
			if (this.BGMmode != num)
			{
				this.BGMmode = num;
				if (this.BGMmode == 0)
				{
					this.playBGM(this.se19);
				}
				if (this.BGMmode == 1)
				{
					this.playBGM(this.se18);
				}
				if (this.BGMmode == 2)
				{
					this.playBGM(this.se17);
				}
				if (this.BGMmode == 3)
				{
					this.playBGM(this.se32);
				}
				if (this.BGMmode == 4)
				{
					this.playBGM(this.se37);
				}
				if (this.BGMmode == 5)
				{
					this.playBGM(this.se20);
				}
			}
			// On iOS there is no police-without-zombies case. With zombies at 0 and police above
			// 0, the final branch runs and shows all four counts, including a zombie count of 0.
			if (iOS)
			{
				if (zomCount == 0 && polCount == 0)
				{
					if (English)
					{
						
						this.StatusText.text += string.Format("\n学生{0} 老师{1}", stuCount, teaCount);
					}
					else
					{
						this.StatusText.text += string.Format("\n生徒{0} 教{1}", stuCount, teaCount);
					}
				}
				else
				{
					if (zomCount != 0 && polCount == 0)
					{
						if (English)
						{
							this.StatusText.text += string.Format("\n学生{0} 老师{1} 僵尸{2}", stuCount, teaCount, zomCount);
						}
						else
						{
							this.StatusText.text += string.Format("\n生徒{0} 教{1} ゾンビ{2}", stuCount, teaCount, zomCount);
						}
					}
					else
					{
						if (English)
						{
							this.StatusText.text += string.Format("\n学生{0} 老师{1} 警察{2} 僵尸{3}", new object[]
							{
								stuCount,
								teaCount,
								polCount,
								zomCount
							});
						}
						else
						{
							this.StatusText.text += string.Format("\n生徒{0} 教{1} 警{2} ゾンビ{3}", new object[]
							{
								stuCount,
								teaCount,
								polCount,
								zomCount
							});
						}
					}
				}
			}
			else
			{
				// On other platforms, each combination of zero or non-zero police and zombie
				// counts gets its own format, so zero-valued categories are omitted.
				if (zomCount == 0 && polCount == 0)
				{
					if (English)
					{
						this.StatusText.text += string.Format("\n学生{0} 老师{1}", stuCount, teaCount);
					}
					else
					{
						this.StatusText.text += string.Format("\n生徒{0} 教{1}", stuCount, teaCount);
					}
				}
				else
				{
					if (zomCount == 0 && polCount != 0)
					{
						if (English)
						{
							this.StatusText.text += string.Format("\n学生{0} 老师{1} 警察{2}", stuCount, teaCount, polCount);
						}
						else
						{
							this.StatusText.text += string.Format("\n生徒{0} 教{1} 警{2} ", stuCount, teaCount, polCount);
						}
					}
					else
					{
						if (zomCount != 0 && polCount == 0)
						{
							if (English)
							{
								this.StatusText.text += string.Format("\n学生{0} 老师{1} 僵尸{2}", stuCount, teaCount, zomCount);
							}
							else
							{
								this.StatusText.text += string.Format("\n生徒{0} 教{1} ゾンビ{2}", stuCount, teaCount, zomCount);
							}
						}
						else
						{
							if (English)
							{
								this.StatusText.text += string.Format("\n学生{0} 老师{1} 警察{2} 僵尸{3}", new object[]
								{
									stuCount,
									teaCount,
									polCount,
									zomCount
								});
							}
							else
							{
								this.StatusText.text += string.Format("\n生徒{0} 教{1} 警{2} ゾンビ{3}", new object[]
								{
									stuCount,
									teaCount,
									polCount,
									zomCount
								});
							}
						}
					}
				}
			}
			// This clear runs after the counts were appended, so VR mode ends with an empty status
			// text. Any positive UImode does the same.
			if (vr == 1)
			{
				this.StatusText.text = string.Empty;
			}
			if (this.UImode > 0)
			{
				this.StatusText.text = string.Empty;
			}
		}

		/// <summary>
		/// Coroutine that fills the world with characters across several frames, then overwrites
		/// per-character appearance, names, clubs, desks and bags from index tables. It finishes by
		/// setting loadComplete3, which lets Update's main logic run. It must complete before
		/// Update touches chcc by fixed indices.
		/// </summary>
		private IEnumerator StartSpawns()
		{
			SetActive(canvas, "LOADING", true);
			gameInit();
			// Type-0 characters are spawned one per frame until chIndex reaches TeacherStartNo.
			// The loop ends only when chIndex advances, and yielding first spreads the spawn cost
			// over frames.
			while (this.chIndex < TeacherStartNo)
			{
				yield return null;
				this.spawn(0);
			}
			// Character 2 exists only after the loop above, so setting its audio volume must come
			// after it.
			chcc[2].audioSource.volume = env1.vol2;
			// classMax type-1 characters are spawned in the same frame, with no yield between
			// them.
			for (int i = TeacherStartNo; i < TeacherStartNo + classMax; i++)
			{
				this.spawn(1);
				
			}
			yield return null;
			this.spawn(2);
			this.spawnNoRandom(3);
			this.spawnNoRandom(4);
			yield return null;
			this.spawn(40);
			this.spawn(41);
			this.spawn(47);
			this.spawn(47);
			yield return null;
			this.spawn(48);
			this.spawn(49);
			this.spawn(46);
			this.spawn(5);
			
			this.spawn(46);
			this.spawn(47);
			this.spawn(44);
			this.spawn(47);
			
			yield return null;
			// Police (type 45) are added only when caniOS() is true, with polMax copies.
			if (this.caniOS())
			{
				for (int j = 0; j < this.env1.polMax; j++)
				{
					this.spawn(45);
				}
			}		
				this.setCharaStatus(3);
				// These fixed hair overrides run before the table loop below. The loop reassigns
				// hairNo and hairColor for every non-player index under nameNo.Length / 2, so an
				// override survives only if its index is outside that range or is the player.
				int no = 9;
				chcc[no].hairNo = 15;
				no = 32;
				chcc[no].hairNo = 15;
				no = 43;
				chcc[no].hairNo = 15;
				no = 11;
				chcc[no].hairNo = 16;
				no = 16;
				chcc[no].hairNo = 16;
				no = 25;
				chcc[no].hairColor = 9;
				no = 27;
				chcc[no].hairColor = 9;
				no = 40;
				chcc[no].hairColor = 9;
				// Character 64 gets a full fixed appearance and name. The same overwrite rule
				// applies if 64 is within the table loop's range and is not playerNo.
				chcc[64].sex = 1;
				chcc[64].hairNo = 1;
				chcc[64].hairColor = 2;
				chcc[64].eyeColor = 1;
				chcc[64].cosNo = 11;
				chcc[64].megane = 2;
				chcc[64].isArmBand = false;
				chcc[64].armBand = null;
				chcc[64].clubNo = 0;
				chcc[64].fname = 201;
				chcc[64].lname = 1;
				chcc[64].UpdateStatusName();
			
				// The tables are read in strides: nameNo and hairEyeColor use 2 * k and 2 * k + 1,
				// and revMeganeClubNo uses 3 * k to 3 * k + 2. For k = 5, for example, the names
				// come from nameNo[10] and [11], the flags from revMeganeClubNo[15], [16] and
				// [17], and hairNo[5] is used directly. Each table must cover these offsets for
				// every k in the loop.
				for (int k = 0; k < this.nameNo.Length / 2; k++)
				{
					if (!(ch[k] == null))
					{
						if (2 * k >= this.nameNo.Length)
						{
							break;
						}
						// Fixed index lists give model 1 or sex 1 to specific slots. Type 5 is
						// always set to sex 1, even if the index is not listed.
						if (k == 31 || k == 37 || k == 41 || k == 47 || k == 66)
						{
							chcc[k].model = 1;
						}
						if (k == 7 || k == 14 || k == 22 || k == 30 || k == 45 || k == 34 || k == 36 || k == 40 || k == 44 || k == 38)
						{
							chcc[k].sex = 1;
						}
						if (chcc[k].type == 5)
						{
							chcc[k].sex = 1;
						}
						// Non-player characters take everything from the tables. The armband flag
						// is reset first, so it ends true only for club numbers 100 to 102 or 110.
						if (k != this.playerNo)
						{
							chcc[k].hairNo = this.hairNo[k];
							chcc[k].hairColor = this.hairEyeColor[2 * k];
							chcc[k].eyeColor = this.hairEyeColor[2 * k + 1];
							chcc[k].fname = this.nameNo[2 * k];
							chcc[k].lname = this.nameNo[2 * k + 1];
							chcc[k].megane = this.revMeganeClubNo[3 * k + 1];
							if (this.revMeganeClubNo[3 * k] == 1)
							{
								chcc[k].rev = true;
							}
							else
							{
								chcc[k].rev = false;
							}
							chcc[k].clubNo = this.revMeganeClubNo[3 * k + 2];
							chcc[k].isArmBand = false;
							chcc[k].armBand = null;
							if ((chcc[k].clubNo >= 100 && chcc[k].clubNo <= 102) || chcc[k].clubNo == 110)
							{
								chcc[k].isArmBand = true;
							}
						}
						else
						{
							chcc[k].fname = 23;
							chcc[k].lname = 103;
							chcc[k].armBand = null;
							if ((chcc[k].clubNo >= 100 && chcc[k].clubNo <= 102) || chcc[k].clubNo == 110)
							{
								chcc[k].isArmBand = true;
							}
						}
						chcc[k].UpdateStatusName();

						// Zombies (type 50) and police (type 45) get no desk and no bag.
						if (!(chcc[k].type == 50))
						{
							if (!(chcc[k].type == 45))
							{
								GameObject myDesk = this.getMyDesk(k);
								if (myDesk != null)
								{
									// Types 1 and 5 get a teacher desk. Only type 0 gets a
									// desk-and-chair setup keyed by its index.
									if (chcc[k].type == 1)
									{
										this.SetTeacherDesk(myDesk.transform);
									}
									if (chcc[k].type == 0)
									{
										this.SetDeskChair(myDesk.transform, k);
									}
									if (chcc[k].type == 5)
									{
										this.SetTeacherDesk(myDesk.transform);
									}
								}
								if (chcc[k].type == 0 && k != this.playerNo && !chcc[k].isDead && !chcc[k].isExit)
								{
									GameObject gameObject;
									// Range(0, 10000) < 8000 gives an 80% chance of gameItems[1]
									// and 20% of gameItems[2] as the student's bag.
									if (UnityEngine.Random.Range(0, 10000) < 8000)
									{
										gameObject = (GameObject)Instantiate(this.gameItems[1], Vector3.zero, Quaternion.identity);										
									}
                                 	else
									{
										gameObject = (GameObject)Instantiate(this.gameItems[2], Vector3.zero, Quaternion.identity);
									}
									gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
									// setupNPC is run first when playerTorso is missing, so that
									// itemEquipTorso has a torso to attach to.
									if (chcc[k].playerTorso == null)
									{
										chcc[k].setupNPC(k, true);
									}
								
									chcc[k].itemEquipTorso(gameObject);
									chcc[k].isItemHave2 = 14;
									chcc[k].holdItem2 = gameObject;
									chcc[k].myBag = gameObject;
								}
							}
						}
					}
				}
				// Uniforms are applied after every character's sex, model and club have been set
				// above.
				this.setupAllUniformForce();
				// Every leader slot is first cleared to -1, so any slot not assigned below
				// (including slot 0) means no leader. Slots 1 to 9 are then bound to fixed
				// character indices, and each one is given an armband.
				for (int l = 0; l < this.leaders.Length; l++)
				{
					this.leaders[l] = -1;
				}
				this.leaders[1] = 18;
				chcc[18].isArmBand = true;
				this.leaders[2] = 7;
				chcc[7].isArmBand = true;
				this.leaders[3] = 22;
				chcc[22].isArmBand = true;
				this.leaders[4] = 21;
				chcc[21].isArmBand = true;
				this.leaders[5] = 46;
				chcc[46].isArmBand = true;
				this.leaders[6] = 12;
				chcc[12].isArmBand = true;
				this.leaders[7] = 35;
				chcc[35].isArmBand = true;
				this.leaders[8] = 16;
				chcc[16].isArmBand = true;
				this.leaders[9] = 40;
				chcc[40].isArmBand = true;
				chcc[15].urine = 85f;
			    chcc[16].hungry = 85f;
				// At quality 1 or higher, food objects are scattered at random in a fixed box. The
				// inclusive loop bounds give 6 tuna, 3 shark, 2 orca, 4 dolphin and 2 turtle.
				if (this.env1.quality >= 1)
				{
					for (int m = 0; m <= 5; m++)
					{
						GameObject gameObject2 = (GameObject)Instantiate((GameObject)Resources.Load("foods/Tuna"), Vector3.zero, Quaternion.identity);
						gameObject2.name = gameObject2.name.Replace("(Clone)", string.Empty);
						gameObject2.transform.position = new Vector3(UnityEngine.Random.Range(-200f, 50f), UnityEngine.Random.Range(-1.5f, -1.2f), UnityEngine.Random.Range(-267f, -478f));
					}
					for (int n = 0; n <= 2; n++)
					{
						GameObject gameObject3 = (GameObject)Instantiate((GameObject)Resources.Load("foods/Shark"), Vector3.zero, Quaternion.identity);
						gameObject3.name = gameObject3.name.Replace("(Clone)", string.Empty);
						gameObject3.transform.position = new Vector3(UnityEngine.Random.Range(-200f, 50f), UnityEngine.Random.Range(-1.3f, -0.9f), UnityEngine.Random.Range(-267f, -478f));
					}
					for (int num = 0; num <= 1; num++)
					{
						GameObject gameObject4 = (GameObject)Instantiate((GameObject)Resources.Load("foods/Orca"), Vector3.zero, Quaternion.identity);
						gameObject4.name = gameObject4.name.Replace("(Clone)", string.Empty);
						gameObject4.transform.position = new Vector3(UnityEngine.Random.Range(-200f, 50f), UnityEngine.Random.Range(-1.3f, -0.9f), UnityEngine.Random.Range(-267f, -478f));
					}
					for (int num2 = 0; num2 <= 3; num2++)
					{
						GameObject gameObject5 = (GameObject)Instantiate((GameObject)Resources.Load("foods/Dolphin"), Vector3.zero, Quaternion.identity);
						gameObject5.name = gameObject5.name.Replace("(Clone)", string.Empty);
						gameObject5.transform.position = new Vector3(UnityEngine.Random.Range(-200f, 50f), UnityEngine.Random.Range(-1f, -0.85f), UnityEngine.Random.Range(-267f, -478f));
					}
					for (int num3 = 0; num3 <= 1; num3++)
					{
						GameObject gameObject6 = (GameObject)Instantiate((GameObject)Resources.Load("foods/Turtle"), Vector3.zero, Quaternion.identity);
						gameObject6.name = gameObject6.name.Replace("(Clone)", string.Empty);
						gameObject6.transform.position = new Vector3(UnityEngine.Random.Range(-200f, 50f), UnityEngine.Random.Range(-1.3f, -0.9f), UnityEngine.Random.Range(-267f, -478f));
					}
				}
				// Load modes 2 and 3 map to playLoad(1) and playLoad(2).
				if (this.loadGameMode == 2)
				{
					this.playLoad(1);
				}
				if (this.loadGameMode == 3)
				{
					this.playLoad(2);
				}
				// In load mode 1, or when noZombie is set, types 50 and 54 are destroyed. Their
				// list slots are set to null rather than removed, so every other character keeps
				// its index.
				if (this.loadGameMode == 1 || this.noZombie)
				{
					for (int num4 = 0; num4 < ch.Count; num4++)
					{
						if (ch[num4])
						{
							if (chcc[num4].type == 50 || chcc[num4].type == 54)
							{
								chcc[num4].StopAllCoroutines();
								UnityEngine.Object.Destroy(ch[num4]);
								ch[num4] = null;
								chcc[num4] = null;
							}
						}
					}
				}
				// hairUndoNo records each surviving character's final hair after all the overrides
				// above, so it must stay after them.
				for (int num5 = 0; num5 < chcc.Count; num5++)
				{
					if (chcc[num5] != null)
					{
						chcc[num5].hairUndoNo = chcc[num5].hairNo;
					}
				}
			// Setting this flag releases Update's main logic, and it happens only after all
			// spawning and setup is done.
			this.loadComplete3 = true;
			SetActive(canvas, "LOADING", false);
			AdFlag = true;
			yield break;
		}

		/// <summary>
		/// Per-frame driver. Weather and attack or paint timers run whenever loadComplete2 is set,
		/// even while paused. Top-menu input, the once-per-second status refresh and the schedule
		/// state machine run only when not paused and once loading is complete.
		/// </summary>
		private void Update()
		{
			if (!this.loadComplete2)
			{
				return;
			}
			// The weather timer counts down, then toggles the weather. whether 0 calls Rainny and
			// holds for 20 to 60 seconds. whether 1 calls Sunny and holds for 120 to 300 seconds
			// 20% of the time, and for 2400 to 4800 seconds otherwise.
			if (this.weatherTimer > 0f)
			{
				this.weatherTimer -= Time.deltaTime;
			}
			else if (this.whether == 0)
			{
				this.Rainny();
				this.weatherTimer = UnityEngine.Random.RandomRange(20f, 60f);
			}
			else if (this.whether == 1)
			{
				this.Sunny();
				if (UnityEngine.Random.RandomRange(0, 10000) < 2000)
				{
					this.weatherTimer = UnityEngine.Random.RandomRange(120f, 300f);
				}
				else
				{
					this.weatherTimer = UnityEngine.Random.RandomRange(2400f, 4800f);
				}
			}
			if (this.inAttack)
			{
				this.attackTimer += Time.deltaTime;
			}
			if (this.paintTimer >= 0f)
			{
				this.paintTimer -= Time.deltaTime;
			}
			if (pause)
			{
				return;
			}
			// On the top menu, A and B go straight to onButtonClick and return, skipping the rest
			// of this frame.
			if (isTopMenu)
			{
				if (this.buttonA())
				{
					this.onButtonClick(1, 1);
					return;
				}
				if (this.buttonB())
				{
					this.onButtonClick(1, 12);
					return;
				}
			}
			if (ch == null)
			{
				return;
			}
			if (this.StatusText == null)
			{
				return;
			}
			if (!this.loadComplete3)
			{
				return;
			}
			this.frameCount++;
			// Runs about once per real second. nextTime is one second after the previous refresh,
			// so realtimeSinceStartup - nextTime + 1 is the elapsed time. For example, 60 frames
			// with a 0.02 s overshoot show 60 / 1.02 ≈ 58.8 fps.
			if (Time.realtimeSinceStartup >= this.nextTime)
			{
				if (this.env1.fpsMode == 1)
				{
					float num = this.frameCount / (Time.realtimeSinceStartup - this.nextTime + 1f);
					this.fpsText.text = string.Format("{0:f1}fps", num);
				}
				this.frameCount = 0;
				this.nextTime = Time.realtimeSinceStartup + 1f;
				this.updateStatusText();
				if (!pause)
				{
					this.checkAfterSchool();
				}
			}
			if (!isTopMenu && !pause)
			{
				if (this.env1.greenTimer > 0f)
				{
					this.env1.greenTimer -= Time.deltaTime;
				}
				// When at least 60 remain, the green timer shows whole minutes (greenTimer / 60
				// truncated). Below that it shows the remaining value rounded with format "0".
				// Once the timer runs out the text is blanked.
				if (this.env1.greenTimer > 0f)
				{
					int num2 = (int)this.env1.greenTimer / 60;
					if (English)
					{
						if (num2 >= 1)
						{
							this.GreenTimerText.text = "增加 " + num2.ToString("0")+ "分钟";
						}
						else
						{
							this.GreenTimerText.text = "增加 " + this.env1.greenTimer.ToString("0");
						}
					}
					else
					{
						if (num2 >= 1)
						{
							this.GreenTimerText.text = "增加 " + num2.ToString("0") + "分";
						}
						else
						{
							this.GreenTimerText.text = "增加 " + this.env1.greenTimer.ToString("0");
						}
					}
				}
				else
				{
					this.GreenTimerText.text = string.Empty;
				}
			}
			// Lights are on for datetime below 21600 or at or above 64800, and off otherwise. The
			// two conditions cover every value.
			if (this.datetime < 21600f || this.datetime >= 64800f)
			{
				this.LightOn();
			}
			else if (this.datetime >= 21600f && this.datetime < 64800f)
			{
				this.LightOff();
			}
			// Holiday schedule. The checks are ordered from the latest threshold to the earliest,
			// and each requires the exact current timeSchedule, so at most one period advances per
			// frame. The clock runs at 10 * speed3 * speed4 per second.
			if (this.day % 7 == 5 || this.day % 7 == 6)
			{
				if (this.datetime < 25200f && this.timeSchedule == 11f)
				{
					this.timeSchedule = 0f;
					this.updateStatusText();
				}
				else
				{
					if (this.datetime >= 64800f && this.timeSchedule == 8f)
					{
						this.timeSchedule = 11f;
						this.updateStatusText();
						this.AfterSchool2();
					}
					else
					{
						if (this.datetime >= 57600f && this.timeSchedule == 7f)
						{
							this.timeSchedule = 8f;
							this.updateStatusText();
							this.holiday();
						}
						else
						{
							if (this.datetime >= 54000f && this.timeSchedule == 6f)
							{
								this.timeSchedule = 7f;
								this.updateStatusText();
								this.holiday();
							}
							else
							{
								if (this.datetime >= 46800f && this.timeSchedule == 5f)
								{
									this.timeSchedule = 6f;
									this.updateStatusText();
									this.holiday();
								}
								else
								{
									// Lunch does not change timeSchedule, so lunchTime is called
									// on every frame from 41400 until 46800 moves the schedule to
									// 6.
									if (this.datetime >= 41400f && this.timeSchedule == 5f)
									{
										this.updateStatusText();
										this.lunchTime();
									}
									else
									{
										if (this.datetime >= 32400f && this.timeSchedule == 1f)
										{
											this.timeSchedule = 5f;
											this.updateStatusText();
											this.holiday();
										}
										else
										{
											if (this.datetime >= 25200f && this.timeSchedule == 0f)
											{
												this.timeSchedule = 1f;
												this.updateStatusText();
												this.holiday();
											}
										}
									}
								}
							}
						}
					}
				}
				this.datetime += Time.deltaTime * 10f * speed3 * speed4;
			}
			else
			{
				// Weekday clock. State 11 adds an extra 0.6 rate on top of the normal advance.
				// Schedules 0 and 9 run 2.5 times faster. With both speeds at 1, that is 10.6 per
				// second in state 11, 25 per second in schedules 0 and 9, and 10 per second
				// otherwise.
				if (this.state == 11)
				{
					this.datetime += Time.deltaTime * 0.6f * speed3 * speed4 * 1f;
				}
				if (this.timeSchedule == 9f || this.timeSchedule == 0f)
				{
					this.datetime += Time.deltaTime * 10f * speed3 * speed4 * 2.5f;
				}
				else
				{
					this.datetime += Time.deltaTime * 10f * speed3 * speed4;
				}
				// From 68400, any schedule from 1 to 10 jumps straight to after-school stage 11
				// and returns, which skips the debug overlay for that frame.
				if (this.datetime >= 68400f && this.timeSchedule <= 10f && this.timeSchedule >= 1f)
				{
					this.timeSchedule = 11f;
					this.updateStatusText();
					this.AfterSchool2();
					return;
				}
				else
				{
					// Schedule 11 resets to 0 only once datetime is below 25200 again, which
					// starts a new school day.
					if (this.datetime < 25200f && this.timeSchedule == 11f)
					{
						this.timeSchedule = 0f;
						this.updateStatusText();
					}
					else
					{
						if (this.datetime >= 68400f && this.timeSchedule == 10f)
						{
							this.timeSchedule = 11f;
							this.updateStatusText();
							this.AfterSchool2();
						}
						else
						{
							if (this.datetime >= 64800f && this.timeSchedule == 9f)
							{
								this.timeSchedule = 10f;
								this.updateStatusText();
								this.AfterSchool();
							}
							else
							{
								// The weekday chain steps through class periods with GotoClassRoom
								// at 28800, 32400, 36000, 39600, 46800 and 50400. Cleaning starts
								// at 52200, clubs at 53100 and after school at 64800.
								if (this.datetime >= 53100f && this.timeSchedule == 8f)
								{
									this.timeSchedule = 9f;
									this.updateStatusText();
									this.ClubTime();
								}
								else
								{
									if (this.datetime >= 52200f && this.timeSchedule == 7f)
									{
										this.timeSchedule = 8f;
										this.updateStatusText();
										this.CleanSchool();
									}
									else
									{
										if (this.datetime >= 50400f && this.timeSchedule == 6f)
										{
											this.timeSchedule = 7f;
											this.updateStatusText();
											this.GotoClassRoom();
										}
										else
										{
											// Free-time windows (48600, 37800, 34200 and 30600)
											// keep the same timeSchedule, so FreeTime is called
											// every frame until the next class threshold moves the
											// schedule on.
											if (this.datetime >= 48600f && this.timeSchedule == 6f)
											{
												this.updateStatusText();
												this.FreeTime();
											}
											else
											{
												if (this.datetime >= 46800f && this.timeSchedule == 5f)
												{
													this.timeSchedule = 6f;
													this.updateStatusText();
													this.GotoClassRoom();
												}
												else
												{
													if (this.datetime >= 41400f && this.timeSchedule == 5f)
													{
														this.updateStatusText();
														this.lunchTime();
													}
													else
													{
														if (this.datetime >= 39600f && this.timeSchedule == 4f)
														{
															this.timeSchedule = 5f;
															this.updateStatusText();
															this.GotoClassRoom();
														}
														else
														{
															if (this.datetime >= 37800f && this.timeSchedule == 4f)
															{
																this.updateStatusText();
																this.FreeTime();
															}
															else
															{
																if (this.datetime >= 36000f && this.timeSchedule == 3f)
																{
																	this.timeSchedule = 4f;
																	this.updateStatusText();
																	this.GotoClassRoom();
																}
																else
																{
																	if (this.datetime >= 34200f && this.timeSchedule == 3f)
																	{
																		this.updateStatusText();
																		this.FreeTime();
																	}
																	else
																	{
																		if (this.datetime >= 32400f && this.timeSchedule == 2f)
																		{
																			this.timeSchedule = 3f;
																			this.updateStatusText();
																			this.GotoClassRoom();
																		}
																		else
																		{
																			if (this.datetime >= 30600f && this.timeSchedule == 2f)
																			{
																				this.updateStatusText();
																				this.FreeTime();
																			}
																			else
																			{
																				if (this.datetime >= 28800f && this.timeSchedule == 1f)
																				{
																					this.timeSchedule = 2f;
																					this.updateStatusText();
																					this.GotoClassRoom();
																				}
																				else
																				{
																					if (this.datetime >= 25200f && this.timeSchedule == 0f)
																					{
																						this.timeSchedule = 1f;
																						this.updateStatusText();
																						this.GotoSchool();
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
											}
										}
									}
								}
							}
						}
					}
				}
				// The debug overlay counts living slots for clubs 1 to 5 and club 0, then lists
				// each character's cosNo, starting a new line after every fourth index (i % 4 ==
				// 3).
				if (isDebug)
				{
					string text = string.Empty;
					int num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 1)
						{
							num3++;
						}
					}
					text = text + "tennis=" + num3;
					num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 2)
						{
							num3++;
						}
					}
					text = text + "swim=" + num3;
					num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 3)
						{
							num3++;
						}
					}
					text = text + "game=" + num3;
					num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 4)
						{
							num3++;
						}
					}
					text = text + "karate=" + num3;
					num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 5)
						{
							num3++;
						}
					}
					text = text + "baske=" + num3;
					num3 = 0;
					for (int i = 0; i < ch.Count; i++)
					{
						if (ch[i] && chcc[i].clubNo == 0)
						{
							num3++;
						}
					}
					text = text + "noclub=" + num3;
					text += "\n";
					for (int i = 0; i < ch.Count; i++)
					{
						if (!(ch[i] == null))
						{
							float num4 = Vector3.Distance(ch[i].transform.position, chcc[i].goalPos);
							text = string.Concat(new object[]
							{
								text,
								" #",
								i,
								":cosNo=",
								chcc[i].cosNo
							});
							if (i % 4 == 3)
							{
								text += "\n";
							}
						}
					}
					this.text.text = text;
				}
			}
		}

		/// <summary>
		/// On non-iOS builds, stops the command, chat and ghost coroutines and destroys each ghost
		/// object and its two name objects, up to ghostMax. The arrays must hold at least ghostMax
		/// entries.
		/// </summary>
		private void chatOff()
		{
			if (iOS)
			{
				return;
			}
			base.StopCoroutine(this.cmdRoutine);
			base.StopCoroutine(this.chatRoutine);
			base.StopCoroutine(this.ghostRoutine);
			for (int i = 0; i < this.env1.ghostMax; i++)
			{
				if (this.netGhost[i] != null)
				{
					UnityEngine.Object.Destroy(this.netGhost[i]);
				}
				if (this.netGhostName[i] != null)
				{
					UnityEngine.Object.Destroy(this.netGhostName[i]);
				}
				if (this.netGhostName2[i] != null)
				{
					UnityEngine.Object.Destroy(this.netGhostName2[i]);
				}
			}
		}

		/// <summary>
		/// appTime set to -10 marks that the ad has already been shown, so ShowAd runs once, when
		/// ads are allowed, the top menu is closed and appTime has reached 0 or below.
		/// </summary>
		private void AdUpdate()
		{
			if (this.appTime == -10f)
			{
				return;
			}
			if (this.isAdOK && !isTopMenu && this.appTime <= 0f)
			{
				this.appTime = -10f;
				this.ads.ShowAd();
			}
		}

		/// <summary>
		/// Switches every living, present type-45 character that is not already in state 4 into
		/// state 4 with murderNo 2 and goalNo 2. Its goal is cleared before newGoal so that a new
		/// target is chosen, and it shows a talk text. Characters already in state 4 are left as
		/// they are.
		/// </summary>
		public void setSakuraAttack()
		{
			for (int i = 0; i < ch.Count; i++)
			{
				if (!(ch[i] == null))
				{
					if (!chcc[i].isDead)
					{
						if (!chcc[i].isExit)
						{
							if (chcc[i].type == 45 && chcc[i].state != 4)
							{
								chcc[i].murderNo = 2;
								chcc[i].state = 4;
								chcc[i].goal = null;
								chcc[i].goalNo = 2;
								chcc[i].newGoal();
								if (English)
								{
									chcc[i].showTalkText("我们正在攻击目标");
								}
								else
								{
									chcc[i].showTalkText("ターゲット攻撃中");
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds v to reputation[no] for every other living character of type below 40, and sums
		/// what was given. For example, v = 2 with 30 qualifying characters shows "+60eval" in
		/// white over character no, while a negative total shows in red. A total of zero shows
		/// nothing. The guard uses chcc[0]'s array length as the bound for every character.
		/// </summary>
		public void setAllReputation(int no, float v)
		{
			if (no >= chcc[0].reputation.Length)
			{
				return;
			}
			float num = 0f;
			for (int i = 0; i < ch.Count; i++)
			{
				if (!(ch[i] == null))
				{
					if (i != no)
					{
						if (chcc[i].type < 40)
						{
							if (!chcc[i].isDead)
							{
								chcc[i].reputation[no] += v;
								num += v;
							}
						}
					}
				}
			}
			if (num > 0f)
			{
				chcc[no].pointText("+" + string.Format("{0:f0}", num) + "eval", Color.white);
			}
			if (num < 0f)
			{
				chcc[no].pointText(string.Format("{0:f0}", num) + "eval", Color.red);
			}
		}
	}
}
