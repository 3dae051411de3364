/*
 * Moves a baseball by hand each frame from its speed vector and keeps the pitch count on Main, all
 * driven by main.stateBaseBall. Nothing moves while no pitcher is set or the state is 0. A bat
 * contact in state 2 may set 3, the foul trigger sets 4, field bounces set 5, and every
 * pitch-ending event returns the state to 0. Gravity is added only from state 3 up, and the ball
 * is held at height 0.1 with its vertical speed zeroed. Strikes, balls, fouls, outs and home runs
 * go into main and are announced through the character at index 2.
 */
using UnityEngine;

namespace Yandere
{
	// 野球のボールの動き
	public class baseBall : MonoBehaviour {

		Vector3 temp;
		public Vector3 speed;
		Main main;

		// Use this for initialization
		void Start() {
			if (GameObject.Find("/Main")) main = GameObject.Find("/Main").GetComponent<Main>();
		}
		
		// Update is called once per frame
		void Update() {
			Vector3 temp2;

			if (main == null) return;
			if (main.pitcherNo < 0) return;

			if (main.stateBaseBall == 0) return;


			this.transform.position += speed * Time.deltaTime;
			if (main.stateBaseBall >= 3)
			{
				if (transform.position.y > 0.1f)
				{
					// Manual gravity of 0.71 units per second squared, applied only above the
					// floor height.
					speed += Vector3.down * 0.71f * Time.deltaTime;
				}
			}
			if (transform.position.y < 0.1f)
			{
				temp = this.transform.position;
				temp.y = 0.1f;
				this.transform.position = temp;
				temp2 = speed;
				temp2.y = 0;
				speed = temp2;
			}
			// A ball that has slowed almost to rest ends the pitch; if it went foul it adds a
			// strike only while strikes are below 2, and otherwise it clears both counts.
			if (speed.magnitude < 0.15f)
			{
				if (main.stateBaseBall == 4)
				{
					Main.chcc[2].showMessage("Foul Ball");
					if (main.strikeBall <= 1) main.strikeBall++;
				}
				else
				{
					main.strikeBall = 0;
					main.unfairBall=0;
				}
				main.stateBaseBall = 0;
			}

		}

		void OnCollisionEnter(Collision col)
		{
			if (main.pitcherNo < 0) return;
			if (main.stateBaseBall == 0) return;

			// フィールドに当たったとき
			if (col.gameObject.name == "infield" || col.gameObject.name == "pitching_mound")
			{
				// The bounce reverses the vertical speed and keeps 40% of it, and keeps 80% of the
				// horizontal speed; a ball already in state 4 stays in 4, so a foul stays a foul.
				speed.y = -speed.y * 0.4f;
				speed.x = speed.x * 0.8f;
				speed.z = speed.z * 0.8f;
				if (main.stateBaseBall < 4) main.stateBaseBall = 5;
			}
		}

		// 地面に当たったときの減速処理
		void OnTriggerStay(Collider other)
		{
			if (main.pitcherNo < 0) return;
			if (main.stateBaseBall == 0) return;

			if (other.name == "Ground")
			{
				// This runs on every physics step while the ball is in the ground trigger, so
				// horizontal speed shrinks geometrically.
				speed.x = speed.x * 0.95f;
				speed.z = speed.z * 0.95f;
				return;
			}
		}

