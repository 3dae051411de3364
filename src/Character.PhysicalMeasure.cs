/*
 * Coroutines that script one character's behaviour: a gym body measurement, heart-injection
 * effects aimed at another character, a brush-cleaning wander, a pleading wander and a scare
 * reaction. In the measurement, students queue through the shared static slots Main.mesure1 and
 * Main.mesure2 while the nurse-type character waits at her post and turns toward whoever holds a
 * slot. Each slot holds -2 until the nurse arrives, -1 when free, or the number of the student
 * using it. Walking always follows one pattern: set goal or goalPos, call calcPath, clear isGoal
 * and isGoal2, then yield each frame until a flag is set. When only isGoal2 is set, the walk has
 * failed. Most waits use the form x / Main.speed4 + y, so they shrink as Main.speed4 grows.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.AI;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// Characters with sex 1 or a type above police leave at once with state 0 and
		/// newGoalTanomu set. Type 0 runs the student sequence and the nurse-limited type runs the
		/// post loop. Any other type ends without doing anything.
		/// </summary>
		private IEnumerator schoolGymMeasure()
		{
			#region schoolGym
			if (sex == 1 || type > (int)TYPE.police)
			{
				newGoalTanomu = true; state = 0;
				yield break;
			}
			if (type == 0)
			{
				speed = UnityEngine.Random.Range(1, 2.5f);
				if (Main.English){ showTalkText("物理测试\n我要去我的储物柜");  }
				else			 { showTalkText("身体測定だから\nロッカーに行きます");   }
				// The locker is chosen by character number plus one, so character 3 uses locker4.
				GameObject locker1 = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
				while (true){
					// The target spot is half a unit in front of the locker along its forward
					// axis. A failed walk waits and retries with no limit.
					goal = null; goalNo = (int)GOALTYPE.none; goalPos = locker1.transform.position + locker1.transform.forward * 0.5f;
					calcPath(); isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) yield return null;
						if (!isGoal){ yield return new WaitForSeconds(5f / Main.speed4 + 1f); continue; }
					break;
				}
				LookAtNow(locker1);
				GameObject loker1Door = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
				// The door is opened by this rotation and offset, and closed again by identity
				// rotation and zero position.
				loker1Door.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
				loker1Door.transform.localPosition = new Vector3(0.015f, 0, 0.523f);
				yield return new WaitForSeconds(5f / Main.speed4 + 1f);

				// The costume changes twice, to index 4 and then 5, each followed by a pause.
				cosNo = 4;
				main.costumeEyeChange(no, cosNo, eyeColor, 0);
				if (Main.English) showTalkText("我换了浴巾");
				else			  showTalkText("バスタオルにチェンジ");
				yield return new WaitForSeconds(5f / Main.speed4 + 1f);

				cosNo = 5;
				main.costumeEyeChange(no, cosNo, eyeColor, 0);
				if (Main.English) showTalkText("我换上了运动服");
				else			  showTalkText("体操着にチェンジ");
				loker1Door.transform.localRotation = Quaternion.identity;
				loker1Door.transform.localPosition = Vector3.zero;
				while (true){
					goal = null; goalPos = nurse4.transform.position;
					calcPath(); isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) yield return null;
					if (!isGoal){ yield return new WaitForSeconds(5f / Main.speed4 + 1f); continue; }
					break;
				}
				showTalkText("");
				// Snapping to goalPos removes whatever gap the path follower left before
				// personalSpace runs.
				transform.position = goalPos;
				personalSpace();
				LookAtNow(nurse2.transform.position);

				while (true)
				{
					// Each pass sends the nurse back into the measuring state unless her state is
					// already 31, so a nurse who has been pulled away returns.
					if (Main.nurseNo >= 0 && Main.chcc[Main.nurseNo].state != 31)
					{
						Main.chcc[Main.nurseNo].newGoal0((int)STATE.SchoolGym_mesure, null);
					}
					// mesure1 works as a lock. While it is -2 (nurse still walking) or another
					// student's number, this student polls every 0.1 s.
					if (Main.mesure1 != -1)
					{
						yield return new WaitForSeconds(0.1f);
						continue;
					}
					// The slot is claimed before walking. It is released again if the walk fails,
					// so others are not blocked.
					Main.mesure1 = no;
					goal = null; goalPos = nurse2.transform.position;
					speed = 0.6f;
					calcPath(); isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) yield return null;
					if (!isGoal){ Main.mesure1 = -1; yield return new WaitForSeconds(5f / Main.speed4 + 1f); continue; }
					if (Main.English) showTalkText("我的身高\n增加了吗?");
					else			  showTalkText("背伸びたかな？");
					// Clears the speech of every student who has arrived, and of the nurse, so the
					// measurement lines stand alone.
					for (int c = 0; c < Main.ch.Count; c++)
					{
						if (!Main.ch[c]) continue;
						if (Main.chcc[c].isGoal && Main.chcc[c].type == (int)TYPE.student) Main.chcc[c].showTalkText("");
					}
					Main.chcc[Main.nurseNo].showTalkText("");
					transform.rotation = nurse2.transform.rotation;
					transform.position = nurse2.transform.position;
					yield return new WaitForSeconds(5f / Main.speed4 + 1f);

					// Height scales 158 linearly: height 1 shows 158.0 cm, and height 1.05 shows
					// 165.9 cm.
					float bodyHeight = (158 + (height - 1) * 158);
					if (Main.English) Main.chcc[Main.nurseNo].showTalkText("你的身高是\n" + bodyHeight.ToString("0.0") + "cm");
					else			  Main.chcc[Main.nurseNo].showTalkText("身長" + bodyHeight.ToString("0.0") + "cm");
					yield return new WaitForSeconds(2f/Main.speed4 + 1f);

					while (Main.mesure2 != -1) yield return null;
					Main.mesure2 = no;
					goal = null; goalPos = nurse3.transform.position;
					speed = 0.6f;
					calcPath(); isGoal = isGoal2 = false;
					while (!isGoal) yield return null;
					showTalkText("・・・");
					transform.rotation = nurse3.transform.rotation;
					transform.position = nurse3.transform.position;
					yield return new WaitForSeconds(5f / Main.speed4 + 1f);

					// Weight scales 53 the same way. Height 1 gives 53.0 kg and no reaction, while
					// height 1.02 gives 54.06 kg and passes the 54 threshold.
					float weight = 53 + (height - 1) * 53;
					if (Main.English) Main.chcc[Main.nurseNo].showTalkText("你的体重是\n" + weight.ToString("0.0") + "kg");
					else 			  Main.chcc[Main.nurseNo].showTalkText("体重" + weight.ToString("0.0") + "kg");
					if (weight >= 54){
						if (Main.English) showTalkText("我要\n出去了."); 
						else 			  showTalkText("やばい");
						anim.SetTrigger("Sad");
						for (int c = 0; c < Main.ch.Count; c++){
							// Each arrived student reacts with a 50% chance: Range(0, 10000) <
							// 5000.
							if (Main.ch[c] && Main.chcc[c].isGoal && Main.chcc[c].type == (int)TYPE.student && UnityEngine.Random.Range(0, 10000) < 5000){
								if (Main.English) Main.chcc[c].showTalkText("你正在\n休息.");
								else 			  Main.chcc[c].showTalkText("やばい");
							}
						}
					}
					yield return new WaitForSeconds(2f / Main.speed4 + 1f);

					if (Main.English) Main.chcc[Main.nurseNo].showTalkText("下次!");
					else			  Main.chcc[Main.nurseNo].showTalkText("次");
					// Both slots are freed before the walk back, so the next student can start
					// measuring meanwhile.
					Main.mesure1 = -1;
					Main.mesure2 = -1;
					showTalkText("");
					goal = null; locker1 = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
					goalPos = locker1.transform.position + locker1.transform.forward * 0.5f;
					// The sit flags are cleared so the walk back is not blocked by a sitting pose.
					calcPath(); anim.SetBool("SitDown", false); anim.SetBool("SitDown2", false);
					isGoal = isGoal2 = false; speed = 2;
					while (!isGoal) yield return null;
					LookAtNow(locker1);
					loker1Door = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
					loker1Door.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
					loker1Door.transform.localPosition = new Vector3(0.015f, 0, 0.523f);
					yield return new WaitForSeconds(5f / Main.speed4 + 1f);
					cosNo = 4;
					main.costumeEyeChange(no, cosNo, eyeColor, 0);
					if (Main.English) showTalkText("我换了浴巾");
					else			  showTalkText("バスタオルにチェンジ");
					yield return new WaitForSeconds(5f / Main.speed4 + 1f);
					// setSchoolUniform is used here instead of a costume index.
					setSchoolUniform();
					if (Main.English) showTalkText("我换了制服");
					else			  showTalkText("制服にチェンジ");
					loker1Door.transform.localPosition = new Vector3(0, 0, 0);
					loker1Door.transform.localRotation = Quaternion.identity;
					// Hands control back to goal selection.
					state = 0; newGoalTanomu = true;
					yield break;
				}
			}
			#endregion
			#region Nurse in hall
			if (type == (int)TYPE.Nurse_schoolGym_limited)
			{
				// Setting both slots to -2 keeps waiting students polling until the nurse is at
				// her post.
				Main.mesure1 = -2; Main.mesure2 = -2; goal = null;
				goalPos = nurse.transform.position;
				calcPath(); isGoal = isGoal2 = false; speed = 2.5f;
				while (!isGoal) yield return null;
				if (Main.English) showTalkText("开始身体\n测量!");
				else			  showTalkText("身体測定\nはじめるわよ");
				transform.position = goalPos;
				LookAtNow(2);
				// Both slots are opened once she has arrived and turned.
				Main.mesure1 = -1; Main.mesure2 = -1;
				#region loop
				// This loop never exits, so the nurse stays here until the coroutine is stopped
				// from outside. The mesure1 holder takes precedence over the mesure2 holder.
				while (true)
				{
					if (Main.mesure1 >= 0)
					{
						LookAtNow(Main.mesure1);
					}else if (Main.mesure2 >= 0)
					{
						LookAtNow(Main.mesure2);
					}
					yield return new WaitForSeconds(0.1f);
				}
				#endregion
			}
			#endregion

			yield break;
		}

		/// <summary>
		/// Runs two rounds of 40 frames, moving the heart effect toward the target's head. It stops
		/// early once the target's cafeState becomes 0, and the evaluation is sent only if that
		/// value is still nonzero. This character is frozen throughout.
		/// </summary>
		private IEnumerator MainEvent(int no2)
		{
			showTalkText("");
			if (Main.chcc[no2].cafeState == 0) yield break;
			freeze = true;
			Vector3 initHeartPos = heart.transform.position;
			heart.Play();
			anim.SetTrigger("HeartInjection");
			for (int c = 0; c < 2; c++){
				if (Main.English){		 showTalkText("啊\n 啊\n 注射了!"); }
				else 				   { showTalkText("萌え、\n萌え、\nきゅ～ん！"); }
				yield return null;
				// Each round restarts the heart from its original spot.
				heart.transform.position = initHeartPos;
				for (int a = 0; a < 40; a++){
					// Lerp by Time.deltaTime closes that fraction of the remaining gap each frame.
					// At 60 fps, 40 frames cover about 49% of the distance: 1 - (59/60)^40.
					heart.transform.position = Vector3.Lerp(heart.transform.position, Main.chcc[no2].playerHead.transform.position, Time.deltaTime);
					yield return null;
					LookAtNow(no2);
					if (Main.chcc[no2].cafeState == 0) break;
				}
				if (Main.chcc[no2].cafeState == 0) break;
			}
			// The heart's position is restored so the next effect starts from the same place.
			showTalkText(""); heart.Stop();
			heart.transform.position = initHeartPos;
			if (Main.chcc[no2].cafeState != 0){
				Main.chcc[no2].sendEval0(no, 5);
			}
			freeze = false;
		}

		/// <summary>
		/// Same effect, but four rounds of 100 frames with no early exit, then RestoreZombie on the
		/// target. After a delay it clears the target's freeze flag, which this coroutine does not
		/// set itself.
		/// </summary>
		private IEnumerator MainEvent0(int no2)
		{
			showTalkText("");
			freeze = true;
			Vector3 initHeartPos = heart.transform.position;
			heart.Play();
			anim.SetTrigger("HeartInjection");
			for (int c = 0; c < 4; c++){
				if (Main.English){		 showTalkText("啊\n 啊\n 注射了!"); }
				else 				   { showTalkText("萌え、\n萌え、\nきゅ～ん！"); }
				yield return null;
				heart.transform.position = initHeartPos;
				for (int a = 0; a < 100; a++){
					heart.transform.position = Vector3.Lerp(heart.transform.position, Main.chcc[no2].playerHead.transform.position, Time.deltaTime);
					yield return null;
					LookAtNow(no2);
				}
			}
			showTalkText(""); heart.Stop();
			heart.transform.position = initHeartPos;
			freeze = false;
			RestoreZombie(no2);
			yield return new WaitForSeconds(1f + 3f / Main.speed4);
			Main.chcc[no2].freeze = false;
		}

		/// <summary>
		/// Same four-round effect, then it refills the target's hp to hpMax, shows a text popup and
		/// clears the target's freeze after a delay.
		/// </summary>
		private IEnumerator MainEvent1(int no2)
		{
			showTalkText("");
			freeze = true;
			Vector3 initHeartPos = heart.transform.position;
			heart.Play();
			anim.SetTrigger("HeartInjection");
			for (int c = 0; c < 4; c++){
				if (Main.English){		 showTalkText("啊\n 啊\n 注射了!"); }
				else 				   { showTalkText("萌え、\n萌え、\nきゅ～ん！"); }
				yield return null;
				heart.transform.position = initHeartPos;
				for (int a = 0; a < 100; a++){
					heart.transform.position = Vector3.Lerp(heart.transform.position, Main.chcc[no2].playerHead.transform.position, Time.deltaTime);
					yield return null;
					LookAtNow(no2);
				}
			}
			showTalkText(""); heart.Stop();
			heart.transform.position = initHeartPos;
			freeze = false;

			Main.chcc[no2].hp = Main.chcc[no2].hpMax;
			Main.chcc[no2].pointText("hp recovery", new Color(1, 1, 1.0f));
			yield return new WaitForSeconds(1f + 3f / Main.speed4);
			Main.chcc[no2].freeze = false;
		}

		/// <summary>
		/// Non-students leave at once. A student walks to the spot getMyDesk returns, retrying on
		/// failure. It then takes a brush and wanders around that spot forever, playing the Sanity
		/// animation between moves.
		/// </summary>
		private IEnumerator ToisureKiss()
		{
			if (type != (int)TYPE.student){
				state = 0; newGoalTanomu = true;
				yield break;
			}
			if (Main.English) showTalkText("让我们打扫一下");
			else			  showTalkText("掃除しよ");
			isSitdown = false;
			anim.SetBool("SitDown", false);
			while (true){
				goal = getMyDesk(no); goalNo = (int)GOALTYPE.none;
				calcPath(); isGoal = isGoal2 = false;
				while (!isGoal && !isGoal2) yield return null;
				if (!isGoal){ yield return new WaitForSeconds(1f + 3f/Main.speed4);  continue; }
				break;
			}
			Vector3 toilet1 = getMyDesk(no).transform.position;
			// Any earlier temporary item is destroyed, so at most one is held.
			if (tempItem != null) Destroy(tempItem);
			GameObject item = Instantiate((GameObject)Resources.Load("deckbrush"));
			// Removing "(Clone)" makes the instance name match the prefab name.
			item.name = item.name.Replace("(Clone)", "");
			itemEquipRightHand(item); tempItem = item;

			while (true){
				goal = null; goalNo = (int)GOALTYPE.none; goalPos = getEscapePos(toilet1, 2);
				speed = UnityEngine.Random.Range(0.3f, 1f);
				while (true){
					calcPath(); isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2) yield return null;
					// A failed walk still plays Sanity for 3–5 s, scaled, before retrying the same
					// target.
					if (!isGoal){ 
						anim.SetBool("Sanity", true);
						yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 5f) / Main.speed4);
						anim.SetBool("Sanity", false);
						continue;
					}
					break;
				}
				anim.SetBool("Sanity", true);
				yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 15f) / Main.speed4);
				anim.SetBool("Sanity", false);
				continue;
			}
		}

		/// <summary>
		/// Wanders between escape positions for as long as this is not the player's character, or
		/// whenever Main.Auto is on. A failed walk is not retried; the next pass just picks a new
		/// spot.
		/// </summary>
		private IEnumerator LecheMove()
		{
			if (Main.English) showTalkText("帮帮我");
			else			  showTalkText("助けて");
			while (no != playerNo || Main.Auto)
			{
				isSitdown = false;
				anim.SetBool("Bath", false);
				speed = UnityEngine.Random.Range(0.4f, 1.3f);
				goal = null; goalNo = (int)GOALTYPE.none;
				goalPos = getEscapePos(2);
				calcPath(); isGoal = isGoal2 = false;
				while (!isGoal && !isGoal2) yield return null;

				// r falls in 0–9999, so each of the three lines has a 10% chance and silence has
				// 70%.
				int r = UnityEngine.Random.Range(0, 10000);
				if (Main.English){
					if (r < 1000) showTalkText("帮帮我");
					else if (r < 2000) showTalkText("我想回家");
					else if (r < 3000) showTalkText("我很害怕!");
					else showTalkText("");
				}else{
					if (r < 1000) showTalkText("助けて");
					else if (r < 2000) showTalkText("家に帰りたい");
					else if (r < 3000) showTalkText("怖い!");
					else showTalkText("");
				}

				// There is a 20% chance to sit with the Bath pose for 10–20 s. Otherwise the wait
				// is 1–20 s, both divided by speed4.
				if (UnityEngine.Random.Range(0, 10000) < 2000){
					isSitdown = true;
					anim.SetBool("Bath", true);
					yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 20f) / Main.speed4);
				}
				else
				{
					yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 20f) / Main.speed4);
				}
			}
			showTalkText("");
		}

		/// <summary>
		/// The voice line depends on sex only in the non-English branch.
		/// </summary>
		private IEnumerator daigoOhNo()
		{
			if (Main.English) showTalkText("我出事了.");
			else if (sex == 0) showTalkText("いやーん");
			else			  showTalkText("うわー");
			isSitdown = true;
			anim.SetBool("APPREHENDED", true);
			wait = true;
			// This 2 s hold is not scaled by speed4, unlike the later wait.
			yield return new WaitForSeconds(2f);

			StartCoroutine(EmotionMarkMoving("Namida", -1));
			// Spawns the urine prefab at the hip bone and resets the urine counter to 0.
			Instantiate((GameObject)Resources.Load("Urine"), playerHipmaster.transform.position, Quaternion.identity);
			urine = 0;
			wow(false);
			yield return new WaitForSeconds(3f + 25f/Main.speed4);

			wait = false;
			anim.SetBool("APPREHENDED", false);
			isSitdown = false;
			if (Main.English) showTalkText("太可怕了");
			else			  showTalkText("最悪");
			// Ends with a fixed emotion loss of 50 and a popup showing it.
			emotion -= 50; pointText("-50emotion", Color.blue);
		}

	}
}
