/*
 * Moves a hook along fw at 15 units per second until it enters a trigger named chair or one whose
 * root is named f02_h. That object becomes kinematic and is parented to the hook, and rev sends
 * the hook back toward the hip of character slot 2. Reaching either root named f02_h_tomoka or
 * m01_h_satosi while returning unparents the target, restores its physics and destroys the hook.
 */
using UnityEngine;

namespace Yandere
{
	public class Wire : MonoBehaviour
	{
		public Vector3 fw;
		public int owner;                   // 発射した人のPlayer番号
		float timer;
		GameObject ps;
		bool firstFlag;
		GameObject target;
		bool rev;
		// Use this for initialization
		void Start ()
		{
			rev = false;
			firstFlag = true;
		}
	
		// Update is called once per frame
		void Update ()
		{
			float dis = Vector3.Distance (transform.position, Main.chcc [2].playerHipmaster.transform.position);
			if (rev && dis > 1) {
				// Return speed scales with distance: at 4 units away the hook moves 20 units per
				// second, and within 1 unit it stops.
				transform.position += (Main.chcc [2].playerHipmaster.transform.position - transform.position).normalized * Time.deltaTime * dis * 5;
			}
			if (rev)
				return;
			transform.position += fw * Time.deltaTime * 15;

		}

		void OnTriggerEnter (Collider other)
		{
			GameObject go1 = other.gameObject.transform.root.gameObject;

			if (go1.name == "f02_h_tomoka" || go1.name == "m01_h_satosi") {//当たり判定をプレイヤーに対して
				if (rev) {
					target.transform.parent = null;//親子関係を解除する
					target.GetComponent<Rigidbody> ().isKinematic = false;
					Destroy (gameObject);
				}
				return;
			}
			if (firstFlag && other.name == "chair") {
				firstFlag = false;
				target = other.gameObject;
				target.GetComponent<Rigidbody> ().isKinematic = true;
				rev = true;
				other.transform.SetParent (transform);//鎖につなげる
				return;
			}
			if (firstFlag && go1.name == "f02_h") {
				firstFlag = false;
				rev = true;
				target = go1.gameObject;
				target.GetComponent<Rigidbody> ().isKinematic = true;
				target.transform.SetParent (transform);//鎖につなげる
			}
		
		}

	}
}
