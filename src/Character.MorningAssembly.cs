using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        //ロッカーに行き、ロッカーの扉を開き、
        //制服に着替え、ロッカーの扉を閉じる

        IEnumerator stateGoToLockerFromSportsClothes()
        {
            // Only type 0 changes at a locker. Every other type is handed back to state 0.
            if (type > 0)
            {
                newGoalTanomu = true;
                state = 0;
                yield break;
            }

            //制服の場合はルーチン8

            if (isUniform(no))
            {
                // A character already in uniform skips straight to the state this routine ends in.
                state = 8;
                newGoalTanomu = true;
                yield break;
            }

            if (Main.English)
            {
                showTalkText("I'll go to my locker");
            }
            else
            {
                showTalkText("ロッカーに行きます");
            }

            // Clearing goal makes calcPath use goalPos, which is the point 0.5 in front of the
            // locker.
            goal = null;

            GameObject locker;
            if (sex == 0)
            {
                // Lockers under lockers/ are numbered no + 1. Under Menslockers/, the listed
                // numbers map to lockers 1 to 6 and every other no shares locker 7.
                locker = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
            }
            else
            {
                if (no == 2)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1);
                }
                else if (no == 7)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2);
                }
                else if (no == 14)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3);
                }
                else if (no == 22)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4);
                }
                else if (no == 30)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5);
                }
                else if (no == 45)
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6);
                }
                else
                {
                    locker = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7);
                }
            }

            while (true)
            {
                goal = null;
                goalNo = -1;
                goalPos = locker.transform.position + locker.transform.forward * 0.5f;
                calcPath();

                {
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                }

                // The flags are cleared on every pass so that an earlier arrival cannot end this
                // wait at once.
                isGoal = isGoal2 = false;

                // isGoal means the character arrived. isGoal2 ends the wait without arrival, and
                // then the path is recomputed after 5 / speed4 + 1 seconds, which is 3.5 s at
                // speed4 = 2. The loop only exits through arrival.
                while (!isGoal && !isGoal2)
                {
                    yield return null;
                }

                if (isGoal)
                {
                    break;
                }

                yield return new WaitForSeconds(5f / Main.speed4 + 1f);
            }

            LookAtNow(locker);

            GameObject door = locker.transform.Find("door").gameObject;
            // This is the open pose: the door is swung 90° and shifted so it clears the frame.
            door.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            door.transform.localPosition = new Vector3(0.015f, 0f, 0.523f);

            yield return new WaitForSeconds(5f / Main.speed4 + 1f);

            //外見チェンジ
            if (sex == 0)
            {
                // Only sex 0 passes through cosNo 4 before the uniform. This adds one more wait of
                // 5 / speed4 + 1 seconds.
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English)
                {
                    showTalkText("I changed to bath towel");
                }
                else
                {
                    showTalkText("バスタオルにチェンジ");
                }

                yield return new WaitForSeconds(5f / Main.speed4 + 1f);
            }

            setSchoolUniform();

            if (Main.English)
            {
                showTalkText("I changed to uniform");
            }
            else
            {
                showTalkText("制服にチェンジ");
            }

            //ロッカーの扉を閉める
            door.transform.localPosition = Vector3.zero;
            door.transform.localRotation = Quaternion.identity;

            //end
            state = 8;
            newGoalTanomu = true;
            yield break;
        }

        IEnumerator stateMoveToLesson()
        {
            // Types 40 and above never walk to lessons.
            if (type >= 40)
            {
                newGoalTanomu = true;
                state = 0;
                yield break;
            }

            // State 12 marks the walk as under way. It is set back to 0 only at the very end,
            // after any greeting, sitting and isCommunicate wait.
            state = 12;

            while (true)
            {
                if (type == 2) //図書委員
                {
                    goal = GameObject.Find("/School/shopChair");
                }
                else if (type == 3) //校長
                {
                    goal = GameObject.Find("/School/TeacherRoom/Chair (6)");
                }
                else if (type == 4) //養護教諭
                {
                    goal = GameObject.Find("/WayPoint/nurse");
                }
                else if (type == 5) //女性教師
                {
                    goal = GameObject.Find("/School/TeacherRoom/Chair (7)");
                }
                else if (type == 0) //生徒
                {
                    goal = getMyDesk(no);
                }
                else //男性教師
                {
                    // Male teachers take chairs by their offset from Main.TeacherStartNo, 0 to 5.
                    // Any other offset leaves goal as it was before this loop.
                    if (no == Main.TeacherStartNo)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair");
                    }
                    if (no == Main.TeacherStartNo + 1)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair (1)");
                    }
                    if (no == Main.TeacherStartNo + 2)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair (2)");
                    }
                    if (no == Main.TeacherStartNo + 3)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair (3)");
                    }
                    if (no == Main.TeacherStartNo + 4)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair (4)");
                    }
                    if (no == Main.TeacherStartNo + 5)
                    {
                        goal = GameObject.Find("/School/TeacherRoom/Chair (5)");
                    }
                }
                goalNo = -1;
                calcPath();

                isGoal = isGoal2 = false;

                while (!isGoal && !isGoal2)
                {
                    yield return null;
                }

                if (isGoal)
                {
                    break;
                }

                yield return new WaitForSeconds(1f + 3f / Main.speed4);
            }

            //校長が椅子に着いたら教師が挨拶する
            if (type == 3 && isGoal)
            {
                // The loop is bounded by Main.ch.Count but indexes Main.chcc, so the two lists
                // must be the same length.
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.chcc[i] == null)
                        continue;

                    if (Main.chcc[i].isDead)
                        continue;

                    if (Main.chcc[i].type == 1 || Main.chcc[i].type == 5)
                    {
                        // Only teachers who are already seated greet the principal. Those still
                        // walking when the principal sits do not.
                        if (Main.chcc[i].isGoal)
                        {
                            Main.chcc[i].anim.SetTrigger("Greet");
                            if (Main.English)
                            {
                                Main.chcc[i].showTalkText("Good morning\nPrincipal");
                            }
                            else
                            {
                                Main.chcc[i].showTalkText("おはようございます\n校長先生");
                            }

                        }
                    }
                }
            }

            //子供がカバンを机にしまう
            if (type == 0 && isGoal)
            {
                //教科書1
                if (isGoal && holdItem2 != null && holdItem2.name == "bag")
                {
                    holdItem2.transform.SetParent(myDesk.transform);
                    holdItem2.transform.localPosition = new Vector3(0.39f, 0.055f, 0.0018f);
                    holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
                    holdItem2 = null;
                    isItemHave2 = -1;
                }

                //教科書2
                if (isGoal && holdItem != null && holdItem.name == "bag")
                {
                    holdItem.transform.SetParent(myDesk.transform);
                    holdItem.transform.localPosition = new Vector3(0.39f, 0.055f, 0.0018f);
                    holdItem.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
                    holdItem = null;
                    isItemHave = -1;
                }

                //筆箱1
                if (isGoal && holdItem2 != null && holdItem2.name == "bag2")
                {
                    holdItem2.transform.SetParent(myDesk.transform);
                    holdItem2.transform.localPosition = new Vector3(0.3168f, 0.2237f, 0.004f);
                    holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                    holdItem2 = null;
                    isItemHave2 = -1;
                }

                //筆箱2
                if (isGoal && holdItem != null && holdItem.name == "bag2")
                {
                    holdItem.transform.SetParent(myDesk.transform);
                    holdItem.transform.localPosition = new Vector3(0.3168f, 0.2237f, 0.004f);
                    holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                    holdItem = null;
                    isItemHave = -1;
                }

                //ノートパソコン1
                if (isGoal && holdItem2 != null && holdItem2.name == "bag3")
                {
                    holdItem2.transform.SetParent(myDesk.transform);
                    holdItem2.transform.localPosition = new Vector3(0.368f, 0.379f, 0.004f);
                    holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                    holdItem2 = null;
                    isItemHave2 = -1;
                }

                //ノートパソコン2
                if (isGoal && holdItem != null && holdItem.name == "bag3")
                {
                    holdItem.transform.SetParent(myDesk.transform);
                    holdItem.transform.localPosition = new Vector3(0.368f, 0.379f, 0.004f);
                    holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                    holdItem = null;
                    isItemHave = -1;
                }
            }

            // GetNearest returns -1 when nobody is around, and the greeting is then skipped.
            int nearest = GetNearest();
            //挨拶する相手がいなければ挨拶しない
            if (nearest != -1)
            {
                LookAtNow(nearest);
                LookAtMe(nearest);

                //相手が先生の場合は丁寧に挨拶する
                if (isTeacher(Main.chcc[nearest].type))
                {
                    if (Main.English)
                    {
                        showTalkText("Good morning");
                    }
                    else
                    {
                        showTalkText("おはようございます。");
                    }

                    anim.SetTrigger("Greet");

                    while (isAnime("Greet"))
                    {
                        yield return null;
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showTalkText("Good morning");
                    }
                    else
                    {
                        showTalkText("おはよう");
                    }

                    //半分の確率で笑顔であいさつ
                    if (UnityEngine.Random.Range(0, 10000) < 5000)
                    {
                        anim.SetTrigger("Greet2");

                        while (isAnime("Greet2"))
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        anim.SetTrigger("Greet");

                        while (isAnime("Greet"))
                        {
                            yield return null;
                        }
                    }
                }

                //挨拶の後、3秒立ち止まる
                yield return new WaitForSeconds(3f / Main.speed4);
            }

            //子供が椅子に座る
            if (isGoal && goal && goal.name.IndexOf("Chair") >= 0)
            {
                transform.position = goal.transform.position;
                transform.rotation = goal.transform.rotation;
                anim.SetBool("SitDown", true);
                isSitdown = true;

                // The float Range includes both ends, giving a seated pause of 3–6 s before
                // stateGetItemFromDesk, divided by speed4.
                yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 6f) / Main.speed4);

                yield return stateGetItemFromDesk();
            }

            // The state is not released while a conversation is running, so newGoalTanomu cannot
            // pull the character away mid-talk.
            while (isCommunicate)
            {
                yield return null;
            }

            state = 0;
            newGoalTanomu = true;
        }

        IEnumerator stateGymMove()
        {
            // Types 2 and 40+ do not attend the gym meeting.
            if (type == 2 || type >= 40)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }

            //生徒なら体育館の一部に行く
            if (type == 0)
            {
                goal = null;
                goalPos = GameObject.Find("WayPoint/Gym1").transform.position;
                // Students stand in rows of 8. Row no / 8 moves 1.2 along z and column no % 8
                // moves -1.5 along x. For example, no = 10 gives row 1 and column 2, so the offset
                // is (-3.0, 0, 1.2).
                goalPos += (no / 8) * new Vector3(0f, 0f, 1.2f);
                goalPos -= (no % 8) * new Vector3(1.5f, 0f, 0f);
            }
            //生徒たちの後ろへ行く
            else if (type == 1 || type == 4)
            {
                goal = null;
                goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
                goalPos += (no % 10) * new Vector3(0f, 0f, 0.5f);
            }
            else if (type == 5)
            {
                goal = null;
                goalPos = GameObject.Find("WayPoint/Gym2").transform.position;
                goalPos += 7 * new Vector3(0f, 0f, 0.5f);
            }
            //校長先生
            else if (type == 3)
            {
                goal = GameObject.Find("WayPoint/Gym0");
            }

            while (true)
            {
                //先生たちもゴール地点に行く
                calcPath();

                isGoal = isGoal2 = false;

                // Speed is drawn again on every retry. The principal walks slowest, at 1.
                speed = UnityEngine.Random.Range(1.5f, 2.5f);
                if (type == 1 || type == 2)
                {
                    speed = 2.5f;
                }
                if (type == 3)
                {
                    speed = 1f;
                }

                while (!isGoal && !isGoal2)
                {
                    yield return null;
                }

                if (isGoal)
                {
                    break;
                }

                yield return new WaitForSeconds(5f / Main.speed4 + 1f);
            }

            // After arriving, the character snaps exactly onto goalPos so that the rows line up.
            transform.position = goalPos;

            //校長 台のうしろに立つ
            if (type == 0)
            {
                transform.rotation = GameObject.Find("WayPoint/Gym1").transform.rotation;
            }
            else if (type == 3)
            {
                transform.rotation = GameObject.Find("WayPoint/Gym0").transform.rotation;
                // The whole ceremony takes 68 / Main.speed4 seconds of waits after arrival
                // (10+3+3+2+7+3+1+5+3+3+13+3+3+1+5+3). At speed4 = 2 that is 34 s.
                yield return new WaitForSeconds(10f / Main.speed4);
                //校長がみんなの前で挨拶
                if (Main.English)
                {
                    // The opening and closing announcements come from the character at index no -
                    // 2, so the principal's no must be at least 2 and Main.chcc[no - 2] must be
                    // filled.
                    Main.chcc[no - 2].showTalkText("We will start \n the all school meeting");
                }
                else
                {
                    Main.chcc[no - 2].showTalkText("全校集会を\n始めます");
                }

                yield return new WaitForSeconds(3f / Main.speed4);
                if (Main.English)
                {
                    Main.chcc[no - 2].showTalkText("A speech from \nthe principal\n begins");
                }
                else
                {
                    Main.chcc[no - 2].showTalkText("校長先生から\nお話があります");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("Hello \neveryone!");
                }
                else
                {
                    showTalkText("みなさん\nこんにちわ");
                }
                // The announcer's bubble is cleared as the principal starts to speak, so only one
                // line shows.
                Main.chcc[no - 2].showTalkText(string.Empty);

                yield return new WaitForSeconds(2f / Main.speed4);

                for (int i = 0; i < Main.ch.Count; i++)
                {
                    // Main.ch[i] is tested for existence, and Main.chcc[i] is then assumed
                    // non-null at the same index.
                    if (Main.ch[i] && Main.chcc[i].type == 0)
                    {
                        Main.chcc[i].anim.SetTrigger("Greet");
                        if (Main.English)
                        {
                            Main.chcc[i].showTalkText("hello");
                        }
                        else
                        {
                            Main.chcc[i].showTalkText("こんにちわ");
                        }
                    }
                }

                yield return new WaitForSeconds(7f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("You are \nnot energetic.\n once again!");
                }
                else
                {
                    showTalkText("元気がないな\nもう一度！");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("Hello \neveryone!");
                }
                else
                {
                    showTalkText("みなさん\nこんにちわ！");
                }
                yield return new WaitForSeconds(1f / Main.speed4);

                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.ch[i] && Main.chcc[i].type == 0)
                    {
                        Main.chcc[i].anim.SetTrigger("Greet2");
                        if (Main.English)
                        {
                            Main.chcc[i].showTalkText("HELLO!");
                        }
                        else
                        {
                            Main.chcc[i].showTalkText("こんにちわ！");
                        }
                    }
                }

                yield return new WaitForSeconds(5f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("Good!");
                }
                else
                {
                    showTalkText("よろしい");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.ch[i] && Main.chcc[i].type == 0)
                    {
                        Main.chcc[i].showTalkText(string.Empty);
                    }
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("(The speech from\n the principal)");
                }
                else
                {
                    showTalkText("(校長からの言葉)");
                }

                yield return new WaitForSeconds(13f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("My speech is over");
                }
                else
                {
                    showTalkText("私からは\n以上です");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                if (Main.English)
                {
                    Main.chcc[no - 2].showTalkText("All school meeting\n has ended.");
                }
                else
                {
                    Main.chcc[no - 2].showTalkText("これにて\n全校集会を\n終わります");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                if (Main.English)
                {
                    Main.chcc[no - 2].showTalkText("Rei!");
                }
                else
                {
                    Main.chcc[no - 2].showTalkText("一同礼！");
                }

                yield return new WaitForSeconds(1f / Main.speed4);
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.ch[i] && Main.chcc[i].type == 0 && Main.chcc[i].anim != null)
                    {
                        Main.chcc[i].anim.SetTrigger("Greet");
                        Main.chcc[i].showTalkText(string.Empty);
                    }
                }

                yield return new WaitForSeconds(5f / Main.speed4);

                if (Main.English)
                {
                    Main.chcc[no - 2].showTalkText("dissolve");
                }
                else
                {
                    Main.chcc[no - 2].showTalkText("解散！");
                }

                yield return new WaitForSeconds(3f / Main.speed4);

                // This loop is the only release from the gym: the other branches of this method
                // end without resetting state or newGoalTanomu, so those characters stay put until
                // the principal's run gets here and calls newGoal0 on every type below 40.
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.ch[i] && Main.chcc[i].type < 40)
                    {
                        Main.chcc[i].timer2 = 20f;
                        Main.chcc[i].newGoal0(0, null);
                    }
                }
            }
            else
            {
                transform.rotation = GameObject.Find("WayPoint/Gym2").transform.rotation;
            }
        }
    }

}
