/*
 * Runs the player's ski movement, the baseball bat swing, ball throws and tennis serves, a
 * partner-follow teleport, a scripted jump and sand digging or filling for this partial Character
 * component. FixedUpdate pushes a separate ski rigidbody in a camera-relative direction. The
 * coroutines wait, then act on the static Main lists, the main instance and this character's held
 * and triggered objects. Several of them capture state before their first yield or check it again
 * after it, because the fields can change while they wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        void FixedUpdate()
        {
            // Runs only for index 2 while skiing, not frozen and alive, and only when a ski
            // rigidbody is set.
            if (no == 2 && isSki && !freeze && skiRb != null && !isDead)
            {
                // Each physics step stops the board spinning and snaps the character back onto its
                // parent, so only the root and the ski body move.
                skiRb.angularVelocity = Vector3.zero;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;
                isJump = false;
                if (anim != null)
                {
                    anim.SetInteger("FlyMove", 0);
                }
                // Exact zero on both axes means no push. The board keeps its current velocity and
                // the facing stays as it is.
                if (ax != 0 || ay != 0)
                {
                    Vector3 relativeDir = cameraTransform.right * ax + cameraTransform.forward * ay;
                    Quaternion dirrot = Quaternion.LookRotation(relativeDir);
                    // Only the camera-relative yaw is kept, so camera pitch never tilts the root.
                    // Inside FixedUpdate, Time.deltaTime equals the fixed step, so at 0.02 s the
                    // lerp covers 20% of the remaining turn per step.
                    transform.root.rotation = Quaternion.Lerp(transform.root.rotation, Quaternion.Euler(0, dirrot.eulerAngles.y, 0), 10.0f * Time.deltaTime);

                    // Squared input times 3.5, clamped: (0.5, 0.5) gives 1.75, while (0.7, 0.7)
                    // gives 3.43, which reaches 3 and becomes 3.5, so 3.5 is the ceiling.
                    speed = (ax * ax + ay * ay) * 3.5f;
                    if (speed >= 3.0f)
                    {
                        speed = 3.5f;
                    }
                    // Below 5 units/s the push is strong, above it weak. At speed 3.5 and a 0.02 s
                    // step that is a velocity change of 1.12 versus 0.245 per step.
                    if (skiRb.velocity.magnitude < 5f)
                    {
                        skiRb.AddForce(transform.root.forward * speed * 16f * Time.fixedDeltaTime, ForceMode.VelocityChange);
                    }
                    else
                    {
                        skiRb.AddForce(transform.root.forward * speed * 3.5f * Time.fixedDeltaTime, ForceMode.VelocityChange);
                    }
                }
            }
        }

        /// <summary>
        /// Sets stateBaseBall to 2 and leaves it there. The bat yaw falls from 180 (1.3 ×
        /// 138.46155) to about 0 over 1.3 s, then snaps back to 180.
        /// </summary>
        IEnumerator bat0Swing()
        {
            main.stateBaseBall = 2;
            float timer = 1.3f;
            main.bat0.transform.localRotation = Quaternion.Euler(0, 180, 0);
            while (timer > 0f)
            {
                main.bat0.transform.localRotation = Quaternion.Euler(0, timer * 138.46155f, 0);

                timer -= Time.deltaTime;
                yield return null;
            }
            main.bat0.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }

        IEnumerator shootBall(float delay)
        {
            // holdItem is checked after the wait because the item may have been dropped or cleared
            // during the delay.
            yield return new WaitForSeconds(delay);

            if (holdItem == null)
            {
                yield break;
            }

            playSound(main.se27);
            GameObject outObj = holdItem;
            outObj.transform.parent = null;
            Rigidbody rb = outObj.GetComponent<Rigidbody>();
            // Makes the item a free, gravity-less body and turns the first matching collider
            // solid, checked in the order sphere, box, capsule.
            if (rb != null)
            {
                rb.useGravity = false;
                rb.isKinematic = false;
                if (outObj.GetComponent<SphereCollider>())
                {
                    outObj.GetComponent<SphereCollider>().isTrigger = false;
                }
                else if (outObj.GetComponent<BoxCollider>())
                {
                    outObj.GetComponent<BoxCollider>().isTrigger = false;
                }
                else if (outObj.GetComponent<CapsuleCollider>())
                {
                    outObj.GetComponent<CapsuleCollider>().isTrigger = false;
                }

                float speed = 1f;
                ball2 ballobj = outObj.GetComponent<ball2>();
                ballobj.owner = no;
                // The name picks the ball's timer. "bball" also halves the launch speed to 5
                // units/s. Any other name keeps timer unchanged and speed 1.
                if (holdItem.name == "sball")
                {
                    ballobj.timer = 4.0f;
                }
                else if (holdItem.name == "vball")
                {
                    ballobj.timer = 3.0f;
                }
                else if (holdItem.name == "bball")
                {
                    speed = 0.5f;
                    ballobj.timer = 3.0f;
                }

                // If the character faces away from the camera (negative dot), it throws straight
                // ahead. Otherwise it aims from one unit above its position toward gunTarget.
                float dot = Vector3.Dot(transform.forward, cameraTransform.forward);
                if (dot < 0)
                {
                    rb.velocity = transform.forward * 10f * speed;
                }
                else
                {
                    rb.velocity = (gunTarget.position - (transform.position + Vector3.up)).normalized * 10f * speed;
                }
            }
            // Clears the held state even when the item had no rigidbody.
            AimWeaponOff();
            isItemHave = -1;
            holdItem = null;
        }

        IEnumerator serveTennis(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (holdItem == null)
            {
                yield break;
            }

            playSound(main.se27);
            // Spawns a fresh ball instead of throwing holdItem, so the held item stays held. The
            // "(Clone)" suffix is stripped from the name.
            GameObject obj2 = (GameObject)Instantiate(Resources.Load("tball"));
            obj2.name = obj2.name.Replace("(Clone)", string.Empty);
            obj2.transform.position = transform.position + Vector3.up;
            yield return null;
            float speed = 1f;
            Rigidbody rb = obj2.GetComponent<Rigidbody>();
            if (rb != null)
            {
                rb.useGravity = false;
                rb.isKinematic = false;
                if (obj2.GetComponent<SphereCollider>())
                {
                    obj2.GetComponent<SphereCollider>().isTrigger = false;
                }
                else if (obj2.GetComponent<BoxCollider>())
                {
                    obj2.GetComponent<BoxCollider>().isTrigger = false;
                }
                else if (obj2.GetComponent<CapsuleCollider>())
                {
                    obj2.GetComponent<CapsuleCollider>().isTrigger = false;
                }

                ball2 ballobj = obj2.GetComponent<ball2>();
                ballobj.owner = no;
                // Same launch rule as shootBall, with the speed factor fixed at 1 and a timer of
                // 3.
                ballobj.timer = 3.0f;

                float dot = Vector3.Dot(transform.forward, cameraTransform.forward);
                if (dot < 0)
                {
                    rb.velocity = transform.forward * 10f * speed;
                }
                else
                {
                    rb.velocity = (gunTarget.position - (transform.position + Vector3.up)).normalized * 10f * speed;
                }
            }
        }

        void loverComeOn()
        {
            // Needs a lover index that isn't the one in isDrag2, and that character must be
            // neither dead nor asleep. A type of 50 or above is skipped.
            if (lover >= 0 && isDrag2 != lover && !Main.chcc[lover].isDead && !Main.chcc[lover].isSleep)
            {
                if (Main.chcc[lover].type >= 50)
                {
                    return;
                }

                float d = Vector3.Distance(transform.position, Main.ch[lover].transform.position);
                if (d <= 3)
                {
                    // Within 3 units, the lover is placed half a unit to the right of character 2,
                    // facing the same way, and switched to Seiza with no blend.
                    Main.ch[lover].transform.position = Main.ch[2].transform.position + Main.ch[2].transform.right * 0.5f;
                    Main.ch[lover].transform.rotation = Main.ch[2].transform.rotation;
                    Main.chcc[lover].anim.CrossFade("Seiza", 0f);
                }
            }
        }

        public IEnumerator Jump(int no2)
        {
            // Works on character no2, not this one. Without a controller, without isJump2 set, or
            // while a normal jump runs, it only clears the request.
            if (!Main.chcc[no2].cc || !Main.chcc[no2].isJump2 || Main.chcc[no2].isJump)
            {
                Main.chcc[no2].isJump2 = false;
                yield break;
            }

            // Speed and forward are captured once, so turning or changing speed mid-air has no
            // effect. At speed 3.5 and 60 fps, each rising frame lifts about 0.14 units, so 30
            // frames lift about 4.25 units.
            float speed0 = speed;
            Vector3 fw = Main.ch[no2].transform.forward;
            yield return new WaitForSeconds(0.3f);
            for (int i = 0; i < 30; i++)
            {
                Main.chcc[no2].cc.Move(fw * Time.deltaTime * (1.5f + speed0) + Vector3.up * Time.deltaTime * (5f + speed0));
                yield return null;
            }

            // Falls at a flat 5 units/s for at most 20 frames. Ground is tested after each move,
            // so at least one falling frame always runs, and after 20 frames it stops even if not
            // grounded.
            for (int i = 0; i < 20; i++)
            {
                Main.chcc[no2].cc.Move(fw * Time.deltaTime * (1.5f + speed0) + Vector3.down * Time.deltaTime * (5f));
                yield return null;
                if (Main.chcc[no2].cc.isGrounded)
                {
                    break;
                }
            }
            // Clearing the flag lets the jump be requested again.
            Main.chcc[no2].isJump2 = false;
        }

        IEnumerator DigFill()
        {
            if (triggerItemObj == null || sunaObj == null)
            {
                yield break;
            }

            // Target and sand state are copied before the one-second wait, so moving to another
            // trigger meanwhile does not redirect the dig.
            GameObject target = triggerItemObj;
            suna sunaObj0 = this.sunaObj;
            yield return new WaitForSeconds(1.0f);
            // A set flag means a finished hole, which this call fills. Otherwise it digs.
            if (sunaObj0.flag)
            {
                for (int i = 0; i < 100; i++)
                {
                    // Offsets x by up to ±1.6 and y, z by up to ±0.8 (after the 0.8 scale) around
                    // the hole's parent position at height 1.
                    Vector3 v0 = new Vector3(UnityEngine.Random.Range(-2f, 2f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
                    Vector3 pos = target.transform.parent.transform.position;
                    pos.y = 1f;
                    GameObject go = Instantiate(Resources.Load("suna"), target.transform) as GameObject;
                    go.transform.position = pos + v0 * 0.8f;
                }
                // Each fill removes one dig level. After 5 fills the count reaches 0, the target's
                // z returns to 0 and the spawned sand is cleared.
                sunaObj0.count--;
                if (sunaObj0.count <= 0)
                {
                    target.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, 0);
                    main.AllDestroy2(target);
                    sunaObj0.count = 0;
                    sunaObj0.flag = false;
                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (Main.chcc[i] == null)
                        {
                            continue;
                        }
                        if (i == 2) // 自分は対象外
                        {
                            continue;
                        }

                        // Only dead or sleeping characters within 2 units of the hole are buried.
                        // Anyone still alive is killed, their visible parts are hidden, and they
                        // are marked as exited.
                        if (Main.chcc[i].isDead || Main.chcc[i].sleep)
                        {
                            float tf = Vector3.Distance(Main.ch[i].transform.position, target.transform.parent.transform.position);
                            Debug.Log("no=" + i + " d=" + tf);
                            if (tf < 2f)
                            {
                                if (!Main.chcc[i].isDead)
                                {
                                    Main.chcc[i].noBloodkill(Main.ch[i].transform.forward, 10f, 0f);
                                }
                                if (Main.chcc[i].skinRender)
                                {
                                    Main.chcc[i].skinRender.enabled = false;
                                }
                                if (Main.chcc[i].myHair)
                                {
                                    Main.chcc[i].myHair.enabled = false;
                                }
                                if (Main.chcc[i].myHair2)
                                {
                                    Main.chcc[i].myHair2.enabled = false;
                                }
                                if (Main.chcc[i].myHair3)
                                {
                                    Main.chcc[i].myHair3.enabled = false;
                                }
                                if (Main.chcc[i].myMegane)
                                {
                                    Main.chcc[i].myMegane.enabled = false;
                                }
                                if (Main.chcc[i].armBand)
                                {
                                    Main.chcc[i].armBand.enabled = false;
                                }
                                Main.chcc[i].isExit = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Each dig lowers the target 0.04 in local z. Five digs (0.2 in total) cap the
                // count at 5 and mark the hole as finished.
                target.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, target.transform.localPosition.z - 0.04f);
                sunaObj0.count++;
                if (sunaObj0.count >= 5)
                {
                    sunaObj0.count = 5;
                    sunaObj0.flag = true;
                }
            }
        }
    }
}
