using UnityEngine;

namespace Yandere
{
	// 時限爆弾：信管が入ると時間が来て爆発する
	public class TimeBomb : MonoBehaviour
	{
		Main main;

		public bool trigger;		// 信管が入った
		float timer = 10f;			// 爆発までの時間
		bool exploded;

		void Start ()
		{
			if (GameObject.Find ("/Main")) {
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			}
		}

		void Update ()
		{
			if (!trigger) {
				return;
			}
			timer -= Time.deltaTime;
			if (timer <= 0f) {
				Explore ();
			}
		}

		//================================================================
		// 爆発させる
		//================================================================
		public void Explore ()
		{
			if (exploded) {
				return;
			}
			exploded = true;

			//ゲームから見えなくする
			Destroy (gameObject, 0.3f);
			//煙を出す
			GameObject g = (GameObject)Instantiate (Resources.Load ("Smoke"), transform.position, Quaternion.identity);
			Destroy (g, 30f / 5);
			//爆発
			GameObject g2 = (GameObject)Instantiate (Resources.Load ("Explosion"), transform.position, Quaternion.identity);
			g2.transform.localScale = new Vector3 (4, 4, 4);
			if (name == "BigTimeBomb") {
				g2.transform.localScale = new Vector3 (7f, 7f, 7f);
			}
			Destroy (g2, 30f / 5);
			main.playSound (main.se34);
			float dis = 2.0f;
			if (name == "BigTimeBomb") {
				dis = 6f;
			}
			for (int i = 0; i < Main.ch.Count; i++) {
				if (Main.ch [i] == null) {
					continue;
				}
				float d = Vector3.Distance (Main.ch [i].transform.position, transform.position);
				if (d <= dis) {
					if (Main.chcc [i].playerTorso == null) {
						continue;
					}
					if (Main.chcc [i].isDead) {
						Main.chcc [i].playerTorso.GetComponent<Rigidbody> ().AddForce (Vector3.up * (80f - d * 5), ForceMode.Impulse);
					} else {
						Main.chcc [i].getDamage (2, Main.chcc [i].playerTorso.name, Main.ch [i].transform.position, -Main.ch [i].transform.forward, (int)(80f - d * 5), 150f);
						if (i == 2) {
							Main.chcc [2].clearMurderNo (2);
							Main.isGameOver = true;
							main.playBGM (main.se20);
						}
					}
				}
			}
		}
	}
}
