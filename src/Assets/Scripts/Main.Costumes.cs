using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine.UI;

namespace Yandere
{
	public partial class Main : MonoBehaviour
    {
#if DUPLICATE_COPY // repeats fields of Assets/Scripts/Main.cs; the Main.cs copies are kept
		public AudioClip se29;
		public static bool English;
		public static bool Spanish;
		public static int axis;

		public Joystick _joystickL;
		public Joypad _joypadA;
		public Joypad _joypadB;
		public Joypad _joypadX;
		public Joypad _joypadY;
		public Joypad _joypadL;
		public Joypad _joypadR;
		public Material[] costuneMaterials;
		public Material[] faceMaterials;
		public Material[] naokoMaterials;
		public Material[] maleHairFace;
		public Material[] maleCos;
		public Mesh[] maleMesh;
		public Mesh[] humanoidMeshes;
		public Mesh[] humanoidMeshes2;
		public Mesh badGirlMesh;
		public Mesh badGirlMesh2;
		public static bool Auto;
		public static List<Character> chcc;
		public static List<GameObject> mission;
		public static int classMax;
		public static int TeacherStartNo;
		public static System.Collections.Hashtable MultiLang;

		public Material iced;
		public Material petrify;
		public int cosNoMax;
		public int cosNoMax1;
		public static GameObject canvas;
		private Text text;
		public envData env1;
		public missionData mis1;
		private int missionMax;
		private string[] missionJ;
		private string[] missionE;
#endif

		public void costumeEyeChange(int no, int cosNo, int eyeColor, int LOD)
		{
			costumeEyeChange2(chcc[no], cosNo, eyeColor, LOD);
		}

