/*
 * Start prepares a Character when the scene begins. It resolves the Animator, finds shared scene
 * objects by hierarchy path, and resets counters, timers and flags to their defaults. Character
 * number 2 also gets bones, bubble sprites, UI text, the mirror camera and vehicle references
 * bound. Every character with type below 50 gets a reputation table. Finally the type decides the
 * starting state and whether newGoal runs, and a dead character has its Animator, agent and
 * controller switched off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
namespace Yandere
{

	public partial class Character : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			// Character 2 never keeps a type of 50 or above. Resetting it to 0 also keeps it out
			// of the zombie branches near the end of Start.
			if ( no == 2 && type >= 50 )
			{
				type = 0;
			}

			// An Animator that is already assigned is kept. Otherwise mecanim's Animator is used,
			// and only numbers 45, 47 and 2 fall back to an Animator on this object.
			if(anim == null)
			{
				if (mecanim) {
					anim = mecanim.GetComponent<Animator> ();
				}
			}

			if (no == 45 && anim == null) {
				anim = GetComponent<Animator>();
			}
			
			if (no == 47 && anim == null) {
				anim = GetComponent<Animator>();
			}
			
			if(no == 2 && anim == null)
			{
				anim = GetComponent<Animator>();
			}
			HandShakeNo = -1;
			// GameObject.Find returns null for a path it cannot resolve, so any of these fields
			// can stay null when the scene lacks that object.
			principalDesk = GameObject.Find("/School/TeacherRoom/Chair (6)");
			way3 = GameObject.Find ("/WayPoint/way3");
			home = GameObject.Find ("/WayPoint/home");
			spawnp = GameObject.Find ("/WayPoint/SpawnP");
			dress = GameObject.Find ("/WayPoint/myDress");
			ball = GameObject.Find ("/ball");
			ball2 = GameObject.Find ("/ball2");
			ball3 = GameObject.Find ("/ball3");
			nurse = GameObject.Find ("/WayPoint/nurse");
			nurse2 = GameObject.Find ("/WayPoint/nurse2");
			nurse3 = GameObject.Find ("/WayPoint/nurse3");
			nurse4 = GameObject.Find ("/WayPoint/nurse4");
			
			bloody = 0;
			dropPositionY = 0.0f;
			// GetComponent is called directly on Find's result, so Start requires objects at /Main
			// and /Main2 to exist.
			main = GameObject.Find ("/Main").GetComponent<Main> ();
			main2 = GameObject.Find ("/Main2").GetComponent<Main2> ();
			inPool = false;
			isMobile = false;
			
			// Camera.main only finds a camera tagged MainCamera, and cameraTransform is read from
			// it straight away.
			mainCamera = Camera.main;
			
			cameraTransform = mainCamera.transform;
			
			useLOD = 0;

			isBus = false;
			isItemHave = -1;
			isItemHave2 = -1;
			isDrag = -1;
			isDrag2 = -1;
			isDakko = -1;
			isGoal = true;
			goalNo = -1;
			goal = null;
			zomMaster = -1;
			isGround = isJump = isJump2 = false;
			shoes = 0;
			zombieKillCount = 0;
			kickCombo = 0;
			targetedTeacher = -1;
			cafeOrder = string.Empty;
			cafeState = 0;
			cafeType = 0;
			sitType = 0;
			sleep = false;
			kasa = null;
			captureReason = -1;
			wantAny = -1;
			isWantAny = false;
			isIced = false;
			isRocked = false;
			isNoNavMesh = false;
			lookTarget = -1;
			lookTarget2 = -1;
			// This reads from main, so it must run after main is assigned above.
			ps = main.bloodEffect;
			ps2 = Resources.Load ("HeartEffect") as GameObject;
			ps3 = Resources.Load ("GunFire") as GameObject;
			audioSource = GetComponent<AudioSource> ();
			rb = GetComponent<Rigidbody> ();
			cc = GetComponent<CharacterController> ();

			// Number 2 and types 45 and 47 get restoreRagDoll here, before the NavMeshAgent is
			// fetched.
			if (no == 2 || type == 45 || type == 47) {
				restoreRagDoll(no, true, true);
			}

			//navmesh
			path = new NavMeshPath ();
			agent = GetComponent<NavMeshAgent> ();
			index = 0;

			// Everything in this block applies only to character 2.
			if (no == 2) {
				if(rb == null)
				{
					rb = GetComponent<Rigidbody> ();
				}

				if(ob1 == null)
				{
					ob1 = FindDeep(Main.ch[2], "writing_implements01_pen");
				}

				if(ob2 == null)
				{
					ob2 = FindDeep(Main.ch[2], "chalk01_white");
				}

				if(ob1 && ob1.active)
				{
					ob1.SetActive(false);
				}

				if(ob2 && ob2.active)
				{
					ob2.SetActive(false);
				}

				LR = GetComponent<LineRenderer>();
				LR.enabled = true;
				LR.SetWidth(0.01F, 0.01F);

				// For model 1 or below, humanoid bone names are searched under this object and the
				// eyebrows are bound. Other models search different names under Main.ch[2] with
				// FindDeep2, leave skinRender null and skip the eyebrows.
				if(model <= 1)
				{
					if(playerHead == null)
					{
						if(sex == 0)
						{
							skinRender = FindDeep (gameObject, "f02_h_Merged").GetComponent<SkinnedMeshRenderer> ();
						}
						else
						{
							skinRender = FindDeep (gameObject, "m01_schoolwear_000_h").GetComponent<SkinnedMeshRenderer> ();
						}
					}
					
					//bone
					if(playerHead == null)
					{
						playerHead = FindDeep (gameObject, "Head");
					}

					playerTorso = FindDeep (gameObject, "Spine");
					playerHipmaster = FindDeep (gameObject, "Hips");
					playerRightHand = FindDeep (gameObject, "RightHand");
					playerLeftHand = FindDeep (gameObject, "LeftHand");
					playerNeck = FindDeep(gameObject, "Neck");
					eyebrow_left = FindDeep(gameObject, "eyebrow_b_Left");
					eyebrow_right = FindDeep(gameObject, "eyebrow_b_Right");
				}
				else 
				{
					skinRender = null;
					if(playerHead == null)
					{
						playerHead = FindDeep2 (Main.ch[2], "Head_M");
					}
					playerTorso = FindDeep2 (Main.ch[2], "Spine1_M");
					playerHipmaster = FindDeep2 (Main.ch[2], "Root_M");
					playerRightHand = FindDeep2 (Main.ch[2], "Wrist_R");
					playerLeftHand = FindDeep2 (Main.ch[2], "Wrist_L");
					playerNeck = FindDeep(gameObject, "Neck");
				}
				
				//말풍선 오브젝트
				Baloon = FindDeep (gameObject, "characterUI");
				Fukidasi = FindDeep (Baloon, "FukidasiImage");
				
				//말풍선 텍스트
				FukidasiImage = FindDeep (gameObject, "FukidasiImage").GetComponent<SpriteRenderer>();
				SmileImage = FindDeep (gameObject, "SmileImage").GetComponent<SpriteRenderer>();
				SmileTransform = FindDeep (gameObject, "SmileImage").transform;
				NamidaImage = FindDeep (gameObject, "NamidaImage").GetComponent<SpriteRenderer>();
				NamidaTransform = FindDeep (gameObject, "NamidaImage").transform;
				WarnImage = FindDeep (gameObject, "WarnImage").GetComponent<SpriteRenderer>();
				WarnTransform = FindDeep (gameObject, "WarnImage").transform;
				
				fukidasi = FindDeep (gameObject, "FukidasiText").GetComponent<TextMesh> ();
				StatusText = FindDeep (gameObject, "StatusText").GetComponent<TextMesh> ();
				StatusTextOutline = FindDeep (gameObject, "StatusTextOutline").GetComponent<TextMesh> ();
				
				heart = FindDeep (Main.ch[2], "HeartParticle").GetComponent<ParticleSystem>();
				
				UpdateStatusName ();
				
				fukidasi.text = string.Empty;
				
				FukidasiImage.enabled = false;
				NamidaImage.enabled = false;
				SmileImage.enabled = false;
				WarnImage.enabled = false;
				
				Fukidasi.SetActive (false);
				Baloon.SetActive (true);
				
				// The bubble sits 0.25 above the head and 0.25 ahead of the character. For
				// example, a head at height 1.5 puts it at 1.75.
				Baloon.transform.position = playerHead.transform.position + Vector3.up * 0.25f + transform.forward * 0.25f;

				//mirrorCamera

				mirrorCamera = GameObject.Find ("School/Toilet/MirrorCamera");
				mirrorCamera.SetActive (false);

				if (cc != null) {
					cc.enabled = true;
				}

				if(sex == 0)
				{
					// A female character's locker index is playerNo+1, so playerNo 0 gives
					// locker1. A male character always gets locker1 under Menslockers.
					myLocker = GameObject.Find("/SCHOOL_ALL/lockers/locker"+(playerNo+1) );
				}
				else
				{
					myLocker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker1" );
				}


				gunTarget = GameObject.Find("GunTarget").transform;
				playerRightHandSetJoint();

				// The array has 10 slots, but only slots 0 to 7 are filled here, so slots 8 and 9
				// stay null.
				mobiles = new GameObject[10];
				mobiles[0] = GameObject.Find ("/Mobiles/mountine_bike2");
				mobiles[1] = GameObject.Find ("/Mobiles/Vespa");
				mobiles[2] = GameObject.Find ("/Mobiles/yacht");
				mobiles[3] = GameObject.Find ("/Mobiles/Jeep");
				mobiles[4] = GameObject.Find ("/Mobiles/Heli");
				mobiles[5] = GameObject.Find ("/Mobiles/Car");
				mobiles[6] = GameObject.Find ("/Mobiles/Bike");
				mobiles[7] = GameObject.Find ("/Mobiles/OpenCar");

				RIK = FindDeep (gameObject, "RIK").transform;
				LIK = FindDeep (gameObject, "LIK").transform;

				// GameObject.Find only returns active objects, so the Game canvas is switched on
				// before the /Canvas/Game lookups below. It is switched off again afterwards when
				// the top menu is showing.
				SetActive (Main.canvas, "Game", true);

				crosshair = GameObject.Find ("/Canvas/Game/crosshair").GetComponent<Image> ();
				crosshair.enabled = false;

				crosshair2 = GameObject.Find ("/Canvas/Game/crosshair2").GetComponent<Image> ();
				crosshair2.enabled = false;

				Text = GameObject.Find ("/Canvas/Game/Text").GetComponent<Text> ();

				PanelImage = GameObject.Find ("/Canvas/Game/Panel").GetComponent<Image> ();
				PanelImage.enabled = false;
				
				ActionText = GameObject.Find ("/Canvas/Game/ActionText").GetComponent<Text>();
				ActionText1 = GameObject.Find ("/Canvas/Game/ActionText (1)").GetComponent<Text>();
				ActionText2 = GameObject.Find ("/Canvas/Game/ActionText (2)").GetComponent<Text>();
				ActionStatic = GameObject.Find ("/Canvas/Game/ActionStatic").GetComponent<Text>();

				StatusText2 = GameObject.Find ("/Canvas/Game/StatusText2").GetComponent<Text> ();
				
				gameMessage = GameObject.Find ("/Canvas/Game/Message").GetComponent<Text> ();

				Text.text = string.Empty;
				showActionText(string.Empty);
				showActionText1(string.Empty);
				showActionText2(string.Empty);
				showActionStatic(string.Empty);
				showMessage(string.Empty);
				messageWindow = false;

				if(Main.isTopMenu)
				{
					SetActive (Main.canvas, "Game", false);
				}

				// After restoring the ragdoll, the CharacterController is enabled and the
				// NavMeshAgent disabled, so character 2 moves through the controller rather than
				// the agent.
				restoreRagDoll (no, true, true);

				if(cc)
				{
					cc.enabled = true;
				}

				if(agent)
				{
					agent.enabled = false;
				}
			}

			if(type < 50)
			{
				// An existing array of 70 or more entries is kept. A null or shorter one is
				// replaced by 70 zeros.
				if(reputation == null || reputation.Length < 70)
				{
					reputation = new float[70];
					for(int i=0; i<reputation.Length; i++)
					{
						reputation[i] = 0.0f;
					}
				}
			}

			emotion = 0.0f;
			talkingNo = -1;

			nowMurder = false;
			nowSwing = false;

			deadNo = -1;
			murderNo = -1;
			reportNo = -1;
			goodRumorNo = -1;
			goodRumorPower = 0;
			badRumorNo = -1;
			badRumorPower = 0;

			magicLevel = 1.0f;
			mp = 10.0f;
			pointTimer = 0.0f;
			ballonTalkTimer = 0.0f;
			talkTimer = 0.0f;
			mesTimer = 0.0f;
			kissTimer = 0.0f;
			ztimer = 0.0f;
			timer6 = 0.0f;
			timer4 = 0.0f;
			timer3 = 5.0f;
			// The integer overload of Random.Range excludes its maximum, giving 10 to 29. Types 1
			// to 5 triple this to 30 to 87, and numbers 3 and below are then forced to 0.
			timer2 = UnityEngine.Random.Range (10, 30);

			if (type >= 1 && type <= 5) {
				timer2 *= 3.0f;
			}

			if(no <= 3)
			{
				timer2 = 0.0f;
			}

			timer = 0.0f;
			// Each character gets a random offset between 0 and 0.4.
			timerFast = UnityEngine.Random.Range (0.0f, 0.4f);
			skipFlag = true;

			toilet03 = GameObject.Find("School/Toilet/Toilet03");

			speechFlag = false;

			routine = null;

			showTalkText (string.Empty);
			
			//음료
			drink = GameObject.Find ("/SCHOOL_ALL/RESTAURANT/cold");
			drink2 = GameObject.Find ("/SCHOOL_ALL/RESTAURANT/cold2");
			drink3 = GameObject.Find ("/SCHOOL_ALL/RESTAURANT/cold3");
			drink4 = GameObject.Find ("/Beach/cold");
			
			shop = GameObject.Find("/School/shop2");
			
			shakeCount = 0;

			//스택 포인터 초기화
			stackPoint = 0;
			// The state stack holds 80 entries, and stackPoint starts at its bottom.
			stateStack = new stateInfo[80];
			
			// Called once the timers and references above are set.
			personalSpace();
			
			// Types 40, 41 and 45 start in state 0. Type 47 starts in state 55 for number 68 and
			// in 35 otherwise. Type 54 starts in 36 and any other type of 50 or above in 22, both
			// with the Zombie flag set. Any remaining type keeps its existing state, and newGoal
			// is not called for it.
			if (type == 40) {
				state = 0;
				newGoal();
			} else if (type == 41) {
				state = 0;
				newGoal();
			} else if (type == 47) {
				if (no == 68) {
					state = 55;
				} else {
					state = 35;
				}
				newGoal();
			} else if (type == 45) {
				state = 0;
				newGoal();
			} else if (type == 54) { 
				if(anim)
				{
					anim.SetBool("Zombie", true);
				}
				state = 36;
				newGoal();
			} else if (type >= 50) {
				if(anim)
				{
					anim.SetBool("Zombie", true);
				}
				state = 22;
				newGoal();
			}

			holdItem = null;
			holdItem2 = null;

			// This runs after newGoal, so a dead character still gets a goal. Its coroutines are
			// stopped, and its Animator, agent and controller are turned off.
			if (isDead) {
				StopAllCoroutines();
				if(anim)
				{
					anim.enabled = false;
				}
				if(agent)
				{
					agent.enabled = false;
				}
				if(cc)
				{
					cc.enabled = false;
				}
			}
		}
	}
}
