/*
 * Visual and effect helpers for Main. Weather is switched by destroying whatever sits in
 * whether1/whether2 and spawning particle prefabs under ch[2]. Snow and outlines are set by
 * swapping shaders on shared material arrays. A stone fence is built around the grounds, and
 * coroutines spawn thrown knives, arrows, magic and fire aimed from a character toward its
 * gunTarget. The coroutines must be run with StartCoroutine; calling them directly does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
            // 天気……　晴れ
            private void Sunny() {
			// Clear weather: sets whether to 0 and removes both effect objects; unlike the rain
			// states, any snow shader is left as it is.
			whether = 0;
			// Unity's object-to-bool check is false for null and for already destroyed objects, so
			// calling this twice is harmless.
			if (whether1) {
				Destroy (whether1);
			}
			if (whether2) {
				Destroy (whether2);
			}
		}

		// 天気……　雨
		private void Rainny() {
			// Rain clears snow first, which puts the Mobile/Diffuse shader back on every snow
			// material.
			setSnow (0f);
			whether = 1;
			if (whether1) {
				Destroy (whether1);
			}
			if (whether2) {
				Destroy (whether2);
			}
			// Parenting to ch[2] makes the rain follow that character, so ch[2] must already
			// exist.
			whether1 = (GameObject)Instantiate (Resources.Load ("Rain Storm Parent Mobile"), ch[2].transform);
			RainInner = FindDeep2 (whether1, "RainInner").GetComponent<ParticleSystem> ();
			RainOuter = FindDeep2 (whether1, "RainOuter").GetComponent<ParticleSystem> ();
			RainInner.Play ();
			RainOuter.Play ();
		}

		// 天気……　嵐
		private void ThunderStorm() {
			setSnow (0f);
			// A storm uses the same whether value as rain; the only difference is the extra
			// lightning object kept in whether2.
			whether = 1;
			if (whether1) {
				Destroy (whether1);
			}
			if (whether2) {
				Destroy (whether2);
			}
			whether1 = (GameObject)Instantiate (Resources.Load ("Rain Storm Parent Mobile"), ch[2].transform);
			whether2 = (GameObject)Instantiate (Resources.Load ("Lightning Parent Mobile"), ch[2].transform);
			RainInner = FindDeep2 (whether1, "RainInner").GetComponent<ParticleSystem> ();
			RainOuter = FindDeep2 (whether1, "RainOuter").GetComponent<ParticleSystem> ();
			RainInner.Play ();
			RainOuter.Play ();
		}

		/// <summary>
		/// Sets school uniform on each non-null character except slot 2, and only where
		/// isUniform(a) returns true for that slot.
		/// </summary>
		private void setupAllUniform() {
			for (int a = 0; a < chcc.Count; a++) {
				if (chcc [a] == null) {
					continue;
				}
				if (a == 2) {
					continue;
				}
				if (chcc [a].isUniform (a) == false) {
					continue;
				}
				chcc [a].setSchoolUniform ();
			}
		}

		/// <summary>
		/// Same as setupAllUniform but ignores isUniform, so every non-null character except slot 2
		/// is changed.
		/// </summary>
		private void setupAllUniformForce() {
			for (int a = 0; a < chcc.Count; a++) {
				if (chcc [a] == null) {
					continue;
				}
				if (a == 2) {
					continue;
				}
				chcc [a].setSchoolUniform ();
			}
		}

		/// <summary>
		/// Fence cells are 3 units apart, measured in grid steps. x runs from -14 to 16, giving 31
		/// wall pieces on each of the two z rows. z runs from -41 to 10, giving 52 pieces on each
		/// of the two x sides, 166 pieces in all. If "/Fence2" is not a root object, fence is null
		/// and the first Instantiate call fails.
		/// </summary>
		private void setFence() {
			int minX = -14;
			int minZ = -41;
			int maxX = 16;
			int maxZ = 11;

			GameObject fence = GameObject.Find ("/Fence2");
			GameObject fence_prefab = (GameObject)Resources.Load ("StoneFence_Wall_LOD2");
			Debug.Log (fence);
			Debug.Log (fence_prefab);
			Quaternion q1 = Quaternion.identity;
			Quaternion q2 = Quaternion.Euler (0, -90, 0);
			int x;
			int z;
			// Front row at z=-41 sits at local z -124, and x=-14 sits at local x -42. Pieces here
			// and on the back row are turned -90° around Y.
			z = minZ;
			for (x = minX; x <= maxX; x++) {
				Vector3 loc = new Vector3 (x * 3, 0, z * 3 - 1);
				GameObject g = (GameObject)Instantiate (fence_prefab, Vector3.zero, q2, fence.transform);
				// Dropping "(Clone)" keeps each instance's name equal to the prefab's.
				g.name = g.name.Replace ("(Clone)", string.Empty);
				g.transform.localPosition = loc;
			}
			z = maxZ;
			for (x = minX; x <= maxX; x++) {
				Vector3 loc = new Vector3 (x * 3, 0, z * 3);
				GameObject g = (GameObject)Instantiate (fence_prefab, Vector3.zero, q2, fence.transform);
				g.name = g.name.Replace ("(Clone)", string.Empty);
				g.transform.localPosition = loc;
			}
			// Side columns sit one cell outside the x range. For example, x=-15 gives local x -44,
			// and x=17 on the right gives 50. These pieces keep the prefab's own rotation.
			x = minX - 1;
			for (z = minZ; z <= maxZ - 1; z++) {
				Vector3 loc = new Vector3 (x * 3 + 1, 0, z * 3 + 1);
				GameObject g = (GameObject)Instantiate (fence_prefab, Vector3.zero, q1, fence.transform);
				g.name = g.name.Replace ("(Clone)", string.Empty);
				g.transform.localPosition = loc;
			}
			x = maxX + 1;
			for (z = minZ; z <= maxZ - 1; z++) {
				Vector3 loc = new Vector3 (x * 3 - 1, 0, z * 3 + 1);
				GameObject g = (GameObject)Instantiate (fence_prefab, Vector3.zero, q1, fence.transform);
				g.name = g.name.Replace ("(Clone)", string.Empty);
				g.transform.localPosition = loc;
			}
		}

		/// <summary>
		/// Spawns one fire 2 units ahead of ch[2] and 0.8 up, but only while FireCount is below 20.
		/// FireCount is not changed here. With no parent, localPosition is the world position.
		/// </summary>
		public IEnumerator FireSystem(){
			if (FireCount < 20) {
				GameObject fire1 = (GameObject)Instantiate (Resources.Load ("fire"), Vector3.zero, Quaternion.identity);
				fire1.name = fire1.name.Replace ("(Clone)", string.Empty);
				fire1.transform.localPosition = ch [2].transform.position+ch[2].transform.forward*2+Vector3.up*0.8f;

			}
			yield return new WaitForSeconds (0f);
		}

		/// <summary>
		/// The ammo count zansu drops and is copied to zanKnife as soon as the throw starts. The
		/// knife itself is spawned only after delay, so the count is already spent even before it
		/// appears.
		/// </summary>
		public IEnumerator setThrowingKnife(int no2,float delay,float lifeTimer) {
			chcc [no2].anim.SetTrigger ("Swing3");
			chcc [no2].holdItem.GetComponent<ball2> ().zansu--;
			zanKnife = chcc [no2].holdItem.GetComponent<ball2> ().zansu;

			yield return new WaitForSeconds (delay);

			chcc [no2].playSound (se39);

			GameObject tempKnife=(GameObject)(Instantiate(Resources.Load("ThrowingKnife"),Vector3.zero,Quaternion.identity));
			tempKnife.name=tempKnife.name.Replace("(Clone)",string.Empty);

			// With gravity off and a fixed speed of 10 toward gunTarget, the knife flies straight.
			// The Y torque only spins it, with spin capped at 20 rad/s.
			Rigidbody temprb=tempKnife.GetComponent<Rigidbody>();
			temprb.useGravity=false;
			temprb.isKinematic=false;
			temprb.AddTorque(0f,5f,0f,ForceMode.Force);
			temprb.maxAngularVelocity=20f;
			tempKnife.GetComponent<BoxCollider>().isTrigger=false;

			tempKnife.transform.position=ch[no2].transform.position+Vector3.up+ch[no2].transform.forward*0.3f;
			tempKnife.transform.LookAt(chcc[no2].gunTarget.position);
			temprb.velocity=(chcc[no2].gunTarget.position-tempKnife.transform.position).normalized*10;
			chcc [no2].setNowSwing ();

			// If zansu was 1 when thrown, it reaches 0 here: the held item is destroyed and
			// isItemHave is set to -1 to mark empty hands.
			if (chcc [no2].holdItem.GetComponent<ball2> ().zansu <= 0) {
				Destroy (chcc [no2].holdItem);
				chcc [no2].holdItem = null;
				chcc [no2].isItemHave = -1;
			}
			// The flying knife is its own ball2 with one use, tagged with the thrower's slot and
			// its lifetime.
			ball2 tk = tempKnife.GetComponent<ball2> ();
			tk.timer = lifeTimer;
			tk.owner = no2;
			tk.zansu = 1;
		}

		/// <summary>
		/// The shooter turns 90° right for the bow pose and turns back 4×delay after release,
		/// 5×delay after the start. For example, with delay 0.2 the arrow leaves at 0.2 s and the
		/// turn back comes at 1.0 s.
		/// </summary>
		public IEnumerator setArrow(int no2,float delay,float lifeTimer) {
			chcc [no2].transform.Rotate (Vector3.up * 90f);
			chcc [no2].anim.SetTrigger ("ShootArrow");
			// Unlike the knife, the held bow is not removed when zansu reaches zero.
			chcc [no2].holdItem.GetComponent<ball2> ().zansu--;
			zanKnife = chcc [no2].holdItem.GetComponent<ball2> ().zansu;

			yield return new WaitForSeconds (delay);

			chcc [no2].playSound (se39);
			GameObject arrow1=(GameObject)(Instantiate(Resources.Load("arrow"),Vector3.zero,Quaternion.identity));
			arrow1.name=arrow1.name.Replace("(Clone)",string.Empty);

			Rigidbody temprb=arrow1.GetComponent<Rigidbody>();
			temprb.useGravity=false;
			temprb.isKinematic=false;
			arrow1.GetComponent<CapsuleCollider>().isTrigger=false;

			arrow1.transform.position=ch[no2].transform.position+Vector3.up+ch[no2].transform.forward*0.3f;
			arrow1.transform.LookAt(chcc[no2].gunTarget.position);
			temprb.velocity=(chcc[no2].gunTarget.position-arrow1.transform.position).normalized*10;
			chcc [no2].setNowSwing ();

			ball2 tk = arrow1.GetComponent<ball2> ();
			tk.timer = lifeTimer;
			tk.owner = no2;
			tk.zansu = 1;

			yield return new WaitForSeconds (4 *delay);
			chcc [no2].transform.Rotate (Vector3.up * -90f);
		}

		/// <summary>
		/// Magic uses no ammo: after delay, one Effect23 is spawned at the caster's chest height
		/// and faced toward gunTarget. Its type, owner and lifetime are set on the magic component.
		/// </summary>
		public IEnumerator setMagic(int magicType,int no2,float delay,float lifeTimer) {
			yield return new WaitForSeconds (delay);
			chcc [no2].setNowSwing ();
			GameObject magic1=(GameObject)(Instantiate(Resources.Load("Effect23"),Vector3.zero,Quaternion.identity));
			magic1.name=magic1.name.Replace("(Clone)",string.Empty);

			magic mg = magic1.GetComponent<magic> ();
			mg.owner = no2;
			mg.timer = lifeTimer;
			mg.type = magicType;

			magic1.transform.position=ch[no2].transform.position+Vector3.up+ch[no2].transform.forward*0.3f;
			magic1.transform.LookAt(chcc[no2].gunTarget.position);
		}

		/// <summary>
		/// Every 2 s raw snow rises by 0.02 and 60% of it is applied. After 50 steps (about 100 s)
		/// the applied value is about 0.6. The loop also stops at 50 steps, so float rounding in
		/// the sum cannot make it run longer.
		/// </summary>
		private IEnumerator makeSnow() {
			float snow = 0f;
			for (int i = 0; i < 50; i++) {
				yield return new WaitForSeconds (2f);
				snow += 0.02f;
				setSnow (snow*0.6f);
				if (snow >= 1f) {
					break;
				}
			}
		}
		/// <summary>
		/// Only an exact 0 restores the plain shader; any other value switches to Custom/Snow2 and
		/// sets _Snow. Both shaders are looked up again on every call.
		/// </summary>
		private void setSnow(float snow) {
			Shader shader = Shader.Find ("Mobile/Diffuse");

			for (int a = 0; a < snowMaterials.Length; a++) {
				if (snow == 0) {
					snowMaterials [a].shader = shader;
				} else {
					snowMaterials [a].shader = Shader.Find ("Custom/Snow2");
					snowMaterials [a].SetFloat ("_Snow", snow);
				}
			}
		}

		/// <summary>
		/// env1.outline picks the outline or plain form of three shader pairs. The Toony Colors
		/// pair is used for hair and costume materials, Toon/Face for faces, and Toon/HairEyeDecal
		/// for maleHairFace.
		/// </summary>
		private void setOutline() {
			Shader shader = Shader.Find ("Toony Colors Free/Regular");
			Shader shader_ = Shader.Find ("Toony Colors Free/Outline");

			Shader shaderFace = Shader.Find ("Toon/Face");
			Shader shaderFaceOutline = Shader.Find ("Toon/FaceOutline");

			Shader shaderHEad = Shader.Find ("Toon/HairEyeDecal");
			Shader shaderHEadOutline = Shader.Find ("Toon/HairEyeDecalOutline");


			// Renderer.material gives this renderer its own material instance, so slot 2's hair is
			// changed apart from the shared hairMaterials.
			if (chcc [2].myHair2 != null) {
				if (env1.outline) {
					chcc [2].myHair2.material.shader = shader_;
				} else {
					chcc [2].myHair2.material.shader = shader;
				}
			}
			if (chcc [2].myHair3 != null) {
				if (env1.outline) {
					chcc [2].myHair3.material.shader = shader_;
				} else {
					chcc [2].myHair3.material.shader = shader;
				}
			}

			int i;
			// Each array below gets the same choice in turn. An empty array is skipped, but a null
			// array would stop the method at that loop.
			for (i = 0; i < hairMaterials.Length; i++) {
				if (env1.outline) {
					hairMaterials [i].shader = shader_;
				} else {
					hairMaterials [i].shader = shader;
				}
			}
			for (i = 0; i < costuneMaterials.Length; i++) {
				if (env1.outline) {
					costuneMaterials [i].shader = shader_;
				} else {
					costuneMaterials [i].shader = shader;
				}
			}

			for (int ii = 0; ii < maleCos.Length; ii++) {
				if (env1.outline) {
					maleCos [ii].shader = shader_;
				} else {
					maleCos [ii].shader = shader;
				}
			}
			for (i = 0; i < NakahairMaterials.Length; i++) {
				if (env1.outline) {
					NakahairMaterials [i].shader = shader_;
				} else {
					NakahairMaterials [i].shader = shader;
				}
			}
			for (i = 0; i < hair01.Length; i++) {
				if (env1.outline) {
					hair01 [i].shader = shader_;
				} else {
					hair01 [i].shader = shader;
				}
			}
			for (i = 0; i < hair02.Length; i++) {
				if (env1.outline) {
					hair02 [i].shader = shader_;
				} else {
					hair02 [i].shader = shader;
				}
			}
			for (i = 0; i < hair03.Length; i++) {
				if (env1.outline) {
					hair03 [i].shader = shader_;
				} else {
					hair03 [i].shader = shader;
				}
			}
			for (i = 0; i < hair04.Length; i++) {
				if (env1.outline) {
					hair04 [i].shader = shader_;
				} else {
					hair04 [i].shader = shader;
				}
			}
			for (i = 0; i < hair05.Length; i++) {
				if (env1.outline) {
					hair05 [i].shader = shader_;
				} else {
					hair05 [i].shader = shader;
				}
			}
			for (i = 0; i < hair06.Length; i++) {
				if (env1.outline) {
					hair06 [i].shader = shader_;
				} else {
					hair06 [i].shader = shader;
				}
			}
			for (i = 0; i < hair07.Length; i++) {
				if (env1.outline) {
					hair07 [i].shader = shader_;
				} else {
					hair07 [i].shader = shader;
				}
			}
			for (i = 0; i < hair08.Length; i++) {
				if (env1.outline) {
					hair08 [i].shader = shader_;
				} else {
					hair08 [i].shader = shader;
				}
			}
			for (i = 0; i < hair09.Length; i++) {
				if (env1.outline) {
					hair09 [i].shader = shader_;
				} else {
					hair09 [i].shader = shader;
				}
			}
			for (i = 0; i < hair10.Length; i++) {
				if (env1.outline) {
					hair10 [i].shader = shader_;
				} else {
					hair10 [i].shader = shader;
				}
			}
			for (i = 0; i < hair11.Length; i++) {
				if (env1.outline) {
					hair11 [i].shader = shader_;
				} else {
					hair11 [i].shader = shader;
				}
			}
			// Faces use their own Toon/Face shaders rather than the Toony Colors pair.
			for (i = 0; i < faceMaterials.Length; i++) {
				if (env1.outline) {
					faceMaterials [i].shader = shaderFaceOutline;
				} else {
					faceMaterials [i].shader = shaderFace;
				}
			}
			for (i = 0; i < maleHairFace.Length; i++) {
				if (env1.outline) {
					maleHairFace [i].shader = shaderHEadOutline;
				} else {
					maleHairFace [i].shader = shaderHEad;
				}
			}
		}

		// ----------------------
		// すべてのウインドウを閉じる
		// ----------------------
		private void allWindowFalse()
		{
			// Sound and chat are stopped first, then seven named panels under canvas are hidden.
			stopSound2();	// SE
			chatOff();	// チャット

			SetActive (canvas, "SmartPhone", false);
			SetActive (canvas, "SetupMenu", false);
			SetActive (canvas, "Move", false);
			SetActive (canvas, "Mission", false);
			SetActive (canvas, "Kakunin", false);
			SetActive (canvas, "Chat", false);
			SetActive (canvas, "Ghost", false);
		}
	}
}
