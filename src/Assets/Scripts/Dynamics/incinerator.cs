/*
 * Runs a burner with two sliding doors as a small state machine. sw is the requested action (1
 * close, 2 open, 3 burn) and state is the current one (0 closed, 1 open, 2 burning), and Update
 * acts only on the pairs it knows. Opening and closing slide both doors 0.7 along local z in
 * opposite directions. A burn runs p1 and p2 for 30 seconds, and every second it removes bags and
 * kills living Main.ch entries within 0.8 of central. At its end it flags dead entries within 1.7
 * with isExit and returns to state 0.
 */
using UnityEngine;

namespace Yandere
{
    public class incinerator : MonoBehaviour
    {
        //----パブリック変数--------------
        public GameObject doorL;
        public GameObject doorR;
        private Vector3 StartR, StartL, EndR, EndL;//初期位置、終了位置
        public int sw, state;
        public ParticleSystem p1, p2;
        public float burnTimer;
        private Main main;
        public GameObject central;
        private float timer;

        //------------------------------------------
        private void Start()
        {
            // Without a /Main object, Start returns before caching main and the door positions.
            if (GameObject.Find("/Main") == null) { return; }
            main = GameObject.Find("/Main").GetComponent<Main>();
            sw = 0;
            state = 0;
            StartR = doorR.transform.localPosition;
            StartL = doorL.transform.localPosition;
            // End positions are fixed once here: the right door moves 0.7 toward negative local z
            // and the left door 0.7 toward positive.
            EndR = StartR - new Vector3(0, 0, 0.7f);
            EndL = StartL + new Vector3(0, 0, 0.7f);
        }
        //---------------------------------
        private void Update()
        {
            //焼却中
            if (state == 2)
            {
                //1sec間隔でチェック
                if (timer > 0)
                {
                    timer -= Time.deltaTime;
                }
                else
                {
                    // The sweep runs about once a second rather than every frame; starting a burn
                    // sets timer to 1, so the first sweep comes roughly a second in.
                    timer = 1;
                    //人物
                    float dist = 0;
                    //-------------------------
                    //鞄(兼取得)
                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (Main.ch[i] == null) { continue; }
                        //鞄所持者の処理
                        if (Main.chcc[i].myBag != null)
                        {
                            // Bags are checked before the isDead skip, so a dead entry's bag near
                            // central is still destroyed.
                            dist = Vector3.Distance(Main.chcc[i].myBag.transform.position, central.transform.position);
                            if (dist < 0.8f)
                            {
                                Destroy(Main.chcc[i].myBag);
                                Main.chcc[i].myBag = null;
                            }
                        }
                        if (Main.chcc[i].isDead) { continue; }
                        dist = Vector3.Distance(Main.ch[i].transform.position, central.transform.position);
                        if (dist < 0.8f)
                        {
                            if (Main.chcc[i].sex == 0) //男
                            {
                                // Integer Random.Range excludes 1000, so 500 of the 1000 values
                                // pick se3, an even split with se4.
                                if (Random.Range(0, 1000) < 500)
                                {
                                    Main.chcc[i].playSound(main.se3);
                                }
                                else
                                {
                                    Main.chcc[i].playSound(main.se4);
                                }
                            }
                            else //女
                            {
                                Main.chcc[i].playSound(main.se28);
                            }
                            Main.chcc[i].noBloodkill(transform.forward, 10, 0);
                            //プレイヤーならGameOver
                            if (i == 2)
                            {
                                // Only index 2 ends the game; other entries in range are killed
                                // without it.
                                Main.isGameOver = true;
                                //ゲームオーバーBGM
                                main.playBGM(main.se20);
                            }
                        }
                    }
                }
                //----------------------------
                if (burnTimer > 0)
                {
                    // burnTimer drops every frame, not per sweep, and the f0 format rounds, so
                    // 29.6 shows as 30.
                    burnTimer -= Time.deltaTime;
                    if (Main.English)
                    {
                        Main.chcc[2].showMessage("Burning: remaining " + string.Format("{0:f0}sec", burnTimer));
                    }
                    else
                    {
                        Main.chcc[2].showMessage("焼却中:残り" + string.Format("{0:f0}秒", burnTimer));
                    }
                }
                else
                {
                    // Clearing sw, which is still 3, stops the burn block below from restarting at
                    // once; state goes to 0 even if the doors were open when the burn began.
                    Main.chcc[2].showMessage(string.Empty);
                    //焼却終了
                    sw = 0;
                    state = 0;
                    p1.Stop();
                    p2.Stop();
                    //死体
                    for (int i = 0; i < Main.ch.Count; i++)
                    {
                        if (Main.ch[i] == null) { continue; }
                        if (!Main.chcc[i].isDead) { continue; }
                        //死体距離
                        var dist = Vector3.Distance(Main.ch[i].transform.position, central.transform.position);
                        // Dead entries near central are only flagged here; nothing is destroyed in
                        // this loop.
                        if (dist < 1.7f)
                        {
                            Main.chcc[i].isExit = true;
                        }
                    }
                }
            }
            //---------------------------------
            //OPEN
            if (sw == 2 && state == 0)
            {
                // Lerping by deltaTime closes that fraction of the remaining gap each frame, so
                // the doors ease in but never land exactly, and the 0.1 threshold snaps them. From
                // a 0.7 gap this takes about ln 7, roughly 2 seconds.
                doorR.transform.localPosition = Vector3.Lerp(doorR.transform.localPosition, EndR, Time.deltaTime * 1f);
                doorL.transform.localPosition = Vector3.Lerp(doorL.transform.localPosition, EndL, Time.deltaTime * 1f);
                // Only the right door is measured, and both doors are snapped together.
                if (Vector3.Distance(doorR.transform.localPosition, EndR) <= 0.1f)
                {
                    sw = 0;
                    state = 1;
                    doorR.transform.localPosition = EndR;
                    doorL.transform.localPosition = EndL;
                }
            }
            //---------------------------------
            //CLOSE
            if (sw == 1 && state == 1)
            {
                // Same easing and 0.1 snap as opening, back toward the Start positions.
                doorR.transform.localPosition = Vector3.Lerp(doorR.transform.localPosition, StartR, Time.deltaTime * 1f);
                doorL.transform.localPosition = Vector3.Lerp(doorL.transform.localPosition, StartL, Time.deltaTime * 1f);
                if (Vector3.Distance(doorR.transform.localPosition, StartR) <= 0.1f)
                {
                    sw = 0;
                    state = 0;
                    doorR.transform.localPosition = StartR;
                    doorL.transform.localPosition = StartL;
                }
            }
            //--------------------
            //incinerator
            if (sw == 3 && state <= 1)
            {
                // The burn is accepted with the doors closed or open but ignored while already
                // burning, so a repeated request cannot reset the 30 seconds.
                p1.Play();
                p2.Play();
                timer = 1;
                burnTimer = 30;
                state = 2;
            }
        }
        //---------------------------------------
    }
}
