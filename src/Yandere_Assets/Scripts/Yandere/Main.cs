/*
 * Part of the Main MonoBehaviour that copies loaded save data into the current save objects, gates
 * a feature on iOS, and prepares the scene. Awake runs first: it detects platform and language,
 * reads stored settings, caches scene objects and prefabs, loads missions, seeds the random
 * generator, spawns three characters and resets the game state. gameInit then fills the seat
 * arrays that Awake allocates, so Awake must run before it. Both copy methods go element by
 * element, bounded by both arrays' lengths, so arrays of different sizes are never overrun.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		/// <summary>
		/// Scalars are assigned directly and arrays element by element into saveUser's existing
		/// arrays, which keep their length; entries past the shorter array are left unchanged.
		/// </summary>
		private void userCopy()
		{
			saveUser.day = loadedUser.day;

			saveUser.ZombieSpawn = loadedUser.ZombieSpawn;

			saveUser.noZombie = loadedUser.noZombie;

			//CHARACTERS

			for(int i = 0; i < loadedUser.reputation.Length; i++)
			{
				// Reputation has an extra cap: with a loaded length of 5000 and a save length of
				// 4950, only indices 0 to 4899 are copied.
				if(i < 4900)
				{
					if(i < saveUser.reputation.Length)
					{
						saveUser.reputation[i] = loadedUser.reputation[i];
					}
				}
			}

			for(int i = 0; i < loadedUser.isDead.Length; i++)
			{
				if(i < saveUser.isDead.Length)
				{
					saveUser.isDead[i] = loadedUser.isDead[i];
				}
			}

			for(int i = 0; i < loadedUser.isExit.Length; i++)
			{
				if(i < saveUser.isExit.Length)
				{
					saveUser.isExit[i] = loadedUser.isExit[i];
				}
			}

			for(int i = 0; i < loadedUser.money.Length; i++)
			{
				if(i < saveUser.money.Length)
				{
					saveUser.money[i] = loadedUser.money[i];
				}
			}

			for(int i = 0; i < loadedUser.inteli.Length; i++)
			{
				if(i < saveUser.inteli.Length)
				{
					saveUser.inteli[i] = loadedUser.inteli[i];
				}
			}

			for(int i = 0; i < loadedUser.lover.Length; i++)
			{
				if(i < saveUser.lover.Length)
				{
					saveUser.lover[i] = loadedUser.lover[i];
				}
			}

			saveUser.sex = loadedUser.sex;

			saveUser.model = loadedUser.model;

			saveUser.cosNo = loadedUser.cosNo;

			saveUser.hairNo = loadedUser.hairNo;

			saveUser.hairColor = loadedUser.hairColor;

			saveUser.megane = loadedUser.megane;

			saveUser.eyeColor = loadedUser.eyeColor;

			saveUser.rev = loadedUser.rev;

			saveUser.clubNo = loadedUser.clubNo;
		}

		/// <summary>
		/// The loops run over the destination's length and check the source's, which gives the same
		/// bound, the smaller of the two lengths.
		/// </summary>
		private void userCopy2()
		{
			Debug.Log(saveUser2);
			Debug.Log(loadedUser2);
			Debug.Log(saveUser2.hatNo.Length);
			Debug.Log(loadedUser2.hatNo.Length);

			for(int i = 0; i < saveUser2.hatNo.Length; i++)
			{
				if(i < loadedUser2.hatNo.Length)
				{
					saveUser2.hatNo[i] = loadedUser2.hatNo[i];
				}
			}

			for(int i = 0; i < saveUser2.nekoMimi.Length; i++)
			{
				if(i < loadedUser2.nekoMimi.Length)
				{
					saveUser2.nekoMimi[i] = loadedUser2.nekoMimi[i];
				}
			}
		}

		/// <summary>
		/// Off iOS this is always true. On iOS it needs playCount of at least 8 and unLockCount of
		/// at least 2. Awake increments playCount once per run, so a count loaded as 7 reaches 8
		/// before this is checked.
		/// </summary>
		public bool caniOS()
		{
			if(!iOS)
				return true;

			if(iOS && env1.playCount < 8)
				return false;

			if(iOS && unLockCount < 2)
				return false;

			return true;
		}

		void Awake()
		{
			initTables();
			loadComplete = false;
			loadComplete2 = false;
			loadComplete3 = false;
			loadGameMode = 0;
			iOS = false;
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				iOS = true;
			}

			canvas = GameObject.Find("/Canvas");
			canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

			shadow = GameObject.Find("shadow");

			// Any system language other than English or Spanish keeps Lang 0. Spanish sets English
			// as well, so checks that test only English, such as the one before setupEnglish, take
			// the English path.
			Lang = 0;

			if(Application.systemLanguage == SystemLanguage.English)
				Lang = 1;

			if(Application.systemLanguage == SystemLanguage.Spanish)
				Lang = 2;

			if(Lang == 0)
			{
				English = false;
				Spanish = false;
			}

			if(Lang == 1)
			{
				English = true;
				Spanish = false;
			}

			if(Lang == 2)
			{
				English = true;
				Spanish = true;
			}

			isAdOK = true;

			// env1 starts as a new envData and env2 is read from the save key "env1" with a
			// default; envCopy runs before any env1 field is read below.
			env1 = new envData();
			env2 = SaveData.GetClass<envData>("env1", new envData());
			envCopy();

			// ut is seconds since 1970 measured from local DateTime.Now. kujiTimer2 is set only
			// when it is 0, so an existing timer is kept.
			DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			long ut = (long)(DateTime.Now - t).TotalSeconds;
			if(env1.kujiTimer2 == 0)
			{
				env1.kujiTimer2 = ut;
			}

			Debug.Log("unique=" + env1.uniqueStr);

			axis = env1.axis;

			BloodOk = env1.BloodOK;

			ZombieSpawn = env1.ZombieSpawn;
		
			uuid = env1.uuid;

			env1.playCount++;

			if(GameObject.Find("/Main2"))
				main2 = GameObject.Find("/Main2").GetComponent<Main2>();

			appTime = 3600;

			isZombie = false;

			netGhost = new GameObject[15];
			netGhostName = new TextMesh[15];
			netGhostName2 = new TextMesh[15];
			netGhostIsItemHave = new int[15];

			// Each of the 10 slots starts at -1.
			mobiles = new int[10];
			for(int i = 0; i < mobiles.Length; i++)
			{
				mobiles[i] = -1;
			}

			bloodEffect = (GameObject)Resources.Load("Eff_Blood_1");

			sball = GameObject.Find("/item/sball");
			baseBall = GameObject.Find("/baseball_stadium01/baseball");
			pf2 = (GameObject)Resources.Load("Yandere/f02_h_tomoka");
			pf2m = (GameObject)Resources.Load("Yandere/m01_h_satosi");
			pf2s = (GameObject)Resources.Load("Yandere/f05_h_satomi");

			pf4 = (GameObject)Resources.Load("Yandere/m01_h");
			pf5 = (GameObject)Resources.Load("Yandere/f02_h");
			pf6 = (GameObject)Resources.Load("Yandere/sakura");
			pf7 = (GameObject)Resources.Load("Yandere/naoko");

			Spawn = GameObject.Find("/WayPoint/Spawn");
			Spawn2 = GameObject.Find("/WayPoint/Spawn2");
			SpawnZ = GameObject.Find("/WayPoint/SpawnZ");
			SpawnZ2 = GameObject.Find("/WayPoint/SpawnZ2");
			SpawnZ3 = GameObject.Find("/WayPoint/SpawnZ3");
			spawnZ3flag = false;

			timeLine = new string[maxPlayer, 20];
			timeLineIndex = new int[maxPlayer];

			loadMultiLang();

			subCamera = (Camera.main.transform.Find("Camera")).gameObject;
			subCamera.SetActive(false);

			unknown = false;

			paintTimer = 0;

			isGunUse = false;

			isDebug = false;

			isTopMenu = true;

			pause = false;

			// GameObject.Find skips inactive objects, so these panels are switched on before their
			// children are looked up. Talk is found and then switched off again.
			SetActive(canvas, "TopMenu", true);
			SetActive(canvas, "SetupMenu", true);
			SetActive(canvas, "Move", true);
			SetActive(canvas, "Game", true);
			SetActive(canvas, "Mission", true);
			SetActive(canvas, "Kakunin", true);
			SetActive(canvas, "SmartPhone", true);
			SetActive(canvas, "Chat", true);
			SetActive(canvas, "Ghost", true);
			SetActive(canvas, "Kuji", true);
			SetActive(canvas, "LOADING", false);
			SetActive(canvas, "Talk", true);

			talkWindow = GameObject.Find("/Canvas/Talk");
			talkInfoWindow = GameObject.Find("/Canvas/Talk/Text2").GetComponent<Text>();
			talkInfo2Window = GameObject.Find("/Canvas/Talk/Text3").GetComponent<Text>();
			SetActive(canvas, "Talk", false);

			PanelImage = GameObject.Find("/Canvas/Game/Panel").GetComponent<Image>();

			MiniGameMode = 0;

			zomHead = (GameObject)Resources.Load("Yandere/ZomOyaji_head");

			MobileView = GameObject.Find("/Canvas/SmartPhone/ScrollView/Content");
			PlayerNameField = GameObject.Find("/Canvas/SetupMenu/UserName");
			LoverNameField = GameObject.Find("/Canvas/SetupMenu/LoverName");
			GreenTimerText = GameObject.Find("/Canvas/Game/Timer").GetComponent<Text>();

			GreenTimerText.text = string.Empty;

			mission = new List<GameObject>();

			mis1 = SaveData.GetClass<missionData>("mis1", new missionData());
			loadMission();

			if(!English)
			{
				setupJapanese();
			}
			else
			{
				setupEnglish();
			}

			sun = GameObject.Find("Directional light").GetComponent<Light>();

			isGameOver = false;

			// The main camera needs at least two AudioSource components, or the second index
			// throws.
			audioSource = Camera.main.GetComponents<AudioSource>()[0];
			audioSource2 = Camera.main.GetComponents<AudioSource>()[1];

			hensu = new Hashtable();

			ch = new List<GameObject>();
			chcc = new List<Character>();
			home = new List<GameObject>();
			chIndex = 0;

			bodyParts = new List<GameObject>();

			studentChair = new List<GameObject>();

			// The seed is the seconds of the current day modulo 100, so it always lies between 0
			// and 99.
			UnityEngine.Random.seed = (int)(DateTime.Now.TimeOfDay.TotalSeconds % 100);

			#region populateChList();
			// chcc is emptied just above and chcc[2] is indexed right after this loop, so the
			// three spawn(0) calls must leave at least three entries in it.
			for(int i = 0; i < 3; i++)
			{
				spawn(0);
			}
			chcc[2].fname = 23;
			chcc[2].lname = 103;
			#endregion

			// There are 37 seat slots, and gameInit fills freeSeat with the chairs named "Chair
			// (0)" to "Chair (36)".
			freeSeat = new GameObject[37];
			FreeSeats = new int[37];
			sittingSeat = new int[37];

			startStudy = new bool[6] { false, false, false, false, false, false };

			fpsText = GameObject.Find("/Canvas/FPS").GetComponent<Text>();

			frameCount = 0;
			// nextTime is set half a second of real time ahead, and frameCount starts from 0.
			nextTime = Time.realtimeSinceStartup + 0.5f;

			state = -1;//progression of events
			day = 0;//date
			// 25200 is 7 × 3600 seconds.
			datetime = 25200;
			timeSchedule = 0;//timer for events

			shopperNo = -1;
			shopperNo2 = -1;
			nurseNo = -1;

			leaders = new int[10];

			humanKillerCount = 0;
			teacherKillCount = 0;

			safeTimer = 0;

			isSniper = false;

			UImode = 0;

			inBatterBox = false;
			inPrecra = false;
			onSwing = false;
			onSwing2 = false;

			Debug.Log("main awake finished");
		}

		private void OnApplicationQuit()
		{
		}

		void gameInit()
		{
			trumpGame = GetComponent<trump>();

			SmartPhoneFrame = GameObject.Find("/Canvas/Game/SmartPhone").GetComponent<Image>();
			SmartPhoneFrame.enabled = false;

			ScopeFrame = GameObject.Find("/Canvas/Game/Scope").GetComponent<Image>();
			ScopeFrame.enabled = false;


			int i = 0;
			for(i = 0; i < FreeSeats.Length; i++)
			{
				// Both seat arrays are reset to -1. A chair that is missing from the scene leaves
				// a null in freeSeat.
				FreeSeats[i] = sittingSeat[i] = -1;//clear seats before populating list
				freeSeat[i] = GameObject.Find("/School/FreeSeat/Chair (" + i + ")");
			}

			waypoint = new GameObject[15];
			for(i = 0; i < waypoint.Length; i++)
			{
				// The names searched for are " (0)" to " (14)", each with a leading space.
				waypoint[i] = GameObject.Find("/Waypoint/ (" + i + ")");
			}

			Toilet01 = -1;
			Toilet02 = -1;
			Toilet01Pos = GameObject.Find("/School/Toilet/Toilet01");
			Toilet02Pos = GameObject.Find("/School/Toilet/Toilet02");

			CafeChair = GameObject.FindGameObjectsWithTag("CafeChair");
			CafeFood = GameObject.FindGameObjectsWithTag("CafeFood");
			CafeFood2 = GameObject.FindGameObjectsWithTag("CafeFood3");

			lights = GameObject.FindGameObjectsWithTag("LIGHT");
			LightFlag = true;
			LightOff();

			ClockLong2 = new GameObject[6];
			ClockShort2 = new GameObject[6];

			int l = 0;
			int s = 0;
			// Only children of CLASSROOM2 under /CLASSROOMS are searched. The "long" and "short"
			// hands of each clock01 go into six-slot arrays, so a seventh hand of either kind
			// would overflow.
			foreach(Transform tr in GameObject.Find("/CLASSROOMS").transform)
			{
				if(tr.name == "CLASSROOM2")
					foreach(Transform cc in tr)
					{
						if(cc.name == "clock01")
							foreach(Transform hand in cc)
							{
								if(hand.name == "long")
									ClockLong2[l++] = hand.gameObject;
								if(hand.name == "short")
									ClockShort2[s++] = hand.gameObject;
							}


					}
			}
			// The arrays are trimmed to the hands found: with 4 long hands, ClockLong2 ends up
			// with length 4.
			System.Array.Resize(ref ClockLong2, l);
			System.Array.Resize(ref ClockShort2, s);
		}
	}
}