		public void costumeEyeChange2(Character ob, int cosNo, int eyeColor, int LOD)
		{
			ob.bloody = 0;

			if (!caniOS() && ob.model <= 1 && cosNo == 4)
			{
				return;
			}

			if (ob.type == 45 || ob.type == 50)
			{
				return;
			}

			if (ob.type == 52 || ob.type == 53)
			{
				return;
			}

			if (ob.no == 2 && ob.sex == 0 && ob.model == 3)
			{
				return;
			}

			if (ob.type == 47 || (ob.no == 2 && ob.sex == 0 && ob.model == 2))
			{
				if (ob.NaokoSkin == null)
				{
					GameObject obj = FindDeep2(ob.gameObject, "Naoko_Maid");
					if (obj == null)
					{
						return;
					}

					ob.NaokoSkin = obj.GetComponent<SkinnedMeshRenderer>();
				}

				if (ob.NaokoSkin != null)
				{
					if (cosNo >= naokoMaterials.Length)
					{
						cosNo = naokoMaterials.Length - 1;
					}

					ob.NaokoSkin.sharedMaterial = naokoMaterials[cosNo];
				}

				return;
			}

			if (ob.sex == 0)
			{
				if (cosNo < 14 || cosNo > 25)
				{
					ob.isLongSkirt = false;
				}
			}

			int num = ob.hairColor;
			if (ob == null)
			{
				return;
			}

			if (ob.skinRender == null)
			{
				return;
			}

			if (ob.type == 48 || ob.type == 55)
			{
				var array2 = ob.skinRender.materials;
				array2[0] = maleCos[12];
				array2[1] = maleHairFace[num];

				if (ob.isIced)
				{
					array2[0] = iced;
					array2[1] = iced;
				}
				else if (ob.isRocked)
				{
					array2[0] = petrify;
					array2[1] = petrify;
				}

				ob.skinRender.sharedMaterials = array2;
				return;
			}

			if (cosNo < 0)
			{
				cosNo = ob.cosNo = 0;
			}

			if (ob.sex == 1)
			{
				if (eyeColor > 7)
				{
					eyeColor = 7;
				}

				if (eyeColor < 0)
				{
					eyeColor = 0;
				}

				if (cosNo > 11)
				{
					ob.cosNo = 11;
					cosNo = 11;
				}

				if (num < 0)
				{
					num = 0;
				}

				if (num > 4)
				{
					num = 4;
				}
			}
			else
			{
				if (ob.model == 1 && cosNo > cosNoMax1)
				{
					cosNo = ob.cosNo = cosNoMax1;
				}

				if (ob.model == 0 && cosNo > cosNoMax)
				{
					cosNo = ob.cosNo = cosNoMax;
				}

				if (eyeColor > 12)
				{
					eyeColor = 12;
				}

				if (eyeColor < 0)
				{
					eyeColor = 0;
				}
			}

			if (ob.sex == 1)
			{
				var array2 = ob.skinRender.materials;
				if (cosNo == 0 || cosNo == 5)
				{
					array2[0] = maleHairFace[num];
					array2[1] = maleCos[cosNo];
				}
				else if (cosNo >= 7 && cosNo <= 11)
				{
					array2[0] = maleHairFace[num];
					array2[1] = maleCos[cosNo];
				}
				else
				{
					array2[0] = maleCos[cosNo];
					array2[1] = maleHairFace[num];
				}

				if (ob.isIced)
				{
					array2[0] = iced;
					array2[1] = iced;
				}
				else if (ob.isRocked)
				{
					array2[0] = petrify;
					array2[1] = petrify;
				}

				ob.skinRender.sharedMaterials = array2;

				if (cosNo >= 7 && cosNo <= 11)
				{
					ob.skinRender.sharedMesh = maleMesh[7];
				}
				else
				{
					ob.skinRender.sharedMesh = maleMesh[cosNo];
				}

				return;
			}

			if (ob.model == 1 && cosNo == 8)
			{
				return;
			}

			if (cosNo >= 2 && cosNo <= 7)
			{
				LOD = 0;
			}

			if (cosNo >= 11 && cosNo <= 12)
			{
				LOD = 0;
			}

			if (ob.model == 1)
			{
				if (cosNo == 25 || ob.isLongSkirt)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[10];
				}
				else if (cosNo == 11)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[8];
				}
				else if (cosNo == 12 || cosNo == 7)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[7];
				}
				else if (cosNo >= 42 && cosNo <= 45)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[7];
				}
				else if (cosNo == 30 || cosNo == 33 || cosNo == 34 || cosNo == 35 || cosNo == 46 || cosNo == 47)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[11];
				}
				else if (cosNo == 39 || cosNo == 50)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[1];
				}
				else if (cosNo >= 36 && cosNo <= 41)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[0];
				}
				else if (cosNo >= 48 && cosNo <= 49)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[0];
				}
				else if (cosNo == 31)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[12];
				}
				else if (cosNo == 32)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[13];
				}
				else if ((cosNo >= 8 && cosNo <= 10) || cosNo >= 13)
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[1];
				}
				else
				{
					ob.skinRender.sharedMesh = humanoidMeshes2[cosNo];
				}
			}
			else if (cosNo == 25 || ob.isLongSkirt)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[10];
			}
			else if (cosNo == 11)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[8];
			}
			else if (cosNo == 12 || cosNo == 7)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[7];
			}
			else if (cosNo == 42)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[1];
			}
			else if (cosNo >= 39 && cosNo <= 44)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[0];
			}
			else if (cosNo == 47 || cosNo == 48)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[0];
			}
			else if (cosNo == 30 || cosNo == 36 || cosNo == 37 || cosNo == 38 || cosNo == 45 || cosNo == 46)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[11];
			}
			else if (cosNo == 31)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[12];
			}
			else if (cosNo >= 32 && cosNo <= 35)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[13];
			}
			else if ((cosNo >= 8 && cosNo <= 10) || cosNo >= 13)
			{
				ob.skinRender.sharedMesh = humanoidMeshes[1];
			}
			else
			{
				ob.skinRender.sharedMesh = humanoidMeshes[cosNo];
			}

			var array = ob.skinRender.materials;
			if (ob.model == 1)
			{
				if (cosNo == 46)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[50];
				}
				else if (cosNo == 47)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[51];
				}
				else if (cosNo == 11)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[1];
				}
				else if (cosNo == 50)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[8];
				}
				else if (cosNo == 2 || cosNo == 8)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[27];
				}
				else if (cosNo == 6 || cosNo == 12)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[28];
				}
				else if (cosNo == 7)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[29];
				}
				else if (cosNo == 4 || cosNo == 5 || cosNo == 0)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[cosNo];
				}
				else if (cosNo == 30)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[30];
				}
				else if (cosNo == 31)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[31];
				}
				else if (cosNo == 32)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[33];
				}
				else if (cosNo == 39)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[cosNo + 4];
				}
				else if (cosNo >= 36 && cosNo <= 41)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[cosNo + 4];
				}
				else if (cosNo >= 48 && cosNo <= 49)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[cosNo + 4];
				}
				else if (cosNo >= 42 && cosNo <= 45)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[cosNo + 4];
				}
				else if (cosNo >= 33 && cosNo <= 35)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[cosNo + 4];
				}
				else
				{
					array[1] = costuneMaterials[cosNo];
					array[0] = faceMaterials[eyeColor];
				}

				ob.skinRender.sharedMaterials = array;

				if (ob.type == 46)
				{
					ob.skinRender.sharedMesh = badGirlMesh2;
				}
			}
			else
			{
				if (cosNo == 45)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[50];
				}
				else if (cosNo == 46)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[51];
				}
				else if (cosNo == 7 || cosNo == 12)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[cosNo];
				}
				else if (cosNo == 30)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[30];
				}
				else if (cosNo == 31)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[31];
				}
				else if (cosNo == 32)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[32];
				}
				else if (cosNo >= 33 && cosNo <= 35)
				{
					array[0] = faceMaterials[eyeColor];
					array[1] = costuneMaterials[cosNo + 1];
				}
				else if (cosNo >= 36 && cosNo <= 38)
				{
					array[1] = faceMaterials[eyeColor];
					array[0] = costuneMaterials[cosNo + 1];
				}
				else if (cosNo == 42)
				{
					array[0] = costuneMaterials[cosNo + 1];
					array[1] = faceMaterials[eyeColor];
				}
				else if (cosNo >= 39 && cosNo <= 44)
				{
					array[0] = costuneMaterials[cosNo + 1];
					array[1] = faceMaterials[eyeColor];
				}
				else if (cosNo >= 47 && cosNo <= 48)
				{
					array[0] = costuneMaterials[cosNo + 5];
					array[1] = faceMaterials[eyeColor];
				}
				else
				{
					array[0] = costuneMaterials[cosNo];
					array[1] = faceMaterials[eyeColor];
				}

				ob.skinRender.sharedMaterials = array;

				if (ob.type == 4)
				{
					ob.skinRender.quality = SkinQuality.Bone2;
				}

				if (ob.type == 46)
				{
					ob.skinRender.sharedMesh = badGirlMesh;
				}
			}

			if (ob.isIced)
			{
				array[0] = iced;
				array[1] = iced;
				ob.skinRender.sharedMaterials = array;
			}
			else if (ob.isRocked)
			{
				array[0] = petrify;
				array[1] = petrify;
				ob.skinRender.sharedMaterials = array;
			}
		}

		public Vector3 getStartPos(GameObject ob, float dis)
		{
			Vector3 vector = ob.transform.position;
			for (int i = 0; i < 20; i++)
			{
				Vector3 vector2 = vector;
				vector2 += Vector3.forward * UnityEngine.Random.Range(-dis, dis);
				vector2 += Vector3.right * UnityEngine.Random.Range(-dis, dis);
				if (!Physics.Linecast(vector, vector2))
				{
					return vector2 - vector;
				}
			}

			return Vector3.zero;
		}

		public void kujiWindow(bool sw)
		{
			SetActive(canvas, "Kuji", sw);
			if (sw)
			{
				webGetKujiNumber();
			}
		}

		public static void SetActive(GameObject parent, string name, bool b)
		{
			foreach (Transform transform in parent.transform)
			{
				if (transform.name == name)
				{
					transform.gameObject.SetActive(b);
					return;
				}
			}

			Debug.LogWarning("setActive:Notfound name=" + name);
		}

		public void pointText(string text, Color col, Vector3 pos)
		{
			Vector3 b = new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));

			GameObject gameObject = Instantiate((GameObject)Resources.Load("point"), pos + b, Quaternion.identity);
			gameObject.GetComponent<point>().text = text;
			gameObject.GetComponent<point>().col = col;
		}

		public void AllDestroy(GameObject o)
		{
			foreach (Transform transform in o.transform)
			{
				Destroy(transform.gameObject);
			}

			Destroy(o);
		}

		public void AllDestroy2(GameObject o)
		{
			foreach (Transform transform in o.transform)
			{
				if (transform.gameObject.name == "gravel")
				{
					continue;
				}

				Destroy(transform.gameObject);
			}
		}

		public static GameObject FindDeep(GameObject self, string name)
		{
			Transform[] componentsInChildren = self.GetComponentsInChildren<Transform>();
			foreach (Transform transform in componentsInChildren)
			{
				if (transform.name.IndexOf(name) >= 0)
				{
					return transform.gameObject;
				}
			}
			Transform blank = self.transform.Find(name);
			if (blank != null) return blank.gameObject;

			Debug.LogWarning("finddeep:Notfound name=" + name);
			return null;
		}

		public static GameObject FindDeep2(GameObject self, string name)
		{
			Transform[] componentsInChildren = self.GetComponentsInChildren<Transform>();
			foreach (Transform transform in componentsInChildren)
			{
				if (transform.name == name)
				{
					return transform.gameObject;
				}
			}
			Transform blank = self.transform.Find(name);
			if (blank != null) return blank.gameObject;

			Debug.LogWarning("finddeep:Notfound name=" + name);
			return null;
		}

		public void CopyTransformRecursively(Transform src, Transform dst)
		{
			dst.localPosition = src.localPosition;
			dst.localRotation = src.localRotation;
			foreach (Transform transform in src)

			{
				Transform transform2 = transform;
				Transform transform3 = dst.Find(transform2.name);
				if (transform3)
				{
					CopyTransformRecursively(transform2, transform3);
				}
			}
		}

		private IEnumerator MakeFence()
		{
			yield return null;
			GameObject origin = (GameObject)Resources.Load("StoneFence_Wall_LOD2");
			GameObject pat = GameObject.Find("/SCHOOL_ALL/Fence2");
			for (int i = 0; i <= 50; i++)
			{
				GameObject fence = Instantiate(origin, Vector3.zero, Quaternion.identity, pat.transform);
				fence.name = fence.name.Replace("(Clone)", string.Empty);
				yield return null;
				fence.transform.localPosition = new Vector3(50f, 0f, -152f + i * 3);
				fence.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				yield return null;
			}

			for (int j = 0; j <= 30; j++)
			{
				GameObject fence2 = Instantiate(origin, Vector3.zero, Quaternion.identity, pat.transform);
				fence2.name = fence2.name.Replace("(Clone)", string.Empty);
				yield return null;
				fence2.transform.localPosition = new Vector3(-42 + j * 3, 0f, -153.26f);
				fence2.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
				yield return null;
			}

			for (int k = 0; k <= 30; k++)
			{
				GameObject fence3 = Instantiate(origin, Vector3.zero, Quaternion.identity, pat.transform);
				fence3.name = fence3.name.Replace("(Clone)", string.Empty);
				yield return null;
				fence3.transform.localPosition = new Vector3(-42 + k * 3, 0f, 33f);
				fence3.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
				yield return null;
			}

			for (int l = 0; l <= 31; l++)
			{
				GameObject fence4 = Instantiate(origin, Vector3.zero, Quaternion.identity, pat.transform);
				fence4.name = fence4.name.Replace("(Clone)", string.Empty);
				yield return null;
				fence4.transform.localPosition = new Vector3(-44f, 0f, -152f + l * 3);
				fence4.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				yield return null;
			}

			for (int m = -1; m <= 27; m++)
			{
				GameObject fence5 = Instantiate(origin, Vector3.zero, Quaternion.identity, pat.transform);
				fence5.name = fence5.name.Replace("(Clone)", string.Empty);
				yield return null;
				fence5.transform.localPosition = new Vector3(-44f, 0f, -50f + m * 3);
				fence5.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				yield return null;
			}
		}

		public IEnumerator Share()
		{
			string fileName = "image.png";
			string imagePath = Path.Combine(Application.persistentDataPath, fileName);
			Application.CaptureScreenshot(fileName);
			yield return new WaitForEndOfFrame();
			yield return new WaitForSeconds(1f);
			SocialConnector.SocialConnector.Share("#SchoolGirlsSimulator", string.Empty, imagePath);
		}

		public IEnumerator Capture()
		{
			string fileName = "image.png";
			string imagePath = Application.persistentDataPath + fileName;
			Application.CaptureScreenshot(fileName);
			yield return new WaitForEndOfFrame();
		}

		public IEnumerator GlassBreak(Vector3 pos, int max)
		{
			for (int i = 0; i < max; i++)
			{
				GameObject glass = Instantiate(Resources.Load("GlassBreak") as GameObject);
				glass.name = glass.name.Replace("(Clone)", string.Empty);
				glass.transform.localScale = new Vector3(0.3f, 0.3f, 0.03f) * UnityEngine.Random.Range(0.5f, 1.3f);
				Vector3 velocity = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
				glass.transform.position = pos + velocity * max / 10;
				glass.transform.Rotate(UnityEngine.Random.Range(-20f, 20f), 0f, 0f);
				velocity = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0.5f, 1.5f), UnityEngine.Random.Range(-1f, 1f));
				glass.GetComponent<Rigidbody>().AddForce(velocity * 0.3f, ForceMode.Impulse);
				yield return null;
			}
		}

		public float joystickLx()
		{
			if (_joystickL)
			{
				if (_joystickL.Position.x != 0f)
				{
					return _joystickL.Position.x;
				}
			}

			return Input.GetAxis("Horizontal");
		}

		public float joystickLy()
		{
			if (_joystickL)
			{
				if (_joystickL.Position.y != 0f)
				{
					return _joystickL.Position.y;
				}
			}

			return Input.GetAxis("Vertical");
		}

		public float joystickRx()
		{
			if (env1.axis == 1)
			{
				return Input.GetAxis("Horizontal3");
			}

			return Input.GetAxis("Horizontal2");
		}

		public float joystickRy()
		{
			if (env1.axis == 0)
			{
				return Input.GetAxis("Vertical2");
			}

			return Input.GetAxis("Vertical4");
		}

		public float joystickAxis3()
		{
			return Input.GetAxis("Horizontal3");
		}

		public bool buttonA()
		{
			if (env1.axis == 1)
			{
				return _joypadA.onClicked || Input.GetKeyUp("joystick button 1");
			}

			return _joypadA.onClicked || Input.GetKeyUp("joystick button 0");
		}

		public bool buttonB()
		{
			if (env1.axis == 1)
			{
				return _joypadB.onClicked || Input.GetKeyUp("joystick button 2");
			}

			return _joypadB.onClicked || Input.GetKeyUp("joystick button 1");
		}

		public bool buttonX()
		{
			if (env1.axis == 1)
			{
				return _joypadX.onClicked || Input.GetKeyUp("joystick button 0");
			}

			return _joypadX.onClicked || Input.GetKeyUp("joystick button 2");
		}

		public bool buttonY()
		{
			if (env1.axis == 1)
			{
				return _joypadY.onClicked || Input.GetKeyUp("joystick button 3");
			}

			return _joypadY.onClicked || Input.GetKeyUp("joystick button 3");
		}

		public bool buttonL()
		{
			return _joypadL.onClicked || Input.GetKeyUp("joystick button 4");
		}

		public bool buttonR()
		{
			return _joypadR.onClicked || Input.GetKeyUp("joystick button 5");
		}

		public bool buttonAdown()
		{
			if (env1.axis == 1)
			{
				return _joypadA.onDown || Input.GetKey("joystick button 1");
			}

			return _joypadA.onDown || Input.GetKey("joystick button 0");
		}

		public bool buttonLdown()
		{
			return _joypadL.onDown || Input.GetKey("joystick button 4");
		}

		public bool buttonRdown()
		{
			return _joypadR.onDown || Input.GetKey("joystick button 5");
		}

		public bool buttonXdown()
		{
			if (env1.axis == 1)
			{
				return _joypadX.onDown || Input.GetKey("joystick button 0");
			}

			return _joypadX.onDown || Input.GetKey("joystick button 2");
		}

		private void setMissionLang()
		{
			if (English)
			{
				GameObject.Find("/Canvas/Mission/Text").GetComponent<Text>().text = "从教师办公室的校长那里获得奖励";
			}
			else
			{
				GameObject.Find("/Canvas/Mission/Text").GetComponent<Text>().text = "達成報酬は職員室で校長より受け取れます";
			}

			for (int i = 0; i < missionJ.Length / 3; i++)
			{
				if (i >= missionMax)
				{
					break;
				}

				if (missionE[i * 3] == string.Empty)
				{
					mission[i].transform.Find("Text").GetComponent<Text>().text = "[not equip]";
				}
				else
				{
					int num = int.Parse(missionJ[i * 3 + 1]);
					int num2 = int.Parse(missionJ[i * 3 + 2]);
					string text = "#" + (i + 1) + ". ";
					if (English)
					{
						text += missionE[i * 3];
						if (mis1.locked[i] == 0)
						{
							text += " [未装备]";
						}
						else if (mis1.locked[i] == 1)
						{
							text += " [可能得到奖励]";
						}
						else
						{
							text += " [完成]";
						}

						text = text + " 奖励:$" + num / 100 + " " + num2 + "GP";
						mission[i].transform.Find("Text").GetComponent<Text>().text = text;
						continue;
					}

					text += missionJ[i * 3];
					if (mis1.locked[i] == 0)
					{
						text += " [未達成]";
					}
					else if (mis1.locked[i] == 1)
					{
						text += " [達成:報酬受取可]";
					}
					else
					{
						text += " [報酬受取済]";
					}

					text = text + " 報酬:" + num + "円 " + num2 + "GP";
					mission[i].transform.Find("Text").GetComponent<Text>().text = text;
				}
			}
		}

		public void SetMissionComplete(int no2)
		{
			if (Auto)
			{
				return;
			}

			if (no2 >= missionMax)
			{
				return;
			}

			if (mis1.locked[no2] == 0)
			{
				playSound(se29);
				mis1.locked[no2] = 1;
				string text = "#" + (no2 + 1) + ". ";
				int num = int.Parse(missionJ[no2 * 3 + 1]);
				int num2 = int.Parse(missionJ[no2 * 3 + 2]);
				if (English)
				{
					text += missionE[no2 * 3];
					text += " [可能得到奖励]";
					text = text + " 奖励:$" + num / 100 + " " + num2 + "GP";
					mission[no2].transform.Find("Text").GetComponent<Text>().text = text;
					chcc[2].showMessage("你成功了 #" + (no2 + 1) + " 任务\"" + missionE[no2 * 3] + "\"\n你可以从校长那里得到奖励");
					chcc[2].pointText("#" + (no2 + 1) + " 任务完成", Color.yellow);
				}
				else
				{
					text += missionJ[no2 * 3];
					text += " [達成:報酬受取可]";
					text = text + " 報酬:" + num + "円 " + num2 + "GP";
					mission[no2].transform.Find("Text").GetComponent<Text>().text = text;
					chcc[2].showMessage("#" + (no2 + 1) + "ミッション『" + missionJ[no2 * 3] + "』達成\n校長より報酬受け取り可能");
					chcc[2].pointText("#" + (no2 + 1) + " ミッション達成", Color.yellow);
				}

				missionSave();
				envSave();
			}
		}

		public void GetMissionReward()
		{
			for (int i = 0; i < mis1.locked.Length; i++)
			{
				if (i >= missionMax)
				{
					break;
				}

				if (mis1.locked[i] == 1)
				{
					playSound(se29);
					mis1.locked[i] = 2;
					int num = int.Parse(missionJ[i * 3 + 1]);
					int num2 = int.Parse(missionJ[i * 3 + 2]);
					string text = "#" + (i + 1) + ". ";
					if (English)
					{
						text += missionE[i * 3];
						text += " [完成]";
						text = text + " 奖励:$" + num / 100 + " " + num2 + "GP";
						mission[i].transform.Find("Text").GetComponent<Text>().text = text;
					}
					else
					{
						text += missionJ[i * 3];
						text += " [完了]";
						text = text + " 報酬:" + num + "円 " + num2 + "GP";
						mission[i].transform.Find("Text").GetComponent<Text>().text = text;
					}

					chcc[TeacherStartNo + classMax + 1].anim.SetTrigger("Greet2");
					chcc[TeacherStartNo + classMax + 1].LookAtNow(2);
					chcc[2].anim.SetTrigger("Joy");
					chcc[2].LookAtNow(TeacherStartNo + classMax + 1);
					if (English)
					{
						chcc[TeacherStartNo + classMax + 1].showTalkText("祝贺");
						chcc[2].showMessage("你获得了 #" + (i + 1) + "任务\"" + missionE[i * 3] + "\" \n 成就奖励 $" + num / 100 + " 和 " + num2 + "GP");
						chcc[2].pointText("+$" + num / 100, Color.yellow);
					}
					else
					{
						chcc[TeacherStartNo + classMax + 1].showTalkText("おめでとう");
						chcc[2].showMessage("#" + (i + 1) + "ミッション『" + missionJ[i * 3] + "』\nの達成報酬" + num + "円と" + num2 + "GPを受け取りました");
						chcc[2].pointText("+" + num + "円", Color.yellow);
					}

					chcc[2].pointText("+" + num2, Color.green);
					chcc[2].money += num;
					mis1.GP += num2;
					missionSave();
					break;
				}
			}
		}

		public string TL(string text)
		{
			if (Spanish)
			{
				if (MultiLang.ContainsKey(text))
				{
					text = MultiLang[text].ToString();
				}
			}

			return text;
		}
	}
}
