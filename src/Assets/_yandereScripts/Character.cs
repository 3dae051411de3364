/*
 * Coroutines for one character's timed actions: drinking a held item, one conversation turn with
 * another character, thanking a rescuer, asking for a social-network ID, visiting the shrine, and
 * the soccer and music activities. They read and write other characters through the shared
 * Main.chcc array, indexed by character number, and set flags on both sides. Most waits are
 * divided by Main.speed4, so a higher game speed shortens them. The state-driven activities keep
 * looping only while state keeps the value they set, so other code ends them by changing state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

#pragma warning disable 414

namespace Yandere
{

public partial class Character : MonoBehaviour
{
	/// <summary>
	/// The held item is checked both before and after the 6-second eating animation, and stats
	/// change only if it is still a drink at the end. Every branch clears isStateEat, itemWindow
	/// and PanelImage, so no path leaves the eating state set.
	/// </summary>
	public IEnumerator drinking ()
	{
		if(isDrink(holdItem)){
			isStateEat = true;
			anim.SetTrigger("Eat");
			yield return new WaitForSeconds(2f);
			playSound(main.se23);
			yield return new WaitForSeconds(4f);
			if(isDrink(holdItem)){
				// Each stat is clamped after it changes: hungry never drops below 0, power never
				// exceeds 100, and hp never exceeds hpMax. For example, hungry 20 becomes -10 and
				// is then set to 0.
				hungry -= 30f; if(hungry < 0) hungry = 0;
				pointText("-30hungry", Color.white);

				power += 20f; if(power > 100) power = 100;
				hp += 20; if(hp > hpMax) hp = hpMax;

				if(Main.English){
					showTalkText("好吃");
				} else {
					showTalkText("うまい");
				}

				itemDelete();
				isStateEat = false;
				itemWindow = false;
				PanelImage.enabled = false;
			} else {
				itemWindow = false;
				PanelImage.enabled = false;
				isStateEat = false;
			}
		} else {
			isStateEat = false;
			itemWindow = false;
			PanelImage.enabled = false;
		}
	}	

	public IEnumerator talking (int no2)
	{
		if(!isCommunicate || talkingNo == -1) yield break;
		// This keeps every reputation[no2] lookup below in range. Later effects mostly go to
		// Main.chcc[talkingNo], while the reputation lookups use no2.
		if(no2 < 0 || no2 >= reputation.Length) yield break;

		talkTimer = 20f;

		float t = 6f;										//通常6秒
		if(no2 == playerNo) t = 1f;							//プレイヤー君と会話するときは1秒
		
		// The pause is shortened by game speed, so 6 seconds at speed4 2 lasts 3 seconds. The talk
		// conditions are checked again afterwards because the conversation may have ended during
		// the wait.
		yield return new WaitForSeconds(t / Main.speed4);
		if(!isCommunicate || talkingNo == -1) {
			stopTalking();
			yield break;
		}

		//生徒同士のときだけ特別な会話と噂話
		bool bothStudents = type == 0 && Main.chcc[talkingNo].type == 0;

		//特別な会話
		if(bothStudents && UnityEngine.Random.Range(0, 10000) < 5000){
			//両思いならキス
			if(no != playerNo && lover == no2 && Main.chcc[no2].lover == no) {
				// A mutual lover pair kisses on half of the student-to-student turns, and the rest
				// of this turn is skipped.
				StartCoroutine(kiss(no2));
				yield break;
			}
			//告白: 好感度70以上
			else if(no != playerNo && no2 != playerNo && lover != no2 && Main.chcc[no2].lover != no && Main.chcc[no].reputation[no2] / 2f >= 70){
				// Reputation is halved before the comparison, so a confession needs a raw
				// reputation of at least 140. Acceptance uses the same test on the other
				// character's reputation toward this one.
				if(Main.English){
					showTalkText("我爱你");
				} else {
					showTalkText("好きです");
				}

				//受け入れてくれる？
				if(Main.chcc[no2].reputation[no] / 2f >= 70){
					if(Main.English){
						Main.chcc[no2].showTalkText("当然!");
					} else {
						Main.chcc[no2].showTalkText("ありがとう"); 
					}
					Main.chcc[no2].anim.SetTrigger("Greet2");
					// Both lover fields are set here, so the mutual check in the kiss branch
					// succeeds on a later turn.
					Main.chcc[no].lover = no2; Main.chcc[no2].lover = no;
				} else {
					if(Main.English){
						Main.chcc[no2].showTalkText("我很抱歉");
					} else {
						Main.chcc[no2].showTalkText("ごめんなさい");   
					}
					Main.chcc[no2].anim.SetTrigger("Greet");
					// Range with int arguments returns 5 to 14. That value goes to the refusing
					// character's sendEval0 about the confessor.
					float rnd2 = UnityEngine.Random.Range(5, 15);
					Main.chcc[no2].sendEval0(no, rnd2);
				}

				// A confession shortens talkTimer to 2, instead of the 20 set at the start.
				talkTimer = 2f;

				yield return new WaitForSeconds(3f / Main.speed4);
				yield break;
			}
		}

		//良い噂
		if(bothStudents && goodRumorNo != talkingNo && goodRumorPower > 0 && goodRumorNo != -1){
			// A good rumor spreads only if the listener holds no good rumor or holds one about the
			// same person. The listener gains half the power, and the speaker keeps 70% and
			// forgets the rumor at 10 or below. Starting from power 40, the speaker keeps 28, then
			// 19, then 13, then 9, and the rumor is cleared.
			if(Main.chcc[talkingNo].goodRumorNo == -1 || goodRumorNo == Main.chcc[talkingNo].goodRumorNo){
				if(Main.English){
					showTalkText(getName(goodRumorNo) + "\n 是善良的.");
				} else {
					showTalkText(getName(goodRumorNo) + "って\n優しいよね");
				}

				if(Main.English){
					Main.chcc[2].showMessage(getName(goodRumorNo) + "'好话语到处流传" + "(#" + (no + 1) + "->" + "#" + (talkingNo + 1) + ")");
				} else {
					Main.chcc[2].showMessage(getName(goodRumorNo) + "の良い噂が流れた" + "(#" + (no + 1) + "->" + "#" + (talkingNo + 1) + ")");
				}

				// Half the rumor power is passed to setReputation for the listener and the rumor's
				// subject.
				setReputation(talkingNo, goodRumorNo, goodRumorPower * 0.5f);					//信憑性50%

				Main.chcc[talkingNo].goodRumorNo = goodRumorNo;
				Main.chcc[talkingNo].goodRumorPower += (int)(goodRumorPower * 0.5f);			//相手の噂
				goodRumorPower = (int)(goodRumorPower * 0.7f);									//拡散して70%
				if(goodRumorPower <= 10){
					goodRumorNo = -1;
					goodRumorPower = 0;
				}

				// Both speakers get a new random timer2 of 5 to 19.
				timer2 = UnityEngine.Random.Range(5, 20);
				Main.chcc[talkingNo].timer2 = UnityEngine.Random.Range(5, 20);
				
				// Only one rumor is told per call, so a pending bad rumor waits for a later turn.
				yield break;	//喋るのは1回だけ
			}
		}//goodRumor

		//悪い噂
		if(bothStudents && badRumorNo != talkingNo && badRumorPower > 0 && badRumorNo != -1){
			// This mirrors the good rumor, but the reputation change is negative at 40%. With
			// power 50, -20 goes to setReputation, the listener gains 25 power, and the speaker
			// keeps 35.
			if(Main.chcc[talkingNo].badRumorNo == -1 || badRumorNo == Main.chcc[talkingNo].badRumorNo){
				//自分の噂を相手に
				if(Main.English){
					showTalkText(getName(badRumorNo) + "\n 太可怕了.");
				} else {
					showTalkText(getName(badRumorNo) + "って\n酷いよね");
				}

				setReputation(talkingNo, badRumorNo, -badRumorPower * 0.4f);					//信憑性40%

				if(Main.English){
					Main.chcc[2].showMessage(getName(badRumorNo) + "的坏谣言四处传播" + "(#" + (no + 1) + "->" + "#" + (talkingNo + 1) + ")");
				} else {
					Main.chcc[2].showMessage(getName(badRumorNo) + "の悪い噂が流れた" + "(#" + (no + 1) + "->" + "#" + (talkingNo + 1) + ")");
				}

				Main.chcc[talkingNo].badRumorNo = badRumorNo;
				Main.chcc[talkingNo].badRumorPower += (int)(badRumorPower * 0.5f);				//相手の噂
				badRumorPower = (int)(badRumorPower * 0.7f);									//拡散して70%
				if(badRumorPower <= 10){
					badRumorNo = -1;
					badRumorPower = 0;
				}

				timer2 = UnityEngine.Random.Range(5, 20);
				Main.chcc[talkingNo].timer2 = UnityEngine.Random.Range(5, 20);
				
				yield break;	//喋るのは1回だけ
			}
		}//badRumor

		//通常の会話
		int rnd = UnityEngine.Random.Range(0, 10000);

		// rnd runs from 0 to 9999. A value above val is friendly, 1001 up to val is hostile, and
		// 1000 or less is ignored. Teachers talking to the player and type 3 force 10000, which is
		// always friendly because val is at most 9000. Types 46 and 48 talking to anyone outside
		// those types force 1001, which is always hostile because val is at least 2000.
		int val = 5000;
		if(isTeacher(type) && no2 == playerNo){		//先生がプレイヤー君と喋った時
			rnd = 10000;
 		}
		if(type == 46 && Main.chcc[no2].type != 46 && Main.chcc[no2].type != 48){
			rnd = 1001;
		}
		if(type == 48 && Main.chcc[no2].type != 46 && Main.chcc[no2].type != 48){
			rnd = 1001;
		}
		if(type == 3){
			rnd = 10000;
		}

		// Higher reputation lowers the friendly threshold. At reputation 50, val is 4000, giving
		// about 60% friendly, 30% hostile and 10% ignored.
		if(reputation[no2] > 80f){
			val = 2000;
		} else if(reputation[no2] > 30f){
			val = 4000;
		} else if(reputation[no2] > 10f){
			val = 4500;
		} else if(reputation[no2] < -80f){
			val = 9000;
		} else if(reputation[no2] < -30f){
			val = 7000;
		} else if(reputation[no2] < -10f){
			val = 6000;
		} else {
			val = 5000;
		}

		if(rnd > val){
			//好意
			if(sex == 0){
				if(Main.English){
					showTalkText(good2E[UnityEngine.Random.Range(0, good2E.Length)]);
				} else {
					showTalkText(good2[UnityEngine.Random.Range(0, good2.Length)]);
				}
			} else {
				if(Main.English){
					showTalkText(good2E[UnityEngine.Random.Range(0, good2E.Length)]);
				} else {
					showTalkText(b_good2[UnityEngine.Random.Range(0, b_good2.Length)]);
				}
			}

			//相手への評価
			float t2 = UnityEngine.Random.Range(5, 15);
			// A friendly line lowers the speaker's emotion by 3 and sends a positive 5–14
			// evaluation. A hostile line raises emotion by 20 and sends a negative one.
			emotion -= 3;
			Main.chcc[talkingNo].sendEval(no, no2, t2);
		} else if(rnd > 1000){
			//悪意
			if(sex == 0){
				if(Main.English){
					showTalkText(bad2E[UnityEngine.Random.Range(0, bad2E.Length)]);
				} else {
					showTalkText(bad2[UnityEngine.Random.Range(0, bad2.Length)]);
				}
			} else {
				if(Main.English){
					showTalkText(bad2E[UnityEngine.Random.Range(0, bad2E.Length)]);
				} else {
					showTalkText(b_bad2[UnityEngine.Random.Range(0, b_bad2.Length)]);
				}
			}

			//相手への評価
			float t2 = UnityEngine.Random.Range(5, 15);
			emotion += 20;
			Main.chcc[talkingNo].sendEval(no, no2, -t2);
		} else {
			//無視(会話中)

			talkTimer = 4f;
		}

		yield return new WaitForSeconds(3f / Main.speed4);
	}
	
	/// <summary>
	/// Nothing happens when no2 is 2. After 1 second, the character at no2 is skipped if it is not
	/// isNoRagDoll, or if it is dead, asleep, type 50 or above, or exited. Otherwise it waits,
	/// thanks character 2 and faces it for 3 seconds of frame time, which is not scaled by speed,
	/// then is released 3 seconds later.
	/// </summary>
	IEnumerator follow (int no2)
	{
		if(no2 == 2) yield break;
		
		yield return new WaitForSeconds(1f);

		if(!Main.chcc[no2].isNoRagDoll) yield break;
		if(Main.chcc[no2].isDead) yield break;
		if(Main.chcc[no2].sleep) yield break;
		if(Main.chcc[no2].type >= 50) yield break;
		if(Main.chcc[no2].isExit) yield break;

		Main.chcc[no2].wait = true;

		if(Main.English){
			Main.chcc[no2].showTalkText("谢谢你!");
		} else {
			Main.chcc[no2].showTalkText("ありがとう");
		}
		Main.chcc[no2].anim.SetTrigger("Greet2");
		float t = 3f;
		while(t > 0f){
			Main.chcc[no2].LookAtNow(2);
			t -= Time.deltaTime;
			yield return null;
		}

		yield return new WaitForSeconds(3f);

		Main.chcc[no2].wait = false;
	}

	//SNSのID交換
	public IEnumerator exchangeSNS (int no2)
	{
		// Both characters stay frozen until the end of the coroutine, and every branch reaches the
		// unfreeze. Mission 18 is marked complete whatever the answer.
		stopTaklingEachOther();
		freeze = true;
		Main.chcc[no2].freeze = true;
		Main.chcc[no2].showTalkText(string.Empty);
		Main.chcc[no2].LookAtNow(no);
		main.SetMissionComplete(18);
		LookAtNow(no2);

		if(Main.English){
			showTalkText("我可以\n获得你的社交网络账号吗?");
		} else {
			showTalkText("SNSのID交換しよう");
		}
		Main.chcc[no2].LookAtNow(no);

		// email[no2] == 1 marks an exchange that already happened. The success branch sets it, and
		// envSave then persists it.
		if(main.env1.email[no2] == 1){
			//交換済み
			yield return new WaitForSeconds(2f);
			Main.chcc[no2].LookAtNow(no);
			if(Main.English){
				Main.chcc[no2].showTalkText("我已经给你说过了呀\n你忘了?");
			} else {
				Main.chcc[no2].showTalkText("もう教えたよ\n忘れたの？");
			}
		} else if(reputation[no2] >= 20f
		&& (Main.chcc[no2].type >= 0 && Main.chcc[no2].type <= 5 || Main.chcc[no2].type == 46 || Main.chcc[no2].type == 48)
		&& UnityEngine.Random.Range(0, 10000) < Main.chcc[no2].reputation[no] * 200f){
			//交換成功
			yield return new WaitForSeconds(2f);
			// This branch needs reputation of at least 20 toward the target and a target of type
			// 0–5, 46 or 48. The success chance is reputation[no] × 200 out of 10000, so 25 gives
			// about 50% and 50 or more always succeeds.
			Main.chcc[no2].LookAtNow(no);
			main.env1.email[no2] = 1;
			if(Main.English){
				Main.chcc[no2].showTalkText("当然可以!");
			} else {
				Main.chcc[no2].showTalkText("いいよ");
			}
			Main.chcc[no2].anim.SetTrigger("Greet2");

			yield return new WaitForSeconds(2f);

			GetEmotionTogether(no2, 15);
			if(Main.English){
				showMessage(getName(no) + " 和\0\0 " + getName(no2) + " 交换他们的社交网络账户.");
			} else {
				showMessage(getName(no) + "と" + getName(no2) + "はSNSアカウント交換した");
			}
			main.envSave();
		} else {
			//断られる
			yield return new WaitForSeconds(4f);
			Main.chcc[no2].LookAtNow(no);
			if(Main.English){
				Main.chcc[no2].showTalkText("很抱歉");
			} else {
				Main.chcc[no2].showTalkText("うーん\nどうしようかな");
			}
			Main.chcc[no2].anim.SetTrigger("Greet");

			LookAtNow(no2);
			showTalkText(".....");
			anim.SetTrigger("Sad");
			// A refusal costs 30 emotion and holds both characters for 5 more seconds.
			emotion -= 30;
			pointText("-30情绪值\0\0\0\0", Color.blue);

			yield return new WaitForSeconds(5f);
		}

		freeze = false;
		Main.chcc[no2].freeze = false;
	}

	//神社へ行く
	public IEnumerator goShrine ()
	{
		// The first step waits one frame. The character then walks to waypoint 13, offset by up to
		// ±3 on x and -3 to 0 on z.
		yield return null;

		speed = UnityEngine.Random.Range(2.5f, 4f);
		if(Main.English){
			showTalkText("我要去\n神殿");
		} else {
			showTalkText("神社に行きます");
		}

		Vector3 offset = new Vector3(UnityEngine.Random.Range(-3f, 3f), 0f, UnityEngine.Random.Range(-3f, 0f));
		yield return move(main2.wayPoints[13].transform.position + offset, Quaternion.identity);

		personalSpace();
		showTalkText(string.Empty);
		transform.rotation = Quaternion.identity;
		anim.SetFloat("speed", 0f);
		anim.CrossFade("idle", 0f);

		yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 5f) / Main.speed4);

		//お参り
		anim.CrossFade("Pose7", 0f);

		yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 20f) / Main.speed4);

		anim.CrossFade("idle", 0f);
		// newGoalTanomu and state 0 hand the character back to normal goal selection.
		newGoalTanomu = true;
		state = 0;
	}

	//サッカー
	public IEnumerator goSoccer ()
	{
		// state 44 marks the activity, and the running loop below continues only while state still
		// holds that value. The first approach waits for isGoal alone. The loop then picks a spot
		// within radius 2 or 4 around the arrival point, about half the time each.
		speed = UnityEngine.Random.Range(2f, 2.2f);
		stackPoint = 0;

		if(taikuNo != 0){
			if(Main.English){
				showTalkText("我要去\n上足球课");
			} else {
				showTalkText("サッカーの授業へ行きます");
			}
		} else {
			if(Main.English){
				showTalkText("我要去\n足球俱乐部");
			} else {
				showTalkText("サッカー部へ行きます");
			}
		}

		state = 44;
		goal = null;
		goalPos = main2.wayPoints[10].transform.position;
		goalNo = -1;

		calcPath();
		isGoal = isGoal2 = false;
		anim.SetBool("SitDown", false);
		anim.SetBool("SitDown2", false);

		while(!isGoal){
			yield return null;
		}

		//グラウンドの中を走り回る
		Vector3 center = goalPos;
		int stateNow = state;
		while(state == stateNow){
			if(UnityEngine.Random.Range(0, 10000) <= 5000){
				goalPos = getEscapePos(center, 2f);
			} else {
				goalPos = getEscapePos(center, 4f);
			}

			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);

			while(!isGoal && !isGoal2){
				yield return null;
			}

			personalSpace();

			yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 10f) / Main.speed4);
		}
	}

	//音楽
	public IEnumerator goMusic ()
	{
		speed = UnityEngine.Random.Range(1.4f, 1.6f);
		stackPoint = 0;

		if(taikuNo != 0){
			if(Main.English){
				showTalkText("我要去\n上音乐课");
			} else {
				showTalkText("音楽の授業へ行きます");
			}
		} else {
			if(Main.English){
				showTalkText("我要参加\n音乐俱乐部");
			} else {
				showTalkText("音楽部へ行きます");
			}
		}

		// state 43 marks the activity. The do-while paths again whenever only isGoal2 ends the
		// wait, until isGoal is reached.
		state = 43;
		goal = null;
		goalPos = main2.wayPoints[11].transform.position;
		goalNo = -1;
		anim.SetBool("SitDown", false);
		anim.SetBool("SitDown2", false);
		isSitdown = false;
		isCrouch = false;

		do{
			calcPath();
			isGoal = isGoal2 = false;

			while(!isGoal && !isGoal2){
				yield return null;
			}
		}while(!isGoal);

		//楽器を持つ
		if(tempItem != null){
			// Any instrument left from earlier is destroyed before a new one is made, and tempItem
			// holds the current one.
			Destroy(tempItem);
		}

		if(UnityEngine.Random.Range(0, 10000) < 5000){
			GameObject item = Instantiate(main.gameItems[6], Vector3.zero, Quaternion.identity);
			// Instantiate appends "(Clone)" to the copy's name, so it is removed here and the name
			// matches the prefab's.
			item.name = item.name.Replace("(Clone)", string.Empty);
			itemEquipRightHand(item);
			tempItem = item;
		} else {
			GameObject item = Instantiate(main.gameItems[5], Vector3.zero, Quaternion.identity);
			item.name = item.name.Replace("(Clone)", string.Empty);
			itemEquipTorso(item);
			tempItem = item;
		}

		Vector3 center = goalPos;
		int stateNow = state;
		while(state == stateNow){
			goal = null;
			goalNo = -1;

			//たまに椅子に座る
			if(UnityEngine.Random.Range(0, 10000) <= 1000 && main2.libChairsOwn[25] == -1){
				// About 10% of the time, if no one owns chair 25, the character heads there
				// instead of wandering.
				goal = main2.libChairs[25];
			} else {
				goalPos = getEscapePos(center, 2f);
			}

			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);

			while(!isGoal && !isGoal2){
				yield return null;
			}

			if(goal == main2.libChairs[25]){
				// On arrival the chair is claimed by writing this character's number, and the
				// character snaps to the chair's pose and sits.
				main2.libChairsOwn[25] = no;
				transform.position = main2.libChairs[25].transform.position;
				transform.rotation = main2.libChairs[25].transform.rotation;
				anim.SetBool("SitDown", true);

				yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 10f) / Main.speed4);
			} else {
				personalSpace();

				yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 10f) / Main.speed4);
			}
		}
	}
}
}
