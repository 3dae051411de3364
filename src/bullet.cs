/*
 * Flies a bullet along fw at speed, destroys it after 16 seconds, and widens its capsule radius
 * from 0.05 toward 0.2 at 1 unit per second. On each trigger contact it first skips a list of
 * names, then walks an ordered chain of targets. firstFlag lets only the first qualifying contact
 * act, because the delayed Destroy calls leave the bullet alive for up to half a second. shootPos,
 * taken at spawn from the character at index 2, decides which damage call a distant victim gets.
 */
using UnityEngine;

namespace Yandere
{
	// キャラクターが撃つ銃弾の処理
	public class bullet : MonoBehaviour {

		public Vector3 fw;			// 飛ぶ方向
		public int owner;			// 撃ったキャラ
		public float damage;
		float timer;
		GameObject ps;
		bool firstFlag;
		Vector3 shootPos;
		Main main;
		GameObject hitEffect;
		public float speed;
		CapsuleCollider col;

		// Use this for initialization
		void Start() {

			col = GetComponent<CapsuleCollider>();

			shootPos = Main.ch[2].transform.position;
			firstFlag = true;		// どこかに最初にあたった
			timer = 16;		// 寿命


			if (GameObject.Find("/Main")) main = GameObject.Find("/Main").GetComponent<Main>();

			col.radius = 0.05f;

		}
		
		// Update is called once per frame
		void Update() {
			transform.position += fw * Time.deltaTime * speed;	// 銃弾を飛ばす

			// 寿命が尽きたら銃弾を破棄する
			if (timer > 0) timer -= Time.deltaTime;
			else Destroy(gameObject);

			if (col.radius < 0.2f) col.radius += Time.deltaTime;

		}

