/*
 * Coroutines for a character's daily needs: idling at home, buying and eating food at the school
 * store, café or a home-side shop, and using a two-stall toilet. Each one steers movement the same
 * way: it sets goal (or goalPos), calls calcPath, clears isGoal and isGoal2, then yields each
 * frame until other code sets one of those flags. On finishing or giving up, most paths set state
 * (0, or 24 for the home routine) and raise newGoalTanomu so the caller picks a new activity.
 * Waits are mostly divided by Main.speed4, so a larger value shortens them, but several fixed
 * waits are not scaled.
 */
using UnityEngine;
using System.Collections;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Endless home loop. Characters numbered 8 and up are hidden and the coroutine ends. The
        /// others locate their room object under /OneRooms, trying the M, L and R prefixes in that
        /// order, then repeatedly pick a destination, walk there and wait.
        /// </summary>
        IEnumerator phase1()
        {
            stackPoint = 0;
            if (no >= 8)
            {
                isExit = true;
                // Hair, glasses and the balloon are only hidden when skinRender is assigned.
                if (skinRender)
                {
                    skinRender.enabled = false;
                    if (myHair) myHair.enabled = false;
                    if (myHair2) myHair2.enabled = false;
                    if (myHair3) myHair3.enabled = false;
                    if (myMegane) myMegane.enabled = false;
                    if (Baloon.active) Baloon.SetActive(false);
                }
                yield break;
            }
            GameObject ss = GameObject.Find("/OneRooms/OneRoomM" + no.ToString());
            if (ss == null) ss = GameObject.Find("/OneRooms/OneRoomL" + no.ToString());
            if (ss == null) ss = GameObject.Find("/OneRooms/OneRoomR" + no.ToString());
            // home is read but not used by the loop below; bed and chair are the room's furniture
            // targets.
            OneRoom oneRoom = ss.GetComponent<OneRoom>();
            GameObject home = oneRoom.home;
            GameObject bed = oneRoom.bed;
            GameObject chair = oneRoom.chair;
            while (true)
            {
                showTalkText(string.Empty);
                // A roll from 0 to 999 picks the destination in bands: below 200 chair, 200 to 299
                // bed, then points[1], points[20] and points[21] at 100 each, and 600 or more a
                // random nearby spot. In daytime that is 20%, 10%, 10%, 10%, 10% and 40%.
                int g = Random.Range(0, 1000);
                // datetime is in seconds since midnight, so this covers 79200 s (22:00) up to
                // 21600 s (06:00). Forcing 250 lands in the bed band every night.
                if (main.datetime >= 22 * 60f * 60f || main.datetime < 6 * 60f * 60f) g = 250;
                if (g < 200)
                {//椅子
                    // The chair branch clears only Sleep, and the bed branch clears only the sit
                    // flags. Each leaves the flag it will set on arrival untouched.
                    anim.SetBool("Sleep", false);
                    goal = chair;
                }
                else if (g < 300)
                {
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    goal = bed;
                }
                else if (g < 400)
                {
                    anim.SetBool("Sleep", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    goal = main.points[1];//家から出る
                }
                else if (g < 500)
                {
                    anim.SetBool("Sleep", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    goal = main.points[20];//ソファ
                }
                else if (g < 600)
                {
                    anim.SetBool("Sleep", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    goal = main.points[21];//ソファ
                }
                else
                {
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("Sleep", false);
                    // goal is cleared so the chair and bed checks after arrival fail and only the
                    // plain 3 to 10 s wait runs.
                    goal = null;
                    // Here the target is the position getEscapePos returns for the current
                    // position with 4f, not an object.
                    goalPos = getEscapePos(transform.position, 4f);//ランダム
                }
                // A character already in the Sleep animation who rolls the bed again stays put for
                // 20 to 30 s instead of walking. At night this repeats every cycle.
                if (isAnime("Sleep") && goal && goal.name.IndexOf("bed") >= 0)
                {
                    yield return new WaitForSeconds(Random.Range(20f, 30f) / Main.speed4);
                    continue;
                }
                calcPath();
                isGoal = isGoal2 = false;
                while (!isGoal && !isGoal2) yield return null;
                if (isGoal2) yield return new WaitForSeconds(Random.Range(1f, 2f) / Main.speed4);
                else if (goal && goal.name.IndexOf("chair") >= 0)
                { //椅子
                    // Snapping to the furniture's transform lines the sit or sleep animation up
                    // with the object. The wait is scaled, so speed4 = 2 turns 6 to 20 s into 3 to
                    // 10 s.
                    transform.position = goal.transform.position;
                    transform.rotation = goal.transform.rotation;
                    anim.SetBool("SitDown", true);
                    isSitdown = true;
                    yield return new WaitForSeconds(Random.Range(6f, 20f) / Main.speed4);
                }
                else if (goal && goal.name.IndexOf("bed") >= 0)
                { // 布団
                    transform.position = goal.transform.position;
                    transform.rotation = goal.transform.rotation;
                    anim.SetBool("Sleep", true);
                    yield return new WaitForSeconds(Random.Range(10f, 20f) / Main.speed4);
                }
                else yield return new WaitForSeconds(Random.Range(3f, 10f) / Main.speed4);
            }
        }

        /// <summary>
        /// Food run from school. Food already in hand is eaten instead. Otherwise it needs money of
        /// at least 120 and hungry of at least 15. With 150 or more money there is a 40% chance (a
        /// roll below 4000 out of 10000) of the café instead. Otherwise it walks to the store,
        /// waits for the shopkeeper, pays, takes a random food, and eats it at a seat.
        /// </summary>
        IEnumerator goSchoolShop()
        {
            if (holdItem != null && isFoods(holdItem))
            {
                yield return StartCoroutine(eatFood());
                if (!isDead)
                {
                    if (Main.English) showTalkText("Gochisosama!");
                    else showTalkText("ごちそうさま！");
                    // holdItem is cleared only if the character survived eating.
                    holdItem = null;
                    state = 0;
                    newGoalTanomu = true;
                }
                yield break;
            }
            if (money < 120)
            {
                if (Main.English) showTalkText("no enough money.");
                else showTalkText("お金がない");
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            if (hungry < 15f)
            {
                if (Main.English) showTalkText("I'm not hungry.");
                else showTalkText("お腹すいてない");
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            // Only the random part is scaled: with speed4 = 2 the wait is 1 to 5 s.
            yield return new WaitForSeconds(1f + Random.Range(0f, 8f) / Main.speed4);

            if (Random.Range(0, 10000) < 4000 && money >= 150)
            { //カフェに行く
                // State 34 is set before the café routine runs, and state 0 is restored after it
                // returns.
                state = 34;
                yield return StartCoroutine(stateCafe());
                //コーヒー
                state = 0;
                newGoalTanomu = true;
                yield break;
            }

            emotion += 10f;
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            while (isAnime("SitDown")) yield return null;
            isGoal = isGoal2 = false;

            if (Main.English) showTalkText("I need to \nhurry to the store");
            else showTalkText("購買に急げ");
            // The goal for this walk is not set here. The character only waits for arrival, and
            // leaves if hunger falls below 15 on the way.
            while (!isGoal)
            {
                if (hungry < 15f)
                {
                    state = 0;
                    newGoalTanomu = true;
                    yield break;
                }
                yield return null;
            }
            // 店の中に移動
            transform.rotation = goal.transform.rotation;
            personalSpace();
            // The shopkeeper is the character at index Main.shopperNo. A dead shopkeeper ends the
            // trip.
            if (Main.chcc[Main.shopperNo].isDead)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            // The body runs once: the break at its end leaves, and every other exit is a yield
            // break.
            while (true)
            {
                float ti = 0f;
                // The character waits until the shopkeeper is within 2 units of the shop. ti
                // counts real frame time, so it gives up after 120 s whatever speed4 is.
                while (Vector3.Distance(Main.ch[Main.shopperNo].transform.position, shop.transform.position) > 2f)
                {
                    ti += Time.deltaTime;
                    if (ti > 120f || Main.chcc[Main.shopperNo].isDead)
                    {
                        state = 0;
                        newGoalTanomu = true;
                        yield break;
                    }
                    yield return null;
                }

                // lookat
                if (holdItem != null) ItemDrop();
                LookAtNow(Main.shopperNo);
                while (Main.chcc[Main.shopperNo].isAnime("Greet")) yield return null;
                if (Main.English) showTalkText("I’ll take this.");
                else showTalkText("これください");
                emotion += 10f;
                Main.chcc[Main.shopperNo].emotion += 10f;
                Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");
                yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
                playSound(main.se11);
                // 120 passes from buyer to shopkeeper, so the total money between them is
                // unchanged.
                Main.chcc[Main.shopperNo].money += 120;
                money -= 120;
                int j = 0;
                // Indexes are rerolled until isBuyFood accepts one.
                while (true)
                {
                    j = Random.Range(0, foods.Length);
                    if (isBuyFood(j)) break;
                }
                // The food spawns 0.5 units above the shop. Stripping "(Clone)" makes its name
                // equal the foods entry it came from.
                GameObject yy = Instantiate(Resources.Load("foods/" + foods[j]), shop.transform.position + Vector3.up * 0.5f, Quaternion.identity) as GameObject;
                yy.name = yy.name.Replace("(Clone)", string.Empty);
                itemEquipRightHand(yy);
                holdItem = yy;

                // getSeat runs before calcPath, and calcPath paths to whatever goal then holds.
                // Arrival is snapped to that goal's transform.
                getSeat();
                calcPath();
                isGoal = isGoal2 = false;
                while (!isGoal) yield return null;
                transform.position = goal.transform.position;
                transform.rotation = goal.transform.rotation;

                anim.SetBool("SitDown", true);
                isSitdown = true;
                while (isAnime("SitDown")) yield return null;
                // This wait and the ones after it are fixed seconds, not divided by speed4.
                yield return new WaitForSeconds(10f);

                if (Main.English) showTalkText("Itadakimasu!");
                else showTalkText("いただきます！");
                yield return new WaitForSeconds(2f);
                anim.SetTrigger("Eat");
                yield return new WaitForSeconds(2f);
                EatOrDrinkSound();
                yield return new WaitForSeconds(5f);
                // Eating effects: hunger drops 50 and stops at 0, power rises 30 up to 100, and hp
                // rises 30 up to hpMax. For example, hungry 30 becomes 0 and power 85 becomes 100.
                emotion += 30f;
                hungry -= 50f;
                if (hungry < 0) hungry = 0;
                pointText("-50hungry", Color.white);
                power += 30;
                if (power > 100) power = 100;
                hp += 30f;
                if (hp > hpMax) hp = hpMax;
                yield return new WaitForSeconds(5f);
                // The food object is destroyed only after the effects are applied.
                Destroy(yy);
                holdItem = null;
                yield return new WaitForSeconds(10f);
                if (Main.English) showTalkText("Gochisosama!");
                else showTalkText("ごちそうさま！");
                state = 0;
                newGoalTanomu = true;
                break;
            }
        }

        /// <summary>
        /// Food run from home. It works like the school version but checks hunger before money,
        /// needs no shopkeeper, and only deducts money. It returns to state 24, except for type 45,
        /// which returns to state 0.
        /// </summary>
        IEnumerator goShopFromHome()
        {
            if (holdItem != null && isFoods(holdItem))
            {
                yield return StartCoroutine(eatFood());
                if (!isDead)
                {
                    if (Main.English) showTalkText("Gochisosama!");
                    else showTalkText("ごちそうさま！");
                    holdItem = null;
                    // State 24 is the state this routine hands back to instead of 0.
                    state = 24;
                    newGoalTanomu = true;
                }
                yield break;
            }
            if (hungry < 15)
            {
                if (Main.English) showTalkText("I'm not hungry.");
                else showTalkText("お腹すいてない");
                state = 24;
                newGoalTanomu = true;
                yield break;
            }
            if (money < 120)
            {
                if (Main.English) showTalkText("no enough money.");
                else showTalkText("お金がない");
                state = 24;
                newGoalTanomu = true;
                yield break;
            }
            emotion += 10f;
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            while (isAnime("SitDown")) yield return null;
            isGoal = isGoal2 = false;
            if (Main.English) showTalkText("Hurry to the store");
            else showTalkText("お店に急げ");
            while (!isGoal)
            {
                if (hungry < 15)
                {
                    state = 24;
                    newGoalTanomu = true;
                    yield break;
                }
                yield return null;
            }
            // 店の中に移動
            transform.rotation = goal.transform.rotation;
            personalSpace();
            if (holdItem != null) ItemDrop();
            if (Main.English) showTalkText("I’ll take this.");
            else showTalkText("これください");
            emotion += 10f;
            yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
            playSound(main.se11);
            // The 120 is removed without going to anyone. The popup shows the same amount as -$1.2
            // in English.
            money -= 120;
            if (Main.English) pointText("-$1.2", Color.red);
            else pointText("-120円", Color.red);
            int j = 0;
            while (true)
            {
                j = Random.Range(0, foods.Length);
                if (isBuyFood(j)) break;
            }
            GameObject yy = Instantiate(Resources.Load("foods/" + foods[j]),
        shop.transform.position + Vector3.up * 0.5f, Quaternion.identity) as GameObject;
            yy.name = yy.name.Replace("(Clone)", string.Empty);
            itemEquipRightHand(yy);
            holdItem = yy;

            // Characters 0 to 3 (other than type 45) carry the food to a fixed point: no 0 goes to
            // points[7], 1 to points[12], 2 to points[2], 3 to points[15]. Everyone else eats at
            // the shop.
            if (type != 45 && no < 4)
            {
                if (no == 0) goal = main.points[7];
                else if (no == 1) goal = main.points[12];
                else if (no == 2) goal = main.points[2];
                else goal = main.points[15];
                calcPath();
                isGoal = isGoal2 = false;
                while (!isGoal) yield return null;
                // They eat only if the reached goal's name contains "sofa". Otherwise the food
                // stays in hand and nothing is eaten.
                if (goal && goal.name.IndexOf("sofa") >= 0)
                {
                    transform.position = goal.transform.position;
                    transform.rotation = goal.transform.rotation;
                    anim.SetBool("SitDown", true);
                    isSitdown = true;
                    // Only this first wait is scaled by speed4; the eating steps after it use
                    // fixed seconds.
                    yield return new WaitForSeconds(2f / Main.speed4);

                    if (Main.English) showTalkText("Itadakimasu!");
                    else showTalkText("いただきます！");
                    yield return new WaitForSeconds(2f);
                    anim.SetTrigger("Eat");
                    yield return new WaitForSeconds(2f);
                    EatOrDrinkSound();
                    yield return new WaitForSeconds(5f);
                    emotion += 30f;
                    hungry -= 50f;
                    if (hungry < 0) hungry = 0;
                    pointText("-50hungry", Color.white);
                    power += 30;
                    if (power > 100) power = 100;
                    hp += 30f;
                    if (hp > hpMax) hp = hpMax;
                    yield return new WaitForSeconds(5f);
                    Destroy(yy);
                    holdItem = null;
                    yield return new WaitForSeconds(10f);

                    if (Main.English) showTalkText("Gochisosama!");
                    else showTalkText("ごちそうさま！");
                }
            }
            else
            {
                if (Main.English) showTalkText("Itadakimasu!");
                else showTalkText("いただきます！");
                yield return new WaitForSeconds(2f);
                anim.SetTrigger("Eat");
                yield return new WaitForSeconds(2f);
                EatOrDrinkSound();
                yield return new WaitForSeconds(5f);
                emotion += 30f;
                hungry -= 50f;
                if (hungry < 0) hungry = 0;
                pointText("-50hungry", Color.white);
                power += 30;
                if (power > 100) power = 100;
                hp += 30f;
                if (hp > hpMax) hp = hpMax;
                yield return new WaitForSeconds(5f);
                Destroy(yy);
                holdItem = null;
                yield return new WaitForSeconds(10f);

                if (Main.English) showTalkText("Gochisosama!");
                else showTalkText("ごちそうさま！");
            }
            // Type 45 ends in state 0 and all others in state 24, matching the early exits.
            if (type == 45) state = 0;
            else state = 24;
            newGoalTanomu = true;
        }

        /// <summary>
        /// Toilet trip, only when urine is at least 80. Main.Toilet01 and Main.Toilet02 are shared
        /// stall slots that hold an occupant's no, or -1 when free. The character claims the first
        /// free slot, walks to its stall, sits for a while, resets urine to 0, then walks to
        /// toilet03.
        /// </summary>
        IEnumerator goToilet()
        {
            if (urine < 80f)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            // The sit flags are cleared after a short delay. The first walk's goal is set
            // elsewhere.
            yield return new WaitForSeconds(Random.Range(2f, 3f) / Main.speed4);
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            isGoal = isGoal2 = false;
            // The character waits for arrival and gives up as soon as urine falls below 80.
            while (true)
            {
                if (urine < 80f)
                {
                    state = 0;
                    newGoalTanomu = true;
                    yield break;
                }
                if (isGoal)
                {
                    break;
                }
                yield return null;
            }
            personalSpace();
            // The complaint is shown only when both stalls are already taken on arrival.
            if (Main.Toilet01 != -1 && Main.Toilet02 != -1)
            {
                if (Main.English) showTalkText("hurry up");
                else showTalkText("早く出ろー");
            }
            // Each frame the character tries to claim a stall, preferring Toilet01. Writing its
            // own no into the slot is what reserves it.
            while (true)
            {
                // A dead character stops queueing, and execution falls through to the walk below
                // with goal unchanged.
                if (isDead) break;
                if (Main.Toilet01 == -1)
                {
                    Main.Toilet01 = no;
                    goal = Main.Toilet01Pos;
                    break;
                }
                else if (Main.Toilet02 == -1)
                {
                    Main.Toilet02 = no;
                    goal = Main.Toilet02Pos;
                    break;
                }

                if (urine < 80f)
                {
                    state = 0;
                    newGoalTanomu = true;
                    yield break;
                }

                // State 18 is the state this routine runs under. If other code changed it, the
                // coroutine ends without setting newGoalTanomu.
                if (state != 18) yield break;
                yield return null;
            }

            // The bias is zeroed so the path ends exactly at the stall position.
            goalBias = Vector3.zero;
            calcPath();
            isGoal = isGoal2 = false;
            while (!isGoal)
            {
                yield return null;
            }
            if (urine < 80f)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            showTalkText(string.Empty);
            // Speed is set to 0 so the walk animation stops before the character is snapped onto
            // the seat.
            anim.SetFloat("speed", 0f);
            transform.rotation = goal.transform.rotation;
            transform.position = goal.transform.position;
            anim.SetBool("SitDown", true);
            isSitdown = true;
            yield return new WaitForSeconds(Random.Range(6f, 12f) / Main.speed4);
            // The popup shows the amount relieved, rounded: urine 93.4 shows "-93".
            pointText("-" + urine.ToString("0"), Color.white);
            urine = 0f;
            playSound(main.se12);
            anim.SetBool("SitDown", false);
            anim.SetBool("SitDown2", false);
            if (Main.English)  showTalkText("I feel so much better");
            else showTalkText("すっきり");
            emotion += 10f;

            //ドアにもどる
            goal = toilet03;
            calcPath();
            isGoal = isGoal2 = false;
            while (!isGoal)
            {
                yield return null;
            }
            transform.rotation = goal.transform.rotation;
            // A random sideways shift of up to 0.1 along transform.right keeps people leaving from
            // standing at one spot.
            transform.position += Random.Range(-0.1f, 0.1f) * transform.right;
            personalSpace();
            yield return new WaitForSeconds(Random.Range(3f, 4f) / Main.speed4);
            state = 0;
            newGoalTanomu = true;

        }
    }

}
