/*
 * Handles hits from a collider on a character's limb or held item, or on a loose physics object,
 * and applies the effect to whatever it touches. Update enlarges the collider while the shared
 * Main.FirstAttack flag is set and restores it afterward. OnTriggerEnter compares the Character on
 * this object's root (ch1) with the one on the other root (ch2) and tries cases in order: goats,
 * cars, the rotor, flying objects, non-player attacks, windows, player attacks on characters, then
 * pushing loose rigidbodies. Most cases end with return, so the first match wins, and most player
 * hits clear FirstAttack so a swing lands once.
 */
using UnityEngine;

namespace Yandere
{
	public class attack : MonoBehaviour
	{
		Main main;
		bool firstFlag;
		Rigidbody rb;

		CapsuleCollider col1;
		/// <summary>
		/// Base collider sizes taken in Start; Update scales from them and restores them.
		/// </summary>
		float col1rad;

		BoxCollider col2;
		Vector3 col2size;

		public float timer;

		// Use this for initialization
		void Start ()
		{
			firstFlag = false;
			if (GameObject.Find ("/Main"))
				main = GameObject.Find ("/Main").GetComponent<Main> ();
			rb = GetComponent<Rigidbody> ();
			col1 = GetComponent<CapsuleCollider> ();
			// Only one collider is driven: a BoxCollider is looked up only when no CapsuleCollider
			// exists.
			if (col1 == null)
				col2 = GetComponent<BoxCollider> ();
			if (col1 != null)
				col1rad = col1.radius;
			if (col2 != null)
				col2size = col2.size;
			// The timer is also the scale factor, and 1 means normal size.
			timer = 1;
		}

		// Update is called once per frame
		void Update ()
		{
			if (main == null)
				return;
			if (main.FirstAttack) {
				// Example: the collider grows from 1x to 2x over 1.25 seconds at 0.8 per second.
				// It then keeps its last size until timer passes 4, about 3.75 seconds after the
				// start, when FirstAttack is cleared and the base size restored.
				timer += Time.deltaTime * 0.8f;
				if (col1 != null && timer < 2)
					col1.radius = col1rad * timer;
				else if (col2 != null && timer < 2) {
					col2.size = timer * col2size;
				}
			}
			// When FirstAttack is cleared elsewhere, such as by a landed hit, the size is restored
			// on the next frame; the timer > 4 branch is reached only while FirstAttack is still
			// set.
			if (!main.FirstAttack && timer > 1) {
				timer = 1;
				if (col1 != null)
					col1.radius = col1rad;
				if (col2 != null)
					col2.size = col2size;
			} else if (timer > 4) {
				main.FirstAttack = false;
				timer = 1;
				if (col1 != null)
					col1.radius = col1rad;
				if (col2 != null)
					col2.size = col2size;
			}
		}



