/*
 * Sets how much animation and rendering detail one character gets, based on its camera distance,
 * type, sex, death and ragdoll state, and whether the player is aiming. LOD tests a fixed sequence
 * of cases, and each case returns when done: excluded types, types 46/56, guards, female type 51,
 * ragdolls and the dead, type 50, teachers, male visitors and type 0. Each case switches the
 * animator, LR, skinRender, hair, myMegane, armBand and Baloon only when their state differs. It
 * records the tier in useLOD (1 full, 2 reduced, 3 culled), so later calls can tell whether a mesh
 * swap is still pending.
 */
using UnityEngine;
namespace Yandere{
	public partial class Character : MonoBehaviour {

		/// <summary>
		/// The first matching case returns, so order matters. The guard and female type 51 cases
		/// handle their own dead characters. Every other dead character except type 50 is caught by
		/// the ragdoll/dead case, so the teacher, visitor and type 0 cases only ever see living
		/// characters. A character that matches no case, such as a type 0 with neither myHair nor
		/// myHair2, keeps whatever state it already had.
		/// </summary>
		void LOD(){
			// The player's own character is never reduced.
			if(no == playerNo){
				return;
			}
			// Types 45, 47, 52 and 53 are left exactly as they are.
			if(type == 45){
				return;
			}
			if(type == 47){
				return;
			}
			if(type == 52){
				return;
			}
			if(type == 53){
				return;
			}
			// Types 46 and 56 always get the bad-girl mesh for their model and two-bone skinning,
			// whatever the distance.
			if(type == 46 || type == 56){
				if(model == 0){
					skinRender.sharedMesh = main.badGirlMesh;
				}else{
					skinRender.sharedMesh = main.badGirlMesh2;
				}

				if(skinRender){
					skinRender.quality = SkinQuality.Bone2;
				}
				
				return;
			}
			// While the player character is aiming a weapon, lookAimGun is false and every
			// distance-30 cull below is skipped, so far characters keep animating and drawing; the
			// reduced and full tiers still apply.
			bool lookAimGun = true;
			if(Main.chcc [playerNo].isAimWeapon ()) {
				lookAimGun = false;
			}

			// Guards (sex 1, type 0) use three tiers: 30 or more culls everything, 15 up to 30
			// keeps animation with one-bone skinning, and anything closer gets full detail.
			if(sex == 1  && type == 0){ //警備
				// A dead guard stops animating and loses LR. It is hidden at 30 or more, or beyond
				// 15 when isRendere is false; otherwise it is shown with one-bone skinning. This
				// branch only ever turns Baloon on, never off.
				if(isDead){
					if(anim && anim.enabled){
						anim.enabled = false;
					}
					if(LR && LR.enabled){
						LR.enabled = false;
					}

					if(distCamera >= 30 || ((!isRendere) && distCamera > 15)){	
						if(skinRender.enabled){
							skinRender.enabled = false;
						}
						if(myMegane && myMegane.enabled){
							myMegane.enabled = false;
						}
						if(armBand && armBand.enabled){
							armBand.enabled = false;
						}
					}else{
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(Baloon && !Baloon.active){
							Baloon.SetActive(true);
						}
						if(isArmBand && armBand && !armBand.enabled){
							armBand.enabled = true;
						}
						if(skinRender){
							skinRender.quality = SkinQuality.Bone1;
						}
					}
					return;
				}
				
				// Example: at distCamera 35 with the player not aiming, this branch culls and sets
				// useLOD 3. At 35 while aiming, it falls to the next test and, outside the pool,
				// gets tier 2.
				if(distCamera >= 30 && lookAimGun){ //範囲外はState更新とスキンメッシュ描画を停止
					if(Baloon && Baloon.active){
						Baloon.SetActive(false);
					}
					if(LR && LR.enabled){
						LR.enabled = false;
					}
					if(anim && anim.enabled){
						anim.enabled = false;
					}
					if(skinRender.enabled){
						skinRender.enabled = false;
					}
					if(myMegane && myMegane.enabled){
						myMegane.enabled = false;
					}
					if(armBand && armBand.enabled){
						armBand.enabled = false;
					}
					useLOD = 3;
				}else if(distCamera >= 15 && !inPool){ //State更新のみ
					if(LR && LR.enabled){
						LR.enabled = false;
					}
					if(anim && !anim.enabled){
						anim.enabled = true;
					}
					if(!skinRender.enabled){
						skinRender.enabled = true;
					}
					if(isArmBand && armBand && !armBand.enabled){
						armBand.enabled = true;
					}
					if(myMegane && !myMegane.enabled){
						myMegane.enabled = true;
					}
					if(skinRender && skinRender.quality != SkinQuality.Bone2){
						skinRender.quality = SkinQuality.Bone1;
					}
					if(skinRender){
						skinRender.quality = SkinQuality.Bone1;
					}
					useLOD = 2;
				}else{ //LOD 最大 制限なし
					// Full detail: LR, animator, all attachments and Baloon on, with two-bone
					// skinning.
					if(LR && !LR.enabled){
						LR.enabled = true;
					}
					if(!anim.enabled){
						anim.enabled = true;
					}
					if(!skinRender.enabled){
						skinRender.enabled = true;
					}
					if(Baloon && !Baloon.active){
						Baloon.SetActive(true);
					}		
					if(isArmBand && armBand && !armBand.enabled){
						armBand.enabled = true;
					}
					if(myMegane && !myMegane.enabled){
						myMegane.enabled = true;
					}
					if(skinRender && skinRender.quality != SkinQuality.Bone2){ //LOD中は変更しない
						skinRender.quality = SkinQuality.Bone2;
					}
					if(skinRender){
						skinRender.quality = SkinQuality.Bone2;
					}
					useLOD = 1;
				}
				return;
			}
			
			// Female type 51 has no cull tier, so while alive she is always animated and drawn.
			if(sex == 1 && type == 51){ //女性客(生徒として学内をうろつく
				if(isDead){
					if(anim && anim.enabled){
						anim.enabled = false;
					}
					if(LR && LR.enabled){
						LR.enabled = false;
					}
					
					// Dead, she is hidden at 40 or more rather than 30, or beyond 15 when
					// isRendere is false; her skinning quality is left unchanged.
					if(distCamera >= 40 || (!isRendere && distCamera > 15)){	
						if(skinRender.enabled){
							skinRender.enabled = false;
						}
						if(myMegane && myMegane.enabled){
							myMegane.enabled = false;
						}
						if(armBand && armBand.enabled){
							armBand.enabled = false;
						}
					}else{
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(Baloon && !Baloon.active){
							Baloon.SetActive(true);
						}
						if(isArmBand && armBand && !armBand.enabled){
							armBand.enabled = true;
						}
					}
					return;
				}
				
				// Example: at 50 units outside the pool she is tier 2, with LR off and one-bone
				// skinning.
				if(distCamera >= 15 && !inPool){ //State更新のみ
					if(LR && LR.enabled){
						LR.enabled = false;
					}
					if(anim && !anim.enabled){
						anim.enabled = true;
					}
					if(!skinRender.enabled){
						skinRender.enabled = true;
					}
					if(isArmBand && armBand && !armBand.enabled){
						armBand.enabled = true;
					}
					if(myMegane && !myMegane.enabled){
						myMegane.enabled = true;
					}
					if(skinRender){
						skinRender.quality = SkinQuality.Bone1;
					}
					useLOD = 2;
				}else{ //LOD 最大 制限なし
					if(LR && !LR.enabled){
						LR.enabled = true;
					}
					if(!anim.enabled){
						anim.enabled = true;
					}
					if(!skinRender.enabled){
						skinRender.enabled = true;
					}
					if(Baloon && !Baloon.active){
						Baloon.SetActive(true);
					}	
					if(isArmBand && armBand && !armBand.enabled){
						armBand.enabled = true;
					}	
					if(myMegane && !myMegane.enabled){
						myMegane.enabled = true;
					}
					if(skinRender){
						skinRender.quality = SkinQuality.Bone2;
					}
					useLOD = 1;
				}
				return;
			}
			// Ragdolls and dead characters other than type 50 stop animating, and hair and
			// myMegane follow skinRender's visibility. Unlike the guard case, no skinning quality
			// or useLOD is set here.
			if((isRagDoll || (type != 50 &&  isDead)) ){//ラグドールアニメon もしくは死亡
				if(LR && LR.enabled){
					LR.enabled = false;
				}
				if(anim && anim.enabled){
					anim.enabled = false;
				}
				
				if(distCamera >= 30 || (!isRendere && distCamera > 15)){
					if(skinRender.enabled){
						skinRender.enabled = false;
					}
					if(myHair && myHair.enabled){
						myHair.enabled = false;
					}
					if(myHair2 && myHair2.enabled){
						myHair2.enabled = false;
					}
					if(myMegane && myMegane.enabled){
						myMegane.enabled = false;
					}
					
				}else{
					if(!skinRender.enabled){
						skinRender.enabled = true;
					}
					if(myHair && !myHair.enabled){
						myHair.enabled = true;
					}
					if(myHair2 && !myHair2.enabled){
						myHair2.enabled = true;
					}
					if(myMegane && !myMegane.enabled){
						myMegane.enabled = true;
					}
					if(Baloon && !Baloon.active){
						Baloon.SetActive(true);
					}
					
				}
				
				return;
			}
			
			// Living type 50 is always animated and drawn, with no distance tiers.
			if(type == 50 && !isDead){//生存
				if(anim && !anim.enabled){
					anim.enabled = true;
				}
				if(skinRender != null && skinRender.enabled != true){
					skinRender.enabled = true;
				}
				return;
			}
			
			// Dead type 50 uses the same hide rule as other corpses but touches only anim and
			// skinRender.
			if(type == 50 && isDead){//死亡
				if(anim && anim.enabled){
					anim.enabled = false;
				}
				
				if(distCamera >= 30 || (!isRendere && distCamera > 15)){
					if(skinRender!=null && skinRender.enabled){
						skinRender.enabled = false;
					}
				}else{
					if(skinRender!=null && skinRender.enabled != true){
						skinRender.enabled = true;
					}
					
				}
				return;
			}
			
			// Teachers, and types 40 and 41, get these tiers only when they have a hair renderer.
			// The isDead test always passes here, because dead characters of these types returned
			// earlier. Without hair they fall through to the later cases.
			if(isTeacher(type) || type == 40 || type == 41){ //教師
				if(myHair || myHair2){ //髪のメッシュ存在
					if(!isDead){//生存
						
						// Example: a teacher at 32 units, with the player not aiming, is fully
						// hidden including Baloon, set to one-bone skinning, and marked useLOD 3.
						if(distCamera >= 30 && lookAimGun){ //範囲外はState更新とスキンメッシュ描画を停止
							if(LR && LR.enabled){
								LR.enabled = false;
							}
							if(anim && anim.enabled){
								anim.enabled = false;
							}
							if(skinRender.enabled){
								skinRender.enabled = false;
							}
							if(Baloon && Baloon.active){
								Baloon.SetActive(false);
							}
							if(myHair && myHair.enabled){
								myHair.enabled = false;
							}
							if(myHair2 && myHair2.enabled){
								myHair2.enabled = false;
							}
							if(myMegane && myMegane.enabled){
								myMegane.enabled = false;
							}
							if(skinRender && skinRender.quality != SkinQuality.Bone1){
								skinRender.quality = SkinQuality.Bone1;
							}							
							useLOD = 3;
						}else if(distCamera >= 10 ){ //State更新のみ
							if(LR && LR.enabled){
								LR.enabled = false;
							}
							if(!anim.enabled){
								anim.enabled = true;
							}
							if(!skinRender.enabled){
								skinRender.enabled = true;
							}
							
							if(myHair && !myHair.enabled){
								myHair.enabled = true;
							}
							if(myHair2 && !myHair2.enabled){
								myHair2.enabled = true;
							}
							if(myMegane && !myMegane.enabled){
								myMegane.enabled = true;
							}
							if(skinRender && skinRender.quality != SkinQuality.Bone1){
								skinRender.quality = SkinQuality.Bone1;
							}	
							
						}else{ //LOD 最大 制限なし
							// Closer than 10 units: full detail with two-bone skinning and Baloon
							// shown.
							if(LR && !isDead && !LR.enabled){
								LR.enabled = true;
							}
							if(!anim.enabled){
								anim.enabled = true;
							}
							if(!skinRender.enabled){ 
								skinRender.enabled = true;
							}
							if(myHair && !myHair.enabled){
								myHair.enabled = true;
							}
							if(myHair2 && !myHair2.enabled){
								myHair2.enabled = true;
							}
							if(myMegane && !myMegane.enabled){
								myMegane.enabled = true;
							}
							if(Baloon && !Baloon.active){
								Baloon.SetActive(true);
							}							
							if(skinRender && skinRender.quality != SkinQuality.Bone2){ //LOD中は変更しない
								skinRender.quality = SkinQuality.Bone2;
							}							
						}
						return;	
					}
				}
				
			}

			if(myHair || myHair2){ //髪のメッシュ存在
				
				// Living male type 51 visitors with hair swap meshes by tier instead of culling:
				// 10 or more outside the pool gets the low mesh, and anything closer gets the full
				// mesh. useLOD records which mesh is in use, so the swap and costumeEyeChange run
				// once per transition rather than on every call.
				if(type == 51 && !isDead && sex == 0){ //見学者(M/かつ/生存)
				
					if(distCamera >= 10 && !inPool){
						if(LR && LR.enabled){
							LR.enabled = false;
						}
						if(myHair && !myHair.enabled){
							myHair.enabled = true;
						}
						if(myHair2 && !myHair2.enabled){
							myHair2.enabled = true;
						}
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(isArmBand && armBand && !armBand.enabled){
							armBand.enabled = true;
						}
						if(anim && !anim.enabled){
							anim.enabled = true;
						}
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}						
						// Only costume 0 and costumes 1, 8 to 10 and 13 to 23 have a reduced mesh:
						// costume 0 uses LODMESH and the listed ones use LODMESH_L. Other costumes
						// keep their mesh and only change skinning quality, although useLOD is
						// still set to 2.
						if(cosNo == 0 && useLOD != 2){
							skinRender.sharedMesh = main.LODMESH;
							// Renderer.materials returns a new array, so it is edited and then
							// assigned back. Slot 0 becomes LODFaceMat and slot 1 becomes the
							// costume material from costuneMaterials at index cosNo.
							Material[] cMats = skinRender.materials;
							cMats [0] = main.LODFaceMat;
							cMats [1] = main.costuneMaterials [cosNo];
							skinRender.sharedMaterials = cMats;
						}else if(((cosNo >=  8 && cosNo <=  10) || (cosNo >=  13 && cosNo <= 23) || cosNo == 1) && (useLOD != 2)){
							skinRender.sharedMesh = main.LODMESH_L;
							Material[] cMats = skinRender.materials;
							cMats [0] = main.LODFaceMat;
							cMats [1] = main.costuneMaterials [cosNo];
							skinRender.sharedMaterials = cMats;
						}
						if(skinRender){
							skinRender.quality = SkinQuality.Bone1;
						}
						useLOD = 2;
					}else{
						// Going back to full detail calls costumeEyeChange with no, cosNo and
						// eyeColor. It then picks humanoidMeshes for model 0, or humanoidMeshes2
						// otherwise, using index 0 for costume 0 and index 1 for the listed
						// costumes.
						if(cosNo == 0 && useLOD != 1){
							main.costumeEyeChange(no,cosNo,eyeColor,1);
							if(model == 0){
								skinRender.sharedMesh = main.humanoidMeshes[0];
							}else{
								skinRender.sharedMesh = main.humanoidMeshes2[0];
							}
						}else if(((cosNo >=  8 && cosNo <=  10) || (cosNo >=  13 && cosNo <= 23) || cosNo == 1) && (useLOD != 1)){
							main.costumeEyeChange(no,cosNo,eyeColor,1);
							if(model == 0){
								skinRender.sharedMesh = main.humanoidMeshes[1];
							}else{
								skinRender.sharedMesh = main.humanoidMeshes2[1];
							}
						}
						if(skinRender){
							skinRender.quality = SkinQuality.Bone2;
						}
						if(LR && !LR.enabled){
							LR.enabled = true;
						}
						if(!anim.enabled){
							anim.enabled = true;
						}
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}
						if(myHair && !myHair.enabled){
							myHair.enabled = true;
						}
						if(myHair2 && !myHair2.enabled){
							myHair2.enabled = true;
						}
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(isArmBand && armBand &&!armBand.enabled){
							armBand.enabled = true;
						}
						if(Baloon && !Baloon.active){
							Baloon.SetActive(true);
						}
						useLOD = 1;
					}
					return;
				}
			}
			
