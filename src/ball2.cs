/*
 * Runs a carried item once it is thrown, branching on the item's own name: arrows and throwing
 * knives stick where they land, and other items either hurt the character they hit or are caught.
 * owner holds the thrower's Character.no during flight and -1 otherwise, and both contact handlers
 * ignore everything while it is -1. Update counts timer down, and when it runs out mid-flight it
 * turns gravity on and clears owner. Nothing runs unless Start found the object at /Main.
 */
using UnityEngine;

namespace Yandere
{
	// キャラクターが持つボール型オブジェクトの処理
	public class ball2 : MonoBehaviour {

		public float timer;		// 制御用タイマ
		public int owner = -1;	// 投げた直後に当たり判定をスルーするためのキャラ

		Rigidbody rb;
		Main main;
		public int zansu;

		// Use this for initialization
		void Start() {
			rb = gameObject.GetComponent<Rigidbody>();
			if (GameObject.Find("/Main")) main = GameObject.Find("/Main").GetComponent<Main>();

		}
		
		// Update is called once per frame
		void Update() {

			if (main == null) return;


			if (timer > 0) timer -= Time.deltaTime;
			else
			{
				if (owner != -1)
				{
					rb.useGravity = true;
					owner = -1;
				}
			}
		}

		// 何かに当たったときの処理
		void OnCollisionEnter(Collision col) {
			if (main == null) return;

			// Items lying still or already dropped have owner -1, so later ground and prop
			// contacts do nothing to them.
			if (owner == -1) return;

			// 地面はスルー
			if (col.gameObject.name == "Ground")
			{
				return;
			}

			// ルートのオブジェクト名
			string colName = col.gameObject.transform.root.name;

			// キャラ同士のオブジェクトはスルー
			if (colName == "f02_h_tomoka" || colName == "f05_h_satomi" 
				|| colName == "m01_h_satosi" || colName == "p_Naoko" || colName == "p_Sakura"
				|| colName == "npc" || colName == "Sakura" || colName == "Naoko")
			{
				return;
			}
			// 弓矢や銃弾はスルー
			if (colName == "bow" || colName == "arrow" || colName == "ThrowingKnife"
				|| colName == "Bullet" || colName == "PoliceBullet" || colName == "NPCBullet" 
				)
			{
				return;
			}

			// name is this item's own name, not the name of what it hit.
			if (name == "arrow" || name == "ThrowingKnife")
			{
				rb.isKinematic = true;
				rb.useGravity = false;

				// CapsuleColliderを無効にすると見つからないのでisTriggerをオンに
				if (gameObject.GetComponent<BoxCollider>())
				{
					gameObject.GetComponent<BoxCollider>().isTrigger = true;
				}
				else if (gameObject.GetComponent<CapsuleCollider>())
				{
					gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
				}
				else if (gameObject.GetComponent<SphereCollider>())
				{
					gameObject.GetComponent<SphereCollider>().isTrigger = true;
				}

				timer = 0;
				owner = -1;
				return;
			}
			rb.isKinematic = false;
			rb.useGravity = true;

			// CapsuleColliderを無効にすると見つからないのでisTriggerをオフに
			if (gameObject.GetComponent<BoxCollider>())
			{
				gameObject.GetComponent<BoxCollider>().isTrigger = false;
			}
			else if (gameObject.GetComponent<CapsuleCollider>())
			{
				gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
			}
			else if (gameObject.GetComponent<SphereCollider>())
			{
				gameObject.GetComponent<SphereCollider>().isTrigger = false;
			}
			timer = 0;
			owner = -1;

			// A free rigidbody that was hit gets a fixed push of 5 along the item's facing plus 5
			// upward.
			Rigidbody rb2 = col.gameObject.GetComponent<Rigidbody>();
			if (rb2 != null)
			{
				if (!rb2.isKinematic)
				{
					rb2.AddForce(transform.forward * 5 + Vector3.up * 5, ForceMode.Impulse);
				}
			}


		}

