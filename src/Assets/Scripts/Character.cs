/*
 * Holds the state of one character (stats, timers, flags, cached bone and UI references, dialogue
 * string tables) and `setupNPC2`, which prepares the character stored at a given index in
 * `Main.chcc` and `Main.ch` rather than `this`. `setupNPC2` runs in three stages: it re-enables
 * renderers, then resolves and caches the animator root and bone joints, then caches the
 * speech-balloon sprites and texts and may build an armband. Almost every lookup is guarded by a
 * null check, so calling it again only fills in what is still missing. A `useLOD` of 3 or more
 * skips everything. Types 50 and 54 stop before the UI stage.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        public Transform gunTarget;
        float ReputationTransRate = 0.2f;
        float cameraRotateSpeed = 90;
        /// <summary>
        /// The animated model root. `setupNPC2` fills it by trying child names in a fixed order and
        /// takes `anim` from this object's `Animator`.
        /// </summary>
        public GameObject mecanim;
        public GameObject ob1;
        public GameObject ob2;
        /// <summary>
        /// `setupNPC2` branches on this value: 49, 50 and 56 use the `joint_*` bone names, 45, 47,
        /// 52, 53 and 54 get no bone lookup, and 48 tries its own model names first.
        /// </summary>
        public int type;
        public int no;
        /// <summary>
        /// Together with `model`, this picks which model and skin names `setupNPC2` searches for.
        /// Sex 0 with model 0 or 1 and sex 1 each have their own names.
        /// </summary>
        public int sex;
        public int model;
        public int fname;
        public int lname;
        public int character;
        public int clubNo; //クラブNo。0：なし　１：テニス　２：水泳　3：ゲーム　4：空手　５：バスケ　６：園芸　7：音楽　8：調理　9：サッカー
        public int taikuNo;
        public GameObject kasa;
        public float[] reputation;
        public float emotion;

        public GameObject goal; // 目標の現在位置
        public Vector3 goalPos; // 目標なくなっても目標の座標
        public int goalNo;
        public int zomMaster;
        public bool isGoal;
        public bool isGoal2;
        public Vector3 NextPos;
        public int state = -1;

        public bool isRendere;
        public bool isDead;
        public bool isExit;
        public bool isSurprise;
        public int isBarabara;
        public int captureReason;
        public int bloody;
        public int money;
        public float power;
        public float hungry;
        public float hp;
        public float hpMax;
        public float urine;
        public float inteli;
        public float mp;
        public float magicLevel;
        public int shoes;
        public float o2;
        public int nekoMimi;
        public GameObject ribbonObj;
        public bool isLongSkirt;
        public int headphone;
        public int kickCombo;
        public bool isKuji;
        public int kujiNo;
        public bool isCommunicate; //会話実行中かどうか
        public bool isConfess; //告白実行中かどうか
        public bool isWantAny;
        public int wantAny;
        public int talkingNo; //会話している相手のNo
        public int informationNo;
        public int lastCommunicateNo;
        public bool nowMurder;
        public bool nowSwing;
        public int deadNo;
        public int murderNo;
        public int reportNo;
        public int targetNo;
        public int goodRumorNo;
        public int goodRumorPower;
        public int badRumorNo;
        public int badRumorPower;
        GameObject[] mobiles;
        /// <summary>
        /// Starts at -1 rather than 0, as do `isItemHave2`, `isStraddle`, `pickupItem`, `lover`,
        /// `ridingLover` and the four `*MaxNo` fields.
        /// </summary>
        public int isItemHave = -1;
        public int isItemHave2 = -1;
        public int preNo;
        public bool isMobile;
        public int isStraddle = -1;
        public bool isSki;
        public int mobileNo;
        public int weaponNo;
        public float timer;
        public float timer2;
        public float timer3;
        public float timer4;
        public float ztimer;
        public float timer5;
        public float timer6;
        public float kissTimer;
        public float mesTimer;
        public float ballonTalkTimer;
        public float talkTimer;
        public float sleepTimer;
        public float pointTimer;
        public int lover = -1;
        public int ridingLover = -1;
        /// <summary>
        /// Each of these indices pairs with the float of the same stem below, such as `LoveMaxNo`
        /// with `LoveMax`. The indices start at -1 and the floats at 0.
        /// </summary>
        public int LoveMaxNo = -1;
        public int HateMaxNo = -1;
        public int LovedMaxNo = -1;
        public int HatedMaxNo = -1;
        public float LoveMax;
        public float HateMax;
        public float LovedMax;
        public float HatedMax;
        public float TotalEval;
        public float AVGEval;
        public NavMeshAgent agent;
        public int index;
        public int length;
        public bool sleep;
        public bool freeze;
        public bool wait;
        public Animator anim;
        public Rigidbody rb;
        public Rigidbody skiRb;
        public int hairNo;
        public int hairUndoNo;
        public bool rev;
        public int hairColor;
        public int eyeColor;
        public int megane;
        public float height;
        public int cosNo;
        public int hatNo;
        public bool isIced;
        public bool isRocked;
        public bool isNoRagDoll;
        public bool isRagDoll;
        public SkinnedMeshRenderer skinRender;
        public SkinnedMeshRenderer NaokoSkin;

        public bool inWater;
        public bool isSwim;
        public bool inPool;
        public bool inMensToilet;
        public bool inWomensToilet;
        public bool inDressingArea;
        public bool inBasement;
        int sitType;
        public bool isCrouch;
        public bool isSitdown;
        public bool isSleep;
        public bool isBath;
        public float speed;
        public float upspeed;
        public GameObject playerHead; //頭のジョイント
        /// <summary>
        /// May end up as the same object as `playerHipmaster` when `setupNPC2` finds no torso bone.
        /// </summary>
        public GameObject playerTorso; //胸のジョイント
        public GameObject playerHipmaster; //腰のジョイント
        public GameObject playerRightHand; //右手のジョイント
        public GameObject playerLeftHand; //左手のジョイント
        public GameObject playerNeck; //首ジョイント
        public GameObject eyebrow_right; //右眉
        public GameObject eyebrow_left; //左眉
        public Transform RIK;
        public Transform LIK;
        public bool isJump; //ジャンプ中かどうか
        public bool isJump2;
        public bool isGround; //地面と接しているかどうか

        public AudioSource audioSource;

        public MeshRenderer armBand;

        public string cafeOrder; //頼まれたメニュー
        public int cafeState;
        public int cafeTargeted; //給仕対象
        public int cafeType;

        public TrailRenderer skiTrail;

        public int isDrag;
        public int isDrag2;
        public string dragPart;
        public int isDakko;
        public NavMeshPath path;

        //吹き出し関連
        public GameObject Baloon;
        /// <summary>
        /// Filled by `setupNPC2` from the child named `FukidasiText`.
        /// </summary>
        TextMesh fukidasi;
        bool isEmotioneMarkMoving;
        public bool isHeartMoving;
        public GameObject Fukidasi; //吹き出し画像
        public SpriteRenderer FukidasiImage; //吹き出し画像
        Transform SmileTransform;
        SpriteRenderer SmileImage;
        Transform NamidaTransform;
        SpriteRenderer NamidaImage;
        Transform WarnTransform;
        SpriteRenderer WarnImage;
        public TextMesh StatusText;
        public TextMesh StatusTextOutline;
        UnityEngine.UI.Image crosshair;
        UnityEngine.UI.Image crosshair2;
        float ax;
        float ay;
        float ax2;
        float ay2;
        private Vector3 input = Vector3.zero;
        Main main;
        Main2 main2;

        GameObject ps; // パーティクル表示用
        GameObject ps2;// パーティクル表示用
        GameObject ps3;// パーティクル表示用
        public int lookTarget;
        public float lookWeight;
        public int lookCount;
        public int lookTarget2;
        UnityEngine.UI.Text ActionText;
        UnityEngine.UI.Text ActionText1;
        UnityEngine.UI.Text ActionText2;
        UnityEngine.UI.Text ActionStatic;
        UnityEngine.UI.Text Text;
        UnityEngine.UI.Text StatusText2;
        bool speechFlag;
        UnityEngine.UI.Text gameMessage;
        public bool messageWindow;
        bool informationWindow;
        bool setupWindow;
        bool lockerWindow;
        bool itemWindow;
        bool LookTargetBackFlag;
        Vector3 bias;
        Vector3 goalBias;
        RaycastHit hit;
        int playerNo = 2;
        public GameObject Mobile;
        public CharacterController MobileCC;
        Rigidbody MobileRb;
        int emotionFace;
        float bikeAngle;
        GameObject BikePedal;
        GameObject BikeHandle;
        GameObject BikeZenrin;
        GameObject BikeKourin;
        public GameObject BikeRightGrip;
        public GameObject BikeLeftGrip;
        GameObject BikeRightFoot;
        GameObject BikeLeftFoot;
        GameObject gravity;
        GameObject BikeLookAt;
        GameObject CarZenrinL;
        GameObject CarZenrinR;
        GameObject CarKourinL;
        GameObject CarKourinR;
        IEnumerator mabatakiRoutine;
        IEnumerator routine; // 汎用コルーチン
        UnityEngine.UI.Image PanelImage;
        bool newGoalTanomu;
        /// <summary>
        /// All five body-part flags start true.
        /// </summary>
        bool existHead = true;
        bool existRightArm = true;
        bool existLeftArm = true;
        bool existRightLeg = true;
        bool existLeftLeg = true;
        int RagDollIndex;
        /// <summary>
        /// `setupNPC2` re-enables each of these hair and glasses renderers that is assigned but
        /// disabled.
        /// </summary>
        public MeshRenderer myHair;
        public SkinnedMeshRenderer myHair2;
        public SkinnedMeshRenderer myHair3;
        public GameObject myHairObj;
        public MeshRenderer myMegane;
        GameObject toilet03;
        GameObject mirrorCamera;
        /// <summary>
        /// When this is 3 or more, `setupNPC2` returns at once and leaves every renderer as it is.
        /// </summary>
        public int useLOD;
        public float timerFast;
        float timerFast2;
        Camera mainCamera;
        Transform cameraTransform;
        RectTransform BaloonRectTransform;
        int lookableNearestNo;
        Vector3 transformForward;
        AnimatorStateInfo _stateInfo;
        AnimatorTransitionInfo _transitionInfo;
        public float distCamera;
        bool skipFlag = true;
        string preStatus;
        string preAction;
        string preAction1;
        string preAction2;
        string preActionStatic;
        public int shakeCount;
        Vector3 prePos;
        bool isCollide;
        Vector3 prePosition;
        public bool isNoNavMesh;
        GameObject drink, drink2, drink3, drink4;
        GameObject shop;
        GameObject myLocker;
        GameObject nurse;
        GameObject nurse2;
        GameObject nurse3;
        GameObject nurse4;
        GameObject fastFoodTray;
        tray myTray;
        public int mySadohNo;
        public CharacterController cc;
        LineRenderer LR;
        public int stackPoint;
        /// <summary>
        /// Wraps a single int so that `stateStack` holds one record per entry.
        /// </summary>
        struct stateInfo
        {
            public int state;
        }
        stateInfo[] stateStack;
        ParticleSystem heart;
        public Transform gunfire;
        public int reload;
        public int magazine;
        public int reload2;
        public int magazine2;
        public bool magicFlag;
        public float dropPositionY;
        public int pickupItem = -1;
        public GameObject pickupItemObj;
        public Medicine pickupMed;
        public chair pickupChair;
        public buy pickupBuy;
        public chair lastSittingChair;
        public GameObject myDesk;
        public GameObject myChair;
        public GameObject triggerItemObj;
        public suna sunaObj;
        public bool isBus;
        public string busName;
        public GameObject holdItem;
        public GameObject holdItem2;
        public Syringe syr;
        public GameObject tempItem;
        GameObject ball;
        GameObject ball2;
        GameObject ball3;
        GameObject home;
        GameObject spawnp;
        GameObject dress;
        GameObject way3;
        GameObject principalDesk;
        public int HandShakeNo;
        public Vector3 RightHandPos;
        public Vector3 LeftHandPos;
        /// <summary>
        /// When true and no armband exists yet, `setupNPC2` instantiates one on the `LeftArm` bone.
        /// </summary>
        public bool isArmBand;
        public int zombieKillCount;
        bool isSakamichi;
        bool isHandShake;
        public int targetedTeacher;
        public GameObject myBag;
        bool isStateEat;
        public bool firstAttack;
        public int jankenCombo;
        int NPCfireTarget;
        string preTalkText;
        float ragDrag = 1f;
        /// <summary>
        /// Several names appear more than once in this array, so it cannot be treated as a list of
        /// unique entries.
        /// </summary>
        string[] foods = { "可乐", "水瓶", "蛋糕", "甜甜圈", "汉堡包", "咸蛋", "冰淇淋", "牛奶", "华夫饼", "果酱", "鱼", "大锅", "南瓜", "药", "金枪鱼", "鲨鱼", "饭团", "奶酪", "薯条", "天麸罗", "西瓜", "虎鲸", "海豚", "乌龟", "ZomOyaji_head", "乌贼", "橡子", "苹果", "香蕉", "蛋糕", "糖果", "胡萝卜", "樱桃", "鸡蛋", "大蒜", "葡萄", "火腿", "汉堡包", "冰淇淋", "猕猴桃", "柠檬", "蘑菇", "洋葱", "柑橘", "豌豆", "比萨饼", "南瓜", "番茄", "华夫饼", "西瓜", "山药", "yogult", "汉堡", "芝士汉堡", "双层汉堡", "双层芝士汉堡", "鱼汉堡", "啤酒" };
        /// <summary>
        /// `rank` holds four entries and `rank2` holds eight, so an index into either must stay
        /// below that count.
        /// </summary>
        string[] rank = { "究極の恋人", "最愛の恋人", "恋人", "気になる相手" };
        string[] rank2 = { "大親友", "親友", "友だち", "知り合い", "苦手", "嫌い", "かなり嫌い", "天敵" };
        /// <summary>
        /// The dialogue tables come as parallel families: plain, `kan_`, `E` and `b_`. In every
        /// family `good` has 5 entries, `bad` 6, `good2` 10 and `bad2` 12, so one index chosen for
        /// a slot stays in range across all four families.
        /// </summary>
        public string[] good = { "またまたあ", "ほんとにい？", "うれしい", "もっと言って", "ありがとう" };
        public string[] bad = { "ひどい", "まじで言ってる？", "なにそれ？", "うざ", "きも", "いいかげんにして" };
        public string[] good2 = { "かわいいね", "かわいい髪型ね", "やせた？", "君かわいいね", "美人", "素敵ね", "きれい", "好き", "・・・好き", "頭良いね" };
        public string[] bad2 = { "ブス", "きもい", "ださ", "大飯ぐらい", "あっち行ってよ", "うざ", "寝ぐせついてるよ", "きらい", "バカ", "あほ", "ばーか", "ださださじゃん" };
        public string[] kan_good = { "またまたあ", "ほんとにい？", "うれしい", "もっと言って", "ありがとう" };
        string[] kan_bad = { "ひど", "うそやん？", "なんなんそれ？", "うざ", "きも", "ええかげんにしぃ" };
        public string[] kan_good2 = { "かわいいやん", "かわいい髪型やん", "やせたんちゃう？", "あんたかわいいやん", "美人やん", "素敵やん", "きれいやん", "好きやわ", "・・・好きやわ", "頭良いやん" };
        public string[] kan_bad2 = { "ぶさいく", "きもい", "ださ", "食いすぎやで", "あっち行ってーや", "うざ", "寝ぐせついとんちゃう？", "きらいやわ", "あほや", "あほ", "あーほ", "ださださじゃん" };
        public string[] goodE = { "没有这种事.", "真的吗?\n谢谢", "我很开心.", "多说.", "谢谢." };
        public string[] badE = { "可怕的.", "你是认真的吗?", "那是什么?", "讨厌的.", "令人厌恶的.", "够了." };
        public string[] good2E = { "你看起来很可爱", "你的发型\n很可爱.", "你看起来更瘦", "你太可爱了", "你看起来很美", "你很可爱", "你今天\n看起来不错", "我喜欢你", "...我爱你", "你很聪明" };
        public string[] bad2E = { "你很丑", "令人厌恶的", "这是不合理的.", "你变大了.", "离开", "真烦人", "你的床上掉的有头发", "我恨你", "你是傻瓜", "你是蠢货", "你是白痴", "不切实际的" };
        public string[] b_good = { "またまた", "ほんとに？", "うれしいな", "もっと言ってよ", "ありがとう" };
        public string[] b_bad = { "ひでえ", "まじで言ってる？", "なにそれ？", "うざ", "きも", "いいかげんにしろ" };
        public string[] b_good2 = { "かわいいね", "かわいい髪型だね", "やせた？", "君かわいいね", "美人", "素敵だね", "きれいだよ", "好きだよ", "・・・好きだ", "頭良いね" };
        public string[] b_bad2 = { "ブス", "きもい", "ださ", "大飯ぐらい", "あっち行けよ", "うざ", "寝ぐせついてるぜ", "きらいだ", "バカ", "あほ", "ばーか", "ださださじゃん" };
        /// <summary>
        /// `teach` and `teachJ` each hold six entries in the same order, so one index gives the
        /// matching line in either.
        /// </summary>
        string[] teach = { "E=mc^2", "F=ma", "f'=3x^2+x", "营养在\n小肠中\n被吸收", "抗生素\n对病毒无效", "爱迪生出生于\n1847年 " };
        string[] teachJ = { "E=mc^2", "F=ma", "f'=3x^2+x", "栄養は小腸で\n吸収される", "抗生物質は\nウイルスには\n効かない", "エジソンは\n1847年に\n生まれた" };
        /// <summary>
        /// Both club name arrays hold eleven entries in the same order, so one index selects the
        /// same club in either language.
        /// </summary>
        public string[] clubNameJ = { "", "テニス", "水泳", "ゲーム", "空手", "バスケ", "園芸", "音楽", "調理", "サッカー", "茶道" };
        public string[] clubNameE = { "", "网球", "游泳", "游戏", "空手道", "篮子", "园艺", "音乐", "烹饪", "足球", "茶道" };

       /// <summary>
       /// Works on the character at `no2` through the static arrays `Main.chcc` and `Main.ch`,
       /// which must hold the same character at that index. Private fields of that other instance
       /// are reachable here because it is the same class.
       /// </summary>
       public void setupNPC2(int no2, bool flag)
        {

			// At LOD level 3 or higher nothing is enabled or looked up.
			if (Main.chcc [no2].useLOD >= 3) {
				return;
			}
			// Each renderer is touched only if assigned and currently disabled. The Unity object
			// test skips unassigned ones.
			if (Main.chcc [no2].myHair) {
				if (!Main.chcc [no2].myHair.enabled) {
					Main.chcc [no2].myHair.enabled = true;
				}
			}
			if (Main.chcc [no2].myHair2) {
				if (!Main.chcc [no2].myHair2.enabled) {
					Main.chcc [no2].myHair2.enabled = true;
				}
			}
			if (Main.chcc [no2].myHair3) {
				if (!Main.chcc [no2].myHair3.enabled) {
					Main.chcc [no2].myHair3.enabled = true;
				}
			}
			if (Main.chcc [no2].myMegane) {
				if (!Main.chcc [no2].myMegane.enabled) {
					Main.chcc [no2].myMegane.enabled = true;
				}
			}
			if (Main.chcc [no2].Baloon) {
				// The balloon is switched back on through `SetActive` only when it is inactive.
				if (Main.chcc [no2].Baloon.active == false) {
					Main.chcc [no2].Baloon.SetActive (true);
				}
			}
			if (Main.chcc [no2].armBand) {
				if (!Main.chcc [no2].armBand.enabled) {
					Main.chcc [no2].armBand.enabled = true;
				}
			}
			// Bone setup runs only while `playerTorso` is still null and a `joint_Torso` child
			// exists. Once it has run, `playerTorso` is set and later calls skip the whole block.
			if (Main.chcc [no2].type == 50 || Main.chcc [no2].type == 49 || Main.chcc [no2].type == 56) {
				if (Main.chcc [no2].playerTorso == null && FindDeep (Main.ch [no2], "joint_Torso")) {
					// `anim` can only be filled here from a `mecanim` that was already assigned
					// before this call, because the search for `mecanim` comes after this step.
					if (Main.chcc [no2].anim == null) {
						if (Main.chcc [no2].mecanim != null) {
							Main.chcc [no2].anim = Main.chcc [no2].mecanim.GetComponent<Animator> ();
						}
					}
					// For type 50 the four model names are tried in order and the first match is
					// kept. For example, if `ZomOyaji_noRag` is missing but `ZomOyaji_rag` exists,
					// the second check assigns it and the remaining two are skipped.
					if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 50) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "ZomOyaji_noRag");
					}
					if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 50) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "ZomOyaji_rag");
					}
					if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 50) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "ZomOyaji_nohead");
					}
					if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 50) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "zomOyaji");
					}
					// Any type in this branch still without a model falls back to these two names.
					// A type 49 or 56 character starts here, because the previous four checks
					// require type 50.
					if (Main.chcc [no2].mecanim == null) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "Reimu_rag");
					}
					if (Main.chcc [no2].mecanim == null) {
						Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "Reimu_norag");
					}
					// Unlike the general NPC branch, `skinRender` is reassigned without checking
					// whether it is already set. The character is expected to contain a child
					// named `U_Char`.
					Main.chcc [no2].skinRender = FindDeep (Main.ch [no2], "U_Char").GetComponent<SkinnedMeshRenderer> ();
					Main.chcc [no2].playerHead = FindDeep (Main.ch [no2], "joint_Head");
					Main.chcc [no2].playerTorso = FindDeep (Main.ch [no2], "joint_Torso");
					Main.chcc [no2].playerHipmaster = FindDeep (Main.ch [no2], "joint_HipMaster");
					Main.chcc [no2].playerRightHand = FindDeep (Main.ch [no2], "RightHand");
					Main.chcc [no2].playerLeftHand = FindDeep (Main.ch [no2], "LeftHand");
					Main.chcc [no2].playerNeck = FindDeep (Main.ch [no2], "joint_Neck");
				}
			} else {
				// Covers every type not handled above except 45, 47, 52, 53 and 54, which get no
				// bone lookup at all.
				if (Main.chcc [no2].type != 45 && Main.chcc [no2].type != 47 && Main.chcc [no2].type != 52 && Main.chcc [no2].type != 53 && Main.chcc [no2].type != 54) {
					//npc全般
					if (Main.chcc [no2].playerHipmaster == null && FindDeep (Main.ch [no2], "Hips")) {
						if (Main.chcc [no2].anim == null) {
							if (Main.chcc [no2].mecanim != null) {
								Main.chcc [no2].anim = Main.chcc [no2].mecanim.GetComponent<Animator> ();
							}
						}
						// Type 48 tries its own names first. If neither is found, the sex and
						// model checks below still run, so it can fall through to a student model.
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 48) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "furyo_rag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].type == 48) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "furyo_norag");
						}
						// Example: a sex 0, model 1 character tries `f05_h_noRag` and then
						// `f05_h_rag`. The model 0 and sex 1 checks do not match and are skipped.
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 0 && Main.chcc [no2].model == 0) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "f02_h_noRag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 0 && Main.chcc [no2].model == 0) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "f02_h_rag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 0 && Main.chcc [no2].model == 1) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "f05_h_noRag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 0 && Main.chcc [no2].model == 1) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "f05_h_rag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 1) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "m01_h_noRag");
						}
						if (Main.chcc [no2].mecanim == null && Main.chcc [no2].sex == 1) {
							Main.chcc [no2].mecanim = FindDeep (Main.ch [no2], "m01_h_rag");
						}
						Main.chcc [no2].playerHead = FindDeep (Main.ch [no2], "Head");
						Main.chcc [no2].playerTorso = FindDeep (Main.ch [no2], "Spine");
						Main.chcc [no2].playerHipmaster = FindDeep (Main.ch [no2], "Hips");
						Main.chcc [no2].playerRightHand = FindDeep (Main.ch [no2], "RightHand");
						Main.chcc [no2].playerLeftHand = FindDeep (Main.ch [no2], "LeftHand");
						Main.chcc [no2].playerNeck = FindDeep (Main.ch [no2], "Neck");
						// The skin renderer is looked up only if none is set, using a different
						// child name for each sex.
						if (Main.chcc [no2].sex == 0 && !Main.chcc [no2].skinRender) {
							Main.chcc [no2].skinRender = FindDeep (Main.ch [no2], "f02_h_Merged").GetComponent<SkinnedMeshRenderer> ();
						}
						if (Main.chcc [no2].sex == 1 && !Main.chcc [no2].skinRender) {
							Main.chcc [no2].skinRender = FindDeep (Main.ch [no2], "m01_schoolwear_000_h").GetComponent<SkinnedMeshRenderer> ();
						}
					}
				}
			}
			// Falls back to the hip bone when no torso was found, for example for types 45 or 47,
			// which skip bone setup, so that later code reading `playerTorso` gets a bone.
			if (Main.chcc [no2].playerTorso == null && Main.chcc [no2].playerHipmaster != null) {
                Main.chcc[no2].playerTorso = Main.chcc[no2].playerHipmaster;
            }
            // Types 50 and 54 stop here, so they never get the balloon, emotion sprites, status
            // texts or armband below.
            if (Main.chcc[no2].type == 50 || Main.chcc[no2].type == 54)
            {
                return;
            }
            if (Main.chcc[no2].Baloon == null)
            {
                Main.chcc[no2].Baloon = FindDeep(Main.ch[no2], "characterUI");
            }
            if (Main.chcc[no2].Fukidasi == null)
            {
                // Searches only under the balloon resolved in the previous step, so that step has
                // to come first.
                Main.chcc[no2].Fukidasi = FindDeep(Main.chcc[no2].Baloon, "FukidasiImage");
            }
            if (Main.chcc[no2].FukidasiImage == null)
            {
                // Uses the same child name as `Fukidasi` but searches the whole character and
                // keeps the `SpriteRenderer` rather than the object.
                Main.chcc[no2].FukidasiImage = FindDeep(Main.ch[no2], "FukidasiImage").GetComponent<SpriteRenderer>();
            }
            // Each emotion sprite is cached twice, as its renderer and as its transform, both
            // found by the same child name.
            if (Main.chcc[no2].SmileImage == null)
            {
                Main.chcc[no2].SmileImage = FindDeep(Main.ch[no2], "SmileImage").GetComponent<SpriteRenderer>();
            }
            if (Main.chcc[no2].SmileTransform == null)
            {
                Main.chcc[no2].SmileTransform = FindDeep(Main.ch[no2], "SmileImage").transform;
            }
            if (Main.chcc[no2].NamidaImage == null)
            {
                Main.chcc[no2].NamidaImage = FindDeep(Main.ch[no2], "NamidaImage").GetComponent<SpriteRenderer>();
            }
            if (Main.chcc[no2].NamidaTransform == null)
            {
                Main.chcc[no2].NamidaTransform = FindDeep(Main.ch[no2], "NamidaImage").transform;
            }
            if (Main.chcc[no2].WarnImage == null)
            {
                Main.chcc[no2].WarnImage = FindDeep(Main.ch[no2], "WarnImage").GetComponent<SpriteRenderer>();
            }
            if (Main.chcc[no2].WarnTransform == null)
            {
                Main.chcc[no2].WarnTransform = FindDeep(Main.ch[no2], "WarnImage").transform;
            }
            if (Main.chcc[no2].fukidasi == null)
            {
                Main.chcc[no2].fukidasi = FindDeep(Main.ch[no2], "FukidasiText").GetComponent<TextMesh>();
            }
            if (Main.chcc[no2].StatusText == null)
            {
                // Both the status text and its outline copy are cached.
                Main.chcc[no2].StatusText = FindDeep(Main.ch[no2], "StatusText").GetComponent<TextMesh>();
            }
            if (Main.chcc[no2].StatusTextOutline == null)
            {
                Main.chcc[no2].StatusTextOutline = FindDeep(Main.ch[no2], "StatusTextOutline").GetComponent<TextMesh>();
            }
            if (Main.chcc[no2].heart == null)
            {
                Main.chcc[no2].heart = FindDeep(Main.ch[no2], "HeartParticle").GetComponent<ParticleSystem>();
            }
            // アームバンドを生成する。
            if (Main.chcc[no2].isArmBand && Main.chcc[no2].armBand == null && FindDeep(Main.ch[no2], "LeftArm") != null)
            {
                // The `LeftArm` bone was confirmed to exist in the condition above, and the
                // armband is parented to it.
                Transform ab_target = FindDeep(Main.ch[no2], "LeftArm").transform;
                // Instantiating under `ab_target` makes the armband follow the arm. The world
                // position given here is overridden by the local offset set just below.
                GameObject ab = (GameObject)Instantiate(Resources.Load("Yandere/ArmBand"), Vector3.zero, Quaternion.identity, ab_target);
                // Unity appends `(Clone)` to instantiated names, and it is stripped here so the
                // object keeps the prefab name.
                ab.name = ab.name.Replace("(Clone)", "");
                // A fixed local offset and rotation relative to the `LeftArm` bone place the band
                // on the upper arm.
                ab.transform.localPosition = new Vector3(-0.08f, -0.008f, 0.003f);
                ab.transform.localRotation = Quaternion.Euler(-85.36f, 194.9f, 73.9f);
                // Caching the renderer makes the `armBand == null` check above false on later
                // calls, so the band is built only once. Later calls just re-enable it at the top
                // of this method.
                Main.chcc[no2].armBand = ab.GetComponent<MeshRenderer>();
                Main.chcc[no2].armBand.enabled = true;
                // The material is chosen by `clubNo`: 100 uses `armBands[2]`, 101 and 102 both use
                // `armBands[3]`, 110 uses `armBands[1]`, and any other value, such as 3, uses
                // `armBands[0]`. The table is read from this instance's `main`, not from the
                // character being set up.
                if (Main.chcc[no2].clubNo == 100)
                {
                    Main.chcc[no2].armBand.sharedMaterial = main.armBands[2];
                }
                else if (Main.chcc[no2].clubNo == 101)
                {
                    Main.chcc[no2].armBand.sharedMaterial = main.armBands[3];
                }
                else if (Main.chcc[no2].clubNo == 102)
                {
                    Main.chcc[no2].armBand.sharedMaterial = main.armBands[3];
                }
                else if (Main.chcc[no2].clubNo == 110)
                {
                    Main.chcc[no2].armBand.sharedMaterial = main.armBands[1];
                }
                else
                {
                    Main.chcc[no2].armBand.sharedMaterial = main.armBands[0];
                }
            }
        }
    }
}