			if(myHair || myHair2){ //髪のメッシュ存在
				// Living type 0 characters with hair (not guards, since sex 1 type 0 returned
				// earlier) combine the guard-style cull at 30 with the visitor-style mesh swaps at
				// 10.
				if(type == 0 && !isDead){ //生存
	
					if(distCamera >= 30 && lookAimGun){ //範囲外はState更新とスキンメッシュ描画を停止
						if(LR && LR.enabled){
							LR.enabled = false;
						}
						if(anim && anim.enabled){
							anim.enabled = false;
						}
						if(skinRender.enabled){
							skinRender.enabled = false;
						}
						if(Baloon && Baloon.active){
							Baloon.SetActive(false);
						}
						if(myHair && myHair.enabled){
							myHair.enabled = false;
						}
						if(myHair2 && myHair2.enabled){
							myHair2.enabled = false;
						}
						if(myMegane && myMegane.enabled){
							myMegane.enabled = false;
						}
						if(armBand && armBand.enabled){
							armBand.enabled = false;
						}
						useLOD = 3;
					}else if(distCamera >= 10 && !inPool){
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(isArmBand && armBand && !armBand.enabled){
							armBand.enabled = true;
						}
						if(LR && LR.enabled){
							LR.enabled = false;
						}
						if(anim && !anim.enabled){
							anim.enabled = true;
						}
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}
						if(myHair && !myHair.enabled){
							myHair.enabled = true;
						}
						if(myHair2 && !myHair2.enabled){
							myHair2.enabled = true;
						}
						if(cosNo == 0 && useLOD != 2){
							skinRender.sharedMesh = main.LODMESH;
							Material[] cMats = skinRender.materials;
							cMats [0] = main.LODFaceMat;
							cMats [1] = main.costuneMaterials [cosNo];
							skinRender.sharedMaterials = cMats;
						}else if(((cosNo >=  8 && cosNo <=  10) || (cosNo >=  13 && cosNo <= 23) || cosNo == 1) && useLOD != 2){
							skinRender.sharedMesh = main.LODMESH_L;
							Material[] cMats = skinRender.materials;
							cMats [0] = main.LODFaceMat;
							cMats [1] = main.costuneMaterials [cosNo];
							skinRender.sharedMaterials = cMats;
						}
						if(skinRender != null){
							skinRender.quality = SkinQuality.Bone1;
						}
						useLOD = 2;
					}else{
						// Inside the pool, the swap back to the full mesh is skipped but useLOD
						// still becomes 1. Any later swap to the full mesh then waits until useLOD
						// changes from 1.
						if(cosNo == 0 && useLOD != 1 && !inPool){
							main.costumeEyeChange(no,cosNo,eyeColor,1);
							if(model == 0){
								skinRender.sharedMesh = main.humanoidMeshes[0];
							}else{
								skinRender.sharedMesh = main.humanoidMeshes2[0];
							}
						}else if(((cosNo >=  8 && cosNo <=  10) || (cosNo >=  13 && cosNo <= 23) || (cosNo == 1)) && useLOD != 1 && !inPool){
							main.costumeEyeChange(no,cosNo,eyeColor,1);
							if(model == 0){
								skinRender.sharedMesh = main.humanoidMeshes[1];
							}else{
								skinRender.sharedMesh = main.humanoidMeshes2[1];
							}
						}
						if(skinRender != null){
							skinRender.quality = SkinQuality.Bone2;
						}
						if(LR && !LR.enabled){
							LR.enabled = true;
						}
						if(!anim.enabled){
							anim.enabled = true;
						}
						if(!skinRender.enabled){
							skinRender.enabled = true;
						}
						if(myHair && !myHair.enabled){
							myHair.enabled = true;
						}
						if(myHair2 && !myHair2.enabled){
							myHair2.enabled = true;
						}
						if(myMegane && !myMegane.enabled){
							myMegane.enabled = true;
						}
						if(isArmBand && armBand && !armBand.enabled){
							armBand.enabled = true;
						}
						if(Baloon && !Baloon.active){
							Baloon.SetActive(true);
						}
						useLOD = 1;
					}
					return;
				}
			}
		}
	}
}
