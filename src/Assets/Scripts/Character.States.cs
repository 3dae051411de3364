/*
 * Coroutines that drive a Character through its behaviour states. Most methods only forward to
 * another coroutine or build a routine object whose owner is this character. The longer routines
 * walk with gotoPos, then face a target with personalSpace and LookAtNow, and speak through
 * showTalkText in English or Japanese depending on Main.English. Their waits are divided by
 * Main.speed4. Most end by setting state (usually to 0) and raising newGoalTanomu so a new goal is
 * chosen. The loop routines for states 41, 42, 51 and 53 run only while state still holds their
 * number. Mob moves a crowd member along path.corners each frame and reports progress through
 * isGoal and isGoal2, the flags that stateGotoCapture and stateCall poll.
 */
using System.Collections;
using UnityEngine;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        //================================================================
        // 行動スケジューラ: state ごとのコルーチン
        //================================================================
        IEnumerator eventSystem() { return new EventSystemRoutine(0) { owner = this }; }

        /// <summary>
        /// Each wrapper only returns another method's coroutine, so a state's name and the routine
        /// that runs for it can differ; the caller starts whatever is returned.
        /// </summary>
        IEnumerator stateFreeTime() { return stateNormal(); }
        IEnumerator stateEscape2() { return escape2(); }
        IEnumerator stateLocker() { return Change(); }
        IEnumerator stateLocker2() { return ChangeOne(); }
        IEnumerator stateGotoGate() { return imasugu(); }
        IEnumerator stateTennisClub() { return tennis(); }
        IEnumerator stateSwimmingClub() { return swimClub(); }
        IEnumerator stateGotoClassRoom() { return stateClassTime(); }
        IEnumerator stateGotoSchool() { return stateMoveToLesson(); }
        IEnumerator stateAfterSchool() { return stateGoHome(); }
        IEnumerator stateGotoShop() { return goSchoolShop(); }
        IEnumerator stateGotoToilet() { return goToilet(); }
        IEnumerator stateFollowMe() { return behaviour(); }
        IEnumerator stateGameClub() { return gameClub(); }
        IEnumerator stateHome() { return phase1(); }
        /// <summary>
        /// Shares phase1 with stateHome, so both states run the same routine in this code.
        /// </summary>
        IEnumerator stateHome2() { return phase1(); } // 一人部屋(OneRoom)の家
        IEnumerator statekarateClub() { return karateClub(); }
        IEnumerator stateGotoShop2() { return goShopFromHome(); }
        IEnumerator stateAttack() { return stateChaseAndEscape(); }
        IEnumerator stateBaskeClub() { return basketClub(); }
        IEnumerator stateAllSchoolMeetings() { return stateGymMove(); }
        /// <summary>
        /// Routine objects are created with owner set to this and step 0, so every entry into the
        /// state starts them from their first step.
        /// </summary>
        IEnumerator statePhysicalMeasure() { return new PhysicalMeasureRoutine { owner = this, step = 0 }; }
        IEnumerator stateCafeMaid() { return stateCafeStaff(); }
        IEnumerator stateMensToilet() { return toilet(); }
        IEnumerator stateLibrary() { return library(); }
        IEnumerator stateCouncil() { return clubroom(); }
        IEnumerator stateSea() { return SwimmingPool(); }
        IEnumerator stateMusicClub() { return goMusic(); }
        IEnumerator stateSoccerClub() { return goSoccer(); }
        IEnumerator stateCookingClub() { return cook(); }
        IEnumerator stateGardeningClub() { return art(); }
        IEnumerator stateBasement() { return new BasementCaptiveRoutine { owner = this, step = 0 }; }
        IEnumerator stateCatchBall() { return doTrap(); }
        IEnumerator stateCleanSchool() { return new CleanSchoolRoutine { owner = this, step = 0 }; }
        IEnumerator stateShrine() { return goShrine(); }
        IEnumerator stateBarber() { return doHair(); }
        IEnumerator stateClothes() { return doClothes(); }

        IEnumerator statePee() { return new PeeAccidentRoutine { owner = this, step = 0 }; }
        IEnumerator stateDrink() { return drinking(); }
        IEnumerator stateEat() { return new EatRoutine(0) { owner = this }; }
        IEnumerator stateEat2() { return new EatTrayRoutine(0) { owner = this }; }
        /// <summary>
        /// This is the only wrapper here that takes an argument; no2 is passed straight into the
        /// routine object.
        /// </summary>
        IEnumerator stateHeartAttack2(int no2) { return new ZombieCureHeartRoutine { owner = this, no2 = no2, step = 0 }; }

        //----------------------------------------------------------------
        // 死体を見つけて駆けつける (3)
        IEnumerator stateGotoAccident()
        {
            // stackPoint is reset at the start of each movement routine in this file.
            stackPoint = 0;
            isCrouch = false;
            // deadNo must point at a non-null entry of Main.ch; if it doesn't, the character falls
            // back to state 0 and requests a new goal without moving.
            if (deadNo < 0 || Main.ch[deadNo] == null)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            // gotoPos is yielded, so the reaction below runs only after the walk coroutine
            // finishes.
            yield return gotoPos(Main.ch[deadNo].transform.position);
            personalSpace();
            LookAtNow(deadNo);
            anim.SetFloat("speed", 0f);
            anim.SetTrigger("Surprised");
            StartCoroutine(EmotionMarkMoving("Warn", deadNo));
            if (Main.English)
            {
                showTalkText("Are you OK?");
            }
            else
            {
                showTalkText("大丈夫？");
            }
            // Dividing by Main.speed4 scales the wait with game speed; for example, a roll of 4 s
            // at speed4 2 waits 2 s.
            yield return new WaitForSeconds(Random.Range(3f, 5f) / Main.speed4);
            // Teachers stay at the scene and then return to state 0; everyone else switches to
            // state 1 instead of finishing here.
            if (isTeacher(type))
            {
                if (Main.English)
                {
                    showTalkText("Nobody\ncome close!");
                }
                else
                {
                    showTalkText("みんな\n近づかないで！");
                }
                yield return new WaitForSeconds(Random.Range(10f, 20f) / Main.speed4);
                showTalkText(string.Empty);
                state = 0;
            }
            else
            {
                // 先生に知らせに行く
                state = 1;
            }
            // Both branches reach this line, so the new state is picked up through a fresh goal
            // request.
            newGoalTanomu = true;
        }

        //----------------------------------------------------------------
        // 犯人を捕まえに行く (4)
        IEnumerator stateGotoCapture()
        {
            stackPoint = 0;
            isCrouch = false;
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            // The chase is abandoned before it starts if the target index is invalid, its object
            // is missing or it is already dead.
            if (goalNo < 0 || Main.ch[goalNo] == null || Main.chcc[goalNo].isDead)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            if (Main.English)
            {
                showTalkText("Stop!");
            }
            else
            {
                showTalkText("待ちなさい！");
            }
            // The chase budget is reduced by raw Time.deltaTime with no Main.speed4 factor, so
            // game speed does not change how long the pursuit lasts.
            float timeLimit = Random.Range(30f, 60f);
            goal = Main.ch[goalNo];
            calcPath();
            // Both flags are cleared first; inside the loop, isGoal ends the chase and isGoal2
            // (path used up) triggers a new calcPath toward the moving target.
            isGoal = (isGoal2 = false);
            while (!isGoal)
            {
                // The target's death or the timeout is checked every frame, and either one drops
                // back to state 0.
                if (Main.chcc[goalNo].isDead || timeLimit <= 0f)
                {
                    state = 0;
                    newGoalTanomu = true;
                    yield break;
                }
                if (isGoal2)
                {
                    calcPath();
                    isGoal2 = false;
                }
                timeLimit -= Time.deltaTime;
                yield return null;
            }
            LookAtNow(goalNo);
            anim.SetFloat("speed", 0f);
            if (Main.English)
            {
                showTalkText("Got you!");
            }
            else
            {
                showTalkText("捕まえた！");
            }
            // Catching the player copies this character's captureReason onto the player and ends
            // the game; the routine stops without resetting state.
            if (goalNo == playerNo)
            {
                Main.chcc[playerNo].captureReason = captureReason;
                Main.isGameOver = true;
                Main.chcc[playerNo].GameOver0();
                yield break;
            }
            yield return new WaitForSeconds(Random.Range(3f, 5f) / Main.speed4);
            state = 0;
            newGoalTanomu = true;
        }

        //----------------------------------------------------------------
        // 放課後: 下駄箱で外履きに替える (8)
        IEnumerator stateGotoGate2()
        {
            stackPoint = 0;
            // Types 40 and above, type 2, and anyone whose shoes is already 0 skip the change and
            // ask for a new goal.
            if (type >= 40 || type == 2 || shoes == 0)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            // Picks door 1 to 8 from the character number; for example, no 13 gives 13 % 8 + 1 =
            // 6, so door6.
            int num = (no % 8) + 1;
            GameObject ob;
            if (type == 0)
            {
                // Type 0 uses the locker named after its own class number minus one; every other
                // type uses locker (8).
                ob = GameObject.Find("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (" + (getMyClassNo(no) - 1) + ")/door" + num);
            }
            else
            {
                ob = GameObject.Find("/SCHOOL_ALL/SCHOOL_EQUIP/shoesLocker (8)/door" + num);
            }
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            // The stand point is half a unit in front of the door, flattened to height 0.
            Vector3 front = ob.transform.position + ob.transform.forward * 0.5f;
            front.y = 0;
            yield return gotoPos(front);
            personalSpace();
            LookAtNow(ob);
            // Rotates the door -90 degrees about Y while the character waits; afterwards the door
            // is put back to local zero position and identity rotation.
            ob.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
            // The added 0.5 s is not scaled, so the wait is at least half a second whatever the
            // game speed.
            yield return new WaitForSeconds(10.0f / Main.speed4 + 0.5f);
            ob.transform.localPosition = Vector3.zero;
            ob.transform.localRotation = Quaternion.identity;
            if (Main.English)
            {
                showTalkText("I changed \nmy shoes");
            }
            else
            {
                showTalkText("外履きにチェンジ");
            }
            // shoes 0 makes a later entry into this state exit at the first check.
            shoes = 0;
            state = 0;
            newGoalTanomu = true;
        }

        //----------------------------------------------------------------
        // 呼ばれた: 呼んだ人の所へ行って待つ (21)
        IEnumerator stateCall()
        {
            // One budget covers both the approach and the wait, so time spent walking shortens the
            // waiting phase.
            float timeLimit = Random.Range(30f, 60f);
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            isGoal = (isGoal2 = false);
            // The approach ends on arrival (isGoal), on running out of path (isGoal2), or on
            // timeout.
            while (!isGoal && !isGoal2 && timeLimit > 0f)
            {
                timeLimit -= Time.deltaTime;
                yield return null;
            }
            personalSpace();
            anim.SetFloat("speed", 0f);
            // Waits in half-second steps while state stays 21; each step takes 0.5 from the
            // budget, so 40 s left allows up to 80 checks.
            while (timeLimit > 0f && state == 21)
            {
                // Turns toward reportNo only while not in a conversation, so an ongoing talk keeps
                // its facing.
                if (reportNo >= 0 && !isCommunicate)
                {
                    LookAtNow(reportNo);
                }
                timeLimit -= 0.5f;
                yield return new WaitForSeconds(0.5f);
            }
            showTalkText(string.Empty);
            state = 0;
            newGoalTanomu = true;
        }

        //----------------------------------------------------------------
        // 近所の不良 (41)
        IEnumerator stateBad()
        {
            stackPoint = 0;
            // center is fixed at the spot where the routine starts, so each wander target is drawn
            // with radius 4 around that point.
            Vector3 center = transform.position;
            while (state == 41)
            {
                yield return gotoPos(getEscapePos(center, 4f));
                personalSpace();
                anim.SetFloat("speed", 0f);
                // The taunt needs the player within 3 units and lookable; otherwise the character
                // just idles for the wait.
                if (getDistance(playerNo) < 3f && lookable(playerNo, 3f))
                {
                    LookAtNow(playerNo);
                    if (Main.English)
                    {
                        showTalkText("What are you\nlooking at?");
                    }
                    else
                    {
                        showTalkText("なに見てんだよ");
                    }
                }
                // The wait is scaled by game speed, and the speech balloon is cleared before the
                // next wander.
                yield return new WaitForSeconds(Random.Range(5f, 15f) / Main.speed4);
                showTalkText(string.Empty);
            }
        }

        //----------------------------------------------------------------
        // 近所の人: 散歩して挨拶する (42)
        IEnumerator stateReimu()
        {
            stackPoint = 0;
            // As with state 41, wandering is anchored to the starting position.
            Vector3 center = transform.position;
            while (state == 42)
            {
                yield return gotoPos(getEscapePos(center, 4f));
                personalSpace();
                anim.SetFloat("speed", 0f);
                // GetNearest returns -1 when nobody is found, and that case skips the greeting.
                int nearest = GetNearest();
                if (nearest != -1 && getDistance(nearest) < 4f)
                {
                    LookAtNow(nearest);
                    if (Main.English)
                    {
                        showTalkText("Hello");
                    }
                    else
                    {
                        showTalkText("こんにちは");
                    }
                    anim.SetTrigger("Greet2");
                }
                yield return new WaitForSeconds(Random.Range(5f, 15f) / Main.speed4);
                showTalkText(string.Empty);
            }
        }

        //----------------------------------------------------------------
        // 野球部: ピッチャーとして投げる (51)
        IEnumerator stateBaseBallClub()
        {
            stackPoint = 0;
            // Walking speed is rolled once per entry into the club state.
            speed = Random.Range(2f, 2.2f);
            if (Main.English)
            {
                showTalkText("I'm going to\nbaseball club");
            }
            else
            {
                showTalkText("野球部へ行きます");
            }
            GameObject mound = GameObject.Find("pitching_mound");
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            yield return gotoPos(mound.transform.position);
            showTalkText(string.Empty);
            // main.pitcherNo records who holds the mound. If someone else holds it, this character
            // wanders around goalPos in 6 to 10 s cycles while state stays 51 and never pitches.
            if (main.pitcherNo >= 0 && main.pitcherNo != no)
            {
                // マウンドは埋まっている: 守備につく
                Vector3 center = goalPos;
                while (state == 51)
                {
                    yield return gotoPos(getEscapePos(center, 4f));
                    personalSpace();
                    yield return new WaitForSeconds(Random.Range(6f, 10f) / Main.speed4);
                }
                yield break;
            }
            // Claims the mound, then snaps onto it exactly, since gotoPos may stop short of the
            // centre.
            main.pitcherNo = no;
            transform.position = mound.transform.position;
            anim.SetBool("Pitcher", true);
            while (state == 51)
            {
                // Pitches only when the player is in the batter box and stateBaseBall is 0; both
                // are checked again after the wind-up wait because either may have changed
                // meanwhile.
                if (main.inBatterBox && main.stateBaseBall == 0)
                {
                    LookAtNow(playerNo);
                    yield return new WaitForSeconds(Random.Range(2f, 4f) / Main.speed4);
                    if (!main.inBatterBox || main.stateBaseBall != 0)
                    {
                        continue;
                    }
                    anim.SetTrigger("Nage");
                    yield return new WaitForSeconds(0.5f);
                    GameObject target = GameObject.Find("ballTarget");
                    // The integer overload excludes the upper bound, so the speed is 80 to 139.
                    main.pitcherBallSpeed = Random.Range(80, 140);
                    main.baseBall.transform.position = transform.position + Vector3.up * 1.5f + transform.forward * 0.5f;
                    // The aim point is jittered up to 0.3 units around ballTarget.
                    Vector3 aim = target.transform.position + Random.insideUnitSphere * 0.3f;
                    // Velocity points from the spawn point to the aim, with length
                    // pitcherBallSpeed / 20; for example, 100 gives 5.
                    main.baseBall.GetComponent<baseBall>().speed = (aim - main.baseBall.transform.position).normalized * main.pitcherBallSpeed / 20f;
                    // Setting stateBaseBall to 1 blocks further pitches until it is back to 0.
                    main.stateBaseBall = 1;
                }
                yield return null;
            }
        }

        //----------------------------------------------------------------
        // 茶道の授業 (53): 62番が先生(mySadohNo == -1)、生徒は mySadohNo の順に並んで座る
        IEnumerator stateSadouClub()
        {
            stackPoint = 0;
            speed = Random.Range(1.5f, 2f);
            if (Main.English)
            {
                showTalkText("I'm going to\nthe tea ceremony");
            }
            else
            {
                showTalkText("茶道の授業へ行きます");
            }
            GameObject room = GameObject.Find("/WayPoint/sadou");
            Vector3 seatPos = room.transform.position;
            Quaternion seatRot = room.transform.rotation;
            // A negative mySadohNo keeps the room anchor itself (the host seat). Students sit 1.5
            // units in front of it, spaced 0.8 units sideways by their number and turned 180
            // degrees; mySadohNo 2, for example, sits 1.6 units to the right.
            if (mySadohNo >= 0)
            {
                seatPos = room.transform.position + room.transform.forward * 1.5f + room.transform.right * (mySadohNo * 0.8f);
                seatRot = room.transform.rotation * Quaternion.Euler(0f, 180f, 0f);
            }
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            yield return gotoPos(seatPos);
            showTalkText(string.Empty);
            // Position and rotation are snapped after the walk so the seated pose lines up exactly
            // with the computed seat.
            transform.position = seatPos;
            transform.rotation = seatRot;
            anim.SetBool("SitDown", true);
            isSitdown = true;
            while (state == 53)
            {
                yield return new WaitForSeconds(Random.Range(10f, 20f) / Main.speed4);
                // The host only offers tea each round, while every student also gains 5 emotion
                // per round.
                if (mySadohNo < 0)
                {
                    if (Main.English)
                    {
                        showTalkText("Please have\nsome tea");
                    }
                    else
                    {
                        showTalkText("お茶をどうぞ");
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showTalkText("It was\ndelicious");
                    }
                    else
                    {
                        showTalkText("結構なお点前でした");
                    }
                    emotion += 5f;
                    pointText("+5emotion", Color.yellow);
                }
                yield return new WaitForSeconds(3f / Main.speed4);
                showTalkText(string.Empty);
            }
        }

        //----------------------------------------------------------------
        // 跳び箱を跳ぶ
        IEnumerator tobibako()
        {
            // The box is whatever pickupItemObj currently holds; with nothing held, the jump is
            // skipped.
            GameObject box = pickupItemObj;
            if (box == null)
            {
                yield break;
            }
            // freeze makes Mob return early, so path movement does not fight the scripted jump; it
            // is cleared when the jump ends.
            freeze = true;
            Vector3 start = transform.position;
            Vector3 dir = box.transform.position - start;
            dir.y = 0f;
            // The landing point is twice the horizontal offset to the box, so the box lies halfway
            // along the jump.
            Vector3 end = start + dir * 2f;
            transform.rotation = Quaternion.LookRotation(dir);
            anim.SetTrigger("Jump");
            float t = 0f;
            while (t < 1f)
            {
                // t grows by 1.5 per second, so the jump takes about 0.67 s; the height follows a
                // sine arc that peaks at 1.2 units at t 0.5.
                t += Time.deltaTime * 1.5f;
                transform.position = Vector3.Lerp(start, end, t) + Vector3.up * Mathf.Sin(Mathf.Min(t, 1f) * Mathf.PI) * 1.2f;
                yield return null;
            }
            // Snaps to the exact landing point because the last frame's t can overshoot 1.
            transform.position = end;
            freeze = false;
        }

        //----------------------------------------------------------------
        // 群衆 (type 40, 41) の毎フレームの処理
        void Mob()
        {
            // The murder check runs only when timer has reached 0, after which timer is set back
            // to 1.
            if (timer <= 0f)
            {
                timer = 1f;
                // Seeing the player in the act within 15 units, while not already in state 2,
                // resets Main.humanKillerCount, targets the player, sets state 2 and requests a
                // new goal at once.
                if (state != 2 && Main.chcc[playerNo].nowMurder && lookable(playerNo, 15f))
                {
                    Main.humanKillerCount = 0;
                    if (Main.English)
                    {
                        showTalkText("Oh my god!");
                    }
                    else
                    {
                        showTalkText("きゃー");
                    }
                    targetNo = playerNo;
                    state = 2;
                    newGoal();
                    return;
                }
            }
            // The animator speed is zeroed every frame and raised again only when a move step
            // happens below, so every early return leaves the character idle.
            anim.SetFloat("speed", 0f);
            if (wait || freeze || isGoal || speed == 0f || path == null)
            {
                return;
            }
            // If the goal object has drifted 1 unit or more from goalPos, the path is
            // recalculated, throttled by timer3.
            if (timer3 <= 0f && goal != null && Vector3.Distance(goal.transform.position, goalPos) >= 1f)
            {
                timer3 = 1f;
                calcPath();
            }
            // ゴールに着いたか？
            Vector3 p = transform.position;
            // Height gaps under 1.5 units are ignored so slopes do not block arrival; arrival then
            // needs 0.4 units on the flattened distance.
            if (Mathf.Abs(p.y - goalPos.y) < 1.5f)
            {
                p.y = goalPos.y;
            }
            if (Vector3.Distance(p, goalPos) < 0.4f)
            {
                transform.position = goalPos;
                isGoal = true;
                return;
            }
            // An empty corner list raises isGoal2 so a waiting routine can request a new path.
            if (path.corners.Length == 0)
            {
                isGoal2 = true;
                return;
            }
            // 次のポイントに着いたか？
            index = Mathf.Clamp(index, 0, path.corners.Length - 1);
            // index is clamped into the corner range first; corners count as reached within 0.2
            // units, tighter than the 0.4 goal radius.
            p = transform.position;
            if (Mathf.Abs(p.y - path.corners[index].y) < 1.5f)
            {
                p.y = path.corners[index].y;
            }
            if (Vector3.Distance(p, path.corners[index]) < 0.2f)
            {
                transform.position = path.corners[index];
                // Reaching the final corner while still more than 0.4 from goalPos raises isGoal2
                // instead of isGoal.
                if (index < path.corners.Length - 1)
                {
                    index++;
                }
                else
                {
                    isGoal2 = true;
                }
                return;
            }
            // 次のポイントに向かって移動
            anim.SetFloat("speed", speed * Main.speed2 * Main.speed4);
            Quaternion rot = Quaternion.LookRotation(path.corners[index] - transform.position);
            // Only the yaw of the look rotation is kept, so the body stays upright on slopes.
            transform.rotation = Quaternion.Euler(0f, rot.eulerAngles.y, 0f);
            Vector3 direction = (path.corners[index] - transform.position).normalized;
            // Crouching moves at 30 percent of the normal step, while the animator speed stays the
            // same.
            if (isCrouch)
            {
                transform.position += direction * Time.deltaTime * speed * Main.speed2 * Main.speed4 * 0.3f;
            }
            else
            {
                transform.position += direction * Time.deltaTime * speed * Main.speed2 * Main.speed4;
            }
        }
    }
}
