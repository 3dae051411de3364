/*
 * Coroutines that drive a character through club or class activities. Each one sets a speed and a
 * state code, announces where it is going in English or Japanese, paths to a named waypoint and
 * yields until isGoal is set. It then loops for as long as state keeps the value it assigned, so
 * setting another state ends the activity at the loop's next check. Swimming and basketball chase
 * a shared ball and pass it. The game club claims chairs through the shared Main.FreeSeats table,
 * and karate mixes attack animations with short walks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// 水泳部
		/// </summary>
		IEnumerator swimClub()
		{

			// The walking speed is re-rolled on each visit, so club members arrive at slightly
			// different times.
			speed = Random.Range(1.8f, 2.3f);

			stackPoint = 0;

			// A nonzero taikuNo selects the "class" wording; otherwise the character is announced
			// as going to the club.
			if (taikuNo != 0)
			{
				if (Main.English)
					showTalkText("I'll go to\n the swimming class");
				else
					showTalkText("水泳の授業へ行きます");
			}
			else
			{
				if (Main.English)
					showTalkText("I'll go to\n the swimming club");
				else
					showTalkText("水泳部へ行きます");
			}

			// The inner loop below keeps running only while state still equals this value, which
			// it captures as swimStartNow.
			state = 10;
			goal = null;
			goalPos = GameObject.Find("/WayPoint/pool").transform.position;
			goalNo = -1;

			// calcPath is called after goalPos is set, and both goal flags are then cleared, so
			// the wait below only ends on a fresh arrival.
			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);

			while (!isGoal)
				yield return null;

			// This counts the other present, living, unfrozen characters in the same activity:
			// taikuNo 2 during class, clubNo 2 otherwise. The count is the range for the random
			// pass receiver.
			int enemys = 0;
			for (int i = 0; i < Main.ch.Count; i++)
			{
				if (i == no || Main.ch[i] == null)
					continue;
				if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
					continue;

				if (taikuNo != 0)
				{
					if (Main.chcc[i].taikuNo == 2)
						enemys++;
				}
				else
				{
					if (Main.chcc[i].clubNo == 2)
						enemys++;
				}
			}

			goalBias = Vector3.zero;
			bool rev = false;
			Vector3 swimTmp = goalPos;
			int swimStartNow = state;
			while (state == swimStartNow)
			{
				int nearNo = -1;
				float nearLen = 9999f;
				// Within 3 units of the ball, this character claims it outright. Otherwise the
				// nearest eligible character wins, and this character is included because the loop
				// does not skip itself. For example, if the ball is 5 units from self and 2 from
				// another member, that member wins and this character wanders.
				float len = Vector3.Distance(ball2.transform.position, transform.position);
				if (len > 3)
				{
					for (int i = 0; i < Main.ch.Count; i++)
					{
						if (Main.ch[i] == null)
							continue;
						if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
							continue;

						if (Main.chcc[i].clubNo != 2 && Main.chcc[i].taikuNo != 2)
							continue;

						len = Vector3.Distance(ball2.transform.position, Main.ch[i].transform.position);
						if (len < nearLen)
						{
							nearLen = len;
							nearNo = i;
						}

					}
				}
				else
				{
					nearNo = no;
				}



				// After a pass to character 2, rev is true, so the next pass wanders instead of
				// chasing, and rev is cleared again there.
				if (nearNo == no && !rev)
				{
					goal = ball2;
					goalPos = ball2.transform.position;
					if (Main.English)
						showTalkText("I'll follow\n the ball.");
					else
						showTalkText("ボールを追う");
					speed = 2.0f;
				}
				else
				{
					rev = false;
					goal = null;
					// Characters not chasing the ball pick a position through getEscapePos around
					// the pool waypoint, with 4 as its numeric argument.
					goalPos = getEscapePos(swimTmp, 4f);
					speed = 1.5f;
				}
				calcPath();
				isGoal = isGoal2 = false;
				while (!isGoal)
					yield return null;

				// The ball's height is copied into this character's position, so the 0.8 test
				// measures only horizontal distance.
				Vector3 ballXZ = transform.position;
				ballXZ.y = ball2.transform.position.y;
				len = Vector3.Distance(ball2.transform.position, ballXZ);
				if (len < 0.8f && !rev)
				{
					// Unless this character is number 2, it passes to character 2 with odds of 300
					// in 1000, that is 30%.
					if (no != 2 && Random.Range(0, 1000) < 300)
					{
						LookAtNow(2);
						isCrouch = false;
						anim.SetTrigger("Punch");
						// The punch method runs 0.6 s after the animation trigger.
						Invoke("punch", 0.6f);
						if (Main.English)
							showTalkText("Pass the ball\n to " + getName(2));
						else
							showTalkText(getName(2) + "にボールをパス");
						rev = true;
						yield return new WaitForSeconds(1.5f);
					}
					else
					{
						// recNo picks the k-th eligible receiver and is decremented once for each
						// eligible character skipped. For example, recNo 1 skips the first
						// eligible character and passes to the second.
						int recNo = Random.Range(0, enemys);
						for (int i = 0; i < Main.ch.Count; i++)
						{
							if (i == no || Main.ch[i] == null)
								continue;
							if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
								continue;
							if (Main.chcc[i].clubNo != 2 && Main.chcc[i].taikuNo != 2)
								continue;
							if (recNo <= 0)
							{
								LookAtNow(i);
								isCrouch = false;
								anim.SetTrigger("Punch");
								Invoke("punch", 0.6f);
								if (Main.English)
									showTalkText("Pass the ball\n to " + getLname(i));
								else
									showTalkText(getLname(i) + "にボールをパス");
								yield return new WaitForSeconds(1.5f);
								break;
							}
							recNo--;
						}
					}
				}
				else
				{
					// Waits are divided by Main.speed4, so a 2.4 s roll at speed4 = 2 lasts 1.2 s.
					yield return new WaitForSeconds(Random.Range(1.5f, 3f) / Main.speed4);
				}

			}



		}



		/// <summary>
		/// ゲーム
		/// </summary>
		IEnumerator gameClub()
		{
			speed = Random.Range(1.4f, 1.6f);

			stackPoint = 0;
			if (Main.English)
				showTalkText("I'll go to\n the game club");
			else
				showTalkText("ゲーム研究会へ行きます");


			state = 23;
			goal = null;
			goalPos = GameObject.Find("/WayPoint/game").transform.position;
			goalNo = -1;

			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);

			while (!isGoal)
				yield return null;

			// The bag is dropped only after the character arrives at the game-room waypoint.
			dropBag();

			//たまに座らない
			bool stay = false;
			Vector3 gameTmp = goalPos;
			int gameStartNow = state;
			while (state == gameStartNow)
			{

				// On each pass there is a 3000-in-10000 (30%) chance to stand up. Any seat held
				// under this character's number is released in both FreeSeats and sittingSeat, and
				// the character wanders near the room waypoint.
				if (Random.Range(0, 10000) < 3000)
				{
					anim.SetBool("SitDown", false);
					anim.SetBool("SitDown2", false);
					for (int i = 0; i < Main.FreeSeats.Length; i++)
					{
						if (Main.FreeSeats[i] == no)
							Main.FreeSeats[i] = Main.sittingSeat[i] = -1;
					}
					stay = false;
					goal = null;
					goalPos = getEscapePos(gameTmp, 4f);
				}
				else if (!stay)
				{
					goal = null;

					// Seats are tried in a fixed order: 10, then 31 to 36. The first one marked -1
					// is reserved by writing this character's number before walking there, so
					// other characters see it as taken.
					if (Main.FreeSeats[10] == -1)
					{
						goal = Main.freeSeat[10];
						Main.FreeSeats[10] = no;
					}
					else if (Main.FreeSeats[31] == -1)
					{
						goal = Main.freeSeat[31];
						Main.FreeSeats[31] = no;
					}
					else if (Main.FreeSeats[32] == -1)
					{
						goal = Main.freeSeat[32];
						Main.FreeSeats[32] = no;
					}
					else if (Main.FreeSeats[33] == -1)
					{
						goal = Main.freeSeat[33];
						Main.FreeSeats[33] = no;
					}
					else if (Main.FreeSeats[34] == -1)
					{
						goal = Main.freeSeat[34];
						Main.FreeSeats[34] = no;
					}
					else if (Main.FreeSeats[35] == -1)
					{
						goal = Main.freeSeat[35];
						Main.FreeSeats[35] = no;
					}
					else if (Main.FreeSeats[36] == -1)
					{
						goal = Main.freeSeat[36];
						Main.FreeSeats[36] = no;
					}
					else
					{
						anim.SetBool("SitDown", false);
						anim.SetBool("SitDown2", false);
						for (int i = 0; i < Main.FreeSeats.Length; i++)
						{
							if (Main.FreeSeats[i] == no)
								Main.FreeSeats[i] = Main.sittingSeat[i] = -1;
						}
						stay = false;
						goal = null;
						goalPos = getEscapePos(gameTmp, 4f);
					}
				}

				if (!stay)
				{
					calcPath();
					isGoal = isGoal2 = false;

					// Unlike the walk to the waypoint, this wait also ends on isGoal2. That branch
					// calls personalSpace and pauses instead of sitting.
					while (!isGoal && !isGoal2)
						yield return null;

					if (isGoal2)
					{
						personalSpace();
						yield return new WaitForSeconds(Random.Range(2f, 3f) / Main.speed4);
					}
					else if (goal && goal.name.IndexOf("Chair") >= 0)
					{
						stay = true;
						if (Main.English)
							showTalkText("I'm fun.");
						else
							showTalkText("楽しい");
						transform.position = goal.transform.position;
						transform.rotation = goal.transform.rotation;
						anim.SetBool("typing", true);
						yield return new WaitForSeconds(Random.Range(20f, 50f) / Main.speed4);
					}
					else
					{
						personalSpace();
						showTalkText("");
						yield return new WaitForSeconds(Random.Range(6f, 10f) / Main.speed4);
					}

				}
				else
				{
					// While seated, each pass just waits. The 30% stand-up roll at the top of the
					// loop is what eventually frees the seat.
					showTalkText("");
					yield return new WaitForSeconds(Random.Range(6f, 10f) / Main.speed4);
				}
			}
		}



		IEnumerator karateClub()
		{
			speed = Random.Range(1.4f, 1.6f);

			stackPoint = 0;
			if (taikuNo != 0)
			{
				if (Main.English)
					showTalkText("I'll go to\n the karate class");
				else
					showTalkText("空手の授業へ行きます");
			}
			else
			{
				if (Main.English)
					showTalkText("I'll go to\n the karate club");
				else
					showTalkText("空手部へ行きます");
			}


			state = 25;
			goal = null;
			goalPos = GameObject.Find("/WayPoint/karate").transform.position;
			goalNo = -1;

			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);

			while (!isGoal)
				yield return null;
			showTalkText("");
			Vector3 karateTmp = goalPos;
			int karateStartNow = state;
			// The state check comes after SitDown is cleared, so the flag is reset even on the
			// pass that exits.
			while (true)
			{
				anim.SetBool("SitDown", false);
				if (state != karateStartNow)
					break;
				// With a roll from 0 to 9999: up to 1000 throws with a shout (about 10%).
				// 1001–2500 punches, 2501–4000 plays Kick2 and 4001–5500 plays Kick, about 15%
				// each. Anything higher walks to a point from getEscapePos around the karate
				// waypoint, with 2 as its numeric argument.
				int action = Random.Range(0, 10000);
				if (action <= 1000)
				{
					anim.SetTrigger("Nage");
					playSound(main.se27);
					if (Main.English)
						showTalkText("Seiyah!");
					else
						showTalkText("せいや");
				}
				else if (action <= 2500)
				{
					anim.SetTrigger("Punch");
					playSound(main.se27);
				}
				else if (action <= 4000)
				{
					anim.SetTrigger("Kick2");
					playSound(main.se27);
				}
				else if (action <= 5500)
				{
					anim.SetTrigger("Kick");
					playSound(main.se27);
				}
				else
				{
					showTalkText("");
					goalPos = getEscapePos(karateTmp, 2f);
					calcPath();
					isGoal = isGoal2 = false;
					while (!isGoal && !isGoal2)
						yield return null;
					personalSpace();

					// The continue skips the shared wait below, so every pass waits exactly once
					// whichever flag ended the walk.
					if (isGoal2)
					{
						yield return new WaitForSeconds(Random.Range(6f, 10f) / Main.speed4);
						continue;
					}
				}

				yield return new WaitForSeconds(Random.Range(6f, 10f) / Main.speed4);
			}
		}




		IEnumerator basketClub()
		{

			// This follows the swimming routine with activity number 5 and ball3. The chase speed
			// is 3 instead of 2, and passes use the Kick trigger with kick2 invoked after 0.4 s.
			speed = Random.Range(2.4f, 2.6f);

			stackPoint = 0;
			if (taikuNo != 0)
			{
				if (Main.English)
					showTalkText("I'll go to\n the basketball class");
				else
					showTalkText("バスケの授業に行きます");
			}
			else
			{
				if (Main.English)
					showTalkText("I'll go to\n the basketball club");
				else
					showTalkText("バスケ部へ行きます");
			}

			state = 29;
			goal = null;
			goalPos = GameObject.Find("/WayPoint/baske").transform.position;
			goalNo = -1;

			calcPath();
			isGoal = isGoal2 = false;
			anim.SetBool("SitDown", false);
			anim.SetBool("SitDown2", false);

			while (!isGoal)
				yield return null;

			// Receivers are counted by taikuNo 5 during class and by clubNo 5 otherwise, mirroring
			// the swimming count.
			int enemys = 0;
			for (int i = 0; i < Main.ch.Count; i++)
			{
				if (i == no || Main.ch[i] == null)
					continue;
				if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
					continue;

				if (taikuNo != 0)
				{
					if (Main.chcc[i].taikuNo == 5)
						enemys++;
				}
				else
				{
					if (Main.chcc[i].clubNo == 5)
						enemys++;
				}
			}

			goalBias = Vector3.zero;
			bool rev = false;
			Vector3 baseTmp = goalPos;
			int baseStartNow = state;
			while (state == baseStartNow)
			{
				int nearNo = -1;
				float nearLen = 9999f;
				float len = Vector3.Distance(ball3.transform.position, transform.position);
				if (len > 3)
				{
					for (int i = 0; i < Main.ch.Count; i++)
					{
						if (Main.ch[i] == null)
							continue;
						if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
							continue;

						if (Main.chcc[i].clubNo != 5 && Main.chcc[i].taikuNo != 5)
							continue;

						len = Vector3.Distance(ball3.transform.position, Main.ch[i].transform.position);
						if (len < nearLen)
						{
							nearLen = len;
							nearNo = i;
						}

					}
				}
				else
				{
					nearNo = no;
				}

				if (nearNo == no && !rev)
				{
					goal = ball3;
					goalPos = ball3.transform.position;
					if (Main.English)
						showTalkText("I'll follow\n the ball.");
					else
						showTalkText("ボールを追う");
					speed = 3f;
				}
				else
				{
					rev = false;
					goal = null;
					goalPos = getEscapePos(baseTmp, 4f);
					speed = 1.5f;
				}
				calcPath();
				isGoal = isGoal2 = false;
				while (!isGoal)
					yield return null;

				Vector3 ballXZ = transform.position;
				ballXZ.y = ball3.transform.position.y;
				len = Vector3.Distance(ball3.transform.position, ballXZ);
				// The pass happens only when the ball is within 0.8 units horizontally and no pass
				// to character 2 is pending.
				if (len < 0.8f && !rev)
				{
					if (no != 2 && Random.Range(0, 1000) < 300)
					{
						LookAtNow(2);
						isCrouch = false;
						anim.SetTrigger("Kick");
						Invoke("kick2", 0.4f);
						if (Main.English)
							showTalkText("Pass the ball\n to " + getName(2));
						else
							showTalkText(getName(2) + "にボールをパス");
						rev = true;
						yield return new WaitForSeconds(1.5f);
					}
					else
					{
						int recNo = Random.Range(0, enemys);
						for (int i = 0; i < Main.ch.Count; i++)
						{
							if (i == no || Main.ch[i] == null)
								continue;
							if (Main.chcc[i].isDead || Main.chcc[i].isExit || Main.chcc[i].freeze)
								continue;
							if (Main.chcc[i].clubNo != 5 && Main.chcc[i].taikuNo != 5)
								continue;

							if (recNo <= 0)
							{
								LookAtNow(i);
								isCrouch = false;
								anim.SetTrigger("Kick");
								Invoke("kick2", 0.4f);
								if (Main.English)
									showTalkText("Pass the ball\n to " + getLname(i));
								else
									showTalkText(getLname(i) + "にボールをパス");
								yield return new WaitForSeconds(1.5f);
								break;
							}
							recNo--;
						}
					}
				}
				else
				{
					yield return new WaitForSeconds(Random.Range(1.5f, 3f) / Main.speed4);
				}

			}
		}


		/// <summary>
		/// rotateR2 and rotateL2 differ only in the sign of the middle argument passed to bbsQ3.
		/// Each assigns the result directly as the object's rotation.
		/// </summary>
		void rotateR2(GameObject go, float deg)
		{
			go.transform.rotation = bbsQ3(97, -193f, deg);
		}
		void rotateL2(GameObject go, float deg)
		{
			go.transform.rotation = bbsQ3(97, 193f, deg);
		}
	}

}
