/*
 * Switches a character between an animated state and a physics-driven ragdoll. For characters
 * whose mecanim object has a recognised name, restoreRagDoll swaps that model for its rag or noRag
 * prefab from Resources. On the way into ragdoll it copies the current pose across, then reruns
 * setupNPC, starts a delayed setup coroutine and links or unlinks the character's FixedJoint. For
 * other characters the model stays, and kinematic, drag and trigger state are set bone by bone. It
 * picks the skeleton by bone name: restoreRagDoll2 handles joint_ bones, restoreRagDoll3 handles
 * Root_M bones, and its own Hips-based list uses the ResetSpring helpers. Wherever isNoRagDoll is
 * written it ends equal to flag, and setCollider builds the box and limb colliders that the Hips
 * path expects.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// no2 indexes both Main.ch and Main.chcc. flag true means kinematic and animated, false
		/// means physics ragdoll. flag2 becomes isTrigger on the colliders touched in the bone
		/// paths; the model-swap paths ignore it.
		/// </summary>
		public void restoreRagDoll(int no2, bool flag, bool flag2)
		{
			GameObject chObj = Main.ch[no2];
			Character character = Main.chcc[no2];
			// The character's root Rigidbody takes flag before any branch runs, so it changes even
			// on calls that later return without swapping anything.
			character.rb.isKinematic = flag;
			GameObject newModel = null;
			// The three images are read from this component, not from character, so they are
			// hidden on every call, including calls that return early.
			if (this.SmileImage)
			{
				this.SmileImage.enabled = false;
			}
			if (this.NamidaImage)
			{
				this.NamidaImage.enabled = false;
			}
			if (this.WarnImage)
			{
				this.WarnImage.enabled = false;
			}
			// Type 50 swaps whole prefabs; each direction is taken only when the current model
			// name shows it is in the opposite state.
			if (character.type == 50 && character.mecanim != null)
			{
				if (!flag && (character.mecanim.name == "ZomOyaji_noRag" || character.mecanim.name == "zomOyaji"))
				{
					// existHead chooses between the headed and the headless ragdoll prefab.
					if (!character.existHead)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/ZomOyaji_nohead"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/ZomOyaji_rag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					// Stripping "(Clone)" keeps the instance name equal to the prefab name, which
					// the name tests here need on the next call. For example, loading
					// "Yandere/zomOyaji" yields "zomOyaji", which the ragdoll test above accepts.
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					Transform fromRoot = character.mecanim.transform;
					Transform toRoot = newModel.transform;
					// The pose is copied while the old model still exists, so it must run before
					// AllDestroy. Otherwise the ragdoll would start from the prefab's default
					// pose.
					main.CopyTransformRecursively(fromRoot, toRoot);
					main.AllDestroy(character.mecanim);
					character.mecanim = newModel.gameObject;
					// setupNPC gets false for the ragdoll model; DelaySetup2 is the ragdoll-side
					// follow-up and DelaySetup the animated one.
					character.setupNPC(no2, false);
					character.isNoRagDoll = false;
					base.StartCoroutine(this.DelaySetup2(character, newModel, no2));
				}
				else if (flag && (character.mecanim.name == "ZomOyaji_rag" || character.mecanim.name == "ZomOyaji_nohead"))
				{
					// No pose is copied in this direction; the animated prefab starts at the
					// character's local origin and its Animator takes over.
					UnityEngine.Object.Destroy(character.mecanim);
					newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/zomOyaji"), Vector3.zero, Quaternion.identity, this.transform);
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					character.anim = newModel.GetComponent<Animator>();
					character.anim.enabled = true;
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, true);
					base.StartCoroutine(this.DelaySetup(character, newModel, no2));
					// Only yaw is kept so the character stands upright again; for example, euler
					// angles (30, 90, 10) become (0, 90, 0).
					character.transform.rotation = Quaternion.Euler(0f, character.transform.rotation.eulerAngles.y, 0f);
					character.isNoRagDoll = true;
				}
				else
				{
					// Any other name/flag pair means the model is already in the requested state,
					// so the model and the joint are left unchanged.
					return;
				}
				if (flag)
				{
					// In the animated state the joint is released; in ragdoll it ties the
					// character root to the new model's root Rigidbody.
					character.GetComponent<FixedJoint>().connectedBody = null;
				}
				else
				{
					character.GetComponent<FixedJoint>().connectedBody = newModel.GetComponent<Rigidbody>();
				}
				return;
			}
			// Type 54 follows the same pattern, but copies the pose only below the Root_M child.
			if (character.type == 54 && character.mecanim != null)
			{
				if (!flag && character.mecanim.name == "zgirl_noRag")
				{
					newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/zgirl_rag"), Vector3.zero, Quaternion.identity, this.transform);
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					// Transform.Find with a plain name searches direct children only, so Root_M
					// must sit directly under both model roots.
					Transform fromRoot = character.mecanim.transform.Find("Root_M");
					Transform toRoot = newModel.transform.Find("Root_M");
					main.CopyTransformRecursively(fromRoot, toRoot);
					main.AllDestroy(character.mecanim);
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, false);
					character.isNoRagDoll = false;
					base.StartCoroutine(this.DelaySetup2(character, newModel, no2));
				}
				else if (flag && character.mecanim.name == "zgirl_rag")
				{
					// Here the old model is destroyed before the new one is loaded, since no pose
					// is carried back.
					main.AllDestroy(character.mecanim);
					newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/zgirl_noRag"), Vector3.zero, Quaternion.identity, this.transform);
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					character.anim = newModel.GetComponent<Animator>();
					character.anim.enabled = true;
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, true);
					base.StartCoroutine(this.DelaySetup(character, newModel, no2));
					character.transform.rotation = Quaternion.Euler(0f, character.transform.rotation.eulerAngles.y, 0f);
					character.isNoRagDoll = true;
				}
				else
				{
					return;
				}
				if (flag)
				{
					character.GetComponent<FixedJoint>().connectedBody = null;
				}
				else
				{
					character.GetComponent<FixedJoint>().connectedBody = newModel.GetComponent<Rigidbody>();
				}
				return;
			}
			if (character.mecanim != null)
			{
				// Generic models are matched by four noRag names, each paired with one rag prefab
				// below.
				if (!flag && (character.mecanim.name == "f02_h_noRag" || character.mecanim.name == "f05_h_noRag" || character.mecanim.name == "m01_h_noRag" || character.mecanim.name == "furyo_norag"))
				{
					// Hair objects are destroyed in both directions before the body model is
					// replaced.
					if (character.myHair)
					{
						UnityEngine.Object.Destroy(character.myHair.gameObject);
					}
					if (character.myHair2)
					{
						UnityEngine.Object.Destroy(character.myHair2.gameObject);
					}
					if (character.myHairObj)
					{
						UnityEngine.Object.Destroy(character.myHairObj.gameObject);
					}
					// The name test comes first, so "furyo" wins regardless of sex. Otherwise sex
					// 1 gives m01, and sex 0 with model 0 or 1 gives f02 or f05; for example, sex
					// 0 with model 1 loads f05_h_rag.
					if (character.mecanim.name == "furyo_norag")
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/furyo_rag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 1)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/m01_h_rag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 0 && character.model == 0)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/f02_h_rag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 0 && character.model == 1)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/f05_h_rag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					// PelvisRoot must be a direct child of both the old and the new model for the
					// pose copy to find it.
					Transform fromRoot = character.mecanim.transform.Find("PelvisRoot");
					Transform toRoot = newModel.transform.Find("PelvisRoot");
					main.CopyTransformRecursively(fromRoot, toRoot);
					main.AllDestroy(character.mecanim);
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, false);
					character.isNoRagDoll = false;
					base.StartCoroutine(this.DelaySetup2(character, newModel, no2));
				}
				else if (flag && (character.mecanim.name == "f02_h_rag" || character.mecanim.name == "f05_h_rag" || character.mecanim.name == "m01_h_rag" || character.mecanim.name == "furyo_rag"))
				{
					if (character.myHair)
					{
						UnityEngine.Object.Destroy(character.myHair.gameObject);
					}
					if (character.myHair2)
					{
						UnityEngine.Object.Destroy(character.myHair2.gameObject);
					}
					if (character.myHairObj)
					{
						UnityEngine.Object.Destroy(character.myHairObj.gameObject);
					}
					main.AllDestroy(character.mecanim);
					// This is the same name-to-prefab mapping as above, run in reverse toward the
					// noRag variants.
					if (character.mecanim.name == "furyo_rag")
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/furyo_norag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 1)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/m01_h_noRag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 0 && character.model == 0)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/f02_h_noRag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					else if (character.sex == 0 && character.model == 1)
					{
						newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/f05_h_noRag"), Vector3.zero, Quaternion.identity, this.transform);
					}
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					character.anim = newModel.GetComponent<Animator>();
					character.anim.enabled = true;
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, true);
					base.StartCoroutine(this.DelaySetup(character, newModel, no2));
					character.transform.rotation = Quaternion.Euler(0f, character.transform.rotation.eulerAngles.y, 0f);
					character.isNoRagDoll = true;
				}
				else if (!flag && character.mecanim.name == "Reimu_norag")
				{
					main.AllDestroy(character.mecanim);
					newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/Reimu_rag"), Vector3.zero, Quaternion.identity, this.transform);
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, false);
					base.StartCoroutine(this.DelaySetup2(character, newModel, no2));
					character.isNoRagDoll = false;
				}
				else if (flag && character.mecanim.name == "Reimu_rag")
				{
					main.AllDestroy(character.mecanim);
					newModel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Yandere/Reimu_norag"), Vector3.zero, Quaternion.identity, this.transform);
					newModel.name = newModel.name.Replace("(Clone)", string.Empty);
					newModel.transform.localPosition = Vector3.zero;
					newModel.transform.localRotation = Quaternion.identity;
					character.anim = newModel.GetComponent<Animator>();
					character.anim.enabled = true;
					character.mecanim = newModel.gameObject;
					character.setupNPC(no2, true);
					base.StartCoroutine(this.DelaySetup(character, newModel, no2));
					character.transform.rotation = Quaternion.Euler(0f, character.transform.rotation.eulerAngles.y, 0f);
					character.isNoRagDoll = true;
				}
				else
				{
					return;
				}
				if (flag)
				{
					// Same joint rule as the other swap branches: released when animated, linked
					// to the new root Rigidbody when ragdoll.
					character.GetComponent<FixedJoint>().connectedBody = null;
				}
				else
				{
					character.GetComponent<FixedJoint>().connectedBody = newModel.GetComponent<Rigidbody>();
				}
				return;
			}
			// This path is reached when no mecanim object exists. The Animator runs only when flag
			// is true, so animation and physics do not drive the bones at once.
			if (character.anim)
			{
				character.anim.enabled = flag;
			}
			GameObject bone;
			// If a type 50 character lacks joint_HipMaster, it falls through to the Root_M and
			// Hips checks below.
			if (character.type == 50)
			{
				bone = Character.FindDeep(chObj, "joint_HipMaster");
				if (bone != null)
				{
					// These lines set isNoRagDoll to the value of flag, in two steps.
					character.isNoRagDoll = false;
					if (flag)
					{
						character.isNoRagDoll = true;
					}
					this.restoreRagDoll2(no2, flag, flag2);
					return;
				}
			}
			if (character.model == 2 || character.model == 3 || character.type == 45 || character.type == 47 || character.type == 52 || character.type == 53)
			{
				// This is reached for model 2 or 3 or for types 45, 47, 52 and 53, and only when a
				// Root_M bone exists.
				bone = Character.FindDeep2(chObj, "Root_M");
				if (bone != null)
				{
					character.isNoRagDoll = false;
					if (flag)
					{
						character.isNoRagDoll = true;
					}
					this.restoreRagDoll3(no2, flag, flag2);
					// The levelling to yaw only happens when returning to the animated state.
					if (flag)
					{
						character.transform.rotation = Quaternion.Euler(0f, character.transform.rotation.eulerAngles.y, 0f);
					}
					return;
				}
			}
			bone = Character.FindDeep2(chObj, "Hips");
			if (bone == null)
			{
				// With no Hips bone, nothing past this point changes, and isNoRagDoll keeps its
				// old value.
				Debug.Log("not found Hips");
				return;
			}
			character.isNoRagDoll = false;
			if (flag)
			{
				character.isNoRagDoll = true;
			}
			// Hips and Spine must each carry a Rigidbody and a BoxCollider, which is the layout
			// setCollider creates.
			bone.GetComponent<Rigidbody>().isKinematic = flag;
			bone.GetComponent<Rigidbody>().drag = this.ragDrag;
			bone.GetComponent<BoxCollider>().isTrigger = flag2;
			GameObject spine = Character.FindDeep2(chObj, "Spine");
			spine.GetComponent<Rigidbody>().isKinematic = flag;
			spine.GetComponent<Rigidbody>().drag = this.ragDrag;
			spine.GetComponent<BoxCollider>().isTrigger = flag2;
			// ResetSpring searches this component's own gameObject rather than chObj, so the limbs
			// change only when no2 refers to this character. The two right-arm parts go through
			// ResetSpring2, which searches with FindDeep2.
			this.ResetSpring("Head", flag, flag2);
			this.ResetSpring("LeftUpLeg", flag, flag2);
			this.ResetSpring("LeftLeg", flag, flag2);
			this.ResetSpring("LeftFoot", flag, flag2);
			this.ResetSpring("RightUpLeg", flag, flag2);
			this.ResetSpring("RightLeg", flag, flag2);
			this.ResetSpring("RightFoot", flag, flag2);
			this.ResetSpring("LeftArm", flag, flag2);
			this.ResetSpring("LeftForeArm", flag, flag2);
			this.ResetSpring2("RightArm", flag, flag2);
			this.ResetSpring2("RightForeArm", flag, flag2);
		}

		/// <summary>
		/// Sets drag, kinematic state and trigger state on one named part under this gameObject. A
		/// missing part is skipped.
		/// </summary>
		private void ResetSpring(string name, bool flag, bool flag2)
		{
			GameObject part = Character.FindDeep(base.gameObject, name);
			if (part == null)
			{
				return;
			}
			part.GetComponent(typeof(Rigidbody));
			// A found part must carry a Rigidbody. Capsule and sphere colliders are each set if
			// present; box colliders are left alone.
			part.GetComponent<Rigidbody>().drag = this.ragDrag;
			part.GetComponent<Rigidbody>().isKinematic = flag;
			if (part.GetComponent<CapsuleCollider>())
			{
				part.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			if (part.GetComponent<SphereCollider>())
			{
				part.GetComponent<SphereCollider>().isTrigger = flag2;
			}
		}

		/// <summary>
		/// Same settings as ResetSpring, but the part is located with FindDeep2.
		/// </summary>
		private void ResetSpring2(string name, bool flag, bool flag2)
		{
			GameObject part = Character.FindDeep2(base.gameObject, name);
			if (part == null)
			{
				return;
			}
			part.GetComponent(typeof(Rigidbody));
			part.GetComponent<Rigidbody>().drag = this.ragDrag;
			part.GetComponent<Rigidbody>().isKinematic = flag;
			if (part.GetComponent<CapsuleCollider>())
			{
				part.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			if (part.GetComponent<SphereCollider>())
			{
				part.GetComponent<SphereCollider>().isTrigger = flag2;
			}
		}

		/// <summary>
		/// This overload searches under pa instead of this object, and quietly skips parts that
		/// have no Rigidbody.
		/// </summary>
		private void ResetSpring(string name, GameObject pa, bool flag, bool flag2)
		{
			GameObject part = Character.FindDeep(pa, name);
			if (part == null)
			{
				return;
			}
			if (part.GetComponent<Rigidbody>() == null)
			{
				return;
			}
			part.GetComponent<Rigidbody>().drag = this.ragDrag;
			part.GetComponent<Rigidbody>().isKinematic = flag;
			if (part.GetComponent<CapsuleCollider>())
			{
				part.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			if (part.GetComponent<SphereCollider>())
			{
				part.GetComponent<SphereCollider>().isTrigger = flag2;
			}
		}

		/// <summary>
		/// Handles the joint_-named skeleton. It sets the character root, HipMaster and Torso
		/// directly, then eleven limb joints, and the first two need a BoxCollider.
		/// </summary>
		private void restoreRagDoll2(int no2, bool flag, bool flag2)
		{
			GameObject chObj = Main.ch[no2];
			chObj.GetComponent<Rigidbody>().isKinematic = flag;
			GameObject hip = Character.FindDeep(chObj, "joint_HipMaster");
			hip.GetComponent<Rigidbody>().isKinematic = flag;
			hip.GetComponent<Rigidbody>().drag = this.ragDrag;
			hip.GetComponent<BoxCollider>().isTrigger = flag2;
			GameObject torso = Character.FindDeep(chObj, "joint_Torso");
			torso.GetComponent<Rigidbody>().isKinematic = flag;
			torso.GetComponent<Rigidbody>().drag = this.ragDrag;
			torso.GetComponent<BoxCollider>().isTrigger = flag2;
			// Each call looks up a parent bone first, so every named parent must exist under
			// chObj. The part itself is searched under this gameObject.
			this.ResetSpring2("joint_Head", Character.FindDeep(chObj, "joint_Torso").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_LeftHip", Character.FindDeep(chObj, "joint_HipMaster").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_LeftKnee", Character.FindDeep(chObj, "joint_LeftHip").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_LeftFoot", Character.FindDeep(chObj, "joint_LeftKnee").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_RightHip", Character.FindDeep(chObj, "joint_HipMaster").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_RightKnee", Character.FindDeep(chObj, "joint_RightHip").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_RightFoot", Character.FindDeep(chObj, "joint_RightKnee").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_LeftArm", Character.FindDeep(chObj, "joint_Torso").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_LeftElbow", Character.FindDeep(chObj, "joint_LeftArm").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_RightArm", Character.FindDeep(chObj, "joint_Torso").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("joint_RightElbow", Character.FindDeep(chObj, "joint_RightArm").GetComponent<Rigidbody>(), flag, flag2);
		}

		/// <summary>
		/// Finds the part with FindDeep under this gameObject and applies drag, isKinematic and
		/// isTrigger. The part must have a Rigidbody.
		/// </summary>
		private void ResetSpring2(string name, Rigidbody parent, bool flag, bool flag2)
		{
			GameObject part = Character.FindDeep(base.gameObject, name);
			if (part == null)
			{
				return;
			}
			part.GetComponent<Rigidbody>().drag = this.ragDrag;
			part.GetComponent<Rigidbody>().isKinematic = flag;
			if (part.GetComponent<CapsuleCollider>())
			{
				part.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			if (part.GetComponent<SphereCollider>())
			{
				part.GetComponent<SphereCollider>().isTrigger = flag2;
			}
		}

		/// <summary>
		/// Handles the Root_M skeleton. The root and Spine1_M may carry a box collider, a capsule
		/// collider, or both; each one present gets flag2.
		/// </summary>
		private void restoreRagDoll3(int no2, bool flag, bool flag2)
		{
			GameObject chObj = Main.ch[no2];
			chObj.GetComponent<Rigidbody>().isKinematic = flag;
			GameObject root = Character.FindDeep2(chObj, "Root_M");
			root.GetComponent<Rigidbody>().isKinematic = flag;
			root.GetComponent<Rigidbody>().drag = this.ragDrag;
			if (root.GetComponent<BoxCollider>())
			{
				root.GetComponent<BoxCollider>().isTrigger = flag2;
			}
			if (root.GetComponent<CapsuleCollider>())
			{
				root.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			GameObject spine = Character.FindDeep2(chObj, "Spine1_M");
			spine.GetComponent<Rigidbody>().isKinematic = flag;
			spine.GetComponent<Rigidbody>().drag = this.ragDrag;
			if (spine.GetComponent<BoxCollider>())
			{
				spine.GetComponent<BoxCollider>().isTrigger = flag2;
			}
			if (spine.GetComponent<CapsuleCollider>())
			{
				spine.GetComponent<CapsuleCollider>().isTrigger = flag2;
			}
			// All nine limb parts receive the Root_M Rigidbody, so this skeleton is not chained
			// segment by segment.
			this.ResetSpring2("Head_M", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Hip_L", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Knee_L", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Hip_R", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Knee_R", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Shoulder_L", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Elbow_L", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Shoulder_R", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
			this.ResetSpring2("Elbow_R", Character.FindDeep2(chObj, "Root_M").GetComponent<Rigidbody>(), flag, flag2);
		}

		/// <summary>
		/// Adds box colliders to Hips and Spine, then limb colliders, with isTrigger set from flag.
		/// </summary>
		private void setCollider(bool flag)
		{
			GameObject root = base.gameObject;
			GameObject hips = Character.FindDeep(root, "Hips");
			// If Hips already has a BoxCollider, GetComponent returns the first one, which may not
			// be the one just added.
			hips.AddComponent(typeof(BoxCollider));
			hips.GetComponent<BoxCollider>().isTrigger = flag;
			// Both boxes are 0.18 by 0.2 by 0.2. The Hips box is centred 0.096 below its pivot and
			// the Spine box 0.1 above it, both shifted 0.016 back on z.
			hips.GetComponent<BoxCollider>().size = new Vector3(0.18f, 0.2f, 0.2f);
			hips.GetComponent<BoxCollider>().center = new Vector3(0f, -0.096f, -0.016f);
			GameObject spine = Character.FindDeep(root, "Spine");
			spine.AddComponent(typeof(BoxCollider));
			spine.GetComponent<BoxCollider>().isTrigger = flag;
			spine.GetComponent<BoxCollider>().size = new Vector3(0.18f, 0.2f, 0.2f);
			spine.GetComponent<BoxCollider>().center = new Vector3(0f, 0.1f, -0.016f);
			// Each limb gets the Rigidbody of the bone above it: Head and upper arms use Spine,
			// and upper legs use Hips. Lower segments use the previous segment, which is handled
			// earlier in this list.
			this.setPartsCollider("Head", Character.FindDeep(root, "Spine").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("LeftUpLeg", Character.FindDeep(root, "Hips").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("LeftLeg", Character.FindDeep(root, "LeftUpLeg").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("LeftFoot", Character.FindDeep(root, "LeftLeg").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("RightUpLeg", Character.FindDeep(root, "Hips").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("RightLeg", Character.FindDeep(root, "RightUpLeg").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("RightFoot", Character.FindDeep(root, "RightLeg").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("LeftArm", Character.FindDeep(root, "Spine").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("LeftForeArm", Character.FindDeep(root, "LeftArm").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("RightArm", Character.FindDeep(root, "Spine").GetComponent<Rigidbody>(), flag);
			this.setPartsCollider("RightForeArm", Character.FindDeep(root, "RightArm").GetComponent<Rigidbody>(), flag);
		}
	}
}
