/*
 * Binds a spawned NPC's scene objects to its record and switches its animation and navigation on
 * or off. setupNPC takes an index into the parallel tables Main.ch (the character GameObjects) and
 * Main.chcc (their Character components). It searches the hierarchy of Main.ch[no2] by child name
 * with FindDeep or FindDeep2 and stores the bones, renderers and UI pieces it finds on
 * Main.chcc[no2]. Type 50 and type 54 each have their own branch; every other type first wires the
 * speech balloon UI, then splits again on 45, on 47/52/53, on 49/56, or falls to the default rig.
 * The bool flag chooses between enabling (true) and disabling (false) the Animator and
 * NavMeshAgent, and many lookups run only while a field is still null, so repeated calls keep
 * earlier bindings.
 */
using UnityEngine;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// no2 indexes both Main.ch and Main.chcc. Besides those entries, the method also reads or
		/// writes this component's own main, ob1, ob2, type, model and holdItem2, so which
		/// component it is called on matters.
		/// </summary>
		public void setupNPC(int no2, bool flag)
		{
			// Index 2 is skipped entirely, and no field of its record is touched.
			if (no2 == 2)
			{
				return;
			}
			// main is looked up once from the root object "/Main" and cached; in this method it is
			// used only by setupHair in the default branch.
			if (main == null)
			{
				main = GameObject.Find("/Main").GetComponent<Main>();
			}
			if (Main.chcc[no2].type == 50)
			{
				// playerHead acts as a done-marker. Once it is set, later calls skip the bone
				// lookups and go straight to the Animator and agent toggle; the block also needs a
				// joint_Head child to exist.
				if (Main.chcc[no2].playerHead == null && FindDeep(Main.ch[no2], "joint_Head"))
				{
					// Each lookup runs only while mecanim is still null, so the first hit wins.
					// With flag true the order is ZomOyaji_noRag, then zomOyaji; with flag false
					// it is ZomOyaji_rag, then ZomOyaji_nohead.
					if (Main.chcc[no2].mecanim == null && flag)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "ZomOyaji_noRag");
					}
					if (Main.chcc[no2].mecanim == null && !flag)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "ZomOyaji_rag");
					}
					if (Main.chcc[no2].mecanim == null && !flag)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "ZomOyaji_nohead");
					}
					if (Main.chcc[no2].mecanim == null && flag)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "zomOyaji");
					}
					Main.chcc[no2].playerHead = FindDeep(Main.ch[no2], "joint_Head");
					Main.chcc[no2].playerHipmaster = FindDeep(Main.ch[no2], "joint_HipMaster");
					// GetComponent is called directly on the search result, so a missing U_Char
					// child throws here.
					Main.chcc[no2].skinRender = FindDeep(Main.ch[no2], "U_Char").GetComponent<SkinnedMeshRenderer>();
					// Only with flag false are the torso, hands and neck bound and the character's
					// FixedJoint linked to the HipMaster Rigidbody. This needs a FixedJoint on
					// Main.ch[no2] and a Rigidbody on joint_HipMaster.
					if (!flag)
					{
						Main.chcc[no2].playerTorso = FindDeep(Main.ch[no2], "joint_Torso");
						Main.chcc[no2].playerRightHand = FindDeep(Main.ch[no2], "RightHand");
						Main.chcc[no2].playerLeftHand = FindDeep(Main.ch[no2], "LeftHand");
						Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "joint_Neck");
						Main.ch[no2].GetComponent<FixedJoint>().connectedBody = Main.chcc[no2].playerHipmaster.GetComponent<Rigidbody>();
					}
					// With flag true the torso is never looked up, so the hip bone stands in for
					// it; a torso bound by an earlier call is kept.
					if (Main.chcc[no2].playerTorso == null && Main.chcc[no2].playerHipmaster != null)
					{
						Main.chcc[no2].playerTorso = Main.chcc[no2].playerHipmaster;
					}
				}
				// The Animator is taken from the mecanim object only if none is cached yet.
				// Animator and agent are switched on together, and only when both exist, so a
				// missing agent leaves the Animator's enabled state as it was.
				if (flag)
				{
					if (Main.chcc[no2].anim == null && Main.chcc[no2].mecanim)
					{
						Main.chcc[no2].anim = Main.chcc[no2].mecanim.GetComponent<Animator>();
					}
					if (Main.chcc[no2].anim && Main.chcc[no2].agent != null)
					{
						Main.chcc[no2].anim.enabled = true;
						Main.chcc[no2].agent.enabled = true;
						Main.chcc[no2].agent.updatePosition = true;
						Main.chcc[no2].agent.updateRotation = true;
						Main.chcc[no2].timer5 = -1f;
					}
				}
				else
				{
					// On disable, each component is switched off on its own when present, so a
					// null agent does not keep the Animator running.
					if (Main.chcc[no2].anim)
					{
						Main.chcc[no2].anim.enabled = false;
					}
					if (Main.chcc[no2].agent)
					{
						Main.chcc[no2].agent.enabled = false;
					}
				}
				return;
			}
			else if (Main.chcc[no2].type == 54)
			{
				// Type 54 takes the Animator from the component this method runs on, not from
				// Main.ch[no2], and only when flag is true; flag false disables nothing.
				if (flag)
				{
					Main.chcc[no2].anim = GetComponent<Animator>();
				}
				// All six bones are resolved again on every call, overwriting earlier values; the
				// Neck bone uses FindDeep, the rest FindDeep2.
				Main.chcc[no2].playerHead = FindDeep2(Main.ch[no2], "Head_M");
				Main.chcc[no2].playerTorso = FindDeep2(Main.ch[no2], "Spine1_M");
				Main.chcc[no2].playerHipmaster = FindDeep2(Main.ch[no2], "Root_M");
				Main.chcc[no2].playerRightHand = FindDeep2(Main.ch[no2], "Wrist_R");
				Main.chcc[no2].playerLeftHand = FindDeep2(Main.ch[no2], "Wrist_L");
				Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "Neck");
				// This needs a FixedJoint on the character and a Rigidbody on Root_M.
				Main.ch[no2].GetComponent<FixedJoint>().connectedBody = Main.chcc[no2].playerHipmaster.GetComponent<Rigidbody>();
				return;
			}
			else
			{
				// The condition covers types 5 and below, 40 and 41. Pen and chalk props are each
				// looked up only while unbound.
				if (Main.chcc[no2].type <= 5 || Main.chcc[no2].type == 40 || Main.chcc[no2].type == 41)
				{
					if (Main.chcc[no2].ob1 == null)
					{
						Main.chcc[no2].ob1 = FindDeep(Main.ch[no2], "writing_implements01_pen");
						if (Main.chcc[no2].ob1 != null && Main.chcc[no2].ob1.active)
						{
							ob1.SetActive(false);
						}
					}
					if (Main.chcc[no2].ob2 == null)
					{
						Main.chcc[no2].ob2 = FindDeep(Main.ch[no2], "chalk01_white");
						if (Main.chcc[no2].ob2 != null && Main.chcc[no2].ob2.active)
						{
							ob2.SetActive(false);
						}
					}
				}
				// Each UI piece is looked up only while its field is null. Fukidasi is searched
				// under the balloon, while the other pieces are searched under the whole
				// character.
				if (Main.chcc[no2].Baloon == null)
				{
					Main.chcc[no2].Baloon = FindDeep(Main.ch[no2], "characterUI");
				}
				if (Main.chcc[no2].Fukidasi == null)
				{
					Main.chcc[no2].Fukidasi = FindDeep(Main.chcc[no2].Baloon, "FukidasiImage");
				}
				if (Main.chcc[no2].FukidasiImage == null)
				{
					// These lookups call GetComponent or .transform on the search result, so each
					// throws when its named child is absent.
					Main.chcc[no2].FukidasiImage = FindDeep(Main.ch[no2], "FukidasiImage").GetComponent<SpriteRenderer>();
				}
				if (Main.chcc[no2].SmileImage == null)
				{
					Main.chcc[no2].SmileImage = FindDeep(Main.ch[no2], "SmileImage").GetComponent<SpriteRenderer>();
				}
				if (Main.chcc[no2].SmileTransform == null)
				{
					Main.chcc[no2].SmileTransform = FindDeep(Main.ch[no2], "SmileImage").transform;
				}
				if (Main.chcc[no2].NamidaImage == null)
				{
					Main.chcc[no2].NamidaImage = FindDeep(Main.ch[no2], "NamidaImage").GetComponent<SpriteRenderer>();
				}
				if (Main.chcc[no2].NamidaTransform == null)
				{
					Main.chcc[no2].NamidaTransform = FindDeep(Main.ch[no2], "NamidaImage").transform;
				}
				if (Main.chcc[no2].WarnImage == null)
				{
					Main.chcc[no2].WarnImage = FindDeep(Main.ch[no2], "WarnImage").GetComponent<SpriteRenderer>();
				}
				if (Main.chcc[no2].WarnTransform == null)
				{
					Main.chcc[no2].WarnTransform = FindDeep(Main.ch[no2], "WarnImage").transform;
				}
				if (Main.chcc[no2].fukidasi == null)
				{
					Main.chcc[no2].fukidasi = FindDeep(Main.ch[no2], "FukidasiText").GetComponent<TextMesh>();
				}

				if (Main.chcc[no2].StatusText == null)
				{
					Main.chcc[no2].StatusText = FindDeep(Main.ch[no2], "StatusText").GetComponent<TextMesh>();
				}
				if (Main.chcc[no2].StatusTextOutline == null)
				{
					Main.chcc[no2].StatusTextOutline = FindDeep(Main.ch[no2], "StatusTextOutline").GetComponent<TextMesh>();
				}
				// Type 45 gets no HeartParticle lookup.
				if (Main.chcc[no2].type != 45 && Main.chcc[no2].heart == null)
				{
					Main.chcc[no2].heart = FindDeep(Main.ch[no2], "HeartParticle").GetComponent<ParticleSystem>();
				}
				// Runs on every call, after StatusText and StatusTextOutline have been bound.
				Main.chcc[no2].UpdateStatusName();
				// The icons and speech bubble are hidden and the balloon root is shown, so each
				// call resets the UI. The bubble text is then restored from preTalkText.
				if (Main.chcc[no2].FukidasiImage != null)
				{
					Main.chcc[no2].FukidasiImage.enabled = false;
				}
				if (Main.chcc[no2].NamidaImage != null)
				{
					Main.chcc[no2].NamidaImage.enabled = false;
				}
				if (Main.chcc[no2].SmileImage != null)
				{
					Main.chcc[no2].SmileImage.enabled = false;
				}
				if (Main.chcc[no2].WarnImage != null)
				{
					Main.chcc[no2].WarnImage.enabled = false;
				}
				if (Main.chcc[no2].Fukidasi)
				{
					Main.chcc[no2].Fukidasi.SetActive(false);
				}
				if (Main.chcc[no2].Baloon)
				{
					Main.chcc[no2].Baloon.SetActive(true);
				}
				if (Main.chcc[no2].fukidasi)
				{
					Main.chcc[no2].fukidasi.text = Main.chcc[no2].preTalkText;
				}
				// Type 45 binds the same bones as type 54 plus gunfire, but leaves the FixedJoint
				// untouched; with flag false it leaves anim as it was.
				if (Main.chcc[no2].type == 45)
				{
					if (flag)
					{
						Main.chcc[no2].anim = GetComponent<Animator>();
					}
					Main.chcc[no2].playerHead = FindDeep2(Main.ch[no2], "Head_M");
					Main.chcc[no2].playerTorso = FindDeep2(Main.ch[no2], "Spine1_M");
					Main.chcc[no2].playerHipmaster = FindDeep2(Main.ch[no2], "Root_M");
					Main.chcc[no2].playerRightHand = FindDeep2(Main.ch[no2], "Wrist_R");
					Main.chcc[no2].playerLeftHand = FindDeep2(Main.ch[no2], "Wrist_L");
					Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "Neck");
					Main.chcc[no2].gunfire = FindDeep2(Main.ch[no2], "gunFire").transform;
					return;
				}
				else if (Main.chcc[no2].type == 47 || Main.chcc[no2].type == 52 || Main.chcc[no2].type == 53)
				{
					if (flag)
					{
						Main.chcc[no2].anim = GetComponent<Animator>();
					}
					Main.chcc[no2].playerHead = FindDeep2(Main.ch[no2], "Head_M");
					Main.chcc[no2].playerTorso = FindDeep2(Main.ch[no2], "Spine1_M");
					Main.chcc[no2].playerHipmaster = FindDeep2(Main.ch[no2], "Root_M");
					Main.chcc[no2].playerRightHand = FindDeep2(Main.ch[no2], "Wrist_R");
					Main.chcc[no2].playerLeftHand = FindDeep2(Main.ch[no2], "Wrist_L");
					Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "Neck");
					return;
				}
				else if (Main.chcc[no2].type == 49 || Main.chcc[no2].type == 56)
				{
					// Tries Reimu_norag first, then Reimu_rag, keeping any value already set.
					if (Main.chcc[no2].mecanim == null)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "Reimu_norag");
					}
					if (Main.chcc[no2].mecanim == null)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "Reimu_rag");
					}
					// Bones are bound once, while the torso is unbound and a joint_Torso child
					// exists. Here the FixedJoint is linked whatever flag says.
					if (Main.chcc[no2].playerTorso == null && FindDeep(Main.ch[no2], "joint_Torso"))
					{
						Main.chcc[no2].skinRender = FindDeep(Main.ch[no2], "U_Char_0").GetComponent<SkinnedMeshRenderer>();
						Main.chcc[no2].playerHead = FindDeep(Main.ch[no2], "joint_Head");
						Main.chcc[no2].playerTorso = FindDeep(Main.ch[no2], "joint_Torso");
						Main.chcc[no2].playerHipmaster = FindDeep(Main.ch[no2], "joint_HipMaster");
						Main.chcc[no2].playerRightHand = FindDeep(Main.ch[no2], "RightHand");
						Main.chcc[no2].playerLeftHand = FindDeep(Main.ch[no2], "LeftHand");
						Main.chcc[no2].skinRender = FindDeep(Main.ch[no2], "U_Char").GetComponent<SkinnedMeshRenderer>();
						Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "joint_Neck");
						Main.ch[no2].GetComponent<FixedJoint>().connectedBody = Main.chcc[no2].playerHipmaster.GetComponent<Rigidbody>();
					}
					// Same enable and disable rules as the type 50 branch.
					if (flag)
					{
						if (Main.chcc[no2].anim == null && Main.chcc[no2].mecanim)
						{
							Main.chcc[no2].anim = Main.chcc[no2].mecanim.GetComponent<Animator>();
						}
						if (Main.chcc[no2].anim && Main.chcc[no2].agent != null)
						{
							Main.chcc[no2].anim.enabled = true;
							Main.chcc[no2].agent.enabled = true;
							Main.chcc[no2].agent.updatePosition = true;
							Main.chcc[no2].agent.updateRotation = true;
							Main.chcc[no2].timer5 = -1f;
						}
					}
					else
					{
						if (Main.chcc[no2].anim)
						{
							Main.chcc[no2].anim.enabled = false;
						}
						if (Main.chcc[no2].agent)
						{
							Main.chcc[no2].agent.enabled = false;
						}
					}
					return;
				}
				else
				{
					// Candidate names are tried in a fixed order while mecanim stays null. For
					// example, with type 0, sex 0 and model 1, the furyo checks fail on type and
					// the f02 checks fail on model, so f05_h_noRag and then f05_h_rag are tried. A
					// type 48 with no furyo object falls through to the sex and model checks.
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].type == 48)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "furyo_norag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].type == 48)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "furyo_rag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 0 && Main.chcc[no2].model == 0)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "f02_h_noRag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 0 && Main.chcc[no2].model == 0)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "f02_h_rag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 0 && Main.chcc[no2].model == 1)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "f05_h_noRag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 0 && Main.chcc[no2].model == 1)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "f05_h_rag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 1)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "m01_h_noRag");
					}
					if (Main.chcc[no2].mecanim == null && Main.chcc[no2].sex == 1)
					{
						Main.chcc[no2].mecanim = FindDeep(Main.ch[no2], "m01_h_rag");
					}
					// The Animator is cached only when none is set yet.
					if (Main.chcc[no2].anim == null && Main.chcc[no2].mecanim != null)
					{
						Main.chcc[no2].anim = mecanim.GetComponent<Animator>();
					}
					// Two rig layouts are told apart by whether a Spine1_M or a Spine child
					// exists, and only while the torso is unbound. The Spine1_M layout does not
					// link the FixedJoint.
					if (Main.chcc[no2].playerTorso == null && FindDeep(Main.ch[no2], "Spine1_M"))
					{
						Main.chcc[no2].playerHead = FindDeep2(Main.ch[no2], "Head_M");
						Main.chcc[no2].playerTorso = FindDeep2(Main.ch[no2], "Spine1_M");
						Main.chcc[no2].playerHipmaster = FindDeep2(Main.ch[no2], "Root_M");
						Main.chcc[no2].playerRightHand = FindDeep2(Main.ch[no2], "Wrist_R");
						Main.chcc[no2].playerLeftHand = FindDeep2(Main.ch[no2], "Wrist_L");
						Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "Neck");
						// Hair, eye colour, glasses and costume come from the record's own fields;
						// myHairMeganeSetup follows setupHair.
						main.setupHair(no2, Main.chcc[no2].hairNo, Main.chcc[no2].rev, Main.chcc[no2].hairColor, Main.chcc[no2].eyeColor, Main.chcc[no2].megane, Main.chcc[no2].cosNo);
						Main.chcc[no2].myHairMeganeSetup();
					}
					else if (Main.chcc[no2].playerTorso == null && FindDeep(Main.ch[no2], "Spine"))
					{
						Main.chcc[no2].playerHead = FindDeep(Main.ch[no2], "Head");
						if (type == 4)
						{
							// "(Clone)" is stripped from each instantiated name before the item is
							// equipped.
							GameObject gameObject = (GameObject)Instantiate(Resources.Load("nurseHat"), Vector3.zero, Quaternion.identity);
							gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
							AcceEquip(gameObject);
						}
						if (type == 46 || type == 57)
						{
							GameObject gameObject;
							// With model 0, types 46 and 57 get healthMask. Other models get
							// healthMask2 and ribbon 5, and their hairNo is set to 34 before
							// setupHair further down reads it.
							if (model == 0)
							{
								gameObject = (GameObject)Instantiate(Resources.Load("healthMask"), Vector3.zero, Quaternion.identity);
							}
							else
							{
								Main.chcc[no2].hairNo = 34;
								Main.chcc[no2].height = 1.0f;

								gameObject = (GameObject)Instantiate(Resources.Load("healthMask2"), Vector3.zero, Quaternion.identity);

								GameObject item = Instantiate<GameObject>((GameObject)Resources.Load("ribbon 5"), Vector3.zero, Quaternion.identity);
								item.name = item.name.Replace("(Clone)", string.Empty);
								Main.chcc[no2].AcceEquip(item);

							}
							gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
							// The mask is also stored in this component's holdItem2.
							holdItem2 = gameObject;
							Main.chcc[no2].AcceEquip(gameObject);
						}
						Main.chcc[no2].playerTorso = FindDeep(Main.ch[no2], "Spine");
						Main.chcc[no2].playerHipmaster = FindDeep(Main.ch[no2], "Hips");
						Main.chcc[no2].playerRightHand = FindDeep(Main.ch[no2], "RightHand");
						Main.chcc[no2].playerLeftHand = FindDeep(Main.ch[no2], "LeftHand");
						Main.chcc[no2].playerNeck = FindDeep(Main.ch[no2], "Neck");
						Main.ch[no2].GetComponent<FixedJoint>().connectedBody = Main.chcc[no2].playerHipmaster.GetComponent<Rigidbody>();
						// Females with model 0 or 1 use f02_h_Merged; if it is missing, the index
						// is logged instead of throwing. For males, GetComponent is called
						// directly on the search, so a missing m01_schoolwear_000_h throws.
						if (Main.chcc[no2].sex == 0 && Main.chcc[no2].skinRender == null && Main.chcc[no2].model <= 1)
						{
							GameObject gameObject2 = FindDeep(Main.ch[no2], "f02_h_Merged");
							if (gameObject2 != null)
							{
								Main.chcc[no2].skinRender = gameObject2.GetComponent<SkinnedMeshRenderer>();
							}
							else
							{
								Debug.Log("Error #" + no2);
							}
						}
						if (Main.chcc[no2].sex == 1 && Main.chcc[no2].skinRender == null)
						{
							Main.chcc[no2].skinRender = FindDeep(Main.ch[no2], "m01_schoolwear_000_h").GetComponent<SkinnedMeshRenderer>();
						}
						if (Main.chcc[no2] != null)
						{
							main.setupHair(no2, Main.chcc[no2].hairNo, Main.chcc[no2].rev, Main.chcc[no2].hairColor, Main.chcc[no2].eyeColor, Main.chcc[no2].megane, Main.chcc[no2].cosNo);
							Main.chcc[no2].myHairMeganeSetup();
						}
					}
					// Unlike the other branches, the Animator is enabled even without an agent.
					// Its pose parameters are cleared to false, speed is set to 0 and isCrouch is
					// reset.
					if (flag)
					{
						if (Main.chcc[no2].anim)
						{
							Main.chcc[no2].anim.enabled = true;
							Main.chcc[no2].anim.SetBool("Aim", false);
							Main.chcc[no2].anim.SetBool("AimP", false);
							Main.chcc[no2].anim.SetBool("SitDown", false);
							Main.chcc[no2].anim.SetBool("SitDown2", false);
							Main.chcc[no2].anim.SetBool("Crouch", false);
							Main.chcc[no2].anim.SetBool("APPREHENDED", false);
							Main.chcc[no2].anim.SetFloat("speed", 0f);
						}
						if (Main.chcc[no2].agent != null)
						{
							Main.chcc[no2].timer5 = -1f;
							Main.chcc[no2].agent.enabled = true;
							Main.chcc[no2].agent.updatePosition = true;
							Main.chcc[no2].agent.updateRotation = true;
						}
						Main.chcc[no2].isCrouch = false;
					}
					else
					{
						// On disable, each component is switched off independently when present.
						if (Main.chcc[no2].anim)
						{
							Main.chcc[no2].anim.enabled = false;
						}
						if (Main.chcc[no2].agent)
						{
							Main.chcc[no2].agent.enabled = false;
						}
					}
					return;
				}
			}
		}
	}
}
