/*
 * Coroutines for a student character's activities: using a held item, visiting the shrine, and
 * going to a club or class area and moving around there until reassigned. Each goTo routine shows
 * its destination in English or Japanese depending on Main.English, writes a numeric code into
 * state, sets goal or goalPos and calls calcPath. It then yields every frame until isGoal or
 * isGoal2 turns true. Club routines then loop for as long as state still holds the code they
 * wrote, so only code outside them ends the activity. Random waits are divided by Main.speed4 so
 * they scale with game speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;


namespace Yandere
{
	/// <summary>
	/// Character.
	/// </summary>
	public partial class Character : MonoBehaviour 
	{


/// <summary>
/// Acts only when isDrink(holdItem) is true; otherwise it just closes the item window and panel.
/// The six seconds of waiting are not divided by Main.speed4, unlike the waits in the routines
/// below.
/// </summary>
IEnumerator eat()
		{
			if(!isDrink(holdItem))
			{
				isStateEat = false;
				itemWindow=false;
				PanelImage.enabled=false;
			}
			else
			{
				isStateEat = true;
				anim.SetTrigger("Eat");

				yield return new WaitForSeconds(2);
				playSound(main.se23);
				yield return new WaitForSeconds(4);

				// Checked again after the animation because holdItem can change while the
				// coroutine waits; the stats change only if the check still passes.
				if(!isDrink(holdItem))
				{
					itemWindow=false;
					PanelImage.enabled=false;
					isStateEat = false;
				}
				else
				{
					// Each stat is clamped after it changes: with hungry 20, power 95 and hp 90 of
					// hpMax 100, the results are 0, 100 and 100.
					hungry -= 30;
					if(hungry<0)hungry=0;
					pointText("-30hungry",Color.white);
					power += 20;
					if(power>100)power=100;
					hp +=20;
					if(hp > hpMax) hp = hpMax;
					if(Main.English)
					{
						showTalkText("delicious");
					}
					else
					{
						showTalkText("うまい");
					}
					// The item is removed only after its effects are applied, so the second
					// isDrink check sees the same item the animation started with.
					itemDelete();
					isStateEat = false;
					itemWindow=false;
					PanelImage.enabled=false;
				}
			}

		}


		/// <summary>
		/// 行動_神社にお参りに行く
		/// </summary>
		/// <returns>The on select.</returns>
		IEnumerator goToShrine()
		{
			// Polls once per frame until the current movement reports arrival, so this trip starts
			// only after that movement ends.
			while(isGoal==false)
			{
				yield return null;
			}

			speed = Random.Range(2.5f,4);

			if(Main.English)
			{
				showTalkText("I'll go to\n the shrine");
			}
			else
			{
				showTalkText("神社に行きます");
			}
			// The offset is up to 3 units to either side and up to 3 units back along z, so
			// visitors spread out instead of sharing one spot.
			Vector3 add = new Vector3 (Random.Range (-3f, 3f), 0f, Random.Range (-3f, 0));
			// Yielding the move coroutine suspends this routine until that move finishes.
			yield return move(main2.wayPoints[13].transform.position+add,Quaternion.identity);
			personalSpace();
			showTalkText("");
			transform.rotation = Quaternion.identity;
			anim.SetFloat("speed",0);
			anim.CrossFade ("idle",0);
			yield return new WaitForSeconds(Random.Range(1f,5f)/Main.speed4);

			//しゃがみ開始
			anim.CrossFade ("Pose7",0);
			//回復待ち
			yield return new WaitForSeconds(Random.Range(10f,20f)/Main.speed4);

			//しゃがみ終了
			anim.CrossFade ("idle",0);
			// Raising newGoalTanomu and resetting state to 0 hands the character back to whatever
			// picks its next activity.
			newGoalTanomu=true;
			state=0;
		}

		/// <summary>
		/// 行動_学生ランダム移動
		/// </summary>
		/// <returns>The on select.</returns>
		IEnumerator goToBuCommon()
		{
			speed = Random.Range(2,2.2f);
			stackPoint=0;

			// A nonzero taikuNo selects the class wording, and zero selects the club wording; the
			// destination is the same either way.
			if(taikuNo!=0)
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the soccer class");
					
				}
				else
				{
					showTalkText("サッカーの授業へ行きます");
				}
			}
			else
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the soccer club");
					
				}
				else
				{
					showTalkText("サッカー部へ行きます");
				}
			}


			// The wander loop below keeps running for as long as state stays 44.
			state = 44;

			goal = null;
			goalPos = main2.wayPoints[10].transform.position;
			goalNo = -1;
			calcPath();
			isGoal=false;
			isGoal2=false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			
			while(isGoal==false && isGoal2==false)
			{
				yield return null;
			}
			//isGoal2はスタック扱い

			
			Vector3 temp = goalPos;
			// The first destination is kept in temp so every wander point is taken around it and
			// the character does not drift away.
			int tempState = state;
			while(state == tempState)
			{
				// A draw from 0 to 9999 that is at most 5000 (5001 of 10000 values) uses
				// getEscapePos with 2; otherwise it uses 4.
				int kakuritu = Random.Range(0,10000);
				if(kakuritu <= 5000)
				{
					goalPos = getEscapePos( temp , 2);
				}
				else
				{
					goalPos = getEscapePos( temp , 4);
				}
				calcPath();
				isGoal=false;
				isGoal2=false;
				anim.SetBool("SitDown", false);
				
				while(isGoal==false && isGoal2==false)
				{
					yield return null;
				}
				personalSpace();

				yield return new WaitForSeconds(Random.Range(6f,10f)/Main.speed4);
			}
		}
		

		/// <summary>
		/// 行動_学生ランダム移動
		/// </summary>
		/// <returns>The on select.</returns>
		IEnumerator goToBu_2()
		{
			// This routine walks slower (1.4 to 1.6) than the other club routines (2 to 2.2).
			speed = Random.Range(1.4f,1.6f);
			stackPoint=0;

			if(taikuNo!=0)
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the music class");
					
				}
				else
				{
					showTalkText("音楽の授業へ行きます");
				}
			}
			else
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the music club");
					
				}
				else
				{
					showTalkText("音楽部へ行きます");
				}
			}
			state = 43;
			goal = null;
			goalPos = main2.wayPoints[11].transform.position;
			goalNo = -1;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			// Sitting and crouching flags are cleared so a character that was seated walks off
			// normally.
			isSitdown=false;
			isCrouch=false;
			calcPath();
			isGoal=false;
			isGoal2=false;

			while(isGoal==false && isGoal2==false)
			{
				yield return null;
			}
			//isGoal2はスタック扱い

			if(isGoal)
			{
				// An item is equipped only on real arrival, not when isGoal2 ends the wait; any
				// earlier tempItem is destroyed first, so at most one is held.
				if(tempItem!=null)
				{
					Destroy(tempItem);
				}

				
				// Even odds: gameItems[6] goes in the right hand or gameItems[5] on the torso, and
				// the "(Clone)" suffix is removed from the copy's name.
				int kakuritu = Random.Range(0,10000);
				if(kakuritu < 5000)
				{
					GameObject sword;
					sword = GameObject.Instantiate( main.gameItems[6] , Vector3.zero, Quaternion.identity ) as GameObject;
					sword.name = sword.name.Replace("(Clone)","");
					itemEquipRightHand(sword);
					tempItem = sword;
				}
				else
				{
					GameObject sword;
					sword = GameObject.Instantiate( main.gameItems[5] , Vector3.zero, Quaternion.identity ) as GameObject;
					sword.name = sword.name.Replace("(Clone)","");
					itemEquipTorso(sword);
					tempItem = sword;
				}
			}

			Vector3 temp = goalPos;
			int tempState = state;
			while(state == tempState)
			{
				goal=null;
				goalNo=-1;
				int kakuritu = Random.Range(0,10000);
				// About 10% of draws (0 to 1000 out of 0 to 9999) aim at chair 25, and only when
				// libChairsOwn[25] is -1.
				if(kakuritu <= 1000 && main2.libChairsOwn[25]==-1)
				{
					goal = main2.libChairs[25];
				}
				else
				{
					goalPos = getEscapePos( temp , 2);
				}

				calcPath();
				isGoal=false;
				isGoal2=false;
				anim.SetBool("SitDown", false);

				while(isGoal==false && isGoal2==false)
				{
					yield return null;
				}
				//isGoal2はスタック扱い

				//目的地に着いたら座る
				if(goal==main2.libChairs[25])
				{
					// The chair is claimed by writing this character's no, and the character is
					// snapped to the chair's pose before sitting.
					main2.libChairsOwn[25]=no;
					transform.position = main2.libChairs[25].transform.position;
					transform.rotation = main2.libChairs[25].transform.rotation;
					//座っている状態にして待機
					anim.SetBool("SitDown", true);
					yield return new WaitForSeconds(Random.Range(6f,10f)/Main.speed4);
					
				}
				else
				//目的地に着いたら適当な場所へ
				{
					personalSpace();
					yield return new WaitForSeconds(Random.Range(6f,10f)/Main.speed4);
				}
			}
			
		}
		

		/// <summary>
		/// 行動_学生ランダム移動
		/// </summary>
		/// <returns>The on select.</returns>
		IEnumerator goToBu_3()
		{
			speed = Random.Range(2,2.2f);
			stackPoint=0;

			if(taikuNo!=0)
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the gardening class");
					
				}
				else
				{
					showTalkText("園芸の授業へ行きます");
				}
			}
			else
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the gardening club");
					
				}
				else
				{
					showTalkText("園芸部へ行きます");
				}
			}


			// The club code here is 46; cooking below uses 45, music 43 and soccer 44.
			state = 46;

			goal = null;
			goalPos = main2.wayPoints[4].transform.position;
			goalNo = -1;
			calcPath();
			isGoal=false;
			isGoal2=false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			while(isGoal==false && isGoal2==false)
			{
				yield return null;
			}
			//isGoal2はスタック扱い

			dropBag();
			// dropBag runs once after the first walk ends, whether the character arrived or
			// isGoal2 ended the wait.
			Vector3 temp = goalPos;
			int tempState = state;
			while(state == tempState)
			{
				int kakuritu = Random.Range(0,10000);
				if(kakuritu <= 5000)
				{
					goalPos = getEscapePos( temp , 2);
				}
				else
				{
					goalPos = getEscapePos( temp , 4);
				}
				calcPath();
				isGoal=false;
				isGoal2=false;
				anim.SetBool("SitDown", false);
				
				while(isGoal==false && isGoal2==false)
				{
					yield return null;
				}
				personalSpace();

				yield return new WaitForSeconds(Random.Range(6f,10f)/Main.speed4);
			}
		}
		

		/// <summary>
		/// 行動_学生ランダム移動
		/// </summary>
		/// <returns>The on select.</returns>
		IEnumerator goToBu_4()
		{
			speed = Random.Range(1.4f,1.6f);
			stackPoint=0;

			if(taikuNo!=0)
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the cooking class");
					
				}
				else
				{
					showTalkText("調理の授業へ行きます");
				}
			}
			else
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the cooking club");
					
				}
				else
				{
					showTalkText("調理部へ行きます");
				}
			}


			// Same flow as the gardening routine, with state 45 and way point 9.
			state = 45;

			goal = null;
			goalPos = main2.wayPoints[9].transform.position;
			goalNo = -1;
			calcPath();
			isGoal=false;
			isGoal2=false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			while(isGoal==false && isGoal2==false)
			{
				yield return null;
			}
			//isGoal2はスタック扱い


			dropBag();
			Vector3 temp = goalPos;
			int tempState = state;
			while(state == tempState)
			{
				int kakuritu = Random.Range(0,10000);
				if(kakuritu <= 5000)
				{
					goalPos = getEscapePos( temp , 2);
				}
				else
				{
					goalPos = getEscapePos( temp , 4);
				}
				calcPath();

				isGoal=false;
				isGoal2=false;
				anim.SetBool("SitDown", false);
				
				while(isGoal==false && isGoal2==false)
				{
					yield return null;
				}
				personalSpace();

				yield return new WaitForSeconds(Random.Range(6f,10f)/Main.speed4);
			}
		}
		

		//テニスの授業へ
		IEnumerator goToBu_5()
		{
			speed = Random.Range(2,2.2f);
			stackPoint=0;

			if(taikuNo!=0)
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the tennis class");
					
				}
				else
				{
					showTalkText("テニスの授業へ行きます");
				}
			}
			else
			{
				if(Main.English)
				{
					showTalkText("I'll go to\n the tennis club");
					
				}
				else
				{
					showTalkText("テニス部へ行きます");
				}
			}

			
			state = 9;

			goal = null;
			// The destination is looked up by scene path on every call.
			goalPos = GameObject.Find("/WayPoint/tennis").transform.position;
			goalNo = -1;
			calcPath();
			isGoal=false;
			isGoal2=false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			while(isGoal==false && isGoal2==false)
			{
				yield return null;
			}
			//isGoal2はスタック扱い


			//目的地に着いたら乱舞開始
			int bukatsuNumber=0;
			// Counts the other characters that are not dead, exited or frozen and that share this
			// group: taikuNo 1 when this character has a nonzero taikuNo, otherwise clubNo 1. The
			// count sets the range of the pass lottery.
			for(int i = 0; i < Main.ch.Count; i++)
			{
				
				if(i != no && Main.ch[i] != null)
				{
					if((Main.chcc[i].isDead) || (Main.chcc[i].isExit) || (Main.chcc[i].freeze)) continue;
					if(taikuNo!=0 && Main.chcc[i].taikuNo == 1)
					{
						bukatsuNumber++;
					}
					if(taikuNo==0 && Main.chcc[i].clubNo == 1)
					{
						bukatsuNumber++;
					}
				}
			}

			goalBias = Vector3.zero;
			bool kickFlag = false;
			Vector3 temp = goalPos;
			int tempState = state;

			while(state == tempState)
			{
				int ballMagnet = -1;
				float distance = 9999;

				// Within 3 units of the ball, this character claims it outright. Otherwise every
				// active character with clubNo or taikuNo equal to 1, this one included, is
				// scanned for the one nearest the ball. ballMagnet stays -1 if none qualifies.
				float ballDistance = Vector3.Distance(ball.transform.position , this.transform.position);
				if(ballDistance > 3)
				{
					for(int i = 0; i < Main.ch.Count; i++)
					{
						if(Main.ch[i] != null)
						{
							if((Main.chcc[i].isDead) || (Main.chcc[i].isExit) || (Main.chcc[i].freeze)) continue;
							if(Main.chcc[i].clubNo != 1 && Main.chcc[i].taikuNo != 1) continue;
							
							ballDistance = Vector3.Distance(ball.transform.position , Main.ch[i].transform.position);
							if(ballDistance < distance)
							{
								distance = ballDistance;
								ballMagnet = i;
							}
						}
					}
				}
				else
				{
					ballMagnet = this.no;
				}
				
				// The character chases only if it is the nearest and did not just kick. The else
				// branch clears kickFlag, so after a pass to character 2 it first wanders once.
				if(ballMagnet == this.no && kickFlag == false)
				{
					goal = ball;
					goalPos = ball.transform.position;
					if(Main.English)
					{
						showTalkText("I'll follow\n the ball.");
					}
					else
					{
						showTalkText("ボールを追う");
					}
					speed = 3;
				}
				else
				{
					kickFlag = false;
					goal = null;
					goalPos = getEscapePos( temp , 4);
					speed = 1.5f;
				}

				calcPath();
				isGoal=false;
				isGoal2=false;
				while(isGoal==false && isGoal2==false)
				{
					yield return null;
				}
				//isGoal2はスタック扱い

				Vector3 tempSelfPos = this.transform.position;
				// Copying the ball's height makes the 0.8 reach test compare positions on the
				// ground plane only.
				tempSelfPos.y = ball.transform.position.y;

				
				ballDistance = Vector3.Distance(ball.transform.position , tempSelfPos);
				if(ballDistance < 0.8f && kickFlag == false)
				{
					// Values 0 to 299 of 0 to 999 give a 30% chance to pass to character 2, unless
					// this character is 2.
					if(this.no != 2 && Random.Range(0,1000) < 300)
					{
						LookAtNow(2);
						
						isCrouch=false;
						anim.SetTrigger("Kick");
						// kick runs 0.4 seconds later so the ball leaves in time with the Kick
						// animation.
						Invoke("kick",0.4f);
						if(Main.English)
						{
							showTalkText("Pass the ball\n to " + getName(2));
						}
						else
						{
							showTalkText(getName(2) + "にボールをパス");
						}
						kickFlag = true;
						yield return new WaitForSeconds(1.5f);
					}
					else
					{
						// lottery picks the nth eligible character, counting down on each one: a
						// lottery of 2 passes to the third. Random.Range(0,0) returns 0, so a
						// count of 0 picks the first eligible one.
						int lottery = Random.Range(0,bukatsuNumber);
						for(int i = 0; i < Main.ch.Count; i++)
						{
							if(i != no && Main.ch[i] != null)
							{
								if((Main.chcc[i].isDead) || (Main.chcc[i].isExit) || (Main.chcc[i].freeze)) continue;
								if(Main.chcc[i].clubNo != 1 && Main.chcc[i].taikuNo != 1) continue;
								
								if(lottery <= 0)
								{
									LookAtNow(i);
									isCrouch=false;
									anim.SetTrigger("Kick");
									Invoke("kick",0.4f);
									if(Main.English)
									{
										showTalkText("Pass the ball\n to " + getLname(i));
									}
									else
									{
										showTalkText(getLname(i) + "にボールをパス");
									}

									yield return new WaitForSeconds(1.5f);
									break;
								}
								lottery--;
							}
						}
					}
				}

				else
				{
					// When away from the ball, the character waits a scaled 1.5 to 3 seconds
					// before choosing again.
					yield return new WaitForSeconds(Random.Range(1.5f,3)/Main.speed4);
				}
			}
		}
	}
}
