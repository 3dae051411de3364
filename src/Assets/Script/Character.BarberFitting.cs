/*
 * Two coroutines walk a character to the clothing shop or the hair salon and take it through a
 * service slot that holds one customer at a time. Shared fields on main hold character numbers,
 * with -1 meaning free. A customer claims a slot by writing its own no, and the slot is freed by
 * writing -1 back. In FittingGoal the customer changes its own costume. In BarberGoal a character
 * of type 44 acts as the stylist: it waits for main.barber to be claimed, changes that customer's
 * hair, then frees the slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		IEnumerator FittingGoal()
		{
			if (Main.English)
			{
				showTalkText("我要去\n服装店");
			}
			else
			{
				showTalkText("洋服屋に行きます");
			}
			speed = 3;

			// Character 68 stands at waypoint 27 facing back and registers as main.clothes2, the
			// one who greets later customers, then ends.
			if (no == 68)
			{
				yield return gotoPos(main2.wayPoints[27].transform.position);
				Main.ch[no].transform.rotation = Quaternion.Euler(0f, 180f, 0f);
				main.clothes2 = no;
				yield break;
			}

			yield return gotoPos(main2.wayPoints[26].transform.position);

			// Without a ClothTicket or ClothUndoTicket the character drops this goal; state 0 plus
			// newGoalTanomu asks for a new one.
			if (holdItem == null || (holdItem.name != "ClothTicket" && holdItem.name != "ClothUndoTicket"))
			{
				state = 0;
				newGoalTanomu = true;
				yield break;
			}
			personalSpace();

			// Waits in line, checking once a second while the ticket is still held.
			while (holdItem != null && (holdItem.name == "ClothTicket" || holdItem.name == "ClothUndoTicket"))
			{
				if (main.clothes == -1)
				{
					main.clothes = no;
					if (Main.English)
					{
						showTalkText("轮到我了");
					}
					else
					{
						showTalkText("順番だ");
					}
					yield return gotoPos(main2.wayPoints[28].transform.position);
					Ticket ticket = holdItem.GetComponent<Ticket>();
					// A missing Ticket component counts as ticket 0, which picks a random costume.
					int ticketNo = 0;
					if (ticket != null)
					{
						ticketNo = ticket.no;
					}
					if (ticketNo == 0)
					{
						if (sex == 0)
						{
							// Random.Range's int upper bound is exclusive, so this draws 0 to 47
							// and redraws anything from 13 to 29, leaving only 0–12 and 30–47.
							do
							{
								cosNo = UnityEngine.Random.Range(0, 48);
							} while (cosNo >= 13 && cosNo < 30);
						}
						else
						{
							cosNo = UnityEngine.Random.Range(0, 11);
						}
					}
					else
					{
						// A numbered ticket is mapped to a costume through getTicket2CosNo, using
						// this character's model.
						cosNo = main.getTicket2CosNo(ticketNo, model);
					}
					if (holdItem != null)
					{
						Destroy(holdItem);
					}
					// Rebuilds the look with the new cosNo while keeping hair, colors and glasses.
					main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
					if (Main.English)
					{
						showTalkText("很好");
					}
					else
					{
						showTalkText("いい感じ");
					}

					// If the greeter is registered, it turns to the customer, waves and comments.
					if (main.clothes2 != -1)
					{
						Main.chcc[main.clothes2].LookAtNow(main.clothes);
						Main.chcc[main.clothes2].anim.SetTrigger("Greet");
						Main.chcc[main.clothes2].LookAtNow(main.clothes);
						if (Main.English)
						{
							Main.chcc[main.clothes2].showTalkText("你穿上\n很好看");
						}
						else
						{
							Main.chcc[main.clothes2].showTalkText("似合います");
						}
					}
					// Frees the slot so the next waiting customer can claim it on its next
					// one-second check.
					main.clothes = -1;
					state = 0;
					newGoalTanomu = true;
					yield break;
				}
				yield return new WaitForSeconds(1f);
			}
		}  // End of FittingGoal

		IEnumerator BarberGoal()
		{
			if (Main.English)
			{
				showTalkText("我要去\n美发沙龙");
			}
			else
			{
				showTalkText("美容院に行きます");
			}
			speed = 3;

			// The stylist loops forever and never reaches the customer code below.
			if (this.type == 44)
			{
				while (true)
				{
					// When the chair is empty, the stylist goes back to waypoint 25 and registers
					// as barber2, so customers can turn to thank it.
					if (main.barber == -1)
					{
						yield return gotoPos(main2.wayPoints[25].transform.position);
						transform.rotation = main2.wayPoints[25].transform.rotation;
						personalSpace();
						main.barber2 = no;
					}

					while (main.barber == -1)
					{
						yield return new WaitForSeconds(2f);
					}

					// Stands 0.5 units left of and 0.2 units behind the chair at waypoint 24.
					yield return gotoPos(main2.wayPoints[24].transform.position - (Vector3.right * 0.5f) - (Vector3.forward * 0.2f));

					if (main.barber != -1)
					{
						personalSpace();
						LookAtNow(main.barber);
						if (Main.chcc[main.barber].holdItem != null && (Main.chcc[main.barber].holdItem.name == "HairTicket" || Main.chcc[main.barber].holdItem.name == "HairUndoTicket"))
						{
							if (Main.English)
							{
								showTalkText("我要剪头发");
							}
							else
							{
								showTalkText("髪を切ります");
							}
							yield return new WaitForSeconds(6f);

							// The ticket is checked again after the 6-second cut.
							if (Main.chcc[main.barber].holdItem != null && Main.chcc[main.barber].holdItem.name == "HairTicket")
							{
								// Sex 0 gets hair 1 to 39, others 0 to 3. An undo ticket restores
								// hairUndoNo.
								if (Main.chcc[main.barber].sex == 0)
								{
									Main.chcc[main.barber].hairNo = UnityEngine.Random.Range(1, 40);
								}
								else
								{
									Main.chcc[main.barber].hairNo = UnityEngine.Random.Range(0, 4);
								}
								Destroy(Main.chcc[main.barber].holdItem);
							}
							else if (Main.chcc[main.barber].holdItem != null && Main.chcc[main.barber].holdItem.name == "HairUndoTicket")
							{
								Main.chcc[main.barber].hairNo = Main.chcc[main.barber].hairUndoNo;
								Destroy(Main.chcc[main.barber].holdItem);
							}
							main.setupHair(main.barber, Main.chcc[main.barber].hairNo, Main.chcc[main.barber].rev, Main.chcc[main.barber].hairColor, Main.chcc[main.barber].eyeColor, Main.chcc[main.barber].megane, Main.chcc[main.barber].cosNo);

							if (Main.English)
							{
								showTalkText("完成!");
							}
							else
							{
								showTalkText("終わりました");
							}
							anim.SetTrigger("Greet");

							// Stands the customer up. Setting barber to -1 below ends the
							// customer's wait loop.
							Main.chcc[main.barber].anim.SetBool("SitDown", false);
							Main.chcc[main.barber].isSitdown = false;
							Main.chcc[main.barber].anim.SetTrigger("Greet");
							Main.chcc[main.barber].LookAtNow(main.barber2);
							if (Main.English)
							{
								Main.chcc[main.barber].showTalkText("谢谢");
							}
							else
							{
								Main.chcc[main.barber].showTalkText("ありがとう");
							}
							main.barber = -1;
							yield return new WaitForSeconds(3f);
						}
						else
						{
							// With no valid ticket the stylist refuses, then still frees the chair
							// after 3 seconds.
							if (Main.English)
							{
								showTalkText("先买了\n票");
							}
							else
							{
								showTalkText("先に\nチケット買って");
							}
							yield return new WaitForSeconds(3f);
							main.barber = -1;
						}
					}
				}
			}

			yield return gotoPos(main2.wayPoints[23].transform.position);

			if (holdItem == null || (holdItem.name != "HairTicket" && holdItem.name != "HairUndoTicket"))
			{
				state = 0;
				newGoalTanomu = true;
				yield break;
			}
			personalSpace();

			// Customers in line check every 3 seconds whether the chair is free.
			while (holdItem != null && (holdItem.name == "HairTicket" || holdItem.name == "HairUndoTicket"))
			{
				if (main.barber == -1)
				{
					main.barber = no;
					if (Main.English)
					{
						showTalkText("轮到我了");
					}
					else
					{
						showTalkText("順番だ");
					}
					yield return gotoPos(main2.wayPoints[24].transform.position);
					transform.rotation = main2.wayPoints[24].transform.rotation;

					if (Main.English) {
						showTalkText("求求你");
					} else {
						showTalkText("お願いします");
					}
					// Sits, then checks every frame until the stylist resets main.barber, and
					// pauses half a second before asking for a new goal.
					anim.SetBool("SitDown", true);
					isSitdown = true;
					while (main.barber != -1) {
						yield return null;
					}

					yield return new WaitForSeconds(.5f);
					state = 0;
					newGoalTanomu = true;
					yield break;
				}
				yield return new WaitForSeconds(3f);
			}
		}  // End of BarberGoal
	}
}
