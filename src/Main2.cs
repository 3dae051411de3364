/*
 * Holds several MonoBehaviours that work around Main's static character lists Main.ch and
 * Main.chcc. Main2 keeps seat and toilet ownership arrays, set to -1 at start and released once
 * per second when the owning character walks away. Medicine gives a potion a display name from its
 * number. Mime is a bomb that explodes only once it has been triggered and its safety countdown
 * has run out; it damages or throws nearby characters and ends the game if index 2 is hit. Mob is
 * an NPC that walks toward a character by hand along NavMesh paths, turns its head toward it
 * through IK, and shoots at character 2 when it can see it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




namespace Yandere
{
	public class Main2 : MonoBehaviour
	{
		//================================================================
		// variable
		//================================================================
		Main main;

		/// <summary>
		/// Each *Own array runs parallel to the GameObject array before it: slot i holds the index
		/// into Main.ch of the character using that object, or -1 when the slot is free. The two
		/// arrays must be the same length.
		/// </summary>
		public GameObject[] wayPoints;

		public GameObject[] libChairs;
		public int[] libChairsOwn;

		public GameObject[] mensToilets;
		public int[] mensToiletsOwn;

		public GameObject[] CouncilChairs;
		public int[] CouncilChairsOwn;
		public GameObject[] SeaChairs;
		public int[] SeaChairsOwn;
		//================================================================
		// init setting
		//================================================================
		void Start ()
		{
			// The Main lookup is optional; if no /Main object exists, main stays null and Update
			// does nothing.
			if (GameObject.Find ("/Main")) {
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			}
			for (int i = 0; i < libChairsOwn.Length; i++) {
				libChairsOwn [i] = -1;
			}
			for (int i = 0; i < mensToiletsOwn.Length; i++) {
				mensToiletsOwn [i] = -1;
			}
			for (int i = 0; i < CouncilChairsOwn.Length; i++) {
				CouncilChairsOwn [i] = -1;
			}
			for (int i = 0; i < SeaChairsOwn.Length; i++) {
				SeaChairsOwn [i] = -1;
			}
		}

		/// <summary>
		/// Countdown that limits the release checks in Update to about once per second.
		/// </summary>
		float timer = 1f;
		void Update ()
		{
			if (main == null) {
				return;
			}
			//占有を外す処理
			if (timer > 0) {
				timer -= Time.deltaTime;
				return;
			} else {
				timer = 1f;
			}
			// Releases a slot whose owner has moved at least the threshold distance from it. The
			// threshold is 1 unit for library chairs, 2 for men's toilets, 1 for council chairs
			// and 1.5 for sea chairs.
			for (int i = 0; i < libChairsOwn.Length; i++) {
				if (libChairsOwn [i] >= 0) {
					float dis = Vector3.Distance (Main.ch [libChairsOwn [i]].transform.position, libChairs [i].transform.position);
					if (dis >= 1.0f) {
						libChairsOwn [i] = -1;
					}
				}
			}

			for (int i = 0; i < mensToiletsOwn.Length; i++) {
				if (mensToiletsOwn [i] >= 0) {
					float dis = Vector3.Distance (Main.ch [mensToiletsOwn [i]].transform.position, mensToilets [i].transform.position);
					if (dis >= 2.0f) {
						mensToiletsOwn [i] = -1;
					}
				}
			}
			for (int i = 0; i < CouncilChairsOwn.Length; i++) {
				if (CouncilChairsOwn [i] >= 0) {
					float dis = Vector3.Distance (Main.ch [CouncilChairsOwn [i]].transform.position, CouncilChairs [i].transform.position);
					if (dis >= 1.0f) {
						CouncilChairsOwn [i] = -1;
					}
				}
			}
			for (int i = 0; i < SeaChairsOwn.Length; i++) {
				if (SeaChairsOwn [i] >= 0) {
					float dis = Vector3.Distance (Main.ch [SeaChairsOwn [i]].transform.position, SeaChairs [i].transform.position);
					if (dis >= 1.5f) {
						SeaChairsOwn [i] = -1;
					}
				}
			}
		}
	}

	public class Medicine : MonoBehaviour
	{
		//================================================================
		// variable
		//================================================================
		public string name;
		public int no;
		public bool empty;

		//================================================================
		// init setting
		//================================================================
		void Start ()
		{
			// Potion numbers 0 through 9 get fixed labels in either language; any other number
			// gets the unknown label.
			if (Main.English) {
				if (no == 0) {
					name = "Poison";
				} else if (no == 1) {
					name = "Survive liquid";
				} else if (no == 2) {
					name = "Sleeping liquid";
				} else if (no == 3) {
					name = "Zombie liquid";
				} else if (no == 4) {
					name = "Diuretic";
				} else if (no == 5) {
					name = "AntiZombie liquid";
				} else if (no == 6) {
					name = "Hungry";
				} else if (no == 7) {
					name = "HP Recovery";
				} else if (no == 8) {
					name = "Frozen";
				} else if (no == 9) {
					name = "Petrified";
				} else {
					name = "Unknown liquid";
				}
			} else {
				if (no == 0) {
					name = "毒薬";
				} else if (no == 1) {
					name = "蘇生薬";
				} else if (no == 2) {
					name = "睡眠薬";
				} else if (no == 3) {
					name = "ゾンビ薬";
				} else if (no == 4) {
					name = "利尿薬";
				} else if (no == 5) {
					name = "抗ゾンビ薬";
				} else if (no == 6) {
					name = "空腹薬";
				} else if (no == 7) {
					name = "HP回復薬";
				} else if (no == 8) {
					name = "冷凍薬";
				} else if (no == 9) {
					name = "石化薬";
				} else {
					name = "不明の薬";
				}
			}
			empty = false;
		}
	}

	public class Mime : MonoBehaviour
	{
		//================================================================
		// variable
		//================================================================
		Main main;

		public bool trigger;
		/// <summary>
		/// Seconds that must pass after trigger becomes true before Explore will go off.
		/// </summary>
		public float safetyTimer = 2.0f;

		//================================================================
		// init setting
		//================================================================
		void Start ()
		{
			if (GameObject.Find ("/Main")) {
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			}
			trigger = false;
		}

		void Update ()
		{ 
			// The countdown only runs while triggered, so an untriggered bomb keeps its full
			// safety time.
			if (!trigger) {
				return;
			}
			if (safetyTimer >= 0f) {
				safetyTimer -= Time.deltaTime;
			}
		}

		//================================================================
		// 爆発させる
		//================================================================
		public void Explore ()
		{
			// Explore does nothing until the bomb has been triggered and its safety timer has
			// reached zero or below.
			if (!trigger) {
				return;
			}
			if (safetyTimer > 0) {
				return;
			}

			//ゲームから見えなくする
			Destroy (gameObject, 0.3f);
			//煙を出す
			GameObject g = (GameObject)Instantiate (Resources.Load ("Smoke"), transform.position, Quaternion.identity);
			// 30f / 5 keeps the smoke and explosion effects alive for 6 seconds.
			Destroy (g, 30f / 5);
			//爆発
			GameObject g2 = (GameObject)Instantiate (Resources.Load ("Explosion"), transform.position, Quaternion.identity);
			g2.transform.localScale = new Vector3 (4, 4, 4);
			if (name == "BigMine" || name == "BigTimeBomb") {
				g2.transform.localScale = new Vector3 (7f, 7f, 7f);
			}
			Destroy (g2, 30f / 5);
			main.playSound (main.se34);
			// Blast radius is 2 units, or 6 for objects named BigMine or BigTimeBomb, which also
			// get a larger explosion effect (scale 7 instead of 4).
			float dis = 2.0f;
			if (name == "BigMine" || name == "BigTimeBomb") {
				dis = 6f;
			}
			for (int i = 0; i < Main.ch.Count; i++) {
				if (Main.ch [i] == null) {
					continue;
				}
				float d = Vector3.Distance (Main.ch [i].transform.position, transform.position);
				// Strength falls off with distance as 80 - d*5, so a character at d = 2 gets 70.
				// Dead characters are thrown upward by that impulse; living ones take damage
				// instead.
				if (d <= dis) {
					if (Main.chcc [i].playerTorso == null) {
						continue;
					}
					if (Main.chcc [i].isDead) {
						Main.chcc [i].playerTorso.GetComponent<Rigidbody> ().AddForce (Vector3.up * (80f - d * 5), ForceMode.Impulse);
					} else {
						Main.chcc [i].getDamage (2, Main.chcc [i].playerTorso.name, Main.ch [i].transform.position, -Main.ch [i].transform.forward, (int)(80f - d * 5), 150f);
						// A living character at index 2 caught in the blast ends the game and
						// starts the game-over music.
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

	public class Mob : MonoBehaviour
	{
		//================================================================
		// variable
		//================================================================
		public GameObject ob;
		GameObject ps3, ps;
		public UnityEngine.Transform gunfire;

		public GameObject goal;
		public Vector3 goalPos;
		public Vector3 NextPos;
		public int goalNo;

		public int index;
		public bool isGoal;
		public bool isGoal2;

		public int length;

		public AudioSource audioSource;

		Animator anim;
		UnityEngine.AI.NavMeshAgent agent;
		UnityEngine.AI.NavMeshPath path;
		bool isCrouch;
		float speed;
		Main main;

		int lookCount;
		float lookWeight;

		float timer;
		float timer2;
		float timer3;
		int lookTarget = 2;

		//================================================================
		// init setting
		//================================================================
		void Start ()
		{
			// Start requires a /Main object with a Main component and an Animator on ob; the
			// walk-and-wait coroutine begins here.
			main = GameObject.Find ("/Main").GetComponent<Main> ();
			anim = ob.GetComponent<Animator> ();
			audioSource = GetComponent<AudioSource> ();
			agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
			path = new UnityEngine.AI.NavMeshPath ();
			isCrouch = false;
			speed = 0;

			ps3 = (GameObject)Resources.Load ("GunFire");
			ps = (GameObject)Resources.Load ("Eff_Blood_1");

			StartCoroutine (stateSakura ());	
			timer = 0;
			timer2 = 0;
			timer3 = 0;
		}

		void Update ()
		{
			// The NavMeshAgent is kept off during normal frames and is switched on once per
			// second; movement itself is done by moving the transform directly in MoveUpdate.
			if (agent.enabled) {
				agent.enabled = false;
			}
			if (timer >= 0) {
				timer -= Time.deltaTime;
			} else {
				timer = 1f;
				agent.enabled = true;
				agent.updatePosition = true;
				agent.updateRotation = true;
				if (timer2 <= 0) {
					// When the fire cooldown has run out and character 2 is within 15 units and
					// visible, the Mob faces it, plays Fire, shoots after 0.5 s, and blocks
					// movement for the next 5 seconds.
					if (lookable (2, 15)) {
						timer2 = 5f;
						LookAtNow (2);
						anim.SetFloat ("speed", 0);
						anim.SetTrigger ("Fire");
						Invoke ("NPCfire", 0.5f);
						return;
					}
				}
			}
			// MoveUpdate runs only after the fire cooldown (timer2) has gone below zero.
			if (timer2 >= 0) {
				timer2 -= Time.deltaTime;
			} else { 
				MoveUpdate ();
			}

		}

		/// <summary>
		/// Endless chase cycle: pick the look target, or character 2 when there is none, build a
		/// path, wait until MoveUpdate reports arrival, then rest for 3 to 10 seconds before
		/// chasing again.
		/// </summary>
		IEnumerator stateSakura ()
		{
			while (true) {
				goalNo = -1;
				goal = Main.ch [lookTarget >= 0 ? lookTarget : 2];
				if (goal != null) {
					calcPath ();
					isGoal = isGoal2 = false;
					speed = 1f;
					while (!isGoal) {
						yield return null;
					}
					yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 10f));
				}
				yield return null;
			}
		}

		//================================================================
		// 移動ルートを作る
		//================================================================
		void MoveUpdate ()
		{
			// The walk animation is reset to 0 every call and set back to 1 only when the Mob
			// actually moves this frame.
			anim.SetFloat ("speed", 0);
			if (isGoal) {
				return;
			}
			if (isAnime ("Fire")) {
				return;
			}
			anim.SetFloat ("speed", 1);

			if (timer3 >= 0) {
				timer3 -= Time.deltaTime;
			}
			// Rebuilds the path at most once per second, and only when the goal has drifted 1 unit
			// or more from the position used for the current path.
			if (timer3 <= 0) {
				if (goal) {
					if (Vector3.Distance (goal.transform.position, goalPos) >= 1f) {
						timer3 = 1f;
						calcPath ();
					}
				}
			}

			//ゴールに着いたか？
			Vector3 p = transform.position;
			// Height differences under 1.5 units are ignored, so arrival (within 0.4) is judged on
			// the ground plane, and on slopes or stairs too.
			if (Mathf.Abs (p.y - goalPos.y) < 1.5f) {
				p.y = goalPos.y;
			}
			float dis = Vector3.Distance (p, goalPos);
			if (dis < 0.4f) {
				transform.position = goalPos;
				isGoal = true;
				return;
			}

			//---------------------------------
			// 次のポイントに着いたか？
			if (index > path.corners.Length - 1) {
				index = path.corners.Length - 1;
			}
			if (index < 0) {
				index = 0;
			}
			p = transform.position;
			dis = 0;
			if (Mathf.Abs (p.y - path.corners [index].y) < 1.5f) {
				p.y = path.corners [index].y;
			}
			dis = Vector3.Distance (p, path.corners [index]);
			// Within 0.2 of a corner the Mob snaps onto it and moves to the next corner; at the
			// last corner it sets isGoal2 instead.
			if (dis < 0.2f) {
				transform.position = path.corners [index];
				if (index < path.corners.Length - 1) {
					index++;
				} else {
					isGoal2 = true;
				}
				return;
			}

			//---------------------------------
			// 次のポイントに向かって回転
			Quaternion targetRotation2;
			targetRotation2 = Quaternion.LookRotation (path.corners [index] - transform.position);
			if (targetRotation2.eulerAngles.y != 0f) {
				// Only the yaw is kept, so the body turns toward the corner without tilting.
				targetRotation2 = Quaternion.Euler (0f, targetRotation2.eulerAngles.y, 0f);
				transform.rotation = targetRotation2;
			}

			//---------------------------------
			// 移動の方向に向かって回転
			Vector3 direction = (path.corners [index] - transform.position).normalized;
			Vector3 forward = transform.forward;
			// Moves along the body's facing but takes the vertical slope from the corner
			// direction, then renormalizes, so the Mob climbs or descends toward the corner.
			forward.y = direction.y;
			forward = forward.normalized;

			if (isCrouch) {
				// Speed is scaled by the global Main.speed2 and Main.speed4 factors; crouching
				// moves at 30 percent.
				transform.position += forward * Time.deltaTime * speed * Main.speed2 * Main.speed4 * 0.3f;
			} else {
				transform.position += forward * Time.deltaTime * speed * Main.speed2 * Main.speed4;
			}
		}


		public void LookAtNow (int no2)
		{
			if (Main.ch [no2] == null) {
				return;
			}
			//LookAt 
			Quaternion targetRotation2 = Quaternion.LookRotation (Main.ch [no2].transform.position - transform.position);
			// Turns only around the vertical axis to face character no2.
			transform.rotation = Quaternion.Euler (0f, targetRotation2.eulerAngles.y, 0f);

		}

		/// <summary>
		/// Parameterless entry so it can be scheduled by name with Invoke; it always aims at
		/// character 2.
		/// </summary>
		void NPCfire ()
		{
			NPCfire (2);
		}

		void NPCfire (int no2)
		{
			playSound (main.se2);
			Vector3 p2 = new Vector3 (UnityEngine.Random.Range (-0.1f, 0.1f), UnityEngine.Random.Range (-0.1f, 0.1f), UnityEngine.Random.Range (-0.1f, 0.1f));
			p2 = Vector3.zero;
			Quaternion r = Quaternion.LookRotation (Main.ch [no2].transform.position - gunfire.position);
			GameObject b = (GameObject)Instantiate (Resources.Load ("PoliceBullet"), gunfire.position + p2 * 0.1f, r);
			b.transform.position = gunfire.position + p2 * 0.1f;
			// The bullet's travel direction aims at the target's hip object, while its spawn
			// rotation aims at the character's root position.
			b.GetComponent<PoliceBullet> ().fw = (Main.chcc [no2].playerHipmaster.transform.position - gunfire.position).normalized;
			b.GetComponent<PoliceBullet> ().owner = 90;

			GameObject g = (GameObject)Instantiate (ps3, gunfire.position, Quaternion.identity);
			Destroy (g, 0.5f);
		}
		//================================================================
		// ダメージ回数２
		//================================================================
		public void getDamage2 (int no2, string parts, Vector3 pos, Vector3 forward, int attackpower, float damage)
		{
			// Reacts to a hit only with a 3 second blood effect at pos and the damage animation
			// trigger.
			GameObject g = (GameObject)Instantiate (ps, pos, Quaternion.identity);
			Destroy (g, 3f);
			anim.SetTrigger ("damage");
		}

		//================================================================
		// サウンド
		//================================================================
		public void playSound (AudioClip clip)
		{
			audioSource.PlayOneShot (clip);
		}

		/// <summary>
		/// The target counts as visible when it is closer than maxDis, not behind the Mob and not
		/// blocked on layer 0. Because the dot product uses an unnormalized offset, the -0.15
		/// margin allows only a sliver behind the side plane.
		/// </summary>
		bool lookable (int no2, float maxDis)
		{
			if (no2 < 0)
				return false;
			float dis = getDistance (no2);
			float dot = getDot (no2);
			RaycastHit hit;
			if (dis < maxDis &&
			    dot > -0.15f
			    && !Physics.Linecast (transform.position, Main.chcc [no2].playerHead.transform.position, out hit, 1)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Straight-line distance from this Mob to character no2.
		/// </summary>
		float getDistance (int no2)
		{
			return Vector3.Distance (transform.position, Main.ch [no2].transform.position);
		}

		float getDot (int no2)
		{
			// Forward is a unit vector, so the result is the offset's length along the facing:
			// positive in front, negative behind.
			return Vector3.Dot (transform.forward, Main.ch [no2].transform.position - transform.position);
		}

		/// <summary>
		/// Tries up to 20 random offsets within ±dis on each axis. Offsets closer than dis/2 are
		/// rejected, and the rest are snapped to the NavMesh within 3 units. If every try fails,
		/// the current position is returned.
		/// </summary>
		Vector3 getNextPos (float dis)
		{
			if (!agent.enabled) {
				agent.enabled = true;
				agent.updatePosition = true;
				agent.updateRotation = true;
			}
			Vector3 v = new Vector3 ();
			UnityEngine.AI.NavMeshHit hit = new UnityEngine.AI.NavMeshHit ();
			var pos = transform.position;
		
			for (int i = 0; i < 20; i++) {
				v = transform.position;
				v += transform.forward * UnityEngine.Random.Range (-dis, dis); 
				v += transform.right * UnityEngine.Random.Range (-dis, dis); 
				v += UnityEngine.Vector3.up * UnityEngine.Random.Range (-dis, dis); 

				if (Vector3.Distance (pos, v) < dis * 0.5f) {
					continue;
				}
				if (UnityEngine.AI.NavMesh.SamplePosition (v, out hit, 3f, 1)) {
					v = hit.position;
					agent.enabled = false;
					return v;
				}

			}
			agent.enabled = false;
			return transform.position;
		}

		AnimatorStateInfo _stateInfo;

		/// <summary>
		/// Checks the current state of animator layer 0 by name; it is cached into _stateInfo each
		/// call.
		/// </summary>
		bool isAnime (string name)
		{
			_stateInfo = anim.GetCurrentAnimatorStateInfo (0);
			return _stateInfo.IsName (name);
		}


		//================================================================
		// パスを算出
		//================================================================
		void calcPath ()
		{
			if (!agent.enabled) {
				agent.enabled = true;
				agent.updatePosition = true;
				agent.updateRotation = true;
			}
			if (goalNo >= 0 && goal == null) {
				goal = Main.ch [goalNo];
				goalPos = goal.transform.position;
			}
			if (goal != null) {
				goalPos = goal.transform.position;
			}
			UnityEngine.AI.NavMeshHit hit = new UnityEngine.AI.NavMeshHit ();
			for (float r = 0.1f; r < 2.0f; r = r + 0.3f) {
				if (UnityEngine.AI.NavMesh.SamplePosition (goalPos, out hit, r, -1)) {
					goalPos = hit.position;
					break;
				}
			}
			UnityEngine.AI.NavMesh.CalculatePath (transform.position, goalPos, -1, path);
			// Corner 0 is the start position, so walking begins at corner 1, which is also copied
			// into NextPos when it exists.
			index = 1;
			length = path.corners.Length;
			NextPos = Vector3.zero;
			if (path.corners.Length >= 2) {
				NextPos = path.corners [1];
			}
			if (agent.enabled) {
				agent.enabled = false;
			}
		}

		// Animator IK
		void OnAnimatorIK ()
		{
			// Head IK only applies while the target is within 2 units above or below this Mob.
			if (lookTarget != -1) {
				if (Main.ch [lookTarget].transform.position.y >= transform.position.y + 2f) {
					return;
				}
				if (Main.ch [lookTarget].transform.position.y <= transform.position.y - 2f) {
					return;
				}
				float dis = Vector3.Distance (Main.ch [lookTarget].transform.position, transform.position);
				float dot = Vector3.Dot (transform.forward, Main.ch [lookTarget].transform.position - transform.position);
				//X Look
				if (dot > 0f && dis > 1f && dis < 4f && lookCount < 4) {
					if (lookWeight < 1f && lookWeight + Time.deltaTime >= 1f) {
						lookCount++;
					}
					lookWeight += Time.deltaTime;
					if (lookWeight >= 1.0f) {
						lookWeight = 1.0f;
					}
					anim.SetLookAtWeight (lookWeight, 0.2f, 0.5f, 0.6f, 1f);
					Vector3 lookPos = Main.chcc [lookTarget].playerHead.transform.position + Vector3.up * 0.2f;
					// A target in water has its look point lowered by 0.6, or by 1.4 when it is
					// crouching in water.
					if (Main.chcc [lookTarget].inWater && !Main.chcc [lookTarget].isCrouch) {
						lookPos += Vector3.down * 0.6f;
					}
					if (Main.chcc [lookTarget].inWater && Main.chcc [lookTarget].isCrouch) {
						lookPos += Vector3.down * 1.4f;
					}
					anim.SetLookAtPosition (lookPos);

				} else {
					lookWeight = 0;
					// Beyond 10 units the look target is cleared to -1, which stops head IK and
					// makes stateSakura fall back to character 2.
					if (dis > 10f) {
						lookTarget = -1;
					}
					anim.SetLookAtWeight (0, 0.2f, 0.8f, 0.9f, 1f);
				}
			}
		}
	}
}
