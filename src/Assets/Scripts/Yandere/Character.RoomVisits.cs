/*
 * Coroutines that drive a character through timed activities: following the character indexed by
 * goalNo, visiting the men's toilet, and spending time in the library or the council room. Every
 * move uses the same handshake: clear goal, set goalNo or goalPos, call calcPath, reset isGoal and
 * isGoal2, then yield frame by frame until one flag turns true. isGoal counts as arrival and
 * isGoal2 as a trip that ended without arriving. Seats and stalls are claimed by writing this.no
 * into shared ownership arrays on main2 after checking that the slot holds -1. Routines that
 * finish set state to 0 and newGoalTanomu to true.
 */
namespace Yandere
{
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections;

    public partial class Character: MonoBehaviour
    {
        public IEnumerator behaviour()
        {
            // One time budget, between 30 and 60, is shared by the approach phase and the hold
            // phase. It is reduced once per poll, and running it out ends the whole coroutine.
            float timeLimit = Random.Range(30f, 60f);
            // Both sitting flags are cleared so the character is not left in a seated pose when it
            // starts to walk.
            showTalkText("OK");
            if (anim)
            {
                anim.SetBool("SitDown", false);
            }
            if (anim)
            {
                anim.SetBool("SitDown2", false);
            }
            // The character first turns toward the followed character. It then drops any previous
            // goal and resets the arrival flags so the new route begins from a clean state.
            LookAtTarget(goalNo);
            goal = null;
            calcPath();
            isGoal = (isGoal2 = false);
            // Each pass of this loop has two phases. First it closes in on the target until the
            // path reports an end. Then it holds position while within 2 units. After that it
            // re-paths and repeats.
            while (isDead == false)
            {
                // wait is set by other routines, such as the embarrassment pause in toilet. While
                // it is set, following is suspended without using any of the time budget.
                while (wait)
                {
                    yield return null;
                }
                while (true)
                {
                    if (isGoal || isGoal2)
                    {
                        break;
                    }
                    if (goalNo < 0)
                    {
                        break;
                    }
                    // The character mirrors the target's crouch on every poll, so it copies the
                    // target's posture while following.
                    if (Main.chcc[goalNo].isCrouch)
                    {
                        isCrouch = true;
                    }
                    else
                    {
                        isCrouch = false;
                    }
                    timeLimit -= Time.deltaTime;
                    if (timeLimit <= 0f)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(0.2f);
                    // state is checked after each 0.2 second sleep, because another routine may
                    // have moved the character to a different state during that time. Any value
                    // other than 20 ends the coroutine.
                    if (state != 20)
                    {
                        break;
                    }
                    // Walking speed steps down as the gap closes. For example, a distance of 12
                    // falls in the above-10 band and gives 3, and isMobile doubles that to 6. A
                    // distance of 4 gives 1.5.
                    float distance = getDistance(goalNo);
                    if (distance > 20f)
                    {
                        speed = 4f;
                    }
                    else if (distance > 10f)
                    {
                        speed = 3f;
                    }
                    else if (distance > 5f)
                    {
                        speed = 2f;
                    }
                    else
                    {
                        speed = 1.5f;
                    }
                    if (isMobile)
                    {
                        speed *= 2f;
                    }
                }
                // Ongoing communication blocks the next phase until it finishes, and this wait
                // does not use up timeLimit.
                while (isCommunicate)
                {
                    yield return null;
                }
                if (goalNo < 0)
                {
                    break;
                }
                if (state != 20)
                {
                    break;
                }
                // On arrival the talk text is cleared and the animator speed is set to zero, so
                // the walk animation stops while the character faces the target.
                showTalkText(string.Empty);
                anim.SetFloat("speed", 0f);
                LookAtNow(goalNo);
                // Hold phase: while the target stays closer than 2 units, the character keeps
                // polling every 0.3 seconds and keeps copying its crouch. It stays here until the
                // target moves away, time runs out, or state changes.
                while (true)
                {
                    if (!(getDistance(goalNo) < 2f))
                    {
                        break;
                    }
                    if (Main.chcc[goalNo].isCrouch)
                    {
                        isCrouch = true;
                    }
                    else
                    {
                        isCrouch = false;
                    }
                    timeLimit -= Time.deltaTime;
                    if (timeLimit <= 0f)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(0.3f);
                    if (state != 20)
                    {
                        break;
                    }
                }
                while (isCommunicate)
                {
                    yield return null;
                }
                if (goalNo < 0)
                {
                    break;
                }
                if (timeLimit <= 0f)
                {
                    break;
                }
                if (state != 20)
                {
                    break;
                }
                // A fresh path is built toward the target after it has moved away. lookWeight is
                // set to 0, which drops any look weighting that was in effect.
                LookAtNow(goalNo);
                yield return null;
                goal = null;
                calcPath();
                isGoal = (isGoal2 = false);
                LookAtTarget(goalNo);
                lookWeight = 0f;
                // If the target has already pulled more than 8 units ahead, the follower calls out
                // in the active language.
                float lastDistance = getDistance(goalNo);
                if (lastDistance > 8f)
                {
                    if (Main.English)
                    {
                        showTalkText("please\nwait");
                    }
                    else
                    {
                        showTalkText("待ってよ");
                    }
                }
            }
            // Handing control back: state 0 with newGoalTanomu set is the same exit that the other
            // routines use when an activity ends.
            state = 0;
            newGoalTanomu = true;
        }
        public IEnumerator toilet()
        {
            // Below 20 urine there is nothing to do, so the routine hands back immediately.
            if (urine < 20f)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            if (Main.English)
            {
                showTalkText("I'll go to\n the boys restroom.");
            }
            else
            {
                showTalkText("男子トイレに行きます");
            }
            // About 30% of visits (3000 of 10000) set rank2. This decides which kind of stall the
            // stall loop below will accept.
            bool rank2 = false;
            if (Random.Range(0, 10000) < 3000)
            {
                rank2 = true;
            }
            while (true)
            {
                yield return null;
                // The scan only considers living characters with sex 0. The reaction fires only
                // when this character has sex 1, both characters are in the men's toilet, and the
                // other is lookable within 5 units. The first match triggers the Embar animation
                // and a pause of Random(3,6)/Main.speed4 + 1 seconds, so a roll of 4 with speed4
                // of 2 gives 3 seconds. wait stays set for the whole pause.
                for (int k = 0; k < Main.ch.Count; k++)
                {
                    if (Main.chcc[k] == null)
                    {
                        continue;
                    }
                    if (Main.chcc[k].isDead)
                    {
                        continue;
                    }
                    if (Main.chcc[k].sex != 0)
                    {
                        continue;
                    }
                    if (sex == 1 && Main.chcc[k].sex == 0 && inMensToilet && Main.chcc[k].inMensToilet && lookable(k, 5f))
                    {
                        wait = true;
                        anim.SetTrigger("Embar");
                        if (Main.English)
                        {
                            showTalkText("Why？");
                        }
                        else
                        {
                            showTalkText("なんで\nいるの？");
                        }
                        LookAtNow(k);
                        yield return new WaitForSeconds(Random.Range(3f, 6f) / Main.speed4 + 1f);
                        wait = false;
                        break;
                    }
                }
                // The character must first reach waypoint 1, unless it is already within 2 units
                // of it. If that trip ends with isGoal2, it waits 1 to 3 seconds divided by speed4
                // and restarts the outer loop. personalSpace is called only after a real arrival.
                float distance = Vector3.Distance(transform.position, main2.wayPoints[1].transform.position);
                if (distance > 2f)
                {
                    goal = null;
                    goalNo = -1;
                    goalPos = main2.wayPoints[1].transform.position;
                    calcPath();
                    isGoal = (isGoal2 = false);
                    while (true)
                    {
                        if (isGoal || isGoal2)
                        {
                            break;
                        }
                        yield return null;
                    }
                    if (isGoal2)
                    {
                        yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
                        continue;
                    }
                    personalSpace();
                }
                // A stall is accepted in only two cases. With rank2, it must be named "wct" and be
                // unowned. Without rank2, it must be named "toilet02", and at this point its
                // ownership is not checked. Every other stall is skipped.
                for (int l = 0; l < main2.mensToilets.Length; l++)
                {
                    yield return null;
                    if ((main2.mensToiletsOwn[l] != -1 || !rank2 || main2.mensToilets[l].name != "wct") && (rank2 || main2.mensToilets[l].name != "toilet02"))
                    {
                        continue;
                    }
                    showTalkText(string.Empty);
                    goal = null;
                    goalNo = -1;
                    goalPos = main2.mensToilets[l].transform.position;
                    calcPath();
                    isGoal = (isGoal2 = false);
                    // The walk is abandoned as soon as another character's number appears in the
                    // stall's owner slot. Without arrival the loop moves on to the next stall.
                    while (true)
                    {
                        if (isGoal || isGoal2)
                        {
                            break;
                        }
                        if (main2.mensToiletsOwn[l] != -1)
                        {
                            break;
                        }
                        yield return null;
                    }
                    if (!isGoal)
                    {
                        continue;
                    }
                    main2.mensToiletsOwn[l] = this.no;
                    wait = true;
                    // The character is snapped onto the stall and then turned 180 degrees so it
                    // faces the way the stall's rotation points away from. The per-name offsets
                    // below then adjust its position along the stall's forward axis and set its
                    // height.
                    base.transform.position = main2.mensToilets[l].transform.position;
                    base.transform.rotation = main2.mensToilets[l].transform.rotation;
                    base.transform.Rotate(new Vector3(0f, 180f, 0f));
                    if (main2.mensToilets[l].name == "toilet02")
                    {
                        base.transform.position += main2.mensToilets[l].transform.forward * 0.2f;
                        base.transform.position = getPosWithY(base.transform.position, 0.24f);
                    }
                    if (main2.mensToilets[l].name == "wct")
                    {
                        base.transform.position -= main2.mensToilets[l].transform.forward * 0.2f;
                        base.transform.position = getPosWithY(base.transform.position, 0.16f);
                        anim.SetBool("SitDown", true);
                        isSitdown = true;
                    }
                    // Relief happens only above 20. The point text shows the removed amount as a
                    // negative whole number, for example "-35", before urine is reset to 0 and
                    // emotion rises by 10. wait is released only inside this branch.
                    if (urine > 20f)
                    {
                        yield return new WaitForSeconds(3f);
                        pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                        urine = 0f;
                        playSound(main.se12);
                        if (Main.English)
                        {
                            showTalkText("好\0\0\0");
                        }
                        else
                        {
                            showTalkText("すっきり");
                        }
                        emotion += 10f;
                        yield return new WaitForSeconds(3f);
                        wait = false;
                    }
                    break;
                }
                // If urine is still at least 20 after a pass, the character gets a random speed
                // and an impatient line, then loops back to the waypoint and tries the stalls
                // again.
                if (urine < 20f)
                {
                    break;
                }
                speed = Random.Range(1f, 2f);
                if (Main.English)
                {
                    showTalkText("hurry up");
                }
                else
                {
                    showTalkText("早く出ろー");
                }
            }
            state = 0;
            newGoalTanomu = true;
        }
        public IEnumerator library()
        {
            if (Main.English)
            {
                showTalkText("I'll go to\nthe library.");
            }
            else
            {
                showTalkText("図書室に行きます");
            }
            // Characters with clubNo 103 go to waypoint 12 and are snapped to its position and
            // rotation. The coroutine then ends without resetting state or setting newGoalTanomu.
            if (clubNo == 103)
            {
                goal = null;
                goalNo = -1;
                goalPos = main2.wayPoints[12].transform.position;
                calcPath();
                isGoal = (isGoal2 = false);
                while (true)
                {
                    if (isGoal || isGoal2)
                    {
                        break;
                    }
                    yield return null;
                }
                base.transform.position = main2.wayPoints[12].transform.position;
                base.transform.rotation = main2.wayPoints[12].transform.rotation;
                yield break;
            }
            else
            {
                goal = null;
                goalNo = -1;
                goalPos = main2.wayPoints[0].transform.position;
                calcPath();
                isGoal = (isGoal2 = false);
            }
            // The wait for arrival at waypoint 0 breaks on isGoal2 as well. That case is handled
            // as a failed trip and returns control at once.
            while (isGoal == false)
            {
                if (isGoal2)
                {
                    break;
                }
                yield return null;
            }
            if (isGoal2)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            while (true)
            {
                // Each pass has a 5% chance (500 of 10000) to leave the library. Otherwise the
                // character gets a random speed between 1 and 2, then either looks for a seat
                // (20%, rolls of 8000 and above) or wanders (80%).
                if (Random.Range(0, 10000) < 500)
                {
                    showTalkText(string.Empty);
                    state = 0;
                    newGoalTanomu = true;
                    break;
                }
                speed = Random.Range(1f, 2f);
                if (Random.Range(0, 10000) >= 8000)
                {
                    showTalkText(string.Empty);
                    // Chairs are checked in index order, and only those with owner -1 are tried.
                    // If another character claims the chair on the way, or the trip ends with
                    // isGoal2, the next chair is tried.
                    for (int i = 0; i < main2.libChairsOwn.Length; i++)
                    {
                        yield return null;
                        if (main2.libChairsOwn[i] != -1)
                        {
                            continue;
                        }
                        goal = null;
                        goalNo = -1;
                        goalPos = main2.libChairs[i].transform.position;
                        calcPath();
                        isGoal = (isGoal2 = false);
                        while (true)
                        {
                            if (isGoal || isGoal2)
                            {
                                break;
                            }
                            if (main2.libChairsOwn[i] != -1)
                            {
                                break;
                            }
                            yield return null;
                        }
                        if (isGoal)
                        {
                            // The chair is claimed before the snap. The character is placed 0.13
                            // units along the chair's forward axis and sits for 10 to 25 seconds
                            // divided by speed4. It then stands and stops searching.
                            main2.libChairsOwn[i] = this.no;
                            base.transform.position = main2.libChairs[i].transform.position;
                            base.transform.rotation = main2.libChairs[i].transform.rotation;
                            base.transform.position += main2.libChairs[i].transform.forward * 0.13f;
                            anim.SetBool("SitDown", true);
                            isSitdown = true;
                            yield return new WaitForSeconds(Random.Range(10f, 25f) / Main.speed4);
                            anim.SetBool("SitDown", false);
                            isSitdown = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Half of the wandering passes show a remark and the rest clear the text. The
                    // character then walks to getEscapePos(2f) and idles for 1 to 10 seconds
                    // divided by speed4.
                    if (Random.Range(0, 10000) < 5000)
                    {
                        if (Main.English)
                        {
                            showTalkText("Any good book?");
                        }
                        else
                        {
                            showTalkText("なんかいい本\nないかなあ");
                        }
                    }
                    else
                    {
                        showTalkText(string.Empty);
                    }
                    goal = null;
                    goalNo = -1;
                    goalPos = getEscapePos(2f);
                    calcPath();
                    isGoal = (isGoal2 = false);
                    while (true)
                    {
                        if (isGoal || isGoal2)
                        {
                            break;
                        }
                        yield return null;
                    }
                    yield return new WaitForSeconds(Random.Range(1f, 10f) / Main.speed4);
                }
            }
        }
        /// <summary>
        /// Same pattern as the non-club branch of library, using waypoint 2 and the council chair
        /// arrays. The main loop has no exit, so after a successful arrival this coroutine only
        /// ends when stopped from outside.
        /// </summary>
        public IEnumerator clubroom()
        {
            if (Main.English)
            {
                showTalkText("I'll go to\nthe council.");
            }
            else
            {
                showTalkText("生徒会室に行きます");
            }
            goal = null;
            goalNo = -1;
            goalPos = main2.wayPoints[2].transform.position;
            calcPath();
            isGoal = (isGoal2 = false);
            while (isGoal == false)
            {
                if (isGoal2)
                {
                    break;
                }
                yield return null;
            }
            if (isGoal2)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            while (true)
            {
                speed = Random.Range(1f, 2f);
                // 80% of passes (rolls below 8000) are a short wander to getEscapePos(2f) followed
                // by an idle of 1 to 10 seconds divided by speed4. The remaining 20% fall through
                // to the chair search.
                if (Random.Range(0, 10000) < 8000)
                {
                    goal = null;
                    goalNo = -1;
                    goalPos = getEscapePos(2f);
                    calcPath();
                    isGoal = (isGoal2 = false);
                    while (true)
                    {
                        if (isGoal || isGoal2)
                        {
                            break;
                        }
                        yield return null;
                    }
                    yield return new WaitForSeconds(Random.Range(1f, 10f) / Main.speed4);
                    continue;
                }
                showTalkText(string.Empty);
                // Each free council chair is tried in order. The walk is abandoned if the chair's
                // owner slot changes, and on arrival the chair is claimed and the character sits
                // 0.13 units forward for 10 to 25 seconds divided by speed4.
                for (int i = 0; i < main2.CouncilChairsOwn.Length; i++)
                {
                    yield return null;
                    if (main2.CouncilChairsOwn[i] != -1)
                    {
                        continue;
                    }
                    goal = null;
                    goalNo = -1;
                    goalPos = main2.CouncilChairs[i].transform.position;
                    calcPath();
                    isGoal = (isGoal2 = false);
                    while (true)
                    {
                        if (isGoal || isGoal2)
                        {
                            break;
                        }
                        if (main2.CouncilChairsOwn[i] != -1)
                        {
                            break;
                        }
                        yield return null;
                    }
                    if (isGoal)
                    {
                        main2.CouncilChairsOwn[i] = this.no;
                        base.transform.position = main2.CouncilChairs[i].transform.position;
                        base.transform.rotation = main2.CouncilChairs[i].transform.rotation;
                        base.transform.position += main2.CouncilChairs[i].transform.forward * 0.13f;
                        anim.SetBool("SitDown", true);
                        isSitdown = true;
                        yield return new WaitForSeconds(Random.Range(10f, 25f) / Main.speed4);
                        anim.SetBool("SitDown", false);
                        isSitdown = false;
                        break;
                    }
                }
            }
        }
    }
}
