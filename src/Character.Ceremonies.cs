/*
 * Coroutines that move characters through three timed scenes: arriving in the morning and sitting
 * down, and two gym assemblies. Each picks a destination from the character's type (and for some
 * types its no), calls calcPath, then polls isGoal and isGoal2 once per frame, waiting and
 * retrying when only isGoal2 comes back. The static lists Main.ch and Main.chcc are read with the
 * same index, which lets one character's coroutine make every other character speak and animate.
 * Waits are divided by Main.speed4, so a larger value plays the scenes faster. In the assemblies,
 * the type 3 character runs the whole script and at the end sends everyone off through newGoal0.
 */
namespace Yandere {
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using System;
	
	public partial class Character : MonoBehaviour {
		IEnumerator stateStart(int t = 0) {
			// Types 40 and above skip the arrival: they set state to 0 and ask for a new goal at
			// once.
			if (this.type>=40) {
				this.newGoalTanomu = true;
				this.state = 0;
				yield break;
			} else {
				// State stays 12 for the whole arrival and is set back to 0 only at the end, after
				// any chat has finished.
				this.state = 12;
			}
			// The goal is looked up again on every retry, so a failed path is recalculated against
			// the same target.
			for (;;) {
				if (this.type==2) {
					this.goal = GameObject.Find("/School/shopChair");
				} else if (this.type==3) {
					this.goal = GameObject.Find ("/School/TeacherRoom/Chair (6)");
				} else if (this.type==4) {
					this.goal = GameObject.Find ("/WayPoint/nurse");
				} else if (this.type==5) {
					this.goal = GameObject.Find ("/School/TeacherRoom/Chair (7)");
				} else if (this.type==0) {
					this.goal = this.getMyDesk(this.no);
				} else {
					// This loop only runs once and serves as a block that break can leave; no
					// values TeacherStartNo to TeacherStartNo+5 map to "Chair" to "Chair (5)"
					// (e.g. TeacherStartNo+2 gives "Chair (2)"), and any other no leaves goal
					// unchanged.
					for (;;) {
						if (this.no==Main.TeacherStartNo) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair"); break; }
						if (this.no==Main.TeacherStartNo+1) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair (1)"); break; }
						if (this.no==Main.TeacherStartNo+2) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair (2)"); break; }
						if (this.no==Main.TeacherStartNo+3) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair (3)"); break; }
						if (this.no==Main.TeacherStartNo+4) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair (4)"); break; }
						if (this.no==Main.TeacherStartNo+5) { this.goal = GameObject.Find ("/School/TeacherRoom/Chair (5)"); break; }
						break;
					}
				}
				this.goalNo = -1;
				this.calcPath();
				this.isGoal = this.isGoal2 = false;
				// Control only leaves this loop once a flag is set, and there is no timeout.
				// isGoal2 without isGoal counts as a failure: it waits 1 + 3/speed4 seconds (4 s
				// when speed4 is 1) and tries again.
				while ((!this.isGoal) && (!this.isGoal2)) {
					yield return null;
				}
				if (!this.isGoal) {
					yield return new WaitForSeconds(1.0f + (3.0f / Main.speed4));
					continue;
				}
				break;
			}
			
			// On arrival, type 3 makes each live, non-null type 1 or type 5 character that is
			// already at its goal greet it. The loop is bounded by Main.ch.Count but reads
			// Main.chcc, so chcc must be at least as long as ch.
			if (this.type==3 && this.isGoal) { //教師がおはようと言う。
				for (int i=0;i<Main.ch.Count;i++) {
					if (Main.chcc[i]==null) { continue; }
					if (Main.chcc[i].isDead) { continue; }
					if (Main.chcc[i].type!=1 && Main.chcc[i].type!=5) { continue; }
					if (Main.chcc[i].isGoal) {
						Main.chcc[i].anim.SetTrigger("Greet");
						if (Main.English) {
							Main.chcc[i].showTalkText("早上好\n校长");
						} else {
							Main.chcc[i].showTalkText("おはようございます\n校長先生");
						}
					}
				}
			}
			
			// A type 0 character at its goal puts any "bag", "bag2" or "bag3" from either hand
			// onto myDesk, each at its own fixed local pose. It then empties that hand and sets
			// the matching isItemHave flag to -1, and myDesk must be set for this to work.
			if (this.type==0 && this.isGoal) {
				if (this.isGoal && this.holdItem2!=null && this.holdItem2.name=="bag") {
					this.holdItem2.transform.SetParent(this.myDesk.transform);
					this.holdItem2.transform.localPosition = new Vector3(0.39f,0.055f,0.0018f);
					this.holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));
					this.holdItem2 = null;
					this.isItemHave2 = -1;
				}
				if (this.isGoal && this.holdItem!=null && this.holdItem.name=="bag") {
					this.holdItem.transform.SetParent(this.myDesk.transform);
					this.holdItem.transform.localPosition = new Vector3(0.39f,0.055f,0.0018f);
					this.holdItem.transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));
					this.holdItem = null;
					this.isItemHave = -1;
				}
				if (this.isGoal && this.holdItem2!=null && this.holdItem2.name=="bag2") {
					this.holdItem2.transform.SetParent(this.myDesk.transform);
					this.holdItem2.transform.localPosition = new Vector3(0.3168f,0.2237f,0.0040f);
					this.holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f,92.26f,-90.85f));
					this.holdItem2 = null;
					this.isItemHave2 = -1;
				}
				if (this.isGoal && this.holdItem!=null && this.holdItem.name=="bag2") {
					this.holdItem.transform.SetParent(this.myDesk.transform);
					this.holdItem.transform.localPosition = new Vector3(0.3168f,0.2237f,0.0040f);
					this.holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f,92.26f,-90.85f));
					this.holdItem = null;
					this.isItemHave = -1;
				}
				
				if (this.isGoal && this.holdItem2!=null && this.holdItem2.name=="bag3") {
					this.holdItem2.transform.SetParent(this.myDesk.transform);
					this.holdItem2.transform.localPosition = new Vector3(0.3680f,0.3790f,0.0040f);
					this.holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f,92.26f,-90.85f));
					this.holdItem2 = null;
					this.isItemHave2 = -1;
				}
				if (this.isGoal && this.holdItem!=null && this.holdItem.name=="bag3") {
					this.holdItem.transform.SetParent(this.myDesk.transform);
					this.holdItem.transform.localPosition = new Vector3(0.3680f,0.3790f,0.0040f);
					this.holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f,92.26f,-90.85f));
					this.holdItem = null;
					this.isItemHave = -1;
				}
			}
			
			// GetNearest gives -1 when no one is near, and then the greeting is skipped; otherwise
			// both characters turn to face each other before the greeting.
			int cc = this.GetNearest();
			if (cc!=-1) {
				this.LookAtNow(cc);
				this.LookAtMe(cc);
				// A non-teacher gets the casual greeting and a 50/50 choice of animation (values
				// 0–4999 out of 0–9999 pick Greet2). A teacher gets the polite line and always
				// Greet.
				if (!this.isTeacher(Main.chcc[cc].type)) {
					if (Main.English) {
						this.showTalkText("早上好");
					} else {
						this.showTalkText("おはよう");
					}
					if (UnityEngine.Random.Range(0, 10000) < 5000) {
						this.anim.SetTrigger("Greet2");
						while (this.isAnime("Greet2")) {
							yield return null;
						}
					} else {
						this.anim.SetTrigger("Greet");
						while (this.isAnime("Greet")) {
							yield return null;
						}
					}
				} else {
					if (Main.English) {
						this.showTalkText("早上好");
					} else {
						this.showTalkText("おはようございます。");
					}
					this.anim.SetTrigger("Greet");
					while (this.isAnime("Greet")) {
						yield return null;
					}
				}
				// A pause of 3/speed4 seconds after any greeting, before sitting.
				yield return new WaitForSeconds(3.0f / Main.speed4);
			} //if (cc!=-1) {
			//ここで机についていることにする
			if (this.isGoal && this.goal && this.goal.name.IndexOf("Chair")>=0) {
				transform.position = this.goal.transform.position;
				transform.rotation = this.goal.transform.rotation;
				anim.SetBool("SitDown", true);
				this.isSitdown = true;
				yield return new WaitForSeconds(UnityEngine.Random.Range(3.0f, 6.0f) / Main.speed4);
				yield return this.stateGetItemFromDesk();
			}
			// The character is not released until isCommunicate clears, so a conversation started
			// during arrival finishes first.
			while (this.isCommunicate) {
				yield return null;
			}
			this.state = 0;
			this.newGoalTanomu = true;
			yield break;
		}
		
		IEnumerator openingStart(int t = 0) {
			// Type 2 and types 40 and above take no part in the assembly and go back to normal
			// goals right away.
			if (this.type==2 || this.type>=40) {
				this.state = 0;
				this.newGoalTanomu = true;
				yield break;
			} else if (this.type==0) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym1").transform.position;
				this.goalPos = this.goalPos + (this.no/8) * new Vector3(0,0,1) * 1.2f;
				this.goalPos = this.goalPos - (this.no%8) * new Vector3(1,0,0) * 1.5f;
			} else if (this.type==1 || this.type ==4) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
				this.goalPos = this.goalPos + (this.no%10) * new Vector3(0,0,0.5f);
			} else if (this.type==5) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
				this.goalPos = this.goalPos + 7 * new Vector3(0,0,0.5f);
			} else if (this.type==3) {
				this.goal = GameObject.Find("WayPoint/Gym0");
				
			}
			// Speed is re-rolled from 1.5–2.5 on each retry. Types 1 and 2 are fixed at 2.5 and
			// type 3 walks at 1.0.
			for (;;) {
				this.calcPath();
				this.isGoal = this.isGoal2 = false;
				this.speed = UnityEngine.Random.Range (1.5f, 2.5f);
				if (this.type == 1 || this.type == 2) this.speed = 2.5f;
				if (this.type == 3) this.speed = 1.0f;
				while ((!this.isGoal) && (!this.isGoal2)) {
					yield return null;
				}
				// A failed path waits 5/speed4 + 1 seconds before retrying, e.g. 3.5 s when speed4
				// is 2.
				if (!this.isGoal) {
					yield return new WaitForSeconds(5.0f / Main.speed4 + 1f);
					continue;
				}
				break;
			}
			
			// On arrival the body snaps exactly to goalPos. Type 0 takes Gym1's facing and
			// everyone other than type 3 takes Gym2's. Their coroutines then end without changing
			// state, so they stay put until type 3's last loop calls newGoal0 on them.
			transform.position = this.goalPos;
			if (this.type==0) {
				transform.rotation = GameObject.Find("WayPoint/Gym1").transform.rotation;
			} else {
				if (this.type==3) {
					transform.rotation = GameObject.Find("WayPoint/Gym0").transform.rotation;
					// The type 3 character waits 10/speed4 seconds, then runs the script. Its
					// co-speaker is always Main.chcc[this.no - 2], so no must be at least 2 and
					// that slot must hold a character.
					yield return new WaitForSeconds(10.0f / Main.speed4);
					
					if (Main.English) {
							Main.chcc[this.no - 2].showTalkText("我们将开始\n全校会议");
					} else {
						Main.chcc[this.no - 2].showTalkText("全校集会を\n始めます");
					}
					
					yield return new WaitForSeconds(3.0f / Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("校长的\n演讲开始了");
					} else {
						Main.chcc[this.no - 2].showTalkText("校長先生から\nお話があります");
					}
					
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("大家好 ！");
					} else {
						this.showTalkText("みなさん\nこんにちわ");
					}
					// The co-speaker's bubble is cleared so that only the speaker's line shows.
					Main.chcc[this.no - 2].showTalkText("");
					yield return new WaitForSeconds(2f / Main.speed4);
					// Every present type 0 character gets the Greet trigger and a reply.
					// `!Main.ch[i]` skips missing or destroyed objects by Unity's object-to-bool
					// check.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].anim.SetTrigger("Greet");
						if (Main.English) {
							Main.chcc[i].showTalkText("你好");
						} else {
							Main.chcc[i].showTalkText("こんにちわ");
						}
					}
					yield return new WaitForSeconds(7f / Main.speed4);
					if (Main.English) {
						this.showTalkText("你没有有足够的精力了。\n再试一次!");
					} else {
						this.showTalkText("元気がないな\nもう一度！");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("大家好!");
					} else {
						this.showTalkText("みなさん\nこんにちわ！");
					}
					yield return new WaitForSeconds(1f / Main.speed4);
					// The second round uses Greet2 and a louder reply, 1/speed4 seconds after the
					// prompt.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].anim.SetTrigger("Greet2");
						if (Main.English) {
							Main.chcc[i].showTalkText("HELLO!");
						} else {
							Main.chcc[i].showTalkText("こんにちわ！");
						}
					}
					yield return new WaitForSeconds(5f / Main.speed4);
					if (Main.English) {
						this.showTalkText("好!");
					} else {
						this.showTalkText("よろしい");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					// All type 0 reply bubbles are cleared before the speech line.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].showTalkText("");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("(校长的\n演讲)");
					} else {
						this.showTalkText("(校長からの言葉)");
					}
					yield return new WaitForSeconds(13/Main.speed4);
					if (Main.English) {
						this.showTalkText("我的演讲结束了");
					} else {
						this.showTalkText("私からは\n以上です");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("全校会议\n结束了.");
					} else {
						Main.chcc[this.no - 2].showTalkText("これにて\n全校集会を\n終わります");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("Rei!");
					} else {
						Main.chcc[this.no - 2].showTalkText("一同礼！");
					}
					yield return new WaitForSeconds(1/Main.speed4);
					// Only this loop skips entries with no Animator before setting the bow trigger
					// and clearing each bubble.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						if (Main.chcc[i].anim==null) {
							continue;
						}
						Main.chcc[i].anim.SetTrigger("Greet");
						Main.chcc[i].showTalkText("");
					}
					yield return new WaitForSeconds(5/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("解散");
					} else {
						Main.chcc[this.no - 2].showTalkText("解散！");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					// Every present character below type 40 gets timer2 = 20 and newGoal0(0,
					// null), which ends the assembly for the whole school.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type>=40) { continue; }
						Main.chcc[i].timer2 = 20.0f;
						Main.chcc[i].newGoal0(0, null);
					}
					yield break;
				} else {
					transform.rotation = GameObject.Find("WayPoint/Gym2").transform.rotation;
				}
			}
			
		}
		
		IEnumerator graduatingStart(int t = 0) {
			// Same skip rule, positions, path retry and script as openingStart; the only
			// difference in the script is the English-mode reply in the second group greeting. Any
			// change to one routine has to be made in the other by hand.
			if (this.type==2 || this.type>=40) {
				this.state = 0;
				this.newGoalTanomu = true;
				yield break;
			} else if (this.type==0) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym1").transform.position;
				this.goalPos = this.goalPos + (this.no/8) * new Vector3(0,0,1) * 1.2f;
				this.goalPos = this.goalPos - (this.no%8) * new Vector3(1,0,0) * 1.5f;
			} else if (this.type==1 || this.type ==4) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
				this.goalPos = this.goalPos + (this.no%10) * new Vector3(0,0,0.5f);
			} else if (this.type==5) {
				this.goal = null;
				this.goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
				this.goalPos = this.goalPos + 7 * new Vector3(0,0,0.5f);
			} else if (this.type==3) {
				this.goal = GameObject.Find("WayPoint/Gym0");
				
			}
			// Path retry loop: on failure it waits 5/speed4 + 1 seconds, and speed is re-rolled
			// each pass.
			for (;;) {
				this.calcPath();
				this.isGoal = this.isGoal2 = false;
				this.speed = UnityEngine.Random.Range (1.5f, 2.5f);
				if (this.type == 1 || this.type == 2) this.speed = 2.5f;
				if (this.type == 3) this.speed = 1.0f;
				while ((!this.isGoal) && (!this.isGoal2)) {
					yield return null;
				}
				if (!this.isGoal) {
					yield return new WaitForSeconds(5.0f / Main.speed4 + 1f);
					continue;
				}
				break;
			}
			
			// Type 0 faces Gym1's rotation and type 3 runs the script. Other types face Gym2 and
			// wait until the final release.
			transform.position = this.goalPos;
			if (this.type==0) {
				transform.rotation = GameObject.Find("WayPoint/Gym1").transform.rotation;
			} else {
				if (this.type==3) {
					transform.rotation = GameObject.Find("WayPoint/Gym0").transform.rotation;
					// The co-speaker is again Main.chcc[this.no - 2]; every wait below is divided
					// by speed4, so the script is shorter when speed4 is higher.
					yield return new WaitForSeconds(10.0f / Main.speed4);
					
					if (Main.English) {
							Main.chcc[this.no - 2].showTalkText("我们将开始\n全校会议");
					} else {
						Main.chcc[this.no - 2].showTalkText("全校集会を\n始めます");
					}
					
					yield return new WaitForSeconds(3.0f / Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("校长的\n演讲开始了");
					} else {
						Main.chcc[this.no - 2].showTalkText("校長先生から\nお話があります");
					}
					
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("大家好 ！");
					} else {
						this.showTalkText("みなさん\nこんにちわ");
					}
					Main.chcc[this.no - 2].showTalkText("");
					yield return new WaitForSeconds(2f / Main.speed4);
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].anim.SetTrigger("Greet");
						if (Main.English) {
							Main.chcc[i].showTalkText("你好");
						} else {
							Main.chcc[i].showTalkText("こんにちわ");
						}
					}
					yield return new WaitForSeconds(7f / Main.speed4);
					if (Main.English) {
						this.showTalkText("你没有有足够的精力了。\n再试一次!");
					} else {
						this.showTalkText("元気がないな\nもう一度！");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("大家好!");
					} else {
						this.showTalkText("みなさん\nこんにちわ！");
					}
					yield return new WaitForSeconds(1f / Main.speed4);
					// Second round of group greeting: present type 0 characters play Greet2 and
					// reply.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].anim.SetTrigger("Greet2");
						if (Main.English) {
							Main.chcc[i].showTalkText("嗨!");
						} else {
							Main.chcc[i].showTalkText("こんにちわ！");
						}
					}
					yield return new WaitForSeconds(5f / Main.speed4);
					if (Main.English) {
						this.showTalkText("好!");
					} else {
						this.showTalkText("よろしい");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						Main.chcc[i].showTalkText("");
					}
					yield return new WaitForSeconds(3f / Main.speed4);
					if (Main.English) {
						this.showTalkText("(校长的\n演讲)");
					} else {
						this.showTalkText("(校長からの言葉)");
					}
					yield return new WaitForSeconds(13/Main.speed4);
					if (Main.English) {
						this.showTalkText("我的演讲结束了");
					} else {
						this.showTalkText("私からは\n以上です");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("全校会议\n结束了.");
					} else {
						Main.chcc[this.no - 2].showTalkText("これにて\n全校集会を\n終わります");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("Rei!");
					} else {
						Main.chcc[this.no - 2].showTalkText("一同礼！");
					}
					yield return new WaitForSeconds(1/Main.speed4);
					// Bow on "一同礼": Greet only for type 0 entries that have an Animator, and their
					// bubbles are cleared.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type!=0) { continue; }
						if (Main.chcc[i].anim==null) {
							continue;
						}
						Main.chcc[i].anim.SetTrigger("Greet");
						Main.chcc[i].showTalkText("");
					}
					yield return new WaitForSeconds(5/Main.speed4);
					if (Main.English) {
						Main.chcc[this.no - 2].showTalkText("解散");
					} else {
						Main.chcc[this.no - 2].showTalkText("解散！");
					}
					yield return new WaitForSeconds(3/Main.speed4);
					// The release mirrors openingStart: timer2 is set to 20 and newGoal0(0, null)
					// is called for every present character below type 40.
					for (int i=0;i<Main.ch.Count;i++) {
						if (!Main.ch[i]) { continue; }
						if (Main.chcc[i].type>=40) { continue; }
						Main.chcc[i].timer2 = 20.0f;
						Main.chcc[i].newGoal0(0, null);
					}
					yield break;
				} else {
					transform.rotation = GameObject.Find("WayPoint/Gym2").transform.rotation;
				}
			}
			
		}

		
		
		
	}
}
