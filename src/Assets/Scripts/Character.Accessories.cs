using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;



namespace Yandere
{
	public partial class Character : MonoBehaviour {

#if DUPLICATE_COPY // repeats fields of Assets/Scripts/Character.cs; the Character.cs copies are kept
		public int type;
		public int no;
		public int sex;
		public int model;
		public float magicLevel;
		public int hairNo;
		public float height;

		public GameObject playerHead;
		public GameObject playerNeck;
#endif

		public void AcceEquip(GameObject ob)
		{
			Debug.Log("no=" + no);
			
			if (ob.GetComponent<Rigidbody>()!=null)
			{
				ob.GetComponent<Rigidbody>().isKinematic=true;
			}

			if (type==45 || type==47 || model>=2)
			{
				if (ob.name=="SunHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.057f,-0.016f,0.003f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(5.546f,-92.478f,0.116f));
					ob.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				}
				else
				if (ob.name=="hairpin")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.1374f,0.0423f,0.0842f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(3.96f,32.754f,-3.533f));
				}
				else
				if (ob.name=="crown")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.185f,0.01f,-0.033f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-9.44f,-108.6f,4.78f));
					ob.transform.localScale = new Vector3(7.0f,7.0f,5.0f);
				}
				else
				if (ob.name=="Hat" || ob.name=="Hat2")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.187f,0.013f,0.026f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0.005f,15.685f,90.34f));
				}
				else
				if (ob.name=="Hat3")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.161f,-0.003f,0.001f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-98.3f,-250.7f,341.2f));
				}
				else
				if (ob.name=="Tsuyu_hat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.02f,0,0);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,90));
				}
				else
				if (ob.name=="witchCap")
				{
					magicLevel = 1.5f;
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.132f,-0.051f,-0.015f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(35.32f,-1.957f,97.16f));
					ob.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
				}
				else
				if (ob.name=="FoxEar")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(1.33f,0.013f,0.002f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,90));
				}
				else
				if (ob.name=="HairBand2")
				{				
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.175f,0.0491f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,90));
				}
				else
				if (ob.name=="nurseHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.0949f,0.0598f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,90));
				}
				else
				if (ob.name=="healthMask" || ob.name=="healthMask2" || ob.name=="healthMask3") 
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(1.396f,-0.1774f,-0.0016f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-82.8f,90.0f,0));
				}
				else
				if (ob.name=="Headphone")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.21f,-0.0021f,0.0011f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,90,0));
				}
				else
				if (ob.name=="Neko01" || ob.name=="Neko02" || ob.name=="Neko03")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.369f,0.243f,-0.07f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(22.01f,-82.2f,180));
				}
				else
				if (ob.name=="scarf")
				{
					ob.transform.SetParent(playerNeck.transform);
					ob.transform.localScale = new Vector3(0.9f,1.0f,1.1f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-80.56f,90.0f,0));
					ob.transform.localPosition = new Vector3(0.4457f,-0.0641f,0.0081f);
				}
				else
				if (ob.name=="Soldier_helmet")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(1.34f,0.03f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,90,0));
				}
				else
				if (ob.name=="bigRibbon")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.789f,-0.329f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-154,90.0f,0));
					ob.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				}
				else
				if (ob.name.IndexOf("ribbon")>=0)
				{
					ob.transform.SetParent(playerHead.transform);
					if (model==2)
					{
						ob.transform.localPosition = new Vector3(0.307f,-0.314f,0.0f);
					}
					else
					{
						ob.transform.localPosition = new Vector3(0.298f,-0.325f,0.0f);
					}
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-142,90.0f,0));
					ob.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
				}
				else
				if (ob.name=="Hairband")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,90,0));
				}
				else
				if (ob.name=="PoliceCap")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(2.083f,-0.526f,-0.0011f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(283,90,0));
					ob.transform.localScale = new Vector3(1.11f,1.1f,1.1f);
				}
				
				if (ob.name=="ArmyHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.09f,-0.0032f,-0.0003f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(2,-90,-180));
					ob.transform.localScale = new Vector3(1.45f,1.55f,1.25f);
				}
				if (ob.name=="CapHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.1023f,-0.0027f,-0.0052f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-177.57f,93.63f,-34.32f));
					ob.transform.localScale = new Vector3(1.4f,1.3f,0.9f);
				}
				if (ob.name=="XmasHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.131f,0.01f, 0.004f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-2.43f,-86.37f,145.68f));
					ob.transform.localScale = new Vector3(1.0f,1.0f,1.5f);
				}
				if (ob.name=="CowboyHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.12f,0.001f,0.0052f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-3.87f,-90,5.7f));
				}
				if (ob.name=="EarFlapsHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.12f,-0.0014f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-8.987f,-92,0));
					ob.transform.localScale = new Vector3(0.92f,1.13f,1.25f);
				}
				if (ob.name=="WinterHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.1153f,0.0018f,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(5.779f,-95.1f,-2.117f));
					ob.transform.localScale = new Vector3(1.07f,1.25f,0.95f);
				}
			}
			else
			{
				if (ob.name=="SunHat")
				{
					if (sex==1)
					{
						ob.transform.SetParent(playerHead.transform);
						ob.transform.localPosition = new Vector3(0.01f,0.011f,0.046f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-98.7f,34.799f,-32.299f));
						ob.transform.localScale = new Vector3(1,1,1);
					}
					else
					{
						float hei = (height-1.0f)*0.8f;
						ob.transform.SetParent(playerHead.transform);
						ob.transform.localPosition = new Vector3(0.007f,0.0005f+hei,0.0366f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-98.7f,34.799f,-32.299f));
						ob.transform.localScale = new Vector3(0.95f,0.9f,0.9f);
					}
				}
				else
				if (ob.name=="hairpin")
				{
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.0852f,0.1299f+hei,0.0755f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0.0f,0,0));
				}
				else
				if (ob.name=="crown")
				{
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.001f,0.19f+hei,0.043f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-82.87f,-13.79f,12.857f));
					ob.transform.localScale = new Vector3(7.0f,7.0f,5.0f);
				}
				else
				if (ob.name=="witchCap")
				{
					magicLevel = 1.5f;
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0180f,0.118f+hei,-0.015f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-1.624f,-126.85f,5.134f));
					ob.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
				}
				else
				if (ob.name=="FoxEar")
				{
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					if (sex==1)
					{
						ob.transform.localPosition = new Vector3(0.0f,-1.346f+hei,0.004f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
					}
					else
					{
						ob.transform.localPosition = new Vector3(0.0f,-1.346f+hei,0.004f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
					}
				}
				else
				if (ob.name=="bigRibbon")
				{
					ob.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					if (sex==1)
					{
						ob.transform.localPosition = new Vector3(0.0f,-0.641f+hei,-0.341f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-62.0f,0,0));
					}
					else
					{
						ob.transform.localPosition = new Vector3(0.0f,-0.670f+hei,-0.195f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-69.0f,0,0.0f));
					}
				}
				else
				if (ob.name.IndexOf("ribbon")>=0)
				{
					ob.transform.localScale = new Vector3(0.55f,0.65f,0.65f);
					float hei = (height-1.0f)*0.8f;
					ob.transform.SetParent(playerHead.transform);
					if (sex==1)
					{
						ob.transform.localPosition = new Vector3(0.0f,-0.396f+hei,-0.25f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-62.0f,0,0));
					}
					else
					{
						if (hairNo==20 || hairNo==15)
						{
							ob.transform.localPosition = new Vector3(0.0018f,-0.4665f+hei,0.0213f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-90.0f,0,0.0f));
						}
						else
						if (hairNo==34)
						{
							ob.transform.localPosition = new Vector3(0.0f,-0.42f+hei,-0.2f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-62.3f,0,0));
						}
						else
						if (hairNo>=19)
						{
							ob.transform.localPosition = new Vector3(0.0f,-0.4055f+hei,-0.238f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-62.3f,0,0));
						}
						else
						if (hairNo<=2 || hairNo==18 || hairNo==7)
						{
							ob.transform.localPosition = new Vector3(0.0f,-0.419f+hei,-0.17f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-69.0f,0,0));
						}
						else
						if (hairNo==3)
						{
							ob.transform.localPosition = new Vector3(0.0017f,-0.47f+hei,0.178f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-105.0f,0,0.0f));
						}
						else
						if (hairNo==4)
						{
							ob.transform.localPosition = new Vector3(0.0857f,-0.435f+hei,-0.115f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-72.8f,-44.3f,-22.44f));
						}
						else
						if (hairNo==5 || hairNo==6)
						{
							ob.transform.localPosition = new Vector3(-0.0241f,-0.426f+hei,-0.167f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-72.0f,18.9f,42.4f));
						}
						else
						if (hairNo==8)
						{
							ob.transform.localPosition = new Vector3(-0.0014f,-0.477f+hei,0.168f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-105.0f,0,0.0f));
						}
						else
						if (hairNo==9)
						{
							ob.transform.localPosition = new Vector3(0.0f,-0.4506f+hei,-0.19f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-69.0f,0,0.0f));
						}
						else
						if (hairNo==10)
						{
							ob.transform.localPosition = new Vector3(0.018f,-0.465f+hei,-0.09f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-80.8f,3.99f,62.75f));
						}
						else
						if (hairNo==11)
						{
							ob.transform.localPosition = new Vector3(0.0338f,-0.467f+hei,-0.147f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-73.8f,-16.4f,-27.5f));
						}
						else
						if (hairNo==12 || hairNo==13)
						{
							ob.transform.localPosition = new Vector3(0.0262f,-0.451f+hei,-0.1077f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-80.8f,3.99f,62.75f));
						}
						else
						if (hairNo==14)
						{
							ob.transform.localPosition = new Vector3(0.0354f,-0.453f+hei,-0.0965f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-80.8f,3.99f,51.0f));
						}
						else
						if (hairNo==16)
						{
							ob.transform.localPosition = new Vector3(-0.0049f,-0.435f+hei,-0.102f);
							ob.transform.localRotation = Quaternion.Euler(new Vector3(-76.9f,0,0));
						}
					}
				}
				else
				if (ob.name=="healthMask" || ob.name=="healthMask2" || ob.name=="healthMask3") 
				{
					ob.transform.SetParent(playerHead.transform);
					if (sex==1)
					{
						ob.transform.localPosition = new Vector3(0.0025f,-1.4277f,0.0332f);
					}
					else
					{
						ob.transform.localPosition = new Vector3(0.0025f,-1.4208f,0.0258f);
					}
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
				else
				if (ob.name=="HairBand2")
				{				
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.179f,0.045f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0.0f,0,0));
				}
				else
				if (ob.name=="nurseHat")
				{
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0004f,0.1011f,0.0878f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
				else
				if (ob.name=="PoliceCap")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					

						
						ob.transform.SetParent(playerHead.transform);
						ob.transform.localPosition = new Vector3(0.0f,-2.144f+hei,0.0f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
					}
					else
					{


						
						ob.transform.SetParent(playerHead.transform);
						ob.transform.localPosition = new Vector3(0.0f,-1.946f+hei,0.0f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
					}
				}
				else
				if (ob.name=="Hat" || ob.name=="Hat2")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(-0.0127f,0.1799f+hei,0.0562f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(12.16f,0.193f,12.617f));
				}
				else
				if (ob.name=="Hat3")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0040f,0.1460f+hei,0.0140f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-17f,-8.7f,2.3f));
				}
				else
				if (ob.name=="Tsuyu_hat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0,0.01f+hei,0.0204f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
				else
				if (ob.name=="scarf")
				{
					ob.transform.SetParent(playerNeck.transform);
					ob.transform.localScale = new Vector3(0.9f,1.0f,1.1f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(6.61f,0,0));
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.004f;
					}
					ob.transform.localPosition = new Vector3(0.0f,-0.476f+hei,-0.0128f);
				}
				else
				if (ob.name=="ArmyHat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.004f;
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.001f,0.0708f+hei,0.013f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-92.6f,5.824f,-5.92f));
				}
				else
				if (ob.name=="CapHat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.005f;
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0051f,0.0961f+hei,0.0152f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-92.9f,3.45f,-3.42f));
				}
				else
				if (ob.name=="XmasHat")
				{
					ob.transform.SetParent(playerHead.transform);
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.005f;
						ob.transform.localScale = new Vector3(1.0f,1.2f,1.8f);
						ob.transform.localPosition = new Vector3(0.0026f,0.1101f+hei,0.0168f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-92.9f,3.45f,-3.42f));
					}
					else
					{
						ob.transform.localPosition = new Vector3(0.0051f,0.0961f+hei,0.0152f);
						ob.transform.localRotation = Quaternion.Euler(new Vector3(-92.9f,3.45f,-3.42f));
					}
				}
				else
				if (ob.name=="CowboyHat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.017f;
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.092f+hei,0.0161f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90f,0,0));
				}
				else
				if (ob.name=="EarFlapsHat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.005f;
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.0984f+hei,0.0136f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,0));
				}
				else
				if (ob.name=="WinterHat")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.005f;
						ob.transform.localScale = ob.transform.localScale * 1.1f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.1056f+hei,0.0157f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(-104f,0,0));
				}else
				if (ob.name=="Neko01" || ob.name=="Neko02" || ob.name=="Neko03")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.005f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,-0.407f+hei,0.014f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(270f,0,0));
				}
				else
				if (ob.name=="Headphone")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.015f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,0.215f+hei,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
				else
				if (ob.name=="Hairband")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.015f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,-0.017f+hei,0.0f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
				else
				if (ob.name=="Soldier_helmet")
				{
					float hei = (height-1.0f)*0.8f;
					if (sex==1)
					{
						hei = hei + 0.006f;
						ob.transform.localScale = ob.transform.localScale * 1.05f;
					}
					ob.transform.SetParent(playerHead.transform);
					ob.transform.localPosition = new Vector3(0.0f,-1.365f+hei,0.0468f);
					ob.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				}
			}
		}
	}
}
