/*
 * Runs Main's one-time scene setup. It links the Main2 component, gives each lock slot a locked or
 * unlocked sprite from env1.lockItem, and switches features off according to iOS and caniOS(). It
 * seeds the random generator, creates and saves a three-character env1.uniqueStr when one is
 * missing, picks the first weather timer, hides marker meshes and numbers the house objects. It
 * then activates the canvas panels so GameObject.Find can reach their buttons, routes every click
 * to onButtonClick with a group code and an index, and hides the panels again. Last, it dresses
 * character 2 and sets loadComplete and loadComplete2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere {
    public partial class Main : MonoBehaviour {
        void Start () {
            // The root object is looked up only when no Main2 reference is set yet and an object
            // named Main2 exists at the scene root. Otherwise main2 stays as it is.
            if (main2 == null && GameObject.Find ("/Main2")) {
                main2 = GameObject.Find ("/Main2").GetComponent <Main2>();
            }
            // The count starts from zero, so it only reflects slots whose stored state is 1 on
            // this run.
            unLockCount = 0;
            // A slot is skipped when its index is above 60, when its Image is null, or when
            // env1.lockItem has no entry for it. At most 61 slots, indices 0 through 60, are ever
            // updated.
            for (var i = 0; i < LockItems.Length; i++) {
                if (i > 60) {
                    continue;
                }
                if (LockItems [i] == null) {
                    continue;
                }
                if (i >= env1.lockItem.Length) {
                    continue;
                }
                // State 0 shows the locked sprite. State 1 shows the unlocked sprite and adds to
                // the count. Any other value leaves the slot's sprite unchanged and uncounted.
                if (env1.lockItem [i] == 0 && LockItems [i] != null) {
                    LockItems [i].sprite = LockSprite;
                }
                if (env1.lockItem [i] == 1 && LockItems [i] != null) {
                    LockItems [i].sprite = UnLockSprite;
                    unLockCount++;
                }
            }
            Debug.Log ("UnLock=" + unLockCount);
            // GameObject.Find only returns active objects, so these panels are switched on before
            // Button20 and the Game and Chat children are looked up below.
            SetActive (canvas, "SetupMenu", true);
            SetActive (canvas, "Game", true);
            SetActive (canvas, "Chat", true);
            SetActive (canvas, "Ghost", true);
            GameObject.Find ("/Canvas/SetupMenu/Button20").SetActive (false);
            // On iOS, chat is turned off in env1 and its buttons are hidden. The chat fields and
            // routines are never fetched in that case, and the later chat and ghost button wiring
            // is skipped as well.
            if (iOS) {
                env1.chatOnOff = false;
                GameObject.Find ("/Canvas/Game/Button8").SetActive (false);
                GameObject.Find ("/Canvas/Game/Button9").SetActive (false);
                GameObject.Find ("/Canvas/SetupMenu/Button51").SetActive (false);
                GameObject.Find ("/Canvas/SetupMenu/Button50").SetActive (false);
            } else {
                GameObject.Find ("/Canvas/Game/Button8").SetActive (true);
                GameObject.Find ("/Canvas/Game/Button9").SetActive (true);
                // These references are cached once here, because the chat panels are deactivated
                // near the end of this method and Find could no longer reach them.
                ChatNameField = GameObject.Find ("/Canvas/Chat/NameField").GetComponent <InputField>();
                ChatTextField = GameObject.Find ("/Canvas/Chat/TextField").GetComponent <InputField>();
                ChatText = GameObject.Find ("/Canvas/Chat/Text").GetComponent <Text>();
                // The previous chat text starts out empty.
                preChatText = string.Empty;
                GhostNameField = GameObject.Find ("/Canvas/Ghost/NameField").GetComponent <InputField>();
                // Only the values returned by ChatUpdate, UserUpdate and CmdUpdate are stored
                // here. None of them is passed to StartCoroutine in this method.
                chatRoutine = ChatUpdate ();
                ghostRoutine = UserUpdate ();
                cmdRoutine = CmdUpdate ();
            }
            // When caniOS() is false, blood is turned off both in the running flag and in env1,
            // the Items and ShopItems roots and three setup buttons are hidden, and three missionJ
            // entries are overwritten with fixed strings. missionJ must have at least 43 entries.
            if (!caniOS ()) {
                BloodOk = false;
                env1.BloodOK2 = false;
                // After this, GameObject.Find("/Items") returns null for the rest of the session
                // unless the object is reactivated through a kept reference.
                GameObject.Find ("/Items").SetActive (false);
                GameObject.Find ("/ShopItems").SetActive (false);
                GameObject.Find ("/Canvas/SetupMenu/Button13").SetActive (false);
                GameObject.Find ("/Canvas/SetupMenu/Button37").SetActive (false);
                GameObject.Find ("/Canvas/SetupMenu/Button49").SetActive (false);
                missionJ [36] = "1";
                missionJ [39] = "5";
                missionJ [42] = "30";
            }
            // The play time and the BGM mode are reset before the first track, se19, starts.
            appTime = 0.0f;
            BGMmode = 0;
            playBGM (se19);
            // The seed comes from the millisecond part of the current time, which lies between 0
            // and 999. So at most 1000 distinct random sequences can follow from it.
            Random.InitState (System.DateTime.Now.Millisecond);
            // The pool holds 62 characters: 26 lowercase letters, 26 uppercase letters and 10
            // digits.
            string test = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // An id is created only when the stored one has two or fewer characters. An existing
            // longer id is kept. The integer Random.Range excludes its upper bound, so each pick
            // is an index from 0 to 61. The new value is written out through envSave at once, so
            // later launches reuse it.
            if (env1.uniqueStr.Length <= 2) {
                env1.uniqueStr = test.Substring (Random.Range (0, test.Length), 1) + test.Substring (Random.Range (0, test.Length), 1) + test.Substring (Random.Range (0, test.Length), 1);
                envSave ();
            }
            // A draw from 0 to 9999 below 2000 happens about 20% of the time. In that case the
            // timer is set between 120 and 300. Otherwise it is set between 1200 and 3600.
            if (Random.RandomRange (0, 10000) < 2000) {
                weatherTimer = Random.RandomRange (120.0f, 300.0f);
            } else {
                weatherTimer = Random.RandomRange (1200.0f, 3600.0f);
            }
            // The audio source takes the volume stored in env1.vol1.
            audioSource.volume = env1.vol1;
            // Objects tagged Respawn keep their transforms in the scene, but their meshes are
            // hidden. Objects without a MeshRenderer are left alone.
            GameObject[] objects2 = GameObject.FindGameObjectsWithTag ("Respawn");
            foreach (GameObject item in objects2) {
                if (item.GetComponent <MeshRenderer>()) {
                    item.GetComponent <MeshRenderer>().enabled = false;
                }
            }
            objects2 = GameObject.FindGameObjectsWithTag ("House");
            // q is the next free slot in myHome. Every House-tagged object is written to
            // myHome[q], but q only advances when that object has a house component, which also
            // gets q as its number. For example, with objects A(house), B(no house) and C(house):
            // A goes to slot 0 with no 0, B is written to slot 1, then C overwrites slot 1 with no
            // 1.
            int q = 0;
            foreach (GameObject item2 in objects2) {
                myHome [q] = item2.transform;
                if (item2.GetComponent <MeshRenderer>()) {
                    item2.GetComponent <MeshRenderer>().enabled = false;
                }
                house toHouse = item2.GetComponent <house>();
                if (toHouse != null) {
                    toHouse.no = q;
                    q++;
                }
            }
            // The confirmation mode starts at 0 and the sky starts with the morning skybox.
            KakuninMode = 0;
            RenderSettings.skybox = skyboxMorning;
            // This pool object must exist, because its renderer is fetched without a null check.
            // Only its mesh is hidden.
            GameObject.Find ("/SCHOOL_ALL/pool/poolNavMesh").GetComponent <MeshRenderer>().enabled = false;
            // The status and message Text components are cached while the Game panel is active.
            StatusText = GameObject.Find ("/Canvas/Game/StatusText").GetComponent <Text>();
            text = GameObject.Find ("/Canvas/Game/Text").GetComponent <Text>();
            busStop = GameObject.Find ("/WayPoint/busStop");
            // Every panel that has buttons is switched on here so the Find calls below can resolve
            // them. The matching switch-off follows the wiring. TopMenu is not in that later list,
            // so it stays visible.
            SetActive (canvas, "TopMenu", true);
            SetActive (canvas, "SetupMenu", true);
            SetActive (canvas, "Move", true);
            SetActive (canvas, "Game", true);
            SetActive (canvas, "Kakunin", true);
            SetActive (canvas, "Mission", true);
            SetActive (canvas, "SmartPhone", true);
            SetActive (canvas, "Chat", true);
            SetActive (canvas, "Ghost", true);
            SetActive (canvas, "Kuji", true);
            // setButton, setOutline and setSnow(0) run while all these panels are active.
            setButton ();
            setOutline ();
            setSnow (0.0f);
            // Each listener gets fresh locals, no and no2, set on every pass. In C# the loop
            // variable i of a for loop is one shared variable, so a lambda that captured i
            // directly would see its final value on every button. The first argument is the
            // panel's group code; here TopMenu uses 1.
            for (int i = 1; i <= 20; i++) {
                if (GameObject.Find ("/Canvas/TopMenu/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/TopMenu/Button" + i).GetComponent <Button>();
                    int no = 1;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            // SetupMenu buttons use group code 2 and are tried from 1 up to maxPlayer. Missing
            // names are skipped.
            for (int i = 1; i <= maxPlayer; i++) {
                if (GameObject.Find ("/Canvas/SetupMenu/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/SetupMenu/Button" + i).GetComponent <Button>();
                    int no = 2;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            // Game buttons use group code 0, and Kakunin buttons use group code 3, for indices 1
            // through 10.
            for (int i = 1; i <= 10; i++) {
                if (GameObject.Find ("/Canvas/Game/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/Game/Button" + i).GetComponent <Button>();
                    int no = 0;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            for (int i = 1; i <= 10; i++) {
                if (GameObject.Find ("/Canvas/Kakunin/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/Kakunin/Button" + i).GetComponent <Button>();
                    int no = 3;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            {
                // The single Mission button uses group code 4. Unlike the loops, it is looked up
                // without a null check, so the object must exist.
                Button work = GameObject.Find ("/Canvas/Mission/Button1").GetComponent <Button>();
                int no = 4;
                int no2 = 1;
                work.onClick.AddListener (() => onButtonClick (no, no2));
            }
            // SmartPhone buttons use group code 5, for indices 1 through 10.
            for (int i = 1; i <= 10; i++) {
                if (GameObject.Find ("/Canvas/SmartPhone/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/SmartPhone/Button" + i).GetComponent <Button>();
                    int no = 5;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            // Every accessory entry in the TopMenu scroll view sends group code 8 with its own
            // fixed index. The indices jump from 10 to 15, and each object named here must exist,
            // because GetComponent is called on the Find result directly.
            Button button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/NekoMimi01/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 2));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/NekoMimi02/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 3));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/SatomiHair01/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 4));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/BlackBlue/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 5));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Black/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 6));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/BlackPink/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 7));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/BlackWhite/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 8));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/PinkBlue/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 9));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Pink/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 10));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/SkyBlue/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 15));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 16));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone (1)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 17));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone (2)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 18));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone (3)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 19));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone (4)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 20));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Headphone (5)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 21));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/KohakuHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 22));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/helmet/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 23));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/HairBand/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 24));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/SakuraHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 25));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/NaokoHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 26));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/LongSkirt/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 27));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/zHair1/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 28));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/zHair2/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 29));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/PoliceCap/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 30));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 31));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (1)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 32));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (2)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 33));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (3)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 34));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (4)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 35));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (5)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 36));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ribbon (6)/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 37));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/NekoMimi03/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 38));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/AiHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 39));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/RikoHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 40));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/HoshiHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 41));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Scarf/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 42));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/LongPonny/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 43));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Ponny/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 44));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/XmasHat/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 45));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Mask/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 46));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Mask2/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 47));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/Mask3/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 48));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/LongTwin/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 49));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/NurseCap/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 50));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/BigRibbon/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 51));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/VeryLong/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 52));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/KazukoHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 53));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/FayeHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 54));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/HairBand2/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 55));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/FoxEar/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 56));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/WitchCap/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 57));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/AkiHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 58));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/AkiLong/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 59));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/MerylHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 60));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/TsuyuHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 61));
            button = GameObject.Find ("/Canvas/TopMenu/ScrollView/Content/KaoruHair/Button").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (8, 62));
            // The Chat buttons, with group code 10, and the Ghost buttons, with group code 11, are
            // only wired when the platform is not iOS. This matches the branch above, where those
            // panels' fields are cached.
            if (!iOS) {
                button = GameObject.Find ("/Canvas/Chat/Button").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (10, 1));
                button = GameObject.Find ("/Canvas/Chat/Button (1)").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (10, 2));
                button = GameObject.Find ("/Canvas/Chat/Button (2)").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (10, 3));
                button = GameObject.Find ("/Canvas/Ghost/Button").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (11, 1));
                button = GameObject.Find ("/Canvas/Ghost/Button (1)").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (11, 2));
                button = GameObject.Find ("/Canvas/Ghost/Button (2)").GetComponent <Button>();
                button.onClick.AddListener (() => onButtonClick (11, 3));
            }
            // Move buttons use group code 12 and are tried up to maxPlayer. The null check covers
            // the object only, so any Move button that exists must carry a Button component.
            for (int i = 1; i <= maxPlayer; i++) {
                if (GameObject.Find ("/Canvas/Move/Button" + i) != null) {
                    button = GameObject.Find ("/Canvas/Move/Button" + i).GetComponent <Button>();
                    int no = 12;
                    int no2 = i;
                    button.onClick.AddListener (() => onButtonClick (no, no2));
                }
            }
            // The ten Kuji buttons use group code 13. Indices 1 to 8 go to Button (1) through
            // Button (8), and Button2 and Button3 get 9 and 10.
            button = GameObject.Find ("/Canvas/Kuji/Button (1)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 1));
            button = GameObject.Find ("/Canvas/Kuji/Button (2)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 2));
            button = GameObject.Find ("/Canvas/Kuji/Button (3)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 3));
            button = GameObject.Find ("/Canvas/Kuji/Button (4)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 4));
            button = GameObject.Find ("/Canvas/Kuji/Button (5)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 5));
            button = GameObject.Find ("/Canvas/Kuji/Button (6)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 6));
            button = GameObject.Find ("/Canvas/Kuji/Button (7)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 7));
            button = GameObject.Find ("/Canvas/Kuji/Button (8)").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 8));
            button = GameObject.Find ("/Canvas/Kuji/Button2").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 9));
            button = GameObject.Find ("/Canvas/Kuji/Button3").GetComponent <Button>();
            button.onClick.AddListener (() => onButtonClick (13, 10));
            // Talk is activated separately, only for the span of its wiring loop, which uses group
            // code 14 for indices 1 through 12. It is switched off again right after.
            SetActive (canvas, "Talk", true);
            for (int i = 1; i <= 12; i++) {
                if (GameObject.Find ("/Canvas/Talk/Button" + i) != null) {
                    Button work = GameObject.Find ("/Canvas/Talk/Button" + i).GetComponent <Button>();
                    int no = 14;
                    int no2 = i;
                    if (work != null) {
                        work.onClick.AddListener (() => onButtonClick (no, no2));
                    }
                }
            }
            SetActive (canvas, "Talk", false);
            // The panels opened for lookup are hidden again, so the scene starts on the TopMenu
            // panel. Their listeners stay attached while the panels are inactive.
            SetActive (canvas, "SetupMenu", false);
            SetActive (canvas, "Move", false);
            SetActive (canvas, "Mission", false);
            SetActive (canvas, "Game", false);
            SetActive (canvas, "Kakunin", false);
            SetActive (canvas, "SmartPhone", false);
            SetActive (canvas, "Chat", false);
            SetActive (canvas, "Ghost", false);
            SetActive (canvas, "Kuji", false);
            // Character 2 is turned to a yaw of -100 degrees after setCharaStatus(0).
            setCharaStatus (0);
            ch [2].transform.rotation = Quaternion.Euler (0.0f, -100.0f, 0.0f);
            // hatNo is one-based, and 0 means no hat, so hat 1 loads hats[0] from the Resources
            // folder hats. If loading does not produce a GameObject, nothing is equipped.
            if (chcc [2].hatNo >= 1) {
                GameObject obj = Instantiate (Resources.Load ("hats/" + hats [chcc [2].hatNo - 1])) as GameObject;
                if (obj != null) {
                    // Unity appends "(Clone)" to instantiated names. It is stripped so the
                    // equipped accessory keeps its asset name.
                    obj.name = obj.name.Replace ("(Clone)", string.Empty);
                    chcc [2].AcceEquip (obj);
                }
            }
            // nekoMimi 1 picks gameItems[8] and 2 picks gameItems[9]. Any other value of 1 or more
            // picks gameItems[10].
            if (chcc [2].nekoMimi >= 1) {
                GameObject gameObject2;
                if (chcc [2].nekoMimi == 1) {
                    gameObject2 = Instantiate (gameItems [8]);
                } else {
                    if (chcc [2].nekoMimi == 2) {
                        gameObject2 = Instantiate (gameItems [9]);
                    } else {
                        gameObject2 = Instantiate (gameItems [10]);
                    }
                }
                if (gameObject2 != null) {
                    gameObject2.name = gameObject2.name.Replace ("(Clone)", string.Empty);
                    chcc [2].AcceEquip (gameObject2);
                }
            }
            // The hair, orientation, colours, glasses and costume stored on character 2's
            // component are applied through setupHair as the last visual step.
            setupHair (2, chcc [2].hairNo, chcc [2].rev, chcc [2].hairColor, chcc [2].eyeColor, chcc [2].megane, chcc [2].cosNo);
            // Both completion flags are set only after all wiring and dressing above has run
            // without throwing.
            loadComplete = true;
            loadComplete2 = true;
            Debug.Log ("main start finished");
        }
    }
}
