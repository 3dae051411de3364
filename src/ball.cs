/*
 * Kicks the ball with an impulse on two kinds of contact. A collision with the root named
 * "f02_h_tomoka" launches it along that root's facing. A trigger hit from the root "f02_h_ragdoll"
 * sends it toward the nearest living character ahead. Both handlers return while timer is
 * positive, and Update counts timer down, so kicks come at least 0.4 seconds apart.
 */
using UnityEngine;

namespace Yandere
{
	// ボールの処理
	public class ball : MonoBehaviour
	{

		Rigidbody rb;

		int preNo;				// 一番目ではない直近のぶつかった人物
		float timer;			// 制御用タイマ

		// Use this for initialization
		void Start()
		{
			rb = GetComponent<Rigidbody>();
			timer = 0;
		}
		
		// Update is called once per frame
		void Update()
		{
			if (timer > 0) timer -= Time.deltaTime;
		}

		private	void OnCollisionEnter(Collision col)
		{
			if (timer > 0) return;

			if (col.gameObject.transform.root.name == "f02_h_tomoka")
			{
				timer = 0.4f;
				float forcePower = 4;

				// 飛ばす方向は、トモノの向いている方向
				Vector3 forceVector = col.gameObject.transform.root.transform.forward + Vector3.up * 0.5f;
				forceVector = forceVector.normalized * forcePower;
				rb.AddForce(forceVector, ForceMode.Impulse);

				preNo = col.gameObject.transform.root.gameObject.GetComponent<Character>().no;

			}
		}

		void OnTriggerEnter(Collider col)
		{
			if (timer > 0) return;

			if (col.transform.root.name == "f02_h_ragdoll")
			{
				timer = 0.4f;
				if (col.transform.root.gameObject.GetComponent<Character>().no == 2) return;

				// 一番近い相手で、正面方向にいる人物
				float dist = 999;
				int no = -1;
				for (int i = 0; i < Main.ch.Count; i++)
				{
					Character c = Main.chcc[i];
					if (c == null) continue;
					if (c.isDead) continue;
					// transform.forward has unit length, so d4 is how far the candidate lies ahead
					// of the kicker; 0.6 is a distance, not an angle.
					float d4 = Vector3.Dot(col.transform.root.gameObject.transform.forward, Main.ch[i].transform.position - col.transform.root.gameObject.transform.position);
					float d = Vector3.Distance(this.transform.position, Main.ch[i].transform.position);
					if (d < dist && d < 10 && d > 3 && d4 > 0.6f)
					{
						dist = d;
						no = i;
					}
				}
				if (no != -1)
				{
					float forcePower = 5;

					// 飛ばす方向は、相手の方向
					Vector3 forceVector = (Main.chcc[no].transform.position - this.transform.position + Vector3.up * 0.5f).normalized;

					forceVector = forceVector.normalized * forcePower;
					rb.AddForce(forceVector, ForceMode.Impulse);

					preNo = col.transform.root.gameObject.GetComponent<Character>().no;
				}
			}
		}


	}
}
