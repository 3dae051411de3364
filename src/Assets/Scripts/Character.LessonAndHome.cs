using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
#if (!UNITY_WEBPLAYER) && (!UNITY_IOS)
#endif
namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		IEnumerator freetime()
		{
			stackPoint=0;
			if(type==4)
			{
				state=0;
				newGoalTanomu=true;
				yield break;
			}
			if(type==3)
			{
				int r=0;
				while(r<=0)
				{
					getFreeTimeGoal();
					calcPath();
					anim.SetBool("SitDown",false);
					anim.SetBool("SitDown2",false);
					isGoal=isGoal2=false;
					while(!isGoal && !isGoal2)
					{
						yield return 0;
					}
					if(isGoal2)
					{
						yield return new WaitForSeconds(3.0f/Main.speed4+1.0f);
						continue;
					}
					if(goal && goal.name.IndexOf("Chair")>=0)
					{
						transform.position=goal.transform.position;
						transform.rotation=goal.transform.rotation;
						anim.SetBool("SitDown",true);
						isSitdown=true;
						yield return new WaitForSeconds(2.0f + 5.0f/Main.speed4);
					}
					yield return new WaitForSeconds(2.0f + 5.0f/Main.speed4);
				}
				yield break;
			}
			if(type==5)
			{
				int r=0;
				while(r<=0)
				{
					getFreeTimeGoal();
					calcPath();
					anim.SetBool("SitDown",false);
					anim.SetBool("SitDown2",false);
					isGoal=isGoal2=false;
					while(!isGoal && !isGoal2)
					{
						yield return 0;
					}
					if(isGoal2)
					{
						yield return new WaitForSeconds(3.0f/Main.speed4+1.0f);
						continue;
					}
					if(goal && goal.name.IndexOf("Chair")>=0)
					{
						transform.position=goal.transform.position;
						transform.rotation=goal.transform.rotation;
						anim.SetBool("SitDown",true);
						isSitdown=true;
						yield return new WaitForSeconds(2.0f + 5.0f/Main.speed4);
					}
					yield return new WaitForSeconds(2.0f + 5.0f/Main.speed4);
				}
				yield break;
			}
			if(type<=1 || type==5)
			{
				if(Main.English)
					showTalkText("我的课很快就开始了.");
				else
					showTalkText("授業が始まる");
			}
			anim.SetBool("SitDown",false);
			anim.SetBool("SitDown2",false);
			{
				while(true)
				{
					calcPath();
					isGoal=isGoal2=false;
					while(!isGoal && !isGoal2)
					{
						yield return 0;
					}
					if(!isGoal)
					{
						yield return new WaitForSeconds(3.0f/Main.speed4+1.0f);
						continue;
					}
					break;
				}
				showTalkText("");
				{
					if(goal)
					{
						transform.rotation=goal.transform.rotation;
					}
					if(type==1 && goal && isGoal && goal.name=="Teacher" && !Main.startStudy[getMyClassNo(no)-1])
					{
						if(Main.English)
							showTalkText("让我们开始\n上课吧");
						else
							showTalkText("授業を始めます");
						if(ob2)
						{
							ob2.SetActive(true);
						}
						Main.startStudy[getMyClassNo(no)-1]=true;
						if(getMyClassNo(no)==1)
						{
							if(Vector3.Distance(Main.ch[2].transform.position,getMyDesk(2).transform.position)<=2)
							{
								Main.chcc[2].anim.SetTrigger("Greet");
								if(Main.English)
									Main.chcc[2].showTalkText("是的，请.");
								else
									Main.chcc[2].showTalkText("お願いします");
							}
						}
						yield return new WaitForSeconds(2.0f+3.0f/Main.speed4);
						while(true)
						{
							transform.Rotate(Vector3.up*180);
							transform.position+=transform.forward*0.4f;
							anim.SetBool("BlackBoard",true);
							if(UnityEngine.Random.Range(0,10000)<5000)
							{
								if(Main.English)
									showTalkText("....");
								else
									showTalkText("....");
							}
							else
							{
								int r=UnityEngine.Random.Range(0,teach.Length);
								if(Main.English)
									showTalkText(teach[r]);
								else
									showTalkText(teachJ[r]);
							}
							yield return new WaitForSeconds(2.0f+UnityEngine.Random.Range(7,15)/Main.speed4);
							anim.SetBool("BlackBoard",false);
							transform.position-=transform.forward*0.4f;
							transform.Rotate(Vector3.up*180);
							if(Main.English)
								showTalkText("你懂了吗?");
							else
								showTalkText("わかりましたか？");
							yield return new WaitForSeconds(2.0f+UnityEngine.Random.Range(7,15)/Main.speed4);
						}
					}
					else if(type==0 && goal && isGoal && goal.name.IndexOf("Chair")>=0)
					{
						if(type==0 && holdItem2!=null && holdItem2.name=="bag")
						{
							holdItem2.transform.SetParent(myDesk.transform);
							holdItem2.transform.localPosition=new Vector3(0.39f, 0.055f, 0.0018f);
							holdItem2.transform.localRotation=Quaternion.Euler(new Vector3(0, 90, 0));
							holdItem2=null;
							isItemHave2=-1;
						}
						if(type==0 && holdItem2!=null && holdItem2.name=="bag2")
						{
							holdItem2.transform.SetParent(myDesk.transform);
							holdItem2.transform.localPosition=new Vector3(0.3168f, 0.2237f, 0.004f);
							holdItem2.transform.localRotation=Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
							holdItem2=null;
							isItemHave2=-1;
						}
						if(type==0 && holdItem2!=null && holdItem2.name=="bag3")
						{
							holdItem2.transform.SetParent(myDesk.transform);
							holdItem2.transform.localPosition=new Vector3(0.368f, 0.379f, 0.004f);
							holdItem2.transform.localRotation=Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
							holdItem2=null;
							isItemHave2=-1;
						}
						lastSittingChair=goal.transform.root.GetComponent<chair>();
						if(lastSittingChair!=null)
						{
							if(lastSittingChair.reserveNo==-1)
							{
								lastSittingChair.reserveNo=no;
								if(UnityEngine.Random.Range(0,10000)<7000)
								{
									anim.SetBool("SitDown",true);
								}
								else
								{
									anim.SetBool("SitDown2",true);
								}
								isSitdown = true;
								transform.position=goal.transform.root.transform.position + Vector3.up * 0.05f;
								transform.rotation=goal.transform.root.transform.rotation;
								NormalFace();
								yield return stateGetItemFromDesk();
							}
							else
							{
								personalSpace();
								if(Main.English)
									showTalkText("打扰一下!!");
								else
								{
									if(lover==playerNo)
										showTalkText("やあ");
									else if(sex==0)
										showTalkText("どいてよ");
									else
										showTalkText("どけよ");
									
								}
								LookAtNow(lastSittingChair.reserveNo);
							}
						}
						if(!Main.startStudy[getMyClassNo(no)-1])
						{
							while(!Main.startStudy[getMyClassNo(no)-1])
							{
								yield return 0;
							}
							transform.rotation=goal.transform.rotation;
							{
								int index=GetNearestTeacher();
								if(index!=-1)
								{
									LookAtTarget(index);
									if(lastSittingChair!=null && lastSittingChair.reserveNo==no)
									{
										lastSittingChair.reserveNo=-1;
									}
									anim.SetBool("SitDown",false);
									anim.SetBool("SitDown2",false);
									while(isAnime("SitDown"))
										yield return 0;
									LookAtNow(index);
									anim.SetTrigger("Greet");
									if(Main.English)
										showTalkText("是的，请.");
									else
										showTalkText("お願いします");
									if(ob1)
										ob1.SetActive(true);
									while(isAnime("Greet"))
										yield return 0;
									if(lastSittingChair!=null && lastSittingChair.reserveNo==-1)
									{
										if(UnityEngine.Random.Range(0,10000)<6000)
										{
											anim.SetBool("SitDown",true);
										}
										else
										{
											anim.SetBool("SitDown2",true);
										}
										isSitdown = true;
										transform.rotation=goal.transform.root.transform.rotation;
										transform.position=goal.transform.root.transform.position;
										lastSittingChair.reserveNo=no;
									}
									else
									{
										while(lastSittingChair!=null && lastSittingChair.reserveNo!=-1)
										{
											yield return 0;
										}
										if(UnityEngine.Random.Range(0,10000)<6000)
										{
											anim.SetBool("SitDown",true);
										}
										else
										{
											anim.SetBool("SitDown2",true);
										}
										isSitdown = true;
										transform.rotation=goal.transform.root.transform.rotation;
										transform.position=goal.transform.root.transform.position;
										if(lastSittingChair!=null)
											lastSittingChair.reserveNo=no;
									}
								}
							}
						}
					}
					{
						yield return new WaitForSeconds(3.0f/Main.speed4);
						showTalkText("");
						yield break;
					}
				}
			}
		}
		
		IEnumerator hold()
		{
			if(myDesk)
			{
				desk desk = myDesk.GetComponent<desk>();
				if(desk!=null && desk.item!=null)
				{
					yield return new WaitForSeconds(1f);
					if(Main.English)
						showTalkText("我桌子上有\n什么东西吗?");
					else
						showTalkText("机になにか入ってる？");
					yield return new WaitForSeconds(2.0f);
					if(holdItem!=null)
					{
						ItemDrop();
					}
					holdItem=desk.item;
					itemEquipRightHand(holdItem);
					desk.item=null;
					anim.SetBool("SitDown",false);
					anim.SetBool("SitDown2",false);
					while(isAnime("SitDown"))
					{
						yield return 0;
					}
					anim.SetTrigger("Greet2");
					LookAtNow(playerNo);
					if(holdItem.name=="choco")
					{
						if(Main.English)
							showTalkText(getLname(playerNo)+"\nchoco!\n谢谢!");
						else
							showTalkText(getLname(playerNo)+"\nチョコ\nありがとう！");
						float eval=UnityEngine.Random.Range(20,50)*2;
						sendEval0(playerNo,eval);
						wow(true);
					}
					else
					{
						if(Main.English)
							showTalkText(getLname(playerNo)+"\n谢谢!");
						else
							showTalkText(getLname(playerNo)+"\nありがとう！");
						float eval=UnityEngine.Random.Range(20,50);
						sendEval0(playerNo,eval);
						if(holdItem.name=="TimeBomb" || holdItem.name=="BigTimeBomb")
						{
							holdItem.GetComponent<TimeBomb>().trigger=true;
						}
					}
					LookAtNow(playerNo);
					yield return new WaitForSeconds(5.0f);
					anim.SetBool("SitDown",true);
					isSitdown=true;
					transform.position=goal.transform.root.transform.position + Vector3.up * 0.05f;
					transform.rotation=goal.transform.root.transform.rotation;
				}
			}
		}
		
		IEnumerator creator()
		{
			if(type>=40)
			{
				newGoalTanomu=true;
				state=0;
				yield break;
			}
			stackPoint=0;
			urine=0;
			emotion+=10.0f;
			int i=GetNearest();
			if(i!=-1)
			{
				LookAtNow(i);
				if(Main.English)
					showTalkText("拜拜");
				else
					showTalkText("さようなら");
				anim.SetTrigger("Greet2");
				while(isAnime("Greet2"))
					yield return 0;
				yield return new WaitForSeconds(UnityEngine.Random.Range(2.0f,4.0f)/Main.speed4);
			}
			{
				state=13;
				if(no==0)
				{
					goal=main.points[9];
				}
				else if(no==1)
				{
					goal=main.points[11];
				}
				else if(no==2)
				{
					goal=home;
				}
				else if(no==3)
				{
					goal=main.points[16];
				}
				else if(no<=7)
				{
					GameObject obj = GameObject.Find("/OneRooms/OneRoomM" + no);
					if(obj==null)
					{
						obj = GameObject.Find("/OneRooms/OneRoomL" + no);
					}
					if(obj==null)
					{
						obj = GameObject.Find("/OneRooms/OneRoomR" + no);
					}
					OneRoom oneRoom = obj.GetComponent<OneRoom>();
					goal=oneRoom.home;
				}
				else if(no>=8 && no<=27 && main.myHome[no - 8]!=null)
				{
					goal=null;
					goalPos = main.myHome[no - 8].position + main.myHome[no - 8].forward - main.myHome[no - 8].right * 4f;
					goalPos.y=0f;
				}
				else if(UnityEngine.Random.Range(0,10000)<5000)
				{
					goal=UnityEngine.GameObject.Find("/WayPoint/Spawn");
				}
				else
				{
					goal=UnityEngine.GameObject.Find("/WayPoint/Spawn2");
				}
				while(true)
				{
					goalNo=-1;
					calcPath();
					anim.SetBool("SitDown",false);
					anim.SetBool("SitDown2",false);
					while(isAnime("SitDown"))
						yield return 0;
					isGoal=isGoal2=false;
					while(!isGoal && !isGoal2)
					{
						if(UnityEngine.Vector3.Distance(transform.position,goalPos)<10)
						{
							if(Main.English)
								showTalkText("我快到家了");
							else
								showTalkText("もうすぐ家だ");
						}
						yield return 0;
					}
					if(!isGoal)
					{
						yield return new WaitForSeconds(UnityEngine.Random.Range(2.0f,4.0f)/Main.speed4);
						continue;
					}
					break;
				}
				if(Main.English)
					showTalkText("我到家了.");
				else
					showTalkText("ただいま");
				if(type==0 && holdItem2!=null && holdItem2.name=="bag")
				{
					holdItem2.transform.parent=null;
					holdItem2.GetComponent<Rigidbody>().isKinematic=false;
					holdItem2=null;
					isItemHave2=-1;
				}
				if(type==0 && holdItem2!=null && holdItem2.name=="bag2")
				{
					holdItem2.transform.parent=null;
					holdItem2.GetComponent<Rigidbody>().isKinematic=false;
					holdItem2=null;
					isItemHave2=-1;
				}
				if(type==0 && holdItem2!=null && holdItem2.name=="bag3")
				{
					holdItem2.transform.parent=null;
					holdItem2.GetComponent<Rigidbody>().isKinematic=false;
					holdItem2=null;
					isItemHave2=-1;
				}
				if(sex==0)
				{
					main.costumeEyeChange(no,6,eyeColor,0);
					if(Main.English)
						showTalkText("我换上了睡衣");
					else
						showTalkText("パジャマにチェンジ");
					yield return new WaitForSeconds(10.0f/Main.speed4);
				}
				if(no>=8)
				{
					isExit=true;
					if(skinRender)
					{
						skinRender.enabled = false;
						if(myHair)
						{
							myHair.enabled = false;
						}
						if(myHair2)
						{
							myHair2.enabled = false;
						}
						if(myHair3)
						{
							myHair3.enabled = false;
						}
						if(myMegane)
						{
							myMegane.enabled = false;
						}
						if(Baloon.active)
						{
							Baloon.SetActive(false);
						}
						yield break;
					}
				}
				else
				{
					if(no<=3)
					{state=24;}else{state=32;}
					newGoalTanomu=true;
				}
			}
		}
	}
}
