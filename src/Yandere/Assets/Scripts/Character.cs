/*
 * Drives per-character scheduling and pose correction for a Unity character. stateCheckUpdate
 * turns the shared clock in main.datetime into a seated goal and hands off to newGoal, while
 * OnAnimatorIK runs in Unity's IK pass to place body, hands, feet and head each frame from flags
 * on this character and the shared Main.ch and Main.chcc arrays. For the player it also casts rays
 * from chest or muzzle to place the gun target, the two crosshairs and the aim line. The SetIk
 * helpers write IK goals, and the DelaySetup coroutines re-run setupNPC one frame after they
 * start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Checks whether the clock is inside a sitting period and, on entry, moves an idle
        /// character into the seated state with a seat chosen from its type and number.
        /// </summary>
        void stateCheckUpdate()
        {
            // Stays -1 unless one of the six windows below matches; each window is 1800 units
            // long, they start 3600 apart, and there is a wider gap between 41400 and 46800.
            int stateNow = -1;

            if (main.datetime >= 28800 && main.datetime < 30600) stateNow = 1;
            if (main.datetime >= 32400 && main.datetime < 34200) stateNow = 1;
            if (main.datetime >= 36000 && main.datetime < 37800) stateNow = 1;
            if (main.datetime >= 39600 && main.datetime < 41400) stateNow = 1;
            if (main.datetime >= 46800 && main.datetime < 48600) stateNow = 1;
            if (main.datetime >= 50400 && main.datetime < 52200) stateNow = 1;

            // Fires only from state 0, so once state is 11 later calls in the same window do
            // nothing.
            if (state == 0 && stateNow == 1 && type >= 0 && type <= 1)
            {
                state = 11;

                // Seat choice runs in order: type 2 and type 4 have fixed targets, numbers below
                // Main.TeacherStartNo use their own desk, and higher numbers map to a named chair
                // in the teacher room.
                if (type == 2) goal = GameObject.Find("/School/shopChair");
                else if (type == 4) goal = GameObject.Find("/WayPoint/nurse");
                else if (no < Main.TeacherStartNo) goal = getMyDesk(no);
                else
                {
                    if (no == Main.TeacherStartNo) goal = GameObject.Find("/School/TeacherRoom/Chair");
                    if (no == Main.TeacherStartNo + 1) goal = GameObject.Find("/School/TeacherRoom/Chair (1)");
                    if (no == Main.TeacherStartNo + 2) goal = GameObject.Find("/School/TeacherRoom/Chair (2)");
                    if (no == Main.TeacherStartNo + 3) goal = GameObject.Find("/School/TeacherRoom/Chair (3)");
                    if (no == Main.TeacherStartNo + 4) goal = GameObject.Find("/School/TeacherRoom/Chair (4)");
                    if (no == Main.TeacherStartNo + 5) goal = GameObject.Find("/School/TeacherRoom/Chair (5)");
                    if (no == Main.TeacherStartNo + 7) goal = GameObject.Find("/School/TeacherRoom/Chair (6)");
                }
                // Clears goalNo before newGoal so the route toward the new goal starts fresh from
                // the object just assigned to goal.
                goalNo = -1;
                newGoal();
            }
        }

        /// <summary>
        /// Unity calls this during the Animator IK pass. Every goal set here applies only to the
        /// current frame, so each branch must set its weights again each call.
        /// </summary>
        void OnAnimatorIK()
        {
            // A rocked or iced character gets look-at weight 0 and nothing else. The empty
            // branches that follow skip all IK when the skin is hidden, the body is a ragdoll,
            // loading is unfinished, there is no animator, or the character is dead or has left.
            if (isRocked || isIced)
            {
                anim.SetLookAtWeight(0, 0.2f, 0.8f, 0.9f, 1.0f);
            }
            else if (skinRender && !skinRender.enabled) { }//OnAnimatorIK中無効
            else if (isRagDoll) { }
            else if (!main.loadComplete) { }
            else if (!anim) { }
            else if (isDead) { } else if (isExit) { }
            else
            {
                // SetLookAtWeight takes overall, body, head, eyes and clamp weights. Here a seated
                // character in SitDown2 looks at a point 4 units straight ahead.
                if (isGoal && isAnime("SitDown2"))
                {
                    anim.SetLookAtWeight(1f, 0.4f, 0.3f, 0.3f, 1.0f);
                    anim.SetLookAtPosition(transform.position + transform.forward * 4);
                }

                // Seated males get a hand-tuned hip position. The manually controlled player sits
                // 0.155 back and 0.62 up from the root; everyone else sits 0.165 back and 0.71 up.
                if (isGoal && sex == 1)//male sit bodypos
                {
                    if (isAnime("SitDown") || isAnime("SitDown2"))
                    {
                        if (no == playerNo && !Main.Auto) anim.bodyPosition = transform.position - transform.forward * 0.155f + Vector3.up * 0.62f;
                        else anim.bodyPosition = transform.position - transform.forward * 0.165f + Vector3.up * 0.71f;
                    }
                }
                if (!isSki)
                {
                    // Standing in water sinks the body 0.8, and crouching in water sinks it 1.35.
                    // The offset is taken from the mecanim object when one is set, otherwise from
                    // this transform.
                    if (inWater && !isCrouch)
                    {
                        Debug.Log("inWater down!");
                        if (mecanim) anim.bodyPosition = mecanim.transform.position + Vector3.down * 0.8f;
                        else anim.bodyPosition = transform.position + Vector3.down * 0.8f;
                    }
                    if (inWater && isCrouch)
                    {
                        if (mecanim) anim.bodyPosition = mecanim.transform.position + Vector3.down * 1.35f;
                        else anim.bodyPosition = transform.position + Vector3.down * 1.35f;
                    }
                    if (inWater && no == 2)
                    {
                        // For character 2 only, the shared shadow object is placed 1.8 below the
                        // character while in water.
                        main.shadow.transform.position = transform.position + Vector3.down * 1.8f;
                    }
                }

                if (no == 2)
                {
                    // Character 2 below y -1 and beyond z -212 has its body lifted 0.85 above the
                    // root.
                    if (transform.position.y <= -1f && transform.position.z < -212f)
                    {
                        anim.bodyPosition = transform.position + Vector3.up * 0.85f;
                    }
                }

                if (isStraddle != -1 && no == playerNo)
                {
                    anim.bodyPosition = transform.position + Vector3.up * 0.8f;
                }

                // At game over the method returns here, so hand IK, aiming and all look-at logic
                // below are skipped for every character.
                if (Main.isGameOver) { return; }
                else
                {
                    // Subtracting Vector3.down lifts the body 0.9 above the root while jumping.
                    if (isJump)
                        anim.bodyPosition = transform.position - Vector3.down * 0.9f;

                    // The left hand is pulled to 0.72 below and 0.2 behind the kasa object.
                    if (kasa != null) SetIk3(AvatarIKGoal.LeftHand, kasa.transform.position + Vector3.down * 0.72f - transform.forward * 0.2f);
                    // SetIk and SetIk2 add their offset to the current goal, so passing grip minus
                    // current IK position puts the limb exactly on the grip. Example: hand at
                    // (1,1,0), grip at (1.2,1.1,0.3) gives offset (0.2,0.1,0.3) and a final goal
                    // of (1.2,1.1,0.3).
                    if (isMobile && no == playerNo)//set hand&foot pos for vehicle
                    {
                        Vector3 offset;
                        offset = anim.GetIKPosition(AvatarIKGoal.RightHand);//offset position
                        Vector3 offset2;
                        offset2 = anim.GetIKPosition(AvatarIKGoal.LeftHand);//offset position
                        SetIk2(AvatarIKGoal.RightHand, BikeRightGrip.transform.position - offset, BikeRightGrip.transform.rotation);
                        SetIk2(AvatarIKGoal.LeftHand, BikeLeftGrip.transform.position - offset2, BikeLeftGrip.transform.rotation);
                        offset = anim.GetIKPosition(AvatarIKGoal.RightFoot);//offset position                       
                        offset2 = anim.GetIKPosition(AvatarIKGoal.LeftFoot);
                        SetIk(AvatarIKGoal.RightFoot, BikeRightFoot.transform.position - offset, Quaternion.identity);
                        SetIk(AvatarIKGoal.LeftFoot, BikeLeftFoot.transform.position - offset2, Quaternion.identity);
                        // The body is pinned to the gravity object, and look-at uses full body
                        // weight with no head or eyes, so the torso turns toward BikeLookAt.
                        anim.bodyPosition = gravity.transform.position;
                        anim.SetLookAtWeight(1.0f, 1f, 0.0f, 0.0f, 1.0f);//first look
                        anim.SetLookAtPosition(BikeLookAt.transform.position);
                    }
                    if (holdItem != null)//show&sethand cart
                    {
                        // The cart reuses the BikeRightGrip and BikeLeftGrip objects as handle
                        // targets. The null check on BikeRightGrip is what allows this branch for
                        // a character that has no vehicle.
                        if (holdItem.name == "cart" && BikeRightGrip != null)
                        {
                            Vector3 offset;
                            offset = anim.GetIKPosition(AvatarIKGoal.RightHand);
                            Vector3 offset2;
                            offset2 = anim.GetIKPosition(AvatarIKGoal.LeftHand);
                            SetIk2(AvatarIKGoal.RightHand, BikeRightGrip.transform.position - offset, BikeRightGrip.transform.rotation);
                            SetIk2(AvatarIKGoal.LeftHand, BikeLeftGrip.transform.position - offset2, BikeLeftGrip.transform.rotation);
                        } else if (!isStateEat && holdItem.name == "tray" && BikeRightGrip != null)//set tray hand
                        {
                            Vector3 offset;
                            offset = anim.GetIKPosition(AvatarIKGoal.RightHand);
                            Vector3 offset2;
                            offset2 = anim.GetIKPosition(AvatarIKGoal.LeftHand);
                            
                            //try fix hold tray pos
                            if (isCrouch || isSleep || sitType > 0)
                            {
                                // The tray drops 0.9 to local (0,0.31,0.36) when crouching,
                                // sleeping or using a sit type. When seated or riding it sits at
                                // (0,0.71,0.06), and otherwise at (0,1.21,0.36).
                                holdItem.transform.localPosition = new Vector3(0, 1.21f, 0.36f) - Vector3.up * 0.9f;
                            }
                            else if (isSitdown || isMobile)
                            {
                                holdItem.transform.localPosition = new Vector3(0, 1.21f, 0.36f) - Vector3.up * 0.5f - new Vector3(0, 0, 0.3f);
                            }
                            else
                            {
                                holdItem.transform.localPosition = new Vector3(0, 1.21f, 0.36f);
                            }
                            // Hands are snapped to the grips only after the tray has moved, so
                            // they follow the tray's new position.
                            SetIk2(AvatarIKGoal.RightHand, BikeRightGrip.transform.position - offset, BikeRightGrip.transform.rotation);
                            SetIk2(AvatarIKGoal.LeftHand, BikeLeftGrip.transform.position - offset2, BikeLeftGrip.transform.rotation);
                        }
                    }

                    // While carrying, the left hand goes 0.9 up, 0.2 forward and 0.35 left of the
                    // root. The right hand is raised to 1.2 only if nothing is held, so held-item
                    // grips above keep priority.
                    if (isDakko != -1 && !isJump && !isCrouch && !isSitdown && !isMobile && !isSleep && !inWater)
                    {
                        SetIk3(AvatarIKGoal.LeftHand, transform.position + Vector3.up * 0.9f + transform.forward * 0.2f - transform.right * 0.35f);
                        if (holdItem == null)
                            SetIk3(AvatarIKGoal.RightHand, transform.position + Vector3.up * 1.2f + transform.forward * 0.2f + transform.right * 0.25f);
                    }

                    // Stores the final hand goals so other characters can read them through
                    // Main.chcc in their own hand-shake branch.
                    RightHandPos = anim.GetIKPosition(AvatarIKGoal.RightHand);
                    LeftHandPos = anim.GetIKPosition(AvatarIKGoal.LeftHand);
                    // The player takes the lover's hand on whichever side the lover stands. dot >
                    // 0 means the lover is to the right; facingDot > 0 means both face the same
                    // way, so right meets left. Facing each other, right meets right instead.
                    if (no == playerNo && isHandShake && lover >= 0 && !isMobile && !isSki && isStraddle == -1) //Character with lover set hand shake pos
                    {
                        Vector3 posdir = Main.ch[lover].transform.position - transform.position;
                        float dot = Vector3.Dot(transform.right, posdir.normalized);
                        float facingDot = Vector3.Dot(transform.forward, Main.ch[lover].transform.forward);
                        if (facingDot > 0)
                        {
                            if (dot > 0) SetIk3(AvatarIKGoal.RightHand, Main.chcc[lover].LeftHandPos);
                            else SetIk3(AvatarIKGoal.LeftHand, Main.chcc[lover].RightHandPos);
                        } else
                        {
                            if (dot > 0) SetIk3(AvatarIKGoal.RightHand, Main.chcc[lover].RightHandPos);
                            else SetIk3(AvatarIKGoal.LeftHand, Main.chcc[lover].LeftHandPos);
                        }
                    }

                    // Set when the throwing-item branch has handled aiming, which keeps the weapon
                    // branch below from also running in the same frame.
                    bool isThrowAim = false;
                    if (no == playerNo && type < 50 && holdItem != null)
                    { //throw && hold&move somethings
                        if (holdItem.name == "vball" || holdItem.name == "sball" || holdItem.name == "Racket" || holdItem.name == "bball" ||
                            holdItem.name == "ThrowingKnife" || holdItem.name == "bow" || holdItem.name == "Wand")
                        {
                            if (gunfire != null)
                            {
                                Vector3 cheststart;
                                // The ray starts at chest height: 0.4 above the root when seated
                                // or crouched, otherwise 1.0.
                                if (isSitdown || isCrouch) cheststart = transform.position + Vector3.up * 0.4f;
                                else cheststart = transform.position + Vector3.up * 1.0f;

                                Vector3 camDir = Camera.main.transform.forward;
                                int layerMask = LayerMask.GetMask("Ignore Raycast", "Default");

                                float dot = Vector3.Dot(transform.forward, Camera.main.transform.forward);
                                // When the camera looks back toward the character's front, both
                                // crosshairs are hidden and the aim line is collapsed to the
                                // origin.
                                if (dot < 0)
                                {
                                    crosshair.enabled = false;
                                    crosshair2.enabled = false;
                                    gunLine(Vector3.zero, Vector3.zero);
                                }
                                else
                                {                                    
                                    crosshair.enabled = false;
                                    crosshair2.enabled = true;
                                    // The ray reaches up to 150 units and hits only the Ignore
                                    // Raycast and Default layers. A hit whose root object is npc,
                                    // Sakura or Naoko swaps to the first crosshair; any other hit
                                    // keeps the second one.
                                    if (Physics.Raycast(cheststart, camDir, out hit, 150.0f, layerMask))
                                    {
                                        gunTarget.position = hit.point;
                                        Main.isGunUse = true;
                                        string rootName = hit.collider.transform.root.name;
                                        if (rootName == "npc" || rootName == "Sakura" || rootName == "Naoko")
                                        {
                                            crosshair.enabled = true;
                                            crosshair2.enabled = false;
                                            crosshair.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                        }
                                        else
                                        {
                                            crosshair2.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                        }
                                    }
                                    else
                                    {
                                        crosshair2.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                        // On a miss the target falls back to 20 units along the
                                        // camera direction.
                                        gunTarget.position = cheststart + camDir * 20;
                                    }
                                    gunLine(cheststart, gunTarget.position);
                                }//else
                                isThrowAim = true;
                            }
                        }
                    }//if type < 50
                    if (!isThrowAim && playerNo == no && type < 50 && isAimWeapon() && !isCrouch && !isJump && !isDead && gunfire != null)
                    {
                        Vector3 gunstart = gunfire.position;
                        Vector3 camDir = Camera.main.transform.forward;
                        int layerMask = LayerMask.GetMask("Ignore Raycast", "Default");
                        // On iOS in vehicle 4 the ray follows the muzzle direction, not the
                        // camera, and a miss places the target 40 units ahead of the muzzle.
                        if (isMobile && mobileNo == 4 && main.caniOS())
                        {
                            crosshair.enabled = false;
                            crosshair2.enabled = true;
                            if (Physics.Raycast(gunstart, gunfire.forward, out hit, 150.0f, layerMask))
                            {

                                gunTarget.position = hit.point;
                                string rootName = hit.collider.transform.root.name;
                                if (rootName == "npc" || rootName == "Sakura" || rootName == "Naoko")
                                {
                                    crosshair.enabled = true;
                                    crosshair2.enabled = false;
                                    crosshair.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                }
                                else
                                {
                                    crosshair2.rectTransform.position = RectTransformUtility.WorldToScreenPoint(Camera.main, gunTarget.position);
                                }
                            }
                            else
                            {
                                gunTarget.position = gunstart + gunfire.forward * 40;
                                crosshair2.rectTransform.position = RectTransformUtility.WorldToScreenPoint(Camera.main, gunTarget.position);
                            }
                            gunLine(gunfire.position, gunTarget.position);
                        }
                        else
                        {
                            float dot = Vector3.Dot(transform.forward, Camera.main.transform.forward);
                            // Camera facing threshold is 0.1 here instead of 0, so aiming is
                            // dropped slightly before the camera reaches a right angle to the
                            // character.
                            if (dot < 0.1f)
                            {
                                crosshair.enabled = false;
                                crosshair2.enabled = false;
                                //debug small pistol aim
                                if (reload > 0 && !isCrouch) gunLine(gunstart, gunstart + gunfire.forward * 20);
                            }
                            else
                            {
                                // -1 sets every bit of the mask, so the rocket launcher ray tests
                                // all layers.
                                if (holdItem.name == "RocketLauncher") layerMask = -1;
                                crosshair.enabled = false;
                                crosshair2.enabled = true;
                                if (Physics.Raycast(gunstart, camDir, out hit, 150.0f, layerMask))
                                {
                                    gunTarget.position = hit.point;
                                    Main.isGunUse = true;
                                    string rootName = hit.collider.transform.root.name;
                                    if (rootName == "npc" || rootName == "Sakura" || rootName == "Naoko")
                                    {
                                        crosshair.enabled = true;
                                        crosshair2.enabled = false;
                                    }

                                }
                                else
                                {
                                    gunTarget.position = gunstart + camDir * 20;
                                    crosshair.enabled = false;
                                    crosshair2.enabled = true;
                                }
                                // Both crosshairs are moved to the same screen point; the enabled
                                // flags set above decide which one is visible.
                                crosshair.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                crosshair2.rectTransform.position = RectTransformUtility.WorldToScreenPoint(mainCamera, gunTarget.position);
                                // The aim line is drawn only while reload is above zero and the
                                // character is standing; otherwise it is collapsed.
                                if (reload > 0 && !isCrouch)
                                {
                                    gunLine(gunfire.position, gunTarget.position);
                                }
                                else
                                {
                                    gunLine(Vector3.zero, Vector3.zero);
                                }
                                // Turns body and head toward the aim point so the upper body
                                // follows the gun target.
                                anim.SetLookAtWeight(1.0f, 0.4f, 0.3f, 0.3f, 1.0f);//first look                                
                                anim.SetLookAtPosition(gunTarget.position);
                            }
                        }
                    }
                }//gameover

                // Look-at targets are tried in order: the fixed waypoint 19 during inPrecra for
                // everyone but character 2, then lookTarget2, then lookTarget.
                if (main.inPrecra && no != 2)
                {
                    anim.SetLookAtPosition(main2.wayPoints[19].transform.position);
                    anim.SetLookAtWeight(0.5f, 0.2f, 0.5f, 0.6f, 1.0f);
                }
                else if (lookTarget2 != -1 && Main.chcc[lookTarget2].playerHead != null)
                {
                    // The manually controlled player keeps its own head pose and skips any look-at
                    // target.
                    if (no == playerNo && !Main.Auto) return;
                    anim.SetLookAtWeight(lookWeight, 0.2f, 0.5f, 0.6f, 1.0f);
                    // The gaze point is 0.2 above the target's head, and is lowered 0.6 or 1.4
                    // when the target is in water standing or crouched, matching the body drops
                    // applied earlier.
                    Vector3 lpos = Main.chcc[lookTarget2].playerHead.transform.position + Vector3.up * 0.2f;
                    if (Main.chcc[lookTarget2].inWater && !Main.chcc[lookTarget2].isCrouch) lpos = lpos + Vector3.down * 0.6f;
                    if (Main.chcc[lookTarget2].inWater && Main.chcc[lookTarget2].isCrouch) lpos = lpos + Vector3.down * 1.4f;
                    anim.SetLookAtPosition(lpos);
                }
                else if (lookTarget != -1 && Main.chcc[lookTarget].playerHead != null)
                {
                    if (no == playerNo && !Main.Auto) return;
                    // Targets more than 2 units above or below are ignored with no change to
                    // lookWeight.
                    if (Main.ch[lookTarget].transform.position.y >= transform.position.y + 2) return;//height
                    if (Main.ch[lookTarget].transform.position.y <= transform.position.y - 2) return;
                    float dist = Vector3.Distance(Main.ch[lookTarget].transform.position, transform.position);
                    // Only the sign of this dot is used, so the unnormalized vector only tells
                    // whether the target is in front.
                    float dot = Vector3.Dot(transform.forward, Main.ch[lookTarget].transform.position - transform.position);
                    if (dot > 0 && dist > 1.0f && dist < 4.0f && lookCount < 4)
                    {
                        // lookWeight rises by frame time and reaches full in about one second.
                        // lookCount goes up on the frame it crosses 1.0, so after four full
                        // glances the else branch stops looking. Example: 0.98 plus 0.033 crosses
                        // the threshold and is clamped to 1.
                        if (lookWeight < 1.0f && lookWeight + Time.deltaTime >= 1.0f) lookCount++;
                        lookWeight = lookWeight + Time.deltaTime;
                        if (lookWeight >= 1.0f) lookWeight = 1.0f;
                        anim.SetLookAtWeight(lookWeight, 0.2f, 0.5f, 0.6f, 1.0f);
                        Vector3 lpos = Main.chcc[lookTarget].playerHead.transform.position + Vector3.up * 0.2f;
                        //npc crouch in water height fix
                        if (Main.chcc[lookTarget].inWater && !Main.chcc[lookTarget].isCrouch) lpos = lpos + Vector3.down * 0.6f;
                        if (Main.chcc[lookTarget].inWater && Main.chcc[lookTarget].isCrouch) lpos = lpos + Vector3.down * 1.4f;
                        anim.SetLookAtPosition(lpos);
                    }
                    else
                    {//not look
                        // Leaving the front cone or the 1 to 4 unit range resets the weight, so a
                        // later glance ramps up from zero. The target is released only beyond 10
                        // units.
                        lookWeight = 0.0f;
                        if (dist > 10.0f) lookTarget = -1;
                        anim.SetLookAtWeight(0, 0.2f, 0.8f, 0.9f, 1.0f);
                    }
                }
            }

        }

        /// <summary>
        /// Adds pos to the current goal position and sets full position weight; rotation weight is
        /// not set here.
        /// </summary>
        void SetIk(AvatarIKGoal goal, Vector3 pos, Quaternion rot)
        {
            anim.SetIKPosition(goal, anim.GetIKPosition(goal) + pos);
            anim.SetIKPositionWeight(goal, 1);
        }

        /// <summary>
        /// Like SetIk, but also sets the goal rotation to rot with full rotation weight, which lets
        /// the hands take the grip's orientation.
        /// </summary>
        public void SetIk2(AvatarIKGoal goal, Vector3 pos, Quaternion rot)
        {
            anim.SetIKRotation(goal, rot);
            anim.SetIKPosition(goal, anim.GetIKPosition(goal) + pos);
            anim.SetIKPositionWeight(goal, 1);
            anim.SetIKRotationWeight(goal, 1);
        }

        /// <summary>
        /// Places the goal at an absolute world position with full weight, unlike SetIk and SetIk2,
        /// which add an offset.
        /// </summary>
        void SetIk3(AvatarIKGoal goal, Vector3 pos)
        {
            anim.SetIKPosition(goal, pos);
            anim.SetIKPositionWeight(goal, 1);
        }

        /// <summary>
        /// Must be started as a coroutine. After waiting one frame, if the animator is missing or
        /// disabled, it takes the Animator from obj2, enables it, makes obj2 the mecanim object and
        /// re-runs setupNPC.
        /// </summary>
        public IEnumerator DelaySetup(Character cc2, GameObject obj2, int no2)
        {
            yield return null;
            if (!cc2.anim || !cc2.anim.enabled)
            {
                cc2.anim = obj2.GetComponent<Animator>();
                cc2.anim.enabled = true;
                cc2.mecanim = obj2.gameObject;
                cc2.setupNPC(no2, true);
                
            }
        }

        /// <summary>
        /// Waits one frame, then re-runs setupNPC without checking the animator.
        /// </summary>
        public IEnumerator DelaySetup2(Character cc2, GameObject obj2, int no2)
        {
            yield return null;
                cc2.setupNPC(no2, true);
        }

    }
}
