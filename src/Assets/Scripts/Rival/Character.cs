/*
 * Builds a character's floating name label, positions its speech balloon, handles its two death
 * paths and gathers reputation statistics across all characters. The name methods pick a label
 * from Main.English, a mask check on character 2 and a type code, write it to both StatusText and
 * StatusTextOutline, then blank both while main.inPrecra is set. kill and noBloodkill return at
 * once if isDead is already set. Otherwise they release seat, toilet, vehicle and parenting links
 * held in the shared Main arrays, stop this component's coroutines and start a death coroutine.
 * informationUpdate scans reputation arrays and stores extreme and average values in fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Yandere{
public partial class Character : MonoBehaviour {

	/// <summary>
	/// Uses this character's own type and text fields. The two mask checks apply only when no is 2
	/// and holdItem2 is named Anbumask or Anbumask2, and they win over every type branch.
	/// </summary>
	public void UpdateStatusName() {
		string name = string.Empty;
		if (Main.English) {
			if (no == 2 && Main.chcc [no].holdItem2 && Main.chcc [no].holdItem2.name == "Anbumask") {
				name = "未知";
			} else if (no == 2 && Main.chcc [no].holdItem2 && Main.chcc [no].holdItem2.name == "Anbumask2") {
				name = "未知";
			} else if (type == 0) {
				// The shown number is no + 1, so a type 0 character with no 4 gets getName(4), its
				// class number and "#5".
				name = getName (no) + "\n(班级" + getMyClassNo (no) + " #" + (no + 1) + ")";
			} else if (type == 1) {
				name = getName (no) + "\n(班级" + getMyClassNo (no) + " 老师)";
			} else if (type == 2) {
				name = getName (no) + "\n(职员)";
			} else if (type == 3) {
				name = getName (no) + "\n(校长)";
			} else if (type == 4) {
				name = getName (no) + "\n(护士)";
			} else if (type == 5) {
				name = getName (no) + "(讲师)";
			} else if (type == 50) {
				name = "Zombie";
			} else if (type == 54) {
				name = "ZombieGirl";
			} else if (type == 44) {
				name = getName (no) + "\n(理发师)";
			} else if (type == 51) {
				name = getName (no) + "\n(僵尸)";
			} else if (type == 52) {
				name = "樱花\n(僵尸)";
			} else if (type == 53) {
				name = "奈绪子\n(僵尸)";
			} else if (type == 55) {
				name = "坏男孩\n(僵尸)";
			} else if (type == 46) {
				name = "坏女孩";
			} else if (type == 56) {
				name = "灵梦\n(僵尸)";
			} else if (type == 45) {
				name = "Sakura";
			} else if (type == 47) {
				name = "Naoko";
			} else if (type == 48) {
				name = "Bad boy";
			} else if (type == 49) {
				name = "Reimu";
			} else {
				name = getName (no) + "\n(人群)";
			}
		} else {
			if (no == 2 && Main.chcc [no].holdItem2 && Main.chcc [no].holdItem2.name == "Anbumask") {
				name = "不明";
			} else if (no == 2 && Main.chcc [no].holdItem2 && Main.chcc [no].holdItem2.name == "Anbumask2") {
				name = "不明";
			} else if (type == 0) {
				name = getName (no) + "(" + getMyClassNo (no) + "組#" + (no + 1) + ")";
			} else if (type == 1) {
				name = getName (no) + "(" + getMyClassNo (no) + "組担任)";
			} else if (type == 2) {
				name = getName (no) + "(事務)";
			} else if (type == 3) {
				name = getName (no) + "(校長)";
			} else if (type == 4) {
				name = getName (no) + "(養護)";
			} else if (type == 5) {
				name = getName (no) + "(講師)";
			} else if (type == 44) {
				name = getName (no) + "(美容師)";
			} else if (type == 50) {
				name = "ゾンビ";
			} else if (type == 54) {
				name = "ゾンビガール";
			} else if (type == 51) {
				name = getName (no) + "(ゾンビ)";
			} else if (type == 52) {
				name = "Sakura(ゾンビ)";
			} else if (type == 53) {
				name = "Naoko(ゾンビ)";
			} else if (type == 55) {
				name = "不良(ゾンビ)";
			} else if (type == 56) {
				name = "霊夢(ゾンビ)";
			} else if (type == 45) {
				name = "Sakura";
			} else if (type == 47) {
				name = "Naoko";
			} else if (type == 48) {
				name = "不良";
			} else if (type == 46) {
				name = "女不良";
			} else if (type == 49) {
				name = "霊夢";
			} else {
				name = getName (no) + "(モブ)";
			}
		}
		// Only StatusText is null-checked, so StatusTextOutline must be assigned whenever
		// StatusText is.
		if (StatusText) {
			StatusText.text = name;
			StatusTextOutline.text = name;
		}
		// This runs after the assignment above, so both fields end empty. StatusText must be
		// assigned here because it is not checked again.
		if (main && main.inPrecra) {
			StatusText.text = string.Empty;
			StatusTextOutline.text = string.Empty;
		}
	}//UpdateStatusName

	/// <summary>
	/// Same selection, but for Main.chcc[no2]: it reads that character's type into currentType,
	/// passes no2 to getName and getMyClassNo, and writes to that character's text fields. It has
	/// no branch for type 5 or 44, so those types fall to the generic suffix.
	/// </summary>
	public void UpdateStatusName(int no2) {
		string name = string.Empty;
		int currentType = Main.chcc [no2].type;
		if (Main.English) {
			if (no2 == 2 && Main.chcc [no2].holdItem2 && Main.chcc [no2].holdItem2.name == "Anbumask") {
				name = "未知";
			} else if (no2 == 2 && Main.chcc [no2].holdItem2 && Main.chcc [no2].holdItem2.name == "Anbumask2") {
				name = "未知";
			} else if (currentType == 0) {
				name = getName (no2) + "\n(班级" + getMyClassNo (no2) + " #" + (no2 + 1) + ")";
			} else if (currentType == 1) {
				name = getName (no2) + "\n(班级" + getMyClassNo (no2) + " 老师)";
			} else if (currentType == 2) {
				name = getName (no2) + "\n(职员)";
			} else if (currentType == 3) {
				name = getName (no2) + "\n(校长)";
			} else if (currentType == 4) {
				name = getName (no2) + "\n(护士)";
			} else if (currentType == 50) {
				name = "Zombie";
			} else if (currentType == 54) {
				name = "ZombieGirl";
			} else if (currentType == 51) {
				name = getName (no2) + "\n(僵尸)";
			} else if (currentType == 52) {
				name = "樱花\n(僵尸)";
			} else if (currentType == 53) {
				name = "奈绪子\n(僵尸)";
			} else if (currentType == 55) {
				name = "坏男孩\n(僵尸)";
			} else if (currentType == 56) {
				name = "灵梦\n(僵尸)";
			} else if (currentType == 45) {
				name = "Sakura";
			} else if (currentType == 47) {
				name = "Naoko";
			} else if (currentType == 48) {
				name = "坏男孩";
			} else if (currentType == 46) {
				name = "坏女孩";
			} else if (currentType == 49) {
				name = "灵梦";
			} else {
				name = getName (no2) + "\n(人群)";
			}
		} else {
			if (no2 == 2 && Main.chcc [no2].holdItem2 && Main.chcc [no2].holdItem2.name == "Anbumask") {
				name = "不明";
			} else if (no2 == 2 && Main.chcc [no2].holdItem2 && Main.chcc [no2].holdItem2.name == "Anbumask2") {
				name = "不明";
			} else if (currentType == 0) {
				name = getName (no2) + "(" + getMyClassNo (no2) + "組#" + (no2 + 1) + ")";
			} else if (currentType == 1) {
				name = getName (no2) + "(" + getMyClassNo (no2) + "組担任)";
			} else if (currentType == 2) {
				name = getName (no2) + "(事務)";
			} else if (currentType == 3) {
				name = getName (no2) + "(校長)";
			} else if (currentType == 4) {
				name = getName (no2) + "(養護)";
			} else if (currentType == 50) {
				name = "ゾンビ";
			} else if (currentType == 54) {
				name = "ゾンビガール";
			} else if (currentType == 51) {
				name = getName (no2) + "(ゾンビ)";
			} else if (currentType == 52) {
				name = "Sakura(ゾンビ)";
			} else if (currentType == 53) {
				name = "Naoko(ゾンビ)";
			} else if (currentType == 55) {
				name = "不良(ゾンビ)";
			} else if (currentType == 56) {
				name = "霊夢(ゾンビ)";
			} else if (currentType == 45) {
				name = "Sakura";
			} else if (currentType == 47) {
				name = "Naoko";
			} else if (currentType == 48) {
				name = "不良";
			} else if (currentType == 46) {
				name = "女不良";
			} else if (currentType == 49) {
				name = "霊夢";
			} else {
				name = getName (no2) + "(モブ)";
			}
		}
		if (Main.chcc [no2].StatusText) {
			Main.chcc [no2].StatusText.text = name;
			Main.chcc [no2].StatusTextOutline.text = name;
		}
		// main is this instance's field, not the target's, so the target's label is blanked based
		// on this character's main.
		if (main && main.inPrecra) {
			Main.chcc [no2].StatusText.text = string.Empty;
			Main.chcc [no2].StatusTextOutline.text = string.Empty;
		}
	}//UpdateStatusName

	/// <summary>
	/// FukidasiImage and Fukidasi are used in the inPrecra block before the null check below, so
	/// they must be assigned whenever inPrecra can be true.
	/// </summary>
	void BaloonUpdate() {

		if (main && main.inPrecra) {
			FukidasiImage.enabled = false;
			if (Fukidasi.active) {
				Fukidasi.SetActive (false);
			}
			return;
		}

		if (!Baloon || !Fukidasi) {
			return;
		}

		// Returning here also skips the repositioning below, so a hidden balloon is not moved.
		if (distCamera > 15) {
			Fukidasi.SetActive (false);
			return;
		}


		// The balloon and its image show only while fukidasi.text is non-empty.
		if (fukidasi.text != string.Empty) {

			FukidasiImage.enabled = true;

			if (!Fukidasi.active) {
				Fukidasi.SetActive (true);
			}

		} else {

			FukidasiImage.enabled = false;

			if (Fukidasi.active) {
				Fukidasi.SetActive (false);
			}
		}

		// The branch order sets priority. Being in both water and a pool wins over crouching,
		// sleeping or a positive sitType, then isSitdown, then isDead; only otherwise is the
		// height chosen by sex.
		if (inWater && inPool) {
			Baloon.transform.position = transform.position - Vector3.up * 0.1f + transform.forward * 0.3f;
		} else if (isCrouch || isSleep || sleep || sitType > 0) {
			Baloon.transform.position = transform.position + Vector3.up * 0.9f + transform.forward * 0.3f;
		} else if (isSitdown) {
			Baloon.transform.position = transform.position + Vector3.up * 1.4f + transform.forward * 0.2f;
		} else if (isDead) {
			Baloon.transform.position = transform.position + Vector3.up * 1.0f + transform.forward * 0.2f;
		} else if (sex == 0) {
			// With a lossyScale.y of 1, this places the balloon 1.7 units up and 0.2 forward. The
			// other branch gives 1.75 and 0.22.
			Baloon.transform.position = transform.position + Vector3.up * (transform.lossyScale.y + 0.7f) + transform.forward * 0.2f;
		} else {
			Baloon.transform.position = transform.position + Vector3.up * (transform.lossyScale.y + 0.75f) + transform.forward * 0.22f;
		}

		// Aims the balloon's forward axis along the line from the camera to the balloon.
		Baloon.transform.rotation = Quaternion.LookRotation (Baloon.transform.position - Camera.main.transform.position);
	}//BaloonUpdate


	/// <summary>
	/// isDead is set before the death coroutine starts, so any later call returns at the guard.
	/// </summary>
	public void kill(Vector3 forward, float attackpower, float delay) {

		if (isDead) {
			return;
		}

		// Every seat entry equal to no is cleared, in both FreeSeats and sittingSeat at the same
		// index, so duplicate entries are released too.
		for (int i = 0; i < Main.FreeSeats.Length; i++) {
			if (Main.FreeSeats [i] == no) {
				Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
			}
		}

		// A toilet claim is dropped only if state is not 18 and the character is at least 3 units
		// from that toilet; otherwise the claim stays.
		if (Main.Toilet01 == no && state != 18 && Vector3.Distance (transform.position, Main.Toilet01Pos.transform.position) >= 3) {
			Main.Toilet01 = -1;
		}
		if (Main.Toilet02 == no && state != 18 && Vector3.Distance (transform.position, Main.Toilet02Pos.transform.position) >= 3) {
			Main.Toilet02 = -1;
		}

		if (no == playerNo && isSki) {
			transform.parent = null;
			isSki = false;
			skiRb = null;
		}

		if (no == playerNo && isStraddle != -1) {
			Main.ch [isStraddle].transform.parent = null;
			Main.chcc [isStraddle].wait = false;
			if (Main.chcc [isStraddle].anim) {
				Main.chcc [isStraddle].anim.SetBool ("SitDown", false);
			}
			isStraddle = -1;
		}

		// Handles the opposite case of the block above, where character 2 is straddling this one,
		// and frees this character.
		if (Main.chcc [2].isStraddle == no) {
			Main.ch [no].transform.parent = null;
			Main.chcc [no].wait = false;
			if (Main.chcc [no].anim) {
				Main.chcc [no].anim.SetBool ("SitDown", false);
			}
			Main.chcc [2].isStraddle = -1;
		}

		// mobileNo is checked against character 2's mobiles array before use. An out-of-range
		// value leaves isMobile true and main.mobiles untouched.
		if (no != playerNo && isMobile) {
			if (mobileNo >= 0 && mobileNo < Main.chcc[2].mobiles.Length) {
				Main.chcc [2].mobiles [mobileNo].transform.parent = null;
				isMobile = false;
				main.mobiles [mobileNo] = -1;
				mobileNo = -1;
			}
		}

		// The player is moved to Mobile's position. If the lover is still parented, it is placed
		// 1.5 units behind Mobile, released from the sitting pose, given a line and turned toward
		// no.
		if (no == playerNo && isMobile) {
			gameObject.transform.parent = null;
			transform.position = Mobile.transform.position;
			isMobile = false;
			mobileNo = -1;
			stopSound ();
			if (lover >= 0 && Main.ch [lover].transform.parent != null) {
				Main.ch [lover].transform.parent = null;
				Main.ch [lover].transform.position = Mobile.transform.position - Mobile.transform.forward * 1.5f;
				//スマホいじりイベントがあった場合。
				Main.chcc [lover].anim.SetBool ("SitDown", false);
				Main.chcc [lover].freeze = false;
				Main.chcc [lover].wait = false;
				if (Main.English) {
					Main.chcc [lover].showTalkText ("哦!\n不!!!");
				} else {
					Main.chcc [lover].showTalkText ("うわーー!");
				}
				Main.chcc [lover].LookAtNow (no);
			}
		}

		if (Main.chcc [2].isDakko == no) {
			transform.parent = null;
			Main.chcc [2].isDakko = -1;
		}

		// A non-player is always unparented here; the player is unparented only by the ski, mobile
		// and carry branches above.
		if (no != playerNo) {
			Main.ch [no].transform.parent = null;
		}

		if (isCommunicate) {
			stopTaklingEachOther ();
		}

		if (heart != null) {
			heart.Stop ();
			isHeartMoving = false;
		}

		isDead = true;
		murderNo = -1;
		targetNo = -1;
		reportNo = -1;
		deadNo = -1;

		goodRumorNo = -1;
		badRumorNo = -1;

		state = 0;

		// This cancels every coroutine on this component, including a running shake, before
		// stateBlood starts with the same forward, attackpower and delay.
		StopAllCoroutines ();

		StartCoroutine (stateBlood (forward, attackpower, delay));

		// Types 50 and 54 get ztimer set to 600.
		if (type == 50 || type == 54) {
			ztimer = 600;
		}
	}//kill

	void spawnSakura() {
	}//spawnSakura

	/// <summary>
	/// Wraps shake so callers can start it without handling an IEnumerator.
	/// </summary>
	public void shake0() {
		StartCoroutine (shake ());
	}//shake0

	/// <summary>
	/// Waits 0.1 s, then loops ten times at one-second steps, so the whole effect lasts about 10.1
	/// s before the material swap.
	/// </summary>
	IEnumerator shake() {
		yield return new WaitForSeconds (0.1f);

		float timer = 10;

		Rigidbody torsoBody = null;

		while (timer > 0) {

			//死んですぐは、まだPlayerTorsoが取れないだす。
			//　なので、取れるまで定期的に取得するようにしてみます。
			if (torsoBody == null) {
				torsoBody = playerTorso.GetComponent<Rigidbody> ();
				// This check runs only on the iteration where torsoBody is first found, so the
				// effect spawns once, parented to the torso, and is destroyed after 15 s.
				if (torsoBody != null) {
					
					GameObject sweat = Instantiate (Resources.Load ("Eff_Fire_Fix"), Vector3.zero, Quaternion.identity, playerTorso.transform) as GameObject;
					sweat.transform.localPosition = Vector3.zero;
					Destroy (sweat.gameObject, 15);
				}
			}
			yield return new WaitForSeconds (1);
			if (torsoBody != null) {
				// The integer Random.Range excludes its maximum, so each impulse is between 20 and
				// 39 upward.
				torsoBody.AddForce (Vector3.up * (20 + UnityEngine.Random.Range(0, 20)), ForceMode.Impulse);
			}
			timer--;
		}
			

		// Types 45, 47, 51 to 55, and anything above 56 keep their materials.
		if (type < 45 || type == 46 || type == 48 || type == 49 || type == 50 || type == 56) {
			if (skinRender != null) {
				Material[] mats = skinRender.materials;
				mats [0] = main.black;
				mats [1] = main.black;
				// Writes to indices 0 and 1, so skinRender needs at least two materials.
				skinRender.sharedMaterials = mats;
			}
		}

	}//shake

	/// <summary>
	/// Shares kill's seat and toilet release but skips the ski, straddle, non-player mobile, carry
	/// and unparenting steps, and does not reset murderNo or the other target fields.
	/// </summary>
	public void noBloodkill(Vector3 forward, float attackpower, float delay) {

		if (isDead) {
			return;
		}

		for (int i = 0; i < Main.FreeSeats.Length; i++) {
			if (Main.FreeSeats [i] == no) {
				Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
			}
		}

		if (Main.Toilet01 == no && state != 18 && Vector3.Distance (transform.position, Main.Toilet01Pos.transform.position) >= 3) {
			Main.Toilet01 = -1;
		}
		if (Main.Toilet02 == no && state != 18 && Vector3.Distance (transform.position, Main.Toilet02Pos.transform.position) >= 3) {
			Main.Toilet02 = -1;
		}


		// Unlike kill, this leaves mobileNo and the sound alone. The lover is handled only if it
		// is alive, has a type below 50 and is still parented.
		if (no == playerNo && isMobile) {
			gameObject.transform.parent = null;
			transform.position = Mobile.transform.position;
			isMobile = false;

			if (lover >= 0 && !Main.chcc [lover].isDead && Main.chcc[lover].type < 50 && Main.ch [lover].transform.parent != null) {
				Main.ch [lover].transform.parent = null;
				Main.ch [lover].transform.position = Mobile.transform.position - Mobile.transform.forward * 1.5f;
				Main.chcc [lover].freeze = false;
				//スマホいじりイベントがあった場合。
				Main.chcc [lover].anim.SetBool ("SitDown", false);
				if (Main.English) {
					Main.chcc [lover].showTalkText ("哦!\n不!!!");
				} else {
					Main.chcc [lover].showTalkText ("うわーー!");
				}
				Main.chcc [lover].LookAtNow (no);
			}
		}

		if (isCommunicate) {
			stopTaklingEachOther ();
		}

		StopAllCoroutines ();

		// StartCoroutine runs stateNoBlood up to its first yield right away, while isDead is still
		// false, because isDead is set on the next line.
		StartCoroutine (stateNoBlood (forward, attackpower, delay));

		isDead = true;

		// Only the player's death sets Main.isGameOver and calls GameOver0.
		if (no == playerNo) {
			Main.isGameOver = true;
			GameOver0 ();
		}

		if (type == 50 || type == 54) {
			ztimer = 600;
		}

		if (heart) {
			heart.Stop ();
		}
		// isHeartMoving is cleared even when heart is missing.
		isHeartMoving = false;

	}//noBloodkill

	/// <summary>
	/// Skips zombie-range types (50 and up), type 45, and dead or exited characters, then applies
	/// the same filters to Main.chcc[no].
	/// </summary>
	void informationUpdate() {

		if (type >= 50) {
			return;
		}
		if (type == 45) {
			return;
		}
		if (isDead) {
			return;
		}
		if (isExit) {
			return;
		}

		// Love maxima start at 10, so only ratings above 10 are recorded; hate minima start at
		// 10000. If nothing qualifies, the indices stay -1 and the values keep these starting
		// numbers.
		float loveMax = 10;			//めっちゃ好きだと思っている人の評判の値
		int loveMaxNo = -1;			//めっちゃ好きだと思っている生徒の番号

		float hateMax = 10000;	//めっちゃ嫌いだと思っている人の評判の値
		int hateMaxNo = -1;		//めっちゃ嫌いだと思っている生徒の番号

		float lovedMax = 10;			//めっちゃ好かれていると思っている人の評判の値
		int lovedMaxNo = -1;			//めっちゃ好かれていると思っている生徒の番号

		float hatedMax = 10000;		//めっちゃ嫌われていると思っている人の評判の値
		int hatedMaxNo = -1;		//めっちゃ嫌われていると思っている生徒の番号

		Character ch = Main.chcc [no];

		if (ch == null) {
			return;
		}
		if (ch.type >= 50) {
			return;
		}
		if (ch.type == 45) {
			return;
		}
		if (ch.isDead) {
			return;
		}
		// Both this character and each target need at least 70 reputation entries.
		if (ch.reputation.Length < 70) {
			return;
		}
		float total = 0;
		int aliveNum = 0;

		// The loop walks Main.ch.Count and indexes Main.chcc with the same i, so the two lists
		// must line up. i equal to no is not skipped, so this character's own entry counts if it
		// passes the filters.
		for (int i = 0; i < Main.ch.Count; i++) {

			if (Main.ch [i] == null) {
				continue;
			}
			Character target = Main.chcc [i];

			if (target.type >= 50) {
				continue;
			}
			if (target.type == 45) {
				continue;
			}
			if (target.isDead) {
				continue;
			}
			if (target.isExit) {
				continue;
			}

			if (target.reputation.Length < 70) {
				continue;
			}

			// These bounds checks matter only for indices past 70, since both arrays already hold
			// at least 70 entries.
			if (i >= ch.reputation.Length) {
				continue;
			}

			if (no >= target.reputation.Length) {
				continue;
			}
			aliveNum++;
			//この生徒に対しての評判。
			float currentRep = ch.reputation [i];
			//めっちゃ好きだと思っている人を更新。
			if (currentRep > loveMax) {
				// The comparisons are strict, so a tie keeps the earlier index. Ratings of 15, 15
				// from characters 3 and 7 record 3.
				loveMax = currentRep;
				loveMaxNo = i;
			}
			//めっちゃ嫌いだと思っている人を更新
			if (currentRep < hateMax) {
				hateMax = currentRep;
				hateMaxNo = i;
			}

			//周りの人からの評判
			float currentRep2 = target.reputation [no];
			//めっちゃ好かれていると思っている人を更新。
			if (currentRep2 > lovedMax) {
				lovedMax = currentRep2;
				lovedMaxNo = i;
			}
			//めっちゃ嫌われていると思っている人を更新
			if (currentRep2 < hatedMax) {
				hatedMax = currentRep2;
				hatedMaxNo = i;
			}

			// total sums only how others rate this character, not how this character rates them.
			total += currentRep2;
		}//for i

		LoveMaxNo = loveMaxNo;
		HateMaxNo = hateMaxNo;
		LovedMaxNo = lovedMaxNo;
		HatedMaxNo = hatedMaxNo;

		LoveMax = loveMax;
		HateMax = hateMax;
		LovedMax = lovedMax;
		HatedMax = hatedMax;

		TotalEval = total;
		// With three counted characters rating it 30, 50 and 70, total is 150 and AVGEval is 50.
		// With none counted, AVGEval is 0 rather than a division by zero.
		if (aliveNum <= 0) {
			AVGEval = 0;
		} else {
			AVGEval = TotalEval / aliveNum;
		}

	}//informationUpdate

}
}
