using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		private enum StateName
		{
			freetime = 0,
			escape = 1,
			escape2 = 2,
			gotoAccident = 3,
			gotoCapture = 4,
			basement = 47,
			catchball = 48,
			inBox = 49,
			gotoLocker = 5,
			gotoLocker2 = 6,
			toTennisClub = 9,
			toSwimmingClub = 10,
			toGameClub = 23,
			toKarateClub = 25,
			toBaskeClub = 29,
			toMusicClub = 43,
			toSoccerClub = 44,
			toCookingClub = 45,
			toGardeningClub = 46,
			toBaseBallClub = 51,
			gotoGate = 7,
			gotoGate2 = 8,
			gotoClassRoom = 11,
			gotoSchool = 12,
			afterSchool = 13,
			cleanSchool = 50,
			finStudy = 14,
			finStudyAll = 15,
			library = 38,
			council = 39,
			sea = 40,
			shrine = 52,
			sadouClub = 53,
			bad = 41,
			reimu = 42,
			actToilet = 18,
			mensToilet = 37,
			allSchoolMeetings = 30,
			physicalMeasure = 31,
			barber = 54,
			clothes = 55,
			gotoShop = 16,
			waitShop = 17,
			gotoShop2 = 26,
			waitShop2 = 27,
			cafe = 34,
			cafeMaid = 35,
			attack = 28,
			talking = 19,
			FollowMe = 20,
			Call = 21,
			zombie = 22,
			home = 24,
			home2 = 32,
			zombie2 = 36,
			sakura = 33,
			idle = 99
		}

#if DUPLICATE_COPY // stateInfo stands also in Assets/Scripts/Character.cs; that copy is kept
		private struct stateInfo
		{
			public int state;

			public Vector3 goalPos;

			public GameObject goal;

			public int goalNo;
		}