		// どこかに当たったら
		void OnTriggerEnter(Collider other)
		{
			Debug.Log("b other=" + other.name);

			// ガラスに当たったら爆発して消える
			if (other.name == "glass")
			{
				firstFlag = false;

				Destroy(gameObject);

				// 爆発する
				ps = (GameObject)Resources.Load("Explosion");
				hitEffect = Instantiate(ps, transform.position - transform.forward * 0.2f, transform.rotation) as GameObject;
				Destroy(hitEffect, 2.0f);
				return;

			}
			// 自分が作った爆発にあたってしまったらスルー
			if (other.name == "Explosion(Clone)") return;
			if (other.name == "GunFire(Clone)") return;
			if (other.name == "cartridge") return;
			if (other.name == "Bullet") return;
			if (other.name == "Ak-47") return;
			if (other.name == "UZI") return;
			if (other.name == "Shotgun") return;
			if (other.name == "Revolver") return;
			if (other.name == "M4_Rifle") return;
			if (other.name == "M4_Rifile2") return;
			if (other.name == "Pistol") return;
			if (other.name == "swimCollider") return;
			if (other.name == "waterCollider") return;
			if (other.name == "poolInTrigger") return;
			if (other.name == "poolNavMesh") return;



			GameObject go = other.gameObject.transform.root.gameObject;		// 当たったオブジェクトの上流のオブジェクト

			// ヤギにはダメージ
			if (firstFlag && go.name == "goat")
			{
				firstFlag = false;		// もう処理はしない
				go.GetComponent<Goat>().getDamage(5, transform.position);		// ヤギにダメージ
				Destroy(gameObject, 0.2f);
				return;
			}
			// Hits on these roots are ignored without clearing firstFlag, so the bullet passes
			// through and can still hit what lies behind.
			if (go.name == "f02_h_tomoka" || go.name == "f05_h_satomi" 
				|| go.name == "m01_h_satosi" || go.name == "p_Naoko" || go.name == "p_Sakura")
			{
				return;		// owner関係なくスルー
			}
			// 最初の当たりならば
			if (firstFlag)
			{
				// 時限爆弾
				if (other.name == "TimeBomb" || other.name == "BigTimeBomb")
				{
					other.GetComponent<TimeBomb>().Explore();
					Destroy(gameObject);
					firstFlag = false;
					return;
				}
			}
			// 最初の当たりならば
			if (firstFlag)
			{
				// 地雷
				if (other.name == "Mine" || other.name == "BigMine")
				{
					Mime mime = other.GetComponent<Mime>();
					mime.safetyTimer = 0;
					mime.Explore();
					Destroy(gameObject);
					firstFlag = false;
					return;
				}
			}
			// 最初の当たりならば
			if (firstFlag)
			{
				// 窓ガラス
				if (other.name == "win" || other.name == "bigWin")
				{
					firstFlag = false;

					if (other.name == "bigWin") StartCoroutine(main.GlassBreak(transform.position, 20));
					else StartCoroutine(main.GlassBreak(transform.position, 6));


					other.gameObject.SetActive(false);
					main.playSound(main.se42);
					Destroy(gameObject, 0.5f);
					return;
				}
			}


			// A collider named "shield" skips the victim branch and falls through to the push or
			// explosion branches below.
			if (firstFlag && other.name != "shield")
			{
				// 当事者以外は、ダメージを受けて、この銃弾は消えて先に行かない
				if (go.name == "npc" || go.name == "Sakura" || go.name == "Naoko")
				{
					Character victim = go.GetComponent<Character>();
					// Returning here keeps firstFlag set, so the bullet goes on to its next
					// contact.
					if (victim.isMobile) return;		// 既に移動系の死体

					// アニメを短縮して、移動系の死体にする
					victim.timer3 = 0;

					// 一定距離以上は、移動系の死体にする
					float dist = Vector3.Distance(shootPos, go.transform.position);
					// Victims 30 units or more from shootPos get getDamage2b and nearer ones get
					// getDamage2, both with damage passed as the last two arguments.
					if (dist >= 30.0f)
					{
						victim.getDamage2b(owner, other.name, transform.position, transform.forward, damage, damage);
					}
					else
					{
						victim.getDamage2(owner, other.name, transform.position, transform.forward, damage, damage);
					}

					firstFlag = false;		// もう処理はしない
					Destroy(gameObject, 0.2f);
					return;
				}
			}
			if (firstFlag && other.name == "ZomOyaji_head")
			{
				other.GetComponent<Rigidbody>().AddForce(transform.forward * 5 + Vector3.up * 5, ForceMode.Impulse);
				firstFlag = false;		// もう処理はしない
				Destroy(gameObject, 0.2f);
				if (Main.BloodOk) main.playSound(main.se6);

				return;


			}

			if (firstFlag)
			{
				// 他のオブジェクトは動くようにする
				Rigidbody rb2 = other.GetComponent<Rigidbody>();
				// Only a non-kinematic rigidbody is pushed; a kinematic one falls through to the
				// plain explosion below.
				if (rb2 != null)
				{
					if (!rb2.isKinematic)
					{
						rb2.AddForce(transform.forward * 5 + Vector3.up * 5, ForceMode.Impulse);
						firstFlag = false;		// もう処理はしない
						Destroy(gameObject);

						// 爆発する
						ps = (GameObject)Resources.Load("Explosion");
						hitEffect = Instantiate(ps, transform.position - transform.forward * 0.2f, transform.rotation) as GameObject;
						Destroy(hitEffect, 2.0f);

						return;
					}
				}
			}

			// Anything not matched above still ends the bullet, with an explosion effect set back
			// 0.2 along its facing.
			if (firstFlag)
			{
				// 他のオブジェクトに当たった
				firstFlag = false;
				Destroy(gameObject);

				// 爆発する
				ps = (GameObject)Resources.Load("Explosion");
				hitEffect = Instantiate(ps, transform.position - transform.forward * 0.2f, transform.rotation) as GameObject;
				Destroy(hitEffect, 2.0f);
			}
		}

	}
}
