/*
 * Per-frame input and interaction handler for the player-controlled Character, part of a partial
 * class whose other members (movement, animation helpers, coroutines, equipment) live elsewhere.
 * Player2 runs PlayerControl, updates flying, hand-holding and heart effects, then walks a long
 * priority chain: vehicle riding, the card mini-game, the item menu, the locker menu,
 * conversations, the phone/camera menu, weapon use, and many proximity prompts for objects and
 * other characters. Many blocks show a prompt through showActionText1/showActionText2 and then
 * return, so an earlier match hides every later prompt for that frame. Other characters are
 * reached through the shared Main.ch (GameObjects) and Main.chcc (Character components) lists,
 * indexed by character number. The hand slot (holdItem/isItemHave), the stored slot
 * (holdItem2/isItemHave2) and the cooldown timer4 are read and written by many branches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Called once per frame for the controlled character. Its result is entirely side effects:
        /// animator parameters, transforms, money, other characters' state and UI text. The order
        /// of the blocks is the priority of the interactions, so moving a block changes which
        /// prompt wins when several apply at once. Many blocks end with return, so code further
        /// down does not run that frame.
        /// </summary>
        void Player2()
        {
            // While the global game-over flag is set, no input is read and nothing below runs, not
            // even PlayerControl.
            if (Main.isGameOver)
            {
                return;
            }

            // PlayerControl runs before any of the early returns below, so it is reached on every
            // frame that is not game over, whichever menu or prompt is open.
            PlayerControl();

            // In zombie mode this character's murder record is cleared again on every frame, so it
            // cannot build up while that mode is on.
            if (main.isZombie)
            {
                clearMurderNo(no);
            }

            // Keeps the information panel refreshed while it is open; informationNo of -1 means no
            // target, which the L-button toggles set when they close the panel.
            if (informationWindow && informationNo >= 0)
            {
                information(informationNo);
            }

            // With gun use enabled, the aiming pose is dropped as soon as the held item is not an
            // aim weapon or the character crouches, rides a vehicle or is in the air.
            if (Main.isGunUse)
            {
                if (!isAimWeapon() || isCrouch || isMobile || isJump)
                {
                    AimWeaponOff();
                }
            }

            // Types 50 and above are the ones this method treats as zombies (sold at the shop,
            // restored by the Pumpkin). For them flight ends on landing; in the air upspeed is
            // forced to -3 and FlyMove 2 plays, so they cannot climb.
            if (isJump && type >= 50)
            {
                if (isGround)
                {
                    isJump = false;
                    anim.SetInteger("FlyMove", 0);
                }
                else
                {
                    upspeed = -3;
                    anim.SetInteger("FlyMove", 2);
                }
            }

            // Shared scratch distance, reassigned by many proximity checks further down; its value
            // is only meaningful right after the assignment that precedes each test.
            float dis;

            // Zombie-type characters get a reduced control set: the attack check below, then an
            // unconditional return, so none of the menus or prompts after this point apply to
            // them.
            if (type >= 50)
            {
                // GetNearestHuman returns -1 when there is no candidate, which is why the distance
                // lookup is guarded.
                int nearest = GetNearestHuman();
                float nearestDist = 0;

                if (nearest != -1)
                {
                    nearestDist = Vector3.Distance(transform.position, Main.ch[nearest].transform.position);
                }

                // The target must be closer than 0.7 and farther than 0 (a distance of exactly 0
                // is excluded), and a ZomAttack animation must not already be playing, so the
                // prompt does not reappear mid-attack.
                if (nearest != -1 && nearestDist > 0 && nearestDist < 0.7f && !isAnime("ZomAttack"))
                {
                    showActionText("(X)Attack");

                    // timer4 acts as the attack cooldown: the press is accepted when it is at or
                    // below zero, and it is set to 2 here so repeated presses are ignored until it
                    // runs down.
                    if (timer4 <= 0 && main.buttonX())
                    {
                        timer4 = 2;
                        // The blood effect is spawned at the victim's torso before the
                        // ZombieAttack coroutine starts, so it appears on the same frame as the
                        // press.
                        main.getBloodFlush(Main.chcc[nearest].playerTorso.transform.position, Main.ch[nearest]);
                        StartCoroutine(ZombieAttack(nearest));
                    }
                }

                // Zombie-type characters leave here, whether or not an attack happened.
                return;
            }
            else
            {
                // For non-zombie characters upspeed is reset to -3 on every frame, so upward
                // motion lasts as long as the R button is held in the block below.
                upspeed = -3;
            }

            // Flight control: holding R sets upspeed to 2 and FlyMove 1 (rising). With R released
            // and no stick input, a grounded character leaves flight (FlyMove 0) and an airborne
            // one switches to FlyMove 2. With stick input and R released, FlyMove is left as it
            // was.
            if (!isMobile && isJump && !isSki)
            {
                if (main.buttonRdown())
                {
                    anim.SetInteger("FlyMove", 1);
                    upspeed = 2;
                }
                else
                {
                    if (ax == 0 && ay == 0)
                    {
                        if (isGround)
                        {
                            isJump = false;
                            anim.SetInteger("FlyMove", 0);
                        }
                        else
                        {
                            anim.SetInteger("FlyMove", 2);
                        }
                    }
                }
            }

            // Hand-holding is only possible for the player slot with a lover assigned; the flag is
            // true within 0.6 of the lover and false otherwise. Every other case forces it off so
            // the flag cannot stay set after the lover is gone.
            if (no == playerNo && lover >= 0)
            {
                float loverDist = Vector3.Distance(transform.position, Main.ch[lover].transform.position);
                if (loverDist <= 0.6f)
                {
                    isHandShake = true;
                }
                else
                {
                    isHandShake = false;
                }
            }
            else
            {
                isHandShake = false;
            }

            // The heart effect starts when the strongest affection (LoveMax) reaches 100 for a
            // valid LoveMaxNo within distance 4, and stops beyond 4. At exactly 4 neither test
            // passes, so the effect keeps its current state; for example it keeps playing if it
            // was already playing.
            if (!isHeartMoving && LoveMax >= 100 && LoveMaxNo >= 0 && getDistance(LoveMaxNo) < 4 && heart)
            {
                heart.Play();
                isHeartMoving = true;
            }

            if (isHeartMoving && LoveMax >= 100 && LoveMaxNo >= 0 && getDistance(LoveMaxNo) > 4 && heart)
            {
                heart.Stop();
                isHeartMoving = false;
            }

            // A separate stop covers the cases the two distance checks miss: affection dropping
            // below 100, LoveMaxNo becoming -1, or zombie mode starting while the effect plays.
            if (isHeartMoving)
            {
                if (LoveMax < 100 || LoveMaxNo < 0 || main.isZombie)
                {
                    if (heart)
                    {
                        heart.Stop();
                        isHeartMoving = false;
                    }
                }
            }

            // Vehicle physics, run whenever a vehicle and its CharacterController are assigned.
            // Vehicle numbers 0, 1, 3, 5 and 6 get gravity and ground detection; 2 and 4 skip this
            // block entirely and keep their height.
            if (Mobile != null && MobileCC != null)
            {
                if (mobileNo <= 1 || mobileNo == 3 || mobileNo == 5 || mobileNo == 6)
                {
                    // A small downward move of 1 unit per second lets
                    // CharacterController.isGrounded update from contact.
                    MobileCC.Move(-Vector3.up * Time.deltaTime * 1);

                    if (MobileCC.isGrounded)
                    {
                        isGround = true;
                    }

                    // Raycasts down up to 10 units against layer mask 1 (Unity's Default layer).
                    // The shared shadow object is placed 0.01 above the hit, and a hit within 0.1
                    // also counts as grounded.
                    if (Physics.Raycast(MobileCC.transform.position, Vector3.down, out hit, 10, 1))
                    {
                        main.shadow.transform.position = hit.point + Vector3.up * 0.01f;

                        if (hit.distance < 0.1f)
                        {
                            isGround = true;
                        }
                    }

                    // When neither the controller nor the raycast found ground, a second stronger
                    // move (2 units per second) pulls the vehicle down.
                    if (!isGround)
                    {
                        MobileCC.Move(-Vector3.up * Time.deltaTime * 2);
                    }
                }

                // While riding, this block handles vehicle input and then returns, so the rest of
                // Player2 is skipped for as long as isMobile is true.
                if (isMobile)
                {
                    // Vehicle 4 on caniOS builds has three weapon modes selected by weaponNo. Mode
                    // 0 fires while reload > 0 with a 0.3 cooldown via buttonXdown; modes 1 and 2
                    // need magazine > 0 and use a 1.5 cooldown; mode 2 skips setNowSwing. A shot
                    // returns at once, so the prompt and weapon switch below are not processed on
                    // that frame.
                    if (mobileNo == 4 && main.caniOS())
                    {
                        if (timer4 <= 0 && weaponNo == 0 && reload > 0 && main.buttonXdown())
                        {
                            timer4 = 0.3f;
                            setNowSwing();
                            playSound(main.se1);
                            heliFire();
                            return;
                        }

                        if (timer4 <= 0 && weaponNo == 1 && magazine > 0 && main.buttonX())
                        {
                            timer4 = 1.5f;
                            setNowSwing();
                            playSound(main.se1);
                            heliFire();
                            return;
                        }

                        if (timer4 <= 0 && weaponNo == 2 && magazine > 0 && main.buttonX())
                        {
                            timer4 = 1.5f;
                            playSound(main.se1);
                            heliFire();
                            return;
                        }

                        // The prompt lists the exit, descend, ascend and weapon-switch buttons,
                        // with the last label picked by weaponNo (0, 1, or anything else).
                        if (Main.English)
                        {
                            if (weaponNo == 0)
                            {
                                showActionText2("(A)离开 (L)下 (R)上 (B)枪");
                            }
                            else if (weaponNo == 1)
                            {
                                showActionText2("(A)离开 (L)下 (R)上 (B)火箭");
                            }
                            else
                            {
                                showActionText2("(A)离开 (L)下 (R)上 (B)炸弹");
                            }
                        }
                        else
                        {
                            if (weaponNo == 0)
                            {
                                showActionText2("(A)降りる (L)下降 (R)上昇 (B)Gun");
                            }
                            else if (weaponNo == 1)
                            {
                                showActionText2("(A)降りる (L)下降 (R)上昇 (B)Rocket");
                            }
                            else
                            {
                                showActionText2("(A)降りる (L)下降 (R)上昇 (B)Bomb");
                            }
                        }

                        // B cycles weaponNo 0 → 1 → 2 → 0. This runs on every frame buttonB
                        // reports true, so how fast it cycles depends on whether buttonB reports a
                        // press or a hold.
                        if (main.buttonB())
                        {
                            weaponNo++;

                            if (weaponNo >= 3)
                            {
                                weaponNo = 0;
                            }
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText2("(A)出去");
                        }
                        else
                        {
                            showActionText2("(A)降りる");
                        }
                    }

                    // A dismounts. The character is unparented and its controller re-enabled
                    // before being moved, and the vehicle-specific offsets are applied while
                    // mobileNo still holds the old vehicle number, which is why mobileNo is reset
                    // afterwards.
                    if (main.buttonA())
                    {
                        playSound(main.se22);

                        gameObject.transform.parent = null;
                        cc.enabled = true;
                        transform.position = Mobile.transform.position;

                        if (mobileNo == 2)
                        {
                            // Vehicle 2 drops the rider 1.5 above the vehicle's position instead
                            // of at it.
                            transform.position = Mobile.transform.position + Vector3.up * 1.5f;
                        }

                        // Leaving vehicle 4 turns the weapon aiming off, since that vehicle's
                        // firing used the aim state.
                        if (mobileNo == 4)
                        {
                            AimWeaponOff();
                        }

                        isMobile = false;
                        // -1 marks "not riding"; the gravity block above tests specific vehicle
                        // numbers, so -1 matches none of them.
                        mobileNo = -1;

                        anim.SetBool("SitDown", false);

                        // A held tray is regripped with the same hand offsets used when a tray is
                        // first created at the cafe counter, since riding may have moved the
                        // grips.
                        if (holdItem != null && holdItem.name == "tray")
                        {
                            BikeRightGrip = FindDeep(holdItem, "RightGrip");
                            BikeLeftGrip = FindDeep(holdItem, "LeftGrip");
                            BikeRightGrip.transform.localPosition = new Vector3(0.023f, -0.176f, -0.086f);
                            BikeRightGrip.transform.localRotation = Quaternion.Euler(0.227f, -86.6f, 85.26f);
                            BikeLeftGrip.transform.localPosition = new Vector3(0.016f, 0.183f, -0.056f);
                            BikeLeftGrip.transform.localRotation = Quaternion.Euler(-11.8f, -89.1f, 85.619f);
                        }

                        // A passenger lover is released only if it is still in wait mode. It is
                        // unfrozen, unparented and placed 1.5 behind the vehicle (for vehicle 2, 1
                        // behind and 1 up), its rotation is reset, it speaks a line and faces the
                        // rider, and ridingLover goes back to -1.
                        if (ridingLover >= 0 && Main.chcc[ridingLover].wait)
                        {
                            Main.chcc[ridingLover].wait = false;
                            Main.chcc[ridingLover].freeze = false;
                            Main.chcc[ridingLover].anim.SetBool("SitDown", false);
                            Main.chcc[ridingLover].transform.parent = null;
                            Main.chcc[ridingLover].transform.position = Mobile.transform.position - Mobile.transform.forward * 1.5f;


                            if (mobileNo == 2)
                            {
                                Main.chcc[ridingLover].transform.position = Mobile.transform.position - Mobile.transform.forward * 1f + Vector3.up * 1f;
                            }

                            Main.chcc[ridingLover].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

                            if (Main.English)
                            {
                                Main.chcc[ridingLover].showTalkText("我真的很开心");
                            }
                            else
                            {
                                Main.chcc[ridingLover].showTalkText("楽しかった");
                            }

                            Main.chcc[ridingLover].LookAtNow(no);
                            ridingLover = -1;
                        }

                        // Stops the looping vehicle sound after dismounting.
                        stopSound();
                    }

                    // While riding, nothing below runs, even on frames where A was not pressed.
                    return;
                }
            }

            // Card mini-game mode 1 takes over input. Buttons act only when the game reports
            // playerNo 0 and state 3 (A drop, B pass, R end); otherwise the two status lines are
            // shown without options. The return keeps every other control off during the game.
            if (main.MiniGameMode == 1)
            {
                if (main.trumpGame.playerNo == 0 && main.trumpGame.state == 3)
                {
                    showActionText2(main.trumpGame.status2 + "\n" + main.trumpGame.status + "\n(A)丢掉(B)通过(R)取消");

                    if (main.buttonA())
                    {
                        main.trumpGame.dropCard();
                    }
                    else if (main.buttonB())
                    {
                        main.trumpGame.passCard();
                    }
                    else if (main.buttonR())
                    {
                        main.trumpGame.endGame();
                    }
                }
                else
                {
                    showActionText2(main.trumpGame.status2 + "\n" + main.trumpGame.status);
                }

                return;
            }

            // Item menu for the hand item. Item-specific options come first and return when used;
            // otherwise control falls through to the shared A/L/B/R handling after the prompts.
            if (itemWindow && holdItem != null)
            {
                // Cards: L starts the card game through trumpGame.initGame and closes the menu,
                // after which the MiniGameMode block above can take over.
                if (holdItem.name == "Cards")
                {
                    if (Main.English)
                    {
                        showActionText1("物品(B)取消 (A)丢掉 \n(L)玩卡牌游戏 (R)更改");
                    }
                    else
                    {
                        showActionText1("アイテム (B)キャンセル (A)落とす\n(L)大富豪 (R)交換");
                    }

                    if (main.buttonL())
                    {
                        playSound(main.se22);
                        main.trumpGame.initGame();

                        itemWindow = false;
                        PanelImage.enabled = false;
                        return;
                    }
                }
                else if (holdItem.name == "syringe" && main.caniOS())
                {
                    if (holdItem2 != null)
                    {
                        if (Main.English)
                        {
                            showActionText1("物品(B)取消 (A)丢掉 \n(L)自己注射 (R)更改");
                        }
                        else
                        {
                            showActionText1("アイテム (B)キャンセル (A)落とす\n(L)自己注射 (R)交換");
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("物品(B)取消 (A)丢掉 \n(L)自注入 (R)存储");
                        }
                        else
                        {
                            showActionText1("アイテム (B)キャンセル (A)落とす\n(L)自己注射 (R)格納");
                        }
                    }

                    if (main.buttonL())
                    {
                        playSound(main.se22);
                        itemWindow = false;
                        PanelImage.enabled = false;

                        anim.SetTrigger("SelfInject");

                        if (Main.English)
                        {
                            showTalkText("Ouch!");
                        }
                        else
                        {
                            showTalkText("痛い!");
                        }

                        StartCoroutine(EmotionMarkMoving("Namida", no));
                        StartCoroutine(SyringeAttack(no));
                        return;
                    }
                }
                else if (holdItem.name == "Mk98")
                {
                    if (main.isSniper)
                    {
                        if (Main.English)
                        {
                            showActionText2("(L)范围关 (X)拍摄");
                        }
                        else
                        {
                            showActionText2("(L)スコープをオフ (X)射撃");
                        }

                        if (main.buttonX() && reload > 0 && timer4 <= 0)
                        {
                            timer4 = 1;
                            setNowSwing();
                            playSound(main.se1);
                            anim.SetTrigger("Fire");
                            fire();
                            return;
                        }

                        if (main.buttonL())
                        {
                            itemWindow = false;
                            main.ScopeFrame.enabled = false;
                            main.isSniper = false;
                            return;
                        }

                        return;
                    }
                    else
                    {
                        // Unscoped Mk98: the menu offers the scope on L in addition to the usual
                        // options, with the R label depending on whether the stored slot is
                        // occupied.
                        if (holdItem2 != null)
                        {
                            if (Main.English)
                            {
                                showActionText1("Item " + holdItem.name + "\n(B)取消 (A)丢掉 (L)范围开 (R)改变");
                            }
                            else
                            {
                                showActionText1("アイテム " + holdItem.name + "\n(B)キャンセル (A)落とす (L)スコープを使う (R)交換");
                            }
                        }
                        else
                        {
                            if (Main.English)
                            {
                                showActionText1("Item " + holdItem.name + "\n(B)取消 (A)丢掉 (L)范围开 (R)存储");
                            }
                            else
                            {
                                showActionText1("アイテム " + holdItem.name + "\n(B)キャンセル (A)落とす (L)スコープを使う (R)格納");
                            }
                        }

                        // Turning the scope on hides the panel but leaves itemWindow true, so on
                        // later frames control re-enters this item menu and lands in the scoped
                        // branch above.
                        if (main.buttonL())
                        {
                            PanelImage.enabled = false;
                            main.ScopeFrame.enabled = true;
                            main.isSniper = true;
                            return;
                        }
                    }
                }
                else if (isFoods(holdItem))
                {
                    if (isDrink(holdItem))
                    {
                        if (Main.English)
                        {
                            showActionText1("Item " + holdItem.name + "\n(B)取消 (A)丢掉 (L)扔掉 (R)饮用");
                        }
                        else
                        {
                            showActionText1("アイテム " + holdItem.name + "\n(B)キャンセル (A)落とす (L)投げる (R)飲む");
                        }

                        if (main.buttonR())
                        {
                            StartCoroutine(stateDrink());
                            itemWindow = false;
                            PanelImage.enabled = false;
                            return;
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("Item " + holdItem.name + "\n(B)取消 (A)丢掉 (L)扔掉 (R)食用");
                        }
                        else
                        {
                            showActionText1("アイテム " + holdItem.name + "\n(B)キャンセル (A)落とす (L)投げる (R)食べる");
                        }

                        if (main.buttonR())
                        {
                            StartCoroutine(stateEat());
                            itemWindow = false;
                            PanelImage.enabled = false;
                            return;
                        }
                    }
                }
                else if (money >= 150 && holdItem && holdItem.name == "tray")
                {
                    float price2 = 150f;

                    if (Main.English)
                    {
                        showActionText1("物品 " + holdItem.name + "\n(B)取消 (A)丢掉 (L)扔掉 (R)食用($" + price2 / 100 + ")");
                    }
                    else
                    {
                        showActionText1("アイテム " + holdItem.name + "\n(B)キャンセル (A)落とす (L)投げる (R)食べる(" + price2 + "円)");
                    }

                    if (main.buttonR())
                    {
                        // Money is taken before stateEat2 starts, so the cost is charged even if
                        // the coroutine is interrupted.
                        money -= 150;

                        StartCoroutine(stateEat2());

                        itemWindow = false;
                        PanelImage.enabled = false;
                        return;
                    }
                }
                else
                {
                    if (holdItem.name != "chair")
                    {
                        if (holdItem2 != null)
                        {
                            if (Main.English)
                            {
                                showActionText1("物品 (B)取消 (A)丢掉\n(L)扔掉 (R)改变");
                            }
                            else
                            {
                                showActionText1("アイテム (B)キャンセル (A)落とす\n(L)投げる (R)交換");
                            }
                        }
                        else
                        {
                            if (Main.English)
                            {
                                showActionText1("物品 (B)取消 (A)丢掉\n(L)扔掉 (R)存储");
                            }
                            else
                            {
                                showActionText1("アイテム (B)キャンセル (A)落とす\n(L)投げる (R)格納");
                            }
                        }
                    }
                    else
                    {
                        if (holdItem2 != null)
                        {
                            if (Main.English)
                            {
                                showActionText1("物品 (B)取消 (A)丢掉\n(L)扔掉");
                            }
                            else
                            {
                                showActionText1("アイテム (B)キャンセル (A)落とす (L)投げる");
                            }

                        }
                        else
                        {
                            if (Main.English)
                            {
                                showActionText1("物品 (B)取消 (A)丢掉 (L)扔掉");
                            }
                            else
                            {
                                showActionText1("アイテム (B)キャンセル (A)落とす (L)投げる");
                            }
                        }
                    }
                }

                // Shared menu buttons, checked in the order A, L, B, R; only the first that
                // matches acts. A drops the item (unless a Swing3 attack is playing) and also
                // clears the sniper scope, in case the dropped item was the scoped rifle.
                if (main.buttonA() && !isAnime("Swing3"))
                {
                    playSound(main.se22);

                    StartCoroutine(ItemDrop(false));
                    main.ScopeFrame.enabled = false;
                    main.isSniper = false;
                    itemWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonL())
                {
                    playSound(main.se22);

                    if (holdItem.name == "lowball")
                    {
                        StartCoroutine(ItemRolling());
                    }
                    else
                    {
                        StartCoroutine(ItemDrop(true));
                    }

                    itemWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonB())
                {
                    playSound(main.se22);
                    itemWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonR() && holdItem2 != null && holdItem.name != "chair")
                {
                    if (holdItem.name == "cart")
                    {
                        return;
                    }

                    playSound(main.se22);

                    // Putting away or taking out an Anbumask clears this character's murder
                    // record, the same as equipping one directly from the stored slot.
                    if (holdItem2.name == "Anbumask" || holdItem2.name == "Anbumask2")
                    {
                        clearMurderNo(no);
                    }

                    if (isAimWeapon())
                    {
                        AimWeaponOff();
                    }

                    // Both the item ids and the GameObjects are swapped through temporaries so
                    // hand and stored slot stay paired.
                    int temp1 = isItemHave;
                    isItemHave = isItemHave2;
                    isItemHave2 = temp1;
                    GameObject temp2 = holdItem;
                    holdItem = holdItem2;
                    holdItem2 = temp2;
                    // The newly stored item goes to the accessory slot when it is a hat or cat
                    // ears, otherwise to the torso; the new hand item is then attached to the
                    // right hand.
                    if (main.isHat(holdItem2.name))
                    {
                        AcceEquip(holdItem2);
                    }
                    else if (main.isNekoMimi(holdItem2.name))
                    {
                        AcceEquip(holdItem2);
                    }
                    else
                    {
                        itemEquipTorso(holdItem2);
                    }

                    itemEquipRightHand(holdItem);


                    // The Syringe component is cached in syr because the injection prompts read
                    // syr.empty without fetching the component.
                    if (holdItem.name == "syringe")
                    {
                        syr = holdItem.GetComponent<Syringe>();
                    }

                    // A gun in the new hand re-enables aiming and removes the umbrella object
                    // (kasa); a swing weapon also removes kasa but does not aim.
                    if (isAimWeapon())
                    {
                        if (kasa != null)
                        {
                            Destroy(kasa);
                        }

                        AimWeaponOn();
                    }

                    if (isSwingWeapon())
                    {
                        if (kasa != null)
                        {
                            Destroy(kasa);
                        }
                    }

                    itemWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonR() && holdItem2 == null && holdItem.name != "chair")
                {
                    if (holdItem.name == "cart")
                    {
                        return;
                    }

                    playSound(main.se22);

                    if (isAimWeapon())
                    {
                        AimWeaponOff();
                    }

                    isItemHave2 = isItemHave;
                    holdItem2 = holdItem;
                    isItemHave = -1;
                    holdItem = null;

                    if (main.isHat(holdItem2.name))
                    {
                        AcceEquip(holdItem2);
                    }
                    else if (holdItem2.name == "Neko01" || holdItem2.name == "Neko02" || holdItem2.name == "Neko03")
                    {
                        AcceEquip(holdItem2);
                    }
                    else
                    {
                        itemEquipTorso(holdItem2);
                    }

                    itemWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
            }

            // Locker menu. Walking farther than 1.5 from the locker auto-closes it: root motion is
            // turned off and the door's local transform is reset to closed.
            if (lockerWindow)
            {
                float time = 1.4f;
                dis = Vector3.Distance(transform.position, myLocker.transform.position);

                if (dis > 1.5f)
                {
                    anim.applyRootMotion = false;

                    GameObject door3;

                    if (sex == 0)
                    {
                        // The door path for sex 0 uses this character's number plus one (character
                        // 0 → locker1); other characters use one fixed door in the men's lockers.
                        door3 = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
                    }
                    else
                    {
                        door3 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker1/door");
                    }

                    door3.transform.localRotation = Quaternion.identity;
                    door3.transform.localPosition = Vector3.zero;

                    lockerWindow = false;
                    PanelImage.enabled = false;
                    return;
                }

                if (Main.English)
                {
                    showActionText1("(A)取消 (B)服装 (X)发色\n (Y)眼睛颜色 (R)发型 (L)眼镜");
                }
                else
                {
                    showActionText1("(A)キャンセル (B)服装 (X)髪色 \n(Y)瞳色 (R)髪型 (L)メガネ");
                }

                // A closes the locker the same way the distance check does, after a sound.
                if (main.buttonA())
                {
                    playSound(main.se22);
                    GameObject door3;

                    if (sex == 0)
                    {
                        door3 = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (no + 1) + "/door");
                    }
                    else
                    {
                        door3 = GameObject.Find("/SCHOOL_ALL/Menslockers/locker1/door");
                    }

                    door3.transform.localRotation = Quaternion.identity;
                    door3.transform.localPosition = Vector3.zero;

                    anim.applyRootMotion = false;
                    lockerWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonB())
                {
                    playSound(main.se22);
                    cosNo++;

                    if (sex == 0 && cosNo == 13)
                    {
                        cosNo = 30;
                    }

                    if (sex == 0 && model == 0 && cosNo > main.cosNoMax)
                    {
                        cosNo = 0;
                    }

                    if (sex == 0 && model == 1 && cosNo > main.cosNoMax1)
                    {
                        cosNo = 0;
                    }

                    if (sex == 0 && model == 2 && cosNo >= main.naokoMaterials.Length)
                    {
                        cosNo = 0;
                    }

                    if (sex == 1 && cosNo > 10)
                    {
                        cosNo = 0;
                    }

                    anim.applyRootMotion = true;
                    anim.SetTrigger("Roll");
                    Invoke("delayedChange", time);
                    return;
                }
                else if (main.buttonX())
                {
                    playSound(main.se22);
                    hairColor++;

                    if (sex == 0 && hairColor >= 13)
                    {
                        hairColor = 0;
                    }
                    if (sex == 1 && hairColor > 4)
                    {
                        hairColor = 0;
                    }

                    Invoke("delayedChange", 0);
                    return;
                }
                else if (main.buttonY())
                {
                    playSound(main.se22);
                    eyeColor++;

                    if (sex == 0 && eyeColor > 12)
                    {
                        eyeColor = 0;
                    }

                    if (sex == 1 && eyeColor > 7)
                    {
                        eyeColor = 0;
                    }

                    Invoke("delayedChange", 0);
                    return;
                }
                else if (main.buttonL())
                {
                    playSound(main.se22);
                    megane++;

                    if (megane > 4)
                    {
                        megane = 0;
                    }

                    Invoke("delayedChange", 0);
                    return;
                }
                else if (main.buttonR())
                {
                    playSound(main.se22);
                    hairNo++;

                    if (sex == 0 && hairNo == 17)
                    {
                        hairNo = 32;
                    }
                    else if (sex == 0 && hairNo >= 34)
                    {
                        hairNo = 1;
                    }
                    else if (sex == 1 && hairNo >= 4)
                    {
                        hairNo = 0;
                    }

                    Invoke("delayedChange", 0);
                    return;
                }
            }

            // Pre-conversation prompts (item request and confession) for humans. Both characters
            // stop moving and face each other. The club label is derived first: a partner with
            // clubNo 100 means the council, internally club number 102; otherwise the partner's
            // index in main.leaders[1..9] gives the club, and num stays 0 when the partner leads
            // none.
            if (type < 50 && isCommunicate && talkingNo >= 0)
            {
                ax = ay = 0;
                anim.SetFloat("speed", 0);
                LookAtMe(talkingNo);
                lookTarget = talkingNo;
                LookAtTarget(talkingNo);
                string mes = string.Empty;
                int num = 0;

                if (Main.chcc[talkingNo].clubNo == 100)
                {
                    num = 102;

                    if (Main.English)
                    {
                        if (clubNo == num)
                        {
                            mes = "(R)退出理事会 ";
                        }

                        if (clubNo != num)
                        {
                            mes = "(R)加入理事会 ";
                        }
                    }
                    else
                    {
                        if (clubNo == num)
                        {
                            mes = "(R)生徒会退会 ";
                        }

                        if (clubNo != num)
                        {
                            mes = "(R)生徒会入会 ";
                        }
                    }
                }
                else
                {
                    // The leader checks are independent ifs, so if the partner appears in several
                    // slots the highest matching slot wins.
                    if (main.leaders[1] == talkingNo)
                    {
                        num = 1;
                    }

                    if (main.leaders[2] == talkingNo)
                    {
                        num = 2;
                    }

                    if (main.leaders[3] == talkingNo)
                    {
                        num = 3;
                    }

                    if (main.leaders[4] == talkingNo)
                    {
                        num = 4;
                    }

                    if (main.leaders[5] == talkingNo)
                    {
                        num = 5;
                    }

                    if (main.leaders[6] == talkingNo)
                    {
                        num = 6;
                    }

                    if (main.leaders[7] == talkingNo)
                    {
                        num = 7;
                    }

                    if (main.leaders[8] == talkingNo)
                    {
                        num = 8;
                    }

                    if (main.leaders[9] == talkingNo)
                    {
                        num = 9;
                    }

                    // mes gets the leave or join label depending on whether this character is
                    // already in that club; num 0 leaves mes empty.
                    if (Main.English)
                    {
                        if (num >= 1 && clubNo == num)
                        {
                            mes = "(R)退出 " + clubNameE[num] + " club ";
                        }

                        if (num >= 1 && clubNo != num)
                        {
                            mes = "(R)加入 " + clubNameE[num] + " club ";
                        }
                    }
                    else
                    {
                        if (num >= 1 && clubNo == num)
                        {
                            mes = "(R)" + clubNameJ[num] + "部退部 ";
                        }

                        if (num >= 1 && clubNo != num)
                        {
                            mes = "(R)" + clubNameJ[num] + "部入部 ";
                        }
                    }
                }

                bool isKiss = false;
                bool isAsk = false;

                if (Main.chcc[talkingNo].kissTimer <= 0 && Main.chcc[talkingNo].lover == no)
                {
                    isKiss = true;
                }

                // talkingNo is checked against the length of this character's reputation array
                // before indexing it, and an affection of 50 or more is required.
                if (talkingNo < Main.chcc[no].reputation.Length && Main.chcc[talkingNo].kissTimer <= 0 && Main.chcc[talkingNo].lover != no && Main.chcc[no].reputation[talkingNo] >= 50)
                {
                    isAsk = true;
                }

                // Zombie mode turns off kissing and asking out.
                if (main.isZombie)
                {
                    isKiss = isAsk = false;
                }

                string kai = KissAskOutInterval(talkingNo);

                // The partner has asked for something to be brought. Y accepts, X skips, B refuses
                // and L toggles info. The prompt shows the partner's number (index + 1), name and
                // feelings towards this character to one decimal.
                if (Main.chcc[talkingNo].isWantAny)
                {
                    PanelImage.enabled = true;

                    if (Main.English)
                    {
                        showActionText1("传达? (X)跳过\n (Y)是 (B)否 (L)信息\n#" + (talkingNo + 1) + " " + getName(talkingNo) + "\n为你评估:" + getReputation(talkingNo).ToString("0.0"));
                    }
                    else
                    {
                        showActionText1("届ける？ (X)Skip\n (Y)はい (B)いいえ (L)情報.\n#" + (talkingNo + 1) + " " + getName(talkingNo) + "\nあなたへの感情:" + getReputation(talkingNo).ToString("0.0"));
                    }

                    // Accepting clears the request flag (wantAny still holds the requested food
                    // index, used in the thanks line), makes the partner stand, play Joy, and wait
                    // in place if it was in state 0.
                    if (main.buttonY())
                    {
                        playSound(main.se22);
                        Main.chcc[talkingNo].isWantAny = false;

                        if (Main.English)
                        {
                            showTalkText("好\n");
                        }
                        else
                        {
                            showTalkText("いいよ");
                        }

                        if (Main.English)
                        {
                            Main.chcc[talkingNo].showTalkText("谢谢!\n" + foods[Main.chcc[talkingNo].wantAny] + "\n我在等");
                        }
                        else
                        {
                            Main.chcc[talkingNo].showTalkText("ありがとう!\n" + foods[Main.chcc[talkingNo].wantAny] + "\n待ってるね");
                        }

                        Main.chcc[talkingNo].isSitdown = false;
                        Main.chcc[talkingNo].anim.SetTrigger("Joy");

                        if (Main.chcc[talkingNo].state == 0)
                        {
                            Main.chcc[talkingNo].wait = true;
                        }

                        PanelImage.enabled = false;
                        isCommunicate = false;
                    }
                    else if (main.buttonB())
                    {
                        playSound(main.se22);

                        if (Main.English)
                        {
                            showTalkText("抱歉\n我很忙");
                        }
                        else
                        {
                            showTalkText("ごめん\n忙しい");
                        }

                        anim.SetTrigger("Greet");

                        Main.chcc[talkingNo].isSitdown = false;
                        Main.chcc[talkingNo].showTalkText(".....");
                        Main.chcc[talkingNo].anim.SetTrigger("Sad");
                        Main.chcc[talkingNo].emotion -= 30;
                        Main.chcc[talkingNo].pointText("-30情绪值" + "\0\0\0\0", Color.blue);
                        Main.chcc[talkingNo].reputation[2] -= 10f;
                        Main.chcc[talkingNo].isWantAny = false;
                        Main.chcc[talkingNo].wantAny = -1;

                        PanelImage.enabled = false;
                        isCommunicate = false;
                    }
                    else if (main.buttonL())
                    {
                        playSound(main.se22);

                        if (informationWindow)
                        {
                            Text.text = string.Empty;
                            informationWindow = false;
                            informationNo = -1;
                        }
                        else
                        {
                            informationWindow = true;
                            informationNo = talkingNo;
                        }
                    }
                    else if (main.buttonX())
                    {
                        Main.chcc[talkingNo].isWantAny = false;
                        Main.chcc[talkingNo].wantAny = -1;

                        playSound(main.se22);
                        PanelImage.enabled = false;
                        Main.chcc[talkingNo].lastCommunicateNo = -1;
                        Main.chcc[talkingNo].timer2 = 5;
                        lastCommunicateNo = -1;
                        timer2 = 0;
                        stopTaklingEachOther();
                    }

                    // Returning here keeps the talk window block below from opening while the
                    // request prompt is up.
                    return;
                }

                // Confession prompt, shown when isConfess is set and the two are not already
                // lovers in either direction.
                if (isConfess && lover != talkingNo && Main.chcc[talkingNo].lover != no)
                {
                    PanelImage.enabled = true;

                    if (Main.English)
                    {
                        showActionText1("承认 (X)跳过\n (Y)是 (B)否 (L)信息\n#" + (talkingNo + 1) + " " + getName(talkingNo) + "\n为你评估:" + getReputation(talkingNo).ToString("0.0"));
                    }
                    else
                    {
                        showActionText1("告白 (X)Skip\n (Y)はい (B)いいえ (L)情報.\n#" + (talkingNo + 1) + " " + getName(talkingNo) + "\nあなたへの感情:" + getReputation(talkingNo).ToString("0.0"));
                    }

                    // Accepting links both lover fields, resets both kiss timers, puts the partner
                    // in state 20 with goalNo set to this character (the same state and goalNo
                    // that the follow-me command uses) and recomputes its goal. Both gain 30
                    // emotion, and the announcement goes through character 2's showMessage.
                    if (main.buttonY())
                    {
                        playSound(main.se22);

                        if (Main.English)
                        {
                            showTalkText("当然!");
                        }
                        else
                        {
                            showTalkText("ありがとう");
                        }

                        anim.SetTrigger("Greet2");

                        lover = talkingNo;
                        Main.chcc[talkingNo].lover = no;

                        kissTimer = 0;
                        Main.chcc[talkingNo].kissTimer = 0;
                        Main.chcc[talkingNo].state = 20;
                        Main.chcc[talkingNo].goal = null;
                        Main.chcc[talkingNo].goalNo = no;
                        Main.chcc[talkingNo].newGoal();

                        emotion += 30;
                        pointText("+30情感值", new Color(1, 0.5f, 0.5f));

                        Main.chcc[talkingNo].emotion += 30;
                        Main.chcc[talkingNo].pointText("+30情感值", new Color(1, 0.5f, 0.5f));

                        if (Main.English)
                        {
                            Main.chcc[2].showMessage(getName(no) + " 和 " + getName(talkingNo) + " 已经成为恋人");
                        }
                        else
                        {
                            Main.chcc[2].showMessage(getName(no) + "と" + getName(talkingNo) + "は恋人になりました");
                        }

                        PanelImage.enabled = false;
                        isCommunicate = false;
                        stopTaklingEachOther();
                    }
                    else if (main.buttonB())
                    {
                        playSound(main.se22);

                        if (Main.English)
                        {
                            showTalkText("我很抱歉");
                        }
                        else
                        {
                            showTalkText("ごめんなさい");
                        }

                        anim.SetTrigger("Greet");

                        Main.chcc[talkingNo].showTalkText(".....");
                        Main.chcc[talkingNo].anim.SetTrigger("Sad");
                        Main.chcc[talkingNo].emotion -= 30;
                        Main.chcc[talkingNo].pointText("-30情感值", Color.blue);
                        Main.chcc[talkingNo].reputation[2] -= 10f;

                        PanelImage.enabled = false;
                        isCommunicate = false;
                        stopTaklingEachOther();
                    }
                    else if (main.buttonL())
                    {
                        playSound(main.se22);

                        if (informationWindow)
                        {
                            Text.text = string.Empty;
                            informationWindow = false;
                            informationNo = -1;
                        }
                        else
                        {
                            informationWindow = true;
                            informationNo = talkingNo;
                        }
                    }
                    else if (main.buttonX())
                    {
                        playSound(main.se22);
                        PanelImage.enabled = false;
                        Main.chcc[talkingNo].lastCommunicateNo = -1;
                        Main.chcc[talkingNo].timer2 = 5;
                        lastCommunicateNo = -1;
                        timer2 = 0;
                        stopTaklingEachOther();
                    }

                    return;
                }
            }

            // Opens the talk window once; the !active check stops the buttons being rebuilt on
            // every frame. Buttons 3–7 are shown and 12 hidden, then labels are rewritten, and
            // buttons that do not apply are deactivated again further down.
            if (type < 50 && isCommunicate && talkingNo >= 0 && !main.talkWindow.active)
            {
                PanelImage.enabled = false;
                ax = ay = 0;
                anim.SetFloat("speed", 0);
                LookAtMe(talkingNo);
                lookTarget = talkingNo;
                LookAtTarget(talkingNo);
                main.talkWindow.SetActive(true);
                // The info area gets information0 for the partner.
                main.talkInfoWindow.text = information0(talkingNo);
                main.talkWindow.transform.Find("Button3").gameObject.SetActive(true);
                main.talkWindow.transform.Find("Button4").gameObject.SetActive(true);
                main.talkWindow.transform.Find("Button5").gameObject.SetActive(true);
                main.talkWindow.transform.Find("Button6").gameObject.SetActive(true);
                main.talkWindow.transform.Find("Button7").gameObject.SetActive(true);
                main.talkWindow.transform.Find("Button12").gameObject.SetActive(false);

                if (Main.English)
                {
                    GameObject.Find("/Canvas/Talk/Text").GetComponent<Text>().text = "聊天中";
                    GameObject.Find("/Canvas/Talk/Button8/Text").GetComponent<Text>().text = "取消";
                    GameObject.Find("/Canvas/Talk/Button1/Text").GetComponent<Text>().text = "崇拜";
                    GameObject.Find("/Canvas/Talk/Button2/Text").GetComponent<Text>().text = "贬低";
                    GameObject.Find("/Canvas/Talk/Button6/Text").GetComponent<Text>().text = "获得社交账号";
                    GameObject.Find("/Canvas/Talk/Button9/Text").GetComponent<Text>().text = "石头";
                    GameObject.Find("/Canvas/Talk/Button10/Text").GetComponent<Text>().text = "布";
                    GameObject.Find("/Canvas/Talk/Button11/Text").GetComponent<Text>().text = "剪刀";
                }
                else
                {
                    GameObject.Find("/Canvas/Talk/Text").GetComponent<Text>().text = "会話中";
                    GameObject.Find("/Canvas/Talk/Button8/Text").GetComponent<Text>().text = "ｷｬﾝｾﾙ";
                    GameObject.Find("/Canvas/Talk/Button1/Text").GetComponent<Text>().text = "ほめる";
                    GameObject.Find("/Canvas/Talk/Button2/Text").GetComponent<Text>().text = "けなす";
                    GameObject.Find("/Canvas/Talk/Button6/Text").GetComponent<Text>().text = "SNS交換";
                    GameObject.Find("/Canvas/Talk/Button9/Text").GetComponent<Text>().text = "グー";
                    GameObject.Find("/Canvas/Talk/Button10/Text").GetComponent<Text>().text = "パー";
                    GameObject.Find("/Canvas/Talk/Button11/Text").GetComponent<Text>().text = "チョキ";
                }

                string res = string.Empty;
                int num = 0;

                // Same club derivation as in the prompt above, here feeding the Button5 label.
                if (Main.chcc[talkingNo].clubNo == 100)
                {
                    num = 102;

                    if (Main.English)
                    {
                        if (clubNo == num)
                        {
                            res = "退出理事会 ";
                        }

                        if (clubNo != num)
                        {
                            res = "加入理事会 ";
                        }
                    }
                    else
                    {
                        if (clubNo == num)
                        {
                            res = "生徒会退会 ";
                        }

                        if (clubNo != num)
                        {
                            res = "生徒会入会 ";
                        }
                    }
                }
                else
                {
                    if (main.leaders[1] == talkingNo)
                    {
                        num = 1;
                    }

                    if (main.leaders[2] == talkingNo)
                    {
                        num = 2;
                    }

                    if (main.leaders[3] == talkingNo)
                    {
                        num = 3;
                    }

                    if (main.leaders[4] == talkingNo)
                    {
                        num = 4;
                    }

                    if (main.leaders[5] == talkingNo)
                    {
                        num = 5;
                    }

                    if (main.leaders[6] == talkingNo)
                    {
                        num = 6;
                    }

                    if (main.leaders[7] == talkingNo)
                    {
                        num = 7;
                    }

                    if (main.leaders[8] == talkingNo)
                    {
                        num = 8;
                    }

                    if (main.leaders[9] == talkingNo)
                    {
                        num = 9;
                    }

                    if (Main.English)
                    {
                        if (num >= 1 && clubNo == num)
                        {
                            res = "退出 " + clubNameE[num] + " 俱乐部 ";
                        }

                        if (num >= 1 && clubNo != num)
                        {
                            res = "加入 " + clubNameE[num] + " 俱乐部 ";
                        }
                    }
                    else
                    {
                        if (num >= 1 && clubNo == num)
                        {
                            res = string.Empty + clubNameJ[num] + "部 退部 ";
                        }

                        if (num >= 1 && clubNo != num)
                        {
                            res = string.Empty + clubNameJ[num] + "部 入部 ";
                        }
                    }
                }

                // Without a club relation (num 0) the join/leave button is hidden.
                if (num > 0)
                {
                    GameObject.Find("/Canvas/Talk/Button5/Text").GetComponent<Text>().text = res;
                }
                else
                {
                    GameObject.Find("/Canvas/Talk/Button5").SetActive(false);
                }

                bool isKiss = false;
                bool isAsk = false;

                // Kissing needs the partner's kiss timer at or below zero and the partner's lover
                // set to this character; asking out needs the same timer, no existing bond, and
                // affection of 50 or more, with the array bounds check first.
                if (Main.chcc[talkingNo].kissTimer <= 0 && Main.chcc[talkingNo].lover == no)
                {
                    isKiss = true;
                }

                if (talkingNo < Main.chcc[no].reputation.Length && Main.chcc[talkingNo].kissTimer <= 0 && Main.chcc[talkingNo].lover != no && Main.chcc[no].reputation[talkingNo] >= 50)
                {
                    isAsk = true;
                }

                // Lovers get Button4 relabelled as kiss and Button12 as hug.
                if (isKiss)
                {
                    if (Main.English)
                    {
                        GameObject.Find("/Canvas/Talk/Button4/Text").GetComponent<Text>().text = "亲吻";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Talk/Button4/Text").GetComponent<Text>().text = "キス";
                    }

                    main.talkWindow.transform.Find("Button12").gameObject.SetActive(true);

                    if (Main.English)
                    {
                        GameObject.Find("/Canvas/Talk/Button12/Text").GetComponent<Text>().text = "拥抱";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Talk/Button12/Text").GetComponent<Text>().text = "ハグ";
                    }
                }

                if (isAsk)
                {
                    if (Main.English)
                    {
                        GameObject.Find("/Canvas/Talk/Button7/Text").GetComponent<Text>().text = "承认";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Talk/Button7/Text").GetComponent<Text>().text = "告白";
                    }

                    // When asking out is possible and both share the same sex, the hug button is
                    // also offered.
                    if (sex == Main.chcc[talkingNo].sex)
                    {
                        main.talkWindow.transform.Find("Button12").gameObject.SetActive(true);

                        if (Main.English)
                        {
                            GameObject.Find("/Canvas/Talk/Button12/Text").GetComponent<Text>().text = "拥抱";
                        }
                        else
                        {
                            GameObject.Find("/Canvas/Talk/Button12/Text").GetComponent<Text>().text = "ハグ";
                        }
                    }
                }

                // Buttons whose condition failed are deactivated after being switched on above.
                if (!isKiss)
                {
                    GameObject.Find("/Canvas/Talk/Button4").SetActive(false);
                }

                if (!isAsk)
                {
                    GameObject.Find("/Canvas/Talk/Button7").SetActive(false);
                }

                // The second info area shows KissAskOutInterval for the partner.
                main.talkInfo2Window.text = KissAskOutInterval(talkingNo);

                // Type 2 partners buy items, so Button3 reads sell while holding something;
                // otherwise it reads give.
                if (Main.chcc[talkingNo].type == 2 && holdItem != null)
                {
                    if (Main.English)
                    {
                        GameObject.Find("/Canvas/Talk/Button3/Text").GetComponent<Text>().text = "出售";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Talk/Button3/Text").GetComponent<Text>().text = "売る";
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        GameObject.Find("/Canvas/Talk/Button3/Text").GetComponent<Text>().text = "给";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Talk/Button3/Text").GetComponent<Text>().text = "わたす";
                    }
                }

                // Give/sell is hidden with empty hands, or when a partner that is not type 2
                // already holds an item.
                if (holdItem == null || (Main.chcc[talkingNo].type != 2 && Main.chcc[talkingNo].holdItem != null))
                {
                    GameObject.Find("/Canvas/Talk/Button3").SetActive(false);
                }

                // An email flag of 1 for the partner hides the SNS exchange button, since contacts
                // were already exchanged.
                if (main.env1.email[talkingNo] == 1)
                {
                    GameObject.Find("/Canvas/Talk/Button6").SetActive(false);
                }
            }

            // Closes the talk window once the conversation has ended.
            if (!isCommunicate && main.talkWindow.active)
            {
                main.talkWindow.SetActive(false);
            }

            // The shared panel is hidden when none of the four windows that use it is open.
            if (!isCommunicate && !itemWindow && !lockerWindow && !messageWindow)
            {
                PanelImage.enabled = false;
            }

            // While a conversation, item menu or locker menu is open, nothing below runs.
            if (isCommunicate)
            {
                return;
            }

            if (itemWindow)
            {
                return;
            }

            if (lockerWindow)
            {
                return;
            }

            // Y opens the phone menu and returns at once, so the same press is not also read as
            // cancel by the Y check below on this frame.
            if (!messageWindow)
            {
                if (main.buttonY())
                {
                    messageWindow = true;
                    PanelImage.enabled = true;
                    return;
                }
            }

            if (messageWindow)
            {
                // Phone menu without the camera: R switches to camera mode, L dances, X/A/B send
                // follow-me, call and goodbye messages, Y closes.
                if (!main.SmartPhoneFrame.enabled)
                {
                    if (Main.English)
                    {
                        showActionText1("(Y)取消 (R)相机开\n(X)跟我来 (A)呼叫 \n(B)再见 (L)跳舞");
                    }
                    else
                    {
                        showActionText1("(Y)キャンセル (R)カメラ使う\n(X)ついてきて (A)来て \n(B)ByeBye (L)踊る");
                    }

                    if (main.buttonR())
                    {
                        main.SmartPhoneFrame.enabled = true;
                        return;
                    }
                    else if (main.buttonL())
                    {
                        // Dancing also starts for living characters in state 20 whose goalNo is
                        // the player, so followers join in.
                        main.dance(no);

                        messageWindow = false;
                        PanelImage.enabled = false;

                        for (int i = 0; i < Main.ch.Count; i++)
                        {
                            if (i != no && !Main.chcc[i].isDead && Main.chcc[i].state == 20 && Main.chcc[i].goalNo == playerNo)
                            {
                                main.dance(i);
                            }
                        }

                        return;
                    }

                    if (main.buttonX())
                    {
                        sendFollowMe();
                        anim.SetTrigger("Greet2");
                        messageWindow = false;
                        PanelImage.enabled = false;
                    }
                    else if (main.buttonA())
                    {
                        sendCall();
                        anim.SetTrigger("Greet2");
                        messageWindow = false;
                        PanelImage.enabled = false;
                    }
                    else if (main.buttonB())
                    {
                        sendByeBye();
                        anim.SetTrigger("Greet2");
                        messageWindow = false;
                        PanelImage.enabled = false;
                    }
                    else if (main.buttonY())
                    {
                        messageWindow = false;
                        PanelImage.enabled = false;
                    }
                }
                else
                {
                    PanelImage.enabled = false;

                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (i == 2 || Main.ch[i] == null)
                        {
                            continue;
                        }

                        if (Main.chcc[i].type >= 50)
                        {
                            continue;
                        }

                        if (Main.chcc[i].isDead || Main.chcc[i].isExit)
                        {
                            continue;
                        }

                        if (Main.chcc[i].isCommunicate || Main.chcc[i].sleep)
                        {
                            continue;
                        }

                        if (isDrag == i || isDrag2 == i)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 3)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 4)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 1)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 2)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 18)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 11)
                        {
                            continue;
                        }

                        // A candidate that can see the player within 2.2 stops, faces the player
                        // and uses SkinQuality.Bone2. When its timer4 has run out it restarts
                        // idle, gets a new timer between 2 and 7 and picks a pose or dance.
                        if (Main.chcc[i].lookable(playerNo, 2.2f))
                        {
                            Main.chcc[i].personalSpace();
                            Main.chcc[i].wait = true;
                            Main.chcc[i].LookAtNow(playerNo);

                            if (Main.chcc[i].skinRender && Main.chcc[i].skinRender.quality != SkinQuality.Bone2)
                            {
                                Main.chcc[i].skinRender.quality = SkinQuality.Bone2;
                            }

                            if (Main.chcc[i].timer4 <= 0)
                            {
                                Main.chcc[i].anim.CrossFade("idle", 0);
                                Main.chcc[i].timer4 = UnityEngine.Random.Range(2f, 7f);
                                main.poseOrDance(i);
                            }
                        }

                        // A posing character is released once its timer has run out and neither it
                        // nor the player can see the other within 4.
                        if (Main.chcc[i].wait && Main.chcc[i].timer4 <= 0)
                        {
                            if (!Main.chcc[i].lookable(playerNo, 4f) && !Main.chcc[playerNo].lookable(i, 4))
                            {
                                Main.chcc[i].wait = false;
                                Main.chcc[i].anim.CrossFade("idle", 0);
                            }
                        }
                    }

                    if (Main.English)
                    {
                        showActionText2("(Y)取消 (L)缩影 (R)缩影+社交网络");
                    }
                    else
                    {
                        showActionText2("(Y)キャンセル (L)撮影 (R)撮影+SNS");
                    }

                    // Y leaves camera mode: posing candidates are returned to idle, with the
                    // filter also excluding riders and the character being carried.
                    if (main.buttonY())
                    {
                        for (int i = 0; i < Main.ch.Count; i++)
                        {
                            if (i == 2 || Main.ch[i] == null)
                            {
                                continue;
                            }

                            if (Main.chcc[i].type >= 50)
                            {
                                continue;
                            }

                            if (Main.chcc[i].isDead || Main.chcc[i].isExit)
                            {
                                continue;
                            }

                            if (Main.chcc[i].isCommunicate || Main.chcc[i].sleep || Main.chcc[i].isMobile)
                            {
                                continue;
                            }

                            if (isDrag == i || isDrag2 == i || isDakko == i)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 3)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 4)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 1)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 2)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 18)
                            {
                                continue;
                            }

                            if (Main.chcc[i].state == 11)
                            {
                                continue;
                            }

                            if (Main.chcc[i].wait)
                            {
                                Main.chcc[i].wait = false;
                                Main.chcc[i].anim.CrossFade("idle", 0);
                            }
                        }

                        messageWindow = false;
                        main.SmartPhoneFrame.enabled = false;
                    }
                    else if (main.buttonR())
                    {
                        playSound(main.se38);
                        StartCoroutine(main.Share());
                    }
                    else if (main.buttonL())
                    {
                        playSound(main.se38);
                        StartCoroutine(main.Capture());
                    }
                }

                // The phone menu consumes the frame whether or not a button was pressed.
                return;
            }

            // Builds the static help text, checking the Spanish flag before the English one. The
            // crouch label follows isCrouch, the X label follows the held weapon, and the R label
            // depends on env1.flyMode (0 fly, otherwise jump).
            if (Main.Spanish)
            {
                string str1 = "(B)Agacharse\n";

                if (isCrouch)
                {
                    str1 = "(B)Levántate\n";
                }

                string str2 = "(X)Patada\n";

                if (isSwingWeapon())
                {
                    str2 = "(X)Oscilación\n";
                }
                else if (isAimWeapon())
                {
                    str2 = "(X)Disparar\n";
                }

                showActionStatic(str1 + str2 + "(Y)Mensaje\n(R)Vuelo\n(L)Info");
            }
            else if (Main.English)
            {
                string str1 = "(B)低头\n";

                if (isCrouch)
                {
                    str1 = "(B)起立\n";
                }

                string str2 = "(X)踢\n";

                // Without caniOS the kick label is removed, but a swing or aim weapon still puts
                // its own X label back.
                if (!main.caniOS())
                {
                    str2 = string.Empty;
                }

                if (isSwingWeapon())
                {
                    str2 = "(X摇摆摇摆\n";
                }
                else if (isAimWeapon())
                {
                    str2 = "(X)射击\n";
                }

                if (main.env1.flyMode == 0)
                {
                    showActionStatic(str1 + str2 + "(Y)消息\n(R)飞行\n(L)信息");
                }
                else
                {
                    showActionStatic(str1 + str2 + "(Y)消息\n(R)跳跃\n(L)信息");
                }
            }
            else
            {
                string str1 = "(B)しゃがむ\n";

                if (isCrouch)
                {
                    str1 = "(B)起立\n";
                }

                string str2 = "(X)キック\n";

                if (!main.caniOS())
                {
                    str2 = string.Empty;
                }

                if (isSwingWeapon())
                {
                    str2 = "(X)斬撃\n";
                }
                else if (isAimWeapon())
                {
                    str2 = "(X)射撃\n";
                }

                if (main.env1.flyMode == 0)
                {
                    showActionStatic(str1 + str2 + "(Y)呼びかけ\n(R)飛行\n(L)情報");
                }
                else
                {
                    showActionStatic(str1 + str2 + "(Y)呼びかけ\n(R)ジャンプ\n(L)情報");
                }
            }

            // In VR, or with UImode above 0, the help text is blanked.
            if (Main.vr == 1 || main.UImode > 0)
            {
                showActionStatic(string.Empty);
            }

            // Networked ghosts: for slots below ghostMax with a non-empty name, a ghost within 0.7
            // with an empty hand (-1) can receive the held food. A sends a "give,<item name>"
            // command using the name from the Ghost or Chat canvas. The item is destroyed only
            // when one of those canvases exists.
            for (int i = 0; i < main.env1.ghostMax; i++)
            {
                if (main.netGhost[i] != null && main.netGhostName[i].text != string.Empty)
                {
                    float ghostDist = Vector3.Distance(transform.position, main.netGhost[i].transform.position);

                    if (ghostDist < 0.7f && holdItem != null && main.netGhostIsItemHave[i] == -1 && isFoods(holdItem))
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)给 " + holdItem.name);
                        }
                        else
                        {
                            showActionText1("(A)" + holdItem.name + "を渡す");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);

                            if (GameObject.Find("/Canvas/Ghost"))
                            {
                                main.webPosSendNow(main.GhostNameField.text);
                                main.webCmdSend(main.GhostNameField.text, main.netGhostName[i].text, "give," + holdItem.name);
                                Destroy(holdItem);
                                holdItem = null;
                                isItemHave = -1;
                            }
                            else
                            {
                                if (GameObject.Find("/Canvas/Chat"))
                                {
                                    main.webPosSendNow(main.ChatNameField.text);
                                    main.webCmdSend(main.ChatNameField.text, main.netGhostName[i].text, "give," + holdItem.name);
                                    Destroy(holdItem);
                                    holdItem = null;
                                    isItemHave = -1;
                                }
                            }
                        }

                        // The return keeps the give prompt up while this ghost is in range, even
                        // without a press.
                        return;
                    }
                }
            }

            // The spray can starts a fire effect while main.FireCount is below 20.
            if (holdItem != null && holdItem.name == "Spraycan")
            {
                if (main.FireCount < 20)
                {
                    if (main.buttonX())
                    {
                        playSound(main.se33);
                        StartCoroutine(main.FireSystem());
                        return;
                    }
                }
            }

            // Bow and throwing knife share a pattern: X with timer4 at or below zero and at least
            // one round left (ball2.zansu) sets a cooldown of 1 and starts the matching coroutine
            // with delay 0.3 and power 30.
            if (timer4 <= 0 && holdItem != null && holdItem.name == "bow")
            {
                if (main.buttonX())
                {
                    if (holdItem.GetComponent<ball2>().zansu > 0)
                    {
                        timer4 = 1;
                        StartCoroutine(main.setArrow(no, 0.3f, 30));
                        return;
                    }
                }
            }

            if (timer4 <= 0 && holdItem != null && holdItem.name == "ThrowingKnife")
            {
                if (main.buttonX())
                {
                    if (holdItem.GetComponent<ball2>().zansu > 0)
                    {
                        timer4 = 1;
                        StartCoroutine(main.setThrowingKnife(no, 0.3f, 30));
                        return;
                    }
                }
            }

            // The wand needs at least 10 mp. The spell type comes from the item's magic component,
            // and a VenomSpell effect parented to the character is destroyed after 2.
            if (timer4 <= 0 && holdItem != null && holdItem.name == "Wand")
            {
                if (mp >= 10f)
                {
                    if (main.buttonX())
                    {
                        timer4 = 1;
                        magic mg = holdItem.GetComponent<magic>();
                        StartCoroutine(main.setMagic(mg.type, no, 0.3f, 30));
                        GameObject spell = Instantiate((GameObject)Resources.Load("VenomSpell"), transform);
                        Destroy(spell, 2f);
                        return;
                    }
                }
            }

            // Tennis serve: X while no serve animation is playing sets a cooldown of 4 and starts
            // serveTennis with 5.5.
            if (timer4 <= 0 && holdItem != null && holdItem.name == "Racket")
            {
                if (!isAnime("TennisServe"))
                {
                    if (main.buttonX())
                    {
                        anim.SetTrigger("TennisServe");
                        timer4 = 4;
                        StartCoroutine(serveTennis(5.5f));
                        return;
                    }
                }
            }

            // Balls: basketball shoots with cooldown 4 and a 1 delay, volleyball uses Swing3 and
            // soccer ball Kick with cooldown 1 and a 0.5 delay. Each turns aiming off. The return
            // happens on X even if the animation was already playing and nothing was thrown.
            if (timer4 <= 0 && holdItem != null)
            {
                if (holdItem.name == "sball" || holdItem.name == "bball" || holdItem.name == "vball")
                {
                    if (main.buttonX())
                    {
                        if (holdItem.name == "bball")
                        {
                            if (!isAnime("BasketShoot"))
                            {
                                timer4 = 4;
                                anim.SetTrigger("BasketShoot");
                                StartCoroutine(shootBall(1f));
                                AimWeaponOff();
                            }
                        }
                        else if (holdItem.name == "vball")
                        {
                            if (!isAnime("Swing3"))
                            {
                                timer4 = 1;
                                anim.SetTrigger("Swing3");
                                StartCoroutine(shootBall(0.5f));
                                AimWeaponOff();
                            }
                        }
                        else if (holdItem.name == "sball")
                        {
                            if (!isAnime("Kick"))
                            {
                                timer4 = 1;
                                anim.SetTrigger("Kick");
                                StartCoroutine(shootBall(0.5f));
                                AimWeaponOff();
                            }
                        }

                        return;
                    }
                }
            }

            // While seated with at least 1000, two computer spots (wayPoints 15 and 16) offer
            // spreading a bad or good rumour. The typing pose is set just by being there.
            if (isSitdown)
            {
                if (money >= 1000)
                {
                    dis = Vector3.Distance(transform.position, main2.wayPoints[15].transform.position);

                    if (dis < 0.6f)
                    {
                        anim.SetBool("typing", true);

                        if (Main.English)
                        {
                            showActionText1("(A)发布坏谣言($10)");
                        }
                        else
                        {
                            showActionText1("(A)悪い噂を流す(1000円)");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se33);

                            // Up to 300 random draws look for a spreader: not the player, type 0,
                            // alive and without a current rumour. A failed draw resets killerNo to
                            // -1, so -1 after the loop means none was found and the press returns
                            // without charging.
                            int killerNo = -1;

                            for (int i = 0; i < 300; i++)
                            {
                                killerNo = UnityEngine.Random.Range(0, Main.ch.Count);

                                if (killerNo != playerNo)
                                {
                                    if (Main.chcc[killerNo].type == 0 && !Main.chcc[killerNo].isDead)
                                    {
                                        if (Main.chcc[killerNo].badRumorNo == -1)
                                        {
                                            break;
                                        }
                                    }
                                }

                                killerNo = -1;
                            }

                            if (killerNo == -1)
                            {
                                return;
                            }

                            // The target must be type 0, alive and different from the spreader; it
                            // may be the player. The money is taken only after both draws succeed.
                            int victimNo = -1;

                            for (int i = 0; i < 300; i++)
                            {
                                victimNo = UnityEngine.Random.Range(0, Main.ch.Count);

                                if (victimNo != killerNo)
                                {
                                    if (Main.chcc[victimNo].type == 0 && !Main.chcc[victimNo].isDead)
                                    {
                                        break;
                                    }
                                }

                                victimNo = -1;
                            }

                            if (victimNo == -1)
                            {
                                return;
                            }

                            money -= 1000;
                            Main.chcc[killerNo].badRumorNo = victimNo;
                            // Random.Range with int arguments excludes the upper bound, so the
                            // rumour strength is 30–69.
                            Main.chcc[killerNo].badRumorPower = UnityEngine.Random.Range(30, 70);

                            if (Main.English)
                            {
                                showMessage("#" + (killerNo + 1) + getName(killerNo) + " 收到 #" + (victimNo + 1) + getName(victimNo) + "的坏谣言");
                            }
                            else
                            {
                                showMessage("#" + (victimNo + 1) + getName(victimNo) + "の悪い噂を#" + (killerNo + 1) + getName(killerNo) + "に流した");
                            }
                        }

                        return;
                    }

                    dis = Vector3.Distance(transform.position, main2.wayPoints[16].transform.position);

                    if (dis < 0.6f)
                    {
                        anim.SetBool("typing", true);

                        if (Main.English)
                        {
                            showActionText1("(A)发布好言论($10)");
                        }
                        else
                        {
                            showActionText1("(A)良い噂を流す(1000円)");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);

                            // Same two-stage random draw for a good rumour, checked against
                            // goodRumorNo instead.
                            int killerNo = -1;

                            for (int i = 0; i < 300; i++)
                            {
                                killerNo = UnityEngine.Random.Range(0, Main.ch.Count);

                                if (killerNo != playerNo)
                                {
                                    if (Main.chcc[killerNo].type == 0 && !Main.chcc[killerNo].isDead)
                                    {
                                        if (Main.chcc[killerNo].goodRumorNo == -1)
                                        {
                                            break;
                                        }
                                    }
                                }

                                killerNo = -1;
                            }

                            if (killerNo == -1)
                            {
                                return;
                            }

                            int victimNo = -1;

                            for (int i = 0; i < 300; i++)
                            {
                                victimNo = UnityEngine.Random.Range(0, Main.ch.Count);

                                if (victimNo != killerNo)
                                {
                                    if (Main.chcc[victimNo].type == 0 && !Main.chcc[victimNo].isDead)
                                    {
                                        break;
                                    }
                                }

                                victimNo = -1;
                            }

                            if (victimNo == -1)
                            {
                                return;
                            }

                            money -= 1000;
                            Main.chcc[killerNo].goodRumorNo = victimNo;
                            Main.chcc[killerNo].goodRumorPower = UnityEngine.Random.Range(30, 70);

                            if (Main.English)
                            {
                                showMessage("#" + (killerNo + 1) + getName(killerNo) + " 收到 #" + (victimNo + 1) + getName(victimNo) + "的好言论");
                            }
                            else
                            {
                                showMessage("#" + (victimNo + 1) + getName(victimNo) + "の良い噂を#" + (killerNo + 1) + getName(killerNo) + "に流した");
                            }
                        }

                        return;
                    }
                }
            }

            // Within 1 of the incinerator: state 1 offers A → sw 1 (close), state 0 offers A → sw
            // 2 (open), and X → sw 3 (ignite) in both. Another state falls through with no prompt.
            dis = Vector3.Distance(transform.position, main.points[22].transform.position);

            if (dis < 1)
            {
                if (main.incinerator.state == 1)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)关闭焚烧炉\n(X)烧毁");
                    }
                    else
                    {
                        showActionText1("(A)焼却炉を閉める\n(X)火をつける");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        main.incinerator.sw = 1;
                    }

                    if (main.buttonX())
                    {
                        playSound(main.se33);
                        main.incinerator.sw = 3;
                    }

                    return;
                }
                else if (main.incinerator.state == 0)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)打开焚烧炉\n(X)烧毁");
                    }
                    else
                    {
                        showActionText1("(A)焼却炉を開ける\n(X)火をつける");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        main.incinerator.sw = 2;
                    }

                    if (main.buttonX())
                    {
                        playSound(main.se33);
                        main.incinerator.sw = 3;
                    }

                    return;
                }
            }

            float dis7 = 0;
            // tempi is the nearest visible character found elsewhere; if that character's object
            // is gone, GetNearest recomputes it and the cache is updated.
            int tempi = lookableNearestNo;

            if (lookableNearestNo >= 0 && Main.ch[lookableNearestNo] == null)
            {
                tempi = GetNearest();
                lookableNearestNo = tempi;
            }

            if (tempi != -1)
            {
                dis7 = Vector3.Distance(transform.position, Main.ch[tempi].transform.position);

                // Syringe injection on a living target within 1, on caniOS, when the target is not
                // being carried and the syringe is loaded. The return keeps the prompt even
                // without a press.
                if (main.caniOS() && isDakko != tempi && holdItem != null && tempi != -1 && dis7 < 1 && holdItem.name == "syringe" && syr != null && !syr.empty && !Main.chcc[tempi].isDead && !isAnime("Punch"))
                {
                    if (Main.English)
                    {
                        showActionText1("(X)注射");
                    }
                    else
                    {
                        showActionText1("(X)注入");
                    }

                    if (main.buttonX())
                    {
                        playSound(main.se22);

                        // Both are frozen and the target is forced out of crouch and sitting. This
                        // character is placed 0.5 behind and 0.2 to the left of the target along
                        // its own axes, and Punch plays unless crouching.
                        timer4 = 1.2f;
                        freeze = true;
                        Main.chcc[tempi].isCrouch = false;
                        Main.chcc[tempi].anim.SetBool("Crouch", false);
                        Main.chcc[tempi].anim.SetBool("SitDown", false);
                        Main.chcc[tempi].freeze = true;
                        LookAtNow(tempi);
                        transform.position = Main.chcc[tempi].transform.position - transform.forward * 0.5f - transform.right * 0.2f;

                        if (!isCrouch)
                        {
                            anim.SetTrigger("Punch");
                        }

                        StartCoroutine(SyringeAttack(tempi));
                    }

                    return;
                }

                // Knife attack within 1 on a living target that is not being carried, with timer4
                // ready and no Stabbing playing. It uses the same freeze-and-position setup as the
                // syringe, then Stabbing and the KnifeAttack coroutine; setNowMurder flags the
                // act.
                if (isDakko != tempi)
                {
                    if (holdItem != null && (holdItem.name == "tacticKnife" || holdItem.name == "Knife"))
                    {
                        if (timer4 <= 0 && tempi != -1 && !Main.chcc[tempi].isDead && dis7 < 1)
                        {
                            if (!isAnime("Stabbing"))
                            {
                                showActionText1("(X)Attack");

                                if (main.buttonX())
                                {
                                    timer4 = 1.5f;
                                    setNowMurder();
                                    freeze = true;
                                    Main.chcc[tempi].isCrouch = false;
                                    Main.chcc[tempi].anim.SetBool("Crouch", false);
                                    Main.chcc[tempi].anim.SetBool("SitDown", false);
                                    Main.chcc[tempi].freeze = true;
                                    LookAtNow(tempi);
                                    transform.position = Main.chcc[tempi].transform.position - transform.forward * 0.5f - transform.right * 0.2f;
                                    anim.SetTrigger("Stabbing");
                                    StartCoroutine(KnifeAttack(tempi));
                                }

                                return;
                            }
                        }
                    }
                }

                // Lighter on a living target within 1. A frozen (isIced) target is thawed instead
                // of hurt: animation speed back to 1, unfrozen, appearance rebuilt with setupHair,
                // and a thank-you coroutine.
                if (isDakko != tempi)
                {
                    if (holdItem != null && holdItem.name == "Lighter")
                    {
                        if (timer4 <= 0 && tempi != -1 && !Main.chcc[tempi].isDead && dis7 < 1)
                        {
                            showActionText1("(X)Burn");

                            if (main.buttonX())
                            {
                                playSound(main.se33);

                                if (Main.chcc[tempi].isIced)
                                {
                                    anim.SetTrigger("Punch");
                                    Main.chcc[tempi].isIced = false;
                                    Main.chcc[tempi].anim.speed = 1;
                                    Main.chcc[tempi].freeze = false;
                                    main.setupHair(Main.chcc[tempi].no, Main.chcc[tempi].hairNo, Main.chcc[tempi].rev, Main.chcc[tempi].hairColor, Main.chcc[tempi].eyeColor, Main.chcc[tempi].megane, Main.chcc[tempi].cosNo);
                                    timer4 = 0.6f;
                                    StartCoroutine(ThankYou(tempi));
                                    return;
                                }

                                // Otherwise the target is set on fire. A fire effect is parented
                                // to its hips and removed after 15, the target is frozen and
                                // killed without blood via noBloodkill, shaken, and a death voice
                                // plays.
                                timer4 = 1;
                                setNowMurder();

                                GameObject fireEffect = Instantiate((GameObject)Resources.Load("Eff_Fire_Fix"), Vector3.zero, Quaternion.identity, Main.chcc[tempi].playerHipmaster.transform);
                                Destroy(fireEffect.gameObject, 15f);
                                Main.chcc[tempi].freeze = true;
                                Main.chcc[tempi].noBloodkill(transform.forward, 10f, 2f);
                                Main.chcc[tempi].shake0();
                                fireEffect.transform.localPosition = Vector3.zero;
                                fireEffect.transform.localRotation = Quaternion.Euler(0, 90f, 0);

                                anim.SetTrigger("Punch");
                                killedVoice(tempi);
                            }

                            return;
                        }
                    }
                }
            }

            // Swing weapons: X with timer4 ready gives a 1.5 cooldown, clears
            // sleep/crouch/sitting, starts the shared attack flags on main, and turns towards the
            // nearest character if one exists. The animation is then chosen by the item name.
            if (holdItem && timer4 <= 0 && isSwingWeapon())
            {
                if (main.buttonX())
                {
                    timer4 = 1.5f;
                    anim.SetBool("Sleep", false);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    isCrouch = false;
                    isSitdown = false;
                    main.inAttack = true;
                    main.FirstAttack = true;
                    main.attackTimer = 0;

                    if (tempi != -1)
                    {
                        LookAtNow(tempi);
                        LookAtTarget(tempi);
                    }

                    if (holdItem.name == "Flail")
                    {
                        anim.SetTrigger("Swing3");
                    }

                    // The Halberd uses a three-step combo: kickCombo 1 → Swing, 2 → Swing3, 3 →
                    // kama and reset to 0. kickCombo is shared with the kick combo below.
                    if (holdItem.name == "Halberd")
                    {
                        kickCombo++;

                        if (kickCombo >= 3)
                        {
                            anim.SetTrigger("kama");
                            kickCombo = 0;
                        }
                        else if (kickCombo == 2)
                        {
                            anim.SetTrigger("Swing3");
                        }
                        else
                        {
                            anim.SetTrigger("Swing");
                        }
                    }

                    if (holdItem.name == "trashbox")
                    {
                        anim.SetTrigger("Swing3");
                    }

                    if (holdItem.name == "chair")
                    {
                        anim.SetTrigger("Swing3");
                    }

                    if (holdItem.name == "Axe")
                    {
                        anim.SetTrigger("Swing");
                    }

                    if (holdItem.name == "TeddyBear")
                    {
                        anim.SetTrigger("Swing3");
                    }

                    if (holdItem.name == "Shovel")
                    {
                        anim.SetTrigger("Swing");
                    }

                    if (holdItem.name == "notepc")
                    {
                        anim.SetTrigger("Swing");
                    }

                    if (holdItem.name == "Bat")
                    {
                        anim.SetTrigger("HitterHitting");
                        anim.SetBool("Hitter", true);

                        if (main.stateBaseBall == 1)
                        {
                            StartCoroutine(bat0Swing());
                        }
                    }

                    if (holdItem.name == "Bat2")
                    {
                        anim.SetTrigger("HitterHitting");
                        anim.SetBool("Hitter", true);

                        if (main.stateBaseBall == 1)
                        {
                            StartCoroutine(bat0Swing());
                        }
                    }

                    if (holdItem.name == "Claymore")
                    {
                        // The Claymore picks Swing or Swing3 at random: a draw in 0–9999 below
                        // 5000 gives Swing.
                        if (UnityEngine.Random.Range(0, 10000) < 5000)
                        {
                            anim.SetTrigger("Swing");
                        }
                        else
                        {
                            anim.SetTrigger("Swing3");
                        }
                    }

                    if (holdItem.name == "katana")
                    {
                        anim.SetTrigger("Swing2");
                    }

                    if (holdItem.name == "Sword")
                    {
                        anim.SetTrigger("Swing2");
                    }

                    // setNowSwing is skipped for the listed household items (trash box, shovel,
                    // laptop, bats, chair, teddy bear).
                    if (holdItem.name != "trashbox" && holdItem.name != "Shovel" && holdItem.name != "notepc" && holdItem.name != "Bat" && holdItem.name != "Bat2" && holdItem.name != "chair" && holdItem.name != "TeddyBear")
                    {
                        setNowSwing();
                    }

                    return;
                }
            }

            // Guns need reload > 0 and timer4 ready. The UZI fires through buttonXdown with a 0.3
            // cooldown; the others fire on buttonX with cooldowns of 1.5 (rocket), 0.6 (AK-47), 1
            // (Mk98), 2 (shotgun), 0.3 (M4), 1.3 (pistol, revolver, flame gun).
            if (holdItem && isAimWeapon() && reload > 0 && timer4 <= 0)
            {
                if (holdItem.name == "UZI" && main.buttonXdown())
                {
                    timer4 = 0.3f;
                    anim.SetBool("Sleep", false);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    isCrouch = false;
                    isSitdown = false;
                    setNowSwing();
                    playSound(main.se1);
                    fire();
                    return;
                }

                // On X, sitting and crouching are cancelled before the weapon check. Pistol,
                // revolver and flame gun fire without the Fire trigger and with their own sounds,
                // and an aim weapon not listed returns without firing.
                if (main.buttonX())
                {
                    anim.SetBool("Sleep", false);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    isCrouch = false;
                    isSitdown = false;

                    if (holdItem.name == "RocketLauncher" && reload > 0)
                    {
                        timer4 = 1.5f;
                        setNowSwing();
                        playSound(main.se1);
                        anim.SetTrigger("Fire");
                        fire();
                        return;
                    }

                    if (holdItem.name == "Ak-47" && reload > 0)
                    {
                        timer4 = 0.6f;
                        setNowSwing();
                        playSound(main.se1);
                        anim.SetTrigger("Fire");
                        fire();
                        return;
                    }

                    if (holdItem.name == "Mk98" && reload > 0)
                    {
                        timer4 = 1;
                        setNowSwing();
                        playSound(main.se1);
                        anim.SetTrigger("Fire");
                        fire();
                        return;
                    }

                    if (holdItem.name == "Shotgun" && reload > 0)
                    {
                        timer4 = 2;
                        setNowSwing();
                        playSound(main.se1);
                        anim.SetTrigger("Fire");
                        fire();
                        return;
                    }

                    if (holdItem.name == "M4_Rifle" && reload > 0)
                    {
                        timer4 = 0.3f;
                        setNowSwing();
                        playSound(main.se1);
                        anim.SetTrigger("Fire");
                        fire();
                        return;
                    }

                    if (holdItem.name == "Pistol" && reload > 0)
                    {
                        timer4 = 1.3f;
                        setNowSwing();
                        playSound(main.se2);
                        fire();
                        return;
                    }

                    if (holdItem.name == "Revolver" && reload > 0)
                    {
                        timer4 = 1.3f;
                        setNowSwing();
                        playSound(main.se2);
                        fire();
                        return;
                    }

                    if (holdItem.name == "flamegun" && reload > 0)
                    {
                        timer4 = 1.3f;
                        setNowSwing();
                        playSound(main.se33);
                        fire();
                        return;
                    }

                    return;
                }
            }

            // The bare-hand kick applies with nothing held, or with an item id in 0–99, 109–118 or
            // 122 and above. For example id 105 (a held item in none of these ranges) blocks the
            // kick.
            if (holdItem == null || (isItemHave >= 0 && isItemHave < 100 || (isItemHave >= 109 && isItemHave <= 118 || isItemHave >= 122)))
            {
                if (main.buttonX() && timer4 <= 0)
                {
                    // The hit sound is delayed 0.4 to line up with the kick animation.
                    Invoke("punchSound", 0.4f);
                    timer4 = 1.5f;

                    if (tempi != -1)
                    {
                        LookAtNow(tempi);
                        LookAtTarget(tempi);
                    }

                    anim.SetFloat("speed", 0);
                    anim.SetBool("Sleep", false);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    isCrouch = false;
                    isSitdown = false;
                    main.inAttack = true;
                    main.FirstAttack = true;
                    main.attackTimer = 0;
                    // Every third kick is a finisher: Kick2 on caniOS, otherwise an ordinary Kick,
                    // then the counter resets.
                    kickCombo++;

                    if (kickCombo >= 3)
                    {
                        if (main.caniOS())
                        {
                            anim.SetTrigger("Kick2");
                        }
                        else
                        {
                            anim.SetTrigger("Kick");
                        }

                        kickCombo = 0;
                    }
                    else
                    {
                        anim.SetTrigger("Kick");
                    }

                    return;
                }
            }

            // R starts a jump or flight when not riding, skiing, in the photo booth or straddling
            // someone, and not already jumping. Sitting, sleeping, aiming and swimming poses are
            // cleared, the NavMeshAgent is disabled and the CharacterController enabled so the
            // controller can move the character.
            if (!isMobile && !isSki && !main.inPrecra && isStraddle == -1)
            {
                if (main.buttonRdown() && !isJump && !isJump2)
                {
                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                    isSitdown = false;
                    anim.SetBool("Sleep", false);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    anim.SetBool("CrouchAim", false);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Swim", false);
                    anim.SetBool("Aim", false);
                    anim.SetBool("AimP", false);

                    if (agent && agent.enabled)
                    {
                        agent.enabled = false;
                    }

                    if (!cc.enabled)
                    {
                        cc.enabled = true;
                    }

                    // env1.flyMode 1 means a plain jump via the Jump coroutine; other values start
                    // flight with FlyMove 1 and an immediate 0.6 upward move.
                    if (main.env1.flyMode == 1)
                    {
                        anim.SetTrigger("Jump");
                        isJump2 = true;
                        isJump = false;

                        StartCoroutine(Jump(no));
                    }
                    else
                    {
                        anim.SetFloat("speed", 0);
                        anim.SetInteger("FlyMove", 1);
                        isJump = true;
                        isJump2 = false;

                        if (cc.enabled)
                        {
                            cc.Move(Vector3.up * 0.6f);
                        }
                    }
                }
            }

            // Within 2 of the lift start, A starts moveLift. The return means no other prompt is
            // reachable near the lift.
            dis = Vector3.Distance(transform.position, main.liftStart.transform.position);

            if (dis < 2)
            {
                if (Main.English)
                {
                    showActionText1("(A)乘坐电梯");
                }
                else
                {
                    showActionText1("(A)リフトに乗る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    showActionText1(string.Empty);
                    StartCoroutine(moveLift());
                }

                return;
            }

            // Scale at nurse3: the character snaps onto it and states a weight. The base is 53
            // (sex 1: 62) times height, since 53 + (height − 1) × 53 = 53 × height. For example
            // height 1.1 gives 58.3; model 1 scales that by 0.98 and model 2 by 0.9.
            dis = Vector3.Distance(transform.position, nurse3.transform.position);

            if (dis < 0.6f)
            {
                if (Main.English)
                {
                    showActionText1("(A)测量重量");
                }
                else
                {
                    showActionText1("(A)体重測る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.rotation = nurse3.transform.rotation;
                    transform.position = nurse3.transform.position;
                    float weight = 53 + (height - 1f) * 53;

                    if (sex == 1)
                    {
                        weight = 62 + (height - 1f) * 62;
                    }

                    if (model == 1)
                    {
                        weight *= 0.98f;
                    }

                    if (model == 2)
                    {
                        weight *= 0.9f;
                    }

                    // A carried character adds its own height-scaled weight, with the 53 or 62
                    // base chosen by this character's sex.
                    if (isDakko != -1)
                    {
                        if (sex == 0)
                        {
                            weight = weight + 53 + (Main.chcc[isDakko].height - 1f) * 53;
                        }
                        else
                        {
                            weight = weight + 62 + (Main.chcc[isDakko].height - 1f) * 62;
                        }
                    }

                    if (Main.English)
                    {
                        showTalkText("我的体重是\n" + weight.ToString("0.0") + "kg");
                    }
                    else
                    {
                        showTalkText("体重" + weight.ToString("0.0") + "kg");
                    }
                }

                return;
            }

            // Height meter at nurse2: 158 (sex 1: 170) times height. For example height 1.05 gives
            // 165.9; model 1 scales by 0.95 and models 2 and 3 by 0.9.
            dis = Vector3.Distance(transform.position, nurse2.transform.position);

            if (dis < 0.6f)
            {
                if (Main.English)
                {
                    showActionText1("(A)测量身高");
                }
                else
                {
                    showActionText1("(A)身長測る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.rotation = nurse2.transform.rotation;
                    transform.position = nurse2.transform.position;
                    float tall = 158 + (height - 1f) * 158;

                    if (sex == 1)
                    {
                        tall = 170 + (height - 1f) * 170;
                    }

                    if (model == 1)
                    {
                        tall *= 0.95f;
                    }

                    if (model == 2)
                    {
                        tall *= 0.9f;
                    }

                    if (model == 3)
                    {
                        tall *= 0.9f;
                    }

                    if (Main.English)
                    {
                        showTalkText("我的身高是\n" + tall.ToString("0.0") + "cm");
                    }
                    else
                    {
                        showTalkText("身長" + tall.ToString("0.0") + "cm");
                    }
                }

                return;
            }

            // Mission rewards are offered within 1.2 of the principal's desk when the character at
            // index TeacherStartNo + classMax + 1 stands within 1.5 of the player.
            dis = Vector3.Distance(transform.position, principalDesk.transform.position);

            if (dis < 1.2f)
            {
                dis7 = Vector3.Distance(transform.position, Main.chcc[Main.TeacherStartNo + Main.classMax + 1].transform.position);

                if (dis7 < 1.5f)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)获得任务奖励");
                    }
                    else
                    {
                        showActionText1("(A)ミッション報酬受け取り");
                    }

                    if (main.buttonA())
                    {
                        main.GetMissionReward();
                    }

                    return;
                }
            }

            // The dressing point runs the same costume cycle and delayed roll animation as the
            // locker's B button.
            dis = Vector3.Distance(transform.position, dress.transform.position);

            if (dis < 1)
            {
                if (Main.English)
                {
                    showActionText1("(A)换衣服");
                }
                else
                {
                    showActionText1("(A)着替える");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    cosNo++;

                    if (sex == 0 && cosNo == 13)
                    {
                        cosNo = 30;
                    }

                    if (sex == 0 && model == 0 && cosNo > main.cosNoMax)
                    {
                        cosNo = 0;
                    }

                    if (sex == 0 && model == 1 && cosNo > main.cosNoMax1)
                    {
                        cosNo = 0;
                    }

                    if (sex == 0 && model == 2 && cosNo >= main.naokoMaterials.Length)
                    {
                        cosNo = 0;
                    }

                    if (sex == 1 && cosNo > 10)
                    {
                        cosNo = 0;
                    }

                    anim.applyRootMotion = true;
                    anim.SetTrigger("Roll");
                    Invoke("delayedChange", 1.4f);
                    return;
                }
            }

            // Ball 1: A kicks, with Kick2 when a draw in 0–999 is below 300 (30%); the impulse is
            // applied by kick, invoked by name 0.4 later.
            dis = Vector3.Distance(transform.position, ball.transform.position);

            if (dis < 0.6f)
            {
                showActionText1("(A)踢球");

                if (main.buttonA())
                {
                    isCrouch = false;

                    if (UnityEngine.Random.Range(0, 1000) < 300)
                    {
                        anim.SetTrigger("Kick2");
                    }
                    else
                    {
                        anim.SetTrigger("Kick");
                    }

                    Invoke("kick", 0.4f);
                }

                return;
            }

            // Ball 2 is punched and ball 3 kicked with Kick2, each after a 0.4 delay.
            dis = Vector3.Distance(transform.position, ball2.transform.position);

            if (dis < 1)
            {
                showActionText1("(A)打孔球");

                if (main.buttonA())
                {
                    isCrouch = false;
                    anim.SetTrigger("Punch");
                    Invoke("punch", 0.4f);
                }

                return;
            }

            dis = Vector3.Distance(transform.position, ball3.transform.position);

            if (dis < 1)
            {
                showActionText1("(A)踢球");

                if (main.buttonA())
                {
                    isCrouch = false;
                    anim.SetTrigger("Kick2");
                    Invoke("kick2", 0.4f);
                }

                return;
            }

            // Bus stop within 0.6, not while dragging a living character (isDrag2): A parents the
            // character, and a dragged body if present, to the bus seat and sets busName for the
            // exit prompt.
            dis = Vector3.Distance(transform.position, Main.busStop.transform.position);

            if (dis < 0.6f && isDrag2 == -1)
            {
                if (Main.English)
                {
                    showActionText1("(A)坐公共汽车");
                }
                else
                {
                    showActionText1("(A)バスに乗る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    isBus = true;
                    busName = "bus";
                    transform.parent = GameObject.Find("/bus/seat").transform;
                    transform.localPosition = Vector3.zero;

                    if (isDrag != -1)
                    {
                        Main.ch[isDrag].transform.parent = GameObject.Find("/bus/seat").transform;
                    }

                    if (isDrag2 != -1)
                    {
                        Main.ch[isDrag2].transform.parent = GameObject.Find("/bus/seat").transform;
                    }
                }

                return;
            }

            dis = Vector3.Distance(transform.position, shop.transform.position);

            float shopperDist = 99f;

            if (Main.shopperNo >= 0 && Main.chcc[Main.shopperNo] != null && !Main.chcc[Main.shopperNo].isDead)
            {
                shopperDist = Vector3.Distance(Main.ch[Main.shopperNo].transform.position, shop.transform.position);
            }

            // Selling a dragged zombie corpse at the shop. In the Main.English branch the payout
            // is 100; in the other, type 54 pays 200 and others 100. makeDeadbodyToExit removes
            // the body and the drag link is cleared.
            if (dis < 0.6f && isDrag >= 0 && Main.chcc[isDrag].type >= 50 && !Main.chcc[isDrag].isExit)
            {
                if (Main.English)
                {
                    if (shopperDist > 2)
                    {
                        showActionText1("你不能买\n因为没有店员");
                    }
                    else
                    {
                        showActionText1("(A)卖僵尸(+$1)");

                        if (main.buttonA())
                        {
                            playSound(main.se11);
                            Main.chcc[Main.shopperNo].showTalkText("谢谢");
                            Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");

                            money += 100;
                            pointText("+$1", Color.yellow);

                            makeDeadbodyToExit(isDrag);
                            isDrag = -1;
                        }
                    }
                }
                else
                {
                    if (shopperDist > 2)
                    {
                        showActionText1("店員がいないので\n買えない");
                    }
                    else
                    {
                        if (Main.chcc[isDrag].type == 54)
                        {
                            showActionText1("(A)ゾンビを売る(+200円)");
                        }
                        else
                        {
                            showActionText1("(A)ゾンビを売る(+100円)");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se11);
                            Main.chcc[Main.shopperNo].showTalkText("ありがとう\n買い取りました");
                            Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");

                            if (Main.chcc[isDrag].type == 54)
                            {
                                money += 200;
                                pointText("+200円", Color.yellow);
                            }
                            else
                            {
                                money += 100;
                                pointText("+100円", Color.yellow);
                            }

                            makeDeadbodyToExit(isDrag);
                            isDrag = -1;
                        }
                    }
                }

                return;
            }

            // Buying a magazine for an aim weapon costs 500, paid to the shopkeeper. The count
            // goes up both on the character and on the weapon component so the two stay equal.
            if (dis < 0.6f && holdItem && isAimWeapon())
            {
                if (Main.English)
                {
                    if (shopperDist > 2)
                    {
                        showActionText1("子弹:无法购买\n因为没有店员");
                    }
                    else
                    {
                        if (money < 500)
                        {
                            showActionText1("子弹:钱不够($5)");
                        }
                        else
                        {
                            showActionText1("(A)买子弹($5)");

                            if (main.buttonA())
                            {
                                playSound(main.se11);
                                Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");
                                Main.chcc[Main.shopperNo].money += 500;
                                money -= 500;
                                pointText("-$5", Color.red);

                                magazine++;
                                holdItem.GetComponent<weapon>().magazine += 1;
                            }
                        }
                    }
                }
                else
                {
                    if (shopperDist > 2)
                    {
                        showActionText1("弾丸:店員がいないので\n買えない");
                    }
                    else
                    {
                        if (money < 500)
                        {
                            showActionText1("弾丸:所持金が足りない(500円)");
                        }
                        else
                        {
                            showActionText1("(A)弾丸を買う(500円)");

                            if (main.buttonA())
                            {
                                playSound(main.se11);
                                Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");
                                Main.chcc[Main.shopperNo].money += 500;
                                money -= 500;
                                pointText("-500円", Color.red);

                                magazine++;
                                holdItem.GetComponent<weapon>().magazine += 1;
                            }
                        }
                    }
                }

                return;
            }

            // Vehicle boarding when not riding, skiing or straddling, and not pushing a cart.
            // Slots 0 and 1 need distance below 1.2, slots 2–7 below 2, and the slot must be free
            // in main.mobiles (-1). The first slot in range wins and returns.
            if (!isMobile && !isSki && isStraddle == -1)
            {
                if (holdItem == null || holdItem.name != "cart")
                {
                    for (int i = 0; i <= 7; i++)
                    {
                        if (mobiles[i] == null)
                        {
                            continue;
                        }

                        dis = Vector3.Distance(transform.position, mobiles[i].transform.position);
                        float tempdis = 1.2f;

                        if (i >= 2)
                        {
                            tempdis = 2;
                        }

                        if (dis < tempdis && main.mobiles[i] == -1)
                        {
                            if (Main.English)
                            {
                                showActionText1("(A)骑 " + mobiles[i].name);
                            }
                            else
                            {
                                showActionText1("(A)" + mobiles[i].name + "に乗る");
                            }

                            if (main.buttonA())
                            {
                                playSound(main.se22);
                                mobileNo = i;
                                isJump = false;
                                anim.SetInteger("FlyMove", 0);
                                mobileRide(i);
                            }

                            return;
                        }
                    }
                }
            }

            // Reload when the current clip is empty and spare magazines remain. The clip is
            // refilled to the weapon's maxBullets and one magazine is taken from both the
            // character and the weapon component.
            if (reload == 0 && magazine > 0 && holdItem != null && isAimWeapon())
            {
                showActionText2("(A)换弹");

                if (main.buttonA())
                {
                    if (holdItem.GetComponent<weapon>().magazine > 0)
                    {
                        pointText("Reload", Color.white);
                        playSound(main.se9);
                        reload = holdItem.GetComponent<weapon>().maxBullets;
                        holdItem.GetComponent<weapon>().bullets = reload;
                        magazine--;
                        holdItem.GetComponent<weapon>().magazine--;
                    }
                }

                return;
            }

            // Photo booth mode. B makes eligible characters within 3 of character 2 strike a pose
            // or dance with a 2–7 timer; those other than 2 are turned to face rotation 180. A
            // captures and R captures and shares.
            if (main.inPrecra)
            {
                if (Main.English)
                {
                    showActionText2("(A)捕获 (B)姿势 (R)捕获+社交账号");
                }
                else
                {
                    showActionText2("(A)撮影 (B)ポーズ (R)撮影+SNS");
                }

                if (main.buttonB())
                {
                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (Main.chcc[i] == null)
                        {
                            continue;
                        }

                        if (Main.chcc[i].type >= 50)
                        {
                            continue;
                        }

                        if (Main.chcc[i].isDead || Main.chcc[i].isExit)
                        {
                            continue;
                        }

                        if (Main.chcc[i].isCommunicate || Main.chcc[i].sleep)
                        {
                            continue;
                        }

                        if (Main.chcc[2].isDrag == i || Main.chcc[2].isDrag2 == i || Main.chcc[2].isDakko == i)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 3)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 4)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 1)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 2)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 18)
                        {
                            continue;
                        }

                        if (Main.chcc[i].state == 11)
                        {
                            continue;
                        }

                        float disPose = Vector3.Distance(Main.ch[2].transform.position, Main.ch[i].transform.position);

                        if (disPose < 3)
                        {
                            if (i != 2)
                            {
                                if (Main.chcc[i].skinRender && Main.chcc[i].skinRender.quality != SkinQuality.Bone2)
                                {
                                    Main.chcc[i].skinRender.quality = SkinQuality.Bone2;
                                }

                                Main.chcc[i].transform.rotation = Quaternion.Euler(0, 180, 0);
                            }

                            Main.chcc[i].timer4 = UnityEngine.Random.Range(2f, 7f);
                            main.poseOrDance(i);
                        }
                    }
                }

                if (main.buttonA())
                {
                    playSound(main.se38);
                    StartCoroutine(main.Capture());
                }

                if (main.buttonR())
                {
                    playSound(main.se38);
                    StartCoroutine(main.Share());
                }

                return;
            }

            // Standing at the photo booth object, A enters photo booth mode.
            if (pickupItemObj != null && pickupItemObj.name == "precra")
            {
                if (Main.English)
                {
                    showActionText1("(A)使用照相亭");
                }
                else
                {
                    showActionText1("(A)写真機を使う");
                }

                if (main.buttonA())
                {
                    main.inPrecra = true;
                }

                return;
            }

            // Swing animation: the angle variable advances by deltaTime and the seat pitches by
            // sin(angle). Quaternion.EulerAngles takes radians, so the swing spans ±1 radian; for
            // example after π/2 seconds the seat is at 1 radian. The character's local position is
            // pinned to the seat offset.
            if (main.onSwing)
            {
                main.swing_axis += Time.deltaTime * 1;
                main.swing.transform.localRotation = Quaternion.EulerAngles(Mathf.Sin(main.swing_axis), 0, 0);
                transform.localPosition = new Vector3(0, 0, 0);
            }

            if (main.onSwing2)
            {
                main.swing_axis2 += Time.deltaTime * 1;
                main.swing2.transform.localRotation = Quaternion.EulerAngles(Mathf.Sin(main.swing_axis2), 0, 0);
                transform.localPosition = new Vector3(0, -0.8f, 0);
            }

            // Boarding swing 1 parents the character to it at the seat origin; swing 2 uses a −0.8
            // vertical offset and a seated pose.
            if (!main.onSwing && pickupItemObj != null && pickupItemObj.name == "swing")
            {
                if (Main.English)
                {
                    showActionText1("(A)荡秋千");
                }
                else
                {
                    showActionText1("(A)ブランコに乗る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.SetParent(pickupItemObj.transform);
                    transform.localPosition = new Vector3(0, 0, 0);
                    transform.rotation = pickupItemObj.transform.rotation;
                    main.onSwing = true;
                    main.swing_axis = 0;
                }

                return;
            }

            if (!main.onSwing2 && pickupItemObj != null && pickupItemObj.name == "swing2")
            {
                if (Main.English)
                {
                    showActionText1("(A)荡秋千");
                }
                else
                {
                    showActionText1("(A)ブランコに乗る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", true);
                    isSitdown = true;
                    transform.SetParent(pickupItemObj.transform);
                    transform.localPosition = new Vector3(0, -0.8f, 0);
                    transform.rotation = pickupItemObj.transform.rotation;
                    main.onSwing2 = true;
                    main.swing_axis2 = 0;
                }

                return;
            }

            // Pickup money is collected on contact without a button. The int Random.Range excludes
            // its upper bound, so coins give 55–89, dollar bags 115–149 and gold bars 175–209. The
            // object is destroyed and every pickup reference cleared so no stale prompt remains.
            if (pickupItemObj != null && pickupItemObj.name == "Coin")
            {
                playSound(main.se10);
                money += 60 + UnityEngine.Random.Range(-5, 30);
                Destroy(pickupItemObj);
                pickupItemObj = null;
                pickupItem = -1;
                pickupMed = null;
                pickupBuy = null;
                pickupChair = null;
                sunaObj = null;
                triggerItemObj = null;
                return;
            }

            if (pickupItemObj != null && pickupItemObj.name == "Dollar_bag")
            {
                playSound(main.se10);
                money += 120 + UnityEngine.Random.Range(-5, 30);
                Destroy(pickupItemObj);
                pickupItemObj = null;
                pickupItem = -1;
                pickupMed = null;
                pickupBuy = null;
                pickupChair = null;
                sunaObj = null;
                triggerItemObj = null;
                return;
            }

            if (pickupItemObj != null && pickupItemObj.name == "Gold_bar")
            {
                playSound(main.se10);
                money += 180 + UnityEngine.Random.Range(-5, 30);
                Destroy(pickupItemObj);
                pickupItemObj = null;
                pickupItem = -1;
                pickupMed = null;
                pickupBuy = null;
                pickupChair = null;
                sunaObj = null;
                triggerItemObj = null;
                return;
            }

            // The house door teleports 2 units along the door's forward axis (out if main.inRoom,
            // in otherwise), shifted 0.5 to the right.
            if (pickupItemObj != null && pickupItemObj.name == "0door")
            {
                if (main.inRoom)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)走出家门");
                    }
                    else
                    {
                        showActionText1("(A)外に出る");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        transform.position = pickupItemObj.transform.position - pickupItemObj.transform.forward * 2 + pickupItemObj.transform.right * 0.5f;
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("(A)进入房子");
                    }
                    else
                    {
                        showActionText1("(A)家に入る");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 2 + pickupItemObj.transform.right * 0.5f;
                    }
                }

                return;
            }

            // The bed and the sofa snap the character to the parent object's position and rotation
            // and set the sleep or sit pose.
            if (!isSleep && pickupItemObj != null && pickupItemObj.name == "0bed")
            {
                if (Main.English)
                {
                    showActionText1("(A)睡觉");
                }
                else
                {
                    showActionText1("(A)寝る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.position = pickupItemObj.transform.parent.gameObject.transform.position;
                    transform.rotation = pickupItemObj.transform.parent.gameObject.transform.rotation;
                    anim.SetFloat("speed", 0);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Sleep", true);
                    isSitdown = false;
                    isCrouch = false;
                    isSleep = true;
                }

                return;
            }

            if (!isSitdown && pickupItemObj != null && pickupItemObj.name == "0sofa")
            {
                if (Main.English)
                {
                    showActionText1("(A)坐下");
                }
                else
                {
                    showActionText1("(A)座る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.position = pickupItemObj.transform.parent.gameObject.transform.position;
                    transform.rotation = pickupItemObj.transform.parent.gameObject.transform.rotation;
                    anim.SetBool("SitDown", true);
                    anim.SetBool("Crouch", false);
                    isSitdown = true;
                    isCrouch = false;
                }

                return;
            }

            // The held item is put into a school desk only if the desk slot is empty. It is
            // reparented to the desk at a fixed local offset and the hand is cleared.
            if (holdItem != null && pickupItemObj != null && pickupItemObj.name == "schoolDesk")
            {
                if (Main.English)
                {
                    showActionText1("(A)把 " + holdItem.name + " 放在桌子上");
                }
                else
                {
                    showActionText1("(A)机の中に" + holdItem.name + "を入れる");
                }

                if (main.buttonA())
                {
                    desk deskscript = pickupItemObj.transform.parent.GetComponent<desk>();

                    if (deskscript.item == null)
                    {
                        playSound(main.se22);
                        deskscript.item = holdItem;
                        deskscript.item.transform.parent = null;
                        deskscript.item.transform.SetParent(pickupItemObj.transform.parent.gameObject.transform);
                        deskscript.item.transform.localRotation = Quaternion.EulerAngles(0, 0, 0);
                        deskscript.item.transform.localPosition = new Vector3(0, 0.542f, -0.058f);
                        holdItem = null;
                    }
                }

                return;
            }

            if (pickupItemObj != null && pickupItemObj.name == "vaulting horse") // 跳箱
            {
                showActionText1("(A)Tobibako ");

                if (main.buttonA())
                {
                    StartCoroutine(tobibako());
                }

                return;
            }

            // flag is true when another character holds the targeted object in either slot.
            // Generic shop "item" objects and CafeFood-tagged objects are excluded from this
            // check, and the flag later decides between pick up and steal.
            bool flag = false;

            if (pickupItemObj != null && pickupItemObj.name != "item" && pickupItemObj.tag != "CafeFood")
            {
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.chcc[i] == null)
                    {
                        continue;
                    }

                    if (i == playerNo)
                    {
                        continue;
                    }

                    if (Main.chcc[i].holdItem == pickupItemObj)
                    {
                        flag = true;
                        break;
                    }

                    if (Main.chcc[i].holdItem2 == pickupItemObj)
                    {
                        flag = true;
                        break;
                    }
                }
            }

            // Taking a shopping cart removes it from any other holder's hand before equipping it.
            if (holdItem == null && pickupItemObj != null && pickupItemObj.name == "cart")
            {
                if (Main.English)
                {
                    showActionText1("(A)使用购物车 ");
                }
                else
                {
                    showActionText1("(A)カートを使う");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);

                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (Main.chcc[i] == null)
                        {
                            continue;
                        }

                        if (i == playerNo)
                        {
                            continue;
                        }

                        if (Main.chcc[i].holdItem == pickupItemObj)
                        {
                            Main.chcc[i].isItemHave = -1;
                            Main.chcc[i].holdItem = null;
                        }
                    }

                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    itemEquipRightHand(pickupItemObj);
                }

                return;
            }

            // Cafe counter ingredient with empty hands: a new tray is created and parented in
            // front of the character. The hand grips are posed for carrying, the tray counters are
            // reset, and the first ingredient is counted.
            if (pickupItemObj != null && pickupItemObj.tag == "CafeFood2" && holdItem == null)
            {
                if (Main.English)
                {
                    showActionText1("(A)选择 " + pickupItemObj.name + string.Empty);
                }
                else
                {
                    showActionText1("(A)" + pickupItemObj.name + "を選ぶ");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    GameObject fastfood1 = Instantiate((GameObject)Resources.Load("fastFood/tray"), Vector3.zero, Quaternion.identity);
                    fastfood1.name = fastfood1.name.Replace("(Clone)", string.Empty);

                    fastFoodTray = fastfood1;
                    fastFoodTray.transform.parent = gameObject.transform;
                    fastFoodTray.transform.localPosition = new Vector3(0, 1.21f, 0.36f);
                    fastFoodTray.transform.localRotation = Quaternion.Euler(-90f, 90f, 0);

                    holdItem = fastfood1;
                    myTray = holdItem.GetComponent<tray>();

                    BikeRightGrip = FindDeep(fastfood1, "RightGrip");
                    BikeLeftGrip = FindDeep(fastfood1, "LeftGrip");

                    BikeRightGrip.transform.localPosition = new Vector3(0.023f, -0.176f, -0.086f);
                    BikeRightGrip.transform.localRotation = Quaternion.Euler(0.227f, -86.6f, 85.26f);
                    BikeLeftGrip.transform.localPosition = new Vector3(0.016f, 0.183f, -0.056f);
                    BikeLeftGrip.transform.localRotation = Quaternion.Euler(-11.8f, -89.1f, 85.619f);

                    myTray.chease = 0;
                    myTray.steak = 0;
                    myTray.fish = 0;
                    myTray.bun = 0;
                    myTray.bun2 = 0;
                    myTray.step = 0;

                    if (pickupItemObj.name == "cheese")
                    {
                        myTray.chease += 1;
                    }
                    else if (pickupItemObj.name == "chopped_steak")
                    {
                        myTray.steak += 1;
                    }
                    else if (pickupItemObj.name == "fish")
                    {
                        myTray.fish += 1;
                    }
                    else if (pickupItemObj.name == "bun")
                    {
                        myTray.bun += 1;
                    }
                    else if (pickupItemObj.name == "bun2")
                    {
                        myTray.bun2 += 1;
                    }

                    // The loop runs once. It places the first ingredient at step 1, height 1 ×
                    // 0.03 + 0.1 = 0.13, and resets the three previous-food slots.
                    for (int i = 0; i <= 0; i++)
                    {
                        GameObject fastfood3 = Instantiate((GameObject)Resources.Load("fastFood/" + pickupItemObj.name), Vector3.zero, Quaternion.identity);
                        fastfood3.name = fastfood3.name.Replace("(Clone)", string.Empty);
                        fastfood3.transform.parent = fastFoodTray.transform;
                        myTray.step = 1;
                        fastfood3.transform.localPosition = new Vector3(0, 0, myTray.step * 0.03f + 0.1f);
                        fastfood3.transform.localRotation = Quaternion.Euler(0, 0, 0);

                        myTray.food = fastfood3;
                        myTray.preFood = null;
                        myTray.preFood2 = null;
                        myTray.preFood3 = null;
                    }
                }

                return;
            }

            // Adding an ingredient to a held tray increments its counter and step. Drinks go to
            // −0.21 and fries to +0.21 on the tray; other pieces stack at step × 0.035 + 0.1 (step
            // 3 → 0.205), with onion, pickle and tomato jittered up to ±0.06 sideways.
            if (pickupItemObj != null && pickupItemObj.tag == "CafeFood2" && holdItem != null && holdItem.name == "tray")
            {
                if (Main.English)
                {
                    showActionText1("(A)选择 " + pickupItemObj.name + string.Empty);
                }
                else
                {
                    showActionText1("(A)" + pickupItemObj.name + "を選ぶ");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);

                    if (pickupItemObj.name == "cheese")
                    {
                        myTray.chease += 1;
                    }
                    else if (pickupItemObj.name == "chopped_steak")
                    {
                        myTray.steak += 1;
                    }
                    else if (pickupItemObj.name == "fish")
                    {
                        myTray.fish += 1;
                    }
                    else if (pickupItemObj.name == "bun")
                    {
                        myTray.bun += 1;
                    }
                    else if (pickupItemObj.name == "bun2")
                    {
                        myTray.bun2 += 1;
                    }

                    myTray.step++;

                    GameObject fastfood2 = Instantiate((GameObject)Resources.Load("fastFood/" + pickupItemObj.name), Vector3.zero, Quaternion.identity);
                    fastfood2.name = fastfood2.name.Replace("(Clone)", string.Empty);
                    fastfood2.transform.parent = fastFoodTray.transform;

                    Vector3 randpos = Vector3.zero;

                    if (fastfood2.name == "onion" || fastfood2.name == "pickle" || fastfood2.name == "tomatoe")
                    {
                        randpos = new Vector3(UnityEngine.Random.Range(-0.06f, 0.06f), UnityEngine.Random.Range(-0.06f, 0.06f), 0);
                    }

                    if (fastfood2.name == "drink")
                    {
                        fastfood2.transform.localPosition = new Vector3(0, -0.21f, 0);
                    }
                    else if (fastfood2.name == "french_fries")
                    {
                        fastfood2.transform.localPosition = new Vector3(0, 0.21f, 0);
                    }
                    else
                    {
                        fastfood2.transform.localPosition = new Vector3(0, 0, myTray.step * 0.035f + 0.1f) + randpos;
                    }

                    // Integer Random.Range gives a spin of 0–89 degrees.
                    fastfood2.transform.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 90));

                    // The last three pieces are kept as a history. When a third-oldest piece
                    // exists and the middle one is not a loose topping, its Rigidbody and
                    // BoxCollider are removed so the stack beneath stops simulating.
                    myTray.preFood3 = myTray.preFood2;
                    myTray.preFood2 = myTray.preFood;
                    myTray.preFood = fastfood2;

                    if (myTray.preFood3)
                    {
                        if (myTray.preFood2.name != "tomatoe" && myTray.preFood2.name != "pickle" && myTray.preFood2.name != "onion")
                        {
                            Destroy(myTray.preFood3.GetComponent<Rigidbody>());
                            Destroy(myTray.preFood3.GetComponent<BoxCollider>());
                        }
                    }
                }

                return;
            }

            // Cafe food costs 120 and is attached by itemPickup, invoked by name 0.5 later, after
            // the pickup animation has started.
            if (pickupItemObj != null && pickupItemObj.tag == "CafeFood" && holdItem == null && money >= 120)
            {
                if (Main.English)
                {
                    showActionText1("(A)选择 " + pickupItemObj.name + "(咖啡馆)");
                }
                else
                {
                    showActionText1("(A)" + pickupItemObj.name + "を選ぶ(cafe)");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    GameObject fastfood2 = Instantiate((GameObject)Resources.Load("foods/" + pickupItemObj.name), Vector3.zero, Quaternion.identity);
                    fastfood2.name = fastfood2.name.Replace("(Clone)", string.Empty);

                    isItemHave = pickupItem;
                    holdItem = fastfood2;
                    money -= 120;

                    if (Main.English)
                    {
                        pointText("-$1.2", Color.red);
                    }
                    else
                    {
                        pointText("-120円", Color.red);
                    }

                    Invoke("itemPickup", 0.5f);
                }

                return;
            }

            // With a bow in hand, an arrow shop item adds one arrow to the bow's count and mirrors
            // it into main.zanKnife for display. Affordability is checked against pickupBuy.price.
            if (pickupItemObj != null && pickupItemObj.name == "item" && pickupBuy.itemName == "arrow" && holdItem && holdItem.name == "bow")
            {
                if (pickupBuy.price <= money)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                    }
                    else
                    {
                        showActionText1("(A)" + pickupBuy.itemName + "を買う(" + pickupBuy.price + "円)");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        money -= pickupBuy.price;
                        holdItem.GetComponent<ball2>().zansu += 1;
                        main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("钱不够($" + pickupBuy.price / 100 + ")");
                    }
                    else
                    {
                        showActionText1("お金が足りない(" + pickupBuy.price + "円)");
                    }
                }

                return;
            }

            // The same purchase for throwing knives.
            if (pickupItemObj != null && pickupItemObj.name == "item" && pickupBuy.itemName == "ThrowingKnife" && holdItem && holdItem.name == "ThrowingKnife")
            {
                if (pickupBuy.price <= money)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                    }
                    else
                    {
                        showActionText1("(A)" + pickupBuy.itemName + "を買う(" + pickupBuy.price + "円)");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        money -= pickupBuy.price;
                        holdItem.GetComponent<ball2>().zansu += 1;
                        main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("钱不够($" + pickupBuy.price / 100 + ")");
                    }
                    else
                    {
                        showActionText1("お金が足りない(" + pickupBuy.price + "円)");
                    }
                }

                return;
            }

            // General shop purchase with empty hands. The prompt depends on the item name;
            // medicines get a display name from pickupBuy.no (0–9), and that name is also stored
            // on the bought medicine.
            if (pickupItemObj != null && pickupItemObj.name == "item" && holdItem == null)
            {
                if (pickupBuy.price <= money)
                {
                    string product = string.Empty;

                    if (pickupBuy.itemName == "FireWorks")
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            showActionText1("(A)花火を買う(" + pickupBuy.price + "円)");
                        }
                    }

                    if (pickupBuy.itemName == "FireWorks2")
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            showActionText1("(A)花火2を買う(" + pickupBuy.price + "円)");
                        }
                    }

                    if (pickupBuy.itemName == "FireWorks3")
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            showActionText1("(A)花火3を買う(" + pickupBuy.price + "円)");
                        }
                    }

                    if (pickupBuy.itemName == "FireWorks4")
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            showActionText1("(A)花火4を買う(" + pickupBuy.price + "円)");
                        }
                    }

                    if (pickupBuy.itemName == "bullets" && holdItem && isAimWeapon())
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            showActionText1("(A)弾丸を買う(" + pickupBuy.price + "円)");
                        }
                    }
                    else if (pickupBuy.itemName == "medicine")
                    {
                        if (Main.English)
                        {
                            if (pickupBuy.no == 0)
                            {
                                product = "毒药";
                            }
                            else if (pickupBuy.no == 1)
                            {
                                product = "存活液体";
                            }
                            else if (pickupBuy.no == 2)
                            {
                                product = "睡眠液体";
                            }
                            else if (pickupBuy.no == 3)
                            {
                                product = "僵尸液体";
                            }
                            else if (pickupBuy.no == 4)
                            {
                                product = "利尿剂";
                            }
                            else if (pickupBuy.no == 5)
                            {
                                product = "抗僵尸液体";
                            }
                            else if (pickupBuy.no == 6)
                            {
                                product = "饥饿";
                            }
                            else if (pickupBuy.no == 7)
                            {
                                product = "生命恢复";
                            }
                            else if (pickupBuy.no == 8)
                            {
                                product = "冰冻的";
                            }
                            else if (pickupBuy.no == 9)
                            {
                                product = "惊呆的";
                            }

                            showActionText1("(A)买 " + product + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            if (pickupBuy.no == 0)
                            {
                                product = "毒薬";
                            }
                            else if (pickupBuy.no == 1)
                            {
                                product = "蘇生薬";
                            }
                            else if (pickupBuy.no == 2)
                            {
                                product = "睡眠薬";
                            }
                            else if (pickupBuy.no == 3)
                            {
                                product = "ゾンビ薬";
                            }
                            else if (pickupBuy.no == 4)
                            {
                                product = "利尿薬";
                            }
                            else if (pickupBuy.no == 5)
                            {
                                product = "抗ゾンビ薬";
                            }
                            else if (pickupBuy.no == 6)
                            {
                                product = "空腹薬";
                            }
                            else if (pickupBuy.no == 7)
                            {
                                product = "HP回復薬";
                            }
                            else if (pickupBuy.no == 8)
                            {
                                product = "冷凍薬";
                            }
                            else if (pickupBuy.no == 9)
                            {
                                product = "石化薬";
                            }

                            showActionText1("(A)" + product + "を買う(" + pickupBuy.price + "円)");
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)买 " + pickupBuy.itemName + "($" + pickupBuy.price / 100 + ")");
                        }
                        else
                        {
                            if (pickupBuy.itemName == "feed")
                            {
                                showActionText1("(A)餌を買う(" + pickupBuy.price + "円)");
                            }
                            else
                            {
                                showActionText1("(A)" + pickupBuy.itemName + "を買う(" + pickupBuy.price + "円)");
                            }
                        }
                    }

                    // Bullets are special: they need an aim weapon in hand and return afterwards
                    // whether or not they were bought, so no pickup is started.
                    if (main.buttonA())
                    {
                        if (pickupBuy.itemName == "bullets")
                        {
                            if (holdItem && isAimWeapon())
                            {
                                playSound(main.se22);
                                money -= pickupBuy.price;

                                if (Main.shopperNo2 >= 0)
                                {
                                    Main.chcc[Main.shopperNo2].anim.SetTrigger("Greet");
                                    Main.chcc[Main.shopperNo2].money += pickupBuy.price;
                                }

                                if (Main.English)
                                {
                                    pointText("-$" + pickupBuy.price / 100 + "5", Color.red);
                                }
                                else
                                {
                                    pointText("-" + pickupBuy.price + "円", Color.red);
                                }

                                magazine++;
                                holdItem.GetComponent<weapon>().magazine += 1;
                            }

                            return;
                        }

                        // Other purchases charge first, then sellers are paid: barber2 for hair
                        // tickets, clothes2 for clothing tickets and hats, shopperNo2 for
                        // fireworks and medicine. A value of -1 means that seller is absent and
                        // nobody is paid.
                        playSound(main.se22);
                        money -= pickupBuy.price;

                        if (pickupBuy.itemName == "HairTicket")
                        {
                            if (Main.English)
                            {
                                showTalkText("给他们\n美发沙龙的票");
                            }
                            else
                            {
                                showTalkText("渡すと美容院に行くよ");
                            }

                            if (main.barber2 != -1)
                            {
                                Main.chcc[main.barber2].money += pickupBuy.price;
                                Main.chcc[main.barber2].LookAtNow(playerNo);
                                Main.chcc[main.barber2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[main.barber2].showTalkText("Thanks");
                                }
                                else
                                {
                                    Main.chcc[main.barber2].showTalkText("ありがとう");
                                }
                            }
                        }

                        if (pickupBuy.itemName == "HairUndoTicket")
                        {
                            if (Main.English)
                            {
                                showTalkText("给他们\n发型消失的票");
                            }
                            else
                            {
                                showTalkText("渡すと髪型元に戻るよ");
                            }

                            if (main.barber2 != -1)
                            {
                                Main.chcc[main.barber2].money += pickupBuy.price;
                                Main.chcc[main.barber2].LookAtNow(playerNo);
                                Main.chcc[main.barber2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[main.barber2].showTalkText("Thanks");
                                }
                                else
                                {
                                    Main.chcc[main.barber2].showTalkText("ありがとう");
                                }
                            }
                        }

                        if (pickupBuy.itemName == "ClothTicket")
                        {
                            if (Main.English)
                            {
                                showTalkText("给他们去\n服装店的票");
                            }
                            else
                            {
                                showTalkText("渡すと洋服屋に行くよ");
                            }

                            if (main.clothes2 != -1)
                            {
                                Main.chcc[main.clothes2].money += pickupBuy.price;
                                Main.chcc[main.clothes2].LookAtNow(playerNo);
                                Main.chcc[main.clothes2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[main.clothes2].showTalkText("谢谢");
                                }
                                else
                                {
                                    Main.chcc[main.clothes2].showTalkText("ありがとう");
                                }
                            }
                        }

                        if (pickupBuy.itemName == "ClothUndoTicket")
                        {
                            if (Main.English)
                            {
                                showTalkText("给她们\n撤销衣服的票");
                            }
                            else
                            {
                                showTalkText("渡すと服装が元に戻るよ");
                            }

                            if (main.clothes2 != -1)
                            {
                                Main.chcc[main.clothes2].money += pickupBuy.price;
                                Main.chcc[main.clothes2].LookAtNow(playerNo);
                                Main.chcc[main.clothes2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[main.clothes2].showTalkText("谢谢");
                                }
                                else
                                {
                                    Main.chcc[main.clothes2].showTalkText("ありがとう");
                                }
                            }
                        }

                        // Hats load from the hats folder and take the shop's item number as their
                        // id.
                        if (main.isHat(pickupBuy.itemName))
                        {
                            GameObject fastfood4 = Instantiate((GameObject)Resources.Load("hats/" + pickupBuy.itemName), Vector3.zero, Quaternion.identity);
                            fastfood4.name = fastfood4.name.Replace("(Clone)", string.Empty);

                            isItemHave = pickupBuy.no;
                            holdItem = fastfood4;

                            if (main.clothes2 != -1)
                            {
                                Main.chcc[main.clothes2].money += pickupBuy.price;
                                Main.chcc[main.clothes2].LookAtNow(playerNo);
                                Main.chcc[main.clothes2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[main.clothes2].showTalkText("谢谢");
                                }
                                else
                                {
                                    Main.chcc[main.clothes2].showTalkText("ありがとう");
                                }
                            }
                        }
                        else if (pickupBuy.itemName == "FireWorks" || pickupBuy.itemName == "FireWorks2" || pickupBuy.itemName == "FireWorks3" || pickupBuy.itemName == "FireWorks4")
                        {
                            GameObject fastfood2 = Instantiate((GameObject)Resources.Load("FireWorks"), Vector3.zero, Quaternion.identity);
                            fastfood2.name = fastfood2.name.Replace("(Clone)", string.Empty);
                            holdItem = fastfood2;

                            if (pickupBuy.itemName == "FireWorks")
                            {
                                fastfood2.GetComponent<FireWorks>().type = 1;
                            }

                            if (pickupBuy.itemName == "FireWorks2")
                            {
                                fastfood2.GetComponent<FireWorks>().type = 2;
                            }

                            if (pickupBuy.itemName == "FireWorks3")
                            {
                                fastfood2.GetComponent<FireWorks>().type = 3;
                            }

                            if (pickupBuy.itemName == "FireWorks4")
                            {
                                fastfood2.GetComponent<FireWorks>().type = 4;
                            }

                            if (Main.English)
                            {
                                showTalkText("放烟花后\n5秒钟内发射");
                            }
                            else
                            {
                                showTalkText("落とすと5秒後に\n花火打ち上げ");
                            }

                            if (Main.shopperNo2 >= 0)
                            {
                                Main.chcc[Main.shopperNo2].money += pickupBuy.price;
                                Main.chcc[Main.shopperNo2].anim.SetTrigger("Greet");

                                if (Main.English)
                                {
                                    Main.chcc[Main.shopperNo2].showTalkText("Thanks");
                                }
                                else
                                {
                                    Main.chcc[Main.shopperNo2].showTalkText("ありがとう");
                                }
                            }
                        }
                        else
                        {
                            // Other items load from foods/ (Beer, Watermelon, IceCream), foods2/
                            // (apple, banana, icecream) or the Resources root.
                            string dir = string.Empty;

                            if (pickupBuy.itemName == "Beer" || pickupBuy.itemName == "Watermelon" || pickupBuy.itemName == "IceCream")
                            {
                                dir = "foods/";
                            }
                            else if (pickupBuy.itemName == "apple" || pickupBuy.itemName == "banana" || pickupBuy.itemName == "icecream")
                            {
                                dir = "foods2/";
                            }

                            GameObject thing = Instantiate((GameObject)Resources.Load(dir + pickupBuy.itemName), Vector3.zero, Quaternion.identity);
                            thing.name = thing.name.Replace("(Clone)", string.Empty);
                            isItemHave = pickupBuy.no;
                            holdItem = thing;

                            if (pickupBuy.itemName == "ClothTicket")
                            {
                                holdItem.GetComponent<Ticket>().no = pickupBuy.no;
                            }

                            // A bought throwing knife starts with one knife and enables the
                            // crosshairs; gunfire is found by name inside the prefab.
                            if (pickupBuy.itemName == "ThrowingKnife")
                            {
                                holdItem.GetComponent<ball2>().zansu = 1;
                                main.zanKnife = 1;
                                gunfire = FindDeep(holdItem, "gunFire").transform;
                                crosshair.enabled = true;
                                crosshair2.enabled = true;
                            }

                            if (pickupBuy.itemName == "medicine")
                            {
                                Medicine medi = thing.GetComponent<Medicine>();

                                medi.name = product;
                                medi.no = pickupBuy.no;
                                medi.empty = false;

                                if (Main.shopperNo2 >= 0)
                                {
                                    Main.chcc[Main.shopperNo2].money += pickupBuy.price;
                                    Main.chcc[Main.shopperNo2].anim.SetTrigger("Greet");
                                }
                            }
                        }

                        // The new item is attached by itemPickup half a second later.
                        Invoke("itemPickup", 0.5f);
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("钱不够($" + pickupBuy.price / 100 + ")");
                    }
                    else
                    {
                        showActionText1("お金が足りない(" + pickupBuy.price + "円)");
                    }
                }

                return;
            }

            // Classroom chair with no reservation. Sitting on one's own chair completes mission 0
            // and stores a carried bag (bag, bag2, bag3) on the desk at a fixed offset, whichever
            // slot holds it.
            if (pickupItem >= 0 && pickupItemObj != null && pickupItemObj.name == "Chair" && !isAnime("SitDown") && pickupChair != null && pickupChair.reserveNo == -1)
            {
                if (Main.Spanish)
                {
                    showActionText1("(A)坐下");
                }
                else if (Main.English)
                {
                    showActionText1("(A)坐下");
                }
                else
                {
                    showActionText1("(A)座る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);

                    if (pickupItemObj == myChair)
                    {
                        main.SetMissionComplete(0);

                        if (holdItem != null && holdItem.name == "bag")
                        {
                            holdItem.transform.SetParent(myDesk.transform);
                            holdItem.transform.localPosition = new Vector3(0.39f, 0.055f, 0.0018f);
                            holdItem.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                            holdItem = null;
                            isItemHave = -1;
                        }
                        else if (holdItem2 != null && holdItem2.name == "bag")
                        {
                            holdItem2.transform.SetParent(myDesk.transform);
                            holdItem2.transform.localPosition = new Vector3(0.39f, 0.055f, 0.0018f);
                            holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                            holdItem2 = null;
                            isItemHave2 = -1;
                        }

                        if (holdItem != null && holdItem.name == "bag2")
                        {
                            holdItem.transform.SetParent(myDesk.transform);
                            holdItem.transform.localPosition = new Vector3(0.3168f, 0.2237f, 0.004f);
                            holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                            holdItem = null;
                            isItemHave = -1;
                        }
                        else if (holdItem2 != null && holdItem2.name == "bag2")
                        {
                            holdItem2.transform.SetParent(myDesk.transform);
                            holdItem2.transform.localPosition = new Vector3(0.3168f, 0.2237f, 0.004f);
                            holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                            holdItem2 = null;
                            isItemHave2 = -1;
                        }

                        if (holdItem != null && holdItem.name == "bag3")
                        {
                            holdItem.transform.SetParent(myDesk.transform);
                            holdItem.transform.localPosition = new Vector3(0.368f, 0.379f, 0.004f);
                            holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                            holdItem = null;
                            isItemHave = -1;
                        }
                        else if (holdItem2 != null && holdItem2.name == "bag3")
                        {
                            holdItem2.transform.SetParent(myDesk.transform);
                            holdItem2.transform.localPosition = new Vector3(0.368f, 0.379f, 0.004f);
                            holdItem2.transform.localRotation = Quaternion.Euler(new Vector3(-86.1f, 92.26f, -90.85f));
                            holdItem2 = null;
                            isItemHave2 = -1;
                        }
                    }

                    if (isAimWeapon())
                    {
                        AimWeaponOff();
                    }

                    // The chair is reserved for this character before sitting. The pose is SitDown
                    // for draws below 7000 of 10000 (70%) and SitDown2 otherwise.
                    pickupChair.reserveNo = no;
                    lastSittingChair = pickupChair;
                    transform.position = pickupItemObj.transform.position;
                    transform.rotation = pickupItemObj.transform.rotation;
                    anim.SetFloat("speed", 0);
                    anim.SetBool("Crouch", false);
                    isCrouch = false;

                    if (UnityEngine.Random.Range(0, 10000) < 7000)
                    {
                        anim.SetBool("SitDown", true);
                    }
                    else
                    {
                        anim.SetBool("SitDown2", true);
                    }

                    isSitdown = true;

                    // At a cafe chair with empty hands and at least 150, a random order is picked
                    // from CafeFood or CafeFood2 according to the chair type, and cafeState 2
                    // marks this character as a waiting customer.
                    if (holdItem == null && money >= 150 && pickupItemObj.tag == "CafeChair")
                    {
                        chair chaira = pickupItemObj.GetComponent<chair>();

                        if (chaira.type == 0)
                        {
                            int num = UnityEngine.Random.Range(0, main.CafeFood.Length);
                            cafeOrder = main.CafeFood[num].name;
                        }
                        else
                        {
                            int num = UnityEngine.Random.Range(0, main.CafeFood2.Length);
                            cafeOrder = main.CafeFood2[num].name;
                        }

                        cafeTargeted = -1;
                        cafeState = 2;
                        cafeType = chaira.type;

                        string mes = cafeOrder;

                        if (!Main.English)
                        {
                            if (cafeOrder == "burger")
                            {
                                mes = "バーガー";
                            }
                            else if (cafeOrder == "cheese_burger")
                            {
                                mes = "チーズバーガー";
                            }
                            else if (cafeOrder == "double_burger")
                            {
                                mes = "ダブルバーガー";
                            }
                            else if (cafeOrder == "double_cheese_burger")
                            {
                                mes = "ダブルチーズ\nバーガー";
                            }
                            else if (cafeOrder == "fish_burger")
                            {
                                mes = "フィッシュ\nバーガー";
                            }
                        }

                        if (Main.English)
                        {
                            showTalkText("我想要 " + cafeOrder);
                        }
                        else
                        {
                            showTalkText(mes + "\nを頂戴");
                        }
                    }
                }

                return;
            }

            // While skiing, A dismounts: unparents, re-enables the controller and drops the ski
            // Rigidbody reference.
            if (isSki)
            {
                if (Main.English)
                {
                    showActionText2("(A)下车");
                }
                else
                {
                    showActionText2("(A)ボードを降りる");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.parent = null;
                    isSki = false;
                    cc.enabled = true;
                    skiRb = null;
                }

                return;
            }

            // The barber chair works when no one is in it (barber -1) and a barber is present
            // (barber2 set). The character is moved to a fixed world position and registered as
            // the customer.
            if (pickupItemObj != null && pickupItemObj.name == "BarberChair" && !isAnime("SitDown") && main.barber == -1 && main.barber2 != -1)
            {
                if (Main.English)
                {
                    showActionText1("(A)换发型");
                }
                else
                {
                    showActionText1("(A)髪型を変える");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    transform.position = new Vector3(-28.7f, 0.15f, 58.52f);
                    transform.rotation = pickupItemObj.transform.rotation;
                    anim.SetFloat("speed", 0);
                    anim.SetBool("Crouch", false);
                    isCrouch = false;
                    anim.SetBool("SitDown", true);
                    isSitdown = true;
                    main.barber = no;
                }

                return;
            }

            // Clothing counter with a ClothTicket and a barber for clothes present; the change
            // applies for models 0 and 1. Ticket number 0 means random: sex 0 redraws until the
            // value is below 13 or at least 30 (so 0–12 or 30–47), sex 1 picks 0–10. Other numbers
            // map through getTicket2CosNo.
            if (pickupItemObj != null && pickupItemObj.name == "wait3" && main.clothes2 != -1 && holdItem != null && holdItem.name == "ClothTicket")
            {
                if (Main.English)
                {
                    showActionText1("(A)换衣服");
                }
                else
                {
                    showActionText1("(A)着替える");
                }

                if (main.buttonA() && model <= 1)
                {
                    playSound(main.se22);
                    Ticket tic = holdItem.GetComponent<Ticket>();
                    int num = 0;

                    if (tic != null)
                    {
                        num = tic.no;
                    }

                    if (num == 0)
                    {
                        if (sex == 0)
                        {
                            while (true)
                            {
                                cosNo = UnityEngine.Random.Range(0, 48);
                                if (cosNo < 13 || cosNo >= 30)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            cosNo = UnityEngine.Random.Range(0, 11);
                        }
                    }
                    else
                    {
                        cosNo = main.getTicket2CosNo(num, model);
                    }

                    if (holdItem != null)
                    {
                        // The ticket object is destroyed after use and the new outfit applied
                        // through setupHair.
                        Destroy(holdItem);
                    }

                    main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);

                    if (main.clothes2 != -1)
                    {
                        Main.chcc[main.clothes2].LookAtNow(playerNo);
                        Main.chcc[main.clothes2].anim.SetTrigger("Greet");

                        if (Main.English)
                        {
                            Main.chcc[main.clothes2].showTalkText("你穿上\n很好看");
                        }
                        else
                        {
                            Main.chcc[main.clothes2].showTalkText("似合います");
                        }
                    }
                }

                return;
            }

            // Toggles a tail on character 2. Models 2 and above attach it to RootPart1_M, others
            // to Hips, each with its own offset; an existing tail is removed instead.
            if (pickupItemObj != null && pickupItemObj.name == "tail")
            {
                if (Main.English)
                {
                    showActionText1("(A)tail");
                }
                else
                {
                    showActionText1("(A)しっぽ");
                }

                if (main.buttonA())
                {
                    GameObject tale = FindDeep2(Main.ch[2], "tail");

                    if (tale == null)
                    {
                        playSound(main.se22);
                        GameObject fastfood1 = Instantiate((GameObject)Resources.Load("tail"));
                        fastfood1.name = fastfood1.name.Replace("(Clone)", string.Empty);

                        if (model >= 2)
                        {
                            fastfood1.transform.SetParent(FindDeep(Main.ch[2], "RootPart1_M").transform);
                            fastfood1.transform.localPosition = new Vector3(0.327f, 0.237f, -0.003f);
                            fastfood1.transform.localRotation = Quaternion.Euler(new Vector3(45, 90, 0));
                        }
                        else
                        {
                            fastfood1.transform.SetParent(FindDeep(Main.ch[2], "Hips").transform);
                            fastfood1.transform.localPosition = new Vector3(0, 0.438f, -0.032f);
                            fastfood1.transform.localRotation = Quaternion.Euler(new Vector3(0, -180, 0));
                        }
                    }
                    else
                    {
                        playSound(main.se22);
                        Destroy(tale);
                    }
                }

                return;
            }

            // The soccer ball is dribbled rather than picked up. It becomes kinematic and is
            // parented 0.15 above the character's origin, and its gunFire child is used as the
            // launch point.
            if (holdItem == null && pickupItemObj != null && pickupItemObj.name == "sball" && holdItem != pickupItemObj && holdItem2 != pickupItemObj && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)运球");
                }
                else
                {
                    showActionText1("(A)ドリブル");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    holdItem.GetComponent<Rigidbody>().isKinematic = true;
                    holdItem.transform.parent = gameObject.transform;
                    holdItem.transform.localPosition = new Vector3(0, 0.15f, 0);
                    gunfire = FindDeep(holdItem, "gunFire").transform;
                    crosshair.enabled = true;
                    crosshair2.enabled = true;
                }

                return;
            }

            // Basketballs and volleyballs are picked up with the normal animation; the crosshairs
            // are enabled for aiming shots.
            if (holdItem == null && pickupItemObj != null)
            {
                if (pickupItemObj.name == "bball" || pickupItemObj.name == "vball")
                {
                    if (holdItem != pickupItemObj && holdItem2 != pickupItemObj && !flag)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)拿起球");
                        }
                        else
                        {
                            showActionText1("(A)ボールを拾う");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);
                            anim.SetBool("SitDown", false);
                            anim.SetTrigger("Pickup");
                            isItemHave = pickupItem;
                            holdItem = pickupItemObj;
                            Invoke("itemPickup", 0.5f);

                            gunfire = FindDeep(holdItem, "gunFire").transform;
                            crosshair.enabled = true;
                            crosshair2.enabled = true;
                        }

                        return;
                    }
                }
            }

            if (holdItem == null && pickupItemObj != null && pickupItemObj.name == "Racket" && holdItem != pickupItemObj && holdItem2 != pickupItemObj && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)捡球拍");
                }
                else
                {
                    showActionText1("(A)ラケットを拾う");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    Invoke("itemPickup", 0.5f);
                    gunfire = FindDeep(holdItem, "gunFire").transform;
                    crosshair.enabled = true;
                    crosshair2.enabled = true;
                }

                return;
            }

            if (holdItem == null && pickupItemObj != null && pickupItemObj.name == "Wand" && holdItem != pickupItemObj && holdItem2 != pickupItemObj && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)捡起 " + pickupItemObj.name);
                }
                else
                {
                    showActionText1("(A)" + pickupItemObj.name + "を拾う");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    Invoke("itemPickup", 0.5f);
                    gunfire = FindDeep(holdItem, "gunFire").transform;
                    crosshair.enabled = true;
                    crosshair2.enabled = true;
                }

                return;
            }

            // Picking up throwing knives or a bow copies their remaining count into main.zanKnife.
            if (pickupItemObj != null && pickupItemObj.name == "ThrowingKnife" && holdItem == null && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)捡起扔刀");
                }
                else
                {
                    showActionText1("(A)投げナイフを拾う");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    Invoke("itemPickup", 0.5f);
                    main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    gunfire = FindDeep(holdItem, "gunFire").transform;
                    crosshair.enabled = true;
                    crosshair2.enabled = true;
                }

                return;
            }

            // With knives already in hand, a dropped knife stack is merged into the held one and
            // destroyed. Arrows for a held bow are merged the same way.
            if (pickupItemObj != null && pickupItemObj.name == "ThrowingKnife" && holdItem && holdItem.name == "ThrowingKnife" && holdItem != pickupItemObj && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)恢复投掷刀");
                }
                else
                {
                    showActionText1("(A)投げナイフを補充");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    holdItem.GetComponent<ball2>().zansu += pickupItemObj.GetComponent<ball2>().zansu;
                    main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    Destroy(pickupItemObj);
                    pickupItem = -1;
                    pickupItemObj = null;
                }

                return;
            }

            if (pickupItemObj != null && pickupItemObj.name == "bow" && holdItem == null && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)拿起弓");
                }
                else
                {
                    showActionText1("(A)弓を拾う");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    isItemHave = pickupItem;
                    holdItem = pickupItemObj;
                    Invoke("itemPickup", 0.5f);
                    main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    gunfire = FindDeep(holdItem, "gunFire").transform;
                    crosshair.enabled = true;
                    crosshair2.enabled = true;
                }

                return;
            }

            if (pickupItemObj != null && pickupItemObj.name == "arrow" && holdItem && holdItem.name == "bow" && holdItem != pickupItemObj && !flag)
            {
                if (Main.English)
                {
                    showActionText1("(A)重新装箭");
                }
                else
                {
                    showActionText1("(A)矢を補充");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetTrigger("Pickup");
                    holdItem.GetComponent<ball2>().zansu += pickupItemObj.GetComponent<ball2>().zansu;
                    main.zanKnife = holdItem.GetComponent<ball2>().zansu;
                    Destroy(pickupItemObj);
                    pickupItem = -1;
                    pickupItemObj = null;
                }

                return;
            }

            // A ski board can be ridden (A), which parents the character to it and enables its
            // trail, or carried (B), when no ski is held in either slot.
            if (!isSki)
            {
                if (pickupItemObj != null && pickupItemObj.name == "Ski" && holdItem != pickupItemObj && holdItem2 != pickupItemObj)
                {
                    if (holdItem == null || (holdItem && holdItem.name != "Ski"))
                    {
                        if (holdItem2 == null || (holdItem2 && holdItem2.name != "Ski"))
                        {
                            if (Main.English)
                            {
                                showActionText1("登陆\n(A)骑行 (B)捡起");
                            }
                            else
                            {
                                showActionText1("ボード\n(A)乗る (B)拾う");
                            }

                            if (main.buttonA())
                            {
                                skiTrail = FindDeep(pickupItemObj, "SkiTrail").GetComponent<TrailRenderer>();
                                skiTrail.enabled = true;
                                playSound(main.se22);

                                anim.SetFloat("speed", 0);
                                pickupItemObj.transform.rotation = transform.rotation;
                                transform.SetParent(pickupItemObj.transform);
                                transform.localPosition = Vector3.zero;
                                transform.localRotation = Quaternion.identity;

                                skiRb = pickupItemObj.GetComponent<Rigidbody>();

                                isSki = true;
                            }
                            else if (main.buttonB())
                            {
                                skiTrail = FindDeep(pickupItemObj, "SkiTrail").GetComponent<TrailRenderer>();
                                skiTrail.enabled = false;
                                playSound(main.se22);
                                anim.SetBool("SitDown", false);
                                anim.SetTrigger("Pickup");
                                isItemHave = pickupItem;
                                holdItem = pickupItemObj;
                                Invoke("itemPickup", 0.5f);
                            }

                            return;
                        }
                    }
                }
            }

            // General pickup of an item that is not in either slot. Items held by others can be
            // stolen unless they are bags or tickets. noPickup is an extra gate whose rule lives
            // elsewhere.
            if (pickupItem >= 0 && holdItem == null && pickupItemObj != null && pickupItemObj != holdItem && pickupItemObj != holdItem2)
            {
                if (!flag || (pickupItemObj.name != "bag" && pickupItemObj.name != "bag2" && pickupItemObj.name != "bag3" && pickupItemObj.name != "HairTicket" && pickupItemObj.name != "ClothTicket"))
                {
                    if (noPickup())
                    {
                        if (flag)
                        {
                            if (Main.Spanish)
                            {
                                showActionText1("(B)偷窃 " + pickupItemObj.name);
                            }
                            else if (Main.English)
                            {
                                showActionText1("(B)偷窃" + pickupItemObj.name);
                            }
                            else
                            {
                                showActionText1("(B)盗む " + pickupItemObj.name);
                            }
                        }
                        else if (pickupItemObj.name == "chair")
                        {
                            if (Main.Spanish)
                            {
                                showActionText1("(A)恢复" + pickupItemObj.name + "\n(B)坐下");
                            }
                            else if (Main.English)
                            {
                                showActionText1("(A)捡起 " + pickupItemObj.name + "\n(B)坐下");
                            }
                            else
                            {
                                showActionText1("(A)椅子を拾う\n(B)座る");
                            }

                            // B on a loose chair sits on it 0.3 in front, without picking it up.
                            if (main.buttonB() && !flag)
                            {
                                playSound(main.se22);
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.3f;
                                transform.rotation = pickupItemObj.transform.rotation;
                                anim.SetFloat("speed", 0);
                                anim.SetBool("Crouch", false);
                                isCrouch = false;
                                isSitdown = true;
                                anim.SetBool("SitDown", true);
                            }
                        }
                        else if (pickupItemObj.name == "medicine" && pickupMed != null)
                        {
                            if (Main.Spanish)
                            {
                                showActionText1("(A)收集 " + pickupMed.name);
                            }
                            else if (Main.English)
                            {
                                showActionText1("(A)捡起 " + pickupMed.name);
                            }
                            else
                            {
                                showActionText1("(A)拾う " + pickupMed.name);
                            }
                        }
                        else
                        {
                            if (Main.Spanish)
                            {
                                showActionText1("(A)收集 " + pickupItemObj.name);
                            }
                            else if (Main.English)
                            {
                                showActionText1("(A)捡起 " + pickupItemObj.name);
                            }
                            else
                            {
                                showActionText1("(A)拾う " + pickupItemObj.name);
                            }
                        }

                        // Before picking up, the holder list is scanned again and the press is
                        // ignored if anyone holds the item.
                        if (main.buttonA() && !flag)
                        {
                            for (int i = 0; i < Main.ch.Count; i++)
                            {
                                if (Main.chcc[i] == null)
                                {
                                    continue;
                                }

                                if (Main.chcc[i].holdItem == pickupItemObj)
                                {
                                    return;
                                }

                                if (Main.chcc[i].holdItem2 == pickupItemObj)
                                {
                                    return;
                                }
                            }

                            playSound(main.se22);
                            anim.SetBool("SitDown", false);

                            // An item inside a desk02 is removed from the desk's slot so the desk
                            // can accept another.
                            if (pickupItemObj.transform.parent != null && pickupItemObj.transform.parent.gameObject != null && pickupItemObj.transform.parent.gameObject.name == "desk02")
                            {
                                desk deskscript = pickupItemObj.transform.parent.GetComponent<desk>();

                                if (deskscript != null)
                                {
                                    deskscript.item = null;
                                }
                            }

                            anim.SetTrigger("Pickup");
                            isItemHave = pickupItem;
                            holdItem = pickupItemObj;
                            Invoke("itemPickup", 0.5f);

                            // Some items show a hint message when picked up; the syringe also
                            // caches its component.
                            if (holdItem.name == "syringe")
                            {
                                syr = holdItem.GetComponent<Syringe>();

                                if (Main.English)
                                {
                                    showMessage("你可以在吸完药后注射");
                                }
                                else
                                {
                                    showMessage("薬液を注射器で吸えば注射できる");
                                }
                            }

                            if (holdItem.name == "medicine")
                            {
                                if (Main.English)
                                {
                                    showMessage("你可以在吸完药后注射");
                                }
                                else
                                {
                                    showMessage("薬液を注射器で吸えば注射できる");
                                }
                            }

                            if (holdItem.name == "Cauldron")
                            {
                                if (Main.English)
                                {
                                    showMessage("你可以把僵尸同学还原成人类");
                                }
                                else
                                {
                                    showMessage("ゾンビ同級生を人間に戻せる");
                                }
                            }

                            if (holdItem.name == "Axe")
                            {
                                if (Main.English)
                                {
                                    showMessage("你可以用斧头攻击爬虫僵尸");
                                }
                                else
                                {
                                    showMessage("斧なら這いずるゾンビを攻撃できる");
                                }
                            }

                            if (holdItem.name == "Pistol")
                            {
                                if (Main.English)
                                {
                                    showMessage("如果你给手枪，同学们会攻击僵尸");
                                }
                                else
                                {
                                    showMessage("ピストルを渡せば同級生も戦う");
                                }
                            }

                            if (holdItem.name == "M4_Rifle")
                            {
                                if (Main.English)
                                {
                                    showMessage("你可以在学校商店里买到多余的子弹");
                                }
                                else
                                {
                                    showMessage("追加弾丸は売店で買えます");
                                }
                            }

                            if (holdItem.name == "Mk98")
                            {
                                if (Main.English)
                                {
                                    showMessage("你可以使用望远镜");
                                }
                                else
                                {
                                    showMessage("スコープで遠くを狙撃できます");
                                }
                            }

                            if (holdItem.name == "ThrowingKnife")
                            {
                                if (Main.English)
                                {
                                    showMessage("投掷后你可以补货");
                                }
                                else
                                {
                                    showMessage("投げた後ひろって補充できる");
                                }
                            }

                            // Picking up a gun starts aiming; picking up a gun or a swing weapon
                            // removes the umbrella.
                            if (isAimWeapon())
                            {
                                if (kasa != null)
                                {
                                    Destroy(kasa);
                                }

                                AimWeaponOn();
                            }

                            if (isSwingWeapon())
                            {
                                if (kasa != null)
                                {
                                    Destroy(kasa);
                                }
                            }
                        }

                        // Stealing (B): the owner protests, lowers its evaluation of this
                        // character by 30 and looks at the thief. Ids below 100 complete mission
                        // 5, and the item leaves whichever slot the owner had it in.
                        if (main.buttonB() && flag)
                        {
                            for (int i = 0; i < Main.ch.Count; i++)
                            {
                                if (Main.chcc[i] == null)
                                {
                                    continue;
                                }

                                if (i == playerNo)
                                {
                                    continue;
                                }

                                if (Main.chcc[i].holdItem == pickupItemObj || Main.chcc[i].holdItem2 == pickupItemObj)
                                {
                                    playSound(main.se22);

                                    if (Main.English)
                                    {
                                        Main.chcc[i].showTalkText("我永远不会原谅你");
                                    }
                                    else
                                    {
                                        Main.chcc[i].showTalkText("ゆるせない！");
                                    }

                                    if (pickupItem < 100)
                                    {
                                        main.SetMissionComplete(5);
                                    }

                                    Main.chcc[i].sendEval0(no, -30f);
                                    Main.chcc[i].LookAtNow(no);

                                    if (Main.chcc[i].holdItem == pickupItemObj)
                                    {
                                        Main.chcc[i].isItemHave = -1;
                                        Main.chcc[i].holdItem = null;
                                    }
                                    else if (Main.chcc[i].holdItem2 == pickupItemObj)
                                    {
                                        Main.chcc[i].isItemHave2 = -1;
                                        Main.chcc[i].holdItem2 = null;
                                    }

                                    isItemHave = pickupItem;
                                    holdItem = pickupItemObj;
                                    itemEquipRightHand(pickupItemObj);

                                    if (holdItem.name == "syringe")
                                    {
                                        syr = holdItem.GetComponent<Syringe>();
                                    }

                                    if (isAimWeapon())
                                    {
                                        AimWeaponOn();
                                    }

                                    // The owner's hat or cat-ear indicator is reset when the
                                    // stolen item is one.
                                    if (Main.chcc[i].hatNo > 0)
                                    {
                                        if (main.isHat(holdItem.name))
                                        {
                                            Main.chcc[i].hatNo = 0;
                                        }
                                    }

                                    if (Main.chcc[i].nekoMimi > 0)
                                    {
                                        if (main.isNekoMimi(holdItem.name))
                                        {
                                            Main.chcc[i].nekoMimi = 0;
                                        }
                                    }

                                    // If the owner is a teacher, or this character's own type is
                                    // 48 or 46, the owner switches to state 4 with captureReason 4
                                    // and this character as the culprit.
                                    if (isTeacher(Main.chcc[i].type) || type == 48 || type == 46)
                                    {
                                        Main.chcc[i].murderNo = playerNo;
                                        Main.chcc[i].state = 4;
                                        Main.chcc[i].captureReason = 4;
                                        Main.chcc[i].newGoal();
                                    }

                                    return;
                                }
                            }
                        }

                        return;
                    }
                }
            }

            // Holding a syringe at a medicine bottle, A draws it up: name and number are copied,
            // the syringe is marked loaded, its material switches to syringeMat[1], and the bottle
            // is destroyed and cleared from the pickup references.
            if (pickupItem >= 0 && holdItem != null && holdItem.name == "syringe" && pickupItemObj != null && pickupItemObj.name == "medicine")
            {
                if (Main.Spanish)
                {
                    showActionText1("(A)吸 " + pickupMed.name);
                }
                else if (Main.English)
                {
                    showActionText1("(A)吸 " + pickupMed.name);
                }
                else
                {
                    showActionText1("(A)吸う " + pickupMed.name);
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    holdItem.GetComponent<Syringe>().mname = pickupMed.name;
                    holdItem.GetComponent<Syringe>().no = pickupMed.no;
                    holdItem.GetComponent<Syringe>().empty = false;

                    if (Main.English)
                    {
                        showTalkText("我吸了 " + pickupMed.name + "\n用的我的注射器");
                    }
                    else
                    {
                        showTalkText(pickupMed.name + "を吸った");
                    }

                    MeshRenderer rend = holdItem.GetComponent<MeshRenderer>();
                    Material oldMat = rend.material;

                    rend.material = main.syringeMat[1];

                    Destroy(pickupItemObj.gameObject);
                    pickupItem = -1;
                    pickupItemObj = null;
                    pickupMed = null;
                }

                return;
            }

            // With one item in hand and storage empty, a new pickup moves the current item to the
            // torso and equips the new one.
            if (pickupItem >= 0 && holdItem != null && holdItem2 == null && holdItem.name != "cart")
            {
                if (noPickup() && !flag && pickupItemObj != holdItem && pickupItemObj != holdItem2)
                {
                    if (Main.Spanish)
                    {
                        showActionText1("(A)收集 " + pickupItemObj.name);
                    }
                    else if (Main.English)
                    {
                        showActionText1("(A)捡起 " + pickupItemObj.name);
                    }
                    else
                    {
                        showActionText1("(A)拾う " + pickupItemObj.name);
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);

                        if (isAimWeapon())
                        {
                            AimWeaponOff();
                        }

                        isItemHave2 = isItemHave;
                        holdItem2 = holdItem;
                        itemEquipTorso(holdItem);
                        isItemHave = pickupItem;
                        holdItem = pickupItemObj;
                        itemEquipRightHand(pickupItemObj);

                        if (holdItem.name == "syringe")
                        {
                            syr = holdItem.GetComponent<Syringe>();
                        }

                        if (isAimWeapon())
                        {
                            AimWeaponOn();
                        }
                    }

                    return;
                }
            }

            // Claw machines 0–2 are driven by crawState: 0 with at least 50 starts play for 50
            // (A), 1 moves right (B → 2), 2 drops the claw (A → 3). State 0 with less than 50
            // shows the price.
            if (pickupItemObj != null)
            {
                int toycraw = -1;

                if (pickupItemObj.name == "toycraw")
                {
                    toycraw = 0;
                }

                if (pickupItemObj.name == "toycraw2")
                {
                    toycraw = 1;
                }

                if (pickupItemObj.name == "toycraw3")
                {
                    toycraw = 2;
                }

                if (toycraw >= 0 && toycraw <= 2)
                {
                    if (main.craw[toycraw].crawState == 2)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)下");
                        }
                        else
                        {
                            showActionText1("(A)↓降下");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);
                            main.craw[toycraw].crawState = 3;
                        }

                        return;
                    }
                    else if (main.craw[toycraw].crawState == 1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(B)向右");
                        }
                        else
                        {
                            showActionText1("(B)→右");
                        }

                        if (main.buttonB())
                        {
                            playSound(main.se22);
                            main.craw[toycraw].crawState = 2;
                        }

                        return;
                    }
                    else if (main.craw[toycraw].crawState == 0 && Main.chcc[playerNo].money >= 50)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)向前($0.5)");
                        }
                        else
                        {
                            showActionText1("(A)↑前進(50円)");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se11);
                            Main.chcc[playerNo].money -= 50;
                            StartCoroutine(main.craw[toycraw].ToyCrawMoving());
                        }

                        return;
                    }
                    else if (main.craw[toycraw].crawState == 0 && Main.chcc[playerNo].money < 50)
                    {
                        if (Main.English)
                        {
                            showActionText1("钱不够($0.5)");
                        }
                        else
                        {
                            showActionText1("お金が足りない(50円)");
                        }

                        return;
                    }
                }
            }

            // Handing a Pumpkin to a zombie of type 51 or above, except 54, within 1 restores it
            // with RestoreZombie and uses up the pumpkin. This block has no return, so later
            // prompts can still run on this frame.
            if (tempi != -1 && dis7 < 1 && holdItem != null && holdItem != null && holdItem.name == "Pumpkin" && Main.chcc[tempi].type >= 51 && !Main.chcc[tempi].isDead && Main.chcc[tempi].type != 54)
            {
                if (Main.English)
                {
                    showActionText1("(A)把僵尸恢复成人类");
                }
                else
                {
                    showActionText1("(A)ゾンビを人間に戻す");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    RestoreZombie(tempi);
                    Main.chcc[tempi].freeze = false;
                    Destroy(holdItem);
                    holdItem = null;
                    isItemHave = -1;
                }
            }

            // Dead characters within 2, when not already dragging. A loaded syringe in hand offers
            // an injection first; otherwise A starts dragging the body.
            if (tempi != -1 && isDrag == -1 && dis7 < 2 && isDrag2 == -1 && Main.chcc[tempi].isDead)
            {
                if (holdItem == null || (holdItem != null && holdItem.name != "cart"))
                {
                    if (holdItem != null && isDakko != tempi && holdItem.name == "syringe" && !syr.empty)
                    {
                        if (!isAnime("Punch"))
                        {
                            if (Main.English)
                            {
                                showActionText1("(X)注射");
                            }
                            else
                            {
                                showActionText1("(X)注入");
                            }

                            if (main.buttonX())
                            {
                                playSound(main.se22);

                                LookAtNow(tempi);
                                transform.position = Main.chcc[tempi].transform.position - transform.forward * 0.5f - transform.right * 0.2f;

                                if (!isCrouch)
                                {
                                    anim.SetTrigger("Punch");
                                }

                                StartCoroutine(SyringeAttack(tempi));
                            }

                            return;
                        }
                    }

                    if (Main.chcc[tempi].type >= 50 && !Main.chcc[tempi].isExit)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)丢掉死僵尸");
                        }
                        else
                        {
                            showActionText1("(A)死んだゾンビを引っ張る");
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)丢掉 " + getName(tempi) + "(Dead)");
                        }
                        else
                        {
                            showActionText1("(A)引っ張る " + getName(tempi) + "(死体)");
                        }
                    }

                    LookAtTarget(tempi);

                    if (main.buttonA())
                    {
                        playSound(main.se22);

                        // Blood splashes from the head while the body still has o2 above 0.
                        if (Main.chcc[tempi].o2 > 0)
                        {
                            SplashBlood(Main.chcc[tempi].playerHead.transform);
                        }

                        isDrag = tempi;
                        isCrouch = true;
                        anim.SetBool("Crouch", true);

                        // The drag joint is attached to a bone chosen by character type, since the
                        // rigs name bones differently. Types 45, 47, 52, 53 and 54 pick randomly
                        // among Root_M and the knees, and the remaining types pick among the feet
                        // and Spine.
                        if (Main.chcc[tempi].type == 45 || Main.chcc[tempi].type == 47 || Main.chcc[tempi].type == 54 || Main.chcc[tempi].type == 52 || Main.chcc[tempi].type == 53)
                        {
                            int num = UnityEngine.Random.Range(0, 3);

                            if (num == 0)
                            {
                                dragConnect(tempi, "Root_M");
                            }
                            else if (num == 1)
                            {
                                dragConnect(tempi, "Knee_L");
                            }
                            else
                            {
                                dragConnect(tempi, "Knee_R");
                            }
                        }
                        else if (Main.chcc[tempi].type == 49 || Main.chcc[tempi].type == 56)
                        {
                            dragConnect(tempi, "RightKnee");
                        }
                        else if (Main.chcc[tempi].type == 48 || Main.chcc[tempi].type == 55)
                        {
                            dragConnect(tempi, "RightLeg");
                        }
                        else if (Main.chcc[tempi].type == 50)
                        {
                            dragConnect(tempi, "Torso");
                        }
                        else
                        {
                            int num = UnityEngine.Random.Range(0, 3);

                            if (num == 0)
                            {
                                dragConnect(tempi, "LeftFoot");
                            }
                            else if (num == 1)
                            {
                                dragConnect(tempi, "RightFoot");
                            }
                            else
                            {
                                dragConnect(tempi, "Spine");
                            }
                        }
                    }

                    return;
                }
            }

            // A tray can be thrown into trashbox2.
            if (triggerItemObj != null && triggerItemObj.name == "trashbox2")
            {
                if (holdItem != null && holdItem.name == "tray")
                {
                    if (Main.English)
                    {
                        showActionText1("(A)倒垃圾");
                    }
                    else
                    {
                        showActionText1("(A)ゴミ箱に捨てる");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        Destroy(holdItem);
                        holdItem = null;
                    }

                    return;
                }
            }

            // The basement triggers warp character 2 to wayPoints 6 (down) or 5 (back up),
            // clearing sitting and sleeping first.
            if (triggerItemObj != null && triggerItemObj.name == "basement")
            {
                if (Main.English)
                {
                    showActionText1("(A)去地下室");
                }
                else
                {
                    showActionText1("(A)地下室へ行く");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("Sleep", false);
                    main.warp(Main.chcc[2], main2.wayPoints[6].transform.position);
                }

                return;
            }

            if (triggerItemObj != null && triggerItemObj.name == "basement2")
            {
                if (Main.English)
                {
                    showActionText1("(A)返回我的房间");
                }
                else
                {
                    showActionText1("(A)部屋へ戻る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("Sleep", false);
                    main.warp(Main.chcc[2], main2.wayPoints[5].transform.position);
                }

                return;
            }

            // With a shovel at a gravel trigger, sunaObj.flag picks the action: false offers dig
            // on A, true offers fill on B; both run DigFill.
            if (triggerItemObj != null && triggerItemObj.name == "gravel" && sunaObj != null)
            {
                if (holdItem != null && holdItem.name == "Shovel")
                {
                    if (!sunaObj.flag)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)挖");
                        }
                        else
                        {
                            showActionText1("(A)掘る");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se36);
                            anim.SetTrigger("Dig");
                            StartCoroutine(DigFill());
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("(B)填埋");
                        }
                        else
                        {
                            showActionText1("(B)埋める");
                        }

                        if (main.buttonB())
                        {
                            playSound(main.se36);
                            anim.SetTrigger("Dig");
                            StartCoroutine(DigFill());
                        }
                    }

                    return;
                }
            }

            // In zombie mode, a nearby human ally holding a pistol with an empty clip and spare
            // magazines can be reloaded with A, using the same refill rules as the player's own
            // reload.
            if (main.isZombie)
            {
                if (tempi != -1 && Main.chcc[tempi].type < 50 && !Main.chcc[tempi].isDead && dis7 > 0.1f && dis7 < 1 && Main.chcc[tempi].holdItem && Main.chcc[tempi].reload <= 0)
                {
                    if (Main.chcc[tempi].holdItem != null && Main.chcc[tempi].holdItem.name == "Pistol")
                    {
                        if (Main.chcc[tempi].magazine > 0)
                        {
                            showActionText1("(A) " + getName(tempi) + "(#" + tempi + ") 重装");

                            if (main.buttonA())
                            {
                                weapon wp = Main.chcc[tempi].holdItem.GetComponent<weapon>();
                                Main.chcc[tempi].pointText("Reload", Color.white);
                                Main.chcc[tempi].playSound(main.se9);
                                Main.chcc[tempi].reload = wp.maxBullets;

                                wp.bullets = Main.chcc[tempi].reload;
                                Main.chcc[tempi].magazine--;

                                wp.magazine--;
                                Main.chcc[tempi].showTalkText(string.Empty);
                            }

                            return;
                        }
                    }
                }
            }

            // Serving a cafe customer in state 34 with an open order. With a tray in hand, A names
            // the tray from its counts first. With a bun: no fish, 2+ steak, 2+ cheese →
            // double_cheese_burger; no fish, 2+ steak → double_burger; 1 steak, 1+ cheese →
            // cheese_burger; 1 steak → burger; fish and no steak → fish_burger; otherwise
            // "unknown". Without a bun it is "no bun".
            if (tempi != -1 && dis7 > 0.1f && dis7 < 1 && Main.chcc[tempi].type < 50 && !Main.chcc[tempi].isDead && !Main.chcc[tempi].freeze && Main.chcc[tempi].state == 34 && Main.chcc[tempi].cafeOrder != string.Empty)
            {
                LookAtTarget(tempi);

                if (holdItem != null)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)给予(B)重新检查订单\n#" + (tempi + 1) + " " + getName(tempi));
                    }
                    else
                    {
                        showActionText1("(A)渡す (B)注文を確認\n#" + (tempi + 1) + " " + getName(tempi));
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);

                        if (holdItem.name == "tray")
                        {
                            if (myTray.bun >= 1)
                            {
                                if (myTray.fish == 0 && myTray.steak >= 2 && myTray.chease >= 2)
                                {
                                    holdItem.name = "double_cheese_burger";
                                }
                                else if (myTray.fish == 0 && myTray.steak >= 2 && myTray.chease >= 0)
                                {
                                    holdItem.name = "double_burger";
                                }
                                else if (myTray.fish == 0 && myTray.steak == 1 && myTray.chease >= 1)
                                {
                                    holdItem.name = "cheese_burger";
                                }
                                else if (myTray.fish == 0 && myTray.steak == 1 && myTray.chease >= 0)
                                {
                                    holdItem.name = "burger";
                                }
                                else if (myTray.fish >= 1 && myTray.steak == 0 && myTray.chease >= 0)
                                {
                                    holdItem.name = "fish_burger";
                                }
                                else
                                {
                                    holdItem.name = "unknown";
                                }
                            }
                            else
                            {
                                holdItem.name = "no bun";
                            }

                            // Character 66, if human and alive, reports character 2 when the tray
                            // has 3 or more of steak, fish or cheese: state 21, reportNo 2, goal
                            // at the player's position.
                            if (Main.chcc[66].type < 50 && !Main.chcc[66].isDead)
                            {
                                if (myTray.steak >= 3 || myTray.fish >= 3 || myTray.chease >= 3)
                                {
                                    Main.chcc[66].state = 21;
                                    Main.chcc[66].goal = null;
                                    Main.chcc[66].reportNo = 2;
                                    Main.chcc[66].goalPos = Main.chcc[2].transform.position;
                                    Main.chcc[66].goalNo = -1;
                                    Main.chcc[66].newGoal();

                                    if (Main.English)
                                    {
                                        Main.chcc[66].showTalkText(getName(2) + "\n太多了!");
                                    }
                                    else
                                    {
                                        Main.chcc[66].showTalkText(getName(2) + "\n盛りすぎ!");
                                    }
                                }
                            }
                        }

                        // The item always passes to the customer. Payment happens when its name
                        // matches the order: 1000, 600, 300, 200, with 200 as the default. A
                        // customer with cafeType 0 then runs stateHeartAttack.
                        Main.chcc[tempi].holdItem = holdItem;
                        Main.chcc[tempi].itemEquipRightHand(Main.chcc[tempi].holdItem);
                        Main.chcc[tempi].isItemHave = isItemHave;

                        if (Main.chcc[tempi].cafeOrder == holdItem.name)
                        {
                            int price2 = 200;

                            if (holdItem.name == "double_cheese_burger")
                            {
                                price2 = 1000;
                            }
                            else if (holdItem.name == "double_burger")
                            {
                                price2 = 600;
                            }
                            else if (holdItem.name == "cheese_burger")
                            {
                                price2 = 300;
                            }
                            else if (holdItem.name == "burger")
                            {
                                price2 = 200;
                            }
                            else if (holdItem.name == "fish_cheese_burger")
                            {
                                price2 = 400;
                            }

                            if (Main.English)
                            {
                                pointText("+$" + price2 / 100, Color.yellow);
                            }
                            else
                            {
                                pointText("+" + price2 + "円", Color.yellow);
                            }

                            money += price2;

                            if (Main.chcc[tempi].cafeType == 0)
                            {
                                StartCoroutine(stateHeartAttack(tempi));
                            }
                        }

                        // The hand is emptied whether or not the order matched.
                        holdItem = null;
                        isItemHave = -1;

                        return;
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("(B)重新检查订单\n#" + (tempi + 1) + " " + getName(tempi));
                    }
                    else
                    {
                        showActionText1("(B)注文を確認\n#" + (tempi + 1) + " " + getName(tempi));
                    }
                }

                // B makes the customer repeat the order, with a display name for burger orders in
                // the other branch.
                if (main.buttonB())
                {
                    playSound(main.se22);

                    string mes = Main.chcc[tempi].cafeOrder;

                    if (!Main.English)
                    {
                        if (Main.chcc[tempi].cafeOrder == "burger")
                        {
                            mes = "バーガー";
                        }
                        else if (Main.chcc[tempi].cafeOrder == "cheese_burger")
                        {
                            mes = "チーズバーガー";
                        }
                        else if (Main.chcc[tempi].cafeOrder == "double_burger")
                        {
                            mes = "ダブルバーガー";
                        }
                        else if (Main.chcc[tempi].cafeOrder == "double_cheese_burger")
                        {
                            mes = "ダブルチーズ\nバーガー";
                        }
                        else if (Main.chcc[tempi].cafeOrder == "fish_burger")
                        {
                            mes = "フィッシュ\nバーガー";
                        }
                    }

                    if (Main.English)
                    {
                        Main.chcc[tempi].showTalkText(Main.chcc[tempi].cafeOrder + ",\n请");
                    }
                    else
                    {
                        Main.chcc[tempi].showTalkText(mes + "だよ");
                    }
                }

                return;
            }

            // A sleeping human within 0.1–1 can be dragged with R (when not dragging already) or
            // inspected with L. The drag bone depends on type: Root_M, RightLeg, RightKnee or
            // RightFoot.
            if (tempi != -1 && Main.chcc[tempi].type < 50 && Main.chcc[tempi].sleep && dis7 > 0.1f && dis7 < 1)
            {
                if (Main.Spanish)
                {
                    showActionText1("(R)拖 (L)信息\n#" + (tempi + 1) + " " + getName(tempi));
                }
                else if (Main.English)
                {
                    showActionText1("(R)拖动(L)信息\n#" + (tempi + 1) + " " + getName(tempi));
                }
                else
                {
                    showActionText1("(R)引っ張る (L)情報\n#" + (tempi + 1) + " " + getName(tempi));
                }

                LookAtTarget(tempi);

                if (main.buttonL())
                {
                    playSound(main.se22);

                    if (informationWindow == true && informationNo == tempi)
                    {
                        Text.text = string.Empty;
                        informationWindow = false;
                        informationNo = -1;
                    }
                    else
                    {
                        informationWindow = true;
                        informationNo = tempi;
                    }
                }
                else if (main.buttonR() && isDrag2 == -1 && isDrag == -1)
                {
                    playSound(main.se22);
                    Main.chcc[tempi].StopAllCoroutines();

                    if (Main.chcc[tempi].type == 45 || Main.chcc[tempi].type == 47)
                    {
                        dragConnect(tempi, "Root_M");
                    }
                    else if (Main.chcc[tempi].type == 48)
                    {
                        dragConnect(tempi, "RightLeg");
                    }
                    else if (Main.chcc[tempi].type == 49)
                    {
                        dragConnect(tempi, "RightKnee");
                    }
                    else
                    {
                        dragConnect(tempi, "RightFoot");
                    }

                    isDrag2 = tempi;
                    return;
                }

                return;
            }

            // While straddling someone, A dismounts: the other is unparented and released from
            // waiting.
            if (isStraddle != -1)
            {
                if (Main.English)
                {
                    showActionText2("(A)下车");
                }
                else
                {
                    showActionText2("(A)降りる");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    Main.chcc[isStraddle].transform.parent = null;
                    Main.chcc[isStraddle].wait = false;
                    isStraddle = -1;
                    anim.SetBool("SitDown", false);
                }

                return;
            }

            // A crouching human can be straddled when its reputation towards this character is not
            // negative. It is parented to the hips at a model-specific offset and made to wait.
            if (tempi != -1 && Main.chcc[tempi].type < 50 && !Main.chcc[tempi].isDead && !Main.chcc[tempi].freeze && isStraddle == -1)
            {
                if (Main.chcc[tempi].isAnime("CrouchIdle") || Main.chcc[tempi].isAnime("CrouchWalk"))
                {
                    if (dis7 > 0.1f && dis7 < 1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)跨坐\n#" + (tempi + 1) + " " + getName(tempi));
                        }
                        else
                        {
                            showActionText1("(A)馬乗り\n#" + (tempi + 1) + " " + getName(tempi));
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);

                            if (Main.chcc[tempi].reputation[no] < 0)
                            {
                                if (Main.English)
                                {
                                    Main.chcc[tempi].showTalkText("不!");
                                }
                                else
                                {
                                    Main.chcc[tempi].showTalkText("嫌です");
                                }

                                return;
                            }

                            isStraddle = tempi;
                            Main.ch[tempi].transform.SetParent(playerHipmaster.transform);

                            if (model >= 2)
                            {
                                Main.ch[tempi].transform.localPosition = new Vector3(0.577f, 0.409f, -0.01f);
                            }
                            else
                            {
                                Main.ch[tempi].transform.localPosition = new Vector3(0, -0.72f, 0.11f);
                            }

                            Main.chcc[tempi].wait = true;
                            Main.chcc[tempi].StopAllCoroutines();
                            anim.SetBool("SitDown", true);
                        }

                        return;
                    }
                }
            }

            // Main prompt for a living, free human within 0.1–1. The current Unix time in whole
            // seconds is computed for the lottery cooldown.
            if (tempi != -1 && Main.chcc[tempi].type < 50 && !Main.chcc[tempi].isDead && !Main.chcc[tempi].freeze && !Main.chcc[tempi].isCommunicate && !main.isSniper && !main.SmartPhoneFrame.enabled && dis7 > 0.1f && dis7 < 1)
            {
                System.DateTime dt18 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                long now1 = (long)(System.DateTime.Now - dt18).TotalSeconds;

                string kai = KissAskOutInterval(tempi);

                // Type 49 characters sell lottery tickets when character 2 has at least 500 and
                // the internet is reachable. The prompt shows whether buying is possible now or
                // how long remains until env1.kujiTimer2, divided by 60.
                if (Main.chcc[tempi].type == 49 && Main.chcc[2].money >= 500)
                {
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        if (Main.English)
                        {
                            if (main.env1.kujiTimer2 <= now1)
                            {
                                kai = kai + "\n买彩票的可能性";
                            }
                            else
                            {
                                kai = kai + "\n彩票可以在 " + String.Format("{0:f1}", ((main.env1.kujiTimer2 - now1) / 60)) + "min";
                            }
                        }
                        else
                        {
                            if (main.env1.kujiTimer2 <= now1)
                            {
                                kai = kai + "\n宝くじ購入可能";
                            }
                            else
                            {
                                kai = kai + "\n宝くじ購入可まで" + String.Format("{0:f1}", ((main.env1.kujiTimer2 - now1) / 60)) + "分";
                            }
                        }
                    }
                }

                if (Main.Spanish)
                {
                    showActionText1("(A)谈话 (B)跟随我\n (R)携带 (L)信息\n#" + (tempi + 1) + " " + getName(tempi) + kai);
                }
                else if (Main.English)
                {
                    showActionText1("(A)谈话 (B)跟随我\n (R)携带 (L)信息.\n#" + (tempi + 1) + " " + getName(tempi) + kai);
                }
                else
                {
                    showActionText1("(A)話す (B)ついてきて\n(R)抱っこ (L)情報\n#" + (tempi + 1) + " " + getName(tempi) + kai);
                }

                LookAtTarget(tempi);

                // B asks the character to follow: refused when its reputation towards this
                // character is negative. Otherwise, unless it is asleep, it enters state 20 with
                // goalNo set to this character, the same follow state the phone dance uses to find
                // followers.
                if (main.buttonB())
                {
                    playSound(main.se22);

                    if (Main.chcc[tempi].reputation[no] < 0)
                    {
                        if (Main.English)
                        {
                            Main.chcc[tempi].showTalkText("不！" + "\0");
                        }
                        else
                        {
                            Main.chcc[tempi].showTalkText("嫌です");
                        }

                        return;
                    }

                    if (Main.English)
                    {
                        showTalkText("跟我来" + "\0\0\0\0\0\0");
                    }
                    else
                    {
                        showTalkText("ついてきて");
                    }

                    if (!Main.chcc[tempi].sleep)
                    {
                        Main.chcc[tempi].state = 20;
                        Main.chcc[tempi].goal = null;
                        Main.chcc[tempi].goalNo = no;
                        Main.chcc[tempi].newGoal();
                    }

                    return;
                }
                else if (main.buttonA())
                {
                    // A on a lottery seller when the cooldown has passed opens the lottery window,
                    // places the seller 0.7 in front and makes both wait.
                    if (Main.chcc[tempi].type == 49 && main.env1.kujiTimer2 <= now1 && Main.chcc[2].money >= 500 && Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        playSound(main.se22);
                        LookAtNow(tempi);
                        Main.chcc[tempi].LookAtNow(no);

                        Main.ch[tempi].transform.position = transform.position + transform.forward * 0.7f;
                        wait = true;
                        Main.chcc[tempi].wait = true;
                        Main.chcc[tempi].isKuji = true;

                        main.kujiWindow(true);
                        isKuji = true;
                        return;
                    }

                    // Otherwise A starts a two-sided conversation if Talkable2 allows it, and
                    // pulls the partner 0.7 in front unless this character is seated.
                    if (Main.chcc[tempi].Talkable2(no))
                    {
                        playSound(main.se22);
                        startTalk2(tempi, string.Empty);
                        Main.chcc[tempi].startTalk2(no, string.Empty);
                        LookAtNow(tempi);

                        if (!isSitdown)
                        {
                            Main.ch[tempi].transform.position = transform.position + transform.forward * 0.7f;
                        }
                    }

                    return;
                }
                else if (main.buttonL())
                {
                    playSound(main.se22);

                    if (informationWindow == true && informationNo == tempi)
                    {
                        Text.text = string.Empty;
                        informationWindow = false;
                        informationNo = -1;
                    }
                    else
                    {
                        informationWindow = true;
                        informationNo = tempi;
                    }

                    return;
                }
                else if (main.buttonR() && isDakko == -1 && isDrag2 == -1 && isDrag == -1 && !Main.chcc[tempi].isMobile)
                {
                    playSound(main.se22);
                    Main.chcc[tempi].StopAllCoroutines();
                    Main.chcc[tempi].freeze = true;
                    Main.chcc[tempi].anim.CrossFade("Dakko", 0);

                    Main.chcc[tempi].showTalkText(string.Empty);
                    Main.ch[tempi].transform.parent = Main.chcc[2].playerTorso.transform;

                    if (model >= 2)
                    {
                        Main.ch[tempi].transform.localPosition = new Vector3(1.157f, -0.08f, 0.029f);
                        Main.ch[tempi].transform.localRotation = Quaternion.Euler(5.64f, -2.184f, 77.78f);
                    }
                    else
                    {
                        Main.ch[tempi].transform.localPosition = new Vector3(0.015f, -0.983f, 0.231f);
                        Main.ch[tempi].transform.localRotation = Quaternion.Euler(0, -90f, 0);
                    }

                    isDakko = tempi;
                    return;
                }

                return;
            }

            // While dragging a dead body: A releases it (not during Swing3) and stands up, L
            // throws it with BodyThrow.
            if (isDrag != -1)
            {
                GameObject chara = Main.ch[isDrag];

                if (Main.English)
                {
                    showActionText2("尸体(A)丢掉(L)扔掉");
                }
                else
                {
                    showActionText2("死体 (A)離す (L)投げる");
                }

                if (main.buttonA() && !isAnime("Swing3"))
                {
                    playSound(main.se22);

                    dragDisConnect(isDrag);
                    isDrag = -1;

                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                }
                else if (main.buttonL())
                {
                    playSound(main.se22);
                    StartCoroutine(BodyThrow());
                }

                return;
            }

            // The same controls apply to a dead body held through isDrag2.
            if (isDrag2 != -1 && Main.chcc[isDrag2].isDead)
            {
                GameObject chara = Main.ch[isDrag2];

                if (Main.English)
                {
                    showActionText2("尸体(A)丢掉(L)扔掉");
                }
                else
                {
                    showActionText2("死体 (A)離す (L)投げる");
                }

                if (main.buttonA() && !isAnime("Swing3"))
                {
                    playSound(main.se22);

                    dragDisConnect(isDrag2);
                    isDrag2 = -1;

                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                }
                else if (main.buttonL())
                {
                    playSound(main.se22);
                    StartCoroutine(BodyThrow());
                }

                return;
            }

            // A living character dragged through isDrag2 can be released with A; its current
            // height is recorded in dropPositionY.
            if (isDrag2 != -1 && !Main.chcc[isDrag2].isDead)
            {
                if (Main.English)
                {
                    showActionText2("(A)丢弃");
                }
                else
                {
                    showActionText2("(A)離す");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);

                    dragDisConnect(isDrag2);
                    Main.chcc[isDrag2].dropPositionY = Main.ch[isDrag2].transform.position.y;
                    isDrag2 = -1;
                }

                return;
            }

            // Putting down a carried character: on the ground it resumes its AI in state 0; in the
            // air it becomes a ragdoll and its height is recorded in dropPositionY.
            if (isDakko != -1)
            {
                if (Main.English)
                {
                    showActionText2("(A)丢弃");
                }
                else
                {
                    showActionText2("(A)離す");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    Main.ch[isDakko].transform.parent = null;
                    Main.chcc[isDakko].anim.CrossFade("idle", 0);

                    if (isGround)
                    {
                        Main.chcc[isDakko].freeze = false;
                        Main.chcc[isDakko].state = 0;
                        Main.chcc[isDakko].newGoal();
                    }
                    else
                    {
                        Main.chcc[isDakko].restoreRagDoll(isDakko, false, false);
                        Main.chcc[isDakko].dropPositionY = Main.ch[isDakko].transform.position.y;
                    }

                    isDakko = -1;
                }

                return;
            }

            // With empty hands, the four vending machines are tried in order, and the first that
            // autoBender handles ends the frame.
            if (holdItem == null && autoBender(drink, "Cola"))
            {
                return;
            }

            if (holdItem == null && autoBender(drink2, "water_bottle"))
            {
                return;
            }

            if (holdItem == null && autoBender(drink3, "Cola"))
            {
                return;
            }

            if (holdItem == null && autoBender(drink4, "Cola"))
            {
                return;
            }

            // School shop food with empty hands. It needs a shopkeeper within 2 of the counter and
            // 120 money. Food indices are redrawn until isBuyFood accepts one, and the food is
            // spawned above the counter and equipped.
            dis = Vector3.Distance(transform.position, shop.transform.position);

            if (dis < 0.6f && holdItem == null)
            {
                if (shopperDist > 2)
                {
                    if (Main.English)
                    {
                        showActionText1("你不能买\n因为没有售货员");
                    }
                    else
                    {
                        showActionText1("店員がいないので\n買えない");
                    }
                }
                else if (money < 120)
                {
                    if (Main.English)
                    {
                        showActionText1("钱不够($1.2)");
                    }
                    else
                    {
                        showActionText1("所持金が足りない(120円)");
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("(A)购买食物($1.2)");
                    }
                    else
                    {
                        showActionText1("(A)食品を買う(120円)");
                    }

                    if (main.buttonA())
                    {
                        Main.chcc[Main.shopperNo].anim.SetTrigger("Greet");
                        playSound(main.se11);
                        main.SetMissionComplete(3);

                        Main.chcc[Main.shopperNo].money += 120;
                        money -= 120;

                        if (Main.English)
                        {
                            pointText("-$1.2", Color.red);
                        }
                        else
                        {
                            pointText("-120円", Color.red);
                        }

                        int id = 0;

                        while (true)
                        {
                            id = UnityEngine.Random.Range(0, foods.Length);

                            if (isBuyFood(id))
                            {
                                break;
                            }
                        }

                        GameObject foodo = Instantiate((GameObject)Resources.Load("foods/" + foods[id]), shop.transform.position + Vector3.up * 0.5f, Quaternion.identity);
                        foodo.name = foodo.name.Replace("(Clone)", string.Empty);
                        holdItem = foodo;
                        isItemHave = id;
                        itemEquipRightHand(holdItem);
                    }
                }

                return;
            }

            // A second food counter at points[1] uses the character at TeacherStartNo + classMax +
            // 4 within 2.5 of it as the seller, but does not pay that character.
            dis = Vector3.Distance(transform.position, main.points[1].transform.position);

            if (dis < 0.6f && holdItem == null)
            {
                float dis2 = Vector3.Distance(main.points[1].transform.position, Main.chcc[Main.TeacherStartNo + Main.classMax + 4].transform.position);

                if (dis2 < 2.5f)
                {
                    if (money < 120)
                    {
                        if (Main.English)
                        {
                            showActionText1("钱不够($1.2)");
                        }
                        else
                        {
                            showActionText1("所持金が足りない(120円)");
                        }
                    }
                    else
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)购买食物($1.2)");
                        }
                        else
                        {
                            showActionText1("(A)食品を買う(120円)");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se11);
                            money -= 120;

                            if (Main.English)
                            {
                                pointText("-$1.2", Color.red);
                            }
                            else
                            {
                                pointText("-120円", Color.red);
                            }

                            int id = 0;

                            while (true)
                            {
                                id = UnityEngine.Random.Range(0, foods.Length);

                                if (isBuyFood(id))
                                {
                                    break;
                                }
                            }

                            GameObject foodo = Instantiate((GameObject)Resources.Load("foods/" + foods[id]), shop.transform.position + Vector3.up * 0.5f, Quaternion.identity);
                            foodo.name = foodo.name.Replace("(Clone)", string.Empty);
                            holdItem = foodo;
                            isItemHave = id;
                            itemEquipRightHand(holdItem);
                        }
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("你不能买\n因为没有售货员");
                    }
                    else
                    {
                        showActionText1("店員がいないので\n買えない");
                    }
                }

                return;
            }

            // Leaving the bus: unparent and, for the bus, appear 2 units to its right.
            if (isBus)
            {
                if (Main.English)
                {
                    showActionText2("(A)下车 " + busName);
                }
                else
                {
                    showActionText2("(A)" + busName + "を降りる");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    isBus = false;
                    transform.parent = null;

                    if (busName == "bus")
                    {
                        GameObject bus = GameObject.Find("/bus");
                        transform.position = bus.transform.position + bus.transform.right * 2;
                    }
                }

                return;
            }

            // While holding hands, A lets go: both greet, the partner's link is cleared and it
            // picks a new goal.
            if (HandShakeNo >= 0)
            {
                if (Main.English)
                {
                    showActionText2("(A)放开我的手");
                }
                else
                {
                    showActionText2("(A)手を離す");
                }

                if (main.buttonA())
                {
                    LookAtNow(HandShakeNo);
                    anim.SetTrigger("Greet2");
                    Main.chcc[HandShakeNo].anim.SetTrigger("Greet2");
                    Main.chcc[HandShakeNo].HandShakeNo = -1;
                    Main.chcc[HandShakeNo].newGoal();
                    HandShakeNo = -1;
                }

                return;
            }

            // L with nothing else applicable toggles the information panel for this character, or
            // switches it to this character if it showed someone else.
            if (main.buttonL())
            {
                playSound(main.se22);

                if (informationWindow == true && informationNo != no)
                {
                    informationNo = no;
                }
                else if (informationWindow == true && informationNo == no)
                {
                    Text.text = string.Empty;
                    informationWindow = false;
                    informationNo = -1;
                }
                else
                {
                    informationWindow = true;
                    informationNo = no;
                }

                return;
            }

            // Home and school points within 1 teleport to each other. NavMeshAgent.Warp is used
            // when the agent is active so the agent's position stays in sync.
            dis = Vector3.Distance(transform.position, home.transform.position);

            if (dis < 1)
            {
                if (Main.English)
                {
                    showActionText1("(A)去学校");
                }
                else
                {
                    showActionText1("(A)学校へ行く");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("Sleep", false);

                    if (agent && agent.enabled)
                    {
                        agent.Warp(spawnp.transform.position);
                    }
                    else
                    {
                        transform.position = spawnp.transform.position;
                    }
                }

                return;
            }

            dis = Vector3.Distance(transform.position, spawnp.transform.position);

            if (dis < 1)
            {
                if (Main.English)
                {
                    showActionText1("(A)去我家");
                }
                else
                {
                    showActionText1("(A)家に帰る");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    anim.SetBool("SitDown", false);
                    anim.SetBool("Sleep", false);

                    if (agent && agent.enabled)
                    {
                        agent.Warp(home.transform.position);
                    }
                    else
                    {
                        transform.position = home.transform.position;
                    }
                }

                return;
            }

            // Entering within 1 of SpawnZ3 spawns 10 zombies there once; spawnZ3flag stops
            // repeats.
            if (main.spawnZ3flag == false)
            {
                dis = Vector3.Distance(transform.position, main.SpawnZ3.transform.position);

                if (dis < 1)
                {
                    main.spawnZ3flag = true;
                    main.spawnZombies(10, main.SpawnZ3.transform.position);
                }
            }

            // Men's toilets: a free one (owner -1) can be sat on. The owner is recorded, the
            // character is turned around, moved 0.2 back and lowered to 0.16. With urine above 20
            // it is reset to 0 for +10 emotion.
            if (pickupItemObj != null && pickupItemObj.name == "wct")
            {
                for (int i = 0; i < main2.mensToilets.Length; i++)
                {
                    if (main2.mensToilets[i] == pickupItemObj && main2.mensToiletsOwn[i] == -1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)トイレに座る");
                        }

                        if (main.buttonA())
                        {
                            main2.mensToiletsOwn[i] = no;
                            playSound(main.se22);
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("Sleep", false);
                            transform.position = pickupItemObj.transform.position;
                            transform.rotation = pickupItemObj.transform.rotation;
                            transform.Rotate(new Vector3(0, 180, 0));
                            transform.position -= pickupItemObj.transform.forward * 0.2f;
                            transform.position = getPosWithY(transform.position, 0.16f);
                            anim.SetBool("SitDown", true);
                            isSitdown = true;

                            if (urine > 20)
                            {
                                pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                                urine = 0;
                                playSound(main.se12);

                                if (Main.English)
                                {
                                    showTalkText("好" + "\0\0\0");
                                }
                                else
                                {
                                    showTalkText("すっきり");
                                }

                                emotion += 10;
                            }
                        }

                        return;
                    }
                }
            }

            // Urinals need urine above 20. Sex 0 uses an APPREHENDED pose with a spawned effect,
            // sex 1 just resets urine with +10 emotion.
            if (pickupItemObj != null && pickupItemObj.name == "toilet02" && urine > 20)
            {
                for (int i = 0; i < main2.mensToilets.Length; i++)
                {
                    if (main2.mensToilets[i] == pickupItemObj && main2.mensToiletsOwn[i] == -1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)小便");
                        }
                        else
                        {
                            showActionText1("(A)用をたす");
                        }

                        if (main.buttonA())
                        {
                            main2.mensToiletsOwn[i] = no;
                            playSound(main.se22);
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("Sleep", false);
                            transform.position = pickupItemObj.transform.position;
                            transform.rotation = pickupItemObj.transform.rotation;
                            transform.Rotate(new Vector3(0, 180, 0));
                            transform.position += pickupItemObj.transform.forward * 0.2f;
                            transform.position = getPosWithY(transform.position, 0.24f);

                            if (sex == 0)
                            {
                                isSitdown = true;
                                anim.SetBool("APPREHENDED", true);
                                Instantiate((GameObject)Resources.Load("Urine"), playerHipmaster.transform.position, Quaternion.identity);
                                urine = 0;
                                wow(false);

                                if (Main.English)
                                {
                                    showTalkText("好");
                                }
                                else
                                {
                                    showTalkText("すっきり");
                                }
                            }
                            else
                            {
                                pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                                urine = 0;
                                playSound(main.se12);

                                if (Main.English)
                                {
                                    showTalkText("好");
                                }
                                else
                                {
                                    showTalkText("すっきり");
                                }

                                emotion += 10;
                            }
                        }

                        return;
                    }
                }
            }

            // Library, council and beach seats use owner arrays (-1 free). Offsets depend on the
            // chair name: the piano chair also sets typing and main.playMusic 1, typingChair uses
            // the typing pose.
            if (pickupItemObj != null)
            {
                for (int i = 0; i < main2.libChairs.Length; i++)
                {
                    if (main2.libChairs[i] == pickupItemObj && main2.libChairsOwn[i] == -1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)座る");
                        }

                        if (main.buttonA())
                        {
                            main2.libChairsOwn[i] = no;
                            playSound(main.se22);
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("Sleep", false);
                            anim.SetBool("SitDown", true);
                            isSitdown = true;
                            transform.rotation = pickupItemObj.transform.rotation;

                            if (pickupItemObj.name == "pianoChair")
                            {
                                anim.SetBool("typing", true);
                                main.playMusic = 1;
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.2f + Vector3.up * 0.2f;
                            }
                            else if (pickupItemObj.name == "chair01")
                            {
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.25f;
                                transform.position = getPosWithY(transform.position, -0.5f);
                            }
                            else
                            {
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.3f;
                                transform.position = getPosWithY(transform.position, 0.1f);
                            }
                        }

                        return;
                    }
                }

                for (int i = 0; i < main2.CouncilChairsOwn.Length; i++)
                {
                    if (main2.CouncilChairs[i] == pickupItemObj && main2.CouncilChairsOwn[i] == -1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)座る");
                        }

                        if (main.buttonA())
                        {
                            main2.CouncilChairsOwn[i] = no;
                            playSound(main.se22);
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("Sleep", false);

                            if (pickupItemObj.name == "typingChair")
                            {
                                anim.SetBool("SitDown", false);
                                anim.SetBool("typing", true);
                            }
                            else
                            {
                                anim.SetBool("SitDown", true);
                                anim.SetBool("typing", false);
                            }

                            isSitdown = true;
                            transform.rotation = pickupItemObj.transform.rotation;

                            if (pickupItemObj.name == "chair01" || pickupItemObj.name == "typingChair")
                            {
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.2f;
                                transform.position = getPosWithY(transform.position, 0.16f);
                            }
                            else
                            {
                                transform.position = pickupItemObj.transform.position + pickupItemObj.transform.forward * 0.3f;
                                transform.position = getPosWithY(transform.position, 0.1f);
                            }
                        }

                        return;
                    }
                }

                for (int i = 0; i < main2.SeaChairsOwn.Length; i++)
                {
                    if (main2.SeaChairs[i] == pickupItemObj && main2.SeaChairsOwn[i] == -1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)座る");
                        }

                        if (main.buttonA())
                        {
                            main2.SeaChairsOwn[i] = no;
                            playSound(main.se22);
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            isSitdown = true;
                            transform.position = pickupItemObj.transform.position;
                            transform.rotation = pickupItemObj.transform.rotation;

                            // Lounge chairs pick one of two sleep poses at 50%, turned around and
                            // raised 0.2.
                            if (pickupItemObj.name == "loungeChair")
                            {
                                if (UnityEngine.Random.Range(0, 10000) < 5000)
                                {
                                    anim.SetFloat("speed", 0);
                                    anim.CrossFade("Sleep2", 0);
                                    transform.Rotate(Vector3.up * 180);
                                }
                                else
                                {
                                    anim.SetBool("Sleep", true);
                                    transform.Rotate(Vector3.up * 180);
                                    transform.Rotate(new Vector3(1, 0, 0) * 15);
                                }

                                transform.position = getPosWithY(transform.position, 0.2f);
                            }
                            else if (pickupItemObj.name == "Bench")
                            {
                                int loverNo2 = main.getLover(no);
                                anim.SetBool("SitDown", true);

                                if (loverNo2 >= 0)
                                {
                                    ridingLover = loverNo2;
                                    Main.ch[loverNo2].transform.position = transform.position + transform.right * 0.4f + Vector3.down * 0.46f;
                                    Main.ch[loverNo2].transform.rotation = pickupItemObj.transform.rotation;
                                    Main.chcc[loverNo2].anim.SetBool("SitDown", true);
                                    Main.chcc[loverNo2].wait = true;
                                    Main.chcc[loverNo2].anim.SetFloat("speed", 0);
                                    Main.chcc[loverNo2].anim.SetBool("Crouch", false);
                                    Main.chcc[loverNo2].isCrouch = false;
                                    Main.chcc[loverNo2].isSitdown = true;
                                }
                            }
                            else
                            {
                                anim.SetBool("SitDown", true);
                            }
                        }

                        return;
                    }
                }
            }

            // Scans scene points from index 2 for ones within 1.3. When several qualify, the
            // highest index is kept, since disToilet is not used in the comparison.
            int toilet = -1;
            float disToilet = 999;

            for (int i = 2; i < main.points.Length; i++)
            {
                if (main.points[i] == null)
                {
                    continue;
                }

                dis = Vector3.Distance(transform.position, main.points[i].transform.position);

                if (dis < 1.3f)
                {
                    disToilet = dis;
                    toilet = i;
                }
            }

            // Sitting at point 24 lets A cycle the hairstyle (same ranges as the locker) and B the
            // hair colour, applied at once through setupHair.
            if (isSitdown && toilet == 24)
            {
                if (Main.English)
                {
                    showActionText1("头发 (A)发型 (B)颜色");
                }
                else
                {
                    showActionText1("(A)髪型 (B)髪色");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    hairNo++;

                    if (sex == 0 && hairNo == 17)
                    {
                        hairNo = 32;
                    }
                    else if (sex == 0 && hairNo >= 34)
                    {
                        hairNo = 1;
                    }
                    else if (sex == 1 && hairNo >= 4)
                    {
                        hairNo = 0;
                    }

                    main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
                }

                if (main.buttonB())
                {
                    playSound(main.se22);
                    hairColor++;

                    if (sex == 0 && hairColor >= 13)
                    {
                        hairColor = 0;
                    }
                    else if (sex == 1 && hairColor > 4)
                    {
                        hairColor = 0;
                    }

                    main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
                }

                return;
            }

            // Cooking at point 25 costs 100 when timer6 is ready. One of six foods is spawned
            // above the gas stove, and the flame and looping sound start with timer6 set to 7.
            if (toilet == 25 && timer6 <= 0 && Main.chcc[2].money >= 100)
            {
                if (Main.English)
                {
                    showActionText1("(A)料理($1)");
                }
                else
                {
                    showActionText1("(A)料理(100円)");
                }

                if (main.buttonA())
                {
                    Main.chcc[2].money -= 100;
                    string foodo = "foods2/ham";
                    int rando = UnityEngine.Random.Range(0, 6);

                    if (rando == 0)
                    {
                        foodo = "foods2/ham";
                    }
                    else if (rando == 1)
                    {
                        foodo = "foods2/cake";
                    }
                    else if (rando == 2)
                    {
                        foodo = "foods2/Hambuger";
                    }
                    else if (rando == 3)
                    {
                        foodo = "foods2/waffle";
                    }
                    else if (rando == 4)
                    {
                        foodo = "foods/Cheese";
                    }
                    else if (rando == 5)
                    {
                        foodo = "foods/HamEgg";
                    }

                    main.cookingFood = Instantiate((GameObject)Resources.Load(foodo));
                    main.cookingFood.name = main.cookingFood.name.Replace("(Clone)", string.Empty);
                    main.cookingFood.transform.position = main.gas.transform.position + Vector3.up * 0.5f;
                    main.gas.Play();
                    playSoundLoop(main.se41);
                    timer6 = 7;
                }
            }
            else if ((toilet == 3 || toilet == 18) && !isSleep)
            {
                if (Main.English)
                {
                    showActionText1("(A)睡觉");
                }
                else
                {
                    showActionText1("(A)寝る");
                }

                if (main.buttonA())
                {
                    gunDrop();
                    playSound(main.se22);
                    transform.position = main.points[toilet].transform.position;
                    transform.rotation = main.points[toilet].transform.rotation;
                    anim.SetFloat("speed", 0);
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Sleep", true);
                    isSleep = true;

                    if (lover >= 0 && !Main.chcc[lover].isDead && Main.chcc[lover].type < 50)
                    {
                        float dis2 = Vector3.Distance(transform.position, Main.ch[lover].transform.position);
                        Debug.Log("dist=" + dis2);

                        if (dis2 <= 3)
                        {
                            Main.ch[lover].transform.position = main.points[toilet].transform.position + main.points[toilet].transform.right * 0.3f;
                            Main.ch[lover].transform.rotation = main.points[toilet].transform.rotation;
                            Main.chcc[lover].anim.SetFloat("speed", 0);
                            Main.chcc[lover].anim.SetBool("Crouch", false);
                            Main.chcc[lover].anim.SetBool("Sleep", true);
                            Main.chcc[lover].isSleep = true;
                            Main.chcc[lover].showTalkText(string.Empty);
                        }
                    }
                }
            }
            else
            {
                // Baths at points 5 and 8 restore fully, swap to the bath outfit (cosNo 5 for sex
                // 1, 4 otherwise), set hp to max and give +10 emotion when below 100.
                if (toilet == 5 || toilet == 8)
                {
                    if (!isBath)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)洗澡");
                        }
                        else
                        {
                            showActionText1("(A)風呂に入る");
                        }

                        if (main.buttonA())
                        {
                            main.fullRestore();
                            gunDrop();

                            if (sex == 1)
                            {
                                main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, 5);
                            }
                            else
                            {
                                main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, 4);
                            }

                            playSound(main.se22);
                            transform.position = main.points[toilet].transform.position;
                            transform.rotation = main.points[toilet].transform.rotation;
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            anim.SetBool("SitDown", false);
                            anim.SetBool("SitDown2", false);
                            anim.SetBool("SitDown3", false);
                            isBath = true;
                            isCrouch = true;
                            anim.SetBool("Bath", true);
                            anim.SetBool("Sleep", false);
                            hp = hpMax;

                            if (Main.English)
                            {
                                showTalkText("感觉很好.");
                            }
                            else
                            {
                                showTalkText("気持ちいい");
                            }

                            if (emotion < 100)
                            {
                                pointText("+10 emotion", Color.white);
                                emotion += 10;
                            }

                            // A lover within 4 who is not being dragged joins the bath with the
                            // same outfit and hp restore, and loverAfterBath runs afterwards.
                            if (lover >= 0 && isDrag2 != lover)
                            {
                                float dis2 = Vector3.Distance(transform.position, Main.ch[lover].transform.position);

                                if (dis2 <= 4)
                                {
                                    if (Main.chcc[lover].sex == 1)
                                    {
                                        main.setupHair(lover, Main.chcc[lover].hairNo, Main.chcc[lover].rev, Main.chcc[lover].hairColor, Main.chcc[lover].eyeColor, Main.chcc[lover].megane, 5);
                                    }
                                    else
                                    {
                                        main.setupHair(lover, Main.chcc[lover].hairNo, Main.chcc[lover].rev, Main.chcc[lover].hairColor, Main.chcc[lover].eyeColor, Main.chcc[lover].megane, 4);
                                    }

                                    Main.chcc[lover].ItemDrop();
                                    Main.chcc[lover].freeze = true;
                                    Main.chcc[lover].state = 0;
                                    Main.chcc[lover].goalNo = -1;
                                    Main.chcc[lover].goal = null;
                                    Main.ch[lover].transform.position = main.points[toilet].transform.position;
                                    Main.ch[lover].transform.rotation = Quaternion.Euler(0, 90, 0);
                                    Main.chcc[lover].anim.SetBool("Bath", true);
                                    Main.chcc[lover].hp = Main.chcc[lover].hpMax;

                                    if (Main.English)
                                    {
                                        Main.chcc[lover].showTalkText("感觉很好.");
                                    }
                                    else
                                    {
                                        Main.chcc[lover].showTalkText("気持ちいい");
                                    }

                                    if (Main.chcc[lover].emotion < 100)
                                    {
                                        Main.chcc[lover].pointText("+10 emotion", Color.white);
                                        Main.chcc[lover].emotion += 10;
                                    }

                                    StartCoroutine(loverAfterBath(lover));
                                }
                            }
                        }

                        return;
                    }
                }

                // Points 2, 4, 17 and 24 are seats; point 4 uses the typing pose.
                if (!isSitdown)
                {
                    if (toilet == 2 || toilet == 4 || toilet == 17 || toilet == 24)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)座る");
                        }

                        if (main.buttonA())
                        {
                            gunDrop();
                            playSound(main.se22);
                            transform.position = main.points[toilet].transform.position;
                            transform.rotation = main.points[toilet].transform.rotation;
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("Sleep", false);
                            isSitdown = true;

                            if (toilet == 4)
                            {
                                anim.SetBool("typing", true);
                            }
                            else
                            {
                                anim.SetBool("SitDown", true);
                            }
                        }

                        return;
                    }
                }

                // Point 19 and the two fixed toilets (free when -1) are sat on with the urine
                // relief rule.
                if (!isSitdown && toilet == 19)
                {
                    if (Main.English)
                    {
                        showActionText1("(A)坐下");
                    }
                    else
                    {
                        showActionText1("(A)トイレに座る");
                    }

                    if (main.buttonA())
                    {
                        playSound(main.se22);
                        transform.position = main.points[toilet].transform.position;
                        transform.rotation = main.points[toilet].transform.rotation;
                        anim.SetFloat("speed", 0);
                        anim.SetBool("Crouch", false);
                        isCrouch = false;
                        anim.SetBool("SitDown", true);
                        anim.SetBool("Sleep", false);
                        isSitdown = true;

                        if (urine > 20)
                        {
                            pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                            urine = 0;
                            playSound(main.se12);

                            if (Main.English)
                            {
                                showTalkText("好");
                            }
                            else
                            {
                                showTalkText("すっきり");
                            }

                            emotion += 10;
                        }
                    }

                    return;
                }

                if (!isSitdown && Main.Toilet02 == -1)
                {
                    dis = Vector3.Distance(transform.position, Main.Toilet02Pos.transform.position);

                    if (dis < 1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)トイレに座る");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);
                            transform.position = Main.Toilet02Pos.transform.position;
                            transform.rotation = Main.Toilet02Pos.transform.rotation;
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("SitDown", true);
                            anim.SetBool("Sleep", false);
                            isSitdown = true;

                            if (urine > 20)
                            {
                                pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                                urine = 0;
                                playSound(main.se12);

                                if (Main.English)
                                {
                                    showTalkText("好");
                                }
                                else
                                {
                                    showTalkText("すっきり");
                                }

                                emotion += 10;
                            }
                        }

                        return;
                    }
                }
                else if (!isSitdown && Main.Toilet01 == -1)
                {
                    dis = Vector3.Distance(transform.position, Main.Toilet01Pos.transform.position);

                    if (dis < 1)
                    {
                        if (Main.English)
                        {
                            showActionText1("(A)坐下");
                        }
                        else
                        {
                            showActionText1("(A)トイレに座る");
                        }

                        if (main.buttonA())
                        {
                            playSound(main.se22);
                            transform.position = Main.Toilet01Pos.transform.position;
                            transform.rotation = Main.Toilet01Pos.transform.rotation;
                            anim.SetFloat("speed", 0);
                            anim.SetBool("Crouch", false);
                            isCrouch = false;
                            anim.SetBool("SitDown", true);
                            anim.SetBool("Sleep", false);
                            isSitdown = true;

                            if (urine > 20)
                            {
                                pointText("-" + urine.ToString("0") + string.Empty, Color.white);
                                urine = 0;
                                playSound(main.se12);

                                if (Main.English)
                                {
                                    showTalkText("好");
                                }
                                else
                                {
                                    showTalkText("すっきり");
                                }

                                emotion += 10;
                            }
                        }

                        return;
                    }
                }
            }

            // Free seats: the nearest within 1 is chosen here, by comparing distance. If its
            // occupant is more than 3 away, the seat is freed and that occupant is given a new
            // goal.
            toilet = -1;
            disToilet = 999;

            for (int i = 0; i < Main.FreeSeats.Length; i++)
            {
                dis = Vector3.Distance(transform.position, Main.freeSeat[i].transform.position);

                if (dis < 1 && dis < disToilet)
                {
                    disToilet = dis;
                    toilet = i;
                }
            }

            if (toilet != -1)
            {
                if (Main.FreeSeats[toilet] != -1)
                {
                    float dis3 = Vector3.Distance(Main.chcc[Main.FreeSeats[toilet]].transform.position, Main.freeSeat[toilet].transform.position);

                    if (dis3 > 3)
                    {
                        getFreeTimeGoal();
                        Main.chcc[Main.FreeSeats[toilet]].state = 0;
                        Main.chcc[Main.FreeSeats[toilet]].newGoal();
                        Main.FreeSeats[toilet] = -1;
                    }
                }
            }

            if (toilet != -1)
            {
                if (Main.English)
                {
                    showActionText1("(A)坐下");
                }
                else
                {
                    showActionText1("(A)座る");
                }

                if (main.buttonA())
                {
                    gunDrop();
                    playSound(main.se22);
                    transform.position = Main.freeSeat[toilet].transform.position;
                    anim.SetFloat("speed", 0);
                    anim.SetBool("Crouch", false);
                    isCrouch = false;
                    isSitdown = true;
                    anim.SetBool("SitDown", true);
                    anim.SetBool("SitDown2", false);
                    anim.SetBool("SitDown3", false);
                    transform.rotation = Main.freeSeat[toilet].transform.rotation;
                    // Sitting records this character in FreeSeats, clears sittingSeat and calls
                    // updateSeat to refresh the layout.
                    Main.FreeSeats[toilet] = no;
                    Main.sittingSeat[toilet] = -1;
                    updateSeat();
                }

                return;
            }

            // Own locker within 1 opens with A: the gun is dropped, the door is swung open to a
            // fixed transform and the locker menu shows on later frames.
            if (myLocker)
            {
                dis = Vector3.Distance(transform.position, myLocker.transform.position);

                if (dis < 1)
                {
                    if (!lockerWindow)
                    {
                        showActionText1("(A)打开我的锁");

                        if (main.buttonA())
                        {
                            gunDrop();
                            playSound(main.se22);
                            GameObject door;

                            if (sex == 0)
                            {
                                door = GameObject.Find("/SCHOOL_ALL/lockers/locker" + (playerNo + 1) + "/door");
                            }
                            else
                            {
                                door = GameObject.Find("/SCHOOL_ALL/Menslockers/locker1/door");
                            }

                            door.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                            door.transform.localPosition = new Vector3(0.015f, 0, 0.523f);
                            lockerWindow = true;
                            PanelImage.enabled = true;
                        }

                        return;
                    }
                }
            }

            // B cycles sitType 0–5 (0–2 without caniOS): 1 crouch, 2 kneel (Seiza) or bath pose on
            // caniOS, 3 Seiza and call the lover, 4 Sleep2, 5 sleep, 0 stand.
            if (main.buttonB())
            {
                sitType++;

                if (sitType >= 6)
                {
                    sitType = 0;
                }

                if (!main.caniOS() && sitType >= 3)
                {
                    sitType = 0;
                }

                if (sitType == 1)
                {
                    isCrouch = true;
                    anim.CrossFade("idle", 0);
                    anim.SetBool("Crouch", true);
                    anim.SetBool("Bath", false);
                }
                else if (sitType == 2)
                {
                    isCrouch = false;
                    anim.CrossFade("idle", 0);
                    anim.SetBool("Crouch", false);

                    if (!main.caniOS())
                    {
                        anim.CrossFade("Seiza", 0);
                    }
                    else
                    {
                        anim.SetBool("Bath", true);
                    }
                }
                else if (sitType == 3)
                {
                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Bath", false);
                    anim.CrossFade("Seiza", 0);
                    loverComeOn();
                }
                else if (sitType == 4)
                {
                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Bath", false);
                    anim.CrossFade("Sleep2", 0);
                }
                else if (sitType == 5)
                {
                    anim.CrossFade("idle", 0);
                    isCrouch = false;
                    anim.SetBool("Crouch", false);
                    anim.SetBool("Bath", false);
                    anim.SetBool("Sleep", true);
                }
                else
                {
                    isCrouch = false;
                    anim.SetBool("Sleep", false);
                    anim.SetBool("Bath", false);
                    anim.SetBool("Crouch", false);
                    anim.CrossFade("idle", 0);
                }

                // A held shield is moved to a lower pose while crouching.
                if (holdItem != null && holdItem.name == "shield")
                {
                    if (isCrouch)
                    {
                        holdItem.transform.localPosition = new Vector3(-0.143f, 0.589f, 0.106f);
                        holdItem.transform.localRotation = Quaternion.Euler(new Vector3(-52f, -19.4f, 5.97f));
                    }
                    else
                    {
                        holdItem.transform.localPosition = new Vector3(-0.216f, 0.065f, 0.2f);
                        holdItem.transform.localRotation = Quaternion.Euler(new Vector3(0, -39.5f, 0));
                    }
                }

                // The controller shrinks to height 0.15 (centre 0.2) while crouching and returns
                // to 1.2 (centre 0.6) otherwise, so crouching fits under low obstacles.
                if (cc && cc.enabled)
                {
                    if (isCrouch)
                    {
                        anim.SetBool("Crouch", true);
                        cc.height = 0.15f;
                        cc.center = new Vector3(0, 0.2f, 0);
                    }
                    else
                    {
                        anim.SetBool("Crouch", false);
                        cc.height = 1.2f;
                        cc.center = new Vector3(0, 0.6f, 0);
                    }
                }

                return;
            }

            // With an item in hand and no eating in progress, A opens the item menu handled near
            // the top of this method.
            if (holdItem != null && !itemWindow && !isStateEat)
            {
                if (Main.English)
                {
                    showActionText2("(A)物品菜单");
                }
                else
                {
                    showActionText2("(A)アイテム・メニュー");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);
                    itemWindow = true;
                    PanelImage.enabled = true;
                }

                return;
            }

            // With empty hands and a stored item, A moves it to the hand. An Anbumask clears the
            // murder record, and a gun starts aiming.
            if (holdItem == null && holdItem2 != null && !isStateEat)
            {
                if (Main.English)
                {
                    showActionText2("(A)装备物品");
                }
                else
                {
                    showActionText2("(A)アイテム装備");
                }

                if (main.buttonA())
                {
                    playSound(main.se22);

                    if (holdItem2.name == "Anbumask" || holdItem2.name == "Anbumask2")
                    {
                        clearMurderNo(no);
                    }

                    isItemHave = isItemHave2;
                    isItemHave2 = -1;
                    holdItem = holdItem2;
                    holdItem2 = null;
                    itemEquipRightHand(holdItem);

                    if (isAimWeapon())
                    {
                        AimWeaponOn();
                    }
                }

                return;
            }
        }
    }
}
