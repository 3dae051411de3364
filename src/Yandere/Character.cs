/*
 * Runs three character routines as Unity coroutines: going to class, taking an item left in the
 * character's desk, and going home. Each walk sets a goal, calls calcPath, clears isGoal and
 * isGoal2, then yields every frame until one flag is true; isGoal2 means a pause and a retry, and
 * isGoal ends the walk. Delays divide by Main.speed4, so a larger value shortens them. Class start
 * is shared through Main.startStudy[getMyClassNo(no) - 1]: a type 1 character reaching the goal
 * named "Teacher" sets it, and seated type 0 characters wait on it. stateClassTime runs
 * stateGetItemFromDesk inline after a type 0 character takes a free chair.
 */
using UnityEngine;
using System.Collections;

namespace Yandere
{
	public partial class Character : MonoBehaviour {

		/// <summary>
		/// Branches on type: 4 returns at once, 3 and 5 wander through free-time goals, 1 may start
		/// teaching, and 0 takes a chair. Paths that fall through end after a short wait with the
		/// talk text cleared.
		/// </summary>
		IEnumerator stateClassTime()
		{
			stackPoint = 0;
			if (type == 4)
			{
				state = 0;
				newGoalTanomu = true;
				yield break;
			}
			if (type == 3 || type == 5)
			{
				// This loop has no exit, so for these types the coroutine ends only if stopped
				// from outside.
				while (true)
				{
					getFreeTimeGoal();
					calcPath();
					anim.SetBool("SitDown", false);
					anim.SetBool("SitDown2", false);
					// Both flags are cleared before waiting, because a flag left over from the
					// last walk would end the wait at once.
					isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2)
						yield return null;
					if (isGoal2)
					{
						// With speed4 = 1, a failed walk pauses 3 + 1 = 4 seconds before a new
						// free-time goal is picked.
						yield return new WaitForSeconds(3f / Main.speed4 + 1f);
						continue;
					}
					if (goal != null && goal.name.IndexOf("Chair") >= 0)
					{
						// Copying the chair's transform puts the character exactly on the seat
						// before the sit animation. With speed4 = 1 the character stays 7 s here,
						// then 7 s more below.
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool("SitDown", true);
						isSitdown = true;
						yield return new WaitForSeconds(2f + 5f / Main.speed4);
					}
					yield return new WaitForSeconds(2f + 5f / Main.speed4);
				}
			}

			if (type <= 1 || type == 5)
			{
				if (Main.English)
					showTalkText("My class starts soon.");
				else
					showTalkText("授業が始まる");
			}
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			// Retries the path to the current goal until isGoal; each isGoal2 costs 3/speed4 + 1
			// seconds.
			while (true)
			{
				calcPath();
				isGoal = isGoal2 = false;
				while (!isGoal && !isGoal2)
					yield return null;
				if (isGoal)
					break;
				yield return new WaitForSeconds(3f / Main.speed4 + 1f);
			}

			showTalkText(string.Empty);
			if (goal != null)
				transform.rotation = goal.transform.rotation;

			// Only a type 1 character reaching "Teacher" while its class has not started begins
			// the lesson. Setting the flag below blocks a second start and releases the students
			// waiting on it.
			if (type == 1 && goal != null && isGoal && goal.name == "Teacher" && !Main.startStudy[getMyClassNo(no) - 1])
			{
				if (Main.English)
					showTalkText("Let's start\n the class");
				else
					showTalkText("授業を始めます");
				if (ob2 != null)
					ob2.SetActive(true);
				Main.startStudy[getMyClassNo(no) - 1] = true;
				if (getMyClassNo(no) == 1)
				{
					// In class 1, character 2 answers only when within 2 units of its own desk.
					float dist = Vector3.Distance(Main.ch[2].transform.position, getMyDesk(2).transform.position);
					if (dist <= 2f)
					{
						Main.chcc[2].anim.SetTrigger("Greet");
						if (Main.English)
							Main.chcc[2].showTalkText("Yes,please.");
						else
							Main.chcc[2].showTalkText("お願いします");
					}
				}
				yield return new WaitForSeconds(2f + 3f / Main.speed4);
				// Each cycle turns 180 degrees, steps 0.4 units to the board and talks, then steps
				// back and turns again, restoring position and facing. Integer Random.Range(7, 15)
				// gives 7 to 14, so with speed4 = 1 each half waits 9 to 16 s.
				while (true)
				{
					transform.Rotate(Vector3.up * 180f);
					transform.position += transform.forward * 0.4f;
					anim.SetBool("BlackBoard", true);
					if (Random.Range(0, 10000) < 5000)
					{
						showTalkText("....");
					}
					else
					{
						// The same index d reads teach or teachJ, so teachJ needs at least
						// teach.Length entries.
						int d = Random.Range(0, teach.Length);
						if (Main.English)
							showTalkText(teach[d]);
						else
							showTalkText(teachJ[d]);
					}
					yield return new WaitForSeconds(2f + Random.Range(7, 15) / Main.speed4);
					anim.SetBool("BlackBoard", false);
					transform.position -= transform.forward * 0.4f;
					transform.Rotate(Vector3.up * 180f);
					if (Main.English)
						showTalkText("Do you understand?");
					else
						showTalkText("わかりましたか？");
					yield return new WaitForSeconds(2f + Random.Range(7, 15) / Main.speed4);
				}
			}

