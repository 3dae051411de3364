/*
 * Runs the per-frame update for a controllable character. Each call re-enables hair components,
 * clears the action texts and, when timerFast has run down, does slower work: status text, mirror
 * camera, nearby lookups and riding the krutil object. Every frame it also finds the ground with a
 * raycast and parents the character onto a named object it stands on. Under manual control it then
 * calls Player2, clears the joypad click flags, drains power, raises hunger and picks swim and
 * footstep states.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		private void Player()
		{
			if (myHair && !myHair.enabled)
			{
				myHair.enabled = true;
			}
			if (myHair2 && !myHair2.enabled)
			{
				myHair2.enabled = true;
			}
			if (myHair3 && !myHair3.enabled)
			{
				myHair3.enabled = true;
			}
			
			if (!isAimWeapon())
			{
				gunLine(Vector3.zero, Vector3.zero);
			}
			BaloonUpdate();
			// Game over returns before the action texts are cleared, so their last contents stay
			// on screen.
			if (Main.isGameOver)
			{
				GameOver();
				return;
			}
			showActionText(string.Empty);
			showActionText1(string.Empty);
			showActionText2(string.Empty);
			showActionStatic(string.Empty);
			// The block below runs only when timerFast is at or below zero; the reset to 0.3
			// happens only outside Auto mode.
			if (timerFast <= 0f)
			{
				if (!Main.Auto)
				{
					timerFast = 0.3f;
				}
				// Keeps the two hold slots from pointing at one object by emptying the second slot
				// and setting isItemHave2 to -1.
				if (holdItem != null && holdItem == holdItem2)
				{
					holdItem2 = null;
					isItemHave2 = -1;
				}
				// A held cart is set to a fixed local height: -1.79 in pool water, otherwise
				// -0.019.
				if (holdItem != null && holdItem.name == "cart")
				{
					if (inPool && inWater)
					{
						holdItem.transform.localPosition = new Vector3(holdItem.transform.localPosition.x, -1.79f, holdItem.transform.localPosition.z);
					}
					else
					{
						holdItem.transform.localPosition = new Vector3(holdItem.transform.localPosition.x, -0.019f, holdItem.transform.localPosition.z);
					}
				}
				
				UpdateStatusName();
				// Together with the next check, the mirror camera is active only while
				// inWomensToilet is set.
				if (!inWomensToilet && mirrorCamera.active)
				{
					mirrorCamera.SetActive(false);
				}
				if (inWomensToilet && !mirrorCamera.active)
				{
					mirrorCamera.SetActive(true);
				}
				updateKasa();
				informationUpdate();
				// Type 0 runs the nearest-object and status checks; type 51 hides the speech
				// bubble and writes emotion, HP/max and hunger into StatusText2.
				if (type == 0)
				{
					lookableNearestNo = GetNearestAll();
					ZombieModeCheck();
					playerStatusUpdate();
				}
				else if (type == 51)
				{
					if (Fukidasi.active)
					{
						fukidasi.text = string.Empty;
						Fukidasi.SetActive(false);
					}
					if (Main.Spanish)
					{
						StatusText2.text = string.Format("Emotion{2:f1} HP{1:f0}/{3:f0} Hambre{0:f0} ", new object[]
						{
							hungry,
							hp,
							emotion,
							hpMax
						});
					}
					else if (Main.English)
					{
						StatusText2.text = string.Format("情绪{2:f1} HP{1:f0}/{3:f0} 饥饿{0:f0} ", new object[]
						{
							hungry,
							hp,
							emotion,
							hpMax
						});
					}
					else
					{
						StatusText2.text = string.Format("感情{2:f1} HP{1:f0}/{3:f0} 空腹{0:f0} ", new object[]
						{
							hungry,
							hp,
							emotion,
							hpMax
						});
					}
				}
				// The distance is measured from Main.ch[2], not from this character. At exactly 2
				// neither branch runs, so the riding state stays as it is.
				float num = Vector3.Distance(Main.ch[2].transform.position, main.krutil.transform.position);
				if (num < 2f && !main.inKrutil && !isJump)
				{
					base.transform.SetParent(main.krutil.transform);
					rideNearHuman(main.krutil);
					main.inKrutil = true;
				}
				else if (num > 2f && main.inKrutil)
				{
					base.transform.parent = null;
					main.inKrutil = false;
                    getoffNearHuman(main.krutil);
				}
			}
			// While riding, the krutil turns 70 degrees per second about its own z axis, scaled by
			// Time.deltaTime.
			if (main.inKrutil)
			{
				main.stopSound2();
				main.krutil.transform.Rotate(new Vector3(0f, 0f, 1f), Time.deltaTime * 70f);
			}
			// isGround starts false each frame. It becomes true if the controller reports grounded
			// or the ray hits within 0.1.
			isGround = false;
			if (!isMobile && !isSki)
			{
				if (cc && cc.enabled && cc.isGrounded)
				{
					isGround = true;
				}
				// Layer mask 1 limits the 10-unit ray to layer 0. The shadow is placed 0.01 above
				// the hit point.
				if (Physics.Raycast(base.transform.position, Vector3.down, out hit, 10f, 1))
				{
					main.shadow.transform.position = hit.point + Vector3.up * 0.01f;
					if (hit.distance < 0.1f)
					{
						isGround = true;
					}
					if (hit.collider.name == "bus")
					{
						if (base.transform.parent == null)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
						}
					}
					else if (hit.collider.name == "goat")
					{
						if (base.transform.parent == null)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
							anim.CrossFade("Seiza", 0f);
						}
					}
					else if (hit.collider.name == "Shark")
					{
						// A shark, orca, dolphin or turtle is ridden only if it isn't held in
						// either hand slot.
						if (base.transform.parent == null && holdItem != hit.transform.gameObject && holdItem2 != hit.transform.gameObject)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
							anim.CrossFade("Seiza", 0f);
						}
					}
					else if (hit.collider.name == "Orca")
					{
						if (base.transform.parent == null && holdItem != hit.transform.gameObject && holdItem2 != hit.transform.gameObject)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
							anim.CrossFade("Seiza", 0f); 
						}
					}
					else if (hit.collider.name == "Dolphin")
					{
						if (base.transform.parent == null && holdItem != hit.transform.gameObject && holdItem2 != hit.transform.gameObject)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
							anim.CrossFade("Seiza", 0f);							
						}
					}
					else if (hit.collider.name == "Turtle")
					{
						if (base.transform.parent == null && holdItem != hit.transform.gameObject && holdItem2 != hit.transform.gameObject)
						{
							isBus = true;
							busName = hit.collider.name;
							base.transform.SetParent(hit.collider.transform);
							anim.CrossFade("Seiza", 0f);
						}
					}
					else if (isBus)
					{
						isBus = false;
						base.transform.parent = null;
					}
				}
			}
			if (Main.Auto && informationWindow && informationNo >= 0)
			{
				information(informationNo);
			}
			if (!Main.Auto)
			{
				if (!freeze)
				{
					// state is reset before Player2 runs. The click flags are cleared after
					// Player2, so each click counts for one frame only.
					state = 0;                    
					Player2();
					main._joypadA.onClicked = false;
					main._joypadB.onClicked = false;
					main._joypadX.onClicked = false;
					main._joypadY.onClicked = false;
					main._joypadL.onClicked = false;
					main._joypadR.onClicked = false;
					// While waiting or communicating, the method returns before power and hunger
					// change.
					if (wait)
					{
						anim.SetFloat("speed", 0f);
						main.stopSound2();
						return;
					}
					if (isCommunicate)
					{
						main.stopSound2();
						return;
					}
					// Example: speed 2 and deltaTime 0.02 take 0.012 from power and add 0.002 to
					// hunger. Inside a meal window, with hunger at 40 or more, another 0.002 is
					// added.
					power -= speed * Time.deltaTime * 0.3f;
					hungry += speed * Time.deltaTime * 0.05f;

				    if (hungry >= 40f && main.datetime >= 39600f && main.datetime <= 43200f) //39600 = 11:00am 43200 = 12:00pm
					{
                        hungry += speed * Time.deltaTime * 0.05f;
                    }

                    if (hungry >= 40f && main.datetime >= 64800f && main.datetime <= 68400f) //64800 = 6:00pm 68400 = 7:00pm
                    {
                        hungry += speed * Time.deltaTime * 0.05f;
                    }

					if (!isMobile && !isSki && base.transform.parent == null)
					{
						// Swimming cuts speed to 40% (3 becomes 1.2) before the footstep checks
						// below use it.
						if ((isSwim || (base.transform.position.z < -210f && base.transform.position.y <= -1.2f)) && speed >= 2f)
						{
							anim.SetInteger("FlyMove", 0);
							anim.SetBool("Swim", true);
							speed *= 0.4f;
						}
						else if (base.transform.position.z < -210f && base.transform.position.y <= -1.2f && speed < 2f)
						{
							anim.SetBool("Swim", false);
							anim.SetInteger("FlyMove", 1);
						}
						else
						{
							anim.SetBool("Swim", false);
						}
						// Walking loop pitch is 0.9 + speed/10, so speed 2 gives 1.1. Footstep
						// state 1 or 2 keeps the loop from restarting every frame.
						if (speed > 0f && speed <= 2.5f && Main.footStep != 1)
						{
							Main.footStep = 1;
							main.stopSound2();
							main.audioSource2.pitch = 0.9f + speed / 10f;
							main.playSoundLoop2(main.se31);
						}
						if (speed > 2.5f && Main.footStep != 2)
						{
							Main.footStep = 2;
							main.stopSound2();
							// Running pitch is 0.4 + speed/10, so speed 4 gives 0.8.
							main.audioSource2.pitch = 0.4f + speed / 10f;
							main.playSoundLoop2(main.se14);
						}
						if (speed <= 0f || isJump || !isGround || isSwim)
						{
							if (Main.footStep > 0)
							{
								main.stopSound2();
								Main.footStep = 0;
							}
						}
						// Below y -1.5 in the area with z under -200, upspeed is set to 1.
						if (base.transform.position.z < -200f)
						{
							if (base.transform.position.y < -1.5f)
							{
								upspeed = 1f;
							}
						}
					}
				}
				else
				{
					// A frozen character gets no footstep loop.
					main.stopSound2();
				}
			}
		}
	}
}
