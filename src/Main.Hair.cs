/*
 * Rebuilds the head accessories of character slot no. It removes the current glasses and hair,
 * loads replacement prefabs from Resources, places them under the "Head" bone found in ch[no], and
 * recolors them from material palettes held on Main. The component in chcc[no] carries the state
 * shared across calls: type, sex and model select the branch, and myMegane, myHair, myHair2,
 * myHair3 and myHairObj remember what was spawned so the next call can destroy it. Paths that
 * reach the end hand off to costumeEyeChange2 to refresh costume and eyes with the clamped values.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

namespace Yandere
{
	public partial class Main : MonoBehaviour {
		/// <summary>
		/// Takes raw selection numbers and clamps each to the range its branch indexes before use.
		/// The reverse flag is honored only on the non-male path, and megane 0 means no glasses.
		/// </summary>
		public void setupHair(int no, int hairNo, bool reverse, int hairColor, int eyeColor, int megane, int cosNo) {
			// Types 48 and 55 keep their current head; only the costume and eye update runs, with
			// eyeColor not yet clamped.
			if(chcc[no].type==48 || 
				chcc[no].type==55
			){
				costumeEyeChange2(chcc[no] , cosNo ,eyeColor ,0);
				return;
			}
			
			// Types 50, 54, 49 and 56 leave the method at once, so their glasses and hair objects
			// stay as they were.
			if(chcc[no].type==50 || 
				chcc[no].type==54
			){
				return;
			}
			if(chcc[no].type==49 || 
				chcc[no].type==56
			){
				return;	
			}
			
			// Out-of-range glasses values are clamped rather than ignored, so megane 9 gives the
			// fifth model and megane -3 gives none.
			if(megane < 0) megane = 0;
			if(megane > 5) megane = 5;
			// A negative cosNo is also stored back as 0 on the component. The male upper bound
			// below changes only the local value passed on to costumeEyeChange2.
			if(cosNo < 0) chcc[no].cosNo = cosNo = 0;
			
			// sex 1 has hair models 0 to 4 and colors 0 to 4; every other sex value uses hairNo 1
			// to 40, colors 0 to 12 and eye colors 0 to 12. The clamped hairColor is used directly
			// as a palette index further down.
			if(chcc[no].sex==1){
				if(eyeColor>7)eyeColor=7;
				if(eyeColor<0)eyeColor=0;
				if(cosNo>11)cosNo=11;
				
				if(hairColor<0)hairColor=0;
				if(hairColor>4)hairColor=4;
				if(hairNo<0)hairNo=0;
				if(hairNo>4)hairNo=4;
			}
			else{
				if(eyeColor>12) eyeColor=12;
				if(eyeColor<0) eyeColor=0;
				
				if(hairNo<1) hairNo=1;
				if(hairNo>40) hairNo=40;
				
				if(hairColor>=13) hairColor=12;
				if(hairColor<0) hairColor=0;
			}
			
			// For slot 2 with sex 0, three styles are swapped: 1 becomes 18, 15 becomes 20 and 17
			// becomes 21. Those three styles therefore never load for that slot.
			if(no == 2 && chcc[no].sex==0)
			{
				if(hairNo == 1) hairNo=18;
				if(hairNo == 15) hairNo = 20;
				if(hairNo == 17) hairNo = 21;
			}
			
			// Every spawned accessory is parented to this Head, so all the offsets below are in
			// the Head's local space.
			GameObject Head = FindDeep(ch[no],"Head");
			// The old glasses are destroyed on every call, so megane 0 removes them and any other
			// value replaces them; myMegane stays null when none is spawned.
			if(chcc[no].myMegane!=null)Destroy(chcc[no].myMegane.gameObject);
			chcc[no].myMegane=null;
			GameObject hair;
			if(megane>=1 && megane<=5){
				if(megane==1){
					hair = (GameObject)Instantiate(Resources.Load("hairs/megane") as GameObject , Vector3.zero , Quaternion.identity , Head.transform);
				}else if(megane==2){
					hair = (GameObject)Instantiate(Resources.Load("hairs/megane2") as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				}else if(megane==3){
					hair = (GameObject)Instantiate(Resources.Load("hairs/megane3") as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				}else if(megane==4){
					hair = (GameObject)Instantiate(Resources.Load("hairs/megane4") as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				}else{
					hair = (GameObject)Instantiate(Resources.Load("hairs/megane5") as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				}
				
				// Stripping "(Clone)" gives the instance its prefab's name, e.g. "megane3(Clone)"
				// becomes "megane3".
				hair.name = hair.name.Replace("(Clone)", string.Empty);
				chcc[no].myMegane = hair.GetComponent<MeshRenderer>();
				// The fifth glasses model has its own offsets. For sex 0 it needs a separate
				// position and rotation when model is 2 or above.
				if(megane==5){
					if(chcc[no].sex==0){
						if(chcc[no].model>=2){
							hair.transform.localPosition = new UnityEngine.Vector3(-0.005f,-0.0095f,-0.0004f );
							hair.transform.localRotation = Quaternion.Euler(-83.38f, 86.044f, 3.7f);
							hair.transform.localScale = new UnityEngine.Vector3(1,1,1);
						}else{
							hair.transform.localPosition = new UnityEngine.Vector3(-0.0019f,-0.0117f,0.0092f );
							hair.transform.localRotation = Quaternion.Euler(0, 0, 0);
							hair.transform.localScale = new UnityEngine.Vector3(1.1f,1,1.15f);
						}
					}else{
						hair.transform.localPosition = new UnityEngine.Vector3(-0.0004f,-0.0143f,0.0181f );
						hair.transform.localRotation = Quaternion.Euler(0, 0, 0);
						hair.transform.localScale = new UnityEngine.Vector3(1.15f,1.15f,1.15f);
					}
				}else{
					// Models 1 to 4 share one scale per case; only sex 0 with model 2 or above
					// gets a non-identity rotation.
					if(chcc[no].sex==1){
						hair.transform.localScale = new UnityEngine.Vector3(0.36f, 0.35f, 0.39f );
						hair.transform.localPosition = new UnityEngine.Vector3(0, -1.1852f, 0.0322f );
						hair.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}else if(chcc[no].model>=2){
						hair.transform.localScale = new UnityEngine.Vector3(0.34f, 0.35f, 0.39f );
						hair.transform.localPosition = new UnityEngine.Vector3(1.167f, -0.125f, 0.001f );
						hair.transform.localRotation = Quaternion.Euler(-96.8f, -62.4f, 152.7f);
					}else{
						hair.transform.localScale = new UnityEngine.Vector3(0.34f, 0.35f, 0.39f );
						hair.transform.localPosition = new UnityEngine.Vector3(0, -1.19f, 0.0254f );
						hair.transform.localRotation = Quaternion.Euler(0, 0, 0);
					}
				}
			}
			// Male path. The prefab name and offset default to m01_hair, which is what hairNo 0
			// loads; values 1 to 4 override both. Rotation stays identity for every male style.
			if(chcc[no].sex==1){
				string hairname = "hairs/m01_hair";
				Vector3 vec = new Vector3(0,-1.535f,0.02f);
				Quaternion qu = Quaternion.Euler(0 , 0 , 0);
				if(hairNo==1){
					hairname = "hairs/m02_hair";
					vec = new Vector3(0,-1.618f,0.0394f);
				}
				if(hairNo==2){
					hairname = "hairs/Hair0018";
					vec = new Vector3(0, -1.446f, 0.0267f);
				}
				if(hairNo==3){
					hairname = "hairs/m03_hair";
					vec = new Vector3(0,-1.618f,0.0394f);
				}
				if(hairNo==4){
					hairname = "hairs/m04_hair";
					vec = new Vector3(0,-1.805f,0.043f);
				}
				
				// All four references are cleared before spawning, so no earlier style stays on
				// the head. myHairObj holds the root of a multi-part prefab and goes to AllDestroy
				// instead of Destroy.
				if(chcc[no].myHair)Destroy(chcc[no].myHair.gameObject);
				if(chcc[no].myHair2)Destroy(chcc[no].myHair2.gameObject);
				if(chcc[no].myHair3)Destroy(chcc[no].myHair3.gameObject);
				if(chcc[no].myHairObj)AllDestroy(chcc[no].myHairObj);
				hair = (GameObject)Instantiate(Resources.Load(hairname) as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				if(hair !=null){
					hair.transform.localPosition = vec;
					hair.transform.localRotation = qu;
					hair.name = hair.name.Replace("(Clone)", string.Empty);
					// Each style records the renderer that later recoloring goes through: a
					// MeshRenderer on the root in myHair, or, for style 2, a SkinnedMeshRenderer
					// on the child "Hair" in myHair2 with the root kept in myHairObj. The palette
					// depends on the style: maleHairFace, maleHair02, hairMaterials or maleHair03,
					// indexed by the clamped hairColor.
					if(hairNo == 0){
						chcc[no].myHair2 = null;
						chcc[no].myHair = hair.GetComponent<MeshRenderer>();
						// Reading materials returns a new array. Slot 0 is replaced in that array
						// and written back through sharedMaterials; the other slots keep their
						// current materials.
						Material[] m = chcc[no].myHair.materials;
						m[0] = maleHairFace[hairColor];
						chcc[no].myHair.sharedMaterials = m;
					}
					if(hairNo==1 || hairNo==3 ){
						chcc[no].myHair = hair.GetComponent<MeshRenderer>();
						chcc[no].myHair2 = null;
						Material[] m = chcc[no].myHair.materials;
						m[0] = maleHair02[hairColor];
						chcc[no].myHair.sharedMaterials = m;
					}
					if(hairNo==2){
						chcc[no].myHairObj = hair;
						hair = FindDeep2(hair , "Hair");
						chcc[no].myHair = null;
						chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
						Material[] m = chcc[no].myHair2.materials;
						m[0] = hairMaterials[hairColor];
						chcc[no].myHair2.sharedMaterials = m;
					}
					
					if(hairNo == 4){
						chcc[no].myHair = hair.GetComponent<MeshRenderer>();
						chcc[no].myHair2 = null;
						Material[] m = chcc[no].myHair.materials;
						m[0] = maleHair03[hairColor];
						chcc[no].myHair.sharedMaterials = m;
					}
				}
				// Slot 2 with no skinRender yet stops here, after the new hair is in place but
				// before costumeEyeChange2 runs.
				if(no==2 && chcc[no].skinRender==null)
				{
					return;
				}
				costumeEyeChange2(chcc[no] , cosNo ,eyeColor ,0);
			}else{
				// Female and other non-male path. The same teardown as the male path runs before
				// the prefab name is built.
				if(chcc[no].myHair)Destroy(chcc[no].myHair.gameObject);
				if(chcc[no].myHair2)Destroy(chcc[no].myHair2.gameObject);
				if(chcc[no].myHair3)Destroy(chcc[no].myHair3.gameObject);
				if(chcc[no].myHairObj)AllDestroy(chcc[no].myHairObj);
				// The name is plain concatenation, so the digit count varies: hairNo 7 loads
				// "hairs/Hair007" and hairNo 23 loads "hairs/Hair0023".
				string hairname = "hairs/Hair00"+hairNo;
				// After clamping, only styles 1 and 18 have no case below, so only they keep this
				// default offset and identity rotation.
				Vector3 vec = new Vector3(0,-1.44f,0.0189f){};
				Quaternion qu = Quaternion.Euler(0 , 0 , 0);
				// Styles 2 to 6, 14, 29 and 31 to 33 share one offset turned -90 degrees about Y.
				// Styles 15 and 16 are pitched -90 about X, and the rest differ only in offset.
				// For sex 0 with model 2 or above, these values are overwritten further down.
				if(hairNo==2){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==3){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==4){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==5){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==6){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==7){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==8){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==9){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==10){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==11){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==12){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==13){
					vec = new Vector3(0,-1.44f,0.02f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==14){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==15){
					vec = new Vector3(0,-0.4684f,0.035f);
					qu = Quaternion.Euler(-90 , 0 , 0);
				}
				if(hairNo==16){
					vec = new Vector3(0,-0.505f,0.0308f);
					qu = Quaternion.Euler(-90 , 0 , 0);
				}
				if(hairNo==17){
					vec = new Vector3(0,-1.42f,0.023f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==19){
					vec = new Vector3(0,-0.416f,0.0302f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==20){
					vec = new Vector3(0,-0.4666f,0.032f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==21){
					vec = new Vector3(0,-1.42f,0.023f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==22){
					vec = new Vector3(0,-1.35f,0.047f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==23){
					vec = new Vector3(0,-1.5f,0.047f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==24){
					vec = new Vector3(0,-1.5734f,0.0467f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==25){
					vec = new Vector3(0,-1.5734f,0.0467f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==26){
					vec = new Vector3(0,-1.35f,0.057f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==27){
					vec = new Vector3(0,-1.35f,0.047f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==28){
					vec = new Vector3(0,-1.35f,0.035f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==29){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==30){
					vec = new Vector3(0,-1.439f,0.0353f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				
				if(hairNo==31){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==32){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				if(hairNo==33){
					vec = new Vector3(0,-1.19f,-0.22f);
					qu = Quaternion.Euler(0 , -90 , 0);
				}
				
				if(hairNo==34){
					vec = new Vector3(0,-1.06f,0.06f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				
				if(hairNo==35){
					vec = new Vector3(0,-1.36f,0.054f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				
				if(hairNo==36){
					vec = new Vector3(0,-1.35f,0.054f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==37){
					vec = new Vector3(0,-1.35f,0.054f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==38){
					vec = new Vector3(0,-1.34f,0.032f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==39){
					vec = new Vector3(0,-1.35f,0.054f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				if(hairNo==40){
					vec = new Vector3(0,-1.35f,0.054f);
					qu = Quaternion.Euler(0 , 0 , 0);
				}
				
				hair = (GameObject)Instantiate(Resources.Load(hairname) as GameObject, Vector3.zero, Quaternion.identity, Head.transform);
				// If no instance was made, the method ends here without the eye update at the end.
				if(hair==null) return;
				hair.transform.localPosition = vec;
				hair.transform.localRotation = qu;
				hair.name = hair.name.Replace("(Clone)", string.Empty);
				
				// Only sex 0 with model 2 or above gets this second placement table. It replaces
				// the rotation and position set above, and a few styles also get a scale. Trace:
				// style 36 ends at rotation (-90, 0, 90) and position (1.34, 0.027, 0) instead of
				// (0, -1.35, 0.054).
				if(chcc[no].sex == 0){
					if(chcc[no].model>=2){
						if(hairNo>=2 && hairNo<=6){
							hair.transform.localRotation = Quaternion.Euler(0 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.183f,-0.241f,0);
						}else if(hairNo == 38){
							hair.transform.localScale = new Vector3(0.92f, 0.93f, 0.95f);
							hair.transform.localRotation = Quaternion.Euler(-90 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.3f,0.023f,0);
						}else if(hairNo == 18){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.436f,0.016f,0);
						}
						else if(hairNo >= 7 && hairNo<= 13){
							hair.transform.localScale = new Vector3(1f, 1f, 0.8f);
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.436f,0.019f,0);
						}else if(hairNo==14 || hairNo == 29 || hairNo == 31 || hairNo==32 || hairNo==33){
							hair.transform.localRotation = Quaternion.Euler(0 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.183f,-0.241f,0);
						}else if(hairNo == 16){
							hair.transform.localRotation = Quaternion.Euler(0 , -90 , 180);
							hair.transform.localPosition = new Vector3(0.502f,0.024f,0);
						}else if(hairNo == 19){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(0.402f,0.014f,0);
						}else if(hairNo == 20){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(0.451f,0.014f,0);
						}else if(hairNo == 21){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.418f,0.03f,0);
						}else if(hairNo == 30){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.43f,0.026f,0);
						}
						else if(hairNo == 23){
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.487f,0.030f,0);
						}
						else if(hairNo == 34){
							hair.transform.localRotation = Quaternion.Euler(-90 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.048f,0.044f,0);
						}
						else if(hairNo== 35){
							hair.transform.localRotation = Quaternion.Euler(-90 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.35f,0.03f,0);
							hair.transform.localScale = new Vector3(0.9f,1,0.9f);
						}
						else if(hairNo == 36 || hairNo==37){
							hair.transform.localRotation = Quaternion.Euler(-90 , 0 , 90);
							hair.transform.localPosition = new Vector3(1.34f,0.027f,0);
						}else if(hairNo == 24 || hairNo==25){
							hair.transform.localScale = new Vector3(1, 1.1f, 1);
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.49f,0.035f,0);
						}else{
							// Styles reaching this fallback are 1, 15, 17, 22, 26, 27, 28, 39 and
							// 40.
							hair.transform.localRotation = Quaternion.Euler(-90 , 180 , -90);
							hair.transform.localPosition = new Vector3(1.34f,0.018f,0);
						}
					}
				}
				
				// Each style now records its renderers, and most pick a palette. Multi-part
				// prefabs keep their root in myHairObj and the child named "Hair" in myHair2.
				// Where the local hair is reassigned to that child, every later step, including
				// mirroring, acts on the child instead of the root.
				if(hairNo == 32 || hairNo==33){
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					chcc[no].myHairObj = hair;
					GameObject hair2 = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair2.GetComponent<SkinnedMeshRenderer>();
					Material[] m = chcc[no].myHair.materials;
					m[0] = hairMaterials[hairColor];
					chcc[no].myHair.sharedMaterials = m;
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hairMaterials[hairColor];
					mr.sharedMaterials = m2;
				}
				else if(hairNo == 29){
					// Like 32 and 33, style 29 recolors both the root MeshRenderer and the "Hair"
					// child with hairMaterials. It also moves hair onto the child, so reverse
					// later flips the child's X.
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					chcc[no].myHairObj = hair;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					Material[] m = chcc[no].myHair.materials;
					m[0] = hairMaterials[hairColor];
					chcc[no].myHair.sharedMaterials = m;
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hairMaterials[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 31){
					// Style 31 has a second skinned part, "Hair2", stored in myHair3, and all
					// three renderers get the same hairMaterials entry. No other branch assigns
					// myHair3.
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					chcc[no].myHairObj = hair;
					GameObject hair2 = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair2.GetComponent<SkinnedMeshRenderer>();
					hair2 = FindDeep2(hair , "Hair2");
					chcc[no].myHair3 = hair2.GetComponent<SkinnedMeshRenderer>();
					Material[] m = chcc[no].myHair.materials;
					m[0] = hairMaterials[hairColor];
					chcc[no].myHair.sharedMaterials = m;
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hairMaterials[hairColor];
					mr.sharedMaterials = m2;
					mr = chcc[no].myHair3;
					m2 = mr.materials;
					m2[0] = hairMaterials[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 36 || hairNo==37){
					// These skinned styles clear myHair and recolor only the child, each from its
					// own palette: 36 and 37 use hair10, 35 hair09, 38 hair11, 34 hair08, 28
					// hair06, 27 hair05, 26 hair03 and 20 hair02. Style 30 records the child
					// without recoloring it.
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair10[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 35){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair09[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 38){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair11[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 34){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair08[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 28){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair06[hairColor];
					mr.sharedMaterials = m2;
					
				}else if(hairNo == 30){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
				}
				else if(hairNo == 27){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair05[hairColor];
					mr.sharedMaterials = m2;
				}
				else if(hairNo == 26){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair03[hairColor];
					mr.sharedMaterials = m2;
				}else if(hairNo == 18){
					// Style 18 keeps the root MeshRenderer in myHair but recolors only the child.
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					chcc[no].myHairObj = hair;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hairMaterials[hairColor];
					mr.sharedMaterials = m2;
				}else if(hairNo == 20){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair02[hairColor];
					mr.sharedMaterials = m2;
				}else if(hairNo==17){
					chcc[no].myHairObj = hair;
					chcc[no].myHair2 = null;
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					MeshRenderer mr = chcc[no].myHair;
					Material[] m2 = mr.materials;
					m2[0] = hair07[hairColor];
					mr.sharedMaterials = m2;
				}else if(hairNo==21){
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
					SkinnedMeshRenderer mr = chcc[no].myHair2;
					Material[] m2 = mr.materials;
					m2[0] = hair07[hairColor];
					mr.sharedMaterials = m2;
				}else if(hairNo == 19 || hairNo>=22){
					// Styles 19, 22 to 25, 39 and 40 reach this branch, because 26 to 38 are
					// handled above. The prefab's own materials stay.
					chcc[no].myHairObj = hair;
					chcc[no].myHair = null;
					hair = FindDeep2(hair , "Hair");
					chcc[no].myHair2 = hair.GetComponent<SkinnedMeshRenderer>();
				}else{
					// Styles 1 to 16 land here. The root MeshRenderer goes in myHair, and
					// myHairObj is cleared so the next teardown destroys myHair alone.
					chcc[no].myHair = hair.GetComponent<MeshRenderer>();
					chcc[no].myHair2 = null;
					chcc[no].myHairObj = null;
				}
				
				// For styles 15 and 16, hair still points at the root, so these recolor the
				// renderer just stored in myHair.
				if(hairNo == 15){
					MeshRenderer mr = hair.GetComponent<MeshRenderer>();
					Material[] m = mr.materials;
					m[0] = hair02[hairColor];
					mr.sharedMaterials = m;
				}
				if(hairNo == 16){
					MeshRenderer mr = hair.GetComponent<MeshRenderer>();
					Material[] m = mr.materials;
					m[0] = hair01[hairColor];
					mr.sharedMaterials = m;
				}
				
				// Styles 1 to 6 and 14 take one palette material in slot 0. Styles 7 to 13 take
				// two: NakahairMaterials in slot 0 and hairMaterials in slot 1, using the same
				// index.
				if(hairNo>=1 && hairNo<=14 ){
					MeshRenderer mr = hair.GetComponent<MeshRenderer>();
					Material[] m = mr.materials;
					if(no == playerNo){
						if (hairNo <= 6|| hairNo==14){
							m[0] = hairMaterials[hairColor];
						} else {
							// An index too large for NakahairMaterials is lowered to its last
							// entry; with a length of 8, hairColor 12 becomes 7 for both slots.
							if(hairColor >= NakahairMaterials.Length) hairColor = NakahairMaterials.Length - 1;
							m[0] = NakahairMaterials[hairColor];
							m[1] = hairMaterials[hairColor];
						}
					}else{
						if (hairNo <= 6 || hairNo == 14) {
							m[0] = hairMaterials [hairColor];
						} else {
							if (hairColor >= NakahairMaterials.Length) hairColor = NakahairMaterials.Length - 1;
							m [0] = NakahairMaterials [hairColor];
							m [1] = hairMaterials [hairColor];
						}
					}
					mr.sharedMaterials = m;
				}
				
				// Mirroring negates one scale axis of hair: Z for styles 2 to 6, 14 and 31 to 33,
				// X for all others. Only a positive axis is negated, so an axis already negative
				// stays as it is.
				if(reverse){
					if((hairNo>=2 && hairNo<=6) || hairNo==14 || (hairNo>=31 && hairNo<=33)){
						if (hair)
						{
							// Style 32 with scale (1, 1, 1) becomes (1, 1, -1).
							if (hair.transform.localScale.z > 0)
								hair.transform.localScale = new Vector3(hair.transform.localScale.x, hair.transform.localScale.y, -hair.transform.localScale.z);
						}
					}else{
						if (hair) {
							// Style 7 at model 2 or above has scale (1, 1, 0.8) and becomes (-1,
							// 1, 0.8).
							if (hair.transform.localScale.x > 0)
								hair.transform.localScale = new Vector3 (-hair.transform.localScale.x, hair.transform.localScale.y, hair.transform.localScale.z);
						}
					}
				}
				// Reached only when a hair instance was spawned; passes the clamped cosNo and
				// eyeColor.
				costumeEyeChange2(chcc[no] , cosNo ,eyeColor ,0);
			}
		}
		
	}
}