		void OnTriggerEnter(Collider other)
		{
			if (main.pitcherNo < 0) return;
			if (main.stateBaseBall == 0) return;

			// キャラクターのバットと当たった
			if (main.stateBaseBall == 2 && other.name == "bat0")
			{
				// キャラクターの方向と距離で飛ばす方向を決める
				Vector3 batPos = other.transform.position;
				Vector3 ballPos = transform.position;
				float dist4 = Vector3.Distance(batPos, ballPos);
				float angle = other.transform.eulerAngles.y;

				float spd = 7.0f;

				// 男性は打球が速い
				if (Main.chcc[2].sex == 1) spd *= 1.3f;

				// 女性はモデルによって速度を変える
				if (Main.chcc[2].sex == 0 && Main.chcc[2].model == 0) spd *= 1.1f;
				if (Main.chcc[2].sex == 0 && Main.chcc[2].model == 1) spd *= 1.0f;
				if (Main.chcc[2].sex == 0 && Main.chcc[2].model == 2) spd *= 0.85f;
				if (Main.chcc[2].sex == 0 && Main.chcc[2].model == 3) spd *= 1.2f;

				// Worked example: sex 1 gives 7 × 1.3 = 9.1, a bat-to-ball distance of 0.32 halves
				// that to 4.55, and a bat yaw of 95 multiplies it by 0.9 to about 4.1 while
				// shifting the angle to 105.
				if (dist4 > 0.4f) spd *= 0.2f;
				else if (dist4 > 0.35f) spd *= 0.3f;
				else if (dist4 > 0.3f) spd *= 0.5f;
				else if (dist4 > 0.25f) spd *= 0.8f;
				else if (dist4 > 0.2f) spd *= 0.9f;

				if (angle > 110) { spd *= 0.7f; angle += 20; }
				else if (angle > 100) { spd *= 0.8f; angle += 15; }
				else if (angle > 90) { spd *= 0.9f; angle += 10; }
				else if (angle < 60) { spd *= 0.7f; angle -= 22; }
				else if (angle < 70) { spd *= 0.8f; angle -= 12; }
				else if (angle < 80) { spd *= 0.9f; angle -= 5; }

				spd *= Random.Range(0.85f, 1.1f);
				angle += Random.Range(-15f, 15f);
				float rad = angle * Mathf.Deg2Rad;
				float x = Mathf.Sin(rad);
				float z = Mathf.Cos(rad);
				// Slower hits get a wider and higher random vertical part; above 6 the default
				// range 0 to 0.6 stays, and the 4.1 from the example falls in the -0.5 to 3 band.
				float y = Random.Range(0f, 0.6f);
				// 打球の速さによって飛ぶ高さが変化する
				if (spd <= 3)
				{
					y = Random.Range(-1f, 4f);
				}
				else if (spd <= 4)
				{
					y = Random.Range(-1f, 3f);
				}
				else if (spd <= 5)
				{
					y = Random.Range(-0.5f, 3f);
				}
				else if (spd <= 6)
				{
					y = Random.Range(-0.3f, 2f);
				}

				Vector3 tempV = new Vector3(-x, y, -z);


				main.stateBaseBall = 2;

				// 2.5以上のスピードならば7割の確率で打球になる
				if (spd >= 2.5f && Random.Range(0, 10000) < 7000)
				{
					// A speed below 2.5, or the other 30% of rolls, leaves state 2 and the pitch
					// speed unchanged, so the ball carries on toward the strike targets.
					main.stateBaseBall = 3;
					Main.chcc[2].playSound(main.se27);
					speed = tempV.normalized * spd;
				}

			}

			// フィールドに当たったとき
			else if (other.name == "Ground")
			{
				speed.y = -speed.y * 0.4f;
				speed.x = speed.x * 0.8f;
				speed.z = speed.z * 0.8f;
				if (main.stateBaseBall < 4) main.stateBaseBall = 5;
			}

			// ホームラン
			else if (other.name == "Ami")
			{
				// A home run counts only before the ball has gone foul; emotion rises by 10 and is
				// capped at 100.
				if (main.stateBaseBall < 4)
				{
					main.homeRun++;
					Main.chcc[2].showMessage("Home Run");
					main.stateBaseBall = 0;
					main.playSound(main.se40);
					Main.chcc[2].anim.SetTrigger("Jump");
					if (Main.English) Main.chcc[2].showTalkText("Yeah!");
					else Main.chcc[2].showTalkText("やったー！");
					Main.chcc[2].emotion += 10f;
					if (Main.chcc[2].emotion > 100) Main.chcc[2].emotion = 100f;
					Main.chcc[2].pointText("+10 emotion", new Color(1.0f, 0.5f, 0.5f));
				}
				else if (main.stateBaseBall >= 4)
				{
					// かすらなかったボールと当たったのでぶつかる
					speed.x = -speed.x * 0.9f;
					speed.z = -speed.z * 0.9f;
				}
			}
			// ストライク
			else if (other.name == "ballTarget")
			{
				main.strikeBall++;
				if (main.strikeBall >= 3)
				{
					main.strikeBall = 0;
					main.unfairBall = 0;
					main.outCount += 1;		// ＋１アウト
					Main.chcc[2].showMessage("Strike Out " + main.pitcherBallSpeed + "km/h");
					Main.chcc[main.pitcherNo].anim.SetTrigger("Joy");
					if (Main.English) Main.chcc[main.pitcherNo].showTalkText("Yeah!");
					else Main.chcc[main.pitcherNo].showTalkText("やったー！");
				}
				else
				{
					Main.chcc[2].showMessage("Strike " + main.pitcherBallSpeed + "km/h");
				}
				main.stateBaseBall = 0;
			}
			// ボールカウント
			else if (other.name == "ballTarget2")
			{
				// In state 2 or above this target counts a strike; otherwise it counts a ball, and
				// the fourth ball resets both counts.
				if (main.stateBaseBall >= 2)
				{
					main.strikeBall++;
					if (main.strikeBall >= 3)
					{
						main.strikeBall = 0;
						main.unfairBall = 0;
						main.outCount += 1;		// ＋１アウト
						Main.chcc[2].showMessage("Strike Out " + main.pitcherBallSpeed + "km/h");
						Main.chcc[main.pitcherNo].anim.SetTrigger("Joy");
						if (Main.English) Main.chcc[main.pitcherNo].showTalkText("Yeah!");
						else Main.chcc[main.pitcherNo].showTalkText("やったー！");
					}
					else
					{
						Main.chcc[2].showMessage("Strike " + main.pitcherBallSpeed + "km/h");
					}
				}
				else
				{
					main.unfairBall++;
					if (main.unfairBall >= 4)
					{
						main.strikeBall = 0;
						main.unfairBall = 0;
						Main.chcc[2].showMessage("Four Ball " + main.pitcherBallSpeed + "km/h");
					}
					else
					{
						Main.chcc[2].showMessage("Ball " + main.pitcherBallSpeed + "km/h");
					}
				}
				main.stateBaseBall = 0;
			}

			// ファールエリアに当たったとき
			else if (other.name == "Ami3")
			{
				main.stateBaseBall = 4;
			}
			// ファールボール
			else if (other.name == "Ami2")
			{
				Main.chcc[2].showMessage("Foul Ball");
				// A foul adds a strike only up to two, so a foul never causes a strike out.
				if (main.strikeBall <= 1) main.strikeBall++;
				main.stateBaseBall = 0;
			}
		}
	}
}
