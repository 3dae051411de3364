using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		private sealed partial class cg : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal GameObject adf, adg; internal float adh, adi; internal Character adj; internal object adk; internal bool adl; internal int adm;
			[DebuggerHidden]
			public void Dispose()
			{
				this.adl = true;
				this.adm = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)this.adm;
				this.adm = -1;
				switch (num)
				{
				case 0u:
					if (this.adj.sex == 1 || this.adj.type > 5)
					{
						this.adj.newGoalTanomu = true;
						this.adj.state = 0;
						return false;
					}
					if (this.adj.type == 0)
					{
						this.adj.speed = UnityEngine.Random.Range(1f, 2.5f);
						if (Main.English)
						{
							this.adj.showTalkText("Phyical Mesurement\nI'll go to my locker");
						}
						else
						{
							this.adj.showTalkText("身体測定だから\nロッカーに行きます");
						}
						this.adf = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.adj.no + 1).ToString());
						return this.walkToLocker();
					}
					if (this.adj.type == 4)
					{
						Main.mesure1 = -2;
						Main.mesure2 = -2;
						this.adj.goal = null;
						this.adj.goalPos = this.adj.nurse.transform.position;
						this.adj.calcPath();
						this.adj.isGoal = (this.adj.isGoal2 = false);
						this.adj.speed = 2.5f;
						return this.waitNurseArrival();
					}
					return false;
				case 1u:
					return this.checkLockerArrival();
				case 2u:
					return this.walkToLocker();
				case 3u:
					return this.changeToBathTowel(4);
				case 4u:
					this.adj.cosNo = 5;
					this.adj.main.costumeEyeChange(this.adj.no, this.adj.cosNo, this.adj.eyeColor, 0);
					if (Main.English)
					{
						this.adj.showTalkText("I changed to the gym suit");
					}
					else
					{
						this.adj.showTalkText("体操着にチェンジ");
					}
					this.adg.transform.localRotation = Quaternion.identity;
					this.adg.transform.localPosition = Vector3.zero;
					this.adj.goal = null;
					this.adj.goalPos = this.adj.nurse4.transform.position;
					this.adj.calcPath();
					this.adj.isGoal = (this.adj.isGoal2 = false);
					return this.waitMeasureArrival();
				case 5u:
					return this.waitMeasureArrival();
				case 6u:
					return this.waitHeightArrival();
				case 7u:
					this.adh = 158f + (this.adj.height - 1f) * 158f;
					if (Main.English)
					{
						Main.chcc[Main.nurseNo].showTalkText("your height is\n" + this.adh.ToString("0.0") + "cm");
					}
					else
					{
						Main.chcc[Main.nurseNo].showTalkText("身長" + this.adh.ToString("0.0") + "cm");
					}
					this.adk = new WaitForSeconds(2f / Main.speed4 + 1f);
					if (!this.adl)
					{
						this.adm = 8;
					}
					return true;
				case 8u:
				case 15u:
					return this.queueWeight();
				case 9u:
					return this.waitWeightArrival();
				case 10u:
					this.adi = 53f + (this.adj.height - 1f) * 53f;
					if (Main.English)
					{
						Main.chcc[Main.nurseNo].showTalkText("Your weight is\n" + this.adi.ToString("0.0") + "kg");
					}
					else
					{
						Main.chcc[Main.nurseNo].showTalkText("体重" + this.adi.ToString("0.0") + "kg");
					}
					if (this.adi >= 54f)
					{
						if (Main.English)
						{
							this.adj.showTalkText("I’m \nfreaking out.");
						}
						else
						{
							this.adj.showTalkText("やばい");
						}
						this.adj.anim.SetTrigger("Sad");
						for (int i = 0; i < Main.ch.Count; i++)
						{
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
					this.adk = new WaitForSeconds(2f / Main.speed4 + 1f);
					if (!this.adl)
					{
						this.adm = 11;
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
					Main.mesure1 = -1;
					Main.mesure2 = -1;
					this.adj.showTalkText(string.Empty);
					this.adj.goal = null;
					this.adf = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.adj.no + 1).ToString());
					this.adj.goalPos = this.adf.transform.position + this.adf.transform.forward * 0.5f;
					this.adj.calcPath();
					this.adj.anim.SetBool("SitDown", false);
					this.adj.anim.SetBool("SitDown2", false);
					this.adj.isGoal = (this.adj.isGoal2 = false);
					this.adj.speed = 2f;
					return this.waitLockerReturn();
				case 12u:
					return this.waitLockerReturn();
				case 13u:
					return this.changeToBathTowel(14);
				case 14u:
					this.adj.setSchoolUniform();
					if (Main.English)
					{
						this.adj.showTalkText("I changed to uniform");
					}
					else
					{
						this.adj.showTalkText("制服にチェンジ");
					}
					this.adg.transform.localPosition = Vector3.zero;
					this.adg.transform.localRotation = Quaternion.identity;
					this.adj.state = 0;
					this.adj.newGoalTanomu = true;
					return false;
				case 16u:
					return this.queueHeight();
				case 17u:
					return this.waitNurseArrival();
				case 18u:
					return this.watchMeasurement();
				default:
					return false;
				}
			}

			private bool walkToLocker()
			{
				this.adj.goal = null;
				this.adj.goalNo = -1;
				this.adj.goalPos = this.adf.transform.position + this.adf.transform.forward * 0.5f;
				this.adj.calcPath();
				this.adj.isGoal = (this.adj.isGoal2 = false);
				return this.checkLockerArrival();
			}

			private bool checkLockerArrival()
			{
				if (!this.adj.isGoal && !this.adj.isGoal2)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 1;
					}
					return true;
				}
				if (!this.adj.isGoal)
				{
					this.adk = new WaitForSeconds(5f / Main.speed4 + 1f);
					if (!this.adl)
					{
						this.adm = 2;
					}
					return true;
				}
				return this.openLocker(3);
			}

			private bool openLocker(int next)
			{
				this.adj.LookAtNow(this.adf);
				this.adg = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (this.adj.no + 1).ToString() + "/door");
				this.adg.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
				this.adg.transform.localPosition = new Vector3(0.015f, 0f, 0.523f);
				this.adk = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.adl)
				{
					this.adm = next;
				}
				return true;
			}

			private bool changeToBathTowel(int next)
			{
				this.adj.cosNo = 4;
				this.adj.main.costumeEyeChange(this.adj.no, this.adj.cosNo, this.adj.eyeColor, 0);
				if (Main.English)
				{
					this.adj.showTalkText("I changed to bath towel");
				}
				else
				{
					this.adj.showTalkText("バスタオルにチェンジ");
				}
				this.adk = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.adl)
				{
					this.adm = next;
				}
				return true;
			}

			private bool waitMeasureArrival()
			{
				if (!this.adj.isGoal)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 5;
					}
					return true;
				}
				this.adj.showTalkText(string.Empty);
				this.adj.transform.position = this.adj.goalPos;
				this.adj.personalSpace();
				this.adj.LookAtNow(this.adj.nurse2.transform.position);
				return this.queueHeight();
			}

			private bool queueHeight()
			{
				if (Main.nurseNo >= 0 && Main.chcc[Main.nurseNo].state != 31)
				{
					Main.chcc[Main.nurseNo].newGoal0(31, null);
				}
				if (Main.mesure1 == -1)
				{
					Main.mesure1 = this.adj.no;
					this.adj.goal = null;
					this.adj.goalPos = this.adj.nurse2.transform.position;
					this.adj.speed = 0.6f;
					this.adj.calcPath();
					this.adj.isGoal = (this.adj.isGoal2 = false);
					return this.waitHeightArrival();
				}
				this.adk = new WaitForSeconds(0.1f);
				if (!this.adl)
				{
					this.adm = 16;
				}
				return true;
			}

			private bool waitHeightArrival()
			{
				if (!this.adj.isGoal)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 6;
					}
					return true;
				}
				if (Main.English)
				{
					this.adj.showTalkText("Has my height\nincreased?");
				}
				else
				{
					this.adj.showTalkText("背伸びたかな？");
				}
				for (int i = 0; i < Main.ch.Count; i++)
				{
					if (Main.ch[i] && Main.chcc[i].isGoal && Main.chcc[i].type == 0)
					{
						Main.chcc[i].showTalkText(string.Empty);
					}
				}
				Main.chcc[Main.nurseNo].showTalkText(string.Empty);
				this.adj.transform.rotation = this.adj.nurse2.transform.rotation;
				this.adj.transform.position = this.adj.nurse2.transform.position;
				this.adk = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.adl)
				{
					this.adm = 7;
				}
				return true;
			}

			private bool queueWeight()
			{
				if (Main.mesure2 == -1)
				{
					Main.mesure2 = this.adj.no;
					this.adj.goal = null;
					this.adj.goalPos = this.adj.nurse3.transform.position;
					this.adj.speed = 0.6f;
					this.adj.calcPath();
					this.adj.isGoal = (this.adj.isGoal2 = false);
					return this.waitWeightArrival();
				}
				this.adk = null;
				if (!this.adl)
				{
					this.adm = 15;
				}
				return true;
			}

			private bool waitWeightArrival()
			{
				if (!this.adj.isGoal)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 9;
					}
					return true;
				}
				this.adj.showTalkText("・・・");
				this.adj.transform.rotation = this.adj.nurse3.transform.rotation;
				this.adj.transform.position = this.adj.nurse3.transform.position;
				this.adk = new WaitForSeconds(5f / Main.speed4 + 1f);
				if (!this.adl)
				{
					this.adm = 10;
				}
				return true;
			}

			private bool waitLockerReturn()
			{
				if (!this.adj.isGoal)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 12;
					}
					return true;
				}
				return this.openLocker(13);
			}

			private bool waitNurseArrival()
			{
				if (!this.adj.isGoal)
				{
					this.adk = null;
					if (!this.adl)
					{
						this.adm = 17;
					}
					return true;
				}
				if (Main.English)
				{
					this.adj.showTalkText("Start \nPhisical Mesurement!");
				}
				else
				{
					this.adj.showTalkText("身体測定\nはじめるわよ");
				}
				this.adj.transform.position = this.adj.goalPos;
				this.adj.LookAtNow(2);
				Main.mesure1 = -1;
				Main.mesure2 = -1;
				return this.watchMeasurement();
			}

			private bool watchMeasurement()
			{
				if (Main.mesure1 >= 0)
				{
					this.adj.LookAtNow(Main.mesure1);
				}
				else if (Main.mesure2 >= 0)
				{
					this.adj.LookAtNow(Main.mesure2);
				}
				this.adk = new WaitForSeconds(0.1f);
				if (!this.adl)
				{
					this.adm = 18;
				}
				return true;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.adk;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.adk;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		private sealed class ci : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal Character adn;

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
					if (Main.English)
					{
						this.adn.showTalkText("I had an accident.");
					}
					else if (this.adn.sex == 0)
					{
						this.adn.showTalkText("いやーん");
					}
					else
					{
						this.adn.showTalkText("うわー");
					}
					this.adn.isSitdown = true;
					this.adn.anim.SetBool("APPREHENDED", true);
					this.adn.wait = true;
					this.current = new WaitForSeconds(2f);
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				case 1u:
					this.adn.StartCoroutine(this.adn.EmotionMarkMoving("Namida", -1));
					UnityEngine.Object.Instantiate(Resources.Load("Urine"), this.adn.playerHipmaster.transform.position, Quaternion.identity);
					this.adn.urine = 0f;
					this.adn.wow(false);
					this.current = new WaitForSeconds(3f + 25f / Main.speed4);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				case 2u:
					this.adn.wait = false;
					this.adn.anim.SetBool("APPREHENDED", false);
					this.adn.isSitdown = false;
					if (Main.English)
					{
						this.adn.showTalkText("It's awful");
					}
					else
					{
						this.adn.showTalkText("最悪");
					}
					this.adn.emotion -= 50f;
					this.adn.pointText("-50emotion", Color.blue);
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

		private sealed class cj : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character adv;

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
					this.adv.showTalkText(string.Empty);
					if (Main.chcc[this.no2].cafeState == 0)
					{
						return false;
					}
					this.adv.freeze = true;
					this.heartStart = this.adv.heart.transform.position;
					this.adv.heart.Play();
					this.adv.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.adv.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.adv.LookAtNow(this.no2);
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
				if (this.frame < 40)
				{
					this.adv.heart.transform.position = Vector3.Lerp(this.adv.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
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
				if (this.round <= 1)
				{
					if (Main.English)
					{
						this.adv.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.adv.showTalkText("萌え、\n萌え、\nきゅ～ん！");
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
				this.adv.showTalkText(string.Empty);
				this.adv.heart.Stop();
				this.adv.heart.transform.position = this.heartStart;
				if (Main.chcc[this.no2].cafeState != 0)
				{
					Main.chcc[this.no2].sendEval0(this.adv.no, 5f);
				}
				this.adv.freeze = false;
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

		private sealed class ck : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character aec;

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
					this.aec.showTalkText(string.Empty);
					this.aec.freeze = true;
					this.heartStart = this.aec.heart.transform.position;
					this.aec.heart.Play();
					this.aec.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.aec.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.aec.LookAtNow(this.no2);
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
					this.aec.heart.transform.position = Vector3.Lerp(this.aec.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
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
						this.aec.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.aec.showTalkText("萌え、\n萌え、\nきゅ～ん！");
					}
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				this.aec.showTalkText(string.Empty);
				this.aec.heart.Stop();
				this.aec.heart.transform.position = this.heartStart;
				this.aec.freeze = false;
				this.aec.RestoreZombie(this.no2);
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

		private sealed class cl : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int no2;

			internal Vector3 heartStart;

			internal int round;

			internal int frame;

			internal Character aej;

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
					this.aej.showTalkText(string.Empty);
					this.aej.freeze = true;
					this.heartStart = this.aej.heart.transform.position;
					this.aej.heart.Play();
					this.aej.anim.SetTrigger("HeartInjection");
					this.round = 0;
					return this.nextRound();
				case 1u:
					this.aej.heart.transform.position = this.heartStart;
					this.frame = 0;
					return this.moveHeart();
				case 2u:
					this.aej.LookAtNow(this.no2);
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
					this.aej.heart.transform.position = Vector3.Lerp(this.aej.heart.transform.position, Main.chcc[this.no2].playerHead.transform.position, Time.deltaTime);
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
						this.aej.showTalkText("Moe\n Moe\n injection!");
					}
					else
					{
						this.aej.showTalkText("萌え、\n萌え、\nきゅ～ん！");
					}
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				this.aej.showTalkText(string.Empty);
				this.aej.heart.Stop();
				this.aej.heart.transform.position = this.heartStart;
				this.aej.freeze = false;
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

		private sealed class cn : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal Vector3 deskPos;

			internal GameObject brush;

			internal Character aet;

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
					if (this.aet.type != 0)
					{
						this.aet.state = 0;
						this.aet.newGoalTanomu = true;
						return false;
					}
					if (Main.English)
					{
						this.aet.showTalkText("Let's clean");
					}
					else
					{
						this.aet.showTalkText("掃除しよ");
					}
					this.aet.isSitdown = false;
					this.aet.anim.SetBool("SitDown", false);
					return this.goToDesk();
				case 1u:
					return this.checkDeskArrival();
				case 2u:
					return this.goToDesk();
				case 3u:
					return this.checkCleanArrival();
				case 4u:
					this.aet.anim.SetBool("Sanity", false);
					return this.walkOn();
				case 5u:
					this.aet.anim.SetBool("Sanity", false);
					return this.pickNextSpot();
				default:
					return false;
				}
			}

			private bool goToDesk()
			{
				this.aet.goal = this.aet.getMyDesk(this.aet.no);
				this.aet.goalNo = -1;
				this.aet.calcPath();
				this.aet.isGoal = (this.aet.isGoal2 = false);
				return this.checkDeskArrival();
			}

			private bool checkDeskArrival()
			{
				if (!this.aet.isGoal && !this.aet.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 1;
					}
					return true;
				}
				if (!this.aet.isGoal)
				{
					this.current = new WaitForSeconds(1f + 3f / Main.speed4);
					if (!this.disposing)
					{
						this.step = 2;
					}
					return true;
				}
				this.deskPos = this.aet.getMyDesk(this.aet.no).transform.position;
				if (this.aet.tempItem != null)
				{
					UnityEngine.Object.Destroy(this.aet.tempItem);
				}
				this.brush = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deckbrush"));
				this.brush.name = this.brush.name.Replace("(Clone)", string.Empty);
				this.aet.itemEquipRightHand(this.brush);
				this.aet.tempItem = this.brush;
				return this.pickNextSpot();
			}

			private bool pickNextSpot()
			{
				this.aet.goal = null;
				this.aet.goalNo = -1;
				this.aet.goalPos = this.aet.getEscapePos(this.deskPos, 2f);
				this.aet.speed = UnityEngine.Random.Range(0.3f, 1f);
				return this.walkOn();
			}

			private bool walkOn()
			{
				this.aet.calcPath();
				this.aet.isGoal = (this.aet.isGoal2 = false);
				return this.checkCleanArrival();
			}

			private bool checkCleanArrival()
			{
				if (!this.aet.isGoal && !this.aet.isGoal2)
				{
					this.current = null;
					if (!this.disposing)
					{
						this.step = 3;
					}
					return true;
				}
				this.aet.anim.SetBool("Sanity", true);
				if (this.aet.isGoal)
				{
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

		private sealed partial class co : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int talkRoll;

			internal int bathRoll;

			internal Character aez;

			internal object afa;

			internal bool afb;

			internal int afc;
			object IEnumerator<object>.Current { get { return this.afa; } }
			object IEnumerator.Current { get { return this.afa; } }
			public void Reset() { throw new NotSupportedException(); }
			public void Dispose() { this.afb = true; this.afc = -1; }

			public bool MoveNext()
			{
				uint num = (uint)this.afc;
				this.afc = -1;
				switch (num)
				{
				case 0u:
					if (Main.English)
					{
						this.aez.showTalkText("help me");
					}
					else
					{
						this.aez.showTalkText("助けて");
					}
					return this.flee();
				case 1u:
					return this.checkArrival();
				case 2u:
				case 3u:
					return this.flee();
				default:
					return false;
				}
			}

			private bool flee()
			{
				if (this.aez.no == this.aez.playerNo && !Main.Auto)
				{
					this.aez.showTalkText(string.Empty);
					return false;
				}
				this.aez.isSitdown = false;
				this.aez.anim.SetBool("Bath", false);
				this.aez.speed = UnityEngine.Random.Range(0.4f, 1.3f);
				this.aez.goal = null;
				this.aez.goalNo = -1;
				this.aez.goalPos = this.aez.getEscapePos(2f);
				this.aez.calcPath();
				this.aez.isGoal = (this.aez.isGoal2 = false);
				return this.checkArrival();
			}

			private bool checkArrival()
			{
				if (!this.aez.isGoal && !this.aez.isGoal2)
				{
					this.afa = null;
					if (!this.afb)
					{
						this.afc = 1;
					}
					return true;
				}
				this.talkRoll = UnityEngine.Random.Range(0, 10000);
				if (Main.English)
				{
					if (this.talkRoll < 1000)
					{
						this.aez.showTalkText("help me");
					}
					else if (this.talkRoll < 2000)
					{
						this.aez.showTalkText("I want to go home");
					}
					else if (this.talkRoll < 3000)
					{
						this.aez.showTalkText("I'm scared!");
					}
					else
					{
						this.aez.showTalkText(string.Empty);
					}
				}
				else if (this.talkRoll < 1000)
				{
					this.aez.showTalkText("助けて");
				}
				else if (this.talkRoll < 2000)
				{
					this.aez.showTalkText("家に帰りたい");
				}
				else if (this.talkRoll < 3000)
				{
					this.aez.showTalkText("怖い!");
				}
				else
				{
					this.aez.showTalkText(string.Empty);
				}
				this.bathRoll = UnityEngine.Random.Range(0, 10000);
				if (this.bathRoll < 2000)
				{
					this.aez.isSitdown = true;
					this.aez.anim.SetBool("Bath", true);
					this.afa = new WaitForSeconds(UnityEngine.Random.Range(10f, 20f) / Main.speed4);
					if (!this.afb)
					{
						this.afc = 2;
					}
					return true;
				}
				this.afa = new WaitForSeconds(UnityEngine.Random.Range(1f, 20f) / Main.speed4);
				if (!this.afb)
				{
					this.afc = 3;
				}
				return true;
			}
		}
	}
}