		// キャラの当たり判定と当たった
		void OnTriggerEnter(Collider other) {
			if (main == null) return;

			if (owner == -1) return;	// どこかに投げた状態では当たり判定しない

			// キャラ同士のオブジェクトはスルー
			if (other.transform.root.name == "f02_h_tomoka" || other.transform.root.name == "f05_h_satomi" 
				|| other.transform.root.name == "m01_h_satosi" || other.transform.root.name == "p_Naoko" 
				|| other.transform.root.name == "p_Sakura"
				|| other.transform.root.name == "npc" || other.transform.root.name == "Sakura" 
				|| other.transform.root.name == "Naoko")
			{
				// 自分はスルー
				Character c = other.transform.root.GetComponent<Character>();
				// Skips the thrower, so a fresh throw cannot hit its own character.
				if (owner == c.no) return;

				if (name == "ThrowingKnife" || name == "arrow")
				{
					c.getDamage2(owner, other.name, transform.position, transform.forward, 10.0f, 60.0f);

					rb.isKinematic = true;

					// CapsuleColliderを無効にすると見つからないのでisTriggerをオンに
					if (gameObject.GetComponent<BoxCollider>())
					{
						gameObject.GetComponent<BoxCollider>().isTrigger = true;
					}
					else if (gameObject.GetComponent<CapsuleCollider>())
					{
						gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
					}
					else if (gameObject.GetComponent<SphereCollider>())
					{
						gameObject.GetComponent<SphereCollider>().isTrigger = true;
					}

					// Parenting to the hit character's root carries the embedded item along as
					// that character moves.
					gameObject.transform.parent = other.transform.root; // 当たったキャラに刺さったままにする
					owner = -1;
					return;
				}


				// 特定の状態中は無視
				if (c.state == 4)
				{
					// Any of these states ends handling with owner still set, so the item flies on
					// and can still hit something else.
					return;
				}
				if (c.state == 3)
				{
					return;
				}
				if (c.state == 1)
				{
					return;
				}
				if (c.state == 2)
				{
					return;
				}
				if (c.state == 18)
				{
					return;
				}
				if (c.state == 19)
				{
					return;
				}
				if (c.state == 11)
				{
					return;
				}
				// Characters of type 50 or above take the hit, and the item falls under gravity
				// instead of being caught.
				if (c.type >= 50)
				{
					// 人間以外は当たったらダメージ
					c.getDamage2(owner, other.name, transform.position, transform.forward, 10.0f, 30f);
					rb.useGravity = true;
					owner = -1;
				}
				else
				{
					// On a catch, the catcher targets the thrower, drops what it held and takes
					// this item, which becomes kinematic with a solid collider.
					c.targetNo = owner;
					owner = -1;
					// もし、持っていたら、ドロップする
					if (c.holdItem != null) c.ItemDrop();
					rb.isKinematic = true;

					// CapsuleColliderを無効にすると見つからないのでisTriggerをオフに
					if (gameObject.GetComponent<BoxCollider>())
					{
						gameObject.GetComponent<BoxCollider>().isTrigger = false;
					}
					else if (gameObject.GetComponent<CapsuleCollider>())
					{
						gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
					}
					else if (gameObject.GetComponent<SphereCollider>())
					{
						gameObject.GetComponent<SphereCollider>().isTrigger = false;
					}

					c.holdItem = gameObject;
					// An item named "sball" is parented to the character's own transform 0.15 up;
					// anything else goes to the right hand.
					if (c.holdItem.name == "sball")
					{
						c.holdItem.transform.parent = c.transform;
						c.holdItem.transform.localPosition = new Vector3(0, 0.15f, 0);
					}
					else
					{
						c.itemEquipRightHand(c.holdItem);
					}
					c.playSound(main.se22);
					// The character with no 2 only runs the catch routine when Main.Auto is set;
					// every other catcher always does.
					if (c.no != 2 || Main.Auto) c.goCatchBall();		// ボールをキャッチしに行く
				}
				return;
			}

		}

	}
}
