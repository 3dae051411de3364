/*
 * Dispatches every UI button press through onButtonClick by panel group and button id: it toggles
 * canvas windows, changes settings held in env1, edits the look of the character at chcc index 2,
 * warps it, jumps the clock or weather, and sets lottery digits. In group 2, most settings presses
 * fall through to setButton and envSave at the end, so the button labels and the stored settings
 * follow each change; branches that return early skip this. changeLook steps costume, hair, eyes
 * and glasses within ranges that depend on sex and model, then rebuilds the character with
 * setupHair. The helpers cover a volume cycle, chat room cycling, copying env2 into env1,
 * coroutine wrappers for network requests, and hat and cat-ear lookups. initTables fills the item,
 * mission and per-student tables.
 */
using System.Collections;
using UnityEngine;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        // ボタン処理 group: 0=Game 1=TopMenu 2=SetupMenu 3=Kakunin 4=Mission 5=SmartPhone 8=LockItems 10=Chat 11=Ghost 12=Move 13=Kuji 14=Talk
        public void onButtonClick(int group, int b)
        {
            if (group == 0)
            {
                if (b == 8)//チャット
                {
                    // Chat and Ghost behave as toggles: closing either calls chatOff, and opening
                    // starts the stored coroutine(s) for that panel.
                    if (canvas.transform.Find("Chat").gameObject.active)
                    {
                        SetActive(canvas, "Chat", false);
                        chatOff();
                    }
                    else
                    {
                        SetActive(canvas, "Chat", true);
                        StartCoroutine(chatRoutine);
                    }
                }
                else if (b == 9)//ゴースト
                {
                    if (canvas.transform.Find("Ghost").gameObject.active)
                    {
                        SetActive(canvas, "Ghost", false);
                        chatOff();
                    }
                    else
                    {
                        SetActive(canvas, "Ghost", true);
                        StartCoroutine(ghostRoutine);
                        StartCoroutine(cmdRoutine);
                    }
                }
                else if (b <= 5)//設定 ミッション 移動 スマホ TopMenuに戻る
                {
                    // Buttons 1 to 5 select a panel by b - 1, so b 3 opens Move. The panel's open
                    // flag is read before allWindowFalse closes every window, so pressing the
                    // button of an already open panel only closes it.
                    string panel = new string[] { "SetupMenu", "Mission", "Move", "SmartPhone", "Kakunin" }[b - 1];
                    bool open = canvas.transform.Find(panel).gameObject.active;
                    allWindowFalse();
                    if (!open) SetActive(canvas, panel, true);
                }
                else if (b == 10) CaptchaScreen();
            }
            else if (group == 1)
            {
                if (b == 1)//New Game
                {
                    afterLookingAd();
                }
                else if (b == 12)//New Game(ゾンビなし)
                {
                    // Sets noZombie and then starts the same new-game path as button 1.
                    noZombie = true;
                    afterLookingAd();
                }
                else if (b == 2 || b == 3)//ロードゲーム1 2
                {
                    // loadGameMode keeps which slot (2 or 3) to load before the shared start path
                    // runs.
                    loadGameMode = b;
                    afterLookingAd();
                }
                else if (b == 18)//モデル
                {
                    // Steps female models 0 to 3, then switches to male, then back to female model
                    // 0; for example, sex 0 model 3 becomes sex 1, and sex 1 becomes sex 0 model
                    // 0. The choice is saved and the scene reloaded so it takes effect.
                    if (env1.sex == 1)
                    {
                        env1.sex = 0;
                        env1.model = 0;
                    }
                    else if (env1.model < 3)
                    {
                        env1.model++;
                    }
                    else
                    {
                        env1.sex = 1;
                    }
                    chcc[2].sex = env1.sex;
                    chcc[2].model = env1.model;
                    envSave();
                    Application.LoadLevel(Application.loadedLevelName);
                }
                else if (b == 19)//帽子
                {
                    // hatNo is a 1-based index into hats, with 0 meaning no hat. The worn hat is
                    // found under ch[2] by its name and destroyed before the number advances,
                    // wrapping back to 0 after the last entry.
                    if (chcc[2].hatNo >= 1)
                    {
                        GameObject item = FindDeep(ch[2], hats[chcc[2].hatNo - 1]);
                        if (item)
                        {
                            Destroy(item);
                        }
                    }
                    chcc[2].hatNo++;
                    if (chcc[2].hatNo > hats.Length)
                    {
                        chcc[2].hatNo = 0;
                    }
                    if (chcc[2].hatNo >= 1)
                    {
                        // The new hat is loaded from Resources under hats/, and the (Clone) suffix
                        // is stripped so its name matches the hats entry that FindDeep looks for
                        // on the next press.
                        GameObject obj = Instantiate(Resources.Load("hats/" + hats[chcc[2].hatNo - 1])) as GameObject;
                        if (obj != null)
                        {
                            obj.name = obj.name.Replace("(Clone)", string.Empty);
                            chcc[2].AcceEquip(obj);
                        }
                    }
                }
                else if (b == 20)//生徒数
                {
                    // studentMax cycles -1, 6, 16, 26 and so on, adding 10 until it reaches
                    // TeacherStartNo or more, then returns to -1.
                    if (env1.studentMax == -1)
                    {
                        env1.studentMax = 6;
                    }
                    else
                    {
                        env1.studentMax += 10;
                        if (env1.studentMax >= TeacherStartNo)
                        {
                            env1.studentMax = -1;
                        }
                    }
                    setButton();
                    envSave();
                }
                else
                {
                    changeLook(b);
                }
            }
            else if (group == 2)
            {
                // Save, return-to-game and rewarded-ad buttons return early and skip the shared
                // setButton and envSave at the end.
                if (b == 1)//セーブゲーム1
                {
                    playSave(1);
                    return;
                }
                if (b == 40)//セーブゲーム2
                {
                    playSave(2);
                    return;
                }
                if (b == 18)//ゲームに戻る
                {
                    SetActive(canvas, "SetupMenu", false);
                    return;
                }
                if (b == 44)//全員復活
                {
                    // Starts reviveCharacter on each non-null character; with no return, it falls
                    // through to the shared refresh and save.
                    for (int i = 0; i < chcc.Count; i++)
                        if (chcc[i] != null) StartCoroutine(chcc[i].reviveCharacter(i));
                }
                if (b == 39)//待ち時間減少(30分)
                {
                    ads.ShowRewardedAd(1);
                    return;
                }
                // Costume, hair colour, hair style, eye colour and glasses reuse changeLook with
                // TopMenu numbering; b 7 to 11 become 5 to 9.
                if (b == 6) changeLook(15);//服装 >>
                if (b == 31) changeLook(4);//<< 服装
                if (b >= 7 && b <= 11) changeLook(b - 2);//髪色 髪型 瞳色 メガネ
                if (b == 56)//汽車
                {
                    // cars steps 0, 3, 5, 7, 10, 15, and any other value goes back to 0.
                    if (env1.cars == 0) env1.cars = 3;
                    else if (env1.cars == 3) env1.cars = 5;
                    else if (env1.cars == 5) env1.cars = 7;
                    else if (env1.cars == 7) env1.cars = 10;
                    else if (env1.cars == 10) env1.cars = 15;
                    else env1.cars = 0;
                }
                if (b == 17)//ＢＧＭ
                {
                    // Music volume goes to the main audio source, while effects volume below goes
                    // to the audio source of chcc[2].
                    env1.vol1 = nextVolume(env1.vol1);
                    audioSource.volume = env1.vol1;
                }
                if (b == 52)//ＳＥ
                {
                    env1.vol2 = nextVolume(env1.vol2);
                    chcc[2].audioSource.volume = env1.vol2;
                }
                // 1 - x flips these integer flags between 0 and 1.
                if (b == 61) env1.fpsMode = 1 - env1.fpsMode;
                if (b == 60) env1.flyMode = 1 - env1.flyMode;
                if (b == 59)//ＵＩ
                {
                    // UImode cycles 0, 1, 2 and is applied at once.
                    UImode = (UImode + 1) % 3;
                    setUImode();
                }
                if (b == 58) env1.hairPsysics = !env1.hairPsysics;
                if (b == 25)//Ｐａｄ
                {
                    axis = 1 - axis;
                    env1.axis = axis;
                }
                if (b == 26)//ＶＲ
                {
                    vr = (vr + 1) % 3;
                    // VR mode cycles 0 to 2 but is applied immediately only outside the top menu.
                    if (!isTopMenu) setVRmode();
                }
                if (b == 13) BloodOk = !BloodOk;
                if (b == 37) env1.BloodOK2 = !env1.BloodOK2;
                if (b == 62) env1.maleOn = !env1.maleOn;
                if (b == 51) env1.chatOnOff = !env1.chatOnOff;
                // ZombieSpawn cycles 0 to 4.
                if (b == 21) ZombieSpawn = (ZombieSpawn + 1) % 5;
                if (b == 36)//カメラ回転速度
                {
                    env1.cameraSpeed += 0.5f;
                    // Camera speed rises in 0.5 steps up to 3.0; the next press after 3.0 gives
                    // 3.5, which resets to 0.5.
                    if (env1.cameraSpeed > 3.0f) env1.cameraSpeed = 0.5f;
                }
                if (b == 38) env1.Fps = !env1.Fps;
                if (b == 42) env1.autoTalk = !env1.autoTalk;
                if (b == 45) env1.autoCam = !env1.autoCam;
                if (b == 43) env1.quality = (env1.quality + 1) % 3;
                if (b == 49) env1.polMax = (env1.polMax + 1) % 6;
                if (b == 50)//幽霊
                {
                    // ghostMax grows by 5 and returns to 0 once it exceeds netGhost.Length.
                    env1.ghostMax += 5;
                    if (env1.ghostMax > netGhost.Length) env1.ghostMax = 0;
                }
                if (b == 54 || b == 55)//制服
                {
                    // The uniform indexes wrap modulo 11 and 8, and they are applied to everyone
                    // only once loadComplete3 is set.
                    if (b == 54) env1.uniform = (env1.uniform + 1) % 11;
                    if (b == 55) env1.uniform2 = (env1.uniform2 + 1) % 8;
                    if (loadComplete3) setupAllUniformForce();
                }
                if (b == 53)//輪郭線
                {
                    env1.outline = !env1.outline;
                    setOutline();
                }
                if (b == 46) env1.shadow = !env1.shadow;
                if (b == 57) noZombie = !noZombie;
                // Every group-2 press that did not return refreshes the button labels and saves
                // the settings.
                setButton();
                envSave();
            }
            else if (group == 3)//TopMenuに戻りますか？
            {
                // Confirming saves the settings and reloads the current scene; any other button
                // just closes the dialog.
                if (b == 1)
                {
                    envSave();
                    Application.LoadLevel(Application.loadedLevelName);
                }
                else
                {
                    SetActive(canvas, "Kakunin", false);
                }
            }
            else if (group == 4)
            {
                SetActive(canvas, "Mission", false);
            }
            else if (group == 5)
            {
                if (b == 1)
                {
                    showTimeline(playerNo);
                }
            }
            else if (group == 8)//ロックアイテム
            {
                // The lock state of item b is read at lockItem[b - 2]. A value of 1 calls
                // setLockItems and saves; anything else shows a rewarded ad with b as its
                // argument.
                if (env1.lockItem[b - 2] == 1)
                {
                    setLockItems(b);
                    envSave();
                }
                else
                {
                    ads.ShowRewardedAd(b);
                }
            }
            else if (group == 10)//チャット
            {
                if (b == 1)
                {
                    webChat(ChatNameField.text, ChatTextField.text);
                }
                else if (b == 3)//部屋
                {
                    nextChatRoom();
                }
            }
            else if (group == 11)//ゴースト
            {
                if (b == 1)//位置更新
                {
                    webPosSendNow(GhostNameField.text);
                }
                else if (b == 2)//部屋
                {
                    nextChatRoom();
                }
            }
            else if (group == 12)//move
            {
                if (b == 18)//ゲームに戻る
                {
                    SetActive(canvas, "Move", false);
                    return;
                }
                // Each move button maps to one target object; matches are tested one by one, so
                // only the button's own id sets target.
                GameObject target = null;
                if (b == 2) target = getMyDesk(2);//自分の席
                if (b == 3) target = GameObject.Find("/WayPoint/tennis");
                if (b == 5) target = GameObject.Find("/WayPoint/pool");
                if (b == 22) target = GameObject.Find("/WayPoint/shop2");
                if (b == 27) target = GameObject.Find("WayPoint/home");
                if (b == 33) target = GameObject.Find("/WayPoint/karate");
                if (b == 35) target = GameObject.Find("/School/TeacherRoom/Chair");
                if (b == 41) target = GameObject.Find("WayPoint/Gym0");
                if (b == 48) target = GameObject.Find("/WayPoint/nurse");
                if (b == 50) target = main2.wayPoints[3];//海
                if (b == 58) target = main2.wayPoints[12];//図書室
                if (b == 61) target = main2.wayPoints[13];//神社
                if (b == 62) target = main2.wayPoints[26];//衣料品店
                if (b == 60) target = main2.wayPoints[4];//庭園
                if (b == 47) target = CafeChair[0];//カフェ
                if (b == 34) target = GameObject.Find("/WayPoint/myDress");//更衣室
                if (b == 32) target = GameObject.Find("/WayPoint/game");//視聴覚室
                if (b == 4) target = GameObject.Find("/WayPoint/rooftop");//屋上
                if (b == 24) target = GameObject.Find("/WayPoint/gate");//正門
                if (b == 51) target = GameObject.Find("/WayPoint/mountain");//山
                if (b == 56) target = GameObject.Find("/WayPoint/park");//公園
                // A name that is not found leaves target null, so no warp happens. The day, time
                // and weather buttons below are checked separately.
                if (target != null)
                {
                    warp(chcc[2], target.transform.position);
                }
                if (b == 19)//翌日
                {
                    NextDay();
                }
                if (b == 59)//休日
                {
                    // Adds just enough days that (day + 1) % 7 equals 5 before NextDay; for day 0
                    // that is (5 - 1 + 7) % 7 = 4. The + 7 keeps the left operand of %
                    // non-negative.
                    day += (5 - (day + 1) % 7 + 7) % 7;
                    NextDay();
                }
                if (b == 28)//昼休み
                {
                    // Each time button sets datetime and timeSchedule as a pair so the two stay
                    // consistent.
                    datetime = 41400f;
                    timeSchedule = 5f;
                }
                if (b == 29)//部活時間
                {
                    datetime = 53100f;
                    timeSchedule = 8f;
                }
                if (b == 30)//放課後
                {
                    datetime = 64800f;
                    timeSchedule = 9f;
                }
                if (b == 52) Sunny();//晴れ
                if (b == 53) ThunderStorm();//雷雨
                if (b == 54) Rainny();//雨
                if (b == 55)//お天気雨
                {
                    Rainny();
                    // Sun shower: Rainny runs first, then whether is forced back to 0.
                    whether = 0;
                }
            }
            else if (group == 13)//宝くじ
            {
                if (b <= 8)
                {
                    // Buttons 1 to 8 work in pairs per digit: odd b adds 1 and even b adds 9,
                    // which is one down modulo 10. For example, b 4 on a second digit of 0 gives
                    // 9.
                    int step = b % 2 == 1 ? 1 : 9;
                    if (b <= 2) kujiNumber1 = (kujiNumber1 + step) % 10;
                    else if (b <= 4) kujiNumber2 = (kujiNumber2 + step) % 10;
                    else if (b <= 6) kujiNumber3 = (kujiNumber3 + step) % 10;
                    else kujiNumber4 = (kujiNumber4 + step) % 10;
                    // The four digits form one number, shown with leading zeros; digits 0, 4, 2, 7
                    // display as "0427".
                    kujiNumber = kujiNumber1 * 1000 + kujiNumber2 * 100 + kujiNumber3 * 10 + kujiNumber4;
                    GameObject.Find("/Canvas/Kuji/Text (1)").GetComponent<UnityEngine.UI.Text>().text = kujiNumber.ToString("0000");
                }
                else if (b == 9)
                {
                    // The purchase sends kujiNumber.ToString(), which has no padding, so 0427 is
                    // sent as "427".
                    webBuyKuji(kujiNumber.ToString());
                    kujiWindow(false);
                }
                else
                {
                    kujiWindow(false);
                    // Cancelling releases both the character at index 2 and the one at reimuNo
                    // from wait and isKuji.
                    chcc[2].wait = false; chcc[2].isKuji = false;
                    chcc[reimuNo].wait = false; chcc[reimuNo].isKuji = false;
                }
            }
            else if (group == 14)
            {
                talkWindowButtonClick(b);
            }
        }

        // TopMenuの番号 4,15=服装 5=髪色 6,7=髪型 8=瞳色 9=メガネ
        private void changeLook(int b)
        {
            // Edits chcc[2] directly; any b not listed below returns without rebuilding.
            Character c = chcc[2];
            if (b == 15)
            {
                c.cosNo++;
                // Going forward, female costumes jump from 13 to 30, then wrap to 0 past the
                // model's limit. Female model 3 is always 0, and male wraps after 10.
                if (c.sex == 0 && c.cosNo == 13) c.cosNo = 30;
                if (c.sex == 0 && c.model == 0 && c.cosNo > cosNoMax) c.cosNo = 0;
                if (c.sex == 0 && c.model == 1 && c.cosNo > cosNoMax1) c.cosNo = 0;
                if (c.sex == 0 && c.model == 2 && c.cosNo >= naokoMaterials.Length) c.cosNo = 0;
                if (c.sex == 0 && c.model == 3) c.cosNo = 0;
                if (c.sex == 1 && c.cosNo > 10) c.cosNo = 0;
            }
            else if (b == 4)
            {
                c.cosNo--;
                // Going back mirrors the jump (29 becomes 12). Below 0 it wraps to the model's
                // last costume, or stays 0 for female model 3.
                if (c.sex == 0 && c.cosNo == 29) c.cosNo = 12;
                if (c.cosNo < 0)
                {
                    c.cosNo = 0;
                    if (c.sex == 1) c.cosNo = 10;
                    else if (c.model == 0) c.cosNo = cosNoMax;
                    else if (c.model == 1) c.cosNo = cosNoMax1;
                    else if (c.model == 2) c.cosNo = naokoMaterials.Length - 1;
                }
            }
            else if (b == 5)
            {
                c.hairColor++;
                // Hair colour wraps to 0 after 12 for female and after 4 for male.
                if (c.sex == 0 && c.hairColor >= 13) c.hairColor = 0;
                if (c.sex == 1 && c.hairColor > 4) c.hairColor = 0;
            }
            else if (b == 6)
            {
                c.hairNo--;
                // Going down, female styles skip from 31 to 16 and wrap from 0 to 33, so the
                // usable range is 1 to 16 plus 32 and 33. Male wraps from below 0 to 3.
                if (c.sex == 0 && c.hairNo == 31) c.hairNo = 16;
                else if (c.sex == 0 && c.hairNo < 1) c.hairNo = 33;
                else if (c.sex == 1 && c.hairNo < 0) c.hairNo = 3;
            }
            else if (b == 7)
            {
                c.hairNo++;
                // Going up mirrors the steps down: female 17 becomes 32, 34 wraps to 1, and male
                // wraps from 4 to 0.
                if (c.sex == 0 && c.hairNo == 17) c.hairNo = 32;
                else if (c.sex == 0 && c.hairNo >= 34) c.hairNo = 1;
                else if (c.sex == 1 && c.hairNo >= 4) c.hairNo = 0;
            }
            else if (b == 8)
            {
                c.eyeColor++;
                // Eye colour wraps after 12 for female and after 7 for male; glasses below cycle 0
                // to 4 for both.
                if (c.sex == 0 && c.eyeColor > 12) c.eyeColor = 0;
                if (c.sex == 1 && c.eyeColor > 7) c.eyeColor = 0;
            }
            else if (b == 9)
            {
                c.megane++;
                if (c.megane > 4) c.megane = 0;
            }
            else
            {
                return;
            }
            // Every handled change rebuilds hair, eyes, glasses and costume on character 2 from
            // its current fields.
            setupHair(2, c.hairNo, c.rev, c.hairColor, c.eyeColor, c.megane, c.cosNo);
        }

        // 音量 100% → 70% → 30% → 消音
        private float nextVolume(float vol)
        {
            // Cycles 1 to 0.7 to 0.3 to 0; any value other than those three, including 0, returns
            // 1.
            if (vol == 1f) return 0.7f;
            if (vol == 0.7f) return 0.3f;
            if (vol == 0.3f) return 0f;
            return 1f;
        }

        private void nextChatRoom()
        {
            // Chat rooms cycle 0 to 4, and the change is shown and saved at once.
            env1.chatRoomNo++;
            if (env1.chatRoomNo > 4) env1.chatRoomNo = 0;
            setButton();
            envSave();
        }

        /// <summary>
        /// Copies settings field by field from env2 into env1. Arrays copy only the overlap of both
        /// lengths, so entries past a shorter env2 array keep their env1 values.
        /// </summary>
        private void envCopy()
        {
            env1.uuid = env2.uuid;
            env1.axis = env2.axis;
            env1.BloodOK = env2.BloodOK;
            env1.ZombieSpawn = env2.ZombieSpawn;
            env1.playCount = env2.playCount;
            env1.rotateSpeed = env2.rotateSpeed;
            env1.cameraSpeed = env2.cameraSpeed;
            env1.autoCameraSpeed = env2.autoCameraSpeed;
            env1.sex = env2.sex;
            env1.hairNo = env2.hairNo;
            env1.rev = env2.rev;
            env1.hairColor = env2.hairColor;
            env1.megane = env2.megane;
            env1.eyeColor = env2.eyeColor;
            env1.cosNo = env2.cosNo;
            env1.clubNo = env2.clubNo;
            env1.Fps = env2.Fps;
            env1.zombieKillerCount = env2.zombieKillerCount;
            for (int i = 0; i < env2.email.Length && i < env1.email.Length; i++)
            {
                env1.email[i] = env2.email[i];
            }
            for (int i = 0; i < env2.lockItem.Length && i < env1.lockItem.Length; i++)
            {
                env1.lockItem[i] = env2.lockItem[i];
            }
            env1.userName = env2.userName;
            env1.greenTimer = env2.greenTimer;
            env1.BloodOK2 = env2.BloodOK2;
            env1.autoTalk = env2.autoTalk;
            env1.quality = env2.quality;
            env1.autoCam = env2.autoCam;
            env1.shadow = env2.shadow;
            env1.polMax = env2.polMax;
            env1.chatUserName = env2.chatUserName;
            env1.chatRoomNo = env2.chatRoomNo;
            env1.uniqueStr = env2.uniqueStr;
            env1.ghostMax = env2.ghostMax;
            env1.loverName = env2.loverName;
            env1.chatOnOff = env2.chatOnOff;
            env1.model = env2.model;
            env1.vol1 = env2.vol1;
            env1.vol2 = env2.vol2;
            env1.outline = env2.outline;
            env1.uniform = env2.uniform;
            env1.uniform2 = env2.uniform2;
            env1.cars = env2.cars;
            env1.kujiTimer = env2.kujiTimer;
            env1.kujiTimer2 = env2.kujiTimer2;
            env1.hatNo = env2.hatNo;
            env1.nekoMimi = env2.nekoMimi;
            env1.hairPsysics = env2.hairPsysics;
            env1.studentMax = env2.studentMax;
            env1.flyMode = env2.flyMode;
            env1.fpsMode = env2.fpsMode;
            env1.maleOn = env2.maleOn;
        }

        // ゴースト受信
        private IEnumerator UserUpdate()
        {
            // These wrappers only return another coroutine; the caller has to start it.
            return LoadNet();
        }

        // アイテム受信
        private IEnumerator CmdUpdate()
        {
            return SetNet();
        }

        // 宝くじ購入
        private IEnumerator HttpGetKuji(string url)
        {
            return GotKuji(url);
        }

        // 宝くじ番号
        private IEnumerator HttpGetKuji2(string url)
        {
            return Kuji(url);
        }

        public bool isHat(string name)
        {
            // True for any name found in hats, because hatNo returns 0 only when the name is
            // absent.
            return hatNo(name) >= 1;
        }

        public int hatNo(string name)
        {
            // Returns the 1-based position in hats, matching the 0 = no hat convention used by the
            // hat button.
            for (int i = 0; i < hats.Length; i++)
            {
                if (hats[i] == name)
                {
                    return i + 1;
                }
            }
            return 0;
        }

        public bool isNekoMimi(string name)
        {
            return nekoMimiNo(name) >= 1;
        }

        public int nekoMimiNo(string name)
        {
            // Only these three exact names count as cat ears; the returned number is 1 to 3.
            if (name == "Neko01") return 1;
            if (name == "Neko02") return 2;
            if (name == "Neko03") return 3;
            return 0;
        }

        // データ
        private void initTables()
        {
            foods = itemGetter.foods;
            weapons = itemGetter.weapons;
            items = itemGetter.items;
            // hats/ の帽子 (ロックアイテムのXmasHat,PoliceCap,witchCapは除く)
            hats = new string[] { "ArmyHat", "CapHat", "CowboyHat", "EarFlapsHat", "WinterHat", "SunHat", "Hat", "Hat2", "Hat3", "Tsuyu_hat" };
            // Both weekday arrays start with Monday at index 0.
            weekly = new string[] { "月", "火", "水", "木", "金", "土", "日" };
            weeklyE = new string[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };

            // ミッション 名前,円,GP
            missionMax = 25;
            // Three strings per mission; for example, mission 12 uses slots 36, 37 and 38.
            missionJ = new string[missionMax * 3];
            missionE = new string[missionMax * 3];
            // Each slot starts as an empty name with "0" yen and "0" GP, so missions not set
            // below, such as 4, stay blank.
            for (int i = 0; i < missionMax * 3; i += 3)
            {
                missionJ[i] = missionE[i] = string.Empty;
                missionJ[i + 1] = missionE[i + 1] = "0";
                missionJ[i + 2] = missionE[i + 2] = "0";
            }
            setMission(0, "自分の席に座る", "坐在自己的座位上", 500, 5);
            setMission(1, "自分の席で勉強する", "在自己的座位上学习", 500, 5);
            setMission(2, "褒める", "表扬别人", 500, 5);
            setMission(3, "売店で食品を買う", "在商店买食物", 500, 5);
            setMission(5, "人の物を取る", "拿走别人的东西", 1000, 10);
            setMission(11, "ゾンビを治す", "治好僵尸", 3000, 30);
            setMission(12, "1人倒す", "打倒1人", 1000, 10);
            setMission(13, "5人倒す", "打倒5人", 3000, 30);
            setMission(14, "30人倒す", "打倒30人", 10000, 100);
            setMission(16, "部活に入る", "加入社团", 1000, 10);
            setMission(18, "連絡先を交換する", "交换联系方式", 1000, 10);
            setMission(24, "知力100", "智力100", 5000, 50);

            // 生徒の名前,髪,瞳,メガネ,部活
            int[] leaderNo = { -1, 18, 7, 22, 21, 46, 12, 35, 16, 40 };
            // nameNo and hairEyeColor hold two entries per student, revMeganeClubNo three (rev,
            // glasses flag, club) and hairNo one, all indexed by student number up to
            // TeacherStartNo.
            nameNo = new int[TeacherStartNo * 2];
            hairEyeColor = new int[TeacherStartNo * 2];
            revMeganeClubNo = new int[TeacherStartNo * 3];
            hairNo = new int[TeacherStartNo];
            for (int k = 0; k < TeacherStartNo; k++)
            {
                nameNo[2 * k] = k;
                nameNo[2 * k + 1] = k;
                // Hair styles cycle 1 to 4 by student number.
                hairNo[k] = 1 + k % 4;
                hairEyeColor[2 * k] = k % 5;
                hairEyeColor[2 * k + 1] = k % 8;
                revMeganeClubNo[3 * k] = k % 2;
                // Only students whose number ends in 3 get glasses.
                revMeganeClubNo[3 * k + 1] = (k % 10 == 3) ? 1 : 0;
                // The default club is 1 + k % 9, so student 9 gets 1 and student 8 gets 9.
                revMeganeClubNo[3 * k + 2] = 1 + k % 9;
            }
            // Each leaderNo entry then overrides its student's club with the index c, so student
            // 18 gets club 1; index 0 (-1) is skipped by starting at 1.
            for (int c = 1; c < leaderNo.Length; c++)
            {
                revMeganeClubNo[3 * leaderNo[c] + 2] = c;
            }
            // These three are written last, so they override any earlier club value for students
            // 13 to 15.
            revMeganeClubNo[3 * 13 + 2] = 100; // 生徒会長
            revMeganeClubNo[3 * 14 + 2] = 101; // 書記
            revMeganeClubNo[3 * 15 + 2] = 102; // 会計
            // Every player slot in sincho starts at 1.0.
            sincho = new float[maxPlayer];
            for (int i = 0; i < maxPlayer; i++)
            {
                sincho[i] = 1.0f;
            }
        }

        private void setMission(int no, string nameJ, string nameE, int yen, int gp)
        {
            // no * 3 is the base slot; both tables get the same yen and GP strings.
            missionJ[no * 3] = nameJ;
            missionE[no * 3] = nameE;
            missionJ[no * 3 + 1] = missionE[no * 3 + 1] = yen.ToString();
            missionJ[no * 3 + 2] = missionE[no * 3 + 2] = gp.ToString();
        }
    }
}
