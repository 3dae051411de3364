using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        public void setLockItems(int b)
        {
            if (b == 62)
            {
                chcc[2].hairNo = 40;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 61)
            {
                chcc[2].hairNo = 39;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 60)
            {
                chcc[2].hairNo = 38;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 59)
            {
                chcc[2].hairNo = 37;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 58)
            {
                chcc[2].hairNo = 36;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 57)
            {
                var item = FindDeep(ch[2], "witchCap");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("hats/witchCap"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }

            if (b == 56)
            {
                var item = FindDeep(ch[2], "FoxEar");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("FoxEar"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }

            if (b == 55)
            {
                var item = FindDeep(ch[2], "HairBand2");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("HairBand2"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }

            if (b == 54)
            {
                chcc[2].hairNo = 35;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 53)
            {
                chcc[2].hairNo = 34;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 52)
            {
                if (chcc[2].sex == 0 && chcc[2].model == 0)
                {
                    chcc[2].cosNo = 41;
                    setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                        chcc[2].cosNo);
                    chcc[2].skinRender.sharedMesh = badGirlMesh;
                }
                if (chcc[2].sex == 0 && chcc[2].model == 1)
                {
                    chcc[2].cosNo = 38;
                    setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                        chcc[2].cosNo);
                    chcc[2].skinRender.sharedMesh = badGirlMesh2;
                }
            }
            else if (b == 51)
            {
                var item = FindDeep(ch[2], "bigRibbon");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("bigRibbon"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                    chcc[2].ribbonObj = obj;
                }
            }
            else if (b == 50)
            {
                var item = FindDeep(ch[2], "Soldier_helmet");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "nurseHat");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("nurseHat"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b == 49)
            {
                chcc[2].hairNo = 31;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 2)
            {
                if (chcc[2].nekoMimi >= 1)
                {
                    var item = FindDeep(ch[2], "Neko01");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko02");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko03");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 0;
                }
                else
                {
                    var item = FindDeep(ch[2], "Neko02");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko03");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 1;
                    var obj = Instantiate((GameObject)Resources.Load("Neko02"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b == 3)
            {
                if (chcc[2].nekoMimi >= 1)
                {
                    var item = FindDeep(ch[2], "Neko01");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko02");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko03");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 0;
                }
                else
                {
                    var item = FindDeep(ch[2], "Neko01");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko03");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 2;
                    var obj = Instantiate((GameObject)Resources.Load("Neko01"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b == 38)
            {
                if (chcc[2].nekoMimi >= 1)
                {
                    var item = FindDeep(ch[2], "Neko01");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko02");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko03");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 0;
                }
                else
                {
                    var item = FindDeep(ch[2], "Neko01");
                    if (item)
                    {
                        Destroy(item);
                    }
                    item = FindDeep(ch[2], "Neko02");
                    if (item)
                    {
                        Destroy(item);
                    }
                    chcc[2].nekoMimi = 3;
                    var obj = Instantiate((GameObject)gameItems[10]);
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b == 43)
            {
                chcc[2].hairNo = 29;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 44)
            {
                chcc[2].hairNo = 30;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 42)
            {
                var item = FindDeep(ch[2], "scarf");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("scarf"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b == 41)
            {
                chcc[2].hairNo = 28;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 40)
            {
                chcc[2].hairNo = 27;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 39)
            {
                chcc[2].hairNo = 26;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 4)
            {
                chcc[2].hairNo = 17;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 22)
            {
                chcc[2].hairNo = 19;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 45)
            {
                var item = FindDeep(ch[2], "Soldier_helmet");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "Hairband");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "XmasHat");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    for (int i = 0; i < hats.Length; i++)
                    {
                        item = FindDeep(ch[2], hats[i]);
                        if (item)
                        {
                            Destroy(item);
                        }
                    }
                    var obj = Instantiate((GameObject)Resources.Load("hats/XmasHat"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }

            if (b == 46)
            {
                var item = FindDeep(ch[2], "healthMask2");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask3");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("healthMask"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            if (b == 47)
            {
                var item = FindDeep(ch[2], "healthMask");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask3");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask2");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("healthMask2"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            if (b == 48)
            {
                var item = FindDeep(ch[2], "healthMask");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask2");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "healthMask3");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)Resources.Load("healthMask3"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            if (b == 23)
            {
                var item = FindDeep(ch[2], "PoliceCap");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "Soldier_helmet");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    for (int i = 0; i < hats.Length; i++)
                    {
                        item = FindDeep(ch[2], hats[i]);
                        if (item)
                        {
                            Destroy(item);
                        }
                    }
                    var obj = Instantiate((GameObject)gameItems[12]);
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            if (b == 30)
            {
                var item = FindDeep(ch[2], "Soldier_helmet");
                if (item)
                {
                    Destroy(item);
                }
                item = FindDeep(ch[2], "PoliceCap");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    for (int i = 0; i < hats.Length; i++)
                    {
                        item = FindDeep(ch[2], hats[i]);
                        if (item)
                        {
                            Destroy(item);
                        }
                    }
                    var obj = Instantiate((GameObject)Resources.Load("hats/PoliceCap"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            if (b >= 31 && b <= 37)
            {
                bool isCreate = true;

                GameObject item = FindDeep(ch[2], "ribbon");
                if (item)
                {
                    if (b == 31)
                    {
                        isCreate = false;
                    }
                    Destroy(item);
                }

                for (int i = 1; i <= 6; i++)
                {
                    item = FindDeep(ch[2], "ribbon " + i);
                    if (item)
                    {
                        if (b - 31 == i)
                        {
                            isCreate = false;
                        }
                        Destroy(item);
                    }
                }

                if (isCreate)
                {
                    GameObject obj;
                    if (b == 31)
                    {
                        obj = Instantiate((GameObject)Resources.Load("ribbon"));
                    }
                    else
                    {
                        obj = Instantiate((GameObject)Resources.Load("ribbon " + (b - 31)));
                    }
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                    chcc[2].ribbonObj = obj;
                }
            }
            if (b == 24)
            {
                var item = FindDeep(ch[2], "Hairband");
                if (item)
                {
                    Destroy(item);
                }
                else
                {
                    var obj = Instantiate((GameObject)gameItems[0]);
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }

            if (b == 25)
            {
                chcc[2].hairNo = 22;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }

            if (b == 26)
            {
                chcc[2].hairNo = 23;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 27)
            {
                chcc[2].isLongSkirt = true;
                chcc[2].cosNo = 25;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 28)
            {
                chcc[2].hairNo = 24;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 29)
            {
                chcc[2].hairNo = 25;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b >= 5 && b <= 15)
            {
                chcc[2].cosNo = b + 9;
                setupHair(2, chcc[2].hairNo, chcc[2].rev, chcc[2].hairColor, chcc[2].eyeColor, chcc[2].megane,
                    chcc[2].cosNo);
            }
            else if (b == 16)
            {
                var item = FindDeep(ch[2], "Headphone");
                if (item)
                {
                    Destroy(item);
                }

                if (chcc[2].headphone == b)
                {
                    chcc[2].headphone = 0;
                    return;
                }
                if (chcc[2].headphone != b)
                {
                    chcc[2].headphone = b;
                    var obj = (GameObject)Instantiate(Resources.Load("Headphone"));
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
            else if (b >= 17 && b <= 21)
            {
                var item = FindDeep(ch[2], "Headphone");
                if (item)
                {
                    Destroy(item);
                }

                if (chcc[2].headphone == b)
                {
                    chcc[2].headphone = 0;
                    return;
                }
                if (chcc[2].headphone != b)
                {
                    chcc[2].headphone = b;
                    var obj = (GameObject)Instantiate(Resources.Load("Headphone" + (b - 15)));
                    obj.name = obj.name.Replace((b - 15) + "(Clone)", string.Empty);
                    chcc[2].AcceEquip(obj);
                }
            }
        }

        //メインデータ---------------------------

        //世界データ
#if DUPLICATE_COPY // older save classes; the Yandere/Main.SaveClasses.cs copies of envData, missionData, user, user2 are kept
        [System.Serializable]
        public class envData
        {
            public int axis;
            public bool BloodOK;
            public int ZombieSpawn;
            public int raidCount;
            public int clubNo;
            public int sex;
            public int hairNo;
            public int rev;
            public int hairColor;
            public int megane;
            public int eyeColor;
            public int cosNo;
            public int hatNo;
            public int nekoMimi;
            public string uuid;
            public int zombieKillerCount;
        }

        //ミッションデータ
        [System.Serializable]
        public class missionData
        {
            public int influence;
            public int menstruation;
        }

        // プレイヤー2体のPlayerPrefs用
        [System.Serializable]
        public class user
        {
            public int timeSchedule;
            public int model;
            public int sex;
            public int arms;
            public int bikini;
            public int megane;
            public int eyeRightColor;
            public int eyeLeftColor;
            public int hairNo;
            public int rev;
            public int hairColor;
            public int ribbon;
            public int baldness;
            public int uwagiColor;
            public int pantsColor;
            public int onepieceColor;
            public int closesColor;
            public int skinColor;
            public int cosNo;
            public float height;
            public int underwear;
        }

        // プレイヤー2体のPlayerPrefs用
        [System.Serializable]
        public class user2
        {
            public int seeClubs;
            public int zombieState;
            public bool isMensturation;
            public int adnet;
            public int[] sample;
            public int scorePoint;
            public int birth;
            public int weight;
            public int experience;
            public int chikan;
            public int[] friendship;
            public int cash;
            public int influenceUsed;
            public int bust;
            public int waist;
            public int hip;
            public int getClub;
            public bool wearUnderwear;
            public int[] status;
            public int boyFriend;
            public int fRank;
            public int bikiniColor;
            public bool isLongSkirt;
            public int zombieKillCount;
            public int feeling;
            public string fName;
            public string lName;
            public int headphone;
            public int hatNo;
            public int fPart;
            public int fCount;
            public int nekoMimi;
            public int nightBreak;
            public int totalAssistCount;
            public int[] lockItems;
        }
#endif


        public void playLoad(int no)
        {
            string str = string.Empty;
            if (no == 1)
            {
                str = "p1";
            }
            else
            {
                str = "p2";
            }
            loadedUser = SaveData.GetClass<user>(str, new user());
            saveUser = new user();
            userCopy();
            if (no == 1)
            {
                str = "p1b";
            }
            else
            {
                str = "p2b";
            }
            loadedUser2 = SaveData.GetClass<user2>(str, new user2());
            saveUser2 = new user2();
            userCopy2();

            state = 12;

            datetime = 25200f;
            timeSchedule = 0;
            copyUser2chcc();

            if (English)
            {
                chcc[2].showMessage("加载游戏:时间可以倒退到早上\n但是评价和金钱也会被恢复");
            }
            else
            {
                chcc[2].showMessage("ロードゲームでは時間は朝に戻ります\n信頼度や所持金は保存されています。");
            }
        }

        string getName(int no2)
        {
            return chcc[no2].getName(no2);
        }

        string getFname(int no2)
        {
            return chcc[no2].getFname(no2);
        }

        string getLname(int no2)
        {
            return chcc[no2].getLname(no2);
        }


        public void playSave(int no)
        {
            envSave();
            copyChcc2user();
            // player1---------------------------
            string str = string.Empty;
            if (no == 1)
            {
                str = "p1";
            }
            else
            {
                str = "p2";
            }

            SaveData.SetClass<user>(str, saveUser);
            SaveData.Save();

            if (no == 1)
            {
                str = "p1b";
            }
            else
            {
                str = "p2b";
            }

            SaveData.SetClass<user2>(str, saveUser2);
            SaveData.Save();

            if (English)
            {
                chcc[2].showMessage("保存游戏");
            }
            else
            {
                chcc[2].showMessage("ゲームセーブ");
            }
        }
        public void envSave()
        {
            env1.uuid = uuid;
            env1.axis = axis;
            env1.BloodOK = BloodOk;
            env1.ZombieSpawn = ZombieSpawn;
            env1.clubNo = chcc[playerNo].clubNo;
            env1.sex = chcc[playerNo].sex;

            env1.hairNo = chcc[playerNo].hairNo;
            env1.rev = chcc[playerNo].rev;
            env1.hairColor = chcc[playerNo].hairColor;
            env1.megane = chcc[playerNo].megane;
            env1.eyeColor = chcc[playerNo].eyeColor;
            env1.cosNo = chcc[playerNo].cosNo;
            if (env1.zombieKillerCount < chcc[playerNo].zombieKillCount)
            {
                env1.zombieKillerCount = chcc[playerNo].zombieKillCount;
            }
            env1.hatNo = chcc[playerNo].hatNo;
            env1.nekoMimi = chcc[playerNo].nekoMimi;

            SaveData.SetClass<envData>("env1", env1);
            SaveData.Save();
        }
        public void missionSave()
        {
            SaveData.SetClass<missionData>("mis1", mis1);
            SaveData.Save();
        }
    }
}
