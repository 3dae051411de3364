/*
 * Drives a character from the input axes: each frame it turns the object toward a camera-relative
 * direction and moves it forward at a speed built from the axis values, feeding that speed to the
 * Animator too. Buttons toggle crouch, fire a swing trigger, or probe the navigation mesh around
 * the character and log reachable points. At start it looks up face bones by name and makes the
 * physics bones kinematic triggers, so animation rather than physics positions them. A set of face
 * methods writes blend-shape weights, chosen by the object's name, onto the renderer held in
 * SkinnedMesh, and they return early while that field is unset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.AI;

namespace Yandere
{
	public class test : MonoBehaviour
	{
		/// <summary>
		/// Fetched in Awake; Update uses it to test straight-line reachability on the navigation
		/// mesh.
		/// </summary>
		public NavMeshAgent agent;
		private int frameCount;
		private float nextTime;
		private Text fpsText;
		/// <summary>
		/// Horizontal and vertical axis values, each from -1 to 1, read every frame.
		/// </summary>
		private float ax,ay;
		public int dance;
		private float timer;
		private Rigidbody rb;
		private GameObject _canvas;
		private SkinnedMeshRenderer SkinnedMesh;
		private Animator anim;
		/// <summary>
		/// Crouch state, copied into the Animator's "Crouch" bool on each toggle.
		/// </summary>
		private bool isCrouch;
		private float gravity=0.98f;
		public int no;
		private GameObject camera;
		private GameObject pf;
		private Text fpsText2;
		private GameObject eyeRight;
		private GameObject eyeLeft;
		private GameObject mayuRight;
		private GameObject mayuLeft;
		private GameObject jaw;
		private GameObject ball;
		private float ballvx;
		private float ballvz;
		private float ballvy;
		private float goalTime;
		private Vector3 goal;
		private bool turn;
		private GameObject goalCube;

		Vector3 input;
		Transform cameraTransform;
		CharacterController cc;


		/// <summary>
		/// Caches components before any Start runs. The camera is found by the object name
		/// "Camera", so if no such object exists this throws.
		/// </summary>
		void Awake ()
		{
			agent = GetComponent<NavMeshAgent> ();
			cc = GetComponent<CharacterController> ();
			cameraTransform = GameObject.Find ("Camera").transform;
		}

		// Use this for initialization
		void Start ()
		{
			// FindDeep matches by substring and includes inactive objects, so each lookup gets the
			// first transform in hierarchy order whose name contains the text.
			jaw =FindDeep(gameObject,"jaw");
			mayuLeft =FindDeep(gameObject,"eyebrow_b_Left");
			mayuRight =FindDeep(gameObject,"eyebrow_b_Right");
			eyeLeft =FindDeep(gameObject,"eye_Right");
			eyeRight =FindDeep(gameObject,"eye_Left");
			anim = GetComponent<Animator>();
			timer=0f;

			// Passing true, true makes every ragdoll bone kinematic and its collider a trigger, so
			// the Animator drives the bones and they do not push other bodies.
			restoreRagDoll(true,true);
		}

		void Update ()
		{
			float velocity=0f;

			ax = Input.GetAxis ("Horizontal");
			ay = Input.GetAxis ("Vertical");
			// Worked: a full diagonal stick (1,1) gives 2×12=24, and a single full axis gives 12.
			velocity=ax*ax+ay*ay;
			velocity*=12;
			anim.SetFloat ("speed",velocity);
			// Truncation starts movement only once ax²+ay² reaches 1/12, a stick deflection of
			// about 0.29, so it acts as a dead zone; the Animator still receives the smaller
			// speed.
			if((int)velocity!=0)
			{
				Vector3 forward=cameraTransform.right*ax+cameraTransform.forward*ay;
				Quaternion q2 = Quaternion.LookRotation(forward);
				// Only the yaw of the look rotation is kept, so camera pitch never tilts the
				// character.
				transform.rotation = Quaternion.Euler(0,q2.eulerAngles.y,0);
				// Moves the character velocity units per second along its new facing.
				transform.position+=transform.forward*velocity*Time.deltaTime;
			}
			if (Input.GetKeyDown ("joystick button 1")) {
				isCrouch = !isCrouch;
				anim.SetBool ("Crouch", isCrouch);
			}
			if (Input.GetKeyDown ("joystick button 2")) {
				anim.SetTrigger ("Swing");
			}

			NavMeshHit hit;
			// Tries 50 random points in a 10-unit cube centred on the character.
			if (Input.GetKeyDown ("joystick button 0")) {
				float range=5f;
				for(int i=0;i<50;++i) {
					Vector3 pos=transform.position;
					pos+=Vector3.forward*UnityEngine.Random.Range (-range,range);
					pos+=Vector3.right*UnityEngine.Random.Range (-range,range);
					pos+=Vector3.up*UnityEngine.Random.Range (-range,range);
					// Snaps the point to the nearest navigation-mesh position within 5 units,
					// limited to area bit 0; points with none nearby are skipped.
					bool flag1=NavMesh.SamplePosition (pos,out hit,5f,1);
					if(!flag1) continue;
					pos=hit.position;
					// agent.Raycast returns true when the straight path along the mesh from the
					// agent to pos is blocked, so only unobstructed points reach the log.
					bool flag2=agent.Raycast (pos,out hit);
					if(flag2) continue;
					Debug.Log("flag="+flag1+"/"+flag2+" x="+pos.x+" y="+pos.y+" z="+pos.z);
				}
			}
		}

		/// <summary>
		/// Moves the eye objects found in Start to fixed local offsets; both must have been found.
		/// </summary>
		private void DeadFace2 ()
		{ //死
			eyeRight.transform.localPosition=new Vector3(-0.02089f,+0.0113f,+0.023207f);
			eyeLeft.transform.localPosition=new Vector3(-0.02088f,+0.013f,-0.0232f);
		}

		private void AngryFace2 ()
		{//怒
			mayuRight.transform.localRotation=Quaternion.Euler(new Vector3(0,0,12));
			mayuLeft.transform.localRotation=Quaternion.Euler(new Vector3(0,0,-12));
			// The two-argument Vector3 sets z to 0.
			jaw.transform.localPosition=new Vector3(-0.0064f,-0.0497f);
		}

		/// <summary>
		/// Each cycle waits 2 to 4 seconds, raises blend shape 6 from 0 to 100 in steps of 10 over
		/// 11 frames, then lowers it over another 11. SkinnedMesh must be set before this starts,
		/// because the loop does not check it.
		/// </summary>
		IEnumerator Mabataki ()
		{
			while (true) {
				float t=3f+UnityEngine.Random.Range(-1f,1f);
				yield return new WaitForSeconds (t);
				for (int i=0; i<=100; i+=10) {
					SkinnedMesh.SetBlendShapeWeight (6, i);
					yield return null;
				}
				for (int i=0; i<=100; i+=10) {
					SkinnedMesh.SetBlendShapeWeight (6, 100 - i);
					yield return null;
				}
			}
		}

		void FixedUpdate ()
		{
		
		}

		/// <summary>
		/// Searches only the renderer's bones array by exact name, so transforms not bound to the
		/// mesh are not found. Returns null when there is no renderer or no match.
		/// </summary>
		Transform GetBone (GameObject _obj, string _bone)
		{
			SkinnedMeshRenderer smr = _obj.GetComponentInChildren (typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
			if (smr) {
				foreach (Transform bone in smr.bones) {
					if (bone.name == _bone) {
						return bone;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Hips and Spine must exist with a Rigidbody and a BoxCollider or this throws; ResetSpring
		/// skips absent limbs.
		/// </summary>
		private void restoreRagDoll (bool flag, bool flag2)
		{
			GameObject origin=gameObject;
			origin.GetComponent(typeof(Rigidbody));
			origin.GetComponent<Rigidbody>().isKinematic=flag;

			GameObject pa=FindDeep(origin,"Hips");
			pa.GetComponent(typeof(Rigidbody));
			pa.GetComponent<Rigidbody>().isKinematic=flag;
			pa.GetComponent<BoxCollider>().isTrigger=flag2;

			pa=FindDeep(origin,"Spine");
			pa.GetComponent(typeof(Rigidbody));
			pa.GetComponent<Rigidbody>().isKinematic=flag;
			pa.GetComponent<BoxCollider>().isTrigger=flag2;

			// The Rigidbody argument is looked up before the call, so the named parent must be
			// found with a Rigidbody or this line throws, even when the limb itself is missing.
			ResetSpring("Head",FindDeep(origin,"Spine").GetComponent<Rigidbody>(),flag,flag2);

			ResetSpring("LeftUpLeg",FindDeep(origin,"Hips").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("LeftLeg",FindDeep(origin,"LeftUpLeg").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("LeftFoot",FindDeep(origin,"LeftLeg").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("RightUpLeg",FindDeep(origin,"Hips").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("RightLeg",FindDeep(origin,"RightUpLeg").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("RightFoot",FindDeep(origin,"RightLeg").GetComponent<Rigidbody>(),flag,flag2);

			ResetSpring("LeftArm",FindDeep(origin,"Spine").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("LeftForeArm",FindDeep(origin,"LeftArm").GetComponent<Rigidbody>(),flag,flag2);

			ResetSpring("RightArm",FindDeep(origin,"Spine").GetComponent<Rigidbody>(),flag,flag2);
			ResetSpring("RightForeArm",FindDeep(origin,"RightArm").GetComponent<Rigidbody>(),flag,flag2);

	}

		/// <summary>
		/// Sets only isKinematic and the trigger flag on any capsule or sphere collider found; the
		/// bone must have a Rigidbody.
		/// </summary>
		void ResetSpring (string name,Rigidbody parent,bool flag,bool flag2)
		{
			GameObject tmp;
			tmp=FindDeep(base.gameObject, name);
			if(tmp==null) return;
			tmp.GetComponent(typeof(Rigidbody));
			tmp.GetComponent<Rigidbody>().isKinematic=flag;
			if(tmp.GetComponent<CapsuleCollider>())
			{
				tmp.GetComponent<CapsuleCollider>().isTrigger=flag2;
			}
			if(tmp.GetComponent<SphereCollider>())
			{
				tmp.GetComponent<SphereCollider>().isTrigger=flag2;
			}
			}

		/// <summary>
		/// Weights are set only for the listed object names; any other name leaves the face
		/// unchanged. Indices not listed keep their current weights, so a face stays mixed with the
		/// previous one unless NormalFace runs first.
		/// </summary>
		void AngryFace ()
		{
			if (!SkinnedMesh)
				return;
			if (gameObject.name == "halfup_sailor" || gameObject.name == "Katame") {
				SkinnedMesh.SetBlendShapeWeight (15, 100);
				SkinnedMesh.SetBlendShapeWeight (5, 100);
				SkinnedMesh.SetBlendShapeWeight (18, 60);
				SkinnedMesh.SetBlendShapeWeight (31, 50);
			} else if (gameObject.name == "EyeGlassTightSkirt") {
				SkinnedMesh.SetBlendShapeWeight (3, 100);
				SkinnedMesh.SetBlendShapeWeight (5, 100);
				SkinnedMesh.SetBlendShapeWeight (15, 100);
				SkinnedMesh.SetBlendShapeWeight (30, 100);
			} else if (gameObject.name == "ZomOyaji") {
				SkinnedMesh.SetBlendShapeWeight (3, 100);
				SkinnedMesh.SetBlendShapeWeight (44, 100);
			} else if (gameObject.name == "CamiPink") {
				SkinnedMesh.SetBlendShapeWeight (3, 100);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (20, 30);
			} else if (gameObject.name == "Bob") {
				SkinnedMesh.SetBlendShapeWeight (1, 50);
				SkinnedMesh.SetBlendShapeWeight (3, 100);
				SkinnedMesh.SetBlendShapeWeight (22, 100);
			} else if (gameObject.name == "LongPonny" || gameObject.name == "PonnyGirl") {
				SkinnedMesh.SetBlendShapeWeight (3, 50);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (20, 100);
				SkinnedMesh.SetBlendShapeWeight (35, 20);
				SkinnedMesh.SetBlendShapeWeight (22, 60);
			}
		}

		void NormalFace ()
		{
			if (!SkinnedMesh)
				return;
			// Clears indices 0 through 32 inclusive; higher indices that other methods set, such
			// as 35, 36, 44 and 51, are left as they are.
			for (int i=0; i<=32; i++) {
				SkinnedMesh.SetBlendShapeWeight (i, 0);
			}
		}

		void ScaredFace ()
		{
			if (!SkinnedMesh)
				return;
			if (gameObject.name == "halfup_sailor" || gameObject.name == "Katame") {
				SkinnedMesh.SetBlendShapeWeight (1, 100);
				SkinnedMesh.SetBlendShapeWeight (5, 100);
				SkinnedMesh.SetBlendShapeWeight (18, 60);
				SkinnedMesh.SetBlendShapeWeight (31, 50);				
			} else if (gameObject.name == "LongPonny" || gameObject.name == "PonnyGirl") {
				SkinnedMesh.SetBlendShapeWeight (1, 100);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (20, 50);
				SkinnedMesh.SetBlendShapeWeight (32, 50);
			} else if (gameObject.name == "Bob") {
				SkinnedMesh.SetBlendShapeWeight (1, 50);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (22, 100);
			} else if (gameObject.name == "CamiPink") {
				SkinnedMesh.SetBlendShapeWeight (1, 100);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (15, 100);
			}
		}

		void DeadFace ()
		{
			if (!SkinnedMesh)
				return;
			if (gameObject.name == "halfup_sailor" || gameObject.name == "Katame") {
				SkinnedMesh.SetBlendShapeWeight (1, 70);
				SkinnedMesh.SetBlendShapeWeight (3, 50);
				SkinnedMesh.SetBlendShapeWeight (5, 100);
				SkinnedMesh.SetBlendShapeWeight (18, 80);
				SkinnedMesh.SetBlendShapeWeight (30, 30);
			} else if (gameObject.name == "EyeGlassTightSkirt") {
				SkinnedMesh.SetBlendShapeWeight (1, 100);
				SkinnedMesh.SetBlendShapeWeight (5, 50);
				SkinnedMesh.SetBlendShapeWeight (18, 90);
				SkinnedMesh.SetBlendShapeWeight (30, 50);
			} else if (gameObject.name == "ZomOyaji") {
				SkinnedMesh.SetBlendShapeWeight (1, 100);
				SkinnedMesh.SetBlendShapeWeight (36, 30);
			} else if (gameObject.name == "Bob") {
				SkinnedMesh.SetBlendShapeWeight (1, 50);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (17, 100);
			} else if (gameObject.name == "CamiPink") {
				SkinnedMesh.SetBlendShapeWeight (1, 70);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (16, 100);
			} else if (gameObject.name == "LongPonny" || gameObject.name == "PonnyGirl") {
				SkinnedMesh.SetBlendShapeWeight (1, 50);
				SkinnedMesh.SetBlendShapeWeight (6, 100);
				SkinnedMesh.SetBlendShapeWeight (17, 100);
				SkinnedMesh.SetBlendShapeWeight (20, 40);
			}
		}

		/// <summary>
		/// Follows the same per-name table as AngryFace; the no2 argument does not affect the
		/// result.
		/// </summary>
		void JoyFace (int no2)
		{
			SkinnedMeshRenderer smr = SkinnedMesh;
			if (!smr)
				return;
			if (gameObject.name == "halfup_sailor" || gameObject.name == "Katame") {
				smr.SetBlendShapeWeight (2, 100);
				smr.SetBlendShapeWeight (7, 50);
				smr.SetBlendShapeWeight (29, 100);
			} else if (gameObject.name == "EyeGlassTightSkirt") {
				smr.SetBlendShapeWeight (2, 100);
			} else if (gameObject.name == "ZomOyaji") {
				smr.SetBlendShapeWeight (2, 100);
			} else if (gameObject.name == "Bob") {
				smr.SetBlendShapeWeight (2, 100);
				smr.SetBlendShapeWeight (9, 100);
			} else if (gameObject.name == "CamiPink") {
				smr.SetBlendShapeWeight (2, 50);
				smr.SetBlendShapeWeight (6, 50);
				smr.SetBlendShapeWeight (9, 30);
				smr.SetBlendShapeWeight (30, 30);
				smr.SetBlendShapeWeight (33, 20);
			} else if (gameObject.name == "LongPonny" || gameObject.name == "PonnyGirl") {
				smr.SetBlendShapeWeight (2, 50);
				smr.SetBlendShapeWeight (6, 100);
				smr.SetBlendShapeWeight (9, 100);
				smr.SetBlendShapeWeight (51, 100);
			}
		}

		void SadFace (int no2)
		{
			SkinnedMeshRenderer smr = SkinnedMesh;
			if (!smr)
				return;
			if (gameObject.name == "halfup_sailor" || gameObject.name == "Katame") {
				smr.SetBlendShapeWeight (1, 100);
				smr.SetBlendShapeWeight (18, 50);
			} else if (gameObject.name == "EyeGlassTightSkirt") {
				smr.SetBlendShapeWeight (1, 100);
				smr.SetBlendShapeWeight (18, 50);
			} else if (gameObject.name == "ZomOyaji") {
				smr.SetBlendShapeWeight (1, 100);
			} else if (gameObject.name == "Bob") {
				smr.SetBlendShapeWeight (1, 100);
				smr.SetBlendShapeWeight (22, 50);
			} else if (gameObject.name == "CamiPink") {
				smr.SetBlendShapeWeight (1, 100);
				smr.SetBlendShapeWeight (20, 50);
			} else if (gameObject.name == "LongPonny" || gameObject.name == "PonnyGirl") {
				smr.SetBlendShapeWeight (1, 100);
				smr.SetBlendShapeWeight (22, 50);
			}
		}

		//再帰的に子の子供からゲームオブジェクトを探してくる
		//見つけたら探してきたゲームオブジェクトが返ってくる
		GameObject FindDeep (GameObject self, string name)
		{
			// Passing true includes inactive children. The array starts with self and continues
			// depth-first, and the first name containing the text wins, so "Spine" would return a
			// name like "Spine1" if it came first.
			Transform[] all = self.GetComponentsInChildren<Transform> (true);
			foreach (Transform trs in all) {
				if (trs.name.IndexOf(name)>=0) {
					return trs.gameObject;
				}
			}
			return null;
		}


	}
}
