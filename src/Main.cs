/*
 * Gameplay helpers for the Main MonoBehaviour. They start play after the ad, save screenshots,
 * paint blood decals, keep a 20-slot text timeline per character and show it in MobileView, switch
 * lights, and warp characters. They also run rock-paper-scissors and dispatch the talk-window
 * buttons. talkWindowButtonClick is the main entry: its button id picks the action. For ids 9 to
 * 11 it draws the partner's hand with jankenPose first and then starts the jankenResult coroutine.
 * addTimeline writes the timeLine/timeLineIndex arrays that showTimeline later reads. The methods
 * share chcc, playerNo, PanelImage, env1 and the English flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


namespace Yandere
{
    public partial class Main : MonoBehaviour
    {

        /// <summary>
        /// Builds a two-character string, each character picked from the 62 letters and digits in
        /// src, so there are 62 * 62 = 3844 possible results.
        /// </summary>
        public string getUniqueStr()
        {
            string src = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // The integer Random.Range excludes its upper bound, so each index falls in 0..61 and
            // Substring(index, 1) stays inside src.
            return src.Substring(UnityEngine.Random.Range(0, src.Length), 1) + src.Substring(UnityEngine.Random.Range(0, src.Length), 1);
        }

        /// <summary>
        /// Moves from the top menu into play. It shows hint text chosen by env1.playCount, places
        /// ch[2] at a waypoint, swaps the canvas panels, clears the pause flags, saves the
        /// environment and starts the spawn coroutine.
        /// </summary>
        public void afterLookingAd()
        {
            // Under the English flag, a playCount of 1 shows the help message plus a talk line,
            // and 2 or 3 (or 0) show only the message. In the other branch only counts 1, 2 and 3
            // match, each with its own talk line. Counts above 3 show no hint in either branch.
            if (English)
            {
                if (env1.playCount == 1)
                {
                    chcc[2].showMessage("当你点击帮助时，会显示如何进行游戏的提示");
                    chcc[2].showTalkText("你好");
                }
                else if (env1.playCount <= 3)
                {
                    chcc[2].showMessage("当你点击帮助时，会显示如何进行游戏的提示");
                }
            }
            else
            {
                if (env1.playCount == 1)
                {
                    chcc[2].showMessage("HELPを押すと遊び方のヒントが表示されます");
                    chcc[2].showTalkText("褒めたら\n仲良くなるよ");
                }
                else if (env1.playCount == 2)
                {
                    chcc[2].showMessage("HELPを押すと遊び方のヒントが表示されます");
                    chcc[2].showTalkText("プレゼントで\n好感度アップ!");
                }
                else if (env1.playCount == 3)
                {
                    chcc[2].showMessage("HELPを押すと遊び方のヒントが表示されます");
                    chcc[2].showTalkText("私の教室は2階\n席は一番前の右端か");
                }
            }

            // A count of 0 or 1 uses WayPoint/SpawnP, and later plays use WayPoint/home. Both face
            // yaw 100 degrees. GameObject.Find returns null when the path is absent, and reading
            // .transform from that would throw.
            if (env1.playCount <= 1)
            {
                ch[2].transform.position = GameObject.Find("WayPoint/SpawnP").transform.position;
                ch[2].transform.rotation = Quaternion.Euler(new Vector3(0, 100, 0));
            }
            else
            {
                ch[2].transform.position = GameObject.Find("WayPoint/home").transform.position;
                ch[2].transform.rotation = Quaternion.Euler(new Vector3(0, 100, 0));
            }
            
            // The canvas is put in screen-space overlay mode, then the TopMenu child is hidden and
            // the Game child shown.
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
            SetActive(canvas, "TopMenu", false);
            SetActive(canvas, "Game", true);

            // pause and isTopMenu are cleared before setVRmode and envSave run.
            pause = false;
            isTopMenu = false;
            setVRmode();
            envSave();

            // StartSpawns runs as a coroutine owned by this MonoBehaviour, so it stops if this
            // object is disabled or destroyed.
            StartCoroutine(StartSpawns());
        }

        //--Capture Start--//
        public void CaptchaScreen()
        {
            //--Capture Start--//
            Texture2D screenCapture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
            // ReadPixels copies the whole screen rectangle from the active render target into the
            // texture, and Apply uploads it before encoding.
            screenCapture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenCapture.Apply();
            // Once the PNG bytes exist the texture is no longer needed, so it is destroyed at once
            // to release its memory.
            byte[] bytes = screenCapture.EncodeToPNG();
            Destroy(screenCapture);

            // The name carries the time down to milliseconds. The path is relative, so the file
            // lands in the process's working directory. File.WriteAllBytes overwrites a file that
            // already has the same name.
            string filename = "cap_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png";
            File.WriteAllBytes(filename, bytes);
        }
        //--Capture End--//

        public void getBloodFlush(Vector3 pos, GameObject man)
        {
            // Both BloodOk and env1.BloodOK2 must be true. paintTimer must be at or below 0 before
            // a decal is made, and each decal resets it to 0.3, which limits how often decals
            // appear.
            if (!BloodOk) return;
            if (!env1.BloodOK2) return;
            if (paintTimer > 0) return;
            paintTimer = 0.3f;

            // Random jitter added to the decal point: x and z each in -0.2..0.2, and y in
            // -0.5..0.5.
            float hiro = 0.20f;
            float takasa = 0.50f;
            float space = 1f;
            Vector3 wrr = new Vector3(UnityEngine.Random.Range(-hiro, hiro), UnityEngine.Random.Range(-takasa, takasa), UnityEngine.Random.Range(-hiro, hiro));

            // The speech balloon is hidden while UVPaint runs and turned back on afterward.
            chcc[2].Baloon.SetActive(false);

            Vector3 groundPos = pos;
            groundPos.y = ch[2].transform.position.y;
            pos = man.transform.position + Vector3.up * 0.4f;
            groundPos = pos;
            groundPos.y = ch[2].transform.position.y;

            // Decal rotation is built from the negated Euler angles of ch[2]'s rotation.
            Quaternion quaternion = Quaternion.Euler(-ch[2].transform.rotation.eulerAngles);

            // Decal point is 1.5 units along ch[2]'s forward from playerTorso, plus 0.1 up, plus
            // jitter. For example, jitter (0.1, -0.3, 0) gives torso + forward*1.5 + (0.1, -0.2,
            // 0).
            Vector3 v = chcc[2].playerTorso.transform.position + ch[2].transform.forward * 1.5f + Vector3.up * 0.10f + wrr;

            // The Decal is painted onto ch[2]'s gameObject at v with that rotation.
            UVPaint.Create(ch[2].gameObject, v, quaternion, Decal);

            chcc[2].Baloon.SetActive(true);

            // bloody counts how many decals have been painted on this character.
            chcc[2].bloody++;
        }

        /// <summary>
        /// Behind the same two blood flags as getBloodFlush, this asks UVPaint to restore ch[2]'s
        /// painted surface in full.
        /// </summary>
        public void fullRestore()
        {
            if (!BloodOk) return;
            if (!env1.BloodOK2) return;
            UVPaint.FullRestore(ch[2].gameObject);
        }

        /// <summary>
        /// Rebuilds MobileView for character b. It removes the old children, adds a header node,
        /// then adds one Node per stored timeline entry, newest first.
        /// </summary>
        private void showTimeline(int b)
        {
            // An index outside 0..maxPlayer-1 leaves the view unchanged.
            if (b < 0 || b >= maxPlayer) return;

            // Destroy is deferred to the end of the frame, so the old children are only queued for
            // removal here while the new ones are added.
            foreach (Transform t2 in MobileView.transform)
            {
                Destroy(t2.gameObject);
            }

            // The player's own timeline gets a plain Node header. Anyone else gets Node2, whose
            // first three child Buttons call onButtonClick with ids 6, 7 and 9 for that character.
            if (b == playerNo)
            {
                GameObject go = (GameObject)Instantiate(Resources.Load("Node"), MobileView.transform);
                Text text = go.GetComponentInChildren<Text>();
                text.text = getName(b)+" timeline";

            }
            else
            {
                GameObject go;

                go = (GameObject)Instantiate(Resources.Load("Node2"), MobileView.transform);
                Text text = go.GetComponentInChildren<Text>();
                text.text = getName(b) + " timeline";

                // GetComponentsInChildren returns the buttons in hierarchy order, so the Node2
                // prefab must hold at least three Buttons in the order that matches ids 6, 7 and
                // 9.
                Button[] bs = go.GetComponentsInChildren<Button>();

                // The listeners capture bb, a local copy of b.
                int bb = b;

                bs[0].onClick.AddListener(delegate { onButtonClick(6, bb); });
                bs[1].onClick.AddListener(delegate { onButtonClick(7, bb); });
                bs[2].onClick.AddListener(delegate { onButtonClick(9, bb); });
            }

            // Walks slots 19 down to 0 so higher, newer slots appear first. Slots above
            // timeLineIndex[b] and null or empty slots are skipped. With timeLineIndex 3 it visits
            // slots 3..0, and slot 3 is still empty until the next addTimeline writes it.
            for (int i = 19; i >= 0; i--)
            {
                if (i <= timeLineIndex[b])
                {
                    if (timeLine[b, i] != string.Empty)
                    {
                        if(timeLine[b, i]!=null)
                        { 
                            GameObject go = (GameObject)Instantiate(Resources.Load("Node"), MobileView.transform);
                            Text text = go.GetComponentInChildren<Text>();
                            text.text = timeLine[b, i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends an entry to no2's timeline: the text, the target's name from getName(no3), and
        /// the current game time as HH:mm.
        /// </summary>
        public void addTimeline(int no2, int no3, string text)
        {
            if (no2 < 0 || no2 >= maxPlayer) return;
            if (no3 < 0 || no3 >= maxPlayer) return;

            // Characters whose type is 50 or more are left out of timelines, both as source and as
            // target.
            if (chcc[no2].type >= 50 ) return;
            if (chcc[no3].type >= 50 ) return;

            // The talk-start and whisper phrases in both languages are never recorded.
            if (text == "Can we talk?" || text == "お話しよう") return;
            if (text == "buzz-buzz" || text == "ひそひそ") return;

            // datetime is seconds. For example, 45296.7 truncates to 45296, giving hours
            // 45296/3600 = 12 and minutes (45296 - 43200)/60 = 34, so the time reads 12:34.
            int zi = (int)datetime / 3600;
            int mi = ((int)datetime - zi * 60 * 60) / 60;

            // Once the index has reached 19, every slot 1..19 is copied down one place, the new
            // entry goes into slot 19, and the index stays 19. Below 19 the entry goes into the
            // index slot and the index then moves up by one.
            if (timeLineIndex[no2] == 19)
            {
                for (int i = 1; i <= 19; i++)
                {
                    timeLine[no2, i - 1] = timeLine[no2, i];
                }

                timeLine[no2, timeLineIndex[no2]] = text +" to:"+ getName(no3) + " " + zi.ToString("00") + ":" + mi.ToString("00");
            }
            else
            {
                timeLine[no2, timeLineIndex[no2]] = text + " to:" + getName(no3) + " " + zi.ToString("00") + ":" + mi.ToString("00");
                timeLineIndex[no2]++;
            }
        }
    
        /// <summary>
        /// Checks whether Animator layer 0 of cc.anim is currently in the named state. During a
        /// transition, GetCurrentAnimatorStateInfo still reports the source state.
        /// </summary>
        bool isAnime(string name)
        {
            return cc.anim.GetCurrentAnimatorStateInfo(0).IsName(name);
        }

        public void LightOn()
        {
            // At quality level 0 the lights are never turned on. LightFlag then stays false, so
            // LightOff does nothing there either.
            if(env1.quality == 0) return;

            // LightFlag makes repeat calls a no-op until LightOff clears it. Each light in lights
            // is enabled at intensity 4 and range 7.
            if (LightFlag) return;
            LightFlag = true;
            for (int i=0;i<lights.Length;i++)
            {
                Light light = lights[i].GetComponent<Light>();
                light.enabled = true;
                light.intensity = 4f;
                light.range = 7f;
            }
        }

        public void LightOff()
        {
            // Mirror of LightOn: it only acts when LightFlag is set, and zeroes intensity and
            // range before disabling each Light.
            if (!LightFlag) return;
            LightFlag = false;
            for (int i = 0; i < lights.Length; i++)
            {
                Light light = lights[i].GetComponent<Light>();
                light.intensity = 0;
                light.range = 0;
                light.enabled = false;
            }
        }

        /// <summary>
        /// Teleports a character to pos. It first resets state that would conflict with the move:
        /// the minigame, bus parenting, jumping, flying, pool costume and the various area flags.
        /// Then it moves the right transform and brings along any dragged characters.
        /// </summary>
        public void warp(Character cc, Vector3 pos)
        {
            // An active minigame is ended before the mobile check below, so it ends even when that
            // check returns early.
            if (MiniGameMode > 0)
            {
                trumpGame.endGame();
            }
            // A character in mobile number 2 is not moved.
            if (cc.isMobile && cc.mobileNo == 2) return;

            // A character riding the object named "bus" is unparented so the move is not relative
            // to the bus.
            if (cc.isBus && cc.busName=="bus")
            {
                cc.transform.parent = null;
            }
            if (cc.isJump)
            {
                cc.isJump = false;
            }
            if (cc.anim != null)
            {
                cc.anim.SetInteger("FlyMove", 0);
            }
            // This must run before inPool is cleared below. A type 0 character leaving the pool
            // gets costumeEyeChange called with its own cosNo and eyeColor and a final argument of
            // 0.
            if (cc.inPool && cc.type==0)
            {
                costumeEyeChange(cc.no, cc.cosNo, cc.eyeColor, 0);
            }

            cc.freeze = false;
            cc.wait = false;

            // These two flags belong to Main, not to cc, so they are cleared whichever character
            // warps.
            inPrecra = false;
            inBatterBox = false;

            cc.inPool = false;
            cc.isSwim = false;
            cc.inWater = false;
            cc.inMensToilet = false;
            cc.inWomensToilet = false;

            // A character in a mobile moves the Mobile object 0.8 units above pos. A skiing
            // character moves its root transform. Anyone else is unparented and moved directly.
            if (cc.isMobile)
            {
                cc.Mobile.transform.position = pos + Vector3.up * 0.8f;
            }
            else if(cc.isSki)
            {
                cc.transform.root.transform.position = pos;
            }
            else
            {
                cc.transform.parent = null;
                cc.transform.position = pos;
            }

            // isDrag and isDrag2 are chcc indexes, with -1 meaning none. Any dragged character is
            // put at the same pos.
            if (cc.isDrag != -1)
            {
                chcc[cc.isDrag].transform.position = pos;
            }

            if (cc.isDrag2 != -1)
            {
                chcc[cc.isDrag2].transform.position = pos;
            }

            // personalSpace runs after the final position is set.
            cc.personalSpace();

            // In Auto mode chcc[2] is reset to state 0 and picks a new goal from its new position.
            if (Auto)
            {
                chcc[2].state = 0;
                chcc[2].newGoal();
            }
        }

        /// <summary>
        /// Draws a hand for character no2, shows its word and plays its animation. Random.Range(0,
        /// 900) / 300 gives 0, 1 or 2 with equal odds: 0 is rock (Gu), 1 is scissors (Choki), 2 is
        /// paper (Pa). jankenResult and the player's buttons use the same codes.
        /// </summary>
        int jankenPose(int no2)
        {
            int te = UnityEngine.Random.Range(0, 900);
            te /= 300;
            if (te == 0)
            {
                if (English)
                {
                    chcc[no2].showTalkText("石头");
                }
                else
                {
                    chcc[no2].showTalkText("グー");
                }
                chcc[no2].anim.CrossFade("JankenGu", 0);
            }
            else if (te == 1)
            {
                if (English)
                {
                    chcc[no2].showTalkText("剪刀");
                }
                else
                {
                    chcc[no2].showTalkText("チョキ");
                }
                chcc[no2].anim.CrossFade("JankenChoki", 0);
            }
            else
            {
                if (English)
                {
                    chcc[no2].showTalkText("布");
                }
                else
                {
                    chcc[no2].showTalkText("パー");
                }
                chcc[no2].anim.CrossFade("JankenPa", 0);
            }

            return te;
        }

        /// <summary>
        /// Resolves one rock-paper-scissors round between no1 (hand jc1) and no2 (hand jc2) after a
        /// 0.2 s wait. The winner cheers, the loser plays Lose, and reputation and friend values
        /// change for both players and for bystanders.
        /// </summary>
        IEnumerator jankenResult(int no1, int jc1, int no2, int jc2)
        {
            yield return new WaitForSeconds(0.2f);
            int yaru;
            // On a tie, both call the replay and show the Gu animation, then after 1 s only no2
            // draws again. The new hand is judged against rock for no1: 0 draws (result 2), 1
            // means no1 wins (result 0), and 2 means no2 wins (result 1). A second draw just shows
            // a message, with no further replay.
            if (jc1 == jc2)
            {
                //引き分け
                chcc[no1].showTalkText("あいこで・・・"); yield return new WaitForSeconds(0.8f);
                chcc[no2].showTalkText("しょっ！"); chcc[no2].anim.CrossFade("JankenGu", 0);
                chcc[no1].showTalkText("しょっ！"); chcc[no1].anim.CrossFade("JankenGu", 0);
                yield return new WaitForSeconds(1);
                yaru = jankenPose(no2); chcc[no2].anim.CrossFade("JankenPose", 0);
                yield return new WaitForSeconds(1);
                int result = 0;
                if (yaru == 0) { result = 2; }
                if (yaru == 1) { result = 0; }
                if (yaru == 2) { result = 1; }
                if (result == 0)
                {
                    chcc[no1].wow(false);
                    chcc[no1].showMessage(getName(playerNo) + "の勝ち!");
                    chcc[no1].anim.CrossFade("PonDance", 0);
                    chcc[no2].anim.SetTrigger("Lose");
                    // Reputation changes scale with chcc[no1].friend[no2]. With friend 1 the first
                    // line adds 15 and the second subtracts 5. With 0 they are +10 and -10. With
                    // -1 they are +5 and -15. The friend values are then set to 1 and -1.
                    chcc[no1].reputation[no2] += 10 + 5 * chcc[no1].friend[no2];
                    chcc[no2].reputation[no1] -= 10 - 5 * chcc[no1].friend[no2];
                    chcc[no1].friend[no2] = 1;
                    chcc[no2].friend[no1] = -1;
                    // Each bystander who liked the loser (no2 here) gains 10 + 5*friend reputation
                    // for the winner and loses 10 - 5*friend for the loser. It then becomes friend
                    // 1 to the winner and -1 to the loser.
                    for (int i = 0; i < chcc.Count; i++)
                    {
                        if (no1 != i && no2 != i)
                        {
                            if (chcc[i].liked(no2))
                            {
                                chcc[i].reputation[no1] += 10 + 5 * chcc[i].friend[no1];
                                chcc[i].reputation[no2] -= 10 - 5 * chcc[i].friend[no2];
                                chcc[i].friend[no1] = 1;
                                chcc[i].friend[no2] = -1;
                            }
                        }
                    }
                    // Every character except the two players then calls talkJanken with the
                    // winner's index.
                    for (int i = 0; i < chcc.Count; i++)
                    {
                        if (i != no1 && i != no2)
                            chcc[i].talkJanken(no1);
                    }
                    // A loser in state 9 has that activity interrupted.
                    if (chcc[no2].state == 9)
                        chcc[no2].interrupt();
                }
                else if (result == 1)
                {
                    chcc[no2].wow(false);
                    chcc[no2].showMessage(getName(no2) + "の勝ち!");
                    chcc[no2].anim.CrossFade("PonDance", 0);
                    chcc[no1].anim.SetTrigger("Lose");
                    chcc[no2].pointText(getName(no1), Color.cyan);
                    chcc[no1].reputation[no2] += 10 + 5 * chcc[no1].friend[no2];
                    chcc[no2].reputation[no1] -= 10 - 5 * chcc[no1].friend[no2];
                    chcc[no1].friend[no2] = 1;
                    chcc[no2].friend[no1] = -1;
                    for (int i = 0; i < chcc.Count; i++)
                    {
                        if (no1 != i && no2 != i)
                        {
                            if (chcc[i].liked(no1))
                            {
                                chcc[i].reputation[no2] += 10 + 5 * chcc[i].friend[no2];
                                chcc[i].reputation[no1] -= 10 - 5 * chcc[i].friend[no1];
                                chcc[i].friend[no2] = 1;
                                chcc[i].friend[no1] = -1;
                            }
                        }
                    }
                    for (int i = 0; i < chcc.Count; i++)
                    {
                        if (i != no1 && i != no2)
                            chcc[i].talkJanken(no2);
                    }
                    if (chcc[no1].state == 9)
                        chcc[no1].interrupt();
                }
                else if (result == 2)
                {
                    chcc[no2].showMessage("引き分けだ...");
                }
            }
            else if ((jc1 == 0 && jc2 == 1) == true || (jc1 == 2 && jc2 == 0) == true || (jc1 == 1 && jc2 == 2) == true)
            {
                chcc[no1].wow(false);
                chcc[no1].showMessage(getName(no1) + "の勝ち!");
                chcc[no1].anim.CrossFade("WinPose", 0);
                chcc[no2].anim.SetTrigger("Lose");
                chcc[no2].pointText(getName(no1), Color.cyan);
                chcc[no1].reputation[no2] += 10 + 5 * chcc[no1].friend[no2];
                chcc[no2].reputation[no1] -= 10 - 5 * chcc[no1].friend[no2];
                chcc[no1].friend[no2] = 1;
                chcc[no2].friend[no1] = -1;
                for (int i = 0; i < chcc.Count; i++)
                {
                    if (no1 != i && no2 != i)
                    {
                        if (chcc[i].liked(no2))
                        {
                            chcc[i].reputation[no1] += 10 + 5 * chcc[i].friend[no1];
                            chcc[i].reputation[no2] -= 10 - 5 * chcc[i].friend[no2];
                            chcc[i].friend[no1] = 1;
                            chcc[i].friend[no2] = -1;
                        }
                    }
                }
                for (int i = 0; i < chcc.Count; i++)
                {
                    if (i != no1 && i != no2)
                        chcc[i].talkJanken(no1);
                }
                if (chcc[no2].state == 9)
                    chcc[no2].interrupt();
            }
            else if ((jc2 == 0 && jc1 == 1) == true || (jc2 == 2 && jc1 == 0) == true || (jc2 == 1 && jc1 == 2) == true)
            {
                chcc[no2].wow(false);
                chcc[no2].showMessage(getName(no2) + "の勝ち!");
                chcc[no2].anim.CrossFade("WinPose", 0);
                chcc[no1].anim.SetTrigger("Lose");
                chcc[no2].pointText(getName(no1), Color.cyan);
                chcc[no1].reputation[no2] += 10 + 5 * chcc[no1].friend[no2];
                chcc[no2].reputation[no1] -= 10 - 5 * chcc[no1].friend[no2];
                chcc[no1].friend[no2] = 1;
                chcc[no2].friend[no1] = -1;
                for (int i = 0; i < chcc.Count; i++)
                {
                    if (no1 != i && no2 != i)
                    {
                        if (chcc[i].liked(no1))
                        {
                            chcc[i].reputation[no2] += 10 + 5 * chcc[i].friend[no2];
                            chcc[i].reputation[no1] -= 10 - 5 * chcc[i].friend[no1];
                            chcc[i].friend[no2] = 1;
                            chcc[i].friend[no1] = -1;
                        }
                    }
                }
                for (int i = 0; i < chcc.Count; i++)
                {
                    if (i != no1 && i != no2)
                        chcc[i].talkJanken(no2);
                }
                if (chcc[no1].state == 9)
                    chcc[no1].interrupt();
            }
        }

        /// <summary>
        /// Handles a talk-window button. b picks the action toward the current partner tno: 1 good
        /// line, 2 bad line, 3 sell or give the held item, 4 kiss, 5 club join or leave, 6 email, 7
        /// LoveYou, 8 end talk, 9/11/10 rock/scissors/paper, 12 hug. Unless a branch returns early,
        /// it ends by hiding PanelImage and clearing isCommunicate.
        /// </summary>
        void talkWindowButtonClick(int b)
        {
            talkWindow.SetActive(false);

            // tno and hitem are read before any branch changes what the player holds.
            int tno = chcc[playerNo].talkingNo;
            GameObject hitem = chcc[playerNo].holdItem;

            int jc = 0;
            int jc2 = 0;

            // For the three hand buttons the partner draws first. The player's hand code is 0 for
            // button 9, 1 for button 11 and 2 for button 10, matching jankenPose.
            if (b >= 9 && b <= 11)
            {
                jc = jankenPose(tno);
            }

            if (b == 9)
            {
                chcc[playerNo].anim.CrossFade("JankenGu", 0);
                if (English)
                {
                    chcc[playerNo].showTalkText("石头");
                }
                else
                {
                    chcc[playerNo].showTalkText("グー");
                }
                StartCoroutine(jankenResult(playerNo, 0, tno, jc));
            }
            else if (b == 11)
            {
                chcc[playerNo].anim.CrossFade("JankenChoki", 0);
                if (English)
                {
                    chcc[playerNo].showTalkText("剪刀");
                }
                else
                {
                    chcc[playerNo].showTalkText("チョキ");
                }
                StartCoroutine(jankenResult(playerNo, 1, tno, jc));
            }
            else if (b == 10)
            {
                chcc[playerNo].anim.CrossFade("JankenPa", 0);
                if (English)
                {
                    chcc[playerNo].showTalkText("布");
                }
                else
                {
                    chcc[playerNo].showTalkText("パー");
                }
                StartCoroutine(jankenResult(playerNo, 2, tno, jc));
            }

            // Ends the conversation. Both lastCommunicateNo values are reset, the partner gets
            // timer2 5 and talkTimer 1, and the player gets timer2 0.
            if (b == 8)
            {
                chcc[playerNo].playSound(se22);

                PanelImage.enabled = false;

                chcc[tno].lastCommunicateNo = -1;
                chcc[tno].timer2 = 5;
                chcc[playerNo].lastCommunicateNo = -1;
                chcc[playerNo].timer2 = 0;
                chcc[playerNo].stopTaklingEachOther();
                talkWindow.SetActive(false);
                chcc[tno].talkTimer = 1;
            }
            else if (b == 1)
            {
                chcc[playerNo].playSound(se22);
                // The English flag picks good2E for either sex. Otherwise sex 0 uses good2 and any
                // other sex uses b_good2.
                if (chcc[playerNo].sex == 0)
                {
                    if (English)
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].good2E[UnityEngine.Random.Range(0, chcc[playerNo].good2E.Length)]);
                    }
                    else
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].good2[UnityEngine.Random.Range(0, chcc[playerNo].good2.Length)]);
                    }
                }
                else
                {
                    if (English)
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].good2E[UnityEngine.Random.Range(0, chcc[playerNo].good2E.Length)]);
                    }
                    else
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].b_good2[UnityEngine.Random.Range(0, chcc[playerNo].b_good2.Length)]);
                    }
                }
                
                SetMissionComplete(2);

                // With two int arguments Random.Range returns 15..34, which is stored as a float
                // and sent to the partner as a positive evaluation.
                float te = UnityEngine.Random.Range(15, 35);
                chcc[tno].sendEval(playerNo, te);

                PanelImage.enabled = false;
                chcc[playerNo].isCommunicate = false;
            }
            else if (b == 2)
            {
                chcc[playerNo].playSound(se22);

                if (chcc[playerNo].sex == 0)
                {
                    if (English)
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].bad2E[UnityEngine.Random.Range(0, chcc[playerNo].bad2E.Length)]);
                    }
                    else
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].bad2[UnityEngine.Random.Range(0, chcc[playerNo].bad2.Length)]);
                    }
                }
                else
                {
                    if (English)
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].bad2E[UnityEngine.Random.Range(0, chcc[playerNo].bad2E.Length)]);
                    }
                    else
                    {
                        chcc[playerNo].showTalkText(chcc[playerNo].b_bad2[UnityEngine.Random.Range(0, chcc[playerNo].b_bad2.Length)]);
                    }
                }

                // The bad line works like the good one but sends a negative evaluation of 5..14
                // and completes no mission.
                float te = UnityEngine.Random.Range(5, 15);
                chcc[tno].sendEval(playerNo, -te);

                PanelImage.enabled = false;
                chcc[playerNo].isCommunicate = false;
            }
            else if (b == 6)
            {
                chcc[playerNo].playSound(se22);

                PanelImage.enabled = false;
                // GetEmail runs as a coroutine on the player's character, so it stops if that
                // character is disabled.
                chcc[playerNo].StartCoroutine(chcc[playerNo].GetEmail(tno));
            }
            else if (b == 5)//入部してくれないか？
            {
                chcc[playerNo].playSound(se22);

                // A partner with clubNo 100 selects x = 102. Otherwise x is the highest i in 1..9
                // with leaders[i] == tno, since later checks overwrite earlier ones, and stays 0
                // if tno leads nothing.
                int x = 0;
                if (chcc[tno].clubNo == 100)
                {
                    x = 102;
                }
                else
                {
                    if (leaders[1] == tno) x = 1;
                    if (leaders[2] == tno) x = 2;
                    if (leaders[3] == tno) x = 3;
                    if (leaders[4] == tno) x = 4;
                    if (leaders[5] == tno) x = 5;
                    if (leaders[6] == tno) x = 6;
                    if (leaders[7] == tno) x = 7;
                    if (leaders[8] == tno) x = 8;
                    if (leaders[9] == tno) x = 9;
                }
                PanelImage.enabled = false;
                // For x = 102 the membership toggles. A member leaves, gets clubNo 0 and has the
                // armband hidden. A non-member joins, completes mission 16 and gets a new ArmBand.
                if (x == 102)
                {
                    if (chcc[playerNo].clubNo == x)
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("再见");
                        }
                        else
                        {
                            chcc[tno].showTalkText("じゃあね");
                        }
                        if (English)
                        {
                            chcc[playerNo].showMessage(getName(playerNo) + " 退出理事会");
                        }
                        else
                        {
                            chcc[playerNo].showMessage(getName(playerNo) + "は生徒会を退会した");
                        }
                        chcc[playerNo].clubNo = 0;
                        chcc[playerNo].isArmBand = false;
                        chcc[playerNo].armBand.enabled = false;
                    }
                    else
                    {
                        SetMissionComplete(16);
                        
                        chcc[playerNo].clubNo = x;
                        if (English)
                        {
                            chcc[tno].showTalkText("欢迎!");
                        }
                        else
                        {
                            chcc[tno].showTalkText("歓迎する");
                        }
                        if (English)
                        {
                            chcc[playerNo].showMessage(getName(playerNo) + " 加入理事会");
                        }
                        else
                        {
                            chcc[playerNo].showMessage(getName(playerNo) + "は生徒会に入会した");
                        }

                        chcc[playerNo].isArmBand = true;
                        // The armband is created under the LeftArm child of ch[2] at a fixed local
                        // offset and rotation, then given the armBands[3] material.
                        Transform ba = FindDeep(ch[2], "LeftArm").transform;
                        GameObject go = Instantiate(Resources.Load("Yandere/ArmBand"), Vector3.zero, Quaternion.identity, ba) as GameObject;
                        go.name = go.name.Replace("(Clone)", string.Empty);
                        go.transform.localPosition = new Vector3(-0.08f, -0.008f, 0.003f);
                        go.transform.localRotation = Quaternion.Euler(-85.36f, 194.9f, 73.9f);
                        chcc[playerNo].armBand = go.GetComponent<MeshRenderer>();
                        chcc[playerNo].armBand.enabled = true;

                        chcc[playerNo].armBand.sharedMaterial = armBands[3];
                    }
                }
                else if (chcc[playerNo].clubNo == x)
                {
                    if (English)
                    {
                        chcc[tno].showTalkText("再见");
                    }
                    else
                    {
                        chcc[tno].showTalkText("じゃあね");
                    }
                    if (English)
                    {
                        chcc[playerNo].showMessage(getName(playerNo) + " 退出 " + chcc[playerNo].clubNameE[chcc[playerNo].clubNo] + " 俱乐部");
                    }
                    else
                    {
                        chcc[playerNo].showMessage(getName(playerNo) + "は" + chcc[playerNo].clubNameJ[chcc[playerNo].clubNo] + "部を退部した");
                    }
                    chcc[playerNo].clubNo = 0;
                }
                else
                {
                    SetMissionComplete(16);
                    
                    chcc[playerNo].clubNo = x;
                    if (English)
                    {
                        chcc[tno].showTalkText("欢迎!");
                    }
                    else
                    {
                        chcc[tno].showTalkText("歓迎する");
                    }

                    if (English)
                    {
                        chcc[playerNo].showMessage(getName(playerNo) + " 已加入 " + chcc[playerNo].clubNameE[chcc[playerNo].clubNo] + " 俱乐部");
                    }
                    else
                    {
                        chcc[playerNo].showMessage(getName(playerNo) + "は" + chcc[playerNo].clubNameJ[chcc[playerNo].clubNo] + "部に入部した");
                    }
                }
                chcc[tno].anim.SetTrigger("Greet2");
                chcc[playerNo].anim.SetTrigger("Greet");

                // Both greet animations are triggered and the new club membership is saved with
                // envSave.
                envSave();

                chcc[playerNo].isCommunicate = false;
            }
            else if (b == 4)
            {
                chcc[playerNo].playSound(se22);

                // Random.Range(0, 10000) < 1000 is a 10% chance the partner answers with a wait
                // line. Their kissTimer becomes 15 and the talk stops. Otherwise kissTimer becomes
                // 240 and the kiss coroutine starts on the player's character.
                if (UnityEngine.Random.Range(0, 10000) < 1000)
                {
                    if (chcc[tno].sex == 1)
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("吻\n就一会");
                        }
                        else
                        {
                            chcc[tno].showTalkText("ちょっと待ってろ");
                        }
                    }
                    else
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("吻\n就一会");
                        }
                        else
                        {
                            chcc[tno].showTalkText("えー\nちょっと待ってよ");
                        }
                    }
                    chcc[tno].kissTimer = 15;
                    PanelImage.enabled = false;
                    chcc[tno].lastCommunicateNo = -1;
                    chcc[tno].timer2 = 0;
                    chcc[playerNo].stopTaklingEachOther();
                }
                else
                {
                    chcc[tno].kissTimer = 60 * 4;
                    PanelImage.enabled = false;
                    chcc[playerNo].StartCoroutine(chcc[playerNo].kiss(tno));
                }
            }
            else if (b==12)
            {
                chcc[playerNo].playSound(se22);

                // Same 10% wait chance and timers as the kiss button, but the success path starts
                // the hug coroutine.
                if (UnityEngine.Random.Range(0, 10000) < 1000)
                {
                    if (chcc[tno].sex == 1)
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("吻\n就一会");
                        }
                        else
                        {
                            chcc[tno].showTalkText("ちょっと待ってろ");
                        }
                    }
                    else
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("吻\n就一会");
                        }
                        else
                        {
                            chcc[tno].showTalkText("えー\nちょっと待ってよ");
                        }
                    }
                    chcc[tno].kissTimer = 15;
                    PanelImage.enabled = false;
                    chcc[tno].lastCommunicateNo = -1;
                    chcc[tno].timer2 = 0;
                    chcc[playerNo].stopTaklingEachOther();
                }
                else
                {
                    chcc[tno].kissTimer = 60 * 4;
                    PanelImage.enabled = false;
                    chcc[playerNo].StartCoroutine(chcc[playerNo].hug(tno));
                }
            }
            else if (b == 7)
            {
                chcc[playerNo].playSound(se22);

                // LoveYou has no refusal roll: kissTimer is set to 240 and the coroutine starts at
                // once.
                chcc[tno].kissTimer = 60 * 4;
                PanelImage.enabled = false;
                chcc[playerNo].StartCoroutine(chcc[playerNo].LoveYou(tno));
            }
            else if (b == 3 && chcc[tno].type == 2 && hitem != null)//売却
            {
                chcc[playerNo].playSound(se11);

                // The price is 50 unless the item is named Tuna or Cauldron, which are 100.
                int sageru = 50;

                if (hitem.name == "Shark") sageru = 50;
                if (hitem.name == "Tuna") sageru = 100;
                if (hitem.name == "Orca") sageru = 50;
                if (hitem.name == "Dolphin") sageru = 50;
                if (hitem.name == "Turtle") sageru = 50;
                if (hitem.name == "Cauldron") sageru = 100;
                if (hitem.name == "Pumpkin") sageru = 50;

                if (chcc[tno].money >= sageru)
                {
                    chcc[playerNo].money += sageru;

                    if (English)
                    {
                        // Integer division turns the price into whole dollars for display, so 50
                        // shows as +$0 and 100 as +$1, though money still rises by 50 or 100.
                        chcc[playerNo].pointText("+$" + (sageru/100), Color.yellow);
                    }
                    else
                    {
                        chcc[playerNo].pointText("+" + sageru + "円", Color.yellow);
                    }

                    // The sold item object is destroyed and the player's hand cleared. The partner
                    // pays and reacts, and the method returns.
                    Destroy(chcc[playerNo].holdItem);
                    chcc[playerNo].holdItem = null;
                    chcc[playerNo].isItemHave = -1;

                    chcc[tno].anim.SetTrigger("Greet");

                    chcc[tno].money -= sageru;
                    chcc[tno].LookAtNow(playerNo);
                    if (English)
                    {
                        chcc[tno].showTalkText("谢谢你！\n我买下了它");
                    }
                    else
                    {
                        chcc[tno].showTalkText("ありがとう\n買い取った");
                    }

                    PanelImage.enabled = false;
                    chcc[playerNo].isCommunicate = false;
                    return;
                }
            }
            else if (b == 3 && hitem != null && chcc[tno].holdItem == null)//アイテム送る
            {
                chcc[playerNo].playSound(se22);

                // A partner with negative reputation toward the player refuses. This return skips
                // the common tail, so PanelImage and isCommunicate are left as they were.
                if (chcc[tno].reputation[playerNo] < 0)
                {
                    if (English)
                    {
                        chcc[tno].showTalkText("不是给我的");
                    }
                    else
                    {
                        chcc[tno].showTalkText("いらない");
                    }
                    return;
                }

                //'[信管 WEAPON]
                if (hitem.name == "TimeBomb" || hitem.name == "BigTimeBomb") hitem.GetComponent<TimeBomb>().trigger = true;
                // Time bombs and mines have their trigger set when handed over, before the item is
                // passed on.
                if (hitem.name == "Mine" || hitem.name == "BigMine") hitem.GetComponent<Mime>().trigger = true;

                // Cat ears are equipped only if the partner has none, and a hat only if the
                // partner has none. A scarf is always equipped. Each of these sends a 15..34
                // evaluation through sendEval0, clears the player's hand and returns.
                if (hitem && isNekoMimi(hitem.name) && chcc[tno].nekoMimi == 0)
                {
                    chcc[tno].AcceEquip(hitem);
                    chcc[tno].nekoMimi = nekoMimiNo(hitem.name);
                    chcc[playerNo].holdItem = null;
                    chcc[playerNo].isItemHave = -1;
                    float te = UnityEngine.Random.Range(15, 35);
                    chcc[tno].sendEval0(playerNo, te);
                    PanelImage.enabled = false;
                    chcc[playerNo].isCommunicate = false;
                    return;
                }
                else if (hitem && isHat(hitem.name) && chcc[tno].hatNo == 0)
                {
                    chcc[tno].AcceEquip(hitem);
                    chcc[tno].hatNo = hatNo(hitem.name);
                    chcc[playerNo].holdItem = null;
                    chcc[playerNo].isItemHave = -1;
                    float te = UnityEngine.Random.Range(15, 35);
                    chcc[tno].sendEval0(playerNo, te);
                    PanelImage.enabled = false;
                    chcc[playerNo].isCommunicate = false;
                    return;
                }
                else if (hitem && hitem.name == "scarf")
                {
                    chcc[tno].AcceEquip(hitem);
                    chcc[playerNo].holdItem = null;
                    chcc[playerNo].isItemHave = -1;
                    float te = UnityEngine.Random.Range(15, 35);
                    chcc[tno].sendEval0(playerNo, te);
                    PanelImage.enabled = false;
                    chcc[playerNo].isCommunicate = false;
                    return;
                }
                else if (hitem)
                {
                    // Cat, Bunny and Bear go onto the partner's torso instead of the hand, with
                    // the same 15..34 evaluation.
                    if (hitem.name == "Cat" || hitem.name == "Bunny" || hitem.name == "Bear")
                    {
                        chcc[tno].itemEquipTorso(hitem);
                        chcc[playerNo].holdItem = null;
                        chcc[playerNo].isItemHave = -1;
                        float te = UnityEngine.Random.Range(15, 35);
                        chcc[tno].sendEval0(playerNo, te);
                        PanelImage.enabled = false;
                        chcc[playerNo].isCommunicate = false;
                        return;
                    }
                }

                // Any other item goes into the partner's right hand, and the partner copies the
                // player's isItemHave.
                chcc[tno].holdItem = hitem;
                chcc[tno].itemEquipRightHand(chcc[tno].holdItem);
                chcc[tno].isItemHave = chcc[playerNo].isItemHave;

                // If the item is the food the partner asked for (foods[wantAny]), they thank the
                // player, send an evaluation of Random.Range(20, 50) * 2, which is an even value
                // in 40..98, clear wantAny and return.
                if (chcc[tno].wantAny != -1)
                {
                    if (foods[chcc[tno].wantAny] == hitem.name)
                    {
                        if (English)
                        {
                            chcc[tno].showTalkText("谢谢你！\n我相信你");
                        }
                        else
                        {
                            chcc[tno].showTalkText("ありがとう\n信じてたよ");
                        }
                        float te = UnityEngine.Random.Range(20, 50) * 2;
                        chcc[tno].sendEval0(playerNo, te);
                        chcc[tno].wantAny = -1;
                        chcc[playerNo].holdItem = null;
                        chcc[playerNo].isItemHave = -1;
                        PanelImage.enabled = false;
                        chcc[playerNo].isCommunicate = false;
                        return;
                    }
                }
                // A choco item gets the same 40..98 evaluation and makes the player do wow(true).
                if (hitem.name == "choco")
                {
                    chcc[playerNo].holdItem = null;
                    chcc[playerNo].isItemHave = -1;
                    chcc[tno].LookAtNow(playerNo);
                    if (English)
                    {
                        chcc[tno].showTalkText(getLname(playerNo) + "\n乔科！\n谢谢!");
                    }
                    else
                    {
                        chcc[tno].showTalkText(getLname(playerNo) + "\nチョコ\nありがとう！");
                    }
                    float te = UnityEngine.Random.Range(20, 50) * 2;
                    chcc[tno].sendEval0(playerNo, te);
                    chcc[playerNo].wow(true);
                    PanelImage.enabled = false;
                    chcc[playerNo].isCommunicate = false;
                    return;
                }

                // A weapon handed over while the player is aiming first turns aiming off, then
                // copies the gunFire child, bullets and magazine from the item's weapon component
                // onto the partner.
                if (chcc[playerNo].isAimWeapon())
                {
                    chcc[playerNo].AimWeaponOff();
                    chcc[tno].gunfire = chcc[tno].holdItem.transform.Find("gunFire");
                    chcc[tno].reload = chcc[tno].holdItem.GetComponent<weapon>().bullets;
                    chcc[tno].magazine = chcc[tno].holdItem.GetComponent<weapon>().magazine;
                }

                chcc[tno].LookAtNow(playerNo);

                // Reactions: cart gets a heavy line, bag gets a textbook line from types 1..5, and
                // a partner still wanting other food names that food. Everyone else says thanks.
                if (hitem.name == "cart")
                {
                    if (English)
                    {
                        chcc[tno].showTalkText("这很重");
                    }
                    else
                    {
                        chcc[tno].showTalkText("重いよ");
                    }
                }
                else if (hitem.name == "bag" && chcc[tno].type >= 1 && chcc[tno].type <= 5)
                {
                    if (English)
                    {
                        chcc[tno].showTalkText("你不需要\n一本\n教科书吗?");
                    }
                    else
                    {
                        chcc[tno].showTalkText("教科書\n無くても\nいいのか？");
                    }
                    
                }
                else if (chcc[tno].wantAny != -1)
                {
                    if (English)
                    {
                        chcc[tno].showTalkText(foods[chcc[tno].wantAny] + "\n完全不同");
                    }
                    else
                    {
                        chcc[tno].showTalkText(foods[chcc[tno].wantAny] + "と違う");
                    }
                }
                else
                {
                    if (English)
                    {
                        chcc[tno].showTalkText("谢谢你!");
                    }
                    else
                    {
                        chcc[tno].showTalkText("ありがとう");
                    }
                    // A food item is eaten in every case, but an evaluation of 20..49 is sent only
                    // when the partner's hungry value is above 50.
                    if (chcc[playerNo].isFoods(hitem))
                    {
                        if (chcc[tno].hungry > 50f)
                        {
                            float te = UnityEngine.Random.Range(20, 50) * 1;
                            chcc[tno].sendEval0(playerNo, te);
                        }
                        chcc[tno].StartCoroutine(chcc[tno].eatFood());
                    }
                }
                // After a normal give the partner's talkTimer is set to 1 and the player's hand is
                // cleared, since the partner now holds the item.
                chcc[tno].talkTimer = 1f;
                chcc[playerNo].holdItem = null;
                chcc[playerNo].isItemHave = -1;
            }

            // Common tail for every button except the branches that returned early: it hides
            // PanelImage and ends the player's communicate state.
            PanelImage.enabled = false;
            chcc[playerNo].isCommunicate = false;
        }
    }
}
