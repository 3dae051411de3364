/*
 * Moves a police bullet along fw at 15 units per second and destroys it after five seconds. Its
 * trigger collider ends the bullet on its first contact that counts: a listed character takes
 * damage through Character.getDamage2, and anything else gets an explosion effect.
 */
using UnityEngine;

namespace Yandere
{
	// 警官(Mob)が撃つ銃弾の処理
	public class PoliceBullet : MonoBehaviour {

		public Vector3 fw;			// 飛ぶ方向
		public int owner;			// 撃ったキャラ
		float speed = 15f;
		float damage = 10f;
		float timer;
		bool firstFlag;
		GameObject ps;
		GameObject hitEffect;

		void Start() {
			CapsuleCollider col = GetComponent<CapsuleCollider>();
			col.radius = 0.1f;
			col.isTrigger = true;

			firstFlag = true;		// どこかに最初にあたった
			timer = 5;		// 寿命
		}

		void Update() {
			transform.position += fw * Time.deltaTime * speed;	// 銃弾を飛ばす

			// 寿命が尽きたら銃弾を破棄する
			if (timer > 0) timer -= Time.deltaTime;
			else Destroy(gameObject);
		}

		// どこかに当たったら
		void OnTriggerEnter(Collider other)
		{
			// firstFlag stops a second trigger from handling this bullet before Destroy takes
			// effect at the end of the frame.
			if (!firstFlag) return;

			// 自分が作ったものはスルー
			if (other.name == "Explosion(Clone)") return;
			if (other.name == "GunFire(Clone)") return;
			if (other.name == "PoliceBullet(Clone)") return;

			GameObject go = other.gameObject.transform.root.gameObject;		// 当たったオブジェクトの上流のオブジェクト

			// キャラはダメージを受けて、この銃弾は消える
			if (go.name == "f02_h_tomoka" || go.name == "f05_h_satomi" 
				|| go.name == "m01_h_satosi" || go.name == "p_Naoko" || go.name == "p_Sakura"
				|| go.name == "npc" || go.name == "Sakura" || go.name == "Naoko")
			{
				Character victim = go.GetComponent<Character>();
				firstFlag = false;		// もう処理はしない
				Destroy(gameObject);
				// The bullet is destroyed even when the victim is already dead.
				if (victim.isDead) return;
				victim.getDamage2(owner, other.name, transform.position, fw, damage, damage);
				return;
			}

			// 他のオブジェクトに当たったら爆発して消える
			firstFlag = false;
			Destroy(gameObject);
			ps = (GameObject)Resources.Load("Explosion");
			// The effect is pulled back 0.2 along the flight direction so it sits on the near side
			// of what was hit.
			hitEffect = Instantiate(ps, transform.position - fw * 0.2f, transform.rotation) as GameObject;
			Destroy(hitEffect, 2.0f);
		}
	}
}
