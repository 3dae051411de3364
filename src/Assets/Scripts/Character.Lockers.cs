/*
 * Two coroutines of Character walk the character to its own locker, open the door, swap its
 * costume, close the door again, and then write a state code and set newGoalTanomu. Change picks
 * the target outfit from taikuNo when it is nonzero and otherwise from clubNo, and it returns
 * early without walking when cosNo or isUniform(no) already matches. ChangeOne aims for the school
 * uniform and, unless type is positive, ends in state 8. Both set goalPos, call calcPath, reset
 * isGoal and isGoal2 and then yield every frame until one of them turns true. Costume swaps go
 * through main.costumeEyeChange or setSchoolUniform, and each talk line picks its text by
 * Main.English.
 */
using UnityEngine;
using System.Collections;

namespace Yandere {

    public partial class Character : MonoBehaviour {

        /// <summary>
        /// Coroutine; every exit path, early or final, sets newGoalTanomu to true. The selector is
        /// taikuNo when nonzero, else clubNo, and both map to the same state codes: 1→9, 2→10,
        /// 3→23, 4→25, 5→29, 6→46, 7→43, 8→45, 9→44, plus 10→53 for taikuNo only.
        /// </summary>
        private IEnumerator Change()
        {
            // Any positive type skips the locker entirely and sets state to 0.
            if (type > 0)
            {
                newGoalTanomu = true;
                state = 0;
                yield break;
            }

            // Early-exit check: if the character already wears the outfit the selected number
            // needs, state is set from the table and the coroutine ends without walking. Example:
            // sex 1, taikuNo 2 and cosNo 1 give state 10 at once.
            if (taikuNo != 0)
            {
                // sex 1 expects cosNo 2 or 1 here; the else branch, taken for any other sex value,
                // expects cosNo 5, 3 or 11 instead. Numbers 3, 6, 7, 8 and 10 need only
                // isUniform(no) to be true.
                if (sex == 1)
                {
                    if (taikuNo == 1 && cosNo == 2) { state = 9; newGoalTanomu = true; yield break; }
                    if (taikuNo == 2 && cosNo == 1) { state = 10; newGoalTanomu = true; yield break; }
                    if (taikuNo == 3 && isUniform(no)) { state = 23; newGoalTanomu = true; yield break; }
                    if (taikuNo == 4 && cosNo == 2) { state = 25; newGoalTanomu = true; yield break; }
                    if (taikuNo == 5 && cosNo == 2) { state = 29; newGoalTanomu = true; yield break; }
                    if (taikuNo == 6 && isUniform(no)) { state = 46; newGoalTanomu = true; yield break; }
                    if (taikuNo == 7 && isUniform(no)) { state = 43; newGoalTanomu = true; yield break; }
                    if (taikuNo == 8 && isUniform(no)) { state = 45; newGoalTanomu = true; yield break; }
                    if (taikuNo == 9 && cosNo == 2) { state = 44; newGoalTanomu = true; yield break; }
                    if (taikuNo == 10 && isUniform(no)) { state = 53; newGoalTanomu = true; yield break; }
                }
                else
                {
                    if (taikuNo == 1 && cosNo == 5) { state = 9; newGoalTanomu = true; yield break; }
                    if (taikuNo == 2 && cosNo == 3) { state = 10; newGoalTanomu = true; yield break; }
                    if (taikuNo == 3 && isUniform(no)) { state = 23; newGoalTanomu = true; yield break; }
                    if (taikuNo == 4 && cosNo == 11) { state = 25; newGoalTanomu = true; yield break; }
                    if (taikuNo == 5 && cosNo == 5) { state = 29; newGoalTanomu = true; yield break; }
                    if (taikuNo == 6 && isUniform(no)) { state = 46; newGoalTanomu = true; yield break; }
                    if (taikuNo == 7 && isUniform(no)) { state = 43; newGoalTanomu = true; yield break; }
                    if (taikuNo == 8 && isUniform(no)) { state = 45; newGoalTanomu = true; yield break; }
                    if (taikuNo == 9 && cosNo == 5) { state = 44; newGoalTanomu = true; yield break; }
                    if (taikuNo == 10 && isUniform(no)) { state = 53; newGoalTanomu = true; yield break; }
                }
            }
            else
            {
                // Same checks keyed on clubNo. There is no clubNo 10 entry, so clubNo 10 never
                // exits here.
                if (sex == 1)
                {
                    if (clubNo == 1 && cosNo == 2) { state = 9; newGoalTanomu = true; yield break; }
                    if (clubNo == 2 && cosNo == 1) { state = 10; newGoalTanomu = true; yield break; }
                    if (clubNo == 3 && isUniform(no)) { state = 23; newGoalTanomu = true; yield break; }
                    if (clubNo == 4 && cosNo == 2) { state = 25; newGoalTanomu = true; yield break; }
                    if (clubNo == 5 && cosNo == 2) { state = 29; newGoalTanomu = true; yield break; }
                    if (clubNo == 6 && isUniform(no)) { state = 46; newGoalTanomu = true; yield break; }
                    if (clubNo == 7 && isUniform(no)) { state = 43; newGoalTanomu = true; yield break; }
                    if (clubNo == 8 && isUniform(no)) { state = 45; newGoalTanomu = true; yield break; }
                    if (clubNo == 9 && cosNo == 2) { state = 44; newGoalTanomu = true; yield break; }
                }
                else
                {
                    if (clubNo == 1 && cosNo == 5) { state = 9; newGoalTanomu = true; yield break; }
                    if (clubNo == 2 && cosNo == 3) { state = 10; newGoalTanomu = true; yield break; }
                    if (clubNo == 3 && isUniform(no)) { state = 23; newGoalTanomu = true; yield break; }
                    if (clubNo == 4 && cosNo == 11) { state = 25; newGoalTanomu = true; yield break; }
                    if (clubNo == 5 && cosNo == 5) { state = 29; newGoalTanomu = true; yield break; }
                    if (clubNo == 6 && isUniform(no)) { state = 46; newGoalTanomu = true; yield break; }
                    if (clubNo == 7 && isUniform(no)) { state = 43; newGoalTanomu = true; yield break; }
                    if (clubNo == 8 && isUniform(no)) { state = 45; newGoalTanomu = true; yield break; }
                    if (clubNo == 9 && cosNo == 5) { state = 44; newGoalTanomu = true; yield break; }
                }
            }

            // Reached only when no early exit fired. The name arrays are indexed directly by
            // taikuNo or clubNo, so the value must lie within clubNameE and clubNameJ.
            if (taikuNo != 0)
            {
                if (Main.English) { showTalkText(clubNameE[taikuNo] + " 班\n我要去我的储物柜"); }
                else { showTalkText(clubNameJ[taikuNo] + "の授業です\nロッカーに行きます"); }
            }
            else
            {
                if (Main.English) { showTalkText(clubNameE[clubNo] + " 俱乐部 \n我要去我的储物柜"); }
                else { showTalkText(clubNameJ[clubNo] + "部です\nロッカーに行きます"); }
            }

            goal = null;

            GameObject lockernow;

            // Locker lookup. sex 0 uses locker(no+1) under lockers, so no 3 finds locker4. Any
            // other sex value maps no 2, 7, 14, 22, 30 and 45 to Menslockers locker1 to locker6,
            // and every other no to locker7.
            if (sex == 0)
            {
                lockernow = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
            }
            else
            {
                if (no == 2) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1); }
                else if (no == 7) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2); }
                else if (no == 14) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3); }
                else if (no == 22) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4); }
                else if (no == 30) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5); }
                else if (no == 45) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6); }
                else { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7); };
            }

            // GameObject.Find returns null when the path matches nothing, and the transform read
            // below would then throw. The scene must therefore contain the locker.
            goal = null;
            goalNo = -1;
            // The walk target is half a unit in front of the locker along its forward axis. goal
            // and goalNo are cleared before calcPath runs on it.
            goalPos = lockernow.transform.position + lockernow.transform.forward * 0.5f;

            calcPath();

            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);

            // Both arrival flags are reset first so that a true value left over from an earlier
            // walk doesn't end the wait at once. The loop then yields one frame at a time until
            // either flag is set.
            isGoal = isGoal2 = false;
            while (!isGoal && !isGoal2) { yield return null; }

            // When the loop ended through isGoal2 alone, an extra pause of 5 / Main.speed4 + 1
            // seconds follows. With speed4 at 5, that is 2 seconds.
            if (!isGoal)
            {
                yield return new WaitForSeconds(5 / Main.speed4 + 1F);
            }

            LookAtNow(lockernow);

            // Only Change calls dropBag; ChangeOne goes straight to the door.
            dropBag();

            // The door is first looked up under lockers using no+1. For sex 1 it is replaced by
            // the Menslockers door, using the same mapping as the locker above.
            GameObject door = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");

            if (sex == 1)
            {
                if (no == 2) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1 + "/door"); }
                else if (no == 7) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2 + "/door"); }
                else if (no == 14) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3 + "/door"); }
                else if (no == 22) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4 + "/door"); }
                else if (no == 30) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5 + "/door"); }
                else if (no == 45) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6 + "/door"); }
                else { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7 + "/door"); };
            }

            // Opening is a fixed local pose: 90 degrees about Y plus a small offset. The closing
            // step resets position to zero and rotation to identity, so the door's closed pose
            // must be its local origin. If the coroutine is stopped before the end, the door stays
            // open.
            door.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            door.transform.localPosition = new Vector3(0.015F, 0F, 0.523F);

            // Same delay formula as above. Each costume step below that has its own wait adds
            // another one.
            yield return new WaitForSeconds(5 / Main.speed4 + 1F);

            // && binds tighter than ||, so this reads taikuNo == 2 || (taikuNo == 0 && clubNo ==
            // 2). A class number wins, and the club number counts only when there is no class; the
            // later conditions follow the same pattern.
            if (taikuNo == 2 || taikuNo == 0 && clubNo == 2)
            {
                if (sex == 1)
                {
                    // Only sex 1 changes in this block; sex 0 gets its swimsuit through the towel
                    // step further down.
                    cosNo = 1;
                    main.costumeEyeChange(no, cosNo, eyeColor, 0);
                    if (Main.English) { showTalkText("我换了游泳衣"); }
                    else { showTalkText("水着にチェンジ"); }

                    state = 10;
                }
            }

            // sex 1 with taikuNo 1, 4, 5 or 9 gets cosNo 2 directly, without the cosNo 4 step used
            // for sex 0.
            if (sex == 1 && (taikuNo == 1 || taikuNo == 4 || taikuNo == 5 || taikuNo == 9))
            {
                cosNo = 2;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了球衣"); }
                else { showTalkText("体操着にチェンジ"); }

                if (taikuNo == 1) { state = 9; }
                if (taikuNo == 4) { state = 25; }
                if (taikuNo == 5) { state = 29; }
                if (taikuNo == 9) { state = 44; }
            }

            // Same change keyed on clubNo. It runs only when taikuNo is 0, so it never repeats the
            // block above.
            if (sex == 1 && taikuNo == 0 && (clubNo == 1 || clubNo == 4 || clubNo == 5 || clubNo == 9))
            {
                cosNo = 2;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了球衣"); }
                else { showTalkText("体操着にチェンジ"); }

                if (clubNo == 1) { state = 9; }
                if (clubNo == 4) { state = 25; }
                if (clubNo == 5) { state = 29; }
                if (clubNo == 9) { state = 44; }
            }

            // For numbers whose early check was isUniform(no) rather than a cosNo,
            // setSchoolUniform replaces the costume; cosNo is not assigned here.
            if (sex == 1)
            {
                if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8)
                {
                    if (Main.English) { showTalkText("我换了球衣"); }
                    else { showTalkText("制服にチェンジ"); }
                    setSchoolUniform();
                    if (taikuNo == 3) { state = 23; }
                    if (taikuNo == 6) { state = 46; }
                    if (taikuNo == 7) { state = 43; }
                    if (taikuNo == 8) { state = 45; }
                }
            }

            if (sex == 1 && taikuNo == 0)
            {
                if (clubNo == 3 || clubNo == 6 || clubNo == 7 || clubNo == 8)
                {
                    if (Main.English) { showTalkText("我换了球衣"); }
                    else { showTalkText("制服にチェンジ"); }
                    setSchoolUniform();
                    if (clubNo == 3) { state = 23; }
                    if (clubNo == 6) { state = 46; }
                    if (clubNo == 7) { state = 43; }
                    if (clubNo == 8) { state = 45; }
                }
            }

            // For taikuNo 3, 6, 7 and 8, this runs right after the block above and sets the same
            // uniform and state again. For sex 1, taikuNo 10 is handled only here.
            if (sex == 1)
            {
                if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8 || taikuNo == 10)
                {
                    if (Main.English) { showTalkText("我换了球衣"); }
                    else { showTalkText("制服にチェンジ"); }
                    setSchoolUniform();
                    if (taikuNo == 3) { state = 23; }
                    if (taikuNo == 6) { state = 46; }
                    if (taikuNo == 7) { state = 43; }
                    if (taikuNo == 8) { state = 45; }
                    if (taikuNo == 10) { state = 53; }
                }
            }

            // sex 0 changes in two steps. cosNo 4 is shown first, then after another pause the
            // target outfit: 5 here, 3 for number 2, and 11 for number 4.
            if (sex == 0 && (taikuNo == 1 || taikuNo == 5 || taikuNo == 9))
            {
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了浴巾"); }
                else { showTalkText("バスタオルにチェンジ"); }

                yield return new WaitForSeconds(5 / Main.speed4 + 1F);

                cosNo = 5;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换上了运动服"); }
                else { showTalkText("体操着にチェンジ"); }

                if (taikuNo == 1) { state = 9; }
                if (taikuNo == 5) { state = 29; }
                if (taikuNo == 9) { state = 44; }
            }

            // clubNo counterpart, again gated on taikuNo being 0.
            if (sex == 0 && taikuNo == 0 && (clubNo == 1 || clubNo == 5 || clubNo == 9))
            {
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了浴巾"); }
                else { showTalkText("バスタオルにチェンジ"); }

                yield return new WaitForSeconds(5 / Main.speed4 + 1F);

                cosNo = 5;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换上了运动服"); }
                else { showTalkText("体操着にチェンジ"); }

                if (clubNo == 1) { state = 9; }
                if (clubNo == 5) { state = 29; }
                if (clubNo == 9) { state = 44; }
            }

            // Number 2 for sex 0: cosNo 4, a pause, then cosNo 3 and state 10, which matches the
            // sex 0 early check.
            if ((taikuNo == 2 || taikuNo == 0 && clubNo == 2) && sex == 0)
            {
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了浴巾"); }
                else { showTalkText("バスタオルにチェンジ"); }

                yield return new WaitForSeconds(5 / Main.speed4 + 1F);

                cosNo = 3;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了游泳衣"); }
                else { showTalkText("水着にチェンジ"); }

                state = 10;
            }

            // Number 4 for sex 0 ends in cosNo 11 and state 25, after the same cosNo 4 pause.
            if ((taikuNo == 4 || taikuNo == 0 && clubNo == 4) && sex == 0)
            {
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了浴巾"); }
                else { showTalkText("バスタオルにチェンジ"); }

                yield return new WaitForSeconds(5 / Main.speed4 + 1F);

                cosNo = 11;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了空手道服"); }
                else { showTalkText("空手着にチェンジ"); }

                state = 25;
            }

            // The uniform numbers for sex 0 include taikuNo 10 and map to the same states as for
            // sex 1.
            if (sex == 0)
            {
                if (taikuNo == 3 || taikuNo == 6 || taikuNo == 7 || taikuNo == 8 || taikuNo == 10)
                {
                    if (Main.English) { showTalkText("我换了球衣"); }
                    else { showTalkText("制服にチェンジ"); }
                    setSchoolUniform();
                    if (taikuNo == 3) { state = 23; }
                    if (taikuNo == 6) { state = 46; }
                    if (taikuNo == 7) { state = 43; }
                    if (taikuNo == 8) { state = 45; }
                    if (taikuNo == 10) { state = 53; }
                }
            }

            // With taikuNo 0 and a clubNo outside 1 to 9, no costume block matches. The character
            // still walks and opens and closes the door, but cosNo and state stay as they were.
            if (sex == 0 && taikuNo == 0)
            {
                if (clubNo == 3 || clubNo == 6 || clubNo == 7 || clubNo == 8)
                {
                    if (Main.English) { showTalkText("我换了球衣"); }
                    else { showTalkText("制服にチェンジ"); }
                    setSchoolUniform();
                    if (clubNo == 3) { state = 23; }
                    if (clubNo == 6) { state = 46; }
                    if (clubNo == 7) { state = 43; }
                    if (clubNo == 8) { state = 45; }
                }
            }

            // The door is closed only after every costume step, including the cosNo 4 pauses, has
            // finished.
            door.transform.localPosition = Vector3.zero;
            door.transform.localRotation = Quaternion.identity;

            // Setting this last means any code reacting to it sees the final cosNo and state.
            newGoalTanomu = true;
        }

        /// <summary>
        /// Coroutine that puts the character in the school uniform and ends with state 8. As in
        /// Change, each exit path sets newGoalTanomu to true.
        /// </summary>
        private IEnumerator ChangeOne()
        {
            if (type > 0)
            {
                newGoalTanomu = true;
                state = 0;
                yield break;
            }

            // Already in uniform: go to state 8 with no walk.
            if (isUniform(no))
            {
                state = 8;
                newGoalTanomu = true;
                yield break;
            }

            // Unlike Change, the talk line names no class or club, so no name array is indexed.
            if (Main.English) { showTalkText("我要去我的储物柜"); }
            else { showTalkText("ロッカーに行きます"); }

            goal = null;

            GameObject lockernow;

            // Same locker mapping as in Change; for example, sex 1 with no 45 finds Menslockers
            // locker6.
            if (sex == 0)
            {
                lockernow = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1));
            }
            else
            {
                if (no == 2) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1); }
                else if (no == 7) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2); }
                else if (no == 14) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3); }
                else if (no == 22) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4); }
                else if (no == 30) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5); }
                else if (no == 45) { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6); }
                else { lockernow = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7); };
            }

            goal = null;
            goalNo = -1;
            // Same target point, half a unit in front of the locker.
            goalPos = lockernow.transform.position + lockernow.transform.forward * 0.5f;

            calcPath();

            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);

            // Same reset-then-wait arrival loop as in Change, with the extra pause when only
            // isGoal2 ended it.
            isGoal = isGoal2 = false;
            while (!isGoal && !isGoal2) { yield return null; }

            if (!isGoal)
            {
                yield return new WaitForSeconds(5 / Main.speed4 + 1F);
            }

            LookAtNow(lockernow);

            // Same door lookup as in Change: the lockers door by no+1, replaced by the Menslockers
            // door for sex 1.
            GameObject door = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");

            if (sex == 1)
            {
                if (no == 2) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 1 + "/door"); }
                else if (no == 7) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 2 + "/door"); }
                else if (no == 14) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 3 + "/door"); }
                else if (no == 22) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 4 + "/door"); }
                else if (no == 30) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 5 + "/door"); }
                else if (no == 45) { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 6 + "/door"); }
                else { door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker" + 7 + "/door"); };
            }

            door.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            door.transform.localPosition = new Vector3(0.015F, 0F, 0.523F);

            // Open-door pause. sex 0 adds one more of the same length for the cosNo 4 step, so
            // with speed4 at 5 the wait after facing the locker is 4 seconds instead of 2.
            yield return new WaitForSeconds(5 / Main.speed4 + 1F);

            if (sex == 0)
            {
                cosNo = 4;
                main.costumeEyeChange(no, cosNo, eyeColor, 0);
                if (Main.English) { showTalkText("我换了浴巾"); }
                else { showTalkText("バスタオルにチェンジ"); }
                yield return new WaitForSeconds(5 / Main.speed4 + 1F);
            }

            // The uniform is applied through setSchoolUniform for every sex value; cosNo is not
            // assigned in this step.
            setSchoolUniform();
            if (Main.English) { showTalkText("我换了制服"); }
            else { showTalkText("制服にチェンジ"); }

            // The door is closed before state is set, as in Change.
            door.transform.localPosition = Vector3.zero;
            door.transform.localRotation = Quaternion.identity;

            // This matches the early-exit state, so the end state is the same whether or not the
            // walk happened.
            state = 8;

            newGoalTanomu = true;
        }
    }
}
