/*
 * Runs a goat on a state number: state 1, set from outside, starts a five-second meal in Update,
 * after which the food is destroyed and the goat waits again. getDamage spawns blood, knocks the
 * goat back and lays it down once hp reaches zero.
 */
using UnityEngine;

namespace Yandere
{
	// ヤギ：口(esa)に来た餌を食べる、攻撃されるとダメージを受ける
	public class Goat : MonoBehaviour
	{
		public int state;			// 0:待機 1:餌が来た 2:食べている 3:死んだ
		public GameObject esa;		// 食べる餌
		public float hp = 30f;
		float timer;
		Rigidbody rb;
		GameObject ps;

		void Start ()
		{
			rb = GetComponent<Rigidbody>();
			ps = (GameObject)Resources.Load("Eff_Blood_1");
			state = 0;
		}

		void Update ()
		{
			// 餌を食べはじめる
			if (state == 1)
			{
				timer = 5f;
				state = 2;
			}
			// 食べ終わったら餌はなくなる
			else if (state == 2)
			{
				if (timer > 0)
				{
					timer -= Time.deltaTime;
					return;
				}
				if (esa != null) Destroy(esa);
				esa = null;
				state = 0;
			}
		}

		// ダメージを受けて、当たった所から吹っ飛ぶ
		public void getDamage (int damage, Vector3 pos)
		{
			if (state == 3) return;

			GameObject g = (GameObject)Instantiate(ps, pos, Quaternion.identity);
			Destroy(g, 3f);

			Vector3 fw = transform.position - pos;
			fw.y = 0;
			// The horizontal push away from the hit point and the upward push are each as large as
			// damage, so damage 10 gives 10 of each.
			rb.AddForce(fw.normalized * damage + Vector3.up * damage, ForceMode.Impulse);

			hp -= damage;
			if (hp <= 0)
			{
				// 死んだら倒れる
				hp = 0;
				state = 3;
				transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 90);
			}
		}
	}
}
