/*
 * Attaches a picked-up object to the character by parenting it to a body bone and placing it at a
 * pose picked by the object's exact name. A scarf is handed to AcceEquip before anything else.
 * Other objects get a kinematic Rigidbody if they have one, so physics does not pull them away
 * from the bone. Objects are parented to playerTorso first, and some names are then moved to
 * playerHead or playerLeftHand. There is one pose table for model 2 or 3 and another for every
 * other model, and any name neither table lists falls back to the left hand.
 */
using UnityEngine;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// Matching uses exact, case-sensitive comparisons on GameObject.name, so a name with any
		/// extra suffix matches no branch and lands in the left-hand fallback of whichever table
		/// runs. Nothing is returned, so callers see the result only through the object's new
		/// parent and transform.
		/// </summary>
		public void itemEquipTorso(GameObject ob)
		{	
			// The scarf check runs before the Rigidbody and playerTorso checks, so a scarf is
			// handed off even when playerTorso is null and its Rigidbody is left as it was.
			if(ob.name == "scarf"){
				AcceEquip(ob);
				return;	
			}

			// This runs before the playerTorso check. If that check then returns, the object stays
			// kinematic but is not attached to anything.
			if (ob.GetComponent<Rigidbody>()) {
				ob.GetComponent<Rigidbody> ().isKinematic = true;
			}

			// Every branch below relies on playerTorso, because the object is first parented to
			// it, so the method stops here without placing the object.
			if (playerTorso == null) {
				return;
			}

			// The torso is the default parent, and branches that need the head or hand call
			// SetParent again before writing local values. The order matters: localPosition and
			// localRotation are relative to the current parent, so they must be set after the last
			// SetParent or they would place the object against the wrong bone.
			ob.transform.SetParent (playerTorso.transform);
			// Models 2 and 3 use their own pose table, which ends in the return below, so the
			// second table never runs for them.
			if (model == 2 || model == 3) {
				// Unlike the helmet branch in the second table, this one does not change
				// localScale, so the helmet keeps whatever scale it arrived with.
				if (ob.name == "Helmet") {
					ob.transform.SetParent (playerHead.transform);
					ob.transform.localPosition = new Vector3 (-0.112f, 0.035f, -0.006f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-180, 450, 2.47f));

				} else if (ob.name == "deckbrush") {
					ob.transform.localPosition = new Vector3 (0.62f, -0.186f, -0.07f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-69.16f, 55.749f, 47.77f));
					
				} else if (ob.name == "Halberd") {
					ob.transform.localPosition = new Vector3 (-0.303f, 0.577f, -0.48f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-173.6f, -198.4f, 20.56f));
					
				} else if (ob.name == "Flail") {
					ob.transform.localPosition = new Vector3 (-0.05f, -0.097f, -0.053f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-78.3f, -54.6f, 134.7f));
					
				} else if (ob.name == "Bunny" || ob.name == "Cat" || ob.name == "Bear") {
					ob.transform.SetParent (playerHead.transform);
					ob.transform.localPosition = new Vector3 (-0.0579f, 0f, 0f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-77.69f, 127.9f, -38.7f));
				} else if (ob.name == "bow") {
					ob.transform.localPosition = new Vector3 (-0.0174f, -0.1223f, 0.07689f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-6.18f, -119.28f, 2.61f));
				} else if (ob.name == "TeddyBear") {
					ob.transform.localPosition = new Vector3 (0.319f, -0.198f, 0.112f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-86.52f, 40.479f, 29.013f));
				} else if (ob.name == "ZomOyaji_head") {
					// This name is placed in the left hand with the same position and rotation in
					// both tables.
					ob.transform.SetParent (playerLeftHand.transform);
					ob.transform.localPosition = new Vector3(1.13f,-1.400f,-0.027f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 37.2f));	
				} else if (ob.name == "Ski") {
					ob.transform.localPosition = new Vector3 (0.126f, -0.263f, -0.054f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-180.4f, 98.7f, -4.97f));
				} else if (ob.name == "Shovel") {
					ob.transform.localPosition = new Vector3 (0.196f, -0.172f, -0.086f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-14.6f, -65.1f, 167.5f));
				} else if (ob.name == "WaterCan") {
					// The watering can gets exactly the same parent and pose as this table's
					// fallback at the end.
					ob.transform.SetParent (playerLeftHand.transform);
					ob.transform.localPosition = new Vector3(0.1f,-0.06f,0.021f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));	
				}  else if (ob.name == "bag") {
					ob.transform.localPosition = new Vector3 (0.387f, -0.087f, -0.238f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (5.42f, -172.18f, -88.5f));
				} else if (ob.name == "bag2") {
					// The object is already on the torso from the earlier SetParent, so its parent
					// does not change here; the local pose below is relative to the torso.
					ob.transform.SetParent (playerTorso.transform);
					ob.transform.localPosition = new Vector3 (0.253f, -0.156f, -0.029f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-184.8f, 88.25f, 77.58f));
				} else if (ob.name == "bag3") {
					ob.transform.SetParent (playerTorso.transform);
					ob.transform.localPosition = new Vector3 (0.101f, -0.148f, -0.024f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (4.8f, -91.7f, -102.4f));
				}  else if (ob.name == "shield") {
					ob.transform.localPosition = new Vector3(-0.119f,0.173f,0.176f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-38.4f,-5.31f,-88.14f));
					
				} else if (ob.name == "Anbumask") {
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.02f,- 0.03f,-0.008f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3(-81.1f,52.7f,37.8f));
					// The two Anbumask names are the only branches, in either table, that call
					// UpdateStatusName, and they do so after the mask is placed on the head.
					UpdateStatusName();
				}else if (ob.name == "Anbumask2") {
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(1.659f,-0.509f,-0.036f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3(-72.9f,95.32f,-3.91f));
					  UpdateStatusName();
				}else if (ob.name == "Rock") {
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.94f,0.28f,0.19f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3(0,0,90));
					
				}else if (ob.name == "Bat" || ob.name == "Bat2") {
					// Bat and Bat2 share a pose; its position matches the long-gun branches below,
					// but the rotation differs.
					ob.transform.localPosition = new Vector3 (-0.068f,-0.235f, -0.045f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-178.6f,93.7f,30.4f));
					
				}
				
				else if (ob.name == "notepc") {
					ob.transform.localPosition = new Vector3 (-0.043f, -0.166f, -0.115f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (64.76f,332.7f,-212f));
					
				} else if (ob.name == "Axe") {
					ob.transform.localPosition = new Vector3 (-0.063f, -0.194f, -0.03f);	
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-75.37f,26.8f,-198.3f));
					
				}  else if (ob.name == "Sword") {
					ob.transform.localPosition = new Vector3 (-0.313f, -0.129f, 0.109f);
					
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-1.29f,104.9f,-0.356f));
					
				} else if (ob.name == "M4_Rifle") {
					// M4_Rifle, Ak-47, Mk98 and Shotgun all use this same torso pose in this
					// table.
					ob.transform.localPosition = new Vector3 (-0.068f, -0.235f, -0.045f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-1.4f, -86.3f, -9.94f));
					
				}  else if (ob.name == "Ak-47") {
					ob.transform.localPosition = new Vector3 (-0.068f, -0.235f, -0.045f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-1.4f, -86.3f, -9.94f));
					
				}  else if (ob.name == "Mk98") {
					ob.transform.localPosition = new Vector3 (-0.068f, -0.235f, -0.045f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-1.4f, -86.3f, -9.94f));
					
				} else if (ob.name == "Shotgun") {
					ob.transform.localPosition = new Vector3 (-0.068f, -0.235f, -0.045f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-1.4f, -86.3f, -9.94f));
					
				}  else if (ob.name == "UZI") {
					// In this table the UZI uses the position and rotation that the second table
					// gives most long guns.
					ob.transform.localPosition = new Vector3 (-0.134f, 0.29f, -0.127f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (70,78,-15));
					
				} else if (ob.name == "Pistol") {
					ob.transform.localPosition = new Vector3 (0.12f, -0.14f, 0.012f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (78f,8.6f,1.91f));
					
				}  else if (ob.name == "Revolver") {
					ob.transform.localPosition = new Vector3 (0.191f, -0.026f, -0.146f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-81f,164.26f,14.5f));
				} else if (ob.name == "syringe") {
					ob.transform.localPosition = new Vector3 (0.166f, -0.0246f, -0.148f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-171f,10.3f,-10.89f));
					
				}  else if (ob.name == "katana") {
					// katana and Claymore share one pose here.
					ob.transform.localPosition = new Vector3 (-0.515f, -0.09f, 0.1f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (5,92.3f, 0.204f));
					
				}  else if (ob.name == "Claymore") {
					ob.transform.localPosition = new Vector3 (-0.515f, -0.09f, 0.1f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (5,92.3f, 0.204f));
					
				}  else if (ob.name == "tacticKnife") {
					ob.transform.localPosition = new Vector3 (0.257f,-0.058f, -0.217f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-4.2f,-185f,-135f));
					
				}  else if (ob.name == "Knife") {
					ob.transform.localPosition = new Vector3 (0.227f, -0.07f, -0.132f);	
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (5.057f,-173f, -131.6f));
					
				} else if (ob.name == "Lighter") {
					ob.transform.localPosition = new Vector3 (0.095f, -0.118f, 0.026f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (82.3f, -192f, -93.6f));
				} else if (ob.name == "Broom") {
					ob.transform.localPosition = new Vector3 (0.21f, -0.023f, 0.021f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (-70f,-90f, 90f));
				
				}else if (ob.name == "chair") {
					ob.transform.localPosition = new Vector3 (0, -0.222f, -0.29f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
				
				}else if (ob.name == "Chair") {
					ob.transform.localPosition = new Vector3 (0, -0.222f, -0.29f);
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
				
				}
				else if (ob.name == "RocketLauncher") {
					ob.transform.localPosition = new Vector3(0.145f,-0.461f,-0.137f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (-1.4f, -86.3f, -12.6f));
					
				}  else {
					// This fallback catches any name not listed above. That includes Earphone,
					// acustic_guitar, swimRing1, swimRing2 and Pistol2, which only the second
					// table lists, so on models 2 and 3 those go to the left hand with zero
					// rotation.
					ob.transform.SetParent (playerLeftHand.transform);
					ob.transform.localPosition = new Vector3(0.1f,-0.06f,0.021f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));
				
				}
				// Without this return, the object would also go through the second table and be
				// repositioned again.
				return;	
				
			}

			// This second table is used for every model other than 2 and 3.
			if (ob.name == "Earphone") {
					// The earphone's height above the head bone follows the height field. For
					// example, height 1 gives an offset of 0 and y = 0.113, height 1.1 gives 0.08
					// and y ≈ 0.193, and height 0.9 gives −0.08 and y ≈ 0.033.
					float heightOffset = (height - 1) * 0.8f;
					if (sex == 1) {
						// This multiplies the current scale rather than setting it, so an object
						// arriving at scale 1 becomes 1.1. It runs before SetParent, which keeps
						// world scale by default, so the enlarged size carries over to the head
						// bone.
						ob.transform.localScale  *= 1.1f;
					}

						ob.transform.SetParent(playerHead.transform);
						ob.transform.localPosition = new Vector3(-0.001f,0.113f + heightOffset,0.004f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));	
			}else if(ob.name == "Helmet"){
				// The two helmet branches differ only slightly in position. Both set localScale to
				// a fixed 1.3, which overwrites rather than multiplies, so equipping the helmet
				// again does not grow it.
				if(sex == 1){
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.001f,0.1f, 0.055f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (-90,180, -180));	
					ob.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				}else{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0f, 0.0991f, 0.0469f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3 (-90,180, -180));	
					ob.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				}
				
			} else if (ob.name == "deckbrush") {
				// The deck brush stays on the torso; only its local pose is set.
				ob.transform.localPosition = new Vector3 (0.101f, -0.64f, -0.229f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-6.41f,86.5f,7.15f));
			}else if (ob.name == "Bunny" || ob.name == "Cat" || ob.name == "Bear") {
					// In this table the animal-eared items sit on the head with only a small
					// forward tilt.
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0,0.063f,0.043f);	
					ob.transform.localRotation = Quaternion.Euler (new Vector3 (18.9f,0,0));
				
			}else if (ob.name == "TeddyBear") {
				ob.transform.localPosition = new Vector3 (-0.07f, -0.098f, -0.262f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (12.39f,-14.94f,-26.46f));
				
			}else if (ob.name == "Halberd") {
				ob.transform.localPosition = new Vector3(0.03f,-0.231f,-0.029f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (-73.94f, -54.38f, 58.8f));
				
			}else if (ob.name == "Flail") {
				ob.transform.localPosition = new Vector3(-0.052f,0.014f,-0.056f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (5.36f,-178.3f,-37.1f));
				
			} else if (ob.name == "bow") {
				ob.transform.localPosition = new Vector3 (0.119f, 0.178f, -0.087f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3(-53.9f,-105.79f,89.38f));
				
			}else if (ob.name == "acustic_guitar") {
				ob.transform.localPosition = new Vector3 (0.157f, -0.068f, 0.186f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3(-6.43f,-4.94f,-37.87f));
				
			}else if(ob.name == "ZomOyaji_head"){
				ob.transform.SetParent(playerLeftHand.transform);
				ob.transform.localPosition = new Vector3(1.13f,-1.400f,-0.027f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 37.2f));	
			}else if(ob.name == "swimRing1"){
				// swimRing1 and swimRing2 share one pose, centred on the torso with no rotation.
				ob.transform.localPosition = new Vector3(0f,-0.087f,0f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));	
			}else if(ob.name == "swimRing2"){  
				ob.transform.localPosition = new Vector3(0f,-0.087f,0f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (0, 0, 0));	
			}else if (ob.name == "WaterCan") {
				ob.transform.SetParent (playerLeftHand.transform);
				ob.transform.localPosition = new Vector3(-0.160f,-0.040f,-0.108f);
				ob.transform.localRotation = Quaternion.Euler(new Vector3 (-13.3f, 80.18f, 177f));	
			}  else if (ob.name == "Shovel") {
				ob.transform.localPosition = new Vector3 (-0.224f, 0.631f, 0.077f);	
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (109.8f,-65.68f,55.7f));
				
			} else if (ob.name == "Ski") {
				ob.transform.localPosition = new Vector3 (0.001f, 0.082f, -0.245f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-99.3f,60.8f,-52.6f));
				
			} else if (ob.name == "bag") {
				// Only the bag's position depends on sex; the rotation below is the same for both.
				if (sex == 1) {
					ob.transform.localPosition = new Vector3 (0.311f, -0.197f, -0.0933f);
				} else {
					ob.transform.localPosition = new Vector3 (0.274f, -0.210f, -0.10f);
				}
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (26.9f, -87.6f, -5.36f));			
			} else if (ob.name == "bag2") {
				// As in the first table, this keeps the torso as parent and sets a torso-relative
				// pose.
				ob.transform.SetParent (playerTorso.transform);
				ob.transform.localPosition = new Vector3 (0.0447f, -0.0909f, -0.1841f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-95.1f, 103.824f, -16.734f));
			} else if (ob.name == "bag3") {
				ob.transform.SetParent (playerTorso.transform);
				ob.transform.localPosition = new Vector3 (0f, 0.09f, -0.15f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-90, 90, 0));
			} else if (ob.name == "shield") {
				ob.transform.localPosition = new Vector3(-0.216f,0.065f,0.2f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (0f,-39.5f,0f));
			
			}else if (ob.name == "Anbumask") {
				// Here the mask sits almost exactly at the head bone's origin with no rotation,
				// and the status name is then refreshed.
				ob.transform.SetParent(playerHead.transform);
				ob.transform.localPosition = new Vector3(0.0007f,- 0.0038f,0.0042f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3(0,0,0));
				 UpdateStatusName();
			}else if (ob.name == "Anbumask2") {
				ob.transform.SetParent(playerHead.transform);
				ob.transform.localPosition = new Vector3(0.001f,-1.729f,-0.212f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3(8.48f,0,0));
				 UpdateStatusName();
			}else if (ob.name == "Rock") {
				// The rock is placed on the head bone with no rotation.
				ob.transform.SetParent(playerHead.transform);
				ob.transform.localPosition = new Vector3(0f,1f,0f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3(0,0,0));
			}else if (ob.name == "Bat" || ob.name == "Bat2") {
				// Bat, Bat2 and Axe share this position in this table, but their rotations differ.
				ob.transform.localPosition = new Vector3 (-0.054f, 0.086f, -0.18f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-73.6f,304.0f,-192.0f));
			
			}else if (ob.name == "notepc") {
				ob.transform.localPosition = new Vector3 (-0.147f, 0.187f, -0.145f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (3.85f,-206.5f,-91.6f));
				
			} else if (ob.name == "Axe") {
				ob.transform.localPosition = new Vector3 (-0.054f, 0.086f, -0.18f);	
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (180.0f,-339.0f,74.0f));
				
			}  else if (ob.name == "Sword") {
				ob.transform.localPosition = new Vector3 (-0.15f, 0.52f, -0.07f);
								
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (72.0f,116f,-71f));
				
			} else if (ob.name == "M4_Rifle") {
				// M4_Rifle, Ak-47, Shotgun and UZI share this pose, while Mk98 gets its own below.
				ob.transform.localPosition = new Vector3 (-0.134f, 0.290f, -0.127f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (70.0f,78f,-15f));
				
			}  else if (ob.name == "Ak-47") {
				ob.transform.localPosition = new Vector3 (-0.134f, 0.290f, -0.127f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (70.0f,78f,-15f));
				
			} else if (ob.name == "Mk98") {
				ob.transform.localPosition = new Vector3 (0.016f, 0.101f, -0.126f);				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-70,-86f,-0.066f));
			} else if (ob.name == "Shotgun") {
				ob.transform.localPosition = new Vector3 (-0.134f, 0.290f, -0.127f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (70.0f,78f,-15f));
				
			}  else if (ob.name == "UZI") {
				ob.transform.localPosition = new Vector3 (-0.134f, 0.290f, -0.127f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (70.0f,78f,-15f));
				
			} else if (ob.name == "Pistol") {
				// Pistol uses the same pose in both tables, and Pistol2, listed only in this
				// table, copies it.
				ob.transform.localPosition = new Vector3 (0.12f, -0.14f, 0.012f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (78f,8.6f,1.91f));

			}  else if (ob.name == "Revolver") {
				ob.transform.localPosition = new Vector3 (0.1344f, -0.17f, 0.061f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-5.49f,-2.9f,87.86f));

			} else if (ob.name == "Pistol2") {
				ob.transform.localPosition = new Vector3 (0.12f, -0.14f, 0.012f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (78.0f,8.6f,1.91f));
				
			}else if (ob.name == "syringe") {
				ob.transform.localPosition = new Vector3 (0.177f, -0.037f, 0.010f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (170.0f,6.66f,-0.4f));
			}  else if (ob.name == "katana") {
				// katana, Claymore and Sword all share this pose in this table.
				ob.transform.localPosition = new Vector3 (-0.15f, 0.52f, -0.07f);				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (72.0f,116f,-71f));
				
			} else if (ob.name == "Claymore") {
				ob.transform.localPosition = new Vector3 (-0.15f, 0.52f, -0.07f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (72.0f,116f,-71f));
				
			} else if (ob.name == "tacticKnife") {
				ob.transform.localPosition = new Vector3(-0.05f,0.149f,-0.076f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (3.2f,0.349f,-80.0f));
				
			}  else if (ob.name == "Knife") {
				ob.transform.localPosition = new Vector3 (0.038f, 0.172f, -0.103f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (3.9f,-19.4f,-77.8f));
				
			} else if (ob.name == "Lighter") {
				ob.transform.localPosition = new Vector3 (0.161f, -0.26f, 0.04f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (12.6f, -100f, 3.3f));
			} else if (ob.name == "Broom") {
				ob.transform.localPosition = new Vector3 (0f, -0.2f, 0.12f);
				 
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (-40f, 0f, 0f));
			}else if (ob.name == "chair") {
				// The chair branches use the same values as in the first table, so chairs sit the
				// same way on every model.
				ob.transform.localPosition = new Vector3 (0, -0.222f, -0.29f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			
			}else if (ob.name == "Chair") {
				ob.transform.localPosition = new Vector3 (0, -0.222f, -0.29f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			} else if (ob.name == "RocketLauncher") {
				ob.transform.localPosition = new Vector3 (0.264f, 0.33f, -0.11f);
				
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (90, 0f, 97f));
				
			} else {
				// Any unlisted name goes to the left hand with zero rotation. The offset differs
				// from the first table's fallback, so the same unlisted object sits differently on
				// models 2 and 3.
				ob.transform.SetParent (playerLeftHand.transform);
				ob.transform.localPosition = new Vector3(-0.0488f,-0.0629f,0.0206f);
				ob.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			}
			
		}
	}
}
