/*
 * Sets up the cast held in the parallel lists ch (scene objects) and chcc (per-character data),
 * and moves their state to and from save records. setCharaStatus gives each character an
 * appearance, stats, accessories, renderer and head references according to its type and index,
 * then sends types 0 to 5 to setStartPos to be placed. copyChcc2user writes the player's look,
 * world flags and per-character values (death, exit, money, inteli, reputation, lover, hats) into
 * saveUser and saveUser2; copyUser2chcc reads them back, then re-equips hats and either ragdolls,
 * skips or re-places each character. Many indices carry fixed meaning, and shopperNo and nurseNo
 * are recorded as side effects of both setup and load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using System.Diagnostics;
namespace Yandere
{
	public partial class Main: MonoBehaviour
    {
        /// <summary>
        /// Configures characters from index startNo to the end of ch, so a caller can set up only
        /// characters added after an earlier pass. Each character goes through one type branch that
        /// sets looks and stats, then a shared step that finds its skin renderer and head, then a
        /// start position for types 0 to 5.
        /// </summary>
        void setCharaStatus(int startNo)
        {
            // Null entries in ch are skipped, so gaps in the list keep their index and the
            // index-based rules below still line up.
            for(int i = startNo; i < ch.Count; i++)
            {
                if (ch[i] == null) continue;
                // cc is compared with null elsewhere, so chcc holds objects and cc is chcc[i]
                // itself; the later reads of cc.height therefore see the height assigned a few
                // lines earlier in the same branch.
                var cc = chcc[i];
                // The last index of each matching type wins, so if two shoppers exist shopperNo
                // ends up as the higher index.
                if(cc.type==2)
                {
                    shopperNo = i;
                }
                if (cc.type == 4)
                {
                    nurseNo = i;
                }
                if (cc.no == 58)
                {
                    shopperNo2 = i;
                }
                // Default height, which most branches below overwrite; the scale lines in each
                // branch read it back through cc.
                chcc[i].height = 1f;
                if(cc.type == 0)
                {
                    // The player copies every appearance field from env1, so the look chosen in
                    // env1 carries into the scene; no random values are drawn for the player.
                    if(i==playerNo)//プレイヤー
                    {
                        chcc[playerNo].cosNo = env1.cosNo;
                        chcc[playerNo].sex = env1.sex;
                        chcc[playerNo].rev = env1.rev;
                        chcc[playerNo].hairNo = env1.hairNo;
                        chcc[playerNo].megane = env1.megane;
                        chcc[playerNo].eyeColor = env1.eyeColor;
						chcc[playerNo].hairColor = env1.hairColor;
                        chcc[playerNo].clubNo = env1.clubNo;
                        chcc[playerNo].height = 1f;
                        chcc[playerNo].hatNo = env1.hatNo;
                        chcc[playerNo].nekoMimi = env1.nekoMimi;
                    }
                    else if(i==3)//ドンキホーティ
                    {
                        // Index 3 gets a fixed look instead of the random one other students get,
                        // and its scale is set right away from height 1.
                        chcc[i].sex = 0;
                        chcc[i].hairNo = 4;
                        chcc[i].rev = true;
                        chcc[i].hairColor = 2;//青
                        chcc[i].megane = 0;
                        chcc[i].eyeColor = 2;
                        chcc[i].cosNo = 10;
                        chcc[i].height = 1f;
                        ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    }
                    else if(chcc[i].sex==1)//女の子
                    {
                        // Girls share straight hair and uniform 0, with a random eye colour from 0
                        // to 4 (the int Range upper bound is exclusive), unless one of the fixed
                        // indices below overrides hair colour, eyes and glasses.
                        int hairNo = 0;//ストレート
                        int hairColor = 0;//黒
                        int eyeColor = UnityEngine.Random.Range(0, 5);
                        bool rev = false;
                        int megane = 0;
                        // The two 10% rolls run one after the other and the second overrides the
                        // first: megane is 2 with 10% chance, 1 with 9% (10% times 90%), and 0
                        // otherwise.
                        if (UnityEngine.Random.Range(0, 10000) < 1000) megane = 1;
                        if (UnityEngine.Random.Range(0, 10000) < 1000) megane = 2;
                        int cosNo = 0;//制服
                        // These index checks give chosen girls a fixed hair colour, eye colour and
                        // glasses; each index matches at most one check, so they never stack.
                        if (i == 14)
                        {
                            hairColor = 0;
                            eyeColor = 0;
                            megane = 0;
                        }
                        if (i == 7)//不良
                        {
                            hairColor = 1;//白髪
                            eyeColor = 1;
                            megane = 1;
                        }
                        if (i == 22)
                        {
                            hairColor = 2;
                            eyeColor = 2;
                            megane = 0;
                        }
                        if (i == 30)
                        {
                            hairColor = 3;
                            eyeColor = 3;
                            megane = 0;
                        }
                        if (i == 45)
                        {
                            hairColor = 4;
                            eyeColor = 4;
                            megane = 0;
                        }
                        if (i == 34)
                        {
                            hairColor = 1;
                            eyeColor = 1;
                            megane = 2;
                        }
                        if (i == 36)
                        {
                            hairColor = 0;
                            eyeColor = 0;
                            megane = 1;
                        }
                        if (i == 40)
                        {
                            hairColor = 4;
                            eyeColor = 4;
                            megane = 1;
                        }
                        chcc[i].hairNo = hairNo;
                        chcc[i].rev = rev;
                        chcc[i].hairColor = hairColor;
                        chcc[i].eyeColor = eyeColor;
                        chcc[i].megane = megane;
                        chcc[i].cosNo = cosNo;
                        // Girls take their height from sincho by index, so sincho must have at
                        // least as many entries as ch for this lookup.
                        chcc[i].height = sincho[i];
                        ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    }
                    else//男の子
                    {
						// Hair色のランダム化
                        chcc[i].sex = 0;
                        // Range(2, 7) yields 2 to 6, and 6 is remapped to 14, so boys get hair 2,
                        // 3, 4, 5 or 14 with equal odds.
                        int hairNo = UnityEngine.Random.Range(2, 7);
                        if (hairNo == 6) hairNo = 14;
                        int hairColor = UnityEngine.Random.Range(0, 8);
                        int eyeColor = UnityEngine.Random.Range(0, 6);
                        bool rev = false;
                        int random = UnityEngine.Random.Range(0, 10000);
                        // Roughly 30% of boys get rev set (random below 3000 out of 10000).
                        if (random < 3000) rev = true;
                        int megane = 0;
                        random = UnityEngine.Random.Range(0, 10000);
                        if (random < 1000)
                            megane = 1;
                        random = UnityEngine.Random.Range(0, 10000);
                        if (random < 1000)
                            megane = 2;
                        // The outfit depends on the index, and later checks override earlier ones:
                        // i=9 stays 1, i=8 gets 10, i=6 gets 13, i=21 gets 14 (21 % 20 == 1), i=23
                        // gets 16 and i=25 gets 19. The %20 cases are odd numbers, so they never
                        // clash with the even %4 cases.
                        int cosNo = 1;//制服
                        if (i % 4 == 0) cosNo = 10;//私服
                        if (i % 4 == 2) cosNo = 13;//私服
                        if (i % 20 == 1) cosNo = 14;//私服
                        if (i % 20 == 3) cosNo = 16;//私服
                        if (i % 20 == 5) cosNo = 19;//私服
                        chcc[i].hairNo = hairNo;
                        chcc[i].rev = rev;
                        chcc[i].hairColor = hairColor;
                        chcc[i].eyeColor = eyeColor;
                        chcc[i].megane = megane;
                        chcc[i].cosNo = cosNo;
                        chcc[i].height = sincho[i];
                        ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                        random = UnityEngine.Random.Range(0, 30000);
                    }
                    // Students map to seats by index: the classroom number is i / classStudentMax
                    // and the chair number is i % classStudentMax, with the " (n)" suffix left off
                    // at 0. For example, with classStudentMax 10, i=23 looks up /School/ClassRoom
                    // (2)/Chair (3) and i=0 looks up /School/ClassRoom/Chair.
                    string className = "ClassRoom";
                    string chairName = "Chair";
                    if (i % classStudentMax >= 1)
                    {
                        chairName = chairName + " (" + (i % classStudentMax) + ")";
                    }
                    if (i/classStudentMax >= 1)
                    {
                        className = className + " (" + (i / classStudentMax) + ")";
                    }
                    GameObject chair = GameObject.Find("/School/" + className + "/" + chairName);
                    // A missing chair is only logged and not added, so studentChair can end up
                    // shorter than the student count and its positions then no longer match
                    // student indices.
                    if (chair != null)
                    {
                        studentChair.Add(chair);
                    }
                    else
                    {
                        UnityEngine.Debug.Log("studentChairAdd failed");
                    }
                    // Students start with random needs and health; hpMax is set to the rolled hp,
                    // so every student starts at full health on its own scale of 50 to 100.
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 75f);
                    chcc[i].hp = UnityEngine.Random.Range(50f, 100f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 1000;
                }
                else if(cc.type>=1 && cc.type<= 2)//shopper
                {
                    chcc[i].sex = 0;
                    chcc[i].hairNo = 2;
                    chcc[i].rev = false;
                    // Shoppers (types 1 and 2) always get hair 2 and cosNo 2, with rev at about
                    // 30%, hair colour 2 or 3, eyes 0 to 4 and glasses 1 or 2.
                    if (UnityEngine.Random.Range(0, 10000) < 3000) chcc[i].rev = true;
                    chcc[i].hairColor = UnityEngine.Random.Range(2, 4);
                    chcc[i].eyeColor = UnityEngine.Random.Range(0, 5);
                    chcc[i].megane = UnityEngine.Random.Range(1, 3);
                    chcc[i].cosNo = 2;
                    chcc[i].inteli = 30f;
                    chcc[i].height = 1.05f;
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 75f);
                    chcc[i].hp = UnityEngine.Random.Range(50f, 100f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 2000;
                }
                else if(cc.type==3)//yakuza
                {
                    // Type 3 gets a fixed look and fixed stats, with no random rolls; it has the
                    // highest starting money of the typed roles.
                    chcc[i].sex = 0;
                    chcc[i].hairNo = 2;
                    chcc[i].rev = false;
                    chcc[i].hairColor = 0;
                    chcc[i].eyeColor = 0;
                    chcc[i].megane = 1;
                    chcc[i].cosNo = 2;
                    chcc[i].inteli = 50f;
                    chcc[i].height = 1.05f;
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    chcc[i].hungry = 10;
                    chcc[i].urine = 10;
                    chcc[i].hp = 100f;
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 4000;
                }
                else if (cc.type == 4)//nurse
                {
                    // The nurse (type 4) has fixed values, and its index was already stored in
                    // nurseNo at the top of the loop.
                    chcc[i].sex = 0;
                    chcc[i].hairNo = 2;
                    chcc[i].rev = false;
                    chcc[i].hairColor = 0;
                    chcc[i].eyeColor = 0;
                    chcc[i].megane = 1;
                    chcc[i].cosNo = 12;
                    chcc[i].inteli = 30f;
                    chcc[i].height = 1.05f;
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    chcc[i].hungry = 10;
                    chcc[i].urine = 10;
                    chcc[i].hp = 100f;
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 2000;
                }
                else if (cc.type == 5)//nearNurse
                {
                    // Type 5 is a fixed female with glasses 2, in the same outfit as the nurse but
                    // slightly taller.
                    chcc[i].sex = 1;
                    chcc[i].hairNo = 1;
                    chcc[i].rev = false;
                    chcc[i].hairColor = 0;
                    chcc[i].eyeColor = 0;
                    chcc[i].megane = 2;
                    chcc[i].cosNo = 12;
                    chcc[i].inteli = 30f;
                    chcc[i].height = 1.1f;
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    chcc[i].hungry = 10f;
                    chcc[i].urine = 10;
                    chcc[i].hp = 100f;
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 2000;
                }
                else if (cc.type == 44)//nearNurse2
                {
                    // Type 44 applies its hair, colour, eyes, glasses and outfit right away
                    // through setupHair, because it is not a type 0 to 5 character and gets no
                    // start position here.
                    chcc[i].sex = 1;
                    chcc[i].hairNo = 3;
                    chcc[i].rev = false;
                    chcc[i].hairColor = 1;//白
                    chcc[i].eyeColor = 0;
                    chcc[i].megane = 0;
                    chcc[i].cosNo = 12;
                    chcc[i].inteli = 30f;
                    chcc[i].height = 1.05f;
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;
                    chcc[i].hungry = 10;
                    chcc[i].urine = 10;
                    chcc[i].hp = 100f;
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 2000;

                    // setupHair receives the values stored on chcc just above, so those fields
                    // must be set before this call.
                    setupHair(i, chcc[i].hairNo, chcc[i].rev, chcc[i].hairColor, chcc[i].eyeColor, chcc[i].megane, chcc[i].cosNo);
                }
                else if (cc.type == 50)//近所のおばさん
                {
                    // Type 50 keeps its existing appearance, and only its needs, health and money
                    // are set; its position is shifted by getStartPos from where it already is
                    // rather than moved to a spawn point.
                    chcc[i].sex = 1;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = 0;
                    chcc[i].hp = UnityEngine.Random.Range(50f, 100f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 300;
                    ch[i].transform.position += getStartPos(ch[i], 8f);
                }
                else if(cc.type==40 || cc.type==41)//zombie
                {
                    chcc[i].sex = 0;
                    // Types 40 and 41 use the same random look as boys (without the hair 6 to 14
                    // remap), a fixed outfit 7 and a random height from 1 to 1.05.
                    int hairNo = UnityEngine.Random.Range(2, 7);
                    int hairColor = UnityEngine.Random.Range(0, 8);
                    int eyeColor = UnityEngine.Random.Range(0, 6);
                    bool rev = false;
                    int random = UnityEngine.Random.Range(0, 10000);
                    if (random < 3000) rev = true;
                    int megane = 0;
                    random = UnityEngine.Random.Range(0, 10000);
                    if (random < 1000)
                        megane = 1;
                    random = UnityEngine.Random.Range(0, 10000);
                    if (random < 1000)
                        megane = 2;
                    int cosNo = 7;//制服
                    chcc[i].hairNo = hairNo;
                    chcc[i].rev = rev;
                    chcc[i].hairColor = hairColor;
                    chcc[i].eyeColor = eyeColor;
                    chcc[i].megane = megane;
                    chcc[i].cosNo = cosNo;
                    chcc[i].height = UnityEngine.Random.Range(1f, 1.05f);
                    chcc[i].hp = UnityEngine.Random.Range(50f, 100f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 1000;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 75f);
                    ch[i].transform.localScale = new Vector3(cc.height, cc.height, cc.height) * 1f;

                    // Placed at the scene object WayPoint/mob3 and then offset by getStartPos with
                    // 0.5, so a group of these characters spreads slightly around one point.
                    ch[i].transform.position = GameObject.Find("WayPoint/mob3").transform.position;
                    ch[i].transform.position += getStartPos(ch[i], 0.5f);
                }
                else if (cc.type == 45)//US_Soldier
                {
                    chcc[i].sex = 0;
                    // Type 45 uses model 3 and health from 100 to 200, which is higher than
                    // students.
                    chcc[i].hp = UnityEngine.Random.Range(100f, 200f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 500;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 50f);
                    chcc[i].height = 1.0f;
                    chcc[i].model = 3;
                    chcc[i].hairColor = UnityEngine.Random.Range(0, 12);
                    // The int Range upper bound is exclusive, so hair is 18 to 33; a type 45 whose
                    // previous entry is not type 45 gets hair 22 instead, so the first one in a
                    // run always looks the same.
                    chcc[i].hairNo = UnityEngine.Random.Range(18, 34);//18-33
                    if (chcc[i - 1].type != 45) chcc[i].hairNo = 22;
                    // The head is found with FindDeep2 under the name Head_M, and the shared head
                    // lookup below leaves it as is for type 45.
                    chcc[i].playerHead = FindDeep2(ch[i], "Head_M");
                    setupHair(i, chcc[i].hairNo, chcc[i].rev, chcc[i].hairColor, chcc[i].eyeColor, chcc[i].megane, chcc[i].cosNo);

                    // A fresh helmet is made from Resources for each soldier, its "(Clone)" suffix
                    // is removed from the name, and it is attached with AcceEquip.
                    GameObject helmet = (GameObject)Instantiate(Resources.Load("Soldier_helmet"), Vector3.zero, Quaternion.identity);
                    helmet.name = helmet.name.Replace("(Clone)", string.Empty);
                    chcc[i].AcceEquip(helmet);
                }
                else if (cc.type == 47)//テロリスト
                {
                    // Type 47 defaults to model 2, outfit 0 and hair 23; indices 60, 66 and 68
                    // then override outfit, hair and hair colour.
                    chcc[i].sex = 0;
                    chcc[i].hp = UnityEngine.Random.Range(50f, 100f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 500;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 50f);
                    chcc[i].height = 1.0f;
                    chcc[i].model = 2;
                    chcc[i].cosNo = 0;
                    chcc[i].hairNo = 23;//Hair_D
                    chcc[i].hairColor = 0;
                    if (i == 60)
                    {
                        chcc[i].cosNo = 2;
                        chcc[i].hairNo = 25;
                        chcc[i].hairColor = 0;
                    }
                    if (i == 66)
                    {
                        chcc[i].cosNo = 1;
                        chcc[i].hairNo = 26;
                        chcc[i].hairColor = 2;
                    }
                    // Index 68 gets a hat from Resources and every other type 47 gets a hairband;
                    // each is attached only if it was created.
                    if (i == 68)
                    {
                        chcc[i].cosNo = 3;
                        chcc[i].hairNo = 36;
                        chcc[i].hairColor = 0;
                        GameObject hat = UnityEngine.Object.Instantiate(Resources.Load("hats/Tsuyu_hat") as GameObject) as GameObject;
                        if (hat != null)
                        {
                            hat.name = hat.name.Replace("(Clone)", string.Empty);
                            chcc[i].AcceEquip(hat);
                        }
                    }
                    else
                    {
                        GameObject hairband = UnityEngine.Object.Instantiate(Resources.Load("hairband") as GameObject) as GameObject;
                        if (hairband != null)
                        {
                            hairband.name = hairband.name.Replace("(Clone)", string.Empty);
                            chcc[i].AcceEquip(hairband);
                        }
                    }
                    // The look is applied after the accessory is attached, using the final values
                    // chosen above.
                    setupHair(i, chcc[i].hairNo, chcc[i].rev, chcc[i].hairColor, chcc[i].eyeColor, chcc[i].megane, chcc[i].cosNo);
                }
                else if (cc.type == 48)//近所の中学生
                {
                    // Type 48 is female with health from 200 to 300.
                    chcc[i].height = 1f;
                    chcc[i].sex = 1;
                    chcc[i].hp = UnityEngine.Random.Range(200f, 300f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 500;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 50f);
                    // A copy of gameItems[3] is put in the right hand only if nothing is held yet;
                    // holdItem is set at once so that running setup again does not spawn a second
                    // copy.
                    if (chcc[i].holdItem == null)
                    {
                        GameObject letter = (GameObject)Instantiate(gameItems[3], Vector3.zero, Quaternion.identity);
                        letter.name = letter.name.Replace("(Clone)", string.Empty);
                        chcc[i].itemEquipRightHand(letter);
                        chcc[i].holdItem = letter;
                    }
                }
                else if (cc.type == 49)//近所のXXXさん
                {
                    // Type 49 sets only stats and height; its renderer is looked up under U_Char
                    // in the shared step below.
                    chcc[i].sex = 0;
                    chcc[i].hp = UnityEngine.Random.Range(100f, 200f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 1000;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 50f);
                    chcc[i].height = 1f;
                }
                else if (cc.type == 46)//近所のRamaさん
                {
                    // Type 46 has two fixed looks: index 63 gets hair 26 and outfit 41, and any
                    // other index gets hair 34, outfit 37 and hair colour 11; both get eye colour
                    // 8.
                    chcc[i].sex = 0;
                    chcc[i].hp = UnityEngine.Random.Range(200f, 300f);
                    chcc[i].hpMax = chcc[i].hp;
                    chcc[i].money = 500;
                    chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                    chcc[i].urine = UnityEngine.Random.Range(0f, 50f);
                    chcc[i].height = 1f;
                    if (i == 63)
                    {
                        chcc[i].hairNo = 26;
                        chcc[i].cosNo = 41;
                        chcc[i].hairColor = 0;
                    }
                    else
                    {
                        chcc[i].hairNo = 34;
                        chcc[i].cosNo = 37;
                        chcc[i].hairColor = 11;
                    }
                    chcc[i].eyeColor = 8;
                    // Same single held copy of gameItems[3] as type 48, guarded by holdItem.
                    if (chcc[i].holdItem == null)
                    {
                        GameObject letter = (GameObject)Instantiate(gameItems[3], Vector3.zero, Quaternion.identity);
                        letter.name = letter.name.Replace("(Clone)", string.Empty);
                        chcc[i].itemEquipRightHand(letter);
                        chcc[i].holdItem = letter;
                    }
                }
                // This shared step runs for every type and fills a renderer or head only where
                // none is set yet. Types 49 and 50 use the mesh named U_Char.
                if(chcc[i].type == 50 || chcc[i].type == 49)//近所のおばさん
                {
                    if (chcc[i].skinRender == null)
                    {
                        chcc[i].skinRender = FindDeep(ch[i].gameObject, "U_Char").GetComponent<SkinnedMeshRenderer>();
                    }
                }
                else if (chcc[i].type < 45 || chcc[i].type == 46 || chcc[i].type == 48)
                {
                    // For types below 45 and for 46 and 48, the mesh name depends on sex, and for
                    // sex 0 also on model; sex 0 with model 2 or above gets no renderer here.
                    if (chcc[i].skinRender == null)
                    {
                        if (chcc[i].sex == 1)
                            chcc[i].skinRender = FindDeep(ch[i].gameObject, "m01_schoolwear_000_h").GetComponent<SkinnedMeshRenderer>();
                        else if (chcc[i].model <= 1)
                            chcc[i].skinRender = FindDeep(ch[i].gameObject, "f02_h_Merged").GetComponent<SkinnedMeshRenderer>();
                    }
                    // The head search uses the name Head for sex 1 or model 0 to 1, and Head_M
                    // through FindDeep2 for other models.
                    if (chcc[i].playerHead == null)
                    {
                        if (chcc[i].sex == 1) chcc[i].playerHead = FindDeep(ch[i], "Head");
                        else if (chcc[i].model <= 1) chcc[i].playerHead = FindDeep(ch[i], "Head");
                        else chcc[i].playerHead = FindDeep2(ch[i], "Head_M");
                    }
                }
                // Only types 0 to 5 are placed here; other types either positioned themselves in
                // their own branch or keep the position they already had.
                if (cc.type >= 0 && cc.type <= 5)
                {
                    setStartPos(cc.type, i);
                }
            }
        }//setCharaStatus
        
        /// <summary>
        /// Moves character i to a start position chosen by type and index; types outside 0 to 5 are
        /// left where they are. Both setCharaStatus and copyUser2chcc call it.
        /// </summary>
        void setStartPos(int type,int i)
        {
            // Students with low indices have fixed spots from points; index 2 is deliberately left
            // where it is.
            if (type == 0)//学生
            {
                if (i == 0)//入院
                {
                    ch[i].transform.position = points[9].transform.position;
                }
                else if (i == 1)//さやか
                {
                    ch[i].transform.position = points[11].transform.position;
                }
                else if (i == 2)//病院
                {

                }
                else if (i == 3)//ドンキホーティ
                {
                    ch[3].transform.position = points[16].transform.position;
                }
                else if (i >= 4 && i <= 7)//不良
                {
                    // Indices 4 to 7 start at the home of a OneRoom found under /OneRooms, trying
                    // the M, then L, then R name with the index appended; g must be found by one
                    // of the three names, or the GetComponent call that follows has no object to
                    // use.
                    GameObject g = GameObject.Find("/OneRooms/OneRoomM" + i);
                    if (g == null) g = GameObject.Find("/OneRooms/OneRoomL" + i);
                    if (g == null) g = GameObject.Find("/OneRooms/OneRoomR" + i);
                    OneRoom or = g.GetComponent<OneRoom>();
                    ch[i].transform.position = or.home.transform.position;
                }
                else if(i>=8 && i<=27)//一般生
                {
                    // Indices 8 to 27 start near myHome[i - 8]: one unit forward, four units to
                    // its left (minus right) and 2.8 units down. So i=8 uses myHome[0] and i=27
                    // uses myHome[19], which means myHome needs 20 entries.
                    ch[i].transform.position = myHome[i-8].position + myHome[i - 8].forward - myHome[i - 8].right*4 + Vector3.down * 2.8f;
                }
                else
                {
                    // Any other student picks Spawn or Spawn2 with equal odds, then gets a
                    // getStartPos offset with 4 so characters at the same spawn spread out.
                    if(UnityEngine.Random.Range(0,10000)<5000)
                        ch[i].transform.position = Spawn.transform.position;
                    else
                        ch[i].transform.position = Spawn2.transform.position;
                    ch[i].transform.position += getStartPos(ch[i], 4);
                }
            }
            else if (type >= 1 && type <= 5)//shopper.yakuza
            {
                // Types 1 to 5 use the same half-and-half spawn choice and offset as the unplaced
                // students.
                if (UnityEngine.Random.Range(0, 10000) < 5000)
                    ch[i].transform.position = Spawn.transform.position;
                else
                    ch[i].transform.position = Spawn2.transform.position;
                ch[i].transform.position += getStartPos(ch[i],4);
            }
        }
		//Club ticket
        public int getTicket2CosNo(int ticketNo,int model)
        {
            // Maps a club ticket number to an outfit number for model 1 or model 0; the two models
            // use different outfit numbers for the same ticket, for example ticket 3 gives 40 for
            // model 1 and 43 for model 0. Ticket 0, any unknown ticket and any other model all
            // return 0.
            if (model == 1)
            {
                if (ticketNo == 0) return 0;
                if (ticketNo == 1) return 36;
                if (ticketNo == 2) return 37;
                if (ticketNo == 3) return 40;
                if (ticketNo == 4) return 41;
                if (ticketNo == 5) return 48;
                if (ticketNo == 6) return 49;
                if (ticketNo == 7) return 10;
                if (ticketNo == 8) return 39;
                if (ticketNo == 9) return 50;
            }else if(model==0)
            {
                if (ticketNo == 0) return 0;
                if (ticketNo == 1) return 39;
                if (ticketNo == 2) return 40;
                if (ticketNo == 3) return 43;
                if (ticketNo == 4) return 44;
                if (ticketNo == 5) return 47;
                if (ticketNo == 6) return 48;
                if (ticketNo == 7) return 10;
                if (ticketNo == 8) return 42;
                if (ticketNo == 9) return 8;
            }
            return 0;
        }


        //c_chara→user
        public void copyChcc2user()
        {
            // The save records are created when first needed, so this method can run before any
            // save was loaded.
            if (saveUser == null)
                saveUser = new user();
            if (saveUser2 == null)
                saveUser2 = new user2();

            // World flags are saved along with the characters so a load restores the day and the
            // zombie settings.
            saveUser.day = day;
            saveUser.ZombieSpawn = ZombieSpawn;
            saveUser.noZombie = noZombie;

            //main char
            saveUser.sex = chcc[playerNo].sex;
            // Only the player's appearance goes into the single-valued fields; other characters'
            // looks are rebuilt by setup rather than saved.
            saveUser.hairNo = chcc[playerNo].hairNo;
            saveUser.rev = chcc[playerNo].rev;
            saveUser.hairColor = chcc[playerNo].hairColor;
            saveUser.megane = chcc[playerNo].megane;
            saveUser.eyeColor = chcc[playerNo].eyeColor;
            saveUser.cosNo = chcc[playerNo].cosNo;
            saveUser.clubNo = chcc[playerNo].clubNo;
            saveUser.model = chcc[playerNo].model;

            for (int i = 0; i < ch.Count; i++)
            {
                // Only indices below maxPlayer are saved, and any index past the saved arrays is
                // skipped, so a save made with fewer slots never indexes out of range.
                if (i >= maxPlayer) break;
                if (i >= saveUser.money.Length) continue;
                if (ch[i] == null) continue;
                if (chcc[i] == null) continue;
                // Types 50, 54 and 45 are never saved, so on load they keep whatever setup gave
                // them.
                if (chcc[i].type == 50 || chcc[i].type == 54 || chcc[i].type == 45) continue;
                saveUser.isDead[i] = chcc[i].isDead;
                saveUser.isExit[i] = chcc[i].isExit;
                saveUser.money[i] = chcc[i].money;
                saveUser.inteli[i] = chcc[i].inteli;
                // Reputation is a flat array of rows, index i * maxPlayer + j, and entries at
                // 70*70 or above are dropped. For example, with maxPlayer 70, i=2 and j=5 go to
                // slot 145.
                for (int j = 0; j < maxPlayer; j++)
                {
                    if (j >= chcc[i].reputation.Length) continue;
                    if (i * maxPlayer + j >= 70*70) continue;
                    saveUser.reputation[i*maxPlayer+j] = chcc[i].reputation[j];
                }
                saveUser.lover[i] = chcc[i].lover;

                // Hats and cat ears are kept in saveUser2, apart from the rest, and by the same
                // index.
                saveUser2.hatNo[i] = chcc[i].hatNo;
                saveUser2.nekoMimi[i] = chcc[i].nekoMimi;
            }
        }

        //user→c_char
        public void copyUser2chcc()
        {
            loadComplete = false;
            day = saveUser.day;
            ZombieSpawn = saveUser.ZombieSpawn;
            noZombie = saveUser.noZombie;

            // Only the player's club is restored here; the saved appearance fields are not read in
            // this method.
            chcc[playerNo].clubNo = saveUser.clubNo;

            for (int i = 0; i < ch.Count; i++)
            {
                if (i >= maxPlayer) break;
                if (ch[i] == null) continue;
                if (chcc[i] == null) continue;
                // The same skip rules as saving apply, so an index that was skipped when saving is
                // also skipped when loading, and its stored slots are never read.
                if (chcc[i].type == 50 || chcc[i].type == 54 || chcc[i].type == 45) continue;
                if (i >= saveUser.money.Length) continue;

                // The shopper and nurse indices are found again from the loaded characters, in
                // case setup has not already set them.
                if (chcc[i].type == 2)//shopperNo
                { 
                    shopperNo = i;
                }
                if (chcc[i].type == 4)//nurse
                {
                    nurseNo = i;
                }
                // Index 2 keeps its current death, exit and accessory state instead of taking the
                // saved values.
                if (i != 2)//病院以外の人は次回初期状態にするか
                {
                    chcc[i].isDead = saveUser.isDead[i];
                    chcc[i].isExit = saveUser.isExit[i];
                    // Types 1 to 5 always come back alive and present, whatever was saved, so
                    // shops and the clinic staff stay available.
                    if (chcc[i].isExit && (chcc[i].type >= 1 && chcc[i].type <= 5))
                    {
                        chcc[i].isExit = false;
                    }
                    if (chcc[i].isDead && (chcc[i].type >= 1 && chcc[i].type <= 5))
                    {
                        chcc[i].isDead = false;
                    }
                    chcc[i].hatNo = saveUser2.hatNo[i];
                    chcc[i].nekoMimi = saveUser2.nekoMimi[i];
                    // hatNo counts from 1, with 0 meaning no hat, so hatNo 1 loads hats[0]. The
                    // hat object is attached only if it was loaded.
                    if (chcc[i].hatNo >= 1)
                    {
                        GameObject hat = UnityEngine.Object.Instantiate(Resources.Load("hats/" + hats[chcc[i].hatNo - 1]) as GameObject) as GameObject;
                        if (hat != null)
                        {
                            hat.name = hat.name.Replace("(Clone)", string.Empty);
                            chcc[i].AcceEquip(hat);
                        }
                    }
                    if (chcc[i].nekoMimi >= 1)
                    {
                        GameObject hat;
                        // nekoMimi 1 and 2 pick Neko01 and Neko02, and any value of 3 or more
                        // picks Neko03.
                        if (chcc[i].nekoMimi == 1)
                        {
                            hat = UnityEngine.Object.Instantiate(Resources.Load("Neko01") as GameObject) as GameObject;
                        }
                        else if (chcc[i].nekoMimi == 2)
                        {
                            hat = UnityEngine.Object.Instantiate(Resources.Load("Neko02") as GameObject) as GameObject;
                        }
                        else
                        {
                            hat = UnityEngine.Object.Instantiate(Resources.Load("Neko03") as GameObject) as GameObject;
                        }
                        if (hat != null)
                        {
                            hat.name = hat.name.Replace("(Clone)", string.Empty);
                            chcc[i].AcceEquip(hat);
                        }
                    }
                }

                // Money is raised to at least 1500 on load; a saved 800 comes back as 1500, while
                // a saved 2500 stays 2500.
                chcc[i].money = saveUser.money[i];
                if (chcc[i].money < 1500) chcc[i].money = 1500;

                chcc[i].inteli = saveUser.inteli[i];
                chcc[i].lover = saveUser.lover[i];

                for (int j = 0; j < maxPlayer; j++)
                {
                    if (j >= chcc[i].reputation.Length) continue;
                    if (i * maxPlayer + j >= 70*70) continue;
                    chcc[i].reputation[j] = saveUser.reputation[i*maxPlayer+j];
                }
                // UpdateStatusName is called after lover and reputation are restored.
                chcc[i].UpdateStatusName();

                // Needs are re-rolled and power, emotion, oxygen and health are reset to full;
                // hpMax comes from setup, since it is not saved.
                chcc[i].hungry = UnityEngine.Random.Range(0f, 30f);
                chcc[i].urine = UnityEngine.Random.Range(0f, 75f);
                chcc[i].power = 100;
                chcc[i].emotion = 0;
                chcc[i].o2 = 100;
                chcc[i].hp = chcc[i].hpMax;
                // A dead character has its controller, animator and navigation agent switched off
                // before restoreRagDoll is called, and is marked as exited so later passes skip
                // it.
                if (chcc[i].isDead)
                {
                    if (chcc[i].cc && chcc[i].cc.enabled) chcc[i].cc.enabled = false;
                    if (chcc[i].anim.enabled) chcc[i].anim.enabled = false;
                    if (chcc[i].agent.enabled)
                    {
                        chcc[i].agent.Stop();
                        chcc[i].agent.updatePosition = false;
                        chcc[i].agent.updateRotation = false;
                        chcc[i].agent.enabled = false;
                    }
                    chcc[i].restoreRagDoll(i, false, false);
                    chcc[i].isExit = true;
                }
                else if (chcc[i].isExit)
                {
                    // A character who had left the scene is not placed again.
                    continue;
                }
                else if (i != 2)
                {
                    // A living character other than index 2 is moved to its start position, put in
                    // state 7 and given a new goal.
                    setStartPos(chcc[i].type, i);
                    chcc[i].state = 7;
                    chcc[i].newGoal();
                }
            }
            // Set only after every character has been handled, so it also marks the end of all hat
            // and ragdoll work.
            loadComplete = true;
        }
        /// <summary>
        /// Finds a partner of no2 who is within 4 units. The first pass looks for the character no2
        /// has as lover, and the second for any character whose lover is no2, so the first pass
        /// wins when both exist. Characters of type 50 or above, dead or exited ones, and the one
        /// no2 is dragging (isDrag2) or holding (isDakko) are skipped. Returns -1 if no one
        /// qualifies.
        /// </summary>
        public int getLover(int no2)
        {
            for (int i = 0; i < ch.Count; i++)
            {
                if (ch[i] == null) continue;
                if (chcc[i].type >= 50) continue;
                if (chcc[i].isDead) continue;
                if (chcc[i].isExit) continue;
                if (chcc[no2].lover == i && chcc[no2].isDrag2 != i && chcc[no2].isDakko != i)
                {
                    float dist = Vector3.Distance(ch[no2].transform.position, ch[i].transform.position);
                    if (dist <= 4) return i;
                }
            }
            for (int i = 0; i < ch.Count; i++)
            {
                if (ch[i] == null) continue;
                if (chcc[i].type >= 50) continue;
                if (chcc[i].isDead) continue;
                if (chcc[i].isExit) continue;
                if (chcc[i].lover == no2 && chcc[no2].isDrag2 != i && chcc[no2].isDakko != i)
                {
                    float dist = Vector3.Distance(ch[no2].transform.position, ch[i].transform.position);
                    if (dist <= 4) return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Picks one of five dance animations with equal odds: ra falls into bands of 1000 out of 0
        /// to 4999, so ra 2500 plays Dance3 and ra 4999 plays Dance5. CrossFade with 0 switches to
        /// it at once.
        /// </summary>
        public void dance(int no2)
        {
            int ra = UnityEngine.Random.Range(0, 5000);
            if (ra < 1000)
            {
                chcc[no2].anim.CrossFade("Dance", 0f);
            }
            else if (ra < 2000)
            {
                chcc[no2].anim.CrossFade("Dance2", 0f);
            }
            else if (ra < 3000)
            {
                chcc[no2].anim.CrossFade("Dance3", 0f);
            }
            else if (ra < 4000)
            {
                chcc[no2].anim.CrossFade("Dance4", 0f);
            }
            else
            {
                chcc[no2].anim.CrossFade("Dance5", 0f);
            }
        }

    }
}//namespace
