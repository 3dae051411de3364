/*
 * Runs three coroutines on a partial character component. In the first, a character walks off from
 * a target character and then kicks or throws its held item at them. In the second, a cafe staff
 * member sits at a station, greets customers and takes their orders, fetches the food and hands it
 * over. In the third, a customer reserves a chair, orders, waits, and then eats or rejects what
 * arrives. Staff and customers coordinate only through fields on the shared Main.chcc entries:
 * cafeState, cafeOrder, cafeTargeted, cafeType and holdItem. Every walk sets goal, goalPos or
 * goalBias, calls calcPath, then polls isGoal and isGoal2; most waits are divided by Main.speed4,
 * so a larger value shortens them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Yandere{
	public partial class Character: MonoBehaviour {
        
        /// <summary>
        /// Skips everything without a target, backs off to a spot chosen from the distance, then
        /// releases any held item toward the target and ends by resetting state and asking for a
        /// new goal.
        /// </summary>
        public IEnumerator returnToy() {
            // A targetNo of -1 means no target; it is checked again after each wait because it can
            // be cleared while this coroutine is suspended.
            if (targetNo == -1) {
                yield break;
            }
            wait = true;
            LookAtNow(targetNo);
            // Pause scaled by speed; with Main.speed4 at 2 this waits 1 to 1.5 seconds.
            yield return new WaitForSeconds(Random.Range(2f, 3f) / Main.speed4);
            wait = false;
            if (targetNo != -1) {
                isSitdown = false;
                anim.SetBool("Bath", false);
                goal = null;
                goalNo = -1;
                // Beyond 10 units the escape point is picked around the target and the walk is
                // fast (1.5 to 3); within 10 units it is picked around this character and the walk
                // is slow (0.4 to 1.3).
                if (Vector3.Distance(transform.position, Main.ch[targetNo].transform.position) > 10) {
                    goalPos = getEscapePos(Main.ch[targetNo].transform.position, 2f);
                    speed = Random.Range(1.5f, 3f);
                } else {
                    goalPos = getEscapePos(transform.position, 2f);
                    speed = Random.Range(0.4f, 1.3f);
                }
                calcPath();
                // Both flags are cleared before polling so that an earlier arrival does not end
                // the wait loop at once.
                isGoal = isGoal2 = false;
                // Ends on arrival (isGoal), on isGoal2, or when the target is cleared mid-walk.
                while (!isGoal && !isGoal2) {
                    if (targetNo == -1) {
                        break;
                    }
                    yield return null;
                }
                if (targetNo != -1) {
                    LookAtNow(targetNo);
                    yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
                }
            }
            if (targetNo == -1) {
                yield break;
            }
            LookAtNow(targetNo);
            // Only a held item is released; with empty hands the coroutine goes straight to the
            // reset at the end.
            if (holdItem != null) {
                playSound(main.se27);
                // An item named "sball" is kicked; any other item is swung.
                if (holdItem.name == "sball") {
                    anim.SetTrigger("Kick");
                } else {
                    anim.SetTrigger("Swing3");
                }
                // Fixed 0.7 seconds, not scaled by speed, so the item leaves the hand partway
                // through the animation.
                yield return new WaitForSeconds(0.7f);
                // Detached from the hand, with gravity off, non-kinematic and a solid collider, so
                // the impulse below drives it in a straight line.
                holdItem.transform.parent = null;
                holdItem.GetComponent<Rigidbody>().useGravity = false;
                holdItem.GetComponent<Rigidbody>().isKinematic = false;
                holdItem.GetComponent<SphereCollider>().isTrigger = false;
                // Aims at the target's position raised by one unit rather than at its feet.
                Quaternion quaternion = Quaternion.LookRotation(Main.ch[targetNo].transform.position + Vector3.up * 1f - holdItem.transform.position);
                holdItem.transform.rotation = quaternion;
                // The ball2 component records this character as owner and gets a timer of 5.
                holdItem.GetComponent<ball2>().owner = no;
                holdItem.GetComponent<ball2>().timer = 5f;
                // An impulse of 2 along the item's new forward direction, which now points at the
                // target.
                holdItem.GetComponent<Rigidbody>().AddForce(holdItem.transform.forward * 2f, ForceMode.Impulse);
                // isItemHave -1 together with a null holdItem marks empty hands; the cafe code
                // relies on the same pair.
                isItemHave = -1;
                holdItem = null;
                if (Main.English) {
                    showTalkText("这里，\n接住!");
                } else {
                    showTalkText("いくよー");
                }
                LookAtNow(targetNo);
                yield return new WaitForSeconds(Random.Range(1f, 3f) / Main.speed4);
            }
            // Reached whether or not anything was thrown; clearing the target and setting
            // newGoalTanomu hands control back to normal behaviour.
            targetNo = -1;
            state = 0;
            newGoalTanomu = true;
        }
        
        /// <summary>
        /// Staff loop that never ends: it picks a station chair, then every 0.2 seconds scans all
        /// characters to greet, say goodbye and serve orders, serving at most one order per pass.
        /// </summary>
        public IEnumerator CafeCustomerScript() {
            yield return new WaitForSeconds(2f);
            // yuujinNo, either 0 or 1, picks the chair type, the food list and the customer
            // cafeType this character serves; characters 66 and 5 use 1.
            int yuujinNo = 0;
            if (no == 66) {
                yuujinNo = 1;
            }
            if (no == 5) {
                yuujinNo = 1;
            }
            showTalkText(string.Empty);
            speed = Random.Range(2.5f, 3.5f);
            while (true) {
                while (true) {
                    // Random picks repeat until a chair of the matching type comes up, so
                    // main.CafeChair must hold at least one chair of that type.
                    int num = UnityEngine.Random.Range(0, main.CafeChair.Length);
                    goal = main.CafeChair[num];
                    if (yuujinNo == 0 && goal.GetComponent<chair>().type == 0) {
                        break;
                    }
                    if (yuujinNo == 1 && goal.GetComponent<chair>().type == 1) {
                        break;
                    }
                }
                goalNo = -1;
                // The bias is the offset from here to a random point 1.5 units away, so the
                // stopping spot varies near the chair.
                goalBias = getEscapePos(1.5f) - transform.position;
                calcPath();
                isGoal2 = isGoal = false;
                while (!isGoal && !isGoal2) {
                    yield return null;
                }
                // Only a real arrival leaves the loop; isGoal2 makes it try another random chair
                // on the next frame.
                if (isGoal) {
                    break;
                }
                yield return null;
            }
            dropBag();
            transform.rotation = goal.transform.rotation;
            personalSpace();
            while (true) {
                yield return new WaitForSeconds(0.2f);
                for (int customerNo = 0; customerNo < Main.ch.Count; customerNo++) {
                    isGoal = true;
                    if (Main.ch[customerNo] == null) {
                        continue;
                    }
                    if (yuujinNo == 0) {
                        // Only staff with yuujinNo 0 greet customers in state 1, which StateCafe
                        // sets when a chair is reserved, and only within 5 units.
                        if (Main.chcc[customerNo].cafeState == 1 && Vector3.Distance(Main.ch[customerNo].transform.position, transform.position) <= 5f) {
                            if (Main.English) {
                                if (Main.chcc[customerNo].sex == 0) {
                                    showTalkText("欢迎回家，女主人!");
                                } else {
                                    showTalkText("欢迎回家，主人!");
                                }
                            } else if (Main.chcc[customerNo].sex == 0) {
                                showTalkText("お帰りなさいませ\nお嬢様");
                            } else {
                                showTalkText("お帰りなさいませ\nご主人様");
                            }
                            LookAtNow(customerNo);
                            anim.SetTrigger("Greet");
                            Main.chcc[customerNo].cafeState = 1;
                            yield return new WaitForSeconds(1f + 2f / Main.speed4);
                            showTalkText(string.Empty);
                        }
                        // A customer in state 4 has finished eating; a farewell said between 1 and
                        // 5 units away moves them to state 5.
                        if (Main.chcc[customerNo].cafeState == 4) {
                            float num2 = Vector3.Distance(Main.ch[customerNo].transform.position, transform.position);
                            if (num2 >= 1f && num2 <= 5f) {
                                if (Main.English) {
                                    showTalkText("谢谢你\n今天能来.");
                                } else {
                                    showTalkText("行って\nらっしゃいませ!");
                                }
                                LookAtNow(customerNo);
                                anim.SetTrigger("Greet");
                                Main.chcc[customerNo].cafeState = 5;
                                // Waits and greetings yield inside the scan, so the other
                                // customers are checked only after they end.
                                yield return new WaitForSeconds(1f + 3f / Main.speed4);
                                showTalkText(string.Empty);
                            }
                        }
                    }
                    // Skips customers whose cafeType differs from yuujinNo; for example, staff
                    // with yuujinNo 1 ignore customers seated at type 0 chairs.
                    if ((yuujinNo != 0 || Main.chcc[customerNo].cafeType != 0) && (yuujinNo != 1 || Main.chcc[customerNo].cafeType != 1)) {
                        continue;
                    }
                    // A customer is served only with a non-empty order, no staff claim
                    // (cafeTargeted -1) and cafeState 2, which means waiting for food.
                    if (!(Main.chcc[customerNo].cafeOrder != string.Empty) || Main.chcc[customerNo].cafeTargeted != -1 || Main.chcc[customerNo].cafeState != 2) {
                        continue;
                    }
                    // Claims the customer so that other staff skip them in the check above.
                    Main.chcc[customerNo].cafeTargeted = no;
                    // Walks to the customer, pausing 1 + 1/speed4 seconds before each retry when
                    // the path ends on isGoal2, and stops once the customer leaves state 2.
                    while (true) {
                        goal = null;
                        goalPos = Main.ch[customerNo].transform.position;
                        goalBias = Main.ch[customerNo].transform.forward;
                        calcPath();
                        isGoal2 = isGoal = false;
                        while (!isGoal && !isGoal2) {
                            if (Main.chcc[customerNo].cafeState != 2) {
                                break;
                            }
                            yield return new WaitForSeconds(0.1f);
                        }
                        // Breaks when the customer has left state 2 or when there was a clean
                        // arrival; any other outcome means retry.
                        if (!(Main.chcc[customerNo].cafeState == 2 && (!isGoal || isGoal2))) {
                            break;
                        }
                        yield return new WaitForSeconds(1f + 1f / Main.speed4);
                    }
                    
                    // The customer stopped waiting during the walk, so the claim is released if it
                    // is still ours and the scan moves on.
                    if (Main.chcc[customerNo].cafeState != 2) {
                        if (Main.chcc[customerNo].cafeTargeted == no) {
                            Main.chcc[customerNo].cafeTargeted = -1;
                        }
                        isGoal = true;
                        continue;
                    }
                    personalSpace();
                    if (Main.English) {
                        showTalkText("你准备好\n点菜了吗?");
                    } else {
                        showTalkText("オーダーを\nお聞きします");
                    }
                    LookAtNow(customerNo);
                    yield return new WaitForSeconds(1f + 2f / Main.speed4);
                    if (Main.English) {
                        showTalkText(Main.chcc[customerNo].cafeOrder + "\n当然");
                    } else {
                        showTalkText(Main.chcc[customerNo].cafeOrder + "\nですね");
                    }
                    yield return new WaitForSeconds(1f + 1f / Main.speed4);
                    if (Main.English) {
                        showTalkText("我马上\n就回来");
                    } else {
                        showTalkText("少々\nお待ちください");
                    }
                    anim.SetTrigger("Greet");
                    yield return new WaitForSeconds(1f + 1f / Main.speed4);
                    showTalkText(string.Empty);
                    // The length comes from the list for this station, so index i below is only
                    // read from the matching list.
                    int foodCount = main.CafeFood.Length;
                    if (yuujinNo == 1) {
                        foodCount = main.CafeFood2.Length;
                    }

                    //さがす
                    
                    for (int i = 0; i < foodCount; i++) {
                        if (Main.chcc[customerNo].cafeState == 0) {
                            break;
                        }
                        if (((yuujinNo != 0 || !(main.CafeFood[i].name == Main.chcc[customerNo].cafeOrder)) && (yuujinNo != 1 || !(main.CafeFood2[i].name == Main.chcc[customerNo].cafeOrder)))) {
                            continue;
                        }

                        // Walks to the counter object of the food, retrying on isGoal2 until
                        // arrival or until the order is cleared or the customer leaves state 2.
                        do {
                            if (yuujinNo == 0) {
                                goal = main.CafeFood[i];
                            } else {
                                goal = main.CafeFood2[i];
                            }
                            calcPath();
                            isGoal2 = isGoal = false;
                            while (!isGoal && !isGoal2) {
                                if (Main.chcc[customerNo].cafeOrder == string.Empty || Main.chcc[customerNo].cafeState != 2) {
                                    break;
                                }
                                yield return new WaitForSeconds(0.1f);
                            }
                        } while (!(Main.chcc[customerNo].cafeOrder == string.Empty) && Main.chcc[customerNo].cafeState == 2 && (!isGoal || isGoal2));

                        if (Main.chcc[customerNo].cafeOrder == string.Empty || Main.chcc[customerNo].cafeState != 2) {
                            break;
                        }
                        // Snaps onto the counter position, so an arrival that stops short still
                        // picks the food up from the right spot.
                        transform.position = goal.transform.position;
                        LookAtNow(goal);
                        GameObject gameObject;
                        if (yuujinNo == 0) {
                            // Loads the prefab with the same name as the counter object from the
                            // foods or fastFood resource folder; if the load yields nothing,
                            // serving stops.
                            gameObject = Object.Instantiate((GameObject)Resources.Load("foods/" + main.CafeFood[i].name));
                        } else {
                            gameObject = Object.Instantiate((GameObject)Resources.Load("fastFood/" + main.CafeFood2[i].name));
                        }

                        if (gameObject == null) {
                            break;
                        }
                        // Strips the clone suffix so the item name equals cafeOrder, which
                        // StateCafe compares with the name of the item it receives.
                        gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
                        holdItem = gameObject;
                        itemEquipRightHand(holdItem);
                        yield return new WaitForSeconds(1f / Main.speed4);

                        // Carries the food to the customer, retrying after 1/speed4 seconds on
                        // isGoal2, until arrival or until the order is gone.
                        while (true) {
                            goal = null;
                            goalPos = Main.ch[customerNo].transform.position;
                            goalBias = Main.ch[customerNo].transform.forward;
                            calcPath();
                            isGoal2 = isGoal = false;
                            while (!isGoal && !isGoal2) {
                                if (Main.chcc[customerNo].cafeOrder == string.Empty || Main.chcc[customerNo].cafeState != 2) {
                                    break;
                                }
                                yield return new WaitForSeconds(0.1f);
                            }
                            if (!(!(Main.chcc[customerNo].cafeOrder == string.Empty) && Main.chcc[customerNo].cafeState == 2 && (!isGoal || isGoal2))) {
                                break;
                            }
                            yield return new WaitForSeconds(1f / Main.speed4);
                        }
                        // The customer stopped waiting while the food was carried, so the food is
                        // destroyed instead of handed over.
                        if (Main.chcc[customerNo].cafeOrder == string.Empty || Main.chcc[customerNo].cafeState != 2) {
                            Object.Destroy(holdItem);
                            holdItem = null;
                            isItemHave = -1;
                            break;
                        }
                        if (Main.English) {
                            showTalkText("这是你\n的菜单");
                        } else {
                            showTalkText("お待たせしました");
                        }
                        LookAtNow(customerNo);
                        anim.SetTrigger("Greet");
                        yield return new WaitForSeconds(1f + 1f / Main.speed4);

                        // Hands the food over only if the customer's hands are empty; otherwise
                        // the food is destroyed.
                        if (Main.chcc[customerNo].holdItem == null) {
                            Main.chcc[customerNo].holdItem = holdItem;
                            Main.chcc[customerNo].isItemHave = isItemHave;
                            Main.chcc[customerNo].itemEquipRightHand(Main.chcc[customerNo].holdItem);
                            // For the player the charge, the cleared order and state 3 are all set
                            // here; other customers do this in their own StateCafe loop once
                            // holdItem appears, and the staff member earns 30.
                            if (customerNo == playerNo) {
                                if (Main.English) {
                                    Main.chcc[customerNo].pointText("-$1.5", Color.red);
                                } else {
                                    Main.chcc[customerNo].pointText("-150円", Color.red);
                                }
                                Main.chcc[customerNo].money -= 150;
                                Main.chcc[customerNo].cafeOrder = string.Empty;
                                playSound(main.se11);
                                Main.chcc[customerNo].cafeState = 3;
                                if (Main.English) {
                                    Main.chcc[customerNo].showTalkText("谢谢");
                                } else {
                                    Main.chcc[customerNo].showTalkText("ありがとう");
                                }
                                Main.chcc[customerNo].anim.SetTrigger("Greet");
                            } else {
                                money += 30;
                            }
                        } else {
                            Object.Destroy(holdItem);
                        }
                        holdItem = null;
                        isItemHave = -1;
                        goal = null;
                        // Steps back 0.6 units; only isGoal ends this wait (isGoal2 does not),
                        // apart from the customer dropping to state 0.
                        goalPos = getEscapePos(0.6f);
                        calcPath();
                        isGoal2 = isGoal = false;
                        while (!isGoal) {
                            if (Main.chcc[customerNo].cafeState == 0) {
                                break;
                            }
                            yield return null;
                        }
                        
                        if (Main.chcc[customerNo].cafeState == 0) {
                            break;
                        }
                        LookAtNow(customerNo);
                        if (yuujinNo == 0) {
                            // Staff with yuujinNo 0 then run stateHeartAttack on this customer to
                            // completion before the scan continues.
                            yield return StartCoroutine(stateHeartAttack(customerNo));
                        }
                        // Leaves the food search after one match, so one order is served per
                        // claim.
                        break;
                    }
                }
            }
        }
        
          
        /// <summary>
        /// The customer's cafe visit: checks the preconditions, reserves a chair, orders, waits for
        /// food, then eats or sends it back, and finally frees the chair.
        /// </summary>
        public IEnumerator StateCafe() {
            // A visit needs at least 150 money, the price charged below, and hunger of at least
            // 10; otherwise it ends and asks for a new goal.
            if (money < 150) {
                if (Main.English) {
                    showTalkText("金钱不足");
                } else {
                    showTalkText("お金がない");
                }
                state = 0;
                newGoalTanomu = true;
                yield break;
            }


            if (hungry < 10) {
              state = 0;
                newGoalTanomu = true;
                yield break;
            }
            yield return new WaitForSeconds(2f);
            showTalkText(string.Empty);
            cafeOrder = string.Empty;
            cafeState = 0;
            cafeTargeted = -1;
            speed = Random.Range(2.5f, 3.5f);
            chair chair = null;
            // Counts random picks of a chair; after 100 picks without finding a free chair
            // (reserveNo -1) it gives up and resets the cafe fields.
            int num = 0;
            while (true) {
                if (num >= 100) {
                    state = 0;
                    newGoalTanomu = true;
                    cafeState = 0;
                    cafeOrder = string.Empty;
                    cafeTargeted = -1;
                    yield break;
                }
                goal = main.CafeChair[Random.Range(0, main.CafeChair.Length)];
                chair = goal.GetComponent<chair>();
                if (chair.reserveNo == -1) {
                    break;
                }
                num++;
            }
            // The reservation stops other customers from taking the chair; state 1 lets staff
            // greet, and cafeType decides which staff will serve.
            chair.reserveNo = no;
            cafeState = 1;
            cafeType = chair.type;
            calcPath();
            isGoal2 = isGoal = false;
            while (!isGoal && !isGoal2) {
                yield return null;
            }
            // isGoal2 means the chair was not reached, so the reservation and cafe fields are
            // released.
            if (isGoal2) {
                state = 0;
                newGoalTanomu = true;
                chair.reserveNo = -1;
                cafeState = 0;
                cafeOrder = string.Empty;
                cafeTargeted = -1;
                yield break;
            }
            // The goal was cleared during the walk, so the visit is abandoned.
            if (goal == null) {
                anim.SetBool("SitDown", false);
                state = 0;
                newGoalTanomu = true;
                chair.reserveNo = -1;
                cafeState = 0;
                cafeOrder = string.Empty;
                cafeType = chair.type;
                cafeTargeted = -1;
                yield break;
            }
            // The reservation now holds another number, so it is cleared along with this
            // customer's cafe fields.
            if (chair != null && chair.reserveNo != no) {
                chair.reserveNo = -1;
                cafeState = 0;
                cafeOrder = string.Empty;
                cafeTargeted = -1;
                anim.SetBool("SitDown", false);
                yield break;
            }
            // Drops any carried item first, because the wait below treats any non-null holdItem as
            // the delivery.
            if (holdItem != null) {
                ItemDrop();
            }
            transform.position = goal.transform.position;
            transform.rotation = goal.transform.rotation;
            anim.SetBool("SitDown", true);
            anim.SetFloat("speed", 0f);
            anim.SetBool("Crouch", false);
            isCrouch = false;
            isSitdown = true;
            if (sex == 1) {
                // Characters with sex 1 sit 0.2 units further back along their facing.
                transform.position = goal.transform.position - transform.forward * 0.2f;
            }
            if (Main.English) {
                showTalkText("打扰一下");
            } else {
                showTalkText("注文お願いします");
            }
            yield return new WaitForSeconds(1f + 2f / Main.speed4);
            // The order is a random name from the food list that matches the chair type, the same
            // names that staff search and instantiate.
            if (cafeType == 0) {
                int num2 = Random.Range(0, main.CafeFood.Length);
                cafeOrder = main.CafeFood[num2].name;
            } else {
                int num3 = Random.Range(0, main.CafeFood2.Length);
                cafeOrder = main.CafeFood2[num3].name;
            }
            while (true) {
                // Only the listed burger names get a display name in the non-English text; any
                // other order is shown by its raw name.
                string text = cafeOrder;
                if (!Main.English) {
                    if (cafeOrder == "burger") {
                        text = "バーガー";
                    } else if (cafeOrder == "cheese_burger") {
                        text = "チーズバーガー";
                    } else if (cafeOrder == "double_burger") {
                        text = "ダブルバーガー";
                    } else if (cafeOrder == "double_cheese_burger") {
                        text = "ダブルチーズ\nバーガー";
                    } else if (cafeOrder == "fish_burger") {
                        text = "フィッシュ\nバーガー";
                    }
                }
                if (Main.English) {
                    showTalkText("我\n想要 " + cafeOrder);
                } else {
                    showTalkText(text + "\nを頂戴");
                }
                // State 2, together with a non-empty order, is what staff look for before they
                // claim and serve.
                cafeState = 2;
                // Polls every frame until something is in hand; nothing else ends this wait.
                do {
                    yield return null;
                } while (holdItem == null);

                // If someone else already moved the state on, as staff do for the player by
                // setting 3, the loop ends without charging again.
                if (cafeState != 2) {
                    break;
                }
                // On a matching name the customer pays 150, eats, and gains stats. For example,
                // hunger 40 drops by 50 and is clamped to 0, and power 85 rises by 30 and is
                // clamped to 100.
                if (holdItem && holdItem.name == cafeOrder) {
                    cafeOrder = string.Empty;
                    cafeState = 3;
                    if (Main.English) {
                        pointText("-$1.5", Color.red);
                    } else {
                        pointText("-150円", Color.red);
                    }
                    money -= 150;
                    playSound(main.se11);
                    if (Main.English) {
                        showTalkText("谢谢");
                    } else {
                        showTalkText("ありがとう");
                    }
                    anim.SetTrigger("Greet");
                    yield return new WaitForSeconds(2f);
                    anim.SetTrigger("Eat");
                    yield return new WaitForSeconds(2f);
                    EatOrDrinkSound();
                    yield return new WaitForSeconds(4f);
                    Object.Destroy(holdItem);
                    holdItem = null;
                    isItemHave = -1;
                    yield return new WaitForSeconds(1f);
                    if (Main.English) {
                        showTalkText("很好");
                    } else {
                        showTalkText("おいしかった");
                    }
                    emotion += 30f;
                    hungry -= 50f;
                    if (hungry < 0f) {
                        hungry = 0f;
                    }
                    pointText("-50hungry", Color.white);
                    power += 30f;
                    if (power > 100f) {
                        power = 100f;
                    }
                    hp += 30f;
                    if (hp > hpMax) {
                        hp = hpMax;
                    }
                    yield return new WaitForSeconds(1f + 5f / Main.speed4);
                    // State 4 makes a nearby yuujinNo 0 staff member say goodbye and set state 5.
                    cafeState = 4;
                    yield return new WaitForSeconds(1f + 2f / Main.speed4);
                    break;
                }
                // On a wrong item, renaming it to "tray" keeps it from matching any order; after
                // the complaint and the drop, the claim is cleared so staff can serve again, and
                // the loop restates the same order.
                holdItem.name = "tray";
                yield return new WaitForSeconds(1f / Main.speed4);
                if (Main.English) {
                    showTalkText("我想我\n没有点这个吧.");
                } else {
                    showTalkText("注文と違う!");
                }
                yield return new WaitForSeconds(1f + 2f / Main.speed4);
                yield return StartCoroutine(ItemDrop(true));
                yield return new WaitForSeconds(1f + 2f / Main.speed4);
                cafeTargeted = -1;
            }
            // Every path that gets past eating or a break frees the chair for other customers and
            // hands control back.
            chair.reserveNo = -1;
            state = 0;
            newGoalTanomu = true;
        }
    }
}
