/*
 * Picks where a character should go and turns it into a NavMesh path, and adds helpers for finding
 * the nearest character, keeping characters apart, claiming seats, and handling bags, umbrella,
 * hair and ragdoll parts. The goal-choosing methods write goal, goalNo, goalBias and goalPos.
 * calcPath then resolves those into path, index, length and NextPos for the walk. Characters are
 * addressed by number into the shared Main.ch objects and Main.chcc Character components. Seats
 * are addressed by index into Main.freeSeat, with the parallel Main.FreeSeats and Main.sittingSeat
 * arrays that these methods both read and write.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		//================================================================
		// パスを算出 (Updateが path.corners を歩く)
		//================================================================
		public void calcPath ()
		{
			// A goalNo of -1 means no character to follow; otherwise a lost goal object is
			// recovered from Main.ch by number.
			if (goalNo >= 0 && goal == null) {
				goal = Main.ch [goalNo];
			}
			// With a goal object, goalPos is recomputed from its current position plus goalBias on
			// every call, so calling again re-tracks a moving target.
			if (goal != null) {
				goalPos = goal.transform.position + goalBias;
			}
			NavMeshHit hit;
			// Snap the goal onto the NavMesh, trying radii 0.1, 0.4, 0.7, 1.0, 1.3, 1.6 and 1.9
			// and keeping the first hit; if none hits, goalPos stays unsnapped.
			for (float r = 0.1f; r < 2.0f; r = r + 0.3f) {
				if (NavMesh.SamplePosition (goalPos, out hit, r, NavMesh.AllAreas)) {
					goalPos = hit.position;
					break;
				}
			}
			// The boolean result is not read; only the corner count below decides whether there is
			// anything to walk.
			NavMesh.CalculatePath (transform.position, goalPos, NavMesh.AllAreas, path);
			// Corner 0 is the starting position itself, so walking begins at corner 1.
			index = 1;
			length = path.corners.Length;
			// NextPos stays zero when the path has fewer than two corners, for example when no
			// path was found.
			NextPos = Vector3.zero;
			if (length >= 2) {
				NextPos = path.corners [1];
			}
		}

		// 指定位置まで歩く
		public IEnumerator gotoPos (Vector3 pos)
		{
			// Clearing goal and goalNo first keeps calcPath from replacing pos with a character's
			// position.
			goal = null;
			goalNo = -1;
			goalPos = pos;
			calcPath ();
			// The flags are cleared only after the path is set; the loop then polls once a frame
			// and ends only when something else sets either flag.
			isGoal = isGoal2 = false;
			while (!isGoal && !isGoal2) {
				yield return null;
			}
		}

		// 指定位置まで歩いて向きを合わせる
		public IEnumerator move (Vector3 pos, Quaternion rot)
		{
			// Unity runs the nested enumerator to its end before this line continues, so the
			// rotation is applied once, on arrival.
			yield return gotoPos (pos);
			transform.rotation = rot;
		}

		// 床(NavMesh)からの高さyの位置
		public Vector3 getPosWithY (Vector3 pos, float y)
		{
			NavMeshHit hit;
			// Takes the floor height within 1 unit; with no NavMesh there, the offset is added to
			// the given y.
			if (NavMesh.SamplePosition (pos, out hit, 1f, NavMesh.AllAreas)) {
				pos.y = hit.position.y;
			}
			pos.y += y;
			return pos;
		}

		// ゾンビの次の徘徊先
		public Vector3 getZombieNextPos (float dis)
		{
			// Takes a random spot around the character with no flee direction, because it calls
			// the two-argument overload directly.
			return getEscapePos (transform.position, dis);
		}

		//================================================================
		// 逃げる先
		//================================================================
		// 自分の周りのランダムな位置。逃げている時は相手から離れる方向
		public Vector3 getEscapePos (float dis)
		{
			Vector3 pos0 = transform.position;
			int enemy = -1;
			// State 1 flees murderNo, or deadNo when murderNo is negative; state 2 flees targetNo;
			// any other state has no one to flee.
			if (state == 1) {
				enemy = murderNo >= 0 ? murderNo : deadNo;
			}
			if (state == 2) {
				enemy = targetNo;
			}
			// Shifts the centre dis away from the enemy on the ground plane and halves the spread.
			// Example: dis 10 with the enemy to the east puts the centre 10 units west, with
			// random offsets up to 5.
			if (enemy >= 0 && enemy != no && Main.ch [enemy] != null) {
				Vector3 away = transform.position - Main.ch [enemy].transform.position;
				away.y = 0f;
				pos0 += away.normalized * dis;
				dis *= 0.5f;
			}
			// Also stores the result in goalPos as a side effect.
			goalPos = getEscapePos (pos0, dis);
			return goalPos;
		}

		// pos0 の周り dis 程度のランダムな位置
		public Vector3 getEscapePos (Vector3 pos0, float dis)
		{
			NavMeshHit hit;
			// Makes up to 20 tries in the square of half-width dis and rejects points nearer than
			// dis/2 to the centre. Example: with dis 8, a try at (2, 3) off the centre is 3.6 away
			// and is skipped. When every try fails, pos0 itself is returned, which may lie off the
			// NavMesh.
			for (int roop = 0; roop < 20; roop++) {
				Vector3 tmpGoal = pos0;
				tmpGoal += Vector3.forward * Random.Range (-dis, dis);
				tmpGoal += Vector3.right * Random.Range (-dis, dis);
				if (Vector3.Distance (pos0, tmpGoal) < dis * 0.5f) {
					continue;
				}
				if (NavMesh.SamplePosition (tmpGoal, out hit, 3f, NavMesh.AllAreas)) {
					return hit.position;
				}
			}
			return pos0;
		}

		// 生徒の逃げる先：逃げる方向にある近くのウェイポイント
		public void getEscapeGoalPos ()
		{
			// This call already sets goalPos to the escape point, which stays the result if no
			// waypoint is close enough.
			Vector3 escape = getEscapePos (10f);
			// A waypoint qualifies only if it lies within half the flight distance of the escape
			// point. Example: an escape point 8 units away accepts waypoints within 4 units of it,
			// and the nearest one wins.
			float dis = Vector3.Distance (escape, transform.position) * 0.5f;
			for (int i = 0; i < main2.wayPoints.Length; i++) {
				Vector3 p = main2.wayPoints [i].transform.position;
				float d = Vector3.Distance (escape, p);
				if (d < dis) {
					dis = d;
					goalPos = p;
				}
			}
		}

		public float getDistance (int no2)
		{
			// There is no range check, so no2 must index a present entry of Main.ch.
			return Vector3.Distance (transform.position, Main.ch [no2].transform.position);
		}

		public float getDot (int no2)
		{
			// Positive when no2 is in front. The vector is not normalized, so the value also grows
			// with distance.
			return Vector3.Dot (transform.forward, Main.ch [no2].transform.position - transform.position);
		}

		// 近くの人と重ならないように離れる
		public void personalSpace ()
		{
			// Main.chcc.Count bounds the indexes into both Main.ch and Main.chcc.
			for (int i = 0; i < Main.chcc.Count; i++) {
				// Skips self, missing and dead characters, and the ones whose numbers are held in
				// isDakko, isDrag or isDrag2.
				if (i == no || Main.ch [i] == null || Main.chcc [i].isDead || i == isDakko || i == isDrag || i == isDrag2) {
					continue;
				}
				Vector3 v = transform.position - Main.ch [i].transform.position;
				// Characters 1.5 or more apart in height, such as those on another floor, are
				// ignored.
				if (Mathf.Abs (v.y) >= 1.5f) {
					continue;
				}
				v.y = 0f;
				// Only this character moves, out to 0.6 apart on the ground plane. Example: a
				// neighbour 0.4 away pushes it 0.2 further. When the two nearly coincide, a small
				// backward vector gives the push a direction.
				if (v.magnitude < 0.6f) {
					if (v.magnitude < 0.01f) {
						v = -transform.forward * 0.01f;
					}
					// Each neighbour is handled in turn from the already moved position.
					transform.position += v.normalized * (0.6f - v.magnitude);
				}
			}
		}

		//================================================================
		// 一番近いキャラ (Main.chcc の番号、いなければ -1)
		//================================================================
		int nearestOf (System.Func<Character, bool> ok)
		{
			// Characters that have exited are always skipped. Because the comparison is strict, on
			// a tie the lower index wins.
			int nearest = -1;
			float min = float.MaxValue;
			for (int i = 0; i < Main.chcc.Count; i++) {
				if (i == no || Main.ch [i] == null || Main.chcc [i] == null || Main.chcc [i].isExit || !ok (Main.chcc [i])) {
					continue;
				}
				float dis = Vector3.Distance (transform.position, Main.ch [i].transform.position);
				if (dis < min) {
					min = dis;
					nearest = i;
				}
			}
			return nearest;
		}

		public int GetNearest ()
		{
			return nearestOf (c => !c.isDead);
		}

		public int GetNearestAll ()
		{
			return nearestOf (c => true);
		}

		public int GetNearestHuman ()
		{
			// These filters split on type 50: GetNearestHuman and GetNearestHumanDead take types
			// below 50, and GetNearestZombie takes 50 and above.
			return nearestOf (c => !c.isDead && c.type < 50);
		}

		public int GetNearestHumanDead ()
		{
			return nearestOf (c => c.isDead && c.type < 50);
		}

		public int GetNearestTeacher ()
		{
			return nearestOf (c => !c.isDead && isTeacher (c.type));
		}

		public int GetNearestZombie ()
		{
			return nearestOf (c => !c.isDead && c.type >= 50);
		}

		//================================================================
		// 席 (Main.freeSeat と Main2 の椅子の占有)
		//================================================================
		// 座っている席を自分の席にし、他に取っている席を空ける
		public void updateSeat ()
		{
			// Any seat within 0.5 becomes this character's in both arrays; any other seat it held
			// in either array is released.
			for (int i = 0; i < Main.FreeSeats.Length; i++) {
				if (Vector3.Distance (transform.position, Main.freeSeat [i].transform.position) < 0.5f) {
					Main.FreeSeats [i] = Main.sittingSeat [i] = no;
				} else if (Main.FreeSeats [i] == no || Main.sittingSeat [i] == no) {
					Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
				}
			}
			// Chair ownership in main2 is only claimed here, never released.
			takeSeat (main2.libChairs, main2.libChairsOwn);
			takeSeat (main2.CouncilChairs, main2.CouncilChairsOwn);
			takeSeat (main2.SeaChairs, main2.SeaChairsOwn);
		}

		void takeSeat (GameObject[] chairs, int[] own)
		{
			for (int i = 0; i < chairs.Length; i++) {
				// Only an unowned chair (own below 0) is claimed, so the first character to sit
				// there keeps it.
				if (own [i] < 0 && Vector3.Distance (transform.position, chairs [i].transform.position) < 0.5f) {
					own [i] = no;
				}
			}
		}

		// 一番近い空いている席を goal にして取る
		public void getSeat ()
		{
			// Releasing its own reservations first lets the character's current seat count as free
			// in pass 0.
			for (int i = 0; i < Main.FreeSeats.Length; i++) {
				if (Main.FreeSeats [i] == no) {
					Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
				}
			}
			int seat = -1;
			float min = float.MaxValue;
			// Pass 0 considers only free seats. Pass 1 runs only if none is free and takes the
			// nearest seat whatever its owner. Main.freeSeat must hold at least one seat, or seat
			// stays -1 below.
			for (int pass = 0; pass < 2 && seat == -1; pass++) {
				for (int i = 0; i < Main.freeSeat.Length; i++) {
					if (pass == 0 && Main.FreeSeats [i] != -1) {
						continue;
					}
					float dis = Vector3.Distance (transform.position, Main.freeSeat [i].transform.position);
					if (dis < min) {
						min = dis;
						seat = i;
					}
				}
			}
			// The seat object becomes the goal with zero bias, so calcPath follows its position.
			goalNo = -1;
			goalBias = Vector3.zero;
			goal = Main.freeSeat [seat];
			goalPos = goal.transform.position;
			// A seat found in pass 1 stays with its holder; this character heads there without
			// reserving it.
			if (Main.FreeSeats [seat] == -1) {
				Main.FreeSeats [seat] = no;
			}
		}

		// 自由時間の行き先：自分の席、空いている席、トイレ、ベンチ、友達、またはその辺
		public void getFreeTimeGoal ()
		{
			goal = null;
			goalNo = -1;
			goalBias = Vector3.zero;
			for (int i = 0; i < Main.FreeSeats.Length; i++) {
				if (Main.FreeSeats [i] == no) {
					Main.FreeSeats [i] = Main.sittingSeat [i] = -1;
				}
			}
			// r runs from 0 to 999. Types 1 to 5 take their own desk 60% of the time and otherwise
			// wander. Other types take their desk below 200, try a random seat below 400, take
			// toilet03 below 500 only when sex is 0, try a bench below 600, and follow a character
			// below 800. When sex is not 0, r from 400 to 599 goes to the bench branch. A taken
			// seat or bench leaves goal null, which falls to wandering.
			int r = Random.Range (0, 1000);
			if (type >= 1 && type <= 5) {
				if (r < 600) {
					goal = getMyDesk (no);
				}
			} else if (r < 200) {
				goal = getMyDesk (no);
			} else if (r < 400) {
				int seat = Random.Range (0, Main.freeSeat.Length);
				if (Main.FreeSeats [seat] == -1) {
					goal = Main.freeSeat [seat];
					Main.FreeSeats [seat] = no;
				}
			} else if (r < 500 && sex == 0) {
				goal = toilet03;
			} else if (r < 600 && main2.SeaChairs.Length > 0) {
				int bench = Random.Range (0, main2.SeaChairs.Length);
				// A bench counts only if it is unowned and its name contains "Bench".
				if (main2.SeaChairsOwn [bench] < 0 && main2.SeaChairs [bench].name.IndexOf ("Bench") >= 0) {
					goal = main2.SeaChairs [bench];
				}
			} else if (r < 800) {
				// Follows LoveMaxNo, or else the nearest living character. The bias is a random
				// offset about 1 unit from this character, and calcPath adds it to the followed
				// character's position.
				goalNo = LoveMaxNo >= 0 ? LoveMaxNo : GetNearest ();
				if (goalNo >= 0 && (Main.ch [goalNo] == null || Main.chcc [goalNo].isDead)) {
					goalNo = -1;
				}
				if (goalNo >= 0) {
					goalBias = getEscapePos (1f) - transform.position;
				}
			}
			if (goal != null) {
				goalPos = goal.transform.position;
			} else if (goalNo < 0) {
				// When following a character, goalPos is left for calcPath to compute.
				goalPos = getEscapePos (transform.position, 8f);
			}
		}

		//================================================================
		// 持ち物・見た目
		//================================================================
		// カバンを下ろす
		public void dropBag ()
		{
			// Only items whose name starts with "bag" are dropped. Each one is unparented and made
			// non-kinematic so it falls under physics.
			if (holdItem2 != null && holdItem2.name.IndexOf ("bag") == 0) {
				holdItem2.transform.parent = null;
				Rigidbody bagRb = holdItem2.GetComponent<Rigidbody> ();
				if (bagRb) {
					bagRb.isKinematic = false;
				}
				holdItem2 = null;
				isItemHave2 = -1;
			}
			if (holdItem != null && holdItem.name.IndexOf ("bag") == 0) {
				holdItem.transform.parent = null;
				Rigidbody bagRb = holdItem.GetComponent<Rigidbody> ();
				if (bagRb) {
					bagRb.isKinematic = false;
				}
				holdItem = null;
				isItemHave = -1;
			}
		}

		// 雨の日は外で傘をさす
		public void updateKasa ()
		{
			// The umbrella is wanted only in weather 1 with no hit within 30 units straight up
			// from above the head on layer mask 1, the Default layer, and with none of the listed
			// states active.
			bool rain = main.whether == 1 && !isDead && !isExit && !isMobile && !inWater && !isSitdown && !isSleep && !isRagDoll
			            && !isAimWeapon () && !isSwingWeapon ()
			            && !Physics.Raycast (transform.position + Vector3.up * 2f, Vector3.up, out hit, 30f, 1);
			if (rain && kasa == null) {
				// Removing "(Clone)" keeps the object's name equal to its resource name.
				kasa = (GameObject)Instantiate (Resources.Load ("kasa"), transform.position, transform.rotation);
				kasa.name = kasa.name.Replace ("(Clone)", string.Empty);
				kasa.transform.SetParent (transform);
				kasa.transform.localPosition = new Vector3 (-0.1f, 1.9f, 0.25f);
				kasa.transform.localRotation = Quaternion.identity;
			} else if (!rain && kasa != null) {
				// Resetting to null lets a later call create the umbrella again.
				Destroy (kasa);
				kasa = null;
			}
		}

		// 頭についている髪とメガネのレンダラーを拾う
		public void myHairMeganeSetup ()
		{
			// Each renderer slot is filled once, and later calls keep what was found. A name
			// containing "megane" is never considered as hair.
			if (playerHead == null) {
				return;
			}
			foreach (Transform t in playerHead.GetComponentsInChildren<Transform> ()) {
				if (t.name.IndexOf ("megane") >= 0) {
					if (myMegane == null) {
						myMegane = t.GetComponent<MeshRenderer> ();
					}
				} else if (t.name.IndexOf ("hair") >= 0 || t.name.IndexOf ("Hair") >= 0) {
					// Hair with a MeshRenderer fills myHair first; hair with a SkinnedMeshRenderer
					// fills myHair2.
					if (myHair == null && t.GetComponent<MeshRenderer> ()) {
						myHair = t.GetComponent<MeshRenderer> ();
					} else if (myHair2 == null && t.GetComponent<SkinnedMeshRenderer> ()) {
						myHair2 = t.GetComponent<SkinnedMeshRenderer> ();
					}
				}
			}
		}

		// ラグドールの部位にコライダーとジョイントを付ける
		void setPartsCollider (string name, Rigidbody parent, bool flag)
		{
			// A part that FindDeep cannot find is skipped without error.
			GameObject part = FindDeep (gameObject, name);
			if (part == null) {
				return;
			}
			// An existing Rigidbody is kept as it is; only a new one is made kinematic.
			if (part.GetComponent<Rigidbody> () == null) {
				part.AddComponent (typeof(Rigidbody));
				part.GetComponent<Rigidbody> ().isKinematic = true;
			}
			part.AddComponent (typeof(CapsuleCollider));
			part.GetComponent<CapsuleCollider> ().isTrigger = flag;
			part.GetComponent<CapsuleCollider> ().radius = 0.05f;
			// A part with no parent body gets no joint, so it stays the root of the chain.
			if (parent != null) {
				part.AddComponent (typeof(CharacterJoint));
				part.GetComponent<CharacterJoint> ().connectedBody = parent;
			}
		}

		/// <summary>
		/// Euler rotation in degrees, with the x angle given as a whole number.
		/// </summary>
		Quaternion bbsQ3 (int x, float y, float z)
		{
			return Quaternion.Euler (x, y, z);
		}
	}
}
