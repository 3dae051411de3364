/*
 * Switches the on-screen touch controls and a split-screen stereo camera view, places desk and
 * chair props, resets characters for a new day, spawns zombie-type characters (types 50 and 54)
 * and drives the in-game clock. The parallel lists ch (scene objects) and chcc (their Character
 * components) are always read with the same index. Right after each spawn call, the code treats
 * chIndex - 1 as the character just created. getDatetime converts the seconds counter datetime
 * into an "HH:MM" string. Once per new hour it also spawns zombies up to a cap that grows with the
 * day and decays the reputation characters hold for one another; on every call it updates
 * sunlight, skybox and clock hands.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        /// <summary>
        /// Picks one of three control layouts from UImode. Each child is reached through
        /// transform.Find on /Canvas/Game rather than GameObject.Find, because transform.Find also
        /// returns inactive children and so can switch hidden elements back on. GameObject.Find
        /// returns null for an inactive object, so if /Canvas/Game itself were inactive every line
        /// here would throw.
        /// </summary>
        private void setUImode()
        {
            // Layout 0 shows everything: the pad buttons, the extra Button2–Button10 and both
            // virtual joysticks.
            if (UImode == 0)
            {
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadA").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadB").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadX").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadY").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadL").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadR").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button2").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button4").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button6").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button7").gameObject.SetActive(true);
                // Button8 and Button9 stay hidden whenever Main.iOS is true, here and in setVRmode
                // alike.
                if (Main.iOS == true) {
                    GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(false);
                    GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(false);
                }
                else {
                    GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(true);
                    GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(true);
                }
                GameObject.Find("/Canvas/Game").transform.Find("Button10").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("Base").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("TouchCursor").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("Base").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("TouchCursor").gameObject.SetActive(true);
            }
            else if (UImode == 1)
            {
                // Layout 1 keeps the pad buttons and Button10 but hides Button2–Button9 and both
                // joystick visuals.
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadA").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadB").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadX").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadY").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadL").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadR").gameObject.SetActive(true);

                GameObject.Find("/Canvas/Game").transform.Find("Button2").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button4").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button6").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button7").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button10").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("Base").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("TouchCursor").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("Base").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("TouchCursor").gameObject.SetActive(false);
            }
            else
            {
                // Any UImode other than 0 or 1, for example 2 or -1, hides every control listed
                // here.
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadA").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadB").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadX").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadY").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadL").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Joypad/PadR").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button2").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button4").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button6").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button7").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button10").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("Base").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickL").transform.Find("TouchCursor").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("Base").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game/JoystickR").transform.Find("TouchCursor").gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// The Joypad parent and Button2–Button9 are toggled here as well. A pad button set active
        /// by setUImode stays invisible while Joypad is off, so what shows depends on both methods.
        /// With vr 0, Button2–Button7 are switched on whatever UImode is, so calling setUImode
        /// after this method is what keeps a layout-1 screen free of them. Neither branch touches
        /// Button10 or the joysticks.
        /// </summary>
        private void setVRmode()
        {
            // vr 0 gives one full-screen camera with no gyro input.
            if (vr == 0)
            {
                subCamera.SetActive(false);
                Camera.main.rect = new Rect(0f, 0f, 1f, 1f);
                Input.gyro.enabled = false;
                GameObject.Find("/Canvas/Game").transform.Find("Joypad").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button2").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button4").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button6").gameObject.SetActive(true);
                GameObject.Find("/Canvas/Game").transform.Find("Button7").gameObject.SetActive(true);
                if (Main.iOS == false) {
                    GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(true);
                    GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(true);
                }
                else {
                    GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(false);
                    GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(false);
                }
            }
            else
            {
                // Any nonzero vr splits the screen. The main camera draws the left half (x 0 to
                // 0.5) and subCamera the right half. subCamera sits 0.3 units along its parent's
                // local x, giving two side-by-side views from slightly different points.
                Camera.main.rect = new Rect(0f, 0f, 0.5f, 1f);
                subCamera.SetActive(true);
                subCamera.GetComponent<Camera>().rect = new Rect(0.5f, 0f, 0.5f, 1f);
                subCamera.transform.localPosition = new Vector3(0.3f, 0f, 0f);
                // The gyro is enabled only in split mode, so tilt input is read only while this
                // view is active.
                Input.gyro.enabled = true;
                GameObject.Find("/Canvas/Game").transform.Find("Joypad").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button2").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button4").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button6").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button7").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button8").gameObject.SetActive(false);
                GameObject.Find("/Canvas/Game").transform.Find("Button9").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Must be started with StartCoroutine. The fields of cc are read only after the delay, so
        /// setupHair gets whatever cc holds at that moment, not when the coroutine started.
        /// </summary>
        private IEnumerator ChangeElements(float delay)
        { // coroutineメソッドなのでIEnumeratorを返り値
            yield return new WaitForSeconds(delay);
            setupHair(cc.no, cc.hairNo, cc.rev, cc.hairColor, cc.eyeColor, cc.megane, cc.cosNo);
            yield return new WaitForSeconds(0.4f);
        }


        /// <summary>
        /// Builds a chair and desk for character slot no, facing the same way as pa and placed
        /// behind it in pa's local space. Both are created as children of pa so the local offsets
        /// below are measured from pa. They are then detached, which keeps their world pose.
        /// Finally pa is re-parented under the chair, so moving the chair carries the character
        /// with it. The offsets must be set before detaching, or they would be read as world
        /// coordinates.
        /// </summary>
        private void SetDeskChair(Transform pa, int no)
        {
            GameObject chair = (GameObject)Instantiate(Resources.Load("Chair"), Vector3.zero, Quaternion.identity, pa);
            GameObject desk = (GameObject)Instantiate(Resources.Load("desk02"), Vector3.zero, Quaternion.identity, pa);
            // Instantiate appends "(Clone)" to object names, so it is stripped to leave the
            // resource name.
            chair.name = chair.name.Replace("(Clone)", String.Empty);
            desk.name = desk.name.Replace("(Clone)", String.Empty);
            chair.transform.rotation = pa.rotation;
            // The chair goes 1.4 units back along pa's local z. The desk goes 0.5 back and 0.02
            // up. Both are scaled 5 relative to pa before detaching.
            chair.transform.localPosition = new Vector3(0, 0, -1.4f);
            chair.transform.localScale = new Vector3(5, 5, 5);
            desk.transform.rotation = pa.rotation;
            desk.transform.localPosition = new Vector3(0f, 0.02f, -0.5f);
            desk.transform.localScale = new Vector3(5, 5, 5);
            desk.transform.parent = null;
            chair.transform.parent = null;
            // SetParent keeps pa's world position by default, so the character does not jump when
            // it is attached to the chair.
            pa.transform.SetParent(chair.transform);
            chcc[no].myChair = chair;
            chcc[no].myDesk = desk;
        }

        /// <summary>
        /// Unlike SetDeskChair, the teacher desk stays a child of pa, offset 0.32 sideways and 2.22
        /// forward in pa's local space, at scale 5.
        /// </summary>
        private void SetTeacherDesk(Transform pa)
        {
            GameObject o;
            o = (GameObject)Instantiate(Resources.Load("desk01"), Vector3.zero, Quaternion.Euler(new Vector3(0, 0, 0)), pa);
            o.transform.rotation = pa.rotation;
            o.transform.localPosition = new Vector3(0.32f, 0f, 2.22f);
            o.transform.localScale = new Vector3(5f, 5f, 5f);
            o.name = o.name.Replace("(Clone)", String.Empty);
        }

        /// <summary>
        /// datetime 25200 seconds is 7 × 3600, so getDatetime reports the new day starting at
        /// 07:00. state is set to 12 here but is overwritten with 7 below as soon as any character
        /// reaches the newGoal step.
        /// </summary>
        public void NextDay() {
            state = 12;
            timeSchedule = 0f;
            datetime = 25200f;
            day++;
            // Characters of type 40 or more, which includes the zombie types 50 and 54, are
            // skipped along with null and dead entries, so they keep their position and state
            // overnight.
            for (int n = 0; n < Main.ch.Count; n++)
            {
                Character c = Main.chcc[n];
                if (Main.ch[n] == null)
                {
                    continue;
                }
                if (Main.chcc[n].type >= 40)
                {
                    continue;
                }
                if (Main.chcc[n].isDead == true)
                {
                    continue;
                }
                // A character flagged isExit is brought back. The flag is cleared, any active
                // ragdoll (a non-kinematic rigidbody) is restored, and every renderer or object
                // switched off earlier is switched back on. The armband returns only when
                // isArmBand is set.
                if (Main.chcc[n].isExit == true)
                {
                    Main.chcc[n].isExit = false;
                    if (Main.chcc[n].rb != null && Main.chcc[n].rb.isKinematic == false)  {
                        Main.chcc[n].restoreRagDoll(n, true, true);
                    }
                    if (Main.chcc[n].skinRender != null && Main.chcc[n].skinRender.enabled == false)  {
                        Main.chcc[n].skinRender.enabled = true;
                    }
                    if (Main.chcc[n].myHair != null && Main.chcc[n].myHair.enabled == false)
                    {
                        Main.chcc[n].myHair.enabled = true;
                    }
                    if (Main.chcc[n].myHair2 != null && Main.chcc[n].myHair2.enabled == false)
                    {
                        Main.chcc[n].myHair2.enabled = true;
                    }
                    if (Main.chcc[n].myHair3 != null && Main.chcc[n].myHair3.enabled == false)
                    {
                        Main.chcc[n].myHair3.enabled = true;
                    }
                    if (Main.chcc[n].myMegane != null && Main.chcc[n].myMegane.enabled == false)
                    {
                        Main.chcc[n].myMegane.enabled = true;
                    }
                    if (Main.chcc[n].Baloon != null && Main.chcc[n].Baloon.active == false)
                    {
                        Main.chcc[n].Baloon.SetActive(true);
                    }
                    if (Main.chcc[n].isArmBand == true && Main.chcc[n].armBand != null && Main.chcc[n].armBand.enabled == false)
                    {
                        Main.chcc[n].armBand.enabled = true;
                    }
                }
                if (Main.chcc[n].anim != null && Main.chcc[n].anim.enabled == false)
                {
                    Main.chcc[n].anim.enabled = true;
                }
                // Animator parameters are reset so nobody starts the day walking, sitting,
                // crouching or in the APPREHENDED pose.
                Main.chcc[n].shoes = 0;
                Main.chcc[n].anim.SetFloat("speed", 0);
                Main.chcc[n].anim.SetBool("SitDown", false);
                Main.chcc[n].anim.SetBool("Crouch", false);
                Main.chcc[n].anim.SetBool("APPREHENDED", false);
                // Characters of type 0 to 5 other than index 2 lose isRocked and isIced, go back
                // to setStartPos for their type, and have their appearance rebuilt by setupHair.
                if (n != 2 && c.type >= 0 && c.type <= 5) {
                    Main.chcc[n].isRocked = false;
                    Main.chcc[n].isIced = false;
                    setStartPos(c.type, n);
                    setupHair(n, Main.chcc[n].hairNo, Main.chcc[n].rev, Main.chcc[n].hairColor, Main.chcc[n].eyeColor, Main.chcc[n].megane, Main.chcc[n].cosNo);
                }
                // Index 2 is placed separately. It goes to WayPoint/SpawnP while env1.playCount is
                // 0 or 1 and to WayPoint/home afterwards, facing yaw 100 in both cases.
                if (n == 2) {
                    if (env1.playCount <= 1) {
                        Main.ch[n].transform.position = GameObject.Find("WayPoint/SpawnP").transform.position;
                        Main.ch[n].transform.rotation = Quaternion.Euler(new Vector3(0, 100, 0));
                    }
                    else {
                        Main.ch[n].transform.position = GameObject.Find("WayPoint/home").transform.position;
                        Main.ch[n].transform.rotation = Quaternion.Euler(new Vector3(0, 100, 0));
                    }
                }
                // Index 2 gets a new goal only when Main.Auto is true. Every other character that
                // got past the filters gets one and switches state to 7.
                if (n != 2 || Main.Auto == true)
                {
                    state = 7;
                    Main.chcc[n].newGoal();
                }
            }
        }

        /// <summary>
        /// Spawns num type-50 characters at pos unless noZombie is set. Each gets random stats:
        /// hungry 0–30, hp 50–100 with hpMax equal to it, and money 250–599, since the integer
        /// Random.Range excludes its upper bound. Each is then nudged by getStartPos with 2 as the
        /// second argument. num of 0 or less spawns nothing.
        /// </summary>
        public void spawnZombies(int num, Vector3 pos)
        {
            Debug.Log("p = " + pos);
            if (noZombie == true) { return; }
            Debug.Log("a1");
            for (int n = 0; n < num; n++)
            {
                Debug.Log("a2");
                spawn(50);
                Debug.Log("a3");
                Main.ch[chIndex - 1].transform.position = pos;
                Main.chcc[chIndex - 1].hungry = UnityEngine.Random.Range(0f, 30f);
                Main.chcc[chIndex - 1].urine = 0;
                Main.chcc[chIndex - 1].hp = UnityEngine.Random.Range(50f, 100f);
                Main.chcc[chIndex - 1].hpMax = Main.chcc[chIndex - 1].hp;
                Main.chcc[chIndex - 1].money = UnityEngine.Random.Range(250, 600);
                Main.ch[chIndex - 1].transform.position += getStartPos(Main.ch[chIndex - 1], 2f);
                Debug.Log("z = " + Main.ch[chIndex - 1].transform.position);
            }
        }

        /// <summary>
        /// datetime counts seconds since midnight. Past 86400 the day counter advances and envSave
        /// runs before one day's worth of seconds is subtracted. For example 86450 becomes 50,
        /// which reads as 00:00. Only one day is removed per call.
        /// </summary>
        private string getDatetime()
        {
            if (datetime > 86400f)
            {
                day++;
                envSave();
                datetime -= 86400f;
            }
            // The cast applies to datetime before the integer division. For example 45300 gives t1
            // = 12, the remainder 2100 seconds gives m1 = 35, and the result is "12:35".
            int t1 = (int)datetime / 3600;
            int m1 = ((int)datetime - t1 * 60 * 60) / 60;
            // This block runs once per change of hour, and only after loadComplete3 is set.
            // preHour records the last hour handled, so repeated calls within the same hour skip
            // it.
            if (loadComplete3 == true && t1 != preHour)
            {
                preHour = t1;
                if (ZombieSpawn >= 1 && noZombie == false)
                {
                    // Counts living characters of type 50 or 54 so the hourly spawn respects the
                    // cap.
                    int zombieCount = 0;
                    for (int n = 0; n < Main.ch.Count; n++)
                    {
                        if (Main.ch[n] == null)
                        {
                            continue;
                        }
                        if (Main.chcc[n].isDead == false)
                        {
                            if (Main.chcc[n].type == 50 || Main.chcc[n].type == 54)
                            {
                                zombieCount++;
                            }
                        }
                    }
                    int num = ZombieSpawn;
                    // The cap grows by 3 per day from a base of 5 and stops at 20. Day 1 gives 8
                    // and day 5 gives 20. With ZombieSpawn 4, six living zombies and day 1, num
                    // drops to 2. If the count already exceeds the cap, num goes negative and the
                    // loop spawns nothing.
                    int sMax = day * 3 + 5;
                    if (sMax > 20)
                    {
                        sMax = 20;
                    }
                    if (num + zombieCount > sMax)
                    {
                        num = sMax - zombieCount;
                    }
                    for (int n = 0; n < num; n++)
                    {
                        // When caniOS() is true, a roll above 3000 out of 0–9999 (6999 of 10000
                        // values) spawns type 50 and the rest spawn type 54. Otherwise every spawn
                        // is type 50.
                        if (caniOS() == true)
                        {
                            if (UnityEngine.Random.Range(0, 10000) > 3000)
                            {
                                spawn(50);
                            }
                            else
                            {
                                spawn(54);
                            }
                        }
                        else
                        {
                            spawn(50);
                        }
                        // About 30% of spawns, rolls above 7000, appear at SpawnZ and the rest at
                        // SpawnZ2.
                        if (UnityEngine.Random.Range(0, 10000) > 7000)
                        {
                            Main.ch[chIndex - 1].transform.position = SpawnZ.transform.position;
                        }
                        else
                        {
                            Main.ch[chIndex - 1].transform.position = SpawnZ2.transform.position;
                        }
                        Main.chcc[chIndex - 1].hungry = UnityEngine.Random.Range(0f, 30f);
                        Main.chcc[chIndex - 1].urine = 0;
                        Main.chcc[chIndex - 1].hp = UnityEngine.Random.Range(50f, 100f);
                        Main.chcc[chIndex - 1].hpMax = Main.chcc[chIndex - 1].hp;
                        Main.chcc[chIndex - 1].money = UnityEngine.Random.Range(250, 600);
                        // Same random stats as spawnZombies, but the getStartPos offset uses 1.5
                        // instead of 2.
                        Main.ch[chIndex - 1].transform.position += getStartPos(Main.ch[chIndex - 1], 1.5f);
                    }
                }
                // Hourly reputation decay. Each present, living, non-exited character of type
                // below 40 multiplies its reputation toward every other such character.
                for (int n = 0; n < Main.ch.Count; n++)
                {
                    if (Main.ch[n] == null)
                    {
                        continue;
                    }
                    if (Main.chcc[n].isDead == true)
                    {
                        continue;
                    }
                    if (Main.chcc[n].isExit == true)
                    {
                        continue;
                    }
                    if (Main.chcc[n].type >= 40)
                    {
                        continue;
                    }
                    for (int m = 0; m < Main.ch.Count; m++)
                    {
                        // Indices beyond this character's reputation array are skipped, so a
                        // shorter array simply leaves later characters untouched.
                        if (m >= Main.chcc[n].reputation.Length)
                        {
                            continue;
                        }
                        if (Main.ch[m] == null)
                        {
                            continue;
                        }
                        if (Main.chcc[m].isDead == true)
                        {
                            continue;
                        }
                        if (Main.chcc[m].isExit == true)
                        {
                            continue;
                        }
                        if (Main.chcc[m].type >= 40)
                        {
                            continue;
                        }
                        // Reputation toward playerNo fades fastest. 100 becomes 94.5 after one
                        // hour and about 56.8 after ten. If this character's lover is the player,
                        // the factor is 0.955, leaving about 63.1 after ten hours. Toward anyone
                        // else the factor is 0.99.
                        if (m == playerNo)
                        {
                            if (Main.chcc[n].lover == m)
                            {
                                Main.chcc[n].reputation[m] *= 0.955f;
                            }
                            else
                            {
                                Main.chcc[n].reputation[m] *= 0.945f;
                            }
                        }
                        else
                        {
                            Main.chcc[n].reputation[m] *= 0.99f;
                        }
                    }
                }
            }
            // Sun brightness peaks at noon. p1 is the distance from 12:00 in units of 10 hours.
            // Noon gives l = 1.08, clamped to 1. 07:00 gives p1 = 0.5 and l ≈ 0.77. 03:00 gives p1
            // = 0.9 and l ≈ 0.43, which falls below 0.65 and is quartered to about 0.11, so light
            // drops sharply once it crosses that threshold.
            float p1 = Mathf.Abs(43200 - datetime) / 36000;
            float l = 1.33f - (1f + p1) * (1f + p1) / 4f;
            if (l < 0.65f) { l /= 4f; }
            if (l < 0f) { l = 0f; }
            if (l > 1f) { l = 1f; }
            sun.intensity = l;
            sun.bounceIntensity = l;
            // With whether 0 the skybox follows the hour: night for 0–5 and 19–23, morning at 6,
            // day for 7–16, evening for 17–18. whether 1 always uses the rain skybox, and any
            // other value leaves the skybox unchanged.
            if (whether == 0)
            {
                if (t1 >= 0 && t1 <= 5)
                {
                    RenderSettings.skybox = skyboxNight;
                }
                else if (t1 >= 6 && t1 <= 6)
                {
                    RenderSettings.skybox = skyboxMorning;
                }
                else if (t1 >= 7 && t1 <= 16)
                {
                    RenderSettings.skybox = skyboxDay;
                }
                else if (t1 >= 17 && t1 <= 18)
                {
                    RenderSettings.skybox = skyboxEvening;
                }
                else
                {
                    RenderSettings.skybox = skyboxNight;
                }
            }
            else if (whether == 1)
            {
                RenderSettings.skybox = rainSkyBox;
            }
            // The hour hand turns 30° per hour plus the minutes' fraction, so 15:30 gives 465°,
            // the same as 105° on a 12-hour face. The minute hand turns 6° per minute, so 30
            // minutes gives 180°.
            Quaternion hourHandRot = Quaternion.Euler(new Vector3(0f, 0, (t1 + m1 / 60f) * 180f / 6f));
            Quaternion minuteHandRot = Quaternion.Euler(new Vector3(0f, 0, m1 * 180f / 30f));
            ClockShort.transform.localRotation = hourHandRot;
            ClockLong.transform.localRotation = minuteHandRot;
            // The loop length comes from ClockLong2 but the same index is used for ClockShort2, so
            // ClockShort2 needs at least as many entries.
            for (int n = 0; n < ClockLong2.Length; n++)
            {
                ClockShort2[n].transform.localRotation = hourHandRot;
                ClockLong2[n].transform.localRotation = minuteHandRot;
            }
            // The "00" format pads each part to two digits, so 7 hours 5 minutes becomes "07:05".
            return ((int)t1).ToString("00") + ":" + ((int)m1).ToString("00");
        }


        /// <summary>
        /// Only exactly 1, 2 and 3 get "st", "nd" and "rd". Every other value, including 0 and
        /// negatives, gets "th".
        /// </summary>
        private string numberName(int num)
        {
            if (num == 1)
            {
                return num + "st";
            }
            else if (num == 2)
            {
                return num + "nd";
            }
            else if (num == 3)
            {
                return num + "rd";
            }
            return num + "th";
        }
    }
}
