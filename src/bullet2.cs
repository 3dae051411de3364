/*
 * Explodes on any trigger contact: the effect always spawns, and a car that is hit gets fire()
 * along the bullet's facing. Windows are hidden and shattered through main, and the bullet is
 * destroyed after 0.2 seconds; anything else destroys it at once. The window branch uses main,
 * which Start looks up.
 */
using UnityEngine;

namespace Yandere
{
	// 当たると爆発する弾の処理
	public class bullet2 : MonoBehaviour {

		GameObject ps;
		GameObject hitEffect;
		Main main;

		// Use this for initialization
		void Start() {

			if (GameObject.Find("/Main")) main = GameObject.Find("/Main").GetComponent<Main>();

		}
		
		// bullet2は当たると爆発して消える
		void OnTriggerEnter(Collider other) {
			Debug.Log("b2 other=" + other.name);

			// 爆発する
			ps = (GameObject)Resources.Load("Explosion");
			hitEffect = Instantiate(ps, transform.position - transform.forward * 0.2f, transform.rotation) as GameObject;
			Destroy(hitEffect, 2.0f);

			// 車に当たったとき
			if (other.name == "Car" || other.name == "Car2")
			{
				Car c = other.gameObject.GetComponent<Car>();
				if (c != null)
				{
					c.fire(transform.forward, 5);
				}
			}

			// 窓ガラスらに当たったら、ガラスが割れるアニメしに行く
			if (other.name == "win" || other.name == "bigWin")
			{
				if (other.name == "bigWin") StartCoroutine(main.GlassBreak(transform.position, 20));
				else StartCoroutine(main.GlassBreak(transform.position, 6));


				other.gameObject.SetActive(false);
				main.playSound(main.se42);
				Destroy(gameObject, 0.2f);
			}
			else
			{
				Destroy(gameObject);
			}

		}

	}
}
