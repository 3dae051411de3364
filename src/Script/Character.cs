/*
 * Turns the player's stick and button input into movement, turning and animator parameters for one
 * character each time PlayerControl is called, and noPickup sorts the object held in pickupItemObj
 * by name or tag. PlayerControl first poses the character held through isDakko, then stops for
 * auto mode, blocked states or game over, and reads both sticks into ax, ay, ax2 and ay2. It then
 * takes exactly one path: a vehicle path when isMobile is set, a straddling path when isStraddle
 * is not -1, a zombie path when type is 50 or more, or the on-foot path, and the first three end
 * with a return. speed, bikeAngle, input and the animator flags stay on the instance between
 * calls, so each call builds on the last call's values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

namespace Yandere
{
public partial class Character : MonoBehaviour
{
    /// <summary>
    /// Reads input and moves only the player's own character; every state flag it clears or sets
    /// here is read again on the next call, so the order of the early returns below decides which
    /// systems see fresh input.
    /// </summary>
    void PlayerControl()
    {
        // 自分のみ操作
        if(no!=playerNo) return;

        // The held character is posed before the auto, wait and game-over checks, so its local
        // pose is kept even on calls that ignore input; with model below 2 only the position is
        // set and its rotation is left as it was.
        if(isDakko!=-1){
            if(model>=2){
            Main.ch[isDakko].transform.localPosition=new Vector3(1.157f,-0.08f,0.029f);
            Main.ch[isDakko].transform.localRotation=Quaternion.Euler(5.64f,-2.184f,77.78f);
            }else{
            Main.ch[isDakko].transform.localPosition=new Vector3(0.015f,-0.983f,0.231f);
            }
        }

        // 自動操縦
        if(Main.Auto) return;

        // 移動不可のとき
        if (wait || sleep || freeze || isCommunicate) return;

        // ゲームオーバー
        if (Main.isGameOver) return;

        // Left stick values are read on every call that gets this far; every branch below uses ax
        // and ay, and ax2 and ay2 are used for turning.
        ax=main.joystickLx();
        ay=main.joystickLy();
        // Main.axis picks the right-stick mapping: 0 uses joystickRx and joystickRy, 1 uses
        // joystickAxis3 for x and joystickRx for y, and any other value uses joystickAxis3 and
        // joystickRy.
        if(Main.axis==0){
        ax2 = main.joystickRx();
        ay2 = main.joystickRy();
        }else if(Main.axis==1){
        ax2 = main.joystickAxis3();
        ay2 = main.joystickRx();
        }else{
        ax2 = main.joystickAxis3();
        ay2 = main.joystickRy();
        }

        // The _joystickR position is a fallback, used only when the hardware axis reads exactly 0
        // and _joystickR tests true, so a hardware value that is not zero always wins.
        if(ax2==0f && main._joystickR){
        ax2 = main._joystickR.Position.x;
        }
        if(ay2==0f && main._joystickR){
        ay2 = main._joystickR.Position.y;
        }

        // With isSki set, the stick values above are still refreshed, but this method moves and
        // animates nothing.
        if(isSki) return;

        // Vehicle path: the character's own walk and sit animations are switched off, and
        // everything that moves acts on Mobile and MobileCC rather than on the character; this
        // path always returns at its end.
        if (isMobile) {      // 乗り物にのって移動中
            anim.SetFloat("speed",0f);
            if(mobileNo < 3){
            anim.SetBool("SitDown",false);
            anim.SetBool("SitDown2",false);
            anim.SetBool("SitDown3",false);
            }
            anim.SetBool("Crouch",false);

            // In VR the right stick x turns the vehicle at cameraRotateSpeed degrees per second,
            // scaled by Time.deltaTime, whatever the left stick is doing.
            if (Main.vr==1 && ax2 != 0f) {
                if (ax2 > 0f) {
                    Mobile.transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
                if (ax2 < 0f){
                    Mobile.transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
            }

            if (ax != 0f || ay != 0f) {     // 入力された場合

                if (Main.vr == 1) {
                    // In VR only ay sets the base speed, for example ay = 0.5 gives 0.75; ax turns
                    // the vehicle only when ax² exceeds ay², so a mostly forward push does not
                    // also steer.
                    speed = ay * ay * 3f;
                    if(ay * ay < ax * ax){
                        if (ax > 0f) {
                            Mobile.transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                        if (ax < 0f){
                            Mobile.transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                    }
                } else if(main.env1.Fps == false) {
                    // Outside VR and first-person mode, the heading comes from the stick direction
                    // taken relative to the camera's right and forward axes.
                    input = cameraTransform.right * ax + cameraTransform.forward * ay;
                    Quaternion dir = Quaternion.LookRotation(input);

                    float rx = main.joystickRx();
                    // rot leans the vehicle on its z axis: with ay = 1, ax = 0.5 and rx = 0, rot
                    // is -0.5, giving -10° for mobileNo 0 and 1 and -15° for mobileNo 6; other
                    // vehicles keep a roll of 0. The Lerp factor of 10 × deltaTime eases the
                    // rotation toward that target over several frames.
                    float rot = -ay * (ax + rx);
                    if (mobileNo <= 1) {
                        Mobile.transform.rotation = Quaternion.Lerp(Mobile.transform.rotation, Quaternion.Euler(0f, dir.eulerAngles.y, 20f * rot), 10f * Time.deltaTime);
                    } else if (mobileNo == 6) {
                        Mobile.transform.rotation = Quaternion.Lerp(Mobile.transform.rotation, Quaternion.Euler(0f, dir.eulerAngles.y, 30f * rot), 10f * Time.deltaTime);
                    } else {
                        Mobile.transform.rotation = Quaternion.Lerp(Mobile.transform.rotation, Quaternion.Euler(0f, dir.eulerAngles.y, 0f), 10f * Time.deltaTime);
                    }
                }
            }

            // Stick magnitude adds to speed at 4 per second and a drag of 2 per second pulls it
            // back toward zero, so full stick (ax² + ay² = 1) gains a net 2 per second and reaches
            // the 3.5 cap for mobileNo 0 after about 1.75 s.
            speed += (ax * ax + ay * ay) * Time.deltaTime * 4f;
            if (speed > 0f) {
                speed -= Time.deltaTime * 2f;
            }
            if (speed < 0f) {
                speed += Time.deltaTime * 2f;
            }
            // Each vehicle number has only an upper cap, 3.5 to 6; values of mobileNo outside 0 to
            // 7 get no cap at all.
            if (mobileNo == 0 && speed >= 3.5f) {
                speed = 3.5f;
            }
            if (mobileNo == 1 && speed >= 5f) {
                speed = 5f;
            }
            if (mobileNo == 2 && speed >= 5f) {
                speed = 5f;
            }
            if (mobileNo == 3 && speed >= 6f) {
                speed = 6f;
            }
            if (mobileNo == 4 && speed >= 4f) {
                speed = 4f;
            }
            if (mobileNo == 5 && speed >= 6f) {
                speed = 6f;
            }
            if (mobileNo == 6 && speed >= 6f) {
                speed = 6f;
            }
            if (mobileNo == 7 && speed >= 6f) {
                speed = 6f;
            }

            // In first-person mode holding the stick back cuts speed by 10% on every call, so the
            // cut compounds for as long as the stick is held back.
            if(main.env1.Fps && ay<0f)speed *= 0.9f;

            // 直線に進む座標
            if (mobileNo == 2)
            {
                // Vehicle 2 runs along a fixed line: while the character's own z is at or beyond
                // -210, the controller is placed back at z = -210.3, and its height is held at
                // -0.514 whenever it differs.
                if (transform.position.z >= -210f)
                {
                    MobileCC.transform.position = new Vector3(MobileCC.transform.position.x, MobileCC.transform.position.y, -210.3f);
                }
            }
            if (mobileNo == 2)
            {
                if (transform.position.y > -0.514f || transform.position.y < -0.514f)
                {
                    MobileCC.transform.position = new Vector3(MobileCC.transform.position.x, -0.514f, MobileCC.transform.position.z);
                }
            }

            // Vehicle 2 moves forward only while the character's z is below -210; vehicles 0, 1,
            // 3, 5, 6 and 7 always move 2 × speed units per second along the character's forward
            // axis, and vehicle 4 is moved in its own block below.
            if (mobileNo <= 1 || (mobileNo == 2 && transform.position.z < -210f)) {
                MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
            }
            if (mobileNo == 3)
            {
                MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
            }
            if (mobileNo == 5)
            {
                MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
            }
            if (mobileNo == 6)
            {
                MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
            }
            if (mobileNo == 7)
            {
                MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
            }

            // 重力
            if (mobileNo != 4 && mobileNo != 2) {
                // A steady fall of 1 unit per second keeps ground vehicles pressed down; vehicle 2
                // is left out because its height is pinned above, and vehicle 4 handles its own
                // vertical motion.
                MobileCC.Move(-Vector3.up * Time.deltaTime * 1f);
            }

            // Vehicle 4 moves freely up and down: the L button sinks it at 3.5 units per second,
            // and the R button adds 5 units per second upward on top of its forward motion.
            if (mobileNo == 4)
            {
                if (main.buttonLdown()) {
                    MobileCC.Move(-Vector3.up * Time.deltaTime * 3.5f);
                }

                // 車輪
                bikeAngle += Time.deltaTime * 3f;
                // bikeAngle grows by 3 per second and wraps at 360, and the wheel Rotate calls
                // below turn by the whole current bikeAngle on every call, not by a per-frame
                // step.
                if (bikeAngle >= 360f){
                    bikeAngle -= 360f;
                }

                if (main.buttonRdown()) {
                    MobileCC.Move((transform.forward * 2f * speed + Vector3.up * 5f) * Time.deltaTime);
                } else {
                    MobileCC.Move(transform.forward * 2f * speed * Time.deltaTime);
                }
                BikeZenrin.transform.Rotate(new Vector3(0f, 0f, 1f), bikeAngle);
                BikeKourin.transform.Rotate(new Vector3(1f, 0f, 0f), bikeAngle);

                // Pitch is reset to 0 on every call while yaw and roll are kept; with stick input
                // the lines below set it again to 10° when ax² + ay² is over 0.5, else to 8°, so
                // ax = ay = 0.5 gives exactly 0.5 and takes 8°.
                Mobile.transform.rotation = Quaternion.Euler(0f, Mobile.transform.rotation.eulerAngles.y, Mobile.transform.rotation.eulerAngles.z);

                if (ay != 0f || ax != 0f) {
                    // Any stick input also lifts vehicle 4 by 1.1 units per second.
                    MobileCC.Move(1.1f * Vector3.up * Time.deltaTime);
                    if (ax * ax + ay * ay > 0.5f) {
                        Mobile.transform.rotation = Quaternion.Euler(10f, Mobile.transform.rotation.eulerAngles.y, Mobile.transform.rotation.eulerAngles.z);
                    } else {
                        Mobile.transform.rotation = Quaternion.Euler(8f, Mobile.transform.rotation.eulerAngles.y, Mobile.transform.rotation.eulerAngles.z);
                    }
                }
            }

            // バイクの車輪アニメ
            if(mobileNo <= 1){
                // For vehicles 0 and 1 the wheels turn about z by 600 × speed degrees per second;
                // bikeAngle is still advanced and wrapped here, but these Rotate calls do not read
                // it.
                bikeAngle += Time.deltaTime * speed;
                if (bikeAngle >= 360f) {
                    bikeAngle -= 360f;
                }
                BikeZenrin.transform.Rotate(new Vector3(0f, 0f, 600f * speed * Time.deltaTime));
                BikeKourin.transform.Rotate(new Vector3(0f, 0f, 600f * speed * Time.deltaTime));

                if(mobileNo == 0){
                    if (ax != 0f || ay != 0f) {
                        // Only vehicle 0 turns the pedal object, and only while the stick is
                        // pushed, at cameraRotateSpeed × speed degrees per second.
                        BikePedal.transform.Rotate(new Vector3(0f, 0f, cameraRotateSpeed * speed * Time.deltaTime));
                    }
                }
            }
            if(mobileNo == 6){
                bikeAngle += Time.deltaTime * speed;
                if (bikeAngle >= 360f) {
                    bikeAngle -= 360f;
                }
                // Vehicle 6 turns its wheel objects about x instead of z, at the same 600 × speed
                // rate.
                BikeZenrin.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
                BikeKourin.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
            }
            if (mobileNo == 3 || mobileNo == 5 || mobileNo == 7)
            {
                bikeAngle += Time.deltaTime * speed;
                if (bikeAngle >= 360f)
                {
                    bikeAngle -= 360f;
                }
                // Vehicles 3, 5 and 7 turn four wheel objects, left and right pairs, about x at
                // 600 × speed degrees per second.
                CarZenrinL.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
                CarZenrinR.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
                CarKourinL.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
                CarKourinR.transform.Rotate(new Vector3(600f * speed * Time.deltaTime, 0f, 0f));
            }
            // Returning here keeps the on-foot code below from also moving the character while it
            // rides.
            return;
        }

        // Straddling path: this character and the one at index isStraddle share the same heading,
        // and the other character's animator is driven from this character's speed.
        if (isStraddle != -1) {      // ハンドルに座っている

            // Speed is the squared stick magnitude times 3, so a full diagonal (ax = ay ≈ 0.707)
            // gives about 3 and half-stick forward gives 0.75.
            speed = (ax * ax + ay * ay) * 3f;

            if (ax != 0f || ay != 0f) {
                input = cameraTransform.right * ax + cameraTransform.forward * ay;   // カメラの方向を基準に移動量を決める
                Quaternion dir = Quaternion.LookRotation(input);     // 移動量からキャラの向きを求める

                transform.rotation = Quaternion.Euler(0f, dir.eulerAngles.y, 0f);    // キャラを回転させる
                Main.ch[isStraddle].transform.rotation = Quaternion.Euler(0f, dir.eulerAngles.y, 0f);

                Main.chcc[isStraddle].anim.SetBool("Crouch", true);
                Main.chcc[isStraddle].anim.SetFloat("speed", speed);
                Main.chcc[isStraddle].anim.SetFloat("AnimSpeed", 1f);

                // The Seiza state is restarted with no blend on every call with input, while the
                // other character gets Crouch, speed and an AnimSpeed of 1.
                anim.CrossFade("Seiza", 0f);

                if(cc.enabled){
                // The added Vector3.down is a whole unit per call and is not scaled by deltaTime;
                // when cc is disabled the position moves directly, without that downward part.
                cc.Move(transform.forward * speed * Time.deltaTime + Vector3.down);  // 移動
                }else{
                transform.position += transform.forward * speed * Time.deltaTime;
                }
            } else {
                // With no input the other character's AnimSpeed is set to 0, which freezes its
                // animation where it stands.
                Main.chcc[isStraddle].anim.SetFloat("AnimSpeed", 0f);
            }

            return;
        }

        // Zombie path: the Y button opens a command menu and returns, so nothing else happens in
        // the call that opens it.
        if (type >= 50) {   // ゾンビのとき
            if (messageWindow == false && main.buttonY()) {
                messageWindow = true;
                PanelImage.enabled = true;
                return;
            }
            if (messageWindow) {
                if(Main.English) {
                    // While the menu is open the prompt is shown on every call; if none of Y, X, B
                    // or L is pressed, the call falls through to the zombie movement below, so the
                    // character can still walk with the menu open.
                    showActionText1("(Y)取消 (X)跟我来 \n(B)再见 (L)跳舞");
                } else {
                    showActionText1("(Y)キャンセル (X)ついてきて \n(B)ByeBye (L)踊る");
                }
                if (main.buttonY()) {
                    messageWindow = false;
                    PanelImage.enabled = false;
                    return;
                }
                else if (main.buttonX()) {
                    messageWindow = false;
                    PanelImage.enabled = false;
                    anim.SetTrigger("ZomAttack");
                    if(Main.English) {
                    showTalkText("Uuuuunnnngg");
                    } else {
                    showTalkText("がおー");
                    }
                    // X recruits every other zombie that has not exited and lies within 6 units by
                    // setting its zomMaster to playerNo, taking it over from any earlier master.
                    for (int i = 0; i < Main.ch.Count; i++) {
                        if (i != playerNo && Main.chcc[i].isExit == false) {
                            if (Main.chcc[i].type >= 50) {       // ゾンビの時
                                if (getDistance(i) <= 6f) {
                                    Main.chcc[i].zomMaster = playerNo;     // 自分の名を登録
                                }
                            }
                        }
                    }
                    return;
                }
                else if (main.buttonB()) {
                    messageWindow = false;
                    PanelImage.enabled = false;
                    anim.SetTrigger("ZomAttack");
                    if(Main.English) {
                    showTalkText("Uuuuunnnngg");
                    } else {
                    showTalkText("がおー");
                    }
                    // B clears zomMaster for every zombie within 6 units, whoever its master was;
                    // unlike X it does not check isExit.
                    for (int i = 0; i < Main.ch.Count; i++) {
                        if (i != playerNo && getDistance(i) <= 6f) {
                            if (Main.chcc[i].type >= 50) {       // ゾンビの時
                                Main.chcc[i].zomMaster = -1;     // 自分の名をはずす
                            }
                        }
                    }
                    return;
                }
                else if (main.buttonL()) {
                    messageWindow = false;
                    PanelImage.enabled = false;
                    // L makes this character dance, then only zombies that follow playerNo, are
                    // neither exited nor dead and lie strictly under 6 units away; i != no matches
                    // i != playerNo because of the check at the top of the method.
                    main.dance(no);
                    for (int i = 0; i < Main.ch.Count; i++) {
                        if (i != no) {
                            if (Main.chcc[i].isExit == false && Main.chcc[i].isDead == false) {
                                if (Main.chcc[i].type >= 50 && Main.chcc[i].zomMaster == playerNo) {
                                    if (getDistance(i) < 6f) {
                                        main.dance(i);
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
            }

            // The sit, crouch and walk flags are cleared on every zombie call and then set again
            // from the current input, so none of them carries over from the last call.
            isSitdown = false;
            anim.SetFloat("speed", 0f);
            anim.SetBool("SitDown",false);
            anim.SetBool("SitDown2",false);
            anim.SetBool("SitDown3",false);
            anim.SetBool("Crouch",false);
            anim.SetBool("Zombie",true);
            anim.SetBool("ZomWalk",false);

            // Any stick input cuts the dance and hug states straight to idle, so movement is never
            // played on top of them.
            if (ax != 0f || ay != 0f) {
                if(isAnime("Dance")){
                    anim.CrossFade("idle",0.0f);
                }
                if(isAnime("Dance2")){
                    anim.CrossFade("idle",0.0f);
                }
                if(isAnime("Dance3")){
                    anim.CrossFade("idle",0.0f);
                }
                if(isAnime("Dance4")){
                    anim.CrossFade("idle",0.0f);
                }
                if(isAnime("Dance5")){
                    anim.CrossFade("idle",0.0f);
                }
                if(isAnime("Hug")){
                    anim.CrossFade("idle",0.0f);
                }
            }

            if (isCrouch) {
                anim.SetBool("ZomCrawl", true);
            } else {
                anim.SetBool("ZomCrawl", false);
            }

            if (Main.vr==1 && ax2 != 0f) {
                if (ax2 > 0f) {
                    transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
                if (ax2 < 0f){
                    transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
            }

            // Base zombie speed is magnitude² × 3; with input, VR uses ay² × 3 and every other
            // mode uses magnitude² × 3.5, for example 3.5 at full stick.
            speed = (ax * ax + ay * ay) * 3f;
            if (ax != 0f || ay != 0f) {
                if (isCrouch == false) {
                    anim.SetBool("ZomWalk", true);
                }

                if (Main.vr == 1){
                    speed = ay * ay * 3f;
                    if(ay * ay < ax * ax){
                        if (ax > 0f) {
                            transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                        if (ax < 0f) {
                            transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                    }
                } else {
                    speed = (ax * ax + ay * ay) * 3.5f;
                    if(main.env1.Fps == false){
                        input = cameraTransform.right * ax + cameraTransform.forward * ay;   // カメラの方向を基準に移動量を決める
                        Quaternion dir = Quaternion.LookRotation(input);     // 移動量からキャラの向きを求める
                        // A heading whose yaw comes out as exactly 0 is skipped, so pushing
                        // straight along the camera's zero-yaw direction leaves the facing
                        // unchanged.
                        if (dir.eulerAngles.y != 0f) {
                            transform.rotation = Quaternion.Euler(0f, dir.eulerAngles.y, 0f);
                        }
                    }else{
                        if (ax2 > 0f) {
                            transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                        if (ax2 < 0f){
                            transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                    }
                }

                // Because speed is built from squares it is never negative, so in first-person
                // mode pulling back is turned into backward motion here by negating it, and the
                // facing stays the same.
                if(main.env1.Fps && ay<0f){
                if (cc.enabled) {
                    cc.Move(transform.forward * -speed * Time.deltaTime + Vector3.down);  // 移動
                } else {
                    transform.position += transform.forward * -speed * Time.deltaTime;  // 移動
                }
                }else{
                if (cc.enabled) {
                    cc.Move(transform.forward * speed * Time.deltaTime + Vector3.down);  // 移動
                } else {
                    transform.position += transform.forward * speed * Time.deltaTime;  // 移動
                }
                }
            }
            return;
        }

        // moveok goes false while greeting, surprise or damage animations play or a sit transition
        // is running; this blocks the batter, turning and movement steps below.
        bool moveok=true;
        if (isAnime("Greet") || isAnime("Greet2") || isAnime("Surprised") || isAnime("damage") || isAnimeTransit("SitDown -> idle") || isAnimeTransit("SitDown2 -> idle")){
        moveok=false;}
        if (isAnimeTransit("SitDown3 -> idle") || isAnimeTransit("idle -> SitDown2") || isAnimeTransit("idle -> SitDown")){
        moveok=false;}

        // Sanity is turned on only from a plain idle state while holding the deckbrush; for type
        // below 50 it is turned off again while the Sanity state plays if the character sits,
        // sleeps, skis or no longer holds it, and crouching does not turn it off.
        if(isSitdown==false && isSleep==false && isCrouch==false && isSki==false && isAnime("idle") && holdItem && holdItem.name=="deckbrush"){
        anim.SetBool("Sanity",true);
        }else if(type<50){
        if(isAnime("Sanity")){
        if(isSitdown||isSleep||isSki||holdItem==null||holdItem.name!="deckbrush")anim.SetBool("Sanity",false);
        }}

        // In the batter box with the bat the stick moves along two diagonals, for example ay = 1
        // gives (-1, 0, -1) × 2 units per second; the entry at index 2 of Main.ch is fixed at -45°
        // yaw, and the return skips normal walking.
        if (moveok&&main.inBatterBox&&holdItem && holdItem.name == "Bat") {
            Main.ch[2].transform.rotation = Quaternion.Euler(0f, -45f, 0f);
            cc.Move((-ay * new Vector3(1f, 0f, 1f) - ax * new Vector3(1f, 0f, -1f)) * 2f * Time.deltaTime);
            return;
        }

        // In VR the right stick turns the character on the spot, but only when moveok allows it.
        if (moveok&&Main.vr==1 && ax2 != 0f) {
                if (ax2 > 0f) {
                    transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
                if (ax2 < 0f) {
                    transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                }
        }

            // Any stick input while moveok is true leaves every resting state at once: swings, a
            // waiting partner, music, seat claims, cafe fields and chair reservations are all
            // released before walking starts.
            if (moveok && (ax != 0f || ay != 0f)) {
                if(main.onSwing){
                        main.onSwing = false;
                        transform.parent = null;
                        main.swing_axis = 0f;
                        main.swing.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
                        // Leaving a swing unparents the character, so its scale is set back to its
                        // own height on all three axes.
                        transform.localScale = new Vector3(height, height, height) * 1f;
                }

                if(main.onSwing2){
                        main.onSwing2 = false;
                        transform.parent = null;
                        main.swing_axis2 = 0f;
                        main.swing2.transform.localRotation = Quaternion.EulerAngles(0f, 0f, 0f);
                        transform.localScale = new Vector3(height, height, height) * 1f;
                }

                if (ridingLover >= 0 && Main.chcc[ridingLover].wait) {
                    Main.chcc[ridingLover].wait = false;
                    ridingLover = -1;
                }

                main.playMusic=-1;
                for(int i = 0;i < Main.FreeSeats.Length;i++) {
                    // Every FreeSeats entry holding this character's no is cleared together with
                    // the sittingSeat entry at the same index, so no stale seat claim is left
                    // behind.
                    if(Main.FreeSeats[i]==no) {Main.FreeSeats[i]=-1;Main.sittingSeat[i]=-1;}
                }
                cafeState=0;
                cafeOrder=string.Empty;
                cafeTargeted=-1;
                                
                if (lastSittingChair != null) {
                    lastSittingChair.reserveNo = -1;
                }
                isSitdown = false;
                if(isAnime("Seiza")) {
                    sitType = 0;
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Sleep2")) {
                    anim.CrossFade("idle",0f);
                }

            if(Main.vr == 1){
                speed = ay * ay * 3f;
                // Hunger above 90 slows walking by 30%, for example full-stick speed 3 drops to
                // 2.1; VR speed comes from ay alone, as on the other paths.
                if(hungry>90f)speed *=0.7f;
                if(ay * ay < ax * ax){
                    if (ax > 0f) {
                        transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                    }
                    if (ax < 0f) {
                        transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                    }
                }
            }else{
                speed = (ax * ax + ay * ay) * 3f;
                if(hungry>90f)speed *=0.7f;
                if(main.env1.Fps==false){
                    if (isAimWeapon() == false || ay>=0f) {
                        input = cameraTransform.right * ax + cameraTransform.forward * ay;   // カメラの方向を基準に移動量を決める
                        Quaternion dir = Quaternion.LookRotation(input);     // 移動量からキャラの向きを求める
                        transform.rotation = Quaternion.Euler(0f, dir.eulerAngles.y, 0f);    // キャラを回転させる
                    }
                }else{
                    // In first-person mode the left stick turns only when its x dominates, and
                    // forward and back motion is left to the block at the end.
                    if(ay * ay < ax * ax){
                        if (ax > 0f) {
                            transform.Rotate(Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                        if (ax < 0f) {
                            transform.Rotate(-Vector3.up * cameraRotateSpeed * Time.deltaTime);
                        }
                    }
                }
            }

                if (isSleep) {
                    isSleep = false;
                    // Waking or leaving the bath reapplies the hair setup; the flags are then
                    // cleared again unconditionally, so both fields are false whichever branch
                    // ran.
                    main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
                }
                if (isBath) {
                    isBath = false;
                    isCrouch = false;
                    main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
                }

                isSleep = false;
                isBath = false;
                isSitdown = false;
                sitType = 0;
                // AnimSpeed is set back to 1 here, since the no-input branch below sets it to 0 to
                // freeze playback.
                anim.SetFloat("AnimSpeed", 1f);
                anim.SetBool("Bath", false);
                anim.SetBool("typing", false);
                anim.SetBool("SitDown",false);
                anim.SetBool("SitDown2",false);
                anim.SetBool("SitDown3",false);
                anim.SetBool("Sleep",false);
                anim.SetBool("APPREHENDED",false);
                anim.SetBool("Hitter",false);
                anim.SetBool("Sanity",false);

                // Pose, rock-paper-scissors, dance and hug states are cut to idle with no blend as
                // soon as the character moves.
                if(isAnime("Peace")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("UsaPeace")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose2")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose3")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose4")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose5")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose6")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Pose7")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("JankenGu")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("JankenPa")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("JankenChoki")) {
                    anim.CrossFade("idle",0f);
                }

                if(isAnime("Dance")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Dance2")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Dance3")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Dance4")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Dance5")) {
                    anim.CrossFade("idle",0f);
                }
                if(isAnime("Hug")) {
                    anim.CrossFade("idle",0f);
                }

                // During a jump speed is tripled when either hand holds the Broom, else raised by
                // half, and upspeed is reset to 0 on every call with input.
                if (isJump){
                    anim.SetBool("Aim",false);
                    anim.SetBool("AimP",false);
                    anim.SetInteger("FlyMove",3);
                    anim.SetFloat("speed",0f);
                    anim.SetBool("Crouch",false);
                    anim.SetBool("Swim",false);
                    isCrouch = false;
                    if(holdItem!=null&&holdItem.name=="Broom"||holdItem2!=null&&holdItem2.name=="Broom")speed *=3f;
                    else speed *=1.5f;
                    upspeed = 0f;
                }else{
                    // The bow always clears both aim flags; of the other aim weapons, Pistol, UZI
                    // and Revolver use AimP and every other one uses Aim.
                    if (holdItem != null && holdItem.name == "bow"){
                        anim.SetBool("Aim",false);
                        anim.SetBool("AimP",false);
                    }else if (holdItem != null && isAimWeapon()) {
                        if (holdItem.name == "Pistol" || holdItem.name == "UZI" || holdItem.name == "Revolver") {
                            anim.SetBool("Aim", false);
                            anim.SetBool("AimP", true);
                        }else{
                            anim.SetBool("AimP", false);
                            anim.SetBool("Aim", true);
                        }
                    } else {
                        anim.SetBool("Aim",false);
                        anim.SetBool("AimP",false);
                    }
                    // Crouching halves speed before it is passed to the animator, so the walk
                    // animation and the actual movement both use the halved value.
                    if(isCrouch)speed *=0.5f;
                    anim.SetFloat("speed",speed);
                    anim.SetBool("Swim",false);
                }
            }else{
                // With no input or with moveok false, speed is 0 and AnimSpeed 0 freezes the
                // current animation until the next move resets it to 1.
                speed=0f;
                anim.SetFloat("AnimSpeed",0f);
                anim.SetFloat("speed",0f);
            }

        // isJump2 is checked after both branches, so it sets the animator speed to 0 and cuts
        // movement to 10% whether or not there was input.
        if(isJump2){
        anim.SetFloat("speed",0);
        speed *=0.1f;
        }

            // VR and first-person mode move by ay × 3 only when ay dominates, without reading
            // speed, so hunger, crouch and jump factors do not change this motion; a negative ay
            // moves backward along forward.
            if (Main.vr == 1 || main.env1.Fps) {
                if(ay * ay > ax * ax){
                    if (agent && agent.enabled){
                        transform.position += transform.forward * ay * 3f * Time.deltaTime;
                    }else{
                        if (cc.enabled) {
                            cc.Move(transform.forward * ay * 3f * Time.deltaTime);
                        }
                    }
                }
                // Vertical motion from upspeed is applied on its own, so it runs even when the
                // stick is idle.
                if(cc.enabled){
                cc.Move(Vector3.up * upspeed * Time.deltaTime);
                }
            } else {
                // With an enabled agent the position is moved directly at 1.5 × speed along
                // forward, instead of through cc.
                if (agent && agent.enabled){
                    if(main.env1.Fps && ay<0f)transform.position += 1.5f * (transform.forward * -speed) * Time.deltaTime;
                    else transform.position += 1.5f * (transform.forward * speed) * Time.deltaTime;
                }else{
                    if (cc.enabled) {
                        if (isAimWeapon() && ay<0f) {
                            input = cameraTransform.right * ax + cameraTransform.forward * ay;   // カメラの方向を基準に移動量を決める
                            // Moving along the normalized camera-relative input keeps the facing
                            // set while aiming, so pulling back walks away from where the
                            // character faces.
                            cc.Move((input.normalized * 1.5f * speed + Vector3.up * upspeed) * Time.deltaTime);
                        }else if(main.env1.Fps && ay<0f){
                            cc.Move((transform.forward * 1.5f * -speed + Vector3.up * upspeed) * Time.deltaTime);
                        }else{
                            // Default walking moves 1.5 × speed forward plus upspeed vertically,
                            // for example 4.5 units per second at full stick with no hunger or
                            // crouch.
                            cc.Move((transform.forward * 1.5f * speed + Vector3.up * upspeed) * Time.deltaTime);
                        }
                    }
                }
            }
    }

    /// <summary>
    /// 拾った物が色々選別対象か
    /// </summary>
    /// <returns>拾う用の物は非対象？</returns>
    bool noPickup()
    {
        // With nothing held the answer is true, the same as for any object not listed below.
        if (pickupItemObj == null)
        {
            return true;
        }
        // A first-match chain over exact names: each listed furniture, fixture or other named
        // object returns false, and every other name returns true.
        if (pickupItemObj.name == "chair01")
        {
            return false;
        }
        else if (pickupItemObj.name == "pianoChair")
        {
            return false;
        }
        else if (pickupItemObj.name == "chair01_2")
        {
            return false;
        }
        else if (pickupItemObj.name == "typingChair")
        {
            return false;
        }
        else if (pickupItemObj.name == "loungeChair")
        {
            return false;
        }
        else if (pickupItemObj.name == "bench01_red")
        {
            return false;
        }
        else if (pickupItemObj.name == "arbor_bench")
        {
            return false;
        }
        else if (pickupItemObj.name == "wct")
        {
            return false;
        }
        else if (pickupItemObj.name == "toilet02")
        {
            return false;
        }
        else if (pickupItemObj.name == "item")
        {
            return false;
        }
        else if (pickupItemObj.tag == "CafeFood")
        {
            return false;
        }
        else if (pickupItemObj.name == "Chair")
        {
            return false;
        }
        else if (pickupItemObj.name == "Ski")
        {
            return false;
        }
        else if (pickupItemObj.name == "Bench")
        {
            return false;
        }
        else if (pickupItemObj.name == "schoolDesk")
        {
            return false;
        }
        else if (pickupItemObj.name == "0door")
        {
            return false;
        }
        else if (pickupItemObj.name == "0bed")
        {
            return false;
        }
        else if (pickupItemObj.name == "0sofa")
        {
            return false;
        }
        else if (pickupItemObj.name == "swing")
        {
            return false;
        }
        else if (pickupItemObj.name == "swing2")
        {
            return false;
        }
        else if (pickupItemObj.name == "precra")
        {
            return false;
        }
        else if (pickupItemObj.name == "toycraw")
        {
            return false;
        }
        else if (pickupItemObj.name == "toycraw2")
        {
            return false;
        }
        else if (pickupItemObj.name == "toycraw3")
        {
            return false;
        }
        else if (pickupItemObj.name == "trashbox2")
        {
            return false;
        }
        else if (pickupItemObj.name == "tail")
        {
            return false;
        }
        else if (pickupItemObj.name == "BarberChair")
        {
            return false;
        }
        else if (pickupItemObj.name == "wait3")
        {
            return false;
        }
        // An object with a name not listed and a tag other than CafeFood falls through to true.
        return true;
    }
}
}