			if (type == 0 && goal != null && isGoal && goal.name.IndexOf("Chair") >= 0)
			{
				// Each bag name has its own offset and rotation on myDesk. Nulling holdItem2 and
				// setting isItemHave2 to -1 marks the second hand as empty.
				if (type == 0 && holdItem2 != null && holdItem2.name == "bag")
				{
					holdItem2.transform.SetParent(myDesk.transform);
					holdItem2.transform.localPosition = new Vector3(0.39f, 0.055f, 0.0018f);
					holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
					holdItem2 = null;
					isItemHave2 = -1;
				}
				if (type == 0 && holdItem2 != null && holdItem2.name == "bag2")
				{
					holdItem2.transform.SetParent(myDesk.transform);
					holdItem2.transform.localPosition = new Vector3(0.3168f, 0.2237f, 0.004f);
					holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
					holdItem2 = null;
					isItemHave2 = -1;
				}
				if (type == 0 && holdItem2 != null && holdItem2.name == "bag3")
				{
					holdItem2.transform.SetParent(myDesk.transform);
					holdItem2.transform.localPosition = new Vector3(0.368f, 0.379f, 0.004f);
					holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
					holdItem2 = null;
					isItemHave2 = -1;
				}
				// The chair component is read from the goal's root object; a reserveNo of -1 means
				// the seat is free.
				lastSittingChair = goal.transform.root.GetComponent<chair>();
				if (lastSittingChair != null)
				{
					if (lastSittingChair.reserveNo == -1)
					{
						lastSittingChair.reserveNo = no;
						// Picks SitDown 70% of the time and SitDown2 otherwise.
						if (Random.Range(0, 10000) < 7000)
							anim.SetBool("SitDown", true);
						else
							anim.SetBool("SitDown2", true);
						isSitdown = true;
						transform.position = goal.transform.root.position + Vector3.up * 0.05f;
						transform.rotation = goal.transform.root.rotation;
						NormalFace();
						yield return stateGetItemFromDesk();
					}
					else
					{
						// When another character holds the reservation, this one does not sit,
						// complains and looks at the holder.
						personalSpace();
						if (Main.English)
							showTalkText("EXCUSE ME!!");
						else if (lover == playerNo)
							showTalkText("やあ");
						else if (sex == 0)
							showTalkText("どいてよ");
						else
							showTalkText("どけよ");
						LookAtNow(lastSittingChair.reserveNo);
					}
				}

				// Once the class starts, the character stands, greets the nearest teacher and sits
				// again.
				if (!Main.startStudy[getMyClassNo(no) - 1])
				{
					while (!Main.startStudy[getMyClassNo(no) - 1])
						yield return null;
					transform.rotation = goal.transform.rotation;
					int teacher = GetNearestTeacher();
					if (teacher != -1)
					{
						LookAtTarget(teacher);
						// The reservation is released while standing, so the check after the
						// greeting decides whether the seat can be retaken at once or must be
						// waited for.
						if (lastSittingChair != null && lastSittingChair.reserveNo == no)
							lastSittingChair.reserveNo = -1;
						anim.SetBool("SitDown", false);
						anim.SetBool("SitDown2", false);
						while (isAnime("SitDown"))
							yield return null;
						LookAtNow(teacher);
						anim.SetTrigger("Greet");
						if (Main.English)
							showTalkText("Yes,please.");
						else
							showTalkText("お願いします");
						if (ob1 != null)
							ob1.SetActive(true);
						while (isAnime("Greet"))
							yield return null;
						if (lastSittingChair != null && lastSittingChair.reserveNo == -1)
						{
							if (Random.Range(0, 10000) < 6000)
								anim.SetBool("SitDown", true);
							else
								anim.SetBool("SitDown2", true);
							isSitdown = true;
							transform.rotation = goal.transform.root.rotation;
							transform.position = goal.transform.root.position;
							lastSittingChair.reserveNo = no;
						}
						else
						{
							// If someone else took the chair during the greeting, waits until
							// reserveNo is -1 again, then sits and reclaims it.
							while (lastSittingChair != null && lastSittingChair.reserveNo != -1)
								yield return null;
							if (Random.Range(0, 10000) < 6000)
								anim.SetBool("SitDown", true);
							else
								anim.SetBool("SitDown2", true);
							isSitdown = true;
							transform.rotation = goal.transform.root.rotation;
							transform.position = goal.transform.root.position;
							lastSittingChair.reserveNo = no;
						}
					}
				}
			}

