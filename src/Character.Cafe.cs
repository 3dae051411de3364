/*
 * Runs a character's behaviour through three coroutines: doTrap, a customer's visit to the cafe in
 * stateCafe, and a waiter's endless service loop in stateCafeStaff. Customers and waiters share no
 * direct references; they work together through fields on each Character reached via Main.chcc
 * (cafeState, cafeOrder, cafeType, cafeTargeted, holdItem) and through chair.reserveNo. A customer
 * reserves a chair (cafeState 1), sits, posts an order (cafeState 2) and waits for something in
 * its hand. A waiter whose menu matches the customer's cafeType claims the order, fetches the
 * prefab and puts it in the customer's hand. After eating, the customer moves to cafeState 4, and
 * a type-0 waiter answers with a farewell that sets 5.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Yandere;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Walks away from targetNo, then, if an item is held, throws it at the target and finishes
        /// by resetting state to 0 and raising newGoalTanomu. Every point where targetNo is checked
        /// treats -1 as a cancel. The exit here and the one after the loop return without touching
        /// state or newGoalTanomu.
        /// </summary>
        IEnumerator doTrap()
        {
            if (targetNo == -1)
            {
                yield break;
            }

            wait = true;
            LookAtNow(targetNo);
            // Waits are divided by Main.speed4, so with speed4 = 2 this pause lasts 1 to 1.5
            // seconds instead of 2 to 3.
            yield return new WaitForSeconds(Random.Range(2f,3f)/Main.speed4);
            wait = false;

            // The body ends with an unconditional break, so it runs at most once; the loop exists
            // so the targetNo checks can leave it early with break.
            while (true)
            {
                if (targetNo == -1) break;

                isSitdown = false;
                anim.SetBool("Bath", false);

                goal = null;
                goalNo = -1;

                float distance = Vector3.Distance(transform.position, Main.ch[targetNo].transform.position);

                // Farther than 10 units, the escape point is taken around the target's position
                // and the walk is faster (1.5 to 3); closer in, it is taken around this
                // character's own position at 0.4 to 1.3.
                if (distance > 10f)
                {
                    goalPos = getEscapePos(Main.ch[targetNo].transform.position, 2);
                    speed = Random.Range(1.5f, 3f);
                }
                else
                {
                    goalPos = getEscapePos(transform.position, 2);
                    speed = Random.Range(0.4f, 1.3f);
                }
                calcPath();
                isGoal = isGoal2 = false;

                // Polls once per frame until isGoal or isGoal2 is set, and stops early if the
                // target is dropped meanwhile.
                while (!isGoal && !isGoal2)
                {
                 
                    if (targetNo == -1) break;

                    yield return null;
                }
                
                if (targetNo == -1) break;


                LookAtNow(targetNo);
                yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
                break;
            }
            if (targetNo == -1) yield break;

            LookAtNow(targetNo);

            if (holdItem != null)
            {
                playSound(main.se27);

                // An item named "sball" is kicked and any other item is swung; both paths play
                // se27 first.
                if (holdItem.name == "sball")
                {
                    anim.SetTrigger("Kick");
                }
                else
                {
                    anim.SetTrigger("Swing3");
                }

                // This 0.7 second delay is not scaled by speed4, so the release stays in step with
                // the animation at any game speed.
                yield return new WaitForSeconds(0.7f);

                // Detaching the item and turning it into a non-kinematic body with a solid
                // collider lets the impulse below move it; gravity stays off, so it flies in a
                // straight line.
                holdItem.transform.parent = null;
                holdItem.GetComponent<Rigidbody>().useGravity = false;
                holdItem.GetComponent<Rigidbody>().isKinematic = false;
                holdItem.GetComponent<SphereCollider>().isTrigger = false;

                // Aims at a point 1 unit above the target's origin rather than at its feet.
                Quaternion quaternion = Quaternion.LookRotation(Main.ch[targetNo].transform.position + Vector3.up * 1f - holdItem.transform.position);

                // The rotation has to be set before AddForce, because the impulse uses the item's
                // forward axis.
                holdItem.transform.rotation = quaternion;
                // The ball2 component gets this character's no as owner and a timer of 5.
                holdItem.GetComponent<ball2>().owner = no;
                holdItem.GetComponent<ball2>().timer = 5;
                holdItem.GetComponent<Rigidbody>().AddForce(holdItem.transform.forward * 2, ForceMode.Impulse);
                // Clears both hold fields so the character no longer counts as holding the thrown
                // item.
                isItemHave = -1;
                holdItem = null;

                if (Main.English)
                {
                    showTalkText("Here,\ncatch!");
                }
                else
                {
                    showTalkText("いくよー");
                }

                LookAtNow(targetNo);
                yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
            }

            targetNo = -1;
            state = 0;

            newGoalTanomu = true;
        }

        /// <summary>
        /// Customer side of the cafe: checks money and hunger, reserves a random free chair, walks
        /// there, sits, orders, and loops until the right food arrives or cafeState is changed from
        /// outside. Every exit after the reservation puts chair.reserveNo back to -1.
        /// </summary>
        IEnumerator stateCafe()
        {
            // 150 is the same amount that is subtracted when the order is paid for.
            if (money < 150)
            {
                if (Main.English)
                {
                    showTalkText("Not enough money");
                }
                else
                {
                    showTalkText("お金がない");
                }
                state = 0;
                newGoalTanomu = true;
                yield break;
            }
            else if (hungry < 10f)
            {
                state = 0;
                newGoalTanomu = true;
                yield break;
            }

            yield return new WaitForSeconds(2);

            showTalkText("");

            // These shared fields are reset before a chair is reserved, so waiters scanning
            // Main.chcc see no stale order from an earlier visit.
            cafeOrder = "";
            cafeState = 0;
            cafeTargeted = -1;

            speed = Random.Range(2.5f, 3.5f);

            // pick a seat from the food court.
            chair a = null;
            int num2 = 0;
            // Chairs are drawn at random, with replacement, up to 100 times; a free chair can
            // still be missed by chance when most chairs are taken.
            while (num2 < 100)
            {
                goal = main.CafeChair[Random.Range(0, main.CafeChair.Length)];
                a = goal.GetComponent<chair>();
                if (a.reserveNo == -1)
                {
                    break;
                }
                num2++;
            }

            // num2 only reaches 100 when none of the draws found a chair with reserveNo -1.
            if (num2 >= 100)
            {
                state = 0;
                newGoalTanomu = true;
                cafeState = 0;
                cafeOrder = "";
                cafeTargeted = -1;

                yield break;
            }

            // The chair is reserved before the walk starts, so other customers' searches skip it.
            // cafeState 1 is what a type-0 waiter greets when this character comes within 5 units.
            a.reserveNo = no;
            cafeState = 1;

            // cafeType comes from the chair and decides both the menu (CafeFood or CafeFood2) and
            // which waiters will serve this customer.
            cafeType = a.type;

            calcPath();
            isGoal = isGoal2 = false;
            while (!isGoal && !isGoal2)
            {
                yield return null;
            }
            // Reaching isGoal2 instead of isGoal counts as a failed walk, so the chair is
            // released.
            if (isGoal2)
            {
                state = 0;
                newGoalTanomu = true;
                a.reserveNo = -1;
                cafeState = 0;
                cafeOrder = "";
                cafeTargeted = -1;
                yield break;
            }

            // goal may have been cleared by other code during the walk; the visit is then
            // abandoned.
            if (goal == null)
            {
                anim.SetBool("SitDown", false);
                state = 0;
                newGoalTanomu = true;
                a.reserveNo = -1;
                cafeState = 0;
                cafeOrder = "";
                cafeType = a.type;
                cafeTargeted = -1;
                yield break;
            }

            // If another character has overwritten reserveNo, this customer gives up and frees the
            // chair.
            if (a != null && a.reserveNo != no)
            {
                a.reserveNo = -1;
                cafeState = 0;
                cafeOrder = "";
                cafeTargeted = -1;
                anim.SetBool("SitDown", false);
                state = 0;
                newGoalTanomu = true;
                yield break;
            }

            // Anything already held is dropped, because the waiting loop below treats any held
            // item as the delivered order.
            if (holdItem != null)
            {
                ItemDrop();
            }

            // Snaps onto the chair's pose instead of relying on the path's end point; when sex is
            // 1 the position is moved 0.2 units back.
            transform.position = goal.transform.position;
            transform.rotation = goal.transform.rotation;

            anim.SetBool("SitDown", true);
            anim.SetFloat("speed", 0f);
            anim.SetBool("Crouch", false);
            isCrouch = false;
            isSitdown = true;

            if (sex == 1)
            {
                transform.position = goal.transform.position - transform.forward * 0.2f;
            }

            if (Main.English)
            {
                showTalkText("Excuse me");
            }
            else
            {
                showTalkText("注文お願いします");
            }
            yield return new WaitForSeconds(1f + 2f / Main.speed4);

            // The order is a prefab's name from the menu for this chair type; the waiter's
            // delivered object is later compared to it by name.
            if (cafeType == 0)
            {
                cafeOrder = main.CafeFood[Random.Range(0, main.CafeFood.Length)].name;
            }
            else
            {
                cafeOrder = main.CafeFood2[Random.Range(0, main.CafeFood2.Length)].name;
            }

            while (true)
            {
                string cafeOrder2 = cafeOrder;

                // Only these five burger names get Japanese labels; any other order is shown under
                // its raw name.
                if (!Main.English)
                {
                    if (cafeOrder == "burger")
                    {
                        cafeOrder2 = "バーガー";
                    }
                    else if (cafeOrder == "cheese_burger")
                    {
                        cafeOrder2 = "チーズバーガー";
                    }
                    else if (cafeOrder == "double_burger")
                    {
                        cafeOrder2 = "ダブルバーガー";
                    }
                    else if (cafeOrder == "double_cheese_burger")
                    {
                        cafeOrder2 = "ダブルチーズ\nバーガー";
                    }
                    else if (cafeOrder == "fish_burger")
                    {
                        cafeOrder2 = "フィッシュ\nバーガー";
                    }
                }
                if (Main.English)
                {
                    showTalkText("I'd like\n the " + cafeOrder);
                }
                else
                {
                    showTalkText(cafeOrder2 + "\nを頂戴");
                }
                // cafeState 2, together with a non-empty cafeOrder and cafeTargeted of -1, is what
                // a waiter looks for.
                cafeState = 2;

                yield return null;

                // Waits frame by frame for anything to appear in holdItem, normally put there by a
                // waiter's handoff.
                while (holdItem == null)
                {
                    yield return null;
                }

                // Leaves if cafeState changed while waiting. A waiter serving the character whose
                // index equals its playerNo field charges the customer, clears the order and sets
                // cafeState 3 itself, so this coroutine skips its own payment and eating in that
                // case.
                if (cafeState != 2) break;

                // Example: with hungry at 40 and power at 90, eating leaves hungry at 0 after
                // clamping -10, and power at 100 after clamping 120. hp is raised by 30 and capped
                // at hpMax.
                if (cafeOrder == holdItem.name)
                {
                    cafeOrder = "";
                    cafeState = 3;
                    if (Main.English)
                    {
                        pointText("-$1.5", Color.red);
                    }
                    else
                    {
                        pointText("-150円", Color.red);
                    }
                    money -= 150;

                    playSound(main.se11);
                    if (Main.English)
                    {
                        showTalkText("Thanks");
                    }
                    else
                    {
                        showTalkText("ありがとう");
                    }
                    anim.SetTrigger("Greet");

                    yield return new WaitForSeconds(2);

                    anim.SetTrigger("Eat");
                    yield return new WaitForSeconds(2);

                    EatOrDrinkSound();

                    yield return new WaitForSeconds(4);

                    // The eaten item is destroyed and the hold fields cleared so the hand is free
                    // again.
                    Destroy(holdItem);
                    holdItem = null;
                    isItemHave = -1;

                    yield return new WaitForSeconds(1f);

                    if (Main.English)
                    {
                        showTalkText("Good");
                    }
                    else
                    {
                        showTalkText("おいしかった");
                    }

                    emotion += 30;
                    hungry -= 50;
                    if (hungry < 0)
                    {
                        hungry = 0;
                    }
                    pointText("-50hungry", Color.white);

                    power += 30;
                    if (power > 100)
                    {
                        power = 100;
                    }

                    hp += 30;
                    if (hp > hpMax)
                    {
                        hp = hpMax;
                    }

                    yield return new WaitForSeconds(1f + 5f / Main.speed4);
                    // cafeState 4 asks a type-0 waiter for the farewell, which moves the state on
                    // to 5.
                    cafeState = 4;

                    yield return new WaitForSeconds(1f + 2f / Main.speed4);
                    break;
                }

                // A wrong item is renamed "tray" before it is dropped, so its name no longer
                // matches the order.
                holdItem.name = "tray";
                yield return new WaitForSeconds(1f / Main.speed4);

                if (Main.English)
                {
                    showTalkText("I don't think\n I ordered this.");
                }
                else
                {
                    showTalkText("注文と違う!");
                }
                yield return new WaitForSeconds(1f + 2f / Main.speed4);

                yield return StartCoroutine(ItemDrop(true));

                yield return new WaitForSeconds(1f + 2f / Main.speed4);

                // cafeTargeted is freed while cafeState stays 2 and cafeOrder unchanged, so the
                // loop announces the same order again and any matching waiter may claim it.
                cafeTargeted = -1;
            }

            // Frees the chair for other customers on the normal ways out of the order loop.
            a.reserveNo = -1;

            state = 0;
            newGoalTanomu = true;
        }

        /// <summary>
        /// Waiter side: walks to a chair of its own menu type and then, every 0.2 seconds, scans
        /// all characters for orders to take, fetch and deliver. The coroutine has no exit.
        /// </summary>
        IEnumerator stateCafeStaff()
        {
            yield return new WaitForSeconds(2);

            int num = 0;
            // Characters with no 66 or 5 serve type-1 chairs and the CafeFood2 menu; every other
            // character serves type 0 and CafeFood.
            if (no == 66) num = 1;
            if (no == 5) num = 1;

            showTalkText("");
            speed = Random.Range(2.5f, 3.5f);

            // take a seat of the own food court.
            while (true)
            {
                // Unlike the customer's 100 tries, this draw has no try limit and no yield; it
                // ends only when a chair of the matching type is drawn.
                while (true)
                {
                    goal = main.CafeChair[Random.Range(0, main.CafeChair.Length)];
                    if (num == 0 && goal.GetComponent<chair>().type == 0) break;
                    if (num == 1 && goal.GetComponent<chair>().type == 1) break;
                }
                goalNo = -1;
                goalBias = getEscapePos(1.5f) - transform.position;
                calcPath();
                isGoal = isGoal2 = false;

                while (!isGoal && !isGoal2)
                {
                    yield return null;
                }

                // Only isGoal counts as arrival; after isGoal2 the whole search runs again on the
                // next frame with a freshly drawn chair.
                if (isGoal) break;

                yield return null;
            }

            dropBag();
            transform.rotation = goal.transform.rotation;
            personalSpace();

            while (true)
            {
                // Each scan starts 0.2 seconds after the previous one finished, including any time
                // spent serving.
                yield return new WaitForSeconds(0.2f);

                // look for the guests.
                for (int playerNo = 0; playerNo < Main.ch.Count; playerNo++)
                {
                    isGoal = true;

                    // Main.ch and Main.chcc are indexed in parallel, and empty slots are skipped.
                    if (Main.ch[playerNo] == null) continue;

                    // Only type-0 waiters greet arriving customers and say goodbye to leaving
                    // ones.
                    if (num == 0)
                    {
                        if (Main.chcc[playerNo].cafeState == 1)
                        {
                            float distance = Vector3.Distance(Main.ch[playerNo].transform.position, transform.position);
                            if (distance <= 5f)
                            {
                                if (Main.English)
                                {
                                    if (Main.chcc[playerNo].sex == 0)
                                    {
                                        showTalkText("Welcome home, Mistress!");
                                    }
                                    else
                                    {
                                        showTalkText("Welcome home, Master!");
                                    }
                                }
                                else
                                {
                                    if (Main.chcc[playerNo].sex == 0)
                                    {
                                        showTalkText("お帰りなさいませ\nお嬢様");
                                    }
                                    else
                                    {
                                        showTalkText("お帰りなさいませ\nご主人様");
                                    }
                                }
                                LookAtNow(playerNo);
                                anim.SetTrigger("Greet");
                                Main.chcc[playerNo].cafeState = 1;

                                yield return new WaitForSeconds(1 + 2f / Main.speed4);
                                showTalkText("");
                            }
                        }

                        if (Main.chcc[playerNo].cafeState == 4)
                        {
                            float distance = Vector3.Distance(Main.ch[playerNo].transform.position, transform.position);
                            // The farewell needs the customer between 1 and 5 units away. Moving
                            // the state to 5 makes sure each customer gets it only once.
                            if (distance >= 1f && distance <= 5f)
                            {
                                if (Main.English)
                                {
                                    showTalkText("Thank you \nfor\n coming today.");
                                }
                                else
                                {
                                    showTalkText("行って\nらっしゃいませ!");
                                }
                                LookAtNow(playerNo);
                                anim.SetTrigger("Greet");
                                Main.chcc[playerNo].cafeState = 5;

                                yield return new WaitForSeconds(1 + 3f / Main.speed4);
                                showTalkText("");
                            }
                        }
                    }

                    // The order is skipped unless the customer's cafeType matches this waiter's
                    // num, the order is non-empty, no waiter has claimed it and the customer is in
                    // cafeState 2.
                    if (!((num == 0 && Main.chcc[playerNo].cafeType == 0) || (num == 1 && Main.chcc[playerNo].cafeType == 1)) || Main.chcc[playerNo].cafeOrder == "" || Main.chcc[playerNo].cafeTargeted != -1 || Main.chcc[playerNo].cafeState != 2)
                    {
                        continue;
                    }

                    // Claiming the order by writing this waiter's no keeps other waiters from
                    // serving the same customer.
                    Main.chcc[playerNo].cafeTargeted = no;

                    // walk up to the guest.
                    while (true)
                    {
                        goal = null;
                        goalPos = Main.ch[playerNo].transform.position;
                        goalBias = Main.ch[playerNo].transform.forward;
                        calcPath();
                        isGoal = isGoal2 = false;

                        // Polls every 0.1 seconds and gives up on the walk once the customer
                        // leaves cafeState 2. After isGoal2 the walk is tried again after a short
                        // pause.
                        while (!isGoal && !isGoal2)
                        {
                            if (Main.chcc[playerNo].cafeState != 2) break;
                            yield return new WaitForSeconds(0.1f);
                        }

                        if (Main.chcc[playerNo].cafeState != 2) break;
                        if (isGoal && !isGoal2) break;

                        yield return new WaitForSeconds(1 + 1f / Main.speed4);
                    }

                    // The claim is only released if it still belongs to this waiter; isGoal is set
                    // true before moving on to the next character.
                    if (Main.chcc[playerNo].cafeState != 2)
                    {
                        if (Main.chcc[playerNo].cafeTargeted == no)
                        {
                            Main.chcc[playerNo].cafeTargeted = -1;
                        }
                        isGoal = true;
                        continue;
                    }

                    personalSpace();

                    if (Main.English)
                    {
                        showTalkText("Are you ready\n to order?");
                    }
                    else
                    {
                        showTalkText("オーダーを\nお聞きします");
                    }
                    LookAtNow(playerNo);

                    yield return new WaitForSeconds(1 + 2f / Main.speed4);

                    if (Main.English)
                    {
                        showTalkText(Main.chcc[playerNo].cafeOrder + "\nSure");
                    }
                    else
                    {
                        showTalkText(Main.chcc[playerNo].cafeOrder + "\nですね");
                    }
                    yield return new WaitForSeconds(1f + 1f / Main.speed4);

                    if (Main.English)
                    {
                        showTalkText("I’ll be \nright back\n with it");
                    }
                    else
                    {
                        showTalkText("少々\nお待ちください");
                    }
                    anim.SetTrigger("Greet");
                    yield return new WaitForSeconds(1f + 1f / Main.speed4);

                    showTalkText("");

                    // The menu index y is found by matching names, and the same y then picks the
                    // food object from CafeFood or CafeFood2 depending on num.
                    int foodCount = main.CafeFood.Length;
                    if (num == 1)
                    {
                        foodCount = main.CafeFood2.Length;
                    }

                    for (int y = 0; y < foodCount; ++y)
                    {
                        // cafeState 0 means the customer has left, so the search stops.
                        if (Main.chcc[playerNo].cafeState == 0) break;

                        if (!((num == 0 && main.CafeFood[y].name == Main.chcc[playerNo].cafeOrder) ||
                            (num == 1 && main.CafeFood2[y].name == Main.chcc[playerNo].cafeOrder)))
                        {
                            continue;
                        }

                        // fetch the ordered food.
                        while (true)
                        {
                            if (num == 0)
                            {
                                goal = main.CafeFood[y];
                            }
                            else
                            {
                                goal = main.CafeFood2[y];
                            }
                            calcPath();
                            isGoal = isGoal2 = false;

                            while (!isGoal && !isGoal2)
                            {
                                if (Main.chcc[playerNo].cafeOrder == "") break;
                                if (Main.chcc[playerNo].cafeState != 2) break;
                                yield return new WaitForSeconds(0.1f);
                            }

                            // The order can be cleared or the state changed while walking, for
                            // example by the customer paying and eating; either one ends the
                            // fetch.
                            if (Main.chcc[playerNo].cafeOrder == "") break;
                            if (Main.chcc[playerNo].cafeState != 2) break;
                            if (isGoal && !isGoal2) break;
                        }

                        if (Main.chcc[playerNo].cafeOrder == "") break;
                        if (Main.chcc[playerNo].cafeState != 2) break;

                        // Snaps onto the food spot, then loads the prefab from "foods/" or
                        // "fastFood/" under the order's name.
                        transform.position = goal.transform.position;
                        LookAtNow(goal);
                        GameObject obj;
                        if (num == 0)
                        {
                            obj = Instantiate((GameObject)Resources.Load("foods/" + main.CafeFood[y].name));
                        }
                        else
                        {
                            obj = Instantiate((GameObject)Resources.Load("fastFood/" + main.CafeFood2[y].name));
                        }
                        if (obj == null) break;

                        // Removing "(Clone)" makes the object's name equal the order string, which
                        // the customer's name check depends on.
                        obj.name = obj.name.Replace("(Clone)", "");

                        holdItem = obj;
                        itemEquipRightHand(holdItem);

                        yield return new WaitForSeconds(1f / Main.speed4);

                        // bring it to the guest.
                        while (true)
                        {
                            goal = null;
                            goalPos = Main.ch[playerNo].transform.position;
                            goalBias = Main.ch[playerNo].transform.forward;
                            calcPath();
                            isGoal = isGoal2 = false;

                            while (!isGoal && !isGoal2)
                            {
                                if (Main.chcc[playerNo].cafeOrder == "") break;
                                if (Main.chcc[playerNo].cafeState != 2) break;
                                yield return new WaitForSeconds(0.1f);
                            }

                            if (Main.chcc[playerNo].cafeOrder == "") break;
                            if (Main.chcc[playerNo].cafeState != 2) break;
                            if (isGoal && !isGoal2) break;

                            yield return new WaitForSeconds(1f / Main.speed4);
                        }

                        // If the order was withdrawn on the way, the spawned food is destroyed
                        // instead of being handed over.
                        if (Main.chcc[playerNo].cafeOrder == "" || Main.chcc[playerNo].cafeState != 2)
                        {
                            Destroy(holdItem);
                            holdItem = null;
                            isItemHave = -1;
                            break;
                        }

                        if (Main.English)
                        {
                            showTalkText("Here’s \nyour order");
                        }
                        else
                        {
                            showTalkText("お待たせしました");
                        }
                        LookAtNow(playerNo);
                        anim.SetTrigger("Greet");
                        yield return new WaitForSeconds(1f + 1f / Main.speed4);

                        // The food is only handed over into an empty hand, and isItemHave is
                        // copied along with it. An occupied hand gets nothing and the food is
                        // destroyed.
                        if (Main.chcc[playerNo].holdItem == null)
                        {
                            Main.chcc[playerNo].holdItem = holdItem;
                            Main.chcc[playerNo].isItemHave = isItemHave;
                            Main.chcc[playerNo].itemEquipRightHand(Main.chcc[playerNo].holdItem);

                            if (playerNo == this.playerNo)
                            {
                                if (Main.English)
                                {
                                    Main.chcc[playerNo].pointText("-$1.5", Color.red);
                                }
                                else
                                {
                                    Main.chcc[playerNo].pointText("-150円", Color.red);
                                }
                                Main.chcc[playerNo].money -= 150;
                                Main.chcc[playerNo].cafeOrder = "";

                                playSound(main.se11);
                                Main.chcc[playerNo].cafeState = 3;
                                if (Main.English)
                                {
                                    Main.chcc[playerNo].showTalkText("Thanks");
                                }
                                else
                                {
                                    Main.chcc[playerNo].showTalkText("ありがとう");
                                }
                                Main.chcc[playerNo].anim.SetTrigger("Greet");
                            }
                            else
                            {
                                // For other customers, the waiter gains 30 and the customer pays
                                // 150 in its own coroutine after checking the name.
                                money += 30;
                            }
                        }
                        else
                        {
                            Destroy(holdItem);
                        }
                        holdItem = null;
                        isItemHave = -1;

                        goal = null;
                        // Steps a short way off the customer before doing anything else.
                        goalPos = getEscapePos(0.6f);
                        calcPath();
                        isGoal = isGoal2 = false;

                        while (!isGoal && !isGoal2)
                        {
                            if (Main.chcc[playerNo].cafeState == 0) break;
                            yield return null;
                        }

                        if (Main.chcc[playerNo].cafeState == 0) break;

                        LookAtNow(playerNo);

                        // Type-0 waiters then run stateHeartAttack for that character and wait for
                        // it to finish.
                        if (num == 0)
                        {
                            yield return StartCoroutine(stateHeartAttack(playerNo));
                        }
                        // Leaves the menu search after one delivery; the scan continues with the
                        // next character index.
                        break;
                    }
                }
            }
        }
    }
}
