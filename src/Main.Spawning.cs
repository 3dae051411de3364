/*
 * Creates character objects for the school scene and registers them in the shared Main.ch and
 * Main.chcc lists, then maps students to classroom chairs. Both spawn methods first pick a prefab
 * and a spawn point from the type argument, and then from the running chIndex counter. They
 * usually pair an "npc" root with a model child and then fill in the new Character component. For
 * types below 50, spawn also draws unique random last and first name indices through the hensu
 * dictionary, while spawnNoRandom skips naming and resets hp, hpMax and money instead. Each call
 * uses up one chIndex value, so the lists and the counter must stay in step; setStudentChairs
 * reads the filled lists afterward.
 */
using System;
using UnityEngine;
using Yandere;

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		/// <summary>
		/// Spawns the character numbered by chIndex. The type checks are tested before the player
		/// check, so types 44 to 50 and 54 keep their own prefab even when chIndex equals playerNo.
		/// Type 5 and the listed chIndex values get the male child model only when the spawn is not
		/// the player.
		/// </summary>
		private void spawn(int type)
		{
			GameObject gameObject;
			// Stays null for the pf6, pf7 and player branches, which have no separate model child;
			// later steps test it before renaming and before setting mecanim.
			GameObject gameObject2 = null;
			if (type == 44)
			{
				// The root is placed along a row from Spawn2, 0.4 units to the right per chIndex,
				// so chIndex 10 lands 4 units right of Spawn2 and each index gets its own spot.
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.Spawn2.transform.position + Vector3.right * this.chIndex * 0.4f, this.Spawn2.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/m01_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				// Instantiate with a parent keeps the given world pose, so the child is snapped to
				// the root's origin and rotation afterward.
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 45)
			{
				// Types 45 to 49 all appear at points[23]; pf6 and pf7 are used whole, with no
				// child model.
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf6, this.points[23].transform.position, this.points[23].transform.rotation);
			}
			else if (type == 47)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf7, this.points[23].transform.position, this.points[23].transform.rotation);
			}
			else if (type == 46)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.points[23].transform.position, this.points[23].transform.rotation);
				// For type 46 the child model depends on the slot: chIndex 63 gets f02_h_noRag and
				// any other index gets f05_h_noRag.
				if (this.chIndex == 63)
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f02_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				else
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f05_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 48)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.points[23].transform.position, this.points[23].transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/furyo_norag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 49)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.points[23].transform.position, this.points[23].transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/Reimu_norag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
				// Records which chIndex holds the type 49 character before chIndex is advanced at
				// the end.
				this.reimuNo = this.chIndex;
			}
			else if (type == 50)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.SpawnZ.transform.position, this.SpawnZ.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/zomOyaji"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject.transform.position = this.SpawnZ.transform.position;
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 54)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.SpawnZ.transform.position, this.SpawnZ.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/zgirl_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject.transform.position = this.SpawnZ.transform.position;
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (this.chIndex == this.playerNo)
			{
				// The player prefab comes from env1: with sex 0, models 0 to 3 pick pf2, pf2s,
				// p_Naoko or p_Sakura, and any other sex or model falls to pf2m. Every variant
				// spawns at /WayPoint/TopMenu, which is looked up by path twice per call.
				if (this.env1.sex == 0 && this.env1.model == 0)
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
				else if (this.env1.sex == 0 && this.env1.model == 1)
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2s, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
				else if (this.env1.sex == 0 && this.env1.model == 2)
				{
					// The non-generic Instantiate with "as GameObject" leaves gameObject null if
					// the loaded resource is not a GameObject, and the rename below would then
					// throw.
					gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Yandere/p_Naoko"), GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation) as GameObject);
				}
				else if (this.env1.sex == 0 && this.env1.model == 3)
				{
					gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Yandere/p_Sakura"), GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation) as GameObject);
				}
				else
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2m, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
			}
			else if (this.chIndex == 7 || this.chIndex == 14 || this.chIndex == 22 || this.chIndex == 30 || this.chIndex == 45 || this.chIndex == 34 || this.chIndex == 36 || this.chIndex == 40 || this.chIndex == 38 || this.chIndex == 44 || type == 5)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.Spawn2.transform.position + Vector3.right * this.chIndex * 0.4f, this.Spawn2.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/m01_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.Spawn2.transform.position + Vector3.right * this.chIndex * 0.4f, this.Spawn2.transform.rotation);
				// Indices 31, 37, 41 and 47 get the f05 model; every other index that reaches here
				// gets f02.
				if (this.chIndex == 31 || this.chIndex == 37 || this.chIndex == 41 || this.chIndex == 47)
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f05_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				else
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f02_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			// Removes the "(Clone)" suffix Unity appends to instantiated names, leaving the names
			// equal to the prefab names.
			gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
			if (gameObject2 != null)
			{
				gameObject2.name = gameObject2.name.Replace("(Clone)", string.Empty);
			}
			// ch and chcc are appended in parallel. Indexing chcc by chIndex right after the Add
			// relies on chIndex being equal to the list count before the call, so every spawn must
			// reach the chIndex++ at the end.
			Main.ch.Add(gameObject);
			Main.chcc.Add(gameObject.GetComponent<Character>());
			if (gameObject2 != null)
			{
				// mecanim is pointed at the child model only; spawns without a child leave it as
				// the prefab has it.
				Main.chcc[this.chIndex].mecanim = gameObject2.gameObject;
			}
			if (this.chIndex == this.playerNo)
			{
				// The player also copies model and sex from env1; for types below 50 the block
				// below sets sex again.
				Main.chcc[this.chIndex].model = this.env1.model;
				Main.chcc[this.chIndex].sex = this.env1.sex;
			}
			if (type < 50)
			{
				// Both indices start at -1, and the random draws below overwrite them because each
				// loop runs at least once.
				int num = -1;
				int num2 = -1;
				if (Main.English)
				{
					// Draws random last name indices until one whose string is not yet a key in
					// hensu, then marks it used. After 10000 misses the last drawn index is kept
					// even though its name is taken. hensu holds last and first name strings
					// together, so a string used as one kind also blocks it as the other.
					for (int i = 0; i < 10000; i++)
					{
						num = UnityEngine.Random.Range(0, Main.lnamesE.Length);
						if (!this.hensu.ContainsKey(Main.lnamesE[num]))
						{
							this.hensu[Main.lnamesE[num]] = 1;
							break;
						}
					}
					if (num == -1)
					{
						Debug.Log("名前生成エラー");
					}
					Main.chcc[this.chIndex].lname = num;
					for (int j = 0; j < 10000; j++)
					{
						num2 = UnityEngine.Random.Range(0, Main.fnamesE.Length);
						if (!this.hensu.ContainsKey(Main.fnamesE[num2]))
						{
							this.hensu[Main.fnamesE[num2]] = 1;
							break;
						}
					}
					if (num2 == -1)
					{
						Debug.Log("名前生成エラー");
					}
					Main.chcc[this.chIndex].fname = num2;
				}
				else
				{
					// Same draws as the English branch but from lnames and fnames; both branches
					// write into the same hensu.
					for (int k = 0; k < 10000; k++)
					{
						num = UnityEngine.Random.Range(0, Main.lnames.Length);
						if (!this.hensu.ContainsKey(Main.lnames[num]))
						{
							this.hensu[Main.lnames[num]] = 1;
							break;
						}
					}
					if (num == -1)
					{
						Debug.Log("名前生成エラー");
					}
					Main.chcc[this.chIndex].lname = num;
					for (int l = 0; l < 10000; l++)
					{
						num2 = UnityEngine.Random.Range(0, Main.fnames.Length);
						if (!this.hensu.ContainsKey(Main.fnames[num2]))
						{
							this.hensu[Main.fnames[num2]] = 1;
							break;
						}
					}
					if (num2 == -1)
					{
						Debug.Log("名前生成エラー");
					}
					Main.chcc[this.chIndex].fname = num2;
				}
				// Derives character from the two indices: last name 5 and first name 12 give (12 +
				// 5 * 3) % 100 = 27, which is in 0 to 99 for non-negative indices.
				Main.chcc[this.chIndex].character = (num2 + num * 3) % 100;
				// Sex is reset to 0 and then raised to 1 by any of the rules below; they only ever
				// set 1, so their order does not matter.
				Main.chcc[this.chIndex].sex = 0;
				if (type == 44)
				{
					// Type 44 replaces the drawn first name index with a fixed 170 after character
					// was already computed from the drawn one; the drawn name stays marked in
					// hensu.
					Main.chcc[this.chIndex].fname = 170;
					Main.chcc[this.chIndex].sex = 1;
				}
				// These are the same indices that chose the m01 model above, so these slots get
				// sex 1 to match.
				if (this.chIndex == 7 || this.chIndex == 14 || this.chIndex == 22 || this.chIndex == 30 || this.chIndex == 45 || this.chIndex == 34 || this.chIndex == 36 || this.chIndex == 40 || this.chIndex == 38 || this.chIndex == 44)
				{
					Main.chcc[this.chIndex].sex = 1;
				}
				if (type == 5 || type == 48)
				{
					Main.chcc[this.chIndex].sex = 1;
				}
			}
			// These defaults run for every type, including types 50 and above, which got no names.
			Main.chcc[this.chIndex].isDead = (Main.chcc[this.chIndex].isExit = false);
			Main.chcc[this.chIndex].isNoRagDoll = true;
			Main.chcc[this.chIndex].isArmBand = false;
			Main.chcc[this.chIndex].power = 100f;
			Main.chcc[this.chIndex].type = type;
			Main.chcc[this.chIndex].o2 = 100f;
			if (this.chIndex == 65)
			{
				// Slot 65 is forced to model 1 after all other settings.
				Main.chcc[this.chIndex].model = 1;
			}
			// Post-increment: no gets the current index and chIndex moves to the next slot,
			// keeping the next Add aligned.
			Main.chcc[this.chIndex].no = this.chIndex++;
		}

		/// <summary>
		/// Uses the same placement as spawn but draws no names. There is no branch for types 44 or
		/// 49, so those fall through to the player or chIndex-based branches, and types 50 and 54
		/// keep the child's rotation from instantiation. The final else branch uses f02, and
		/// indices 31, 37, 41 and 47 get model 1 set on the Character further down.
		/// </summary>
		public void spawnNoRandom(int type)
		{
			GameObject gameObject;
			GameObject gameObject2 = null;
			if (type == 45)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf6, this.points[23].transform.position, this.points[23].transform.rotation);
			}
			else if (type == 46)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.points[23].transform.position, this.points[23].transform.rotation);
				if (this.chIndex == 63)
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f02_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				else
				{
					gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f05_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				}
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 47)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf7, this.points[23].transform.position, this.points[23].transform.rotation);
			}
			else if (type == 48)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.points[23].transform.position, this.points[23].transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/furyo_norag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else if (type == 50)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.SpawnZ.transform.position, this.SpawnZ.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/zomOyaji"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject.transform.position = this.SpawnZ.transform.position;
				gameObject2.transform.localPosition = Vector3.zero;
			}
			else if (type == 54)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.SpawnZ.transform.position, this.SpawnZ.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/zgirl_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject.transform.position = this.SpawnZ.transform.position;
				gameObject2.transform.localPosition = Vector3.zero;
			}
			else if (this.chIndex == this.playerNo)
			{
				if (this.env1.sex == 0 && this.env1.model == 0)
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
				else if (this.env1.sex == 0 && this.env1.model == 1)
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2s, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
				else if (this.env1.sex == 0 && this.env1.model == 2)
				{
					gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Yandere/p_Naoko"), GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation) as GameObject);
				}
				else if (this.env1.sex == 0 && this.env1.model == 3)
				{
					gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Yandere/p_Sakura"), GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation) as GameObject);
				}
				else
				{
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pf2m, GameObject.Find("/WayPoint/TopMenu").transform.position, GameObject.Find("/WayPoint/TopMenu").transform.rotation);
				}
			}
			else if (this.chIndex == 7 || this.chIndex == 14 || this.chIndex == 22 || this.chIndex == 30 || this.chIndex == 45 || this.chIndex == 34 || this.chIndex == 36 || this.chIndex == 40 || this.chIndex == 38 || this.chIndex == 44 || type == 5)
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.Spawn2.transform.position + Vector3.right * this.chIndex * 0.4f, this.Spawn2.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/m01_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			else
			{
				gameObject = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/npc"), this.Spawn2.transform.position + Vector3.right * this.chIndex * 0.4f, this.Spawn2.transform.rotation);
				gameObject2 = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load("Yandere/f02_h_noRag"), Vector3.zero, Quaternion.identity, gameObject.transform);
				gameObject2.transform.localPosition = Vector3.zero;
				gameObject2.transform.localRotation = Quaternion.identity;
			}
			gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
			if (gameObject2 != null)
			{
				gameObject2.name = gameObject2.name.Replace("(Clone)", string.Empty);
			}
			Main.ch.Add(gameObject);
			Main.chcc.Add(gameObject.GetComponent<Character>());
			if (gameObject2 != null)
			{
				Main.chcc[this.chIndex].mecanim = gameObject2.gameObject;
			}
			// Sex is set here for every spawn, including the player, and env1 values are not
			// copied in this method.
			Main.chcc[this.chIndex].sex = 0;
			if (this.chIndex == 7 || this.chIndex == 14 || this.chIndex == 22 || this.chIndex == 30 || this.chIndex == 45 || this.chIndex == 34 || this.chIndex == 36 || this.chIndex == 40 || this.chIndex == 38 || this.chIndex == 44 || type == 5)
			{
				Main.chcc[this.chIndex].sex = 1;
			}
			if (type == 48)
			{
				Main.chcc[this.chIndex].sex = 1;
			}
			if (this.chIndex == 31 || this.chIndex == 37 || this.chIndex == 41 || this.chIndex == 47)
			{
				Main.chcc[this.chIndex].model = 1;
			}
			Main.chcc[this.chIndex].isNoRagDoll = true;
			Main.chcc[this.chIndex].isArmBand = false;
			// Unlike spawn, this method resets hp, hpMax and money; hpMax copies hp, so both start
			// at 100.
			Main.chcc[this.chIndex].hp = 100f;
			Main.chcc[this.chIndex].hpMax = Main.chcc[this.chIndex].hp;
			Main.chcc[this.chIndex].money = 0;
			Main.chcc[this.chIndex].power = 100f;
			Main.chcc[this.chIndex].type = type;
			Main.chcc[this.chIndex].o2 = 100f;
			Main.chcc[this.chIndex].isDead = (Main.chcc[this.chIndex].isExit = false);
			if (this.chIndex == 65)
			{
				Main.chcc[this.chIndex].model = 1;
			}
			// Same post-increment as in spawn: no takes the current index and chIndex advances.
			Main.chcc[this.chIndex].no = this.chIndex++;
		}

		/// <summary>
		/// Builds Main.studentChair from scene paths for type 0 characters. Index i maps to
		/// classroom i / classStudentMax and chair i % classStudentMax, and the suffix is left out
		/// when it is 0. With classStudentMax 20, i = 23 gives /School/ClassRoom (1)/Chair (3) and
		/// i = 5 gives /School/ClassRoom/Chair (5).
		/// </summary>
		private void setStudentChairs()
		{
			for (int i = 0; i < Main.ch.Count; i++)
			{
				// Unity's == treats destroyed objects as null, so missing or destroyed entries are
				// skipped. chcc is read at the same index and must be at least as long as ch.
				if (!(Main.ch[i] == null) && Main.chcc[i].type == 0)
				{
					string text = "ClassRoom";
					string text2 = "Chair";
					if (i % Main.classStudentMax >= 1)
					{
						text2 = string.Concat(new object[]
						{
							text2,
							" (",
							i % Main.classStudentMax,
							")"
						});
					}
					if (i / Main.classStudentMax >= 1)
					{
						text = string.Concat(new object[]
						{
							text,
							" (",
							i / Main.classStudentMax,
							")"
						});
					}
					GameObject gameObject = GameObject.Find("/School/" + text + "/" + text2);
					// A chair that is not found is only logged, so studentChair can be shorter
					// than the number of type 0 characters and its positions need not match i.
					// Each call appends to the list without clearing it.
					if (gameObject != null)
					{
						Main.studentChair.Add(gameObject);
					}
					else
					{
						Debug.Log("studentChairAdd failed");
					}
				}
			}
		}
	}
}