		void OnTriggerEnter (Collider other)
		{
			if (main == null)
				return;

			// ch1 is null when this collider is not on a character, such as a thrown object; ch2
			// is null when the other collider belongs to no character.
			Character ch1 = gameObject.transform.root.GetComponent<Character> ();

			Character ch2 = other.transform.root.gameObject.GetComponent<Character> ();
			GameObject go = other.gameObject.transform.root.gameObject;
			// This is set before any test, so every main.inAttack check below is true for the rest
			// of this call.
			main.inAttack = true;
			// Goat case, for the player in slot 2 only. Right-foot colliders deal 5 for Kick and
			// 10 for Kick2 on base layer 0. Any other collider with a held item deals 10 during
			// Swing, Swing2, Swing3 or kama on layer 3, or HitterHitting on layer 0. The final
			// return keeps a goat touch from reaching later cases.
			if (ch1 != null && go.name == "goat" && main.inAttack && ch1.no == 2) {//自分がプレイヤーの時だけVIOさせる
				AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);
				AnimatorStateInfo stateInfoWeapon = ch1.anim.GetCurrentAnimatorStateInfo (3);
				if (name == "RightFoot" || name == "Ankle_R") {
					if (stateInfo.IsName ("Kick")) {
						go.GetComponent<Goat> ().getDamage (5, transform.position);
						main.FirstAttack = false;
						return;
					}

				}
				if (name == "RightFoot" || name == "Ankle_R") {
					if (stateInfo.IsName ("Kick2")) {
						go.GetComponent<Goat> ().getDamage (10, transform.position);
						main.FirstAttack = false;
						return;
					}
				}

				if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing")) {
					go.GetComponent<Goat> ().getDamage (10, transform.position);
					main.FirstAttack = false;
					return;
				}
				if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing2")) {
					go.GetComponent<Goat> ().getDamage (10, transform.position);
					main.FirstAttack = false;
					return;
				}
				if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing3")) {
					go.GetComponent<Goat> ().getDamage (10, transform.position);
					main.FirstAttack = false;
					return;
				}
				if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfo.IsName ("HitterHitting")) {
					go.GetComponent<Goat> ().getDamage (10, transform.position);
					main.FirstAttack = false;
					return;
				}
				if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("kama")) {
					go.GetComponent<Goat> ().getDamage (10, transform.position);
					main.FirstAttack = false;
					return;
				}

				return;
			}

			//車との当たり判定
			if (ch1 != null) {
				// The car case works like the goat case but calls Car.fire along this collider's
				// forward with 5, or 20 for Kick2; non-player characters fall through to later
				// cases.
				if (go.name == "Car" || go.name == "Car2") {
					if (main.inAttack && ch1.no == 2) {//自分がプレイヤーの時だけVIOさせる
						AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);
						AnimatorStateInfo stateInfoWeapon = ch1.anim.GetCurrentAnimatorStateInfo (3);
						if (name == "RightFoot" || name == "Ankle_R") {
							if (stateInfo.IsName ("Kick")) {
								go.GetComponent<Car> ().fire (transform.forward, 5);
								main.FirstAttack = false;
								return;
							}
						}
						if (name == "RightFoot" || name == "Ankle_R") {
							if (stateInfo.IsName ("Kick2")) {
								go.GetComponent<Car> ().fire (transform.forward, 20);
								main.FirstAttack = false;
								return;
							}
						}

						if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing")) {
							go.GetComponent<Car> ().fire (transform.forward, 5);
							main.FirstAttack = false;
							return;
						}
						if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing2")) {
							go.GetComponent<Car> ().fire (transform.forward, 5);
							main.FirstAttack = false;
							return;
						}
						if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("Swing3")) {
							go.GetComponent<Car> ().fire (transform.forward, 5);
							main.FirstAttack = false;
							return;
						}
						if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfo.IsName ("HitterHitting")) {
							go.GetComponent<Car> ().fire (transform.forward, 5);
							main.FirstAttack = false;
							return;
						}
						if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R" && stateInfoWeapon.IsName ("kama")) {
							go.GetComponent<Car> ().fire (transform.forward, 5);
							main.FirstAttack = false;
							return;
						}

						return;
					}
				}
			}
			// The rotor, a collider with no Character root, damages a character only while the
			// player has mobileNo 4 active, and the hit is credited to slot 2.
			if (name == "rotor" && Main.chcc[2].isMobile && Main.chcc[2].mobileNo == 4 && ch2 != null && ch1 == null) {
				Debug.Log ("rotoar dead");
				ch2.getDamage2 (2, other.name, other.transform.position, transform.forward, 50, 50);
				return;
			}


			// A loose physics object hurts a non-player character only above 4 units per second
			// and only while that character's rigidbody is kinematic. Rock passes 50 as the last
			// argument, and other objects pass 5.
			if (ch1 == null && ch2 != null && rb != null && !rb.isKinematic) {
				if (rb.velocity.magnitude > 4 && ch2.no != 2 && ch2.rb.isKinematic && name != "rotor" && name != "RightFoot" && name != "Ankle_R") {
					Debug.Log (name+" v="+rb.velocity.magnitude);
					if (name == "Rock") {
						ch2.getDamage (2, other.name, other.transform.position, transform.forward, 15, 50);
					} else {
						ch2.getDamage (2, other.name, other.transform.position, transform.forward, 15, 5);
					}
					return;
				}
			}

			// Non-player attacks: ch1.firstAttack lets each swing hit once and is cleared on a
			// hit. These read Swing and Swing3 from layer 0, and the return runs even when no
			// state matches.
			if (ch2 != null && ch1 != null && ch1.no != ch2.no && ch1.no!=2 && ch1.firstAttack) {
				AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);

				if (stateInfo.IsName ("Swing3") && ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R") {
					ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 50);
					ch1.firstAttack = false;
				} else if (stateInfo.IsName ("Swing") && ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R") {
					ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 50);
					ch1.firstAttack = false;
				} else if (stateInfo.IsName ("Kick")) {
					if (name == "RightFoot" || name == "Ankle_R") {
						ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 10);
						ch1.firstAttack = false;
					}
				}
				return;
			}
			// Windows: the player breaks an object named win, win1 to win5 or bigWin with a
			// right-foot kick, or with a held-item swing from any other collider. bigWin passes 20
			// to GlassBreak and the others 6, and the pane is deactivated so it cannot be hit
			// again.
			if (ch2 == null && ch1 != null && main.inAttack && ch1.no == 2) {//自分がプレイヤーの時だけVIOさせる
				if (name == "RightFoot" || name == "Ankle_R") {
					if (other.name == "win1" || other.name == "win2" || other.name == "win3" ||
						other.name == "win4" || other.name == "win5" || other.name == "win" || other.name == "bigWin") {
						AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);
						if (stateInfo.IsName ("Kick") || stateInfo.IsName ("Kick2")) {
							Main.chcc [2].setNowSwing ();
							main.FirstAttack = false;
							if (other.name == "bigWin")
								StartCoroutine (main.GlassBreak (transform.position, 20));
							else
								StartCoroutine (main.GlassBreak (transform.position, 6));
							other.gameObject.SetActive (false);
							main.playSound (main.se42);
							return;
						}

					}
				} else {
					if (ch1.holdItem != null) {
						if (other.name == "win1" || other.name == "win2" || other.name == "win3" ||
							other.name == "win4" || other.name == "win5" || other.name == "win" || other.name == "bigWin") {
							AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);
							AnimatorStateInfo stateInfoWeapon = ch1.anim.GetCurrentAnimatorStateInfo (3);
							if (stateInfoWeapon.IsName ("Swing") || stateInfoWeapon.IsName ("Swing2")
								|| stateInfoWeapon.IsName ("Swing3") || stateInfo.IsName ("HitterHitting") || stateInfoWeapon.IsName ("kama")) {
								Main.chcc [2].setNowSwing ();
								main.FirstAttack = false;
								if (other.name == "bigWin")
									StartCoroutine (main.GlassBreak (transform.position, 20));
								else
									StartCoroutine (main.GlassBreak (transform.position, 6));
								other.gameObject.SetActive (false);
								main.playSound (main.se42);
								return;
							}

						}
					}

				}
			}
				// Player attacks on other characters, skipping the one whose number equals
				// ch1.isDakko. Weapon hits call getBloodFlush and then getDamage2 with 13 and 80.
				// Swing3 instead uses 15 and 70, or 5 and 3 when the held item is named TeddyBear,
				// and the kama branch leaves main.FirstAttack set.
				if (ch1 != null && ch2 != null && ch1.no != ch2.no && main.inAttack && ch1.no == 2 && ch1.isDakko != ch2.no) {
					AnimatorStateInfo stateInfo = ch1.anim.GetCurrentAnimatorStateInfo (0);
					AnimatorStateInfo stateInfoWeapon = ch1.anim.GetCurrentAnimatorStateInfo (3);
					if (ch1.holdItem != null && name != "RightFoot" && name != "Ankle_R") {
						if (stateInfoWeapon.IsName ("Swing")) {
							main.FirstAttack = false;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 80);
							return;
						}
						if (stateInfo.IsName ("HitterHitting")) {
							main.FirstAttack = false;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 80);
							return;
						}
						if (stateInfoWeapon.IsName ("Swing2")) {
							main.FirstAttack = false;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 80);
							return;
						}
						if (stateInfoWeapon.IsName ("Swing3")) {
							main.FirstAttack = false;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							if (ch1.holdItem.name == "TeddyBear")
								ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 5, 3);
							else
								ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 15, 70);
							return;
						}
						if (stateInfoWeapon.IsName ("kama")) {
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 80);
							return;
						}
					} 

					if (name == "RightFoot" || name == "Ankle_R") {
						if (stateInfo.IsName ("Kick")) {
							main.FirstAttack = false;
							// State 25 ends the kick with FirstAttack already cleared but deals no
							// damage.
							if (ch2.state == 25)//個室にいるとき
								return;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							// Kick damage: when caniOS() is true and the target type is below 50,
							// the last argument is 0; otherwise club 4 passes 20 and 6, and others
							// 16 and 3.
							if (main.caniOS () && ch2.type < 50)//未成熟キャラでも大人
								ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 0);
							else {
								if (ch1.clubNo == 4)
									ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 20, 6);
								else
									ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 16, 3);
							}
							return;
						}
						if (stateInfo.IsName ("Kick2")) {
							main.FirstAttack = false;
							if (ch2.state == 25)//個室にいるとき
								return;
							if (ch1.no == 2)
								main.getBloodFlush (other.transform.position, other.transform.root.gameObject);
							// Kick2 tests the static Main.iOS instead of caniOS(); its other cases
							// pass 30 with 150 for club 4 or 100 otherwise.
							if (Main.iOS && ch2.type < 50)//未成熟キャラでも大人
								ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 13, 0);
							else {
								if (ch1.clubNo == 4)
									ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 30, 150);
								else
									ch2.getDamage2 (ch1.no, other.name, other.transform.position, transform.forward, 30, 100);
							}
							return;
						}
					}
				}

			// Last case: the player's first swing pushes a loose non-character rigidbody with an
			// impulse of 5 forward plus 5 up, which is (0, 5, 5) when facing +z. It also arms any
			// TimeBomb, BigTimeBomb, Mine or BigMine it hits, and this rb is the other object's
			// body, not the field.
			if (main.FirstAttack && main.inAttack && ch1 != null && ch2 == null) {
				Rigidbody rb = other.GetComponent<Rigidbody> ();
				if (rb != null && !rb.isKinematic) {
					main.FirstAttack = false;
					rb.AddForce (transform.forward * 5 + Vector3.up * 5, ForceMode.Impulse);
					if (other.name == "TimeBomb" || other.name == "BigTimeBomb")
						other.GetComponent<TimeBomb> ().trigger = true;
					if (other.name == "Mine" || other.name == "BigMine")
						other.GetComponent<Mime> ().trigger = true;
				}
			}
		}

		/// <summary>
		/// The values are not declared in numeric order: toGameClub 23 and toKarateClub 25 sit
		/// between 10 and 29, and idle is 99.
		/// </summary>
		private enum StateName
		{
			freetime = 0,
			escape = 1,
			escape2 = 2,
			gotoAccident = 3,
			gotoCapture = 4,
			gotoLocker = 5,
			gotoLocker2 = 6,
			gotoGate = 7,
			gotoGate2 = 8,
			toTennisClub = 9,
			toSwimmingClub = 10,
			toGameClub = 23,
			toKarateClub = 25,
			toBaskeClub = 29,
			gotoClassRoom = 11,
			gotoSchool = 12,
			afterSchool = 13,
			finStudy = 14,
			finStudyAll = 15,
			allSchoolMeetings = 30,
			physicalMeasure = 31,
			gotoShop = 16,
			waitShop = 17,
			gotoShop2 = 26,
			waitShop2 = 27,
			attack = 28,
			actToilet = 18,
			talking = 19,
			FollowMe = 20,
			Call = 21,
			zombie = 22,
			home = 24,
			home2 = 32,
			idle = 99
		}
	}
}