#endif

		private sealed partial class ReviveRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int step; internal object current; internal Character owner; internal int no2;
			void IDisposable.Dispose() { this.step = -1; }
			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			bool IEnumerator.MoveNext()
			{
				int num = this.step;
				Character ch = this.owner;
				if (num != 0)
				{
					return false;
				}
				this.step = -1;
				if (!Main.chcc[this.no2].isDead)
				{
					return false;
				}
				Main.chcc[this.no2].isRocked = false;
				Main.chcc[this.no2].isIced = false;
				if (Main.chcc[this.no2].type != 45 && Main.chcc[this.no2].type != 47 && Main.chcc[this.no2].type != 50 && Main.chcc[this.no2].type != 54)
				{
					ch.main.setupHair(this.no2, Main.chcc[this.no2].hairNo, Main.chcc[this.no2].rev, Main.chcc[this.no2].hairColor, Main.chcc[this.no2].eyeColor, Main.chcc[this.no2].megane, Main.chcc[this.no2].cosNo);
				}
				if (this.no2 == 2)
				{
					Main.chcc[this.no2].clearMurderNo(2);
					if (Main.chcc[this.no2].cc)
					{
						Main.chcc[this.no2].cc.enabled = true;
					}
				}
				Main.chcc[this.no2].o2 = 100f;
				Main.chcc[this.no2].hp = Main.chcc[this.no2].hpMax;
				Main.chcc[this.no2].murderNo = -1;
				Main.chcc[this.no2].targetedTeacher = -1;
				Main.chcc[this.no2].restoreRagDoll(this.no2, true, true);
				if (Main.chcc[this.no2].type < 50)
				{
					if (Main.English)
					{
						Main.chcc[this.no2].showTalkText("我又活\n过来了!");
					}
					else
					{
						Main.chcc[this.no2].showTalkText("生き返った");
					}
				}
				Main.chcc[this.no2].transform.rotation = Quaternion.Euler(0f, Main.chcc[this.no2].transform.rotation.eulerAngles.y, 0f);
				if (Main.chcc[this.no2].anim != null)
				{
					Main.chcc[this.no2].anim.enabled = true;
					Main.chcc[this.no2].anim.speed = 1f;
				}
				if (Main.chcc[this.no2].agent != null)
				{
					Main.chcc[this.no2].agent.updatePosition = false;
					Main.chcc[this.no2].agent.updateRotation = false;
					Main.chcc[this.no2].agent.enabled = false;
				}
				Main.chcc[this.no2].isDead = false;
				Main.chcc[this.no2].isExit = false;
				Main.chcc[this.no2].freeze = false;
				Main.chcc[this.no2].wait = false;
				if (Main.chcc[2].isDrag == this.no2)
				{
					Main.chcc[2].isDrag = -1;
				}
				if (this.no2 != 2 || Main.Auto)
				{
					if (Main.chcc[this.no2].type == 54)
					{
						Main.chcc[this.no2].state = 36;
					}
					else if (Main.chcc[this.no2].type == 50)
					{
						Main.chcc[this.no2].state = 22;
					}
					else
					{
						Main.chcc[this.no2].state = 0;
					}
					Main.chcc[this.no2].newGoal();
				}
				if (this.no2 != ch.playerNo)
				{
					return false;
				}
				if (Main.isGameOver)
				{
					Main.isGameOver = false;
					return false;
				}
				return false;
			}
		}

		private sealed class EscapeRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			private int step;

			private object current;

			public Character owner;

			private int lookIndex;

			private int lookCount;

			private int lookIndex2;

			private int nearest;

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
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
			public EscapeRoutine(int initialState)
			{
				this.step = initialState;
			}

			bool IEnumerator.MoveNext()
			{
				Character ch = this.owner;
				while (true)
				{
					switch (this.step)
					{
					case 0:
						ch.isCrouch = false;
						ch.stackPoint = 0;
						if (ch.murderNo < 0 && ch.deadNo < 0)
						{
							UnityEngine.Debug.Log("stateEscape error");
						}
						ch.isGoal = true;
						ch.anim.SetBool("SitDown", false);
						ch.anim.SetBool("SitDown2", false);
						ch.anim.SetFloat("speed", 0f);
						ch.personalSpace();
						if (ch.murderNo >= 0)
						{
							ch.StartCoroutine(ch.EmotionMarkMoving("Warn", ch.murderNo));
						}
						else if (ch.deadNo >= 0)
						{
							ch.StartCoroutine(ch.EmotionMarkMoving("Warn", ch.deadNo));
						}
						ch.anim.SetTrigger("Surprised");
						this.step = (ch.murderNo < 0) ? 2 : 1;
						break;
					case 1:
						if (ch.isAnime("Surprised"))
						{
							ch.LookAtNow(ch.murderNo);
							this.current = null;
							return true;
						}
						this.step = 2;
						break;
					case 2:
						this.step = (ch.murderNo >= 0 || ch.deadNo < 0) ? 4 : 3;
						break;
					case 3:
						if (ch.isAnime("Surprised"))
						{
							ch.LookAtNow(ch.deadNo);
							this.current = null;
							return true;
						}
						this.step = 4;
						break;
					case 4:
						this.lookCount = UnityEngine.Random.Range(20, 80);
						this.lookIndex = 0;
						this.step = (ch.murderNo < 0) ? 6 : 5;
						break;
					case 5:
						if (this.lookIndex < this.lookCount)
						{
							ch.LookAtNow(ch.murderNo);
							this.lookIndex++;
							this.current = null;
							return true;
						}
						this.step = 6;
						break;
					case 6:
						this.lookIndex2 = 0;
						this.step = (ch.murderNo >= 0 || ch.deadNo < 0) ? 8 : 7;
						break;
					case 7:
						if (this.lookIndex2 < this.lookCount)
						{
							ch.LookAtNow(ch.deadNo);
							this.lookIndex2++;
							this.current = null;
							return true;
						}
						this.step = 8;
						break;
					case 8:
						if (Main.English)
						{
							ch.showTalkText("哦，我的天啊");
						}
						else if (ch.sex == 0)
						{
							ch.showTalkText("いやあああ");
						}
						else
						{
							ch.showTalkText("うわああああ");
						}
						ch.goal = null;
						if (ch.type != 0)
						{
							ch.getEscapePos(4f);
						}
						else
						{
							ch.getEscapeGoalPos();
						}
						ch.calcPath();
						ch.isGoal = (ch.isGoal2 = false);
						this.step = 9;
						break;
					case 9:
						if (!ch.isGoal && !ch.isGoal2 && (ch.murderNo >= 0 || ch.deadNo >= 0))
						{
							this.step = 10;
							break;
						}
						if (ch.murderNo >= 0)
						{
							ch.LookAtNow(ch.murderNo);
						}
						ch.state = 0;
						ch.newGoalTanomu = true;
						this.step = -1;
						return false;
					case 10:
						this.nearest = ch.GetNearest();
						if (this.nearest == -1 || ch.murderNo < 0 || this.nearest == ch.murderNo || Main.chcc[this.nearest].murderNo >= 0)
						{
							this.step = 15;
							break;
						}
						ch.goal = Main.ch[this.nearest];
						ch.calcPath();
						ch.isGoal = (ch.isGoal2 = false);
						this.step = 11;
						break;
					case 11:
						if (!ch.isGoal && !ch.isGoal2)
						{
							this.current = null;
							this.step = 12;
							return true;
						}
						this.step = 13;
						break;
					case 12:
						this.step = (ch.murderNo < 0) ? 13 : 11;
						break;
					case 13:
						this.step = 15;
						if (ch.murderNo >= 0)
						{
							ch.personalSpace();
							ch.LookAtNow(this.nearest);
							ch.anim.SetTrigger("Surprised");
							if (ch.murderNo >= 0 && Main.chcc[this.nearest].type == 0 && Main.chcc[this.nearest].murderNo < 0)
							{
								if (Main.English)
								{
									ch.showTalkText("逃离 " + ch.getName(ch.murderNo));
									Main.chcc[2].showMessage(ch.getName(ch.no) + " 告诉 " + ch.getName(this.nearest) + " 快逃.");
								}
								else
								{
									ch.showTalkText(ch.getName(ch.murderNo) + "から逃げて");
									Main.chcc[2].showMessage(ch.getName(ch.no) + "が" + ch.getName(this.nearest) + "に逃げるように伝えた");
								}
								Main.chcc[this.nearest].murderNo = ch.murderNo;
								Main.chcc[this.nearest].deadNo = ch.deadNo;
								Main.chcc[this.nearest].newGoal0(1, null);
							}
							else if (ch.murderNo >= 0 && Main.chcc[this.nearest].type >= 1 && Main.chcc[this.nearest].type <= 5 && Main.chcc[this.nearest].murderNo < 0)
							{
								Main.chcc[this.nearest].report(ch.murderNo, ch.deadNo, ch.no);
								if (Main.English)
								{
									ch.showTalkText(ch.getFname(this.nearest) + "老师！发生大事了!");
								}
								else
								{
									ch.showTalkText(ch.getFname(this.nearest) + "先生！たいへんです！");
								}
								this.current = new WaitForSeconds(4f / Main.speed4);
								this.step = 14;
								return true;
							}
							else if (ch.murderNo >= 0 && Main.chcc[this.nearest].type == 45 && Main.chcc[this.nearest].murderNo < 0)
							{
								Main.chcc[this.nearest].report(ch.murderNo, ch.deadNo, ch.no);
								if (ch.murderNo >= 0)
								{
									if (Main.English)
									{
										ch.showTalkText(ch.getName(ch.murderNo) + " 杀了.");
									}
									else
									{
										ch.showTalkText(ch.getName(ch.murderNo) + "が殺しました！");
									}
								}
							}
						}
						break;
					case 14:
						if (ch.murderNo >= 0)
						{
							if (Main.English)
							{
								ch.showTalkText(ch.getName(ch.murderNo) + " 被杀了.");
							}
							else
							{
								ch.showTalkText(ch.getName(ch.murderNo) + "が殺しました！");
							}
						}
						this.step = 15;
						break;
					case 15:
						if (this.nearest == -1 || ch.deadNo < 0 || ch.murderNo != -1 || !ch.isTeacher(Main.chcc[this.nearest].type) || Main.chcc[this.nearest].murderNo >= 0 || Main.chcc[this.nearest].deadNo >= 0)
						{
							this.step = 19;
							break;
						}
						ch.goal = Main.ch[this.nearest];
						ch.calcPath();
						ch.isGoal = (ch.isGoal2 = false);
						this.step = 16;
						break;
					case 16:
						if (!ch.isGoal && !ch.isGoal2)
						{
							this.current = null;
							return true;
						}
						ch.personalSpace();
						ch.LookAtNow(this.nearest);
						ch.anim.SetTrigger("Surprised");
						Main.chcc[this.nearest].report(ch.murderNo, ch.deadNo, ch.no);
						if (Main.chcc[this.nearest].type == 45)
						{
							if (Main.English)
							{
								if (ch.deadNo >= 0)
								{
									ch.showTalkText(ch.getName(ch.deadNo) + " 被杀了!");
								}
							}
							else if (ch.deadNo >= 0)
							{
								ch.showTalkText(ch.getName(ch.deadNo) + "さんが\n殺されました！");
							}
							this.step = 19;
							break;
						}
						if (Main.English)
						{
							if (this.nearest >= 0)
							{
								ch.showTalkText(ch.getFname(this.nearest) + "老师！出大事了!");
							}
							this.current = new WaitForSeconds(2f / Main.speed4);
							this.step = 17;
							return true;
						}
						if (this.nearest >= 0)
						{
							ch.showTalkText(ch.getFname(this.nearest) + "先生！たいへんです！");
						}
						this.current = new WaitForSeconds(2f / Main.speed4);
						this.step = 18;
						return true;
					case 17:
						if (ch.deadNo >= 0)
						{
							ch.showTalkText(ch.getName(ch.deadNo) + " 被杀了");
						}
						this.step = 19;
						break;
					case 18:
						if (ch.deadNo >= 0)
						{
							ch.showTalkText(ch.getName(ch.deadNo) + "さんが\n殺されました！");
						}
						this.step = 19;
						break;
					case 19:
						this.current = new WaitForSeconds(0.5f);
						this.step = 9;
						return true;
					default:
						return false;
					}
				}
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
			}
		}

		private sealed class ExchangeSnsRoutine : IEnumerator, IDisposable, IEnumerator<object>
		{
			private int step;

			private object current;

			public Character owner;

			public int no2;

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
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
			public ExchangeSnsRoutine(int initialState)
			{
				this.step = initialState;
			}

			bool IEnumerator.MoveNext()
			{
				int num = this.step;
				Character ch = this.owner;
				switch (num)
				{
				case 0:
					this.step = -1;
					ch.stopTaklingEachOther();
					ch.freeze = true;
					Main.chcc[this.no2].freeze = true;
					Main.chcc[this.no2].showTalkText(string.Empty);
					Main.chcc[this.no2].LookAtNow(ch.no);
					ch.main.SetMissionComplete(18);
					ch.LookAtNow(this.no2);
					if (Main.English)
					{
						ch.showTalkText("我可以\n获得你的社交网络账号吗?");
					}
					else
					{
						ch.showTalkText("SNSのID交換しよう");
					}
					Main.chcc[this.no2].LookAtNow(ch.no);
					if (ch.main.env1.email[this.no2] == 1)
					{
						this.current = new WaitForSeconds(2f);
						this.step = 1;
						return true;
					}
					break;
				case 1:
					this.step = -1;
					Main.chcc[this.no2].LookAtNow(ch.no);
					if (Main.English)
					{
						Main.chcc[this.no2].showTalkText("我已经给你说过了呀\n你忘了?");
					}
					else
					{
						Main.chcc[this.no2].showTalkText("もう教えたよ\n忘れたの？");
					}
					ch.freeze = false;
					Main.chcc[this.no2].freeze = false;
					return false;
				case 2:
					this.step = -1;
					Main.chcc[this.no2].LookAtNow(ch.no);
					ch.main.env1.email[this.no2] = 1;
					if (Main.English)
					{
						Main.chcc[this.no2].showTalkText("当然可以!");
					}
					else
					{
						Main.chcc[this.no2].showTalkText("いいよ");
					}
					Main.chcc[this.no2].anim.SetTrigger("Greet2");
					this.current = new WaitForSeconds(2f);
					this.step = 3;
					return true;
				case 3:
					this.step = -1;
					ch.GetEmotionTogether(this.no2, 15);
					if (Main.English)
					{
						ch.showMessage(ch.getName(ch.no) + " 和\0\0 " + ch.getName(this.no2) + " 交换他们的社交网络账户.");
					}
					else
					{
						ch.showMessage(ch.getName(ch.no) + "と" + ch.getName(this.no2) + "はSNSアカウント交換した");
					}
					ch.main.envSave();
					ch.freeze = false;
					Main.chcc[this.no2].freeze = false;
					return false;
				case 4:
					this.step = -1;
					Main.chcc[this.no2].LookAtNow(ch.no);
					if (Main.English)
					{
						Main.chcc[this.no2].showTalkText("很抱歉");
					}
					else
					{
						Main.chcc[this.no2].showTalkText("うーん\nどうしようかな");
					}
					Main.chcc[this.no2].anim.SetTrigger("Greet");
					ch.LookAtNow(this.no2);
					ch.showTalkText(".....");
					ch.anim.SetTrigger("Sad");
					ch.emotion -= 30f;
					ch.pointText("-30情绪值", Color.blue);
					this.current = new WaitForSeconds(5f);
					this.step = 5;
					return true;
				case 5:
					this.step = -1;
					ch.freeze = false;
					Main.chcc[this.no2].freeze = false;
					return false;
				default:
					return false;
				}

				if (ch.reputation[this.no2] >= 20f && ((Main.chcc[this.no2].type >= 0 && Main.chcc[this.no2].type <= 5) || Main.chcc[this.no2].type == 46 || Main.chcc[this.no2].type == 48))
				{
					if (UnityEngine.Random.Range(0, 10000) < Main.chcc[this.no2].reputation[ch.no] * 200f)
					{
						this.current = new WaitForSeconds(2f);
						this.step = 2;
						return true;
					}
				}
				this.current = new WaitForSeconds(4f);
				this.step = 4;
				return true;
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
			}
		}
	}
}
