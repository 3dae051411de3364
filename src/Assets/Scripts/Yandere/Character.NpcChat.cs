/*
 * Coroutines that drive NPC reactions: fleeing from a threatening character, reviving a dead one,
 * asking for an SNS account, chatting with another NPC so that reputation and rumors spread,
 * eating a held item, and thanking a rescuer after a ragdoll. They read and write other characters
 * through the shared Main.chcc and Main.ch arrays, indexed by character number, alongside this
 * instance's no, targetNo, talkingNo, reputation and emotion. Each one runs through StartCoroutine
 * and spreads its steps over time with WaitForSeconds. Many waits are divided by Main.speed4, so
 * they shrink as that value grows: 3 / 2 gives 1.5 seconds. The freeze and wait flags set during a
 * scene are cleared again at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
public partial class Character : MonoBehaviour
{

    /// <summary>
    /// Flees from character targetNo. It first reacts to the threat with a warning mark and line,
    /// with possible damage from a fast-moving target, or with a timed freeze when this character
    /// is swinging. It then picks an escape goal and recalculates the path until isGoal is reached,
    /// taking a fresh getEscapePos(6) point whenever isGoal2 is raised instead. On arrival it
    /// waits, calls joyfuri, sets state back to 0 and raises newGoalTanomu.
    /// </summary>
    public IEnumerator escape2()
    {
        // A negative targetNo leaves nothing to flee from, and every later step indexes Main.chcc
        // by it, so the coroutine ends before changing any state.
        if(targetNo<0){
            Debug.Log("escape2 target<0");

            yield break;
        }
        goal = null;
        isCrouch = false;
        stackPoint = 0;

        StartCoroutine(EmotionMarkMoving("Warn", targetNo));

        // Both sitting bools are cleared so the animator leaves either sitting pose before the run
        // starts.
        anim.SetBool("SitDown", false);
        anim.SetBool("SitDown2", false);
        // This branch handles a target whose isMobile is set while this character is not swinging.
        // It warns, turns to face the target only when the target's speed is below 2, and may take
        // damage.
        if (targetNo >= 0 && !nowSwing && Main.chcc[targetNo].isMobile)
        {
            if (Main.English) showTalkText("Be careful!");
            else showTalkText("あぶない");
            if (targetNo >= 0 && Main.chcc[targetNo].speed < 2)
            {
                LookAtNow(targetNo);
            }

            if(main.caniOS()){//iOSは後ろからの襲撃はなし
            // Damage needs both a matching mobileNo and enough speed: mobileNo 1 or 6 must exceed
            // speed 3, while mobileNo 3 or 5 must exceed speed 2. The target is marked with
            // setNowMurder, and the hit lands on "Spine" from this character's torso along the
            // target's forward direction. It uses 10f and 5f when isTeacher(type) is true and 50f
            // and 40f otherwise. Example: mobileNo 3 at speed 2.5 hits, mobileNo 1 at speed 2.5
            // does not.
            if(targetNo>=0){//移動ダメージを検討
                if(Main.chcc[targetNo].mobileNo == 1 || Main.chcc[targetNo].mobileNo == 6){
                    if(Main.chcc[targetNo].speed > 3){
                        Main.chcc[targetNo].setNowMurder();
                        if(isTeacher(type)){
                            getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,10f,5f);
                        }else{
                            getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,50f,40f);
                        }
                    }
                }
            }
            if(targetNo>=0 && Main.chcc[targetNo].mobileNo == 3 && Main.chcc[targetNo].speed > 2){
                Main.chcc[targetNo].setNowMurder();
                if(isTeacher(type)){
                    getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,10f,5f);
                }else{
                    getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,50f,40f);
                }
            }
            if(targetNo>=0 && Main.chcc[targetNo].mobileNo == 5 && Main.chcc[targetNo].speed > 2){
                Main.chcc[targetNo].setNowMurder();
                if(isTeacher(type)){
                    getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,10f,5f);
                }else{
                    getDamage2(targetNo,"Spine",playerTorso.transform.position,Main.ch[targetNo].transform.forward,50f,40f);
                }
            }
            }

            goalPos = getEscapePos(3);
        }
        else if (nowSwing)
        {
            LookAtNow(targetNo);
            if (Main.English) showTalkText("Be careful!");
            else showTalkText("あぶない");
            // While swinging, the character stays frozen for 3 / Main.speed4 seconds before
            // turning to escape.
            freeze = true;
            yield return new WaitForSeconds(3.0f / Main.speed4);

            freeze = false;
            goal = null;
            goalPos = getEscapePos(3);
        }



        if (targetNo >= 0)
        {
            // A target type of 50 or more adds a frozen pause of 1 / Main.speed4 and a separate
            // warning line before the run.
            if(Main.chcc[targetNo].type >= 50)
            {
                LookAtNow(targetNo);
                if (Main.English) showTalkText("Is that\n a Zombie?!\nRun!");
                else showTalkText("ゾンビだー");

                freeze = true;
                yield return new WaitForSeconds(1 / Main.speed4);
            }
        }
        
        // freeze is cleared here on every path, including after the earlier freezes. goalNo -1
        // drops any numbered goal before the escape goal is set.
        freeze = false;
        goal = null;
        goalNo = -1;

        // Type 0 picks its goal through getEscapeGoalPos; every other type uses getEscapePos(5).
        if(type == 0){
            getEscapeGoalPos();
        }else{
            goalPos = getEscapePos(5);
        }


        LookAtNow(targetNo);
        // Each pass computes a path and then polls every 0.1 seconds until isGoal or isGoal2 turns
        // true. Both flags are reset before polling so a flag left from the previous pass cannot
        // end the wait at once. isGoal ends the flight, while isGoal2 swaps in a new
        // getEscapePos(6) goal and the path is computed again. If neither flag is ever raised, the
        // coroutine keeps waiting.
        while (true)
        {
            calcPath();
            isGoal = isGoal2 = false;
            while (true)
            {
                if (isGoal || isGoal2) break;

                yield return new WaitForSeconds(0.1f);
            }
            if (isGoal) break;

            if (isGoal2)
            {
                goal = null;
                goalNo = -1;
                goalPos = getEscapePos(6);
            }
            
            LookAtNow(targetNo);
        }

        LookAtNow(targetNo);
        yield return new WaitForSeconds(1.0f / Main.speed4);
        joyfuri();
        state = 0;
        newGoalTanomu = true;
    }




    //死んだキャラクターを生き返らせる
    public IEnumerator reviveCharacter(int no2)
    {
        // Only a dead character is revived; calling this on a living one does nothing.
        if (Main.chcc[no2].isDead == false) yield break;

        Main.chcc[no2].isRocked = false;
        Main.chcc[no2].isIced = false;
        // Hair and look are rebuilt through setupHair for every type except 45, 47, 50 and 54.
        if (Main.chcc[no2].type != 45 && Main.chcc[no2].type != 47 && Main.chcc[no2].type != 50 && Main.chcc[no2].type != 54)
        {
            main.setupHair(no2, Main.chcc[no2].hairNo, Main.chcc[no2].rev, Main.chcc[no2].hairColor, Main.chcc[no2].eyeColor, Main.chcc[no2].megane, Main.chcc[no2].cosNo);
        }

        // Character 2 gets extra handling: clearMurderNo(2) runs and its cc component is
        // re-enabled when present.
        if (no2 == 2)
        {
            Main.chcc[no2].clearMurderNo(2);
            if (Main.chcc[no2].cc) Main.chcc[no2].cc.enabled = true;
        }

        // Vital values go back to full: o2 to 100 and hp to hpMax, with no murderNo or
        // targetedTeacher left. restoreRagDoll then runs with both flags true.
        Main.chcc[no2].o2 = 100f;
        Main.chcc[no2].hp = Main.chcc[no2].hpMax;
        Main.chcc[no2].murderNo = -1;
        Main.chcc[no2].targetedTeacher = -1;
        Main.chcc[no2].restoreRagDoll(no2, true, true);

        // Only types below 50 speak the revival line.
        if (Main.chcc[no2].type < 50)
        {
            if (Main.English) Main.chcc[no2].showTalkText("I'm alive \nonce again!");
            else Main.chcc[no2].showTalkText("生き返った");
        }

        // Only the yaw is kept, so the revived body stands upright whatever tilt it had.
        Main.chcc[no2].transform.rotation = Quaternion.Euler(0f, Main.chcc[no2].transform.rotation.eulerAngles.y, 0f);

        if (Main.chcc[no2].anim != null)
        {
            Main.chcc[no2].anim.enabled = true;
            Main.chcc[no2].anim.speed = 1f;
        }

        // The NavMesh agent is switched off with position and rotation syncing disabled, so it
        // neither moves nor turns the transform at this point.
        if (Main.chcc[no2].agent != null)
        {
            Main.chcc[no2].agent.updatePosition = false;
            Main.chcc[no2].agent.updateRotation = false;
            Main.chcc[no2].agent.enabled = false;
        }

        Main.chcc[no2].isDead = false;
        Main.chcc[no2].isExit = false;
        Main.chcc[no2].freeze = false;
        Main.chcc[no2].wait = false;

        // If character 2 was dragging this body, the drag link is cleared.
        if (Main.chcc[2].isDrag == no2) Main.chcc[2].isDrag = -1;

        // Every revived character except 2 gets a new state and goal; character 2 gets them only
        // when Main.Auto is on. Type 54 starts in state 36, type 50 in state 22 and all others in
        // 0.
        if (no2 != 2 || Main.Auto)
        {
            if (Main.chcc[no2].type == 54) Main.chcc[no2].state = 36;
            else if (Main.chcc[no2].type == 50) Main.chcc[no2].state = 22;
            else Main.chcc[no2].state = 0;

            Main.chcc[no2].newGoal();
        }

        // Reviving playerNo while the game-over flag is set clears that flag.
        if (no2 == playerNo && Main.isGameOver) Main.isGameOver = false;
    }








    /// <summary>
    /// This character asks no2 for an SNS account. Both characters freeze for the scene, and
    /// mission 18 is marked complete before the answer is known. The answer is one of three
    /// outcomes: already exchanged, accepted or refused.
    /// </summary>
    public IEnumerator Addemail(int no2)
    {
        stopTaklingEachOther();
        freeze = true;
        Main.chcc[no2].freeze = true;
        Main.chcc[no2].showTalkText(string.Empty);

        Main.chcc[no2].LookAtNow(no);
        main.SetMissionComplete(18);



        LookAtNow(no2);
        if (Main.English) showTalkText("Can I have\nyour sns acount?");
        else showTalkText("SNSのID交換しよう");
        Main.chcc[no2].LookAtNow(no);


        // A value of 1 in env1.email[no2] marks an earlier exchange, so asking again only draws a
        // reminder.
        if(main.env1.email[no2] == 1)
        {
            //既に交換済みだった場合
            yield return new WaitForSeconds(2);
            Main.chcc[no2].LookAtNow(no);
            if (Main.English) Main.chcc[no2].showTalkText("I already told you\nDid you forget?");
            else Main.chcc[no2].showTalkText("もう教えたよ\n忘れたの？");

        }
        else if(reputation[no2] >= 20f && (Main.chcc[no2].type >= 0 && Main.chcc[no2].type <= 5 || Main.chcc[no2].type == 46 || Main.chcc[no2].type == 48) && Random.Range(0, 10000) < Main.chcc[no2].reputation[no] * 200f)
        {
            // This branch needs three things: this character's reputation for no2 at least 20, no2
            // of type 0 to 5, 46 or 48, and a roll below no2's reputation of this character times
            // 200 out of 10000. Example: at 30 the chance is 6000/10000, and at 50 or more the
            // roll always passes because Random.Range(0, 10000) never reaches 10000.
            yield return new WaitForSeconds(2);

            Main.chcc[no2].LookAtNow(no);
            // The exchange is recorded in env1.email and envSave is called afterwards, so later
            // asks take the reminder branch.
            main.env1.email[no2] = 1;
            if (Main.English) Main.chcc[no2].showTalkText("当然！\0\0\0\0\0\0\0");
            else Main.chcc[no2].showTalkText("いいよ");
            Main.chcc[no2].anim.SetTrigger("Greet2");

            yield return new WaitForSeconds(2);
            GetEmotionTogether(no2, 15);

            if (Main.English) showMessage(getName(no) + " 和\0\0 " + getName(no2) + " exchanged their SNS acounts.");
            else showMessage(getName(no) + "と" + getName(no2) + "はSNSアカウント交換した");

            main.envSave();
        }else
        {
            //交換拒否
            yield return new WaitForSeconds(4);

            Main.chcc[no2].LookAtNow(no);
            if (Main.English) Main.chcc[no2].showTalkText("我很抱歉\0\0\0\0\0");
            else Main.chcc[no2].showTalkText("うーん\nどうしようかな");

            Main.chcc[no2].anim.SetTrigger("Greet");

            LookAtNow(no2);
            showTalkText(".....");
            anim.SetTrigger("Sad");
            // A refusal costs the asker 30 emotion, and the scene holds for five more seconds.
            emotion -= 30f;
            pointText("-30情绪值\0\0\0\0", Color.blue);

            yield return new WaitForSeconds(5);

        }

        // Both characters are unfrozen only after whichever branch ran has finished its waits.
        freeze = false;
        Main.chcc[no2].freeze = false;

    }








    //会話している人同士で会話をする　NPCのみ
    public IEnumerator talkToOtherNPC(int no2)
    {
        // Runs only while this NPC is in a conversation with talkingNo set, and no2 must be a
        // valid index into reputation.
        if (isCommunicate == false || talkingNo == -1) yield break;

        if (no2 < 0 || no2 >= reputation.Length) yield break;
        

        // talkTimer starts at 20. The outcomes below lower it to 2 after a confession or to 4
        // after a neutral roll.
        talkTimer = 20;



        // The wait is 6, or 1 when no2 is playerNo, divided by Main.speed4. The conversation is
        // checked again afterwards because it may have ended during the wait; if so, stopTalking
        // runs.
        float tt = 6;

        if (no2 == playerNo) tt = 1;
        yield return new WaitForSeconds(tt / Main.speed4);


        if (isCommunicate == false || talkingNo == -1)
        {
            stopTalking();
            yield break;
        }


        // When both this character and the partner are type 0, half of the talks try a romance
        // event before any rumor. Mutual lovers, neither of them playerNo, kiss through kiss(no2).
        // Otherwise, a confession follows when neither is playerNo, they are not lovers, and this
        // character's reputation of no2 halved reaches 70 (raw 140 or more).
        if (type == 0 && Main.chcc[talkingNo].type == 0)
        {

            //振られた時にやけになって主人公にアタックする処理
            if (Random.Range(0, 10000) < 5000)
            {
                if (no != playerNo && lover == no2 && Main.chcc[no2].lover == no)
                {
                    StartCoroutine(kiss(no2));
                    yield break;
                }

                if (no != playerNo && no2 != playerNo && lover != no2 && Main.chcc[no2].lover != no && Main.chcc[no].reputation[no2] / 2 >= 70f)
                {
                    if (Main.English) showTalkText("我爱你\0\0\0\0\0\0\0");
                    else showTalkText("好きです");

                    //返事を決める
                    if (Main.chcc[no2].reputation[no] / 2 >= 70f)
                    {
                        if (Main.English) Main.chcc[no2].showTalkText("当然！\0\0\0\0\0\0\0");
                        else Main.chcc[no2].showTalkText("ありがとう");

                        Main.chcc[no2].anim.SetTrigger("Greet2");

                        Main.chcc[no].lover = no2;
                        Main.chcc[no2].lover = no;
                    }
                    else
                    {
                        //突き放す
                        if (Main.English) Main.chcc[no2].showTalkText("我很抱歉\0\0\0\0\0");
                        else Main.chcc[no2].showTalkText("ごめんなさい");

                        Main.chcc[no2].anim.SetTrigger("Greet");

                        float t = Random.Range(5, 15);
                        Main.chcc[no2].sendEval0(no, t);
                    }

                    talkTimer = 2;
                    yield return new WaitForSeconds(3 / Main.speed4);
                    yield break;
                }
            }
        }


        //良い噂の伝播
        if (goodRumorNo != talkingNo && goodRumorPower > 0 && goodRumorNo != -1)
        {
            if (Main.chcc[talkingNo].goodRumorNo == -1 || goodRumorNo == Main.chcc[talkingNo].goodRumorNo)
            {
                if (Main.English) showTalkText(getName(goodRumorNo) + "\n is kind.");
                else showTalkText(getName(goodRumorNo) + "って\n優しいよね");

                if(Main.English) Main.chcc[playerNo].showMessage(getName(goodRumorNo) + "'s good rumor get around(#" + (no + 1) + "->#" + (talkingNo + 1) + ")");
                else Main.chcc[playerNo].showMessage(getName(goodRumorNo) + "の良い噂が流れた(#" + (no + 1) + "->#" + (talkingNo + 1) + ")");

                setReputation(talkingNo, goodRumorNo, goodRumorPower * 0.5f);
                Main.chcc[talkingNo].goodRumorNo = goodRumorNo;
                Main.chcc[talkingNo].goodRumorPower += (int)(goodRumorPower * 0.5f);

                goodRumorPower = (int)(goodRumorPower * 0.7f);
                if (goodRumorPower <= 10)
                {
                    goodRumorNo = -1;
                    goodRumorPower = 0;
                }

                timer2 = Random.Range(5, 20);
                Main.chcc[talkingNo].timer2 = Random.Range(5, 20);
                yield break;
            }
        }

        //悪い噂の伝播
        if (badRumorNo != talkingNo && badRumorPower > 0 && badRumorNo != -1)
        {
            // Bad rumors follow the same path, lowering reputation by 40 percent of the power
            // instead of raising it by half. A good rumor that was passed ends the talk first, so
            // one call never passes both.
            if (Main.chcc[talkingNo].badRumorNo == -1 || badRumorNo == Main.chcc[talkingNo].badRumorNo)
            {
                if (Main.English) showTalkText(getName(badRumorNo) + "\n is terrible.");
                else showTalkText(getName(badRumorNo) + "って\n酷いよね");

                setReputation(talkingNo, badRumorNo, -badRumorPower * 0.4f);

                if (Main.English) Main.chcc[playerNo].showMessage(getName(badRumorNo) + "'s bad rumor get around(#" + (no + 1) + "->#" + (talkingNo + 1) + ")");
                else Main.chcc[playerNo].showMessage(getName(badRumorNo) + "の悪い噂が流れた(#" + (no + 1) + "->#" + (talkingNo + 1) + ")");

                Main.chcc[talkingNo].badRumorNo = badRumorNo;
                Main.chcc[talkingNo].badRumorPower += (int)(badRumorPower * 0.5f);

                badRumorPower = (int)(badRumorPower * 0.7f);
                if (badRumorPower <= 10)
                {
                    badRumorNo = -1;
                    badRumorPower = 0;
                }

                timer2 = Random.Range(5, 20);
                Main.chcc[talkingNo].timer2 = Random.Range(5, 20);
                yield break;
            }
        }


        // Ordinary small talk compares a roll r from 0 to 9999 with baseVal. r above baseVal gives
        // good talk, r from 1001 up to baseVal gives bad talk, and r of 1000 or less gives
        // nothing.
        int r = Random.Range(0, 10000);



        int baseVal = 5000;



        // Overrides: when isTeacher(type) is true and no2 is playerNo, r becomes 10000 and the
        // talk is always good. Types 46 and 48 talking about anyone outside those two types get
        // 1001, which never exceeds any baseVal (the lowest is 2000), so the talk is always bad.
        // Type 3 gets 10001 and, being set last, wins.
        if (isTeacher(type) && no2 == playerNo) r = 10000;


        if (type == 46 && Main.chcc[no2].type != 46 && Main.chcc[no2].type != 48) r = 1001;
        if (type == 48 && Main.chcc[no2].type != 46 && Main.chcc[no2].type != 48) r = 1001;

        if(type==3)//ブラーリーさんの話はいつもいい人
        {
            r = 10001;
        }

        // Higher reputation of no2 lowers baseVal, which makes good talk likelier. Reputation 50
        // gives 4000: about 60 percent good, 30 percent bad, 10 percent nothing. Reputation -50
        // gives 7000: about 30 percent good and 60 percent bad. Values from -10 to 10 keep 5000.
        if (reputation[no2] > 80f)
        {
            baseVal = 2000;
        }
        else if (reputation[no2] > 30f)
        {
            baseVal = 4000;
        }
        else if (reputation[no2] > 10f)
        {
            baseVal = 4500;
        }
        else if (reputation[no2] < -80f)
        {
            baseVal = 9000;
            
        }
        else if (reputation[no2] < -30f)
        {
            baseVal = 7000;
        }
        else if (reputation[no2] < -10f)
        {
            baseVal = 6000;
        }
        else
        {
            baseVal = 5000;
        }


        bool isCriticalEmotion = false;//情緒が高ぶっている時の会話
        // If either side's emotion is 50 or more, the reputation change is drawn from 15 to 39
        // instead of 5 to 14.
        if (emotion >= 50f || Main.chcc[talkingNo].emotion >= 50f) isCriticalEmotion = true;


        if (r > baseVal)
        {
            if (sex == 0)//男
            {
                if (Main.English) showTalkText(good2E[Random.Range(0, good2E.Length)]);
                else showTalkText(good2[Random.Range(0, good2.Length)]);
            }
            else
            {
                if (Main.English) showTalkText(good2E[Random.Range(0, good2E.Length)]);
                else showTalkText(b_good2[Random.Range(0, b_good2.Length)]);
            }



            //評価の更新
            float t = 0;


            if (isCriticalEmotion) t = Random.Range(15, 40);
            else t = Random.Range(5, 15);


            emotion -= 3f;

            // The partner, not this character, receives the change through sendEval(no, no2, t). t
            // is positive here and negated in the bad branch.
            Main.chcc[talkingNo].sendEval(no, no2, t);
        }
        else if (r > 1000)
        {
            if (sex == 0)//男
            {
                if (Main.English) showTalkText(bad2E[Random.Range(0, bad2E.Length)]);
                else showTalkText(bad2[Random.Range(0, bad2.Length)]);
            }
            else
            {
                if (Main.English) showTalkText(bad2E[Random.Range(0, bad2E.Length)]);
                else showTalkText(b_bad2[Random.Range(0, b_bad2.Length)]);
            }

            //評価の更新
            float t = 0;


            if (isCriticalEmotion) t = Random.Range(15, 40);
            else t = Random.Range(5, 15);

            // Speaking badly raises this character's emotion by 20, far more than the 3 that good
            // talk removes.
            emotion += 20f;

            Main.chcc[talkingNo].sendEval(no, no2, -t);
        }
        else
        {
            talkTimer = 4;
        }

        // Every path that reaches this point waits 3 / Main.speed4 before the coroutine finishes.
        yield return new WaitForSeconds(3 / Main.speed4);
    }





    //何か食べ物を食べた時の死体化
    public IEnumerator hangedByEating()
    {
        // Runs only with a held item that isFoods accepts. After one second, hungry drops by 50
        // with a floor of 0, and power and hp each rise by 30, capped at 100 and hpMax.
        if (holdItem == null) yield break;
        if (isFoods(holdItem) == false) yield break;

        yield return new WaitForSeconds(1);
        anim.SetTrigger("Eat2");
        EatOrDrinkSound();
        pointText("-50hungry", Color.white);
        hungry -= 50f;
        if (hungry < 0) hungry = 0;

        //飢餓状態を控える
        power += 30f;
        if (power > 100f) power = 100f;

        hp += 30f;
        if (hp > hpMax)
        {
            hp = hpMax;
        }

        // The spoken reply depends only on whether the item is named ZomOyaji_head.
        if (holdItem.name == "ZomOyaji_head")
        {
            if (Main.English) showTalkText("不好吃");
            else showTalkText("まずい");
        }
        else
        {
            if (Main.English) showTalkText("好吃");
            else showTalkText("うまい");
        }

        // A living eater of type below 50 waits 4 seconds, the item is destroyed, and the
        // APPREHENDED pose holds for 5 more seconds. murderNo is then cleared and makeZombie(no)
        // runs. A dead eater or one of type 50 or above falls through to the ordinary path.
        if (holdItem.name == "ZomOyaji_head" && type<50 && isDead == false)//ゾンビの場合
        {
            yield return new WaitForSeconds(4);
            Destroy(holdItem);
            anim.SetBool("APPREHENDED", true);

            yield return new WaitForSeconds(5);
            anim.SetBool("APPREHENDED", false);
            murderNo = -1;
            makeZombie(no);

            yield break;
        }

        // A Pumpkin leads to kill after two five-second waits. If the eater is playerNo,
        // isGameOver is set and GameOver0 runs.
        if (holdItem.name == "Pumpkin")
        {
            yield return new WaitForSeconds(5);
            Destroy(holdItem);
            if (Main.English) showTalkText("胃痛");
            else showTalkText("お腹が痛い");

            yield return new WaitForSeconds(5);
            anim.SetBool("APPREHENDED", true);
            kill(transform.forward, 10f, 0f);

            if(no == playerNo)
            {
                Main.isGameOver = true;
                GameOver0();
            }
            yield break;
        }

        // Any other food, including the fall-through cases, is destroyed two seconds later.
        yield return new WaitForSeconds(2);
        Destroy(holdItem);
    }



    //助けられた相手がお礼を言う処理
    public static IEnumerator restoreRagDoll(int no2)
    {
        // Does nothing for character 2. After one second, no2 thanks only if isNoRagDoll is set
        // and it is alive, not asleep, of type below 50 and not exited.
        if (no2 == 2) yield break;
        yield return new WaitForSeconds(1);

        if (Main.chcc[no2].isNoRagDoll && Main.chcc[no2].isDead == false && Main.chcc[no2].sleep == false && Main.chcc[no2].type < 50 && !Main.chcc[no2].isExit)
        {
            Main.chcc[no2].wait = true;
            if (Main.English) Main.chcc[no2].showTalkText("Thank you!");
            else Main.chcc[no2].showTalkText("ありがとう");
            Main.chcc[no2].anim.SetTrigger("Greet2");


            //感謝

            float t = 3;
            // For three seconds of frame time, it turns toward character 2 every frame, so it
            // keeps facing 2 even if 2 moves. It then holds for three more seconds before wait is
            // cleared, about six seconds in all.
            while (t > 0)
            {
                Main.chcc[no2].LookAtNow(2);
                t -= Time.deltaTime;
                yield return null;
            }

            yield return new WaitForSeconds(3);

            Main.chcc[no2].wait = false;
        }
    }

}

}