			yield return new WaitForSeconds(3f / Main.speed4);
			showTalkText(string.Empty);
		}

		/// <summary>
		/// Goes on only when myDesk has a desk component holding an item. Moves that item to the
		/// right hand, empties the desk slot, stands, thanks playerNo with an evaluation, then sits
		/// again.
		/// </summary>
		IEnumerator stateGetItemFromDesk()
		{
			if (myDesk == null)
				yield break;
			desk myDeskComponent = myDesk.GetComponent<desk>();
			if (myDeskComponent == null || myDeskComponent.item == null)
				yield break;

			yield return new WaitForSeconds(1f);
			if (Main.English)
				showTalkText("Is there something\nin my desk?");
			else
				showTalkText("机になにか入ってる？");
			yield return new WaitForSeconds(2f);

			// Any item already in hand is dropped first, making room for the desk item.
			if (holdItem != null)
				ItemDrop();
			holdItem = myDeskComponent.item;
			itemEquipRightHand(holdItem);
			myDeskComponent.item = null;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);
			while (isAnime("SitDown"))
				yield return null;

			anim.SetTrigger("Greet2");
			LookAtNow(playerNo);
			if (holdItem.name == "choco")
			{
				if (Main.English)
					showTalkText(getLname(playerNo) + "\nchoco!\nThanks!");
				else
					showTalkText(getLname(playerNo) + "\nチョコ\nありがとう！");
				// Integer Random.Range(20, 50) gives 20 to 49, so chocolate sends 40 to 98 and
				// other items send 20 to 49.
				float eval = Random.Range(20, 50) * 2;
				sendEval0(playerNo, eval);
				wow(true);
			}
			else
			{
				if (Main.English)
					showTalkText(getLname(playerNo) + "\nThanks!");
				else
					showTalkText(getLname(playerNo) + "\nありがとう！");
				float eval = Random.Range(20, 50);
				sendEval0(playerNo, eval);
				if (holdItem.name == "TimeBomb" || holdItem.name == "BigTimeBomb")
					holdItem.GetComponent<TimeBomb>().trigger = true;
			}
			LookAtNow(playerNo);
			yield return new WaitForSeconds(5f);

