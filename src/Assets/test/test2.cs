/*
 * At start, makes a character's physics bones kinematic triggers and, for two specific object
 * names, puts the Animator straight into a named state. restoreRagDoll reaches Hips, Spine and the
 * limbs by exact name through FindDeep, which logs any name it cannot find.
 */
using UnityEngine;

namespace Yandere
{
	public class test2:MonoBehaviour
	{
		Animator anim;
		public GameObject right;
		float ragDrag=1.0f;

		void Start ()
		{
			// Runs before anim is fetched, since it touches only physics components.
			restoreRagDoll(true,true);
			anim=this.GetComponent<Animator>();
			if(this.name=="f02_h_tomoka") {
				// A zero-length CrossFade switches to the state at once with no blend.
				anim.CrossFade("Kiss",0f);
			}
			if(this.name=="f02_h_ragdoll") {
				anim.CrossFade("Hug",0f);
			}
		}

		void Update ()
		{		
		}

		public void restoreRagDoll (bool flag, bool flag2)
		{
			GameObject origin=gameObject;
			origin.GetComponent<Rigidbody>().isKinematic=flag;

			GameObject pa=FindDeep(origin,"Hips");
			pa.GetComponent<Rigidbody>().isKinematic=flag;
			pa.GetComponent<Rigidbody>().drag=ragDrag;
			pa.GetComponent<BoxCollider>().isTrigger=flag2;

			pa=FindDeep(origin,"Spine");
			pa.GetComponent<Rigidbody>().isKinematic=flag;
			pa.GetComponent<Rigidbody>().drag=ragDrag;
			pa.GetComponent<BoxCollider>().isTrigger=flag2;

			ResetSpring("Head",flag,flag2);

			ResetSpring("LeftUpLeg",flag,flag2);
			ResetSpring("LeftLeg",flag,flag2);
			ResetSpring("LeftFoot",flag,flag2);
			ResetSpring("RightUpLeg",flag,flag2);
			ResetSpring("RightLeg",flag,flag2);
			ResetSpring("RightFoot",flag,flag2);

			ResetSpring("LeftArm",flag,flag2);
			ResetSpring("LeftForeArm",flag,flag2);

			// pa now holds Spine, so the right arm bones are searched only inside Spine's subtree.
			ResetSpring("RightArm",pa,flag,flag2);
			ResetSpring("RightForeArm",pa,flag,flag2);

		}

		/// <summary>
		/// Searches this object's whole hierarchy and skips a missing bone, but a found bone must
		/// carry a Rigidbody.
		/// </summary>
		void ResetSpring (string name,bool flag,bool flag2)
		{
			GameObject tmp;
			tmp=FindDeep(gameObject, name);
			if(tmp==null) return;
			tmp.GetComponent(typeof(Rigidbody));
			tmp.GetComponent<Rigidbody>().drag=ragDrag;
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
		/// Searches only under pa, so a same-named bone elsewhere in the hierarchy is never picked.
		/// </summary>
		void ResetSpring (string name,GameObject pa,bool flag,bool flag2)
		{
			GameObject tmp;
			tmp=FindDeep(pa, name);
			if(tmp==null) return;
			tmp.GetComponent<Rigidbody>().drag=ragDrag;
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
		/// Checks self first, then active children depth-first, and needs the whole name to be
		/// equal; on a miss it logs the name and returns null.
		/// </summary>
		GameObject FindDeep (GameObject self, string name)
		{
			Transform[] all = self.GetComponentsInChildren<Transform> ();
			foreach(Transform trs in all){
				if(trs.name==name){
					return trs.gameObject;
				}
			}
			Debug.Log("FindDeep fail :"+name);
			return null;
		}
	}
}
