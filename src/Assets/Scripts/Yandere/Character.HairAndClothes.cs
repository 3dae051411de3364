/*
 * Coroutines that walk a character to the clothes shop, the hair salon or a greeting line and play
 * out each visit. Shop and salon turns are coordinated through fields on main: clothes and barber
 * hold the index of the character being served, or -1 when the slot is free, while clothes2 and
 * barber2 hold the attendant's index. A customer without the right ticket leaves at once.
 * Otherwise it polls until its slot is free, claims it, and waits to be served. Customer and
 * greeting paths finish by setting state to 0 and raising newGoalTanomu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace Yandere
{
	public partial class Character:MonoBehaviour
	{
		IEnumerator doClothes(){
			if(Main.English){
				showTalkText ("I'll go to\n the clotes store");
			}else{
				showTalkText("洋服屋に行きます");
			}
			speed = 3;
			// Character 68 acts as the shop attendant: it stands at waypoint 27, registers itself
			// in clothes2 and exits without resetting state.
			if (no == 68) {
				yield return gotoPos (main2.wayPoints [27].transform.position);
				Main.ch [no].transform.rotation = Quaternion.Euler (0f, 180f, 0f);
				main.clothes2 = no;
				yield break;
			}
			yield return gotoPos (main2.wayPoints [26].transform.position);
			if (holdItem == null || (holdItem.name != "ClothTicket" && holdItem.name != "ClothUndoTicket")) {
				state = 0;
				newGoalTanomu = true;
				yield break;
			}
			personalSpace ();
			// Polls once per second until the clothes slot is free. The loop also ends if the held
			// ticket disappears.
			while (holdItem != null && (holdItem.name == "ClothTicket" || holdItem.name == "ClothUndoTicket")) {
				if (main.clothes == -1) {
					main.clothes = no;
					if(Main.English){
						showTalkText ("It's my turn");
					}else{
						showTalkText ("順番だ");
					}
					yield return gotoPos (main2.wayPoints [28].transform.position);
					Ticket ticket = holdItem.GetComponent<Ticket> ();
					int ticketNo = 0;
					if (ticket != null) {
						ticketNo = ticket.no;
					}
					// A missing Ticket component or a ticket number of 0 gives a random costume.
					// Random.Range with ints excludes the upper bound, so for sex 0 the loop
					// redraws 13 to 29 and keeps 0–12 or 30–47, and other characters get 0–10.
					if (ticketNo == 0) {
						if (sex == 0) {
							while (true) {
								cosNo = Random.Range (0, 48);
								if (cosNo < 13 || cosNo >= 30) {
									break;
								}
							}
						} else {
							cosNo = Random.Range (0, 11);
						}
					} else {
						cosNo = main.getTicket2CosNo (ticketNo, model);
					}
					if (holdItem != null) {
						Destroy (holdItem);
					}
					// Rebuilds the model with the character's current hair and face values and the
					// new cosNo.
					main.setupHair (no, hairNo,	rev, hairColor, eyeColor, megane, cosNo);
					if(Main.English){
						showTalkText ("好\u3000\u3000\u3000");
					}else{
						showTalkText ("いい感じ");
					}
					// The attendant reacts only if one has registered in clothes2.
					if (main.clothes2 != -1) {
						Main.chcc [main.clothes2].LookAtNow (main.clothes);
						Main.chcc [main.clothes2].anim.SetTrigger ("Greet");
						Main.chcc [main.clothes2].LookAtNow (main.clothes);
						if(Main.English){
							Main.chcc [main.clothes2].showTalkText ("Looks good\non you");
						}else{
							Main.chcc [main.clothes2].showTalkText ("似合います");
						}
					}
					// Frees the slot so the next polling customer can claim it.
					main.clothes = -1;
					break;
				}
				yield return new WaitForSeconds (1);
			}
			state = 0;
			newGoalTanomu = true;
		}

		IEnumerator doHair(){
			if(Main.English){
				showTalkText ("I'll go to\n the hair saloon");
			}else{
				showTalkText("美容院に行きます");
			}
			speed = 3;
			// Type 44 is the barber. This branch loops forever, serving whoever claims
			// main.barber.
			if (type == 44) {
				while (true) {
					// The barber returns to its resting point at waypoint 25 and records itself in
					// barber2 only when no customer holds the slot. It then sleeps in two-second
					// steps until one does.
					if (main.barber == -1) {
						yield return gotoPos (main2.wayPoints [25].transform.position);
						transform.rotation = main2.wayPoints [25].transform.rotation;
						personalSpace ();
						main.barber2 = no;
					}
					while (main.barber == -1) {
						yield return new WaitForSeconds (2);
					}
					yield return gotoPos (main2.wayPoints [24].transform.position - Vector3.right * 0.5f - Vector3.forward * 0.2f);
					// The slot can be freed again during the walk. In that case the loop restarts
					// rather than serving nobody.
					if (main.barber == -1) {
						continue;
					}
					personalSpace ();
					LookAtNow (main.barber);
					if (Main.chcc [main.barber].holdItem != null && (Main.chcc [main.barber].holdItem.name == "HairTicket" || Main.chcc [main.barber].holdItem.name == "HairUndoTicket")) {
						if(Main.English){
							showTalkText ("I'll cut hair");
						}else{
							showTalkText ("髪を切ります");
						}
						yield return new WaitForSeconds (6);
						// The held item is checked again after the six-second cut because it may
						// have changed meanwhile. A HairTicket gives a random hair: 1–39 for sex
						// 0, 0–3 otherwise. A HairUndoTicket restores hairUndoNo.
						if (Main.chcc [main.barber].holdItem != null && Main.chcc [main.barber].holdItem.name == "HairTicket") {
							if (Main.chcc [main.barber].sex == 0) {
								Main.chcc [main.barber].hairNo = Random.Range (1, 40);
							} else {
								Main.chcc [main.barber].hairNo = Random.Range (0, 4);
							}
							Destroy (Main.chcc [main.barber].holdItem);
						} else if (Main.chcc [main.barber].holdItem != null && Main.chcc [main.barber].holdItem.name == "HairUndoTicket") {
							Main.chcc [main.barber].hairNo = Main.chcc [main.barber].hairUndoNo;
							Destroy (Main.chcc [main.barber].holdItem);
						}
						main.setupHair (main.barber, Main.chcc [main.barber].hairNo,
							Main.chcc [main.barber].rev,
							Main.chcc [main.barber].hairColor,
							Main.chcc [main.barber].eyeColor,
							Main.chcc [main.barber].megane,
							Main.chcc [main.barber].cosNo);
						if(Main.English){
							showTalkText ("complete!");
						}else{
							showTalkText ("終わりました");
						}
						anim.SetTrigger ("Greet");
						Main.chcc [main.barber].anim.SetBool ("SitDown", false);
						Main.chcc [main.barber].isSitdown = false;
						Main.chcc [main.barber].anim.SetTrigger ("Greet");
						Main.chcc [main.barber].LookAtNow (main.barber2);
						if(Main.English){
							Main.chcc [main.barber].showTalkText ("Thanks");
						}else{
							Main.chcc [main.barber].showTalkText ("ありがとう");
						}
						// Releasing the slot is what lets the seated customer's wait loop end.
						main.barber = -1;
						yield return new WaitForSeconds (3);
					} else {
						if(Main.English){
							showTalkText ("Bought \na ticket first");
						}else{
							showTalkText ("先に\nチケット買って");
						}
						yield return new WaitForSeconds (3);
						// Without a valid ticket the slot is still released, so the customer
						// leaves unserved.
						main.barber = -1;
					}
				}
			}else{
				yield return gotoPos (main2.wayPoints [23].transform.position);
				if (holdItem == null || (holdItem.name != "HairTicket" && holdItem.name != "HairUndoTicket")) {
					state = 0;
					newGoalTanomu = true;
					yield break;
				}
				personalSpace ();
				while (holdItem != null && (holdItem.name == "HairTicket" || holdItem.name == "HairUndoTicket")) {
					if (main.barber == -1) {
						main.barber = no;
						if(Main.English){
							showTalkText ("It's my turn");
						}else{
							showTalkText ("順番だ");
						}
						yield return gotoPos (main2.wayPoints [24].transform.position);
						transform.rotation = main2.wayPoints [24].transform.rotation;
						if(Main.English){
							showTalkText ("Please");
						}else{
							showTalkText ("お願いします");
						}
						anim.SetBool ("SitDown", true);
						isSitdown = true;
						// The customer stays seated until the barber sets main.barber back to -1,
						// whether it was served or refused.
						while (main.barber != -1) {
							yield return null;
						}
						yield return new WaitForSeconds (0.5f);
						break;
					}
					yield return new WaitForSeconds (3);
				}
			}
			state = 0;
			newGoalTanomu = true;
		}

		IEnumerator cGreet(int no2,GameObject p1,GameObject p2,GameObject p3,GameObject p4,float f4_0,float f4_1){
			if (sex == 1) {
				// The offset spreads greeters along p4 by (no − no2) % 4 − 1.5. A difference of 5
				// gives 1 − 1.5 = −0.5 units, scaled by f4_1 for sex 1 or by f4_0 in the opposite
				// direction.
				yield return gotoPos (p4.transform.position + (p4.transform.right) * f4_1 * ((no - no2) % 4 - 1.5f));
			} else {
				yield return gotoPos (p4.transform.position + (-p4.transform.right) * f4_0 * ((no - no2) % 4 - 1.5f));
			}
			LookAtNow (main.greeter);
			yield return new WaitForSeconds (waitGreet);
			transform.rotation = p3.transform.rotation;
			// Waiting mainIndex × 0.5 seconds staggers the greetings.
			yield return new WaitForSeconds (mainIndex * 0.5f);
			if (sex == 1) {
				showTalkText ("Hi");
			} else {
				showTalkText ("Hello\nWelcome");
			}
			anim.SetTrigger ("Greet");
			// Ten slots spaced 1.5 apart: a difference of 13 gives (3 − 4.5) × 1.5 = −2.25.
			yield return gotoPos (p1.transform.position + p1.transform.right * ((no - no2) % 10 - 4.5f) * 1.5f);
			yield return gotoPos (p2.transform.position + p2.transform.right * ((no - no2) % 10 - 4.5f) * 1.5f);
			transform.rotation = p2.transform.rotation;
			// Each frame the character looks at the first other company3 member whose met2Friend
			// is still 0. Once none remain, everyone stops looking and the routine ends.
			while (true) {
				company3_num = 0;
				bool edge = false;
				foreach (GameObject o1 in company3) {
					Character c1 = o1.GetComponent<Character> ();
					if (c1 != this) {
						if (c1.met2Friend == 0) {
							edge = true;
							LookAtNow (o1);
							break;
						}
					}
				}
				if (edge == false) {
					foreach (GameObject o1 in company3) {
						Character c1 = o1.GetComponent<Character> ();
						c1.StopLookAt ();
					}
					break;
				} else {
					company3_num++;
					yield return null;
				}
			}
			state = 0;
			newGoalTanomu = true;
		}
	}
}