			anim.SetBool("SitDown", true);
			isSitdown = true;
			// Reseating uses goal's root, so goal must still be the chair chosen in
			// stateClassTime.
			transform.position = goal.transform.root.position + Vector3.up * 0.05f;
			transform.rotation = goal.transform.root.rotation;
		}

		IEnumerator stateGoHome()
		{
			// Type 40 and above skip going home and ask for a new goal instead.
			if (type >= 40)
			{
				newGoalTanomu = true;
				state = 0;
				yield break;
			}
			stackPoint = 0;
			urine = 0f;
			emotion += 10f;
			int nearest = GetNearest();
			if (nearest != -1)
			{
				LookAtNow(nearest);
				if (Main.English)
					showTalkText("再见\0\0\0\0\0\0");
				else
					showTalkText("さようなら");
				anim.SetTrigger("Greet2");
				while (isAnime("Greet2"))
					yield return null;
				yield return new WaitForSeconds(Random.Range(2f, 4f) / Main.speed4);
			}

			state = 13;
			// Home depends on no: 0 to 3 use fixed points or home, and 4 to 7 look up a room by
			// name, trying M, then L, then R. Entries 8 to 27 present in main.myHome give a
			// position, and any other case picks one of two spawn waypoints at even odds.
			if (no == 0)
			{
				goal = main.points[9];
			}
			else if (no == 1)
			{
				goal = main.points[11];
			}
			else if (no == 2)
			{
				goal = home;
			}
			else if (no == 3)
			{
				goal = main.points[16];
			}
			else if (no <= 7)
			{
				GameObject room = GameObject.Find("/OneRooms/OneRoomM" + no.ToString());
				if (room == null)
					room = GameObject.Find("/OneRooms/OneRoomL" + no.ToString());
				if (room == null)
					room = GameObject.Find("/OneRooms/OneRoomR" + no.ToString());
				OneRoom oneRoom = room.GetComponent<OneRoom>();
				goal = oneRoom.home;
			}
			else if (no >= 8 && no <= 27 && main.myHome[no - 8] != null)
			{
				// goal stays null and goalPos is the home transform's position plus one unit
				// forward and minus four units right, with y set to 0.
				goal = null;
				goalPos = main.myHome[no - 8].position + main.myHome[no - 8].forward - main.myHome[no - 8].right * 4f;
				goalPos.y = 0f;
			}
			else if (Random.Range(0, 10000) < 5000)
			{
				goal = GameObject.Find("/WayPoint/Spawn");
			}
			else
			{
				goal = GameObject.Find("/WayPoint/Spawn2");
			}

			while (true)
			{
				goalNo = -1;
				calcPath();
				anim.SetBool("SitDown", false);
				anim.SetBool("SitDown2", false);
				// Walking waits until the sit animation is over.
				while (isAnime("SitDown"))
					yield return null;
				isGoal = isGoal2 = false;
				while (!isGoal && !isGoal2)
				{
					// Distance is measured to goalPos, so the message shows within 10 units of it.
					float dist = Vector3.Distance(transform.position, goalPos);
					if (dist < 10f)
					{
						if (Main.English)
							showTalkText("my home soon");
						else
							showTalkText("もうすぐ家だ");
					}
					yield return null;
				}
				if (isGoal)
					break;
				yield return new WaitForSeconds(Random.Range(2f, 4f) / Main.speed4);
			}

			if (Main.English)
				showTalkText("I'm home.");
			else
				showTalkText("ただいま");
			if (type == 0 && holdItem2 != null && holdItem2.name == "bag")
			{
				// Bags are unparented and made non-kinematic, so they fall under physics where the
				// character stops.
				holdItem2.transform.parent = null;
				holdItem2.GetComponent<Rigidbody>().isKinematic = false;
				holdItem2 = null;
				isItemHave2 = -1;
			}
			if (type == 0 && holdItem2 != null && holdItem2.name == "bag2")
			{
				holdItem2.transform.parent = null;
				holdItem2.GetComponent<Rigidbody>().isKinematic = false;
				holdItem2 = null;
				isItemHave2 = -1;
			}
			if (type == 0 && holdItem2 != null && holdItem2.name == "bag3")
			{
				holdItem2.transform.parent = null;
				holdItem2.GetComponent<Rigidbody>().isKinematic = false;
				holdItem2 = null;
				isItemHave2 = -1;
			}
			if (sex == 0)
			{
				// For sex 0 the costume is changed through main.costumeEyeChange, then the
				// character waits 10/speed4 seconds.
				main.costumeEyeChange(no, 6, eyeColor, 0);
				if (Main.English)
					showTalkText("I change to the pajamas");
				else
					showTalkText("パジャマにチェンジ");
				yield return new WaitForSeconds(10f / Main.speed4);
			}

			// Characters numbered 8 and up are marked isExit and hidden, renderers and balloon
			// included; lower numbers get a new state and request a new goal.
			if (no >= 8)
			{
				isExit = true;
				if (skinRender != null)
				{
					skinRender.enabled = false;
					if (myHair != null)
						myHair.enabled = false;
					if (myHair2 != null)
						myHair2.enabled = false;
					if (myHair3 != null)
						myHair3.enabled = false;
					if (myMegane != null)
						myMegane.enabled = false;
					if (Baloon.active)
						Baloon.SetActive(false);
				}
			}
			else
			{
				if (no <= 3)
					state = 24;
				else
					state = 32;
				newGoalTanomu = true;
			}
		}

    }
}
