/*
 * Runs the school-day schedule. Each phase method sets the shared state code, and most also set
 * timeSchedule and the datetime clock in seconds. They reset the startStudy flags and then walk
 * every entry of ch/chcc, handing characters a new goal through Character.newGoal0. Which
 * characters get a goal depends on their type and current state; types 40 and above are mostly
 * skipped, except a few that get their own fixed goals. getMyDesk and setMyState turn a character
 * index into a scene object found by a fixed hierarchy path, and getMyClassNo turns an index into
 * a class number used to pick who takes part in a lesson.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        /// <summary>
        /// Chooses a target object from the current Main state together with the character's type
        /// and index, then hands both to newGoal0. Any state not listed here, or an index matched
        /// by no branch, leaves target null. ch[no] and chcc[no] must both be non-null.
        /// </summary>
        public void setMyState(int no)
        {
            GameObject target = null;

            // State 12 is the value GotoSchool sets, so here each character aims for whatever
            // getMyDesk returns for it.
            if (state == 12)
            {
                target = getMyDesk(no);
            }
            else if (state == 13)
            {
                // State 13 is set by AfterSchool2; home must hold an entry at every index this is
                // called with.
                target = home[no];
            }
            else if (state == 16 && chcc[no].type != 2)
            {
                target = GameObject.Find("/School/shop2");
            }
            else if (state == 16 && chcc[no].type == 2)
            {
                target = GameObject.Find("/School/shopChair");//食堂裏の椅子
            }
            else if (state == 11)
            {
                // State 11 is set by GotoClassRoom. The order of tests matters: type 2 wins first,
                // then any index below TeacherStartNo uses its desk, and type 5 is tested before
                // the per-index seats. A type 5 character at a teacher index therefore gets Chair
                // (7) whatever its index.
                if (chcc[no].type == 2)
                {
                    target = GameObject.Find("/School/shopChair");//食堂裏の椅子
                }
                else if (no < TeacherStartNo)
                { // 生徒なら
                    target = getMyDesk(no);
                }
                else if (chcc[no].type == 5)
                {//男性教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (7)");//男性教師の席
                }
                else if (no == TeacherStartNo)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair");//教師の席
                }
                else if (no == TeacherStartNo + 1)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (1)");//教師の席
                }
                else if (no == TeacherStartNo + 2)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (2)");//教師の席
                }
                else if (no == TeacherStartNo + 3)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (3)");//教師の席
                }
                else if (no == TeacherStartNo + 4)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (4)");//教師の席
                }
                else if (no == TeacherStartNo + 5)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (5)");//教師の席
                }
                else if (no == TeacherStartNo + 7)
                {//教師
                    target = GameObject.Find("/School/TeacherRoom/Chair (6)");//教師の席
                }
                else if (no == TeacherStartNo + 8)
                {
                    // This slot uses a waypoint rather than a teacher-room chair.
                    target = GameObject.Find("/WayPoint/nurse");
                }
            }
            // GetComponent is looked up on every call, instead of reusing the cached chcc entry
            // that the branches above read.
            ch[no].GetComponent<Character>().newGoal0(state, target);
        }

        /// <summary>
        /// お金を落とす
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pos"></param>
        public void dropCoin(float value, Vector3 pos)
        {
            // The random offset keeps coins dropped at the same spot from landing on exactly the
            // same point; x and z vary by up to 0.5 either side.
            Vector3 spawn = new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(2.0f, 1.0f), Random.Range(-0.5f, 0.5f));
            GameObject obj;
            // Three tiers pick the prefab. For example, a value of 50 takes gameItems[39], 75
            // takes gameItems[40], and 120 takes gameItems[41]. gameItems needs at least 42
            // entries.
            if (value <= 50.0f)
            {
                obj = Instantiate(gameItems[39]);
            }
            else if (value <= 90.0f)
            {
                obj = Instantiate(gameItems[40]);
            }
            else
            {
                obj = Instantiate(gameItems[41]);
            }
            // Removes the "(Clone)" suffix Unity adds on Instantiate, so the instance carries the
            // prefab's plain name.
            obj.name = obj.name.Replace("(Clone)", string.Empty);

            // The position is applied after instantiation, as the drop point plus the random
            // offset.
            obj.transform.position = (pos) + spawn;
        }

        /// <summary>
        /// 休日
        /// </summary>
        private void holiday()
        {
            // Gives every character a day-off activity. Types above 4 are skipped entirely.
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                Character cc = Main.ch[no].GetComponent<Character>();
                if (cc.type > 4)
                    continue;

                // Types 2 and 4 are sent to goal 0 before the dead, exited and state checks, so
                // they get reassigned even when those flags are set.
                if (cc.type == 2 || cc.type == 4)
                {
                    chcc[no].newGoal0(0, null);
                }
                else
                {
                    // For the other types, dead or exited characters and those in state 4 or 3
                    // keep their current goal.
                    if (cc.isDead) continue;
                    if (cc.isExit) continue;
                    if (cc.state == 4) continue;
                    if (cc.state == 3) continue;

                    // A cascade of independent rolls on Random.Range(0, 10000). A type 0 member of
                    // a club numbered 1 to 99 has a 40% chance of goal 5. After that come 15% for
                    // 52, 15% for 34 and 15% for 38, each only if the character isn't already in
                    // that state. For a character with no club the odds come out as 15%, about
                    // 12.75% (0.85 × 0.15) and about 10.8% (0.85² × 0.15), with the remaining
                    // ~61.4% falling through to state 40.
                    if (chcc[no].type == 0 && chcc[no].clubNo >= 1 && chcc[no].clubNo < 100 && chcc[no].state != 5 && Random.Range(0, 10000) < 4000)
                    { // クラブに行く
                        // Leaving state 40 for any activity first calls setSchoolUniform and shows
                        // a talk line; the same block repeats in each branch below.
                        if (chcc[no].state == 40)
                        { // 制服時
                            chcc[no].setSchoolUniform(); // 制服に変更
                            if (English)
                            {
                                chcc[no].showTalkText("我换了制服");
                            }
                            else
                            {
                                chcc[no].showTalkText("制服にチェンジ");
                            }
                        }
                        chcc[no].newGoal0(5, null);
                    }
                    else if (chcc[no].state != 52 && Random.Range(0, 10000) < 1500)
                    {
                        if (chcc[no].state == 40)
                        { // 制服時
                            chcc[no].setSchoolUniform(); // 制服に変更
                            if (English)
                            {
                                chcc[no].showTalkText("我换了制服");
                            }
                            else
                            {
                                chcc[no].showTalkText("制服にチェンジ");
                            }
                        }
                        chcc[no].newGoal0(52, null);
                    }
                    else if (chcc[no].state != 34 && Random.Range(0, 10000) < 1500)
                    {
                        if (chcc[no].state == 40)
                        { // 制服時
                            chcc[no].setSchoolUniform(); // 制服に変更
                            if (English)
                            {
                                chcc[no].showTalkText("我换了制服");
                            }
                            else
                            {
                                chcc[no].showTalkText("制服にチェンジ");
                            }
                        }
                        chcc[no].newGoal0(34, null);
                    }
                    else if (chcc[no].state != 38 && Random.Range(0, 10000) < 1500)
                    {
                        if (chcc[no].state == 40)
                        { // 制服時
                            chcc[no].setSchoolUniform(); // 制服に変更
                            if (English)
                            {
                                chcc[no].showTalkText("我换了制服");
                            }
                            else
                            {
                                chcc[no].showTalkText("制服にチェンジ");
                            }
                        }
                        chcc[no].newGoal0(38, null);
                    }
                    else
                    {
                        // Only characters not already in state 40 are reissued the goal, so a
                        // character already there is not restarted.
                        if (chcc[no].state != 40)
                        { // 私服時
                            chcc[no].newGoal0(40, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 登校時 主人公はそのまま
        /// </summary>
        private void GotoSchool()
        {
            // Returning when the state is already 12 makes repeated calls harmless; without it,
            // every call would re-run the revive and refill steps below.
            if (state == 12) return;
            Debug.Log("main Goto School");

            // The six startStudy flags match the class numbers 0 to 5 that TaikuClass receives.
            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;

            timeSchedule = 0;
            // 7 × 3600 = 25200 seconds, which is also the lower bound checkAfterSchool tests
            // against.
            datetime = 7 * 3600;//sec
            state = 12; // 登校
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                Character cc = Main.chcc[no];

                // Types 44, 49, 46 and 48 get their own fixed goals and skip all the reset work
                // below. The goal is only reissued when the character isn't already in that state.
                if (cc.type == 44)
                { // カラス
                    if (cc.state != 54)
                    {
                        cc.newGoal0(54, null);
                    }
                    continue;
                }
                if (cc.type == 49)
                { // スズメ
                    if (cc.state != 42)
                    {
                        cc.newGoal0(42, null);
                    }
                    continue;
                }
                if (cc.type == 46 || cc.type == 48)
                {
                    if (cc.state != 41)
                    {
                        cc.newGoal0(41, null);
                    }
                    continue;
                }

                // Any other type of 40 or above is left untouched.
                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }

                // A character that had left the scene is brought back. The ragdoll is restored
                // when its rigidbody is not kinematic, and the animator, renderers, hair, glasses,
                // balloon and armband are each re-enabled only if present and currently off.
                if (chcc[no].isExit)
                {
                    chcc[no].isExit = false;
                    if (chcc[no].rb && !chcc[no].rb.isKinematic)
                    {
                        chcc[no].restoreRagDoll(no, true, true);
                    }
                    if (chcc[no].anim && !chcc[no].anim.enabled)
                    {
                        chcc[no].anim.enabled = true;
                    }
                    if (chcc[no].skinRender && !chcc[no].skinRender.enabled)
                    {
                        chcc[no].skinRender.enabled = true;
                    }
                    if (chcc[no].myHair && !chcc[no].myHair.enabled)
                    {
                        chcc[no].myHair.enabled = true;
                    }
                    if (chcc[no].myHair2 && !chcc[no].myHair2.enabled)
                    {
                        chcc[no].myHair2.enabled = true;
                    }
                    if (chcc[no].myHair3 && !chcc[no].myHair3.enabled)
                    {
                        chcc[no].myHair3.enabled = true;
                    }
                    if (chcc[no].myMegane && !chcc[no].myMegane.enabled)
                    {
                        chcc[no].myMegane.enabled = true;
                    }
                    if (chcc[no].Baloon && !chcc[no].Baloon.active)
                    {
                        chcc[no].Baloon.SetActive(true);
                    }
                    if (chcc[no].isArmBand && chcc[no].armBand && !chcc[no].armBand.enabled)
                    {
                        chcc[no].armBand.enabled = true;
                    }
                }

                // ここに来た時だけ入る
                if (no >= TeacherStartNo && no < TeacherStartNo + classMax && cc.type == 51)
                {
                    cc.type = 1;//教師の配役
                }
                if (no == TeacherStartNo + classMax && cc.type == 51)
                {
                    cc.type = 2;//教師の配役
                }
                if (no == TeacherStartNo + classMax + 1 && cc.type == 51)
                {
                    cc.type = 3;//教師の配役
                }
                if (no == TeacherStartNo + classMax + 2 && cc.type == 51)
                {
                    cc.type = 4;//教師の配役
                }
                if (no == 64 && cc.type == 51)
                {
                    cc.type = 5;//教師の配役
                }

                // Types 0 to 5 get shoes reset to 0.
                if (cc.type <= 5)
                {
                    cc.shoes = 0; // 靴を普通に
                }

                // Dead characters of types 1 to 5 are revived. Their ragdoll is restored and their
                // hair rebuilt, they are placed at Spawn or Spawn2 on a 50/50 roll, their NavMesh
                // agent is re-enabled, and they are put in state 7. Dead type 0 characters are not
                // revived here.
                if (cc.type >= 1 && cc.type <= 5)
                {
                    if (cc.isDead)
                    {
                        cc.restoreRagDoll(no, true, true);
                        setupHair(no, chcc[no].hairNo, chcc[no].rev, chcc[no].hairColor, chcc[no].eyeColor, chcc[no].megane, chcc[no].cosNo);
                        // 登校
                        if (Random.Range(0, 10000) < 5000)
                        {
                            cc.transform.position = Spawn.transform.position;
                        }
                        else
                        {
                            cc.transform.position = Spawn2.transform.position;
                        }
                        cc.transform.rotation = Quaternion.identity;

                        cc.agent.enabled = true;
                        cc.agent.updatePosition = true;
                        cc.agent.updateRotation = true;
                        cc.isDead = false;
                        cc.isExit = false;
                        cc.anim.enabled = true;
                        cc.isGoal = cc.isGoal2 = false;
                        cc.state = 7;
                    }
                }
                // Every character that gets this far has its movement and status flags cleared.
                // Its renderers are shown and its animator parameters are reset, so nothing
                // carries over from the previous day.
                cc.isCrouch = false;
                cc.freeze = false;
                cc.sleep = false;
                cc.wait = false; // 立ち止まる
                cc.isIced = false; // 解除
                cc.isRocked = false; // 解除
                costumeEyeChange(no, cc.cosNo, cc.eyeColor, 0);

                if (cc.skinRender)
                {
                    cc.skinRender.enabled = true; // 表示
                }
                if (cc.myHair)
                {
                    cc.myHair.enabled = true; // 表示
                }
                if (cc.myHair2)
                {
                    cc.myHair2.enabled = true; // 表示
                }
                if (cc.myHair3)
                {
                    cc.myHair3.enabled = true; // 表示
                }
                if (cc.myMegane)
                {
                    cc.myMegane.enabled = true; // 表示
                }
                if (cc.anim)
                {
                    cc.anim.SetFloat("speed", 0.0f); // 走りやめる
                    cc.anim.SetBool("SitDown", false);
                    cc.anim.SetBool("Crouch", false);
                    cc.anim.SetBool("APPREHENDED", false);
                }
                // Power and HP are refilled, and money is raised to a floor of 1500. For example,
                // 900 becomes 1500 while 2000 is left as it is.
                cc.power = 100.0f;
                cc.hp = cc.hpMax; // HPを満タンに
                if (cc.money < 1500)
                { // 所持金が少ないと
                    cc.money = 1500; // 補充
                }
                // Every remaining character, including the ones just revived, is given goal 7.
                cc.newGoal0(7, null);
            }
        }

        private void FreeTime()
        {
            // Returns when already in state 14 or when the state is 0, so free time is never
            // started from state 0.
            if (state == 14) return;
            if (state == 0) return;
            Debug.Log("main FreeTime");

            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;
            // Resets goalKeeperNo to −1; ClubTime does the same.
            goalKeeperNo = -1;
            state = 14;

            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                // Index 62 is the character TaikuClass sends to goal 53 for the lesson numbered
                // 10. If it still holds a lesson number, that is cleared and it goes to goal 0.
                if (no == 62 && chcc[no].taikuNo != 0)
                {
                    chcc[no].taikuNo = 0;
                    chcc[no].newGoal0(0, null);
                }
                else if (chcc[no].type == 48 || chcc[no].type == 46)
                { // スズメ カラス
                    chcc[no].newGoal0(41, null);
                }
                else
                {
                    if (Main.chcc[no].type >= 40)
                    {
                        continue;
                    }

                    // When not in Auto mode and the player is within 2 units of their desk, they
                    // earn +5 intelligence and mission 1 instead of a new goal. Mission 24
                    // completes once intelligence reaches 100, for example when 95 rises to 100.
                    // getMyDesk must return a non-null object for the player's index.
                    if (Auto == false && no == playerNo && Vector3.Distance(Main.ch[no].transform.position, getMyDesk(no).transform.position) <= 2.0f)
                    {
                        chcc[no].pointText("+5 inteligence", Color.white);
                        chcc[no].inteli += 5.0f;
                        SetMissionComplete(1);
                        if (chcc[no].inteli >= 100.0f)
                        {
                            SetMissionComplete(24);
                        }
                    }
                    else
                    {
                        // Characters still in a lesson (taikuNo not 0) are pulled out to goal 0.
                        // Types 0 to 5 still in class state 11 are moved to free time. Any other
                        // state keeps its current goal.
                        if (Main.chcc[no].taikuNo != 0)
                        {
                            Main.chcc[no].taikuNo = 0;
                            Main.chcc[no].newGoal0(0, null);
                        }
                        else if (Main.chcc[no].state == 11 && Main.chcc[no].type >= 0 && Main.chcc[no].type <= 5)
                        {
                            Main.chcc[no].newGoal0(state, null);
                        }
                    }
                }
            }
        }

        private void ClubTime()
        {
            // The guard list holds 0, 15 itself, and every lesson goal TaikuClass hands out (9,
            // 10, 23, 25, 29, 43, 44, 45, 46). While the shared state holds one of those values,
            // club time does not start.
            if (state == 0) return;
            if (state == 9) return;
            if (state == 10) return;
            if (state == 23) return;
            if (state == 25) return;
            if (state == 29) return;
            if (state == 45) return;
            if (state == 46) return;
            if (state == 43) return;
            if (state == 44) return;
            if (state == 15) return;

            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;
            goalKeeperNo = -1;
            playSound(se);
            timeSchedule = 8;
            // 14.75 × 3600 = 53100 seconds. CleanSchool shares timeSchedule 8 but sets 52200.
            datetime = 14.75f * 3600;//sec
            state = 15; // 下校
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                // Characters in states 4, 3 or 1 keep their current goal.
                if (Main.chcc[no].state == 4)
                {
                    continue;
                }
                if (Main.chcc[no].state == 3)
                {
                    continue;
                }
                if (Main.chcc[no].state == 1)
                {
                    continue;
                }

                // The player seated at their desk only earns +5 intelligence here; unlike
                // FreeTime, no mission is completed.
                if (Auto == false && no == playerNo && Vector3.Distance(Main.ch[no].transform.position, getMyDesk(no).transform.position) <= 2.0f)
                {
                    chcc[no].pointText("+5 inteligence", Color.white);
                    chcc[no].inteli += 5.0f;
                }
                else if (Main.chcc[no].type >= 0 && Main.chcc[no].type <= 5)
                {
                    // Only types 0 to 5 are moved. Their lesson number is cleared first, so later
                    // lesson checks no longer see an old lesson.
                    Main.chcc[no].taikuNo = 0;
                    Main.chcc[no].newGoal0(state, null);
                }
            }
        }


        /// <summary>
        ///授業開始
        /// </summary>
        /// <param name="classNo">0-5</param>
        /// <param name="taikuNo">1-10</param>
        private void TaikuClass(int classNo, int taikuNo)
        {
            // Announces a lesson for one class and sends that class's students and type 1 teacher
            // to it. Any taikuNo outside 1 to 10 leaves the text empty.
            string text = string.Empty;
            if (English)
            {
                if (taikuNo == 1)
                {
                    text = "网球";
                }
                if (taikuNo == 2)
                {
                    text = "游泳";
                }
                if (taikuNo == 3)
                {
                    text = "游戏";
                }
                if (taikuNo == 4)
                {
                    text = "空手道";
                }
                if (taikuNo == 5)
                {
                    text = "篮球";
                }
                if (taikuNo == 6)
                {
                    text = "园艺";
                }
                if (taikuNo == 7)
                {
                    text = "音乐";
                }
                if (taikuNo == 8)
                {
                    text = "烹饪";
                }
                if (taikuNo == 9)
                {
                    text = "足球";
                }
                if (taikuNo == 10)
                {
                    text = "茶道";
                }
            }
            else
            {
                if (taikuNo == 1)
                {
                    text = "テニス";
                }
                if (taikuNo == 2)
                {
                    text = "水泳";
                }
                if (taikuNo == 3)
                {
                    text = "ゲーム";
                }
                if (taikuNo == 4)
                {
                    text = "空手";
                }
                if (taikuNo == 5)
                {
                    text = "バスケット";
                }
                if (taikuNo == 6)
                {
                    text = "園芸";
                }
                if (taikuNo == 7)
                {
                    text = "音楽";
                }
                if (taikuNo == 8)
                {
                    text = "調理";
                }
                if (taikuNo == 9)
                {
                    text = "サッカー";
                }
                if (taikuNo == 10)
                {
                    text = "茶道";
                }
            }
            // The announcement goes through chcc[2], so index 2 must exist. The class is shown
            // 1-based: classNo 0 appears as 1.
            if (English)
            {
                chcc[2].showMessage("班级#" + (classNo + 1) + ": 下一个是 " + text);
            }
            else
            {
                chcc[2].showMessage((classNo + 1) + "組は" + text + "の授業です");
            }
            startStudy[classNo] = false;

            // For lesson 10, students of the class get mySadohNo values 0, 1, 2 and so on, in
            // index order.
            int sadohNo = 0;

            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                // A student matches when its getMyClassNo equals classNo + 1 and it isn't already
                // in state 5. It is given the lesson number and goal 5.
                if (chcc[no].type == 0 && (classNo + 1) == getMyClassNo(no) && chcc[no].state != 5)
                {
                    if (taikuNo == 10)
                    {
                        chcc[no].mySadohNo = sadohNo++;
                    }
                    chcc[no].taikuNo = taikuNo;
                    chcc[no].newGoal0(5, null);
                }
                else if (chcc[no].type == 1 && (classNo + 1) == getMyClassNo(no))
                {
                    int goal = 0;
                    if (taikuNo == 1)
                    {
                        goal = 9; // テニスコート
                    }
                    if (taikuNo == 2)
                    {
                        goal = 10; // プール
                    }
                    if (taikuNo == 3)
                    {
                        goal = 23; // ゲーム
                    }
                    if (taikuNo == 4)
                    {
                        goal = 25; // 空手
                    }
                    if (taikuNo == 5)
                    {
                        goal = 29; // バスケ
                    }
                    if (taikuNo == 6)
                    {
                        goal = 46; // 園芸
                    }
                    if (taikuNo == 7)
                    {
                        goal = 43; // 音楽
                    }
                    if (taikuNo == 8)
                    {
                        goal = 45; // 調理
                    }
                    if (taikuNo == 9)
                    {
                        goal = 44; // サッカーコート
                    }
                    // The goal is reissued only when the teacher's state and lesson number both
                    // differ, so a teacher already assigned this lesson keeps its current goal.
                    if (chcc[no].state != goal && chcc[no].taikuNo != taikuNo)
                    {
                        chcc[no].taikuNo = taikuNo;
                        chcc[no].newGoal0(goal, null);
                    }
                }
            }
            // For lesson 10, index 62 leads the session: it gets mySadohNo −1 and goal 53, so chcc
            // must have at least 63 entries.
            if (taikuNo == 10)
            {
                chcc[62].mySadohNo = -1;
                chcc[62].taikuNo = taikuNo;
                chcc[62].newGoal0(53, null);
            }
        }

        /// <summary>
        /// 身体測定
        /// </summary>

        private void physicalMeasure()
        {
            // Starts the measurement event. It clears startStudy and sets state 31 but leaves
            // timeSchedule and datetime unchanged.
            if (state == 31) return;
            if (English)
            {
                chcc[2].showMessage("物理测量");
            }
            else
            {
                chcc[2].showMessage("これより身体測定が行われます");
            }

            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;

            playSound(se);
            state = 31;
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                // Only types 0 and 4 with sex not equal to 1 take part, and characters in states 4
                // or 3 keep their goals.
                if (chcc[no].type != 0 && chcc[no].type != 4)
                    continue;
                if (chcc[no].sex == 1)
                    continue;
                if (chcc[no].state == 4)
                {
                    continue;
                }
                if (chcc[no].state == 3)
                {
                    continue;
                }
                chcc[no].newGoal0(state, null);
            }
        }

        /// <summary>
        /// 全校集会
        /// </summary>

        private void AllSchoolMeetings()
        {
            // Starts the assembly event and gives goal 30 to everyone below type 40 except type 2.
            // Characters in states 4 or 3 are also left out.
            if (state == 30) return;
            if (English)
            {
                chcc[2].showMessage("所有的学校会议");
            }
            else
            {
                chcc[2].showMessage("これより全校集会が行われます");
            }

            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;

            playSound(se);
            state = 30;
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (chcc[no].type >= 40)
                {
                    continue;
                }
                if (chcc[no].type == 2)
                {
                    continue;
                }

                if (chcc[no].state == 4)
                {
                    continue;
                }
                if (chcc[no].state == 3)
                {
                    continue;
                }
                chcc[no].newGoal0(state, null);
            }
        }

        /// <summary>
        /// 授業
        /// </summary>

        private void GotoClassRoom()
        {
            // Returns during the measurement, the assembly or an ongoing class, so once one of
            // those starts, further calls do nothing until another phase changes the state.
            if (state == 31) return;
            if (state == 30) return;
            if (state == 11) return;
            Debug.Log("main Goto Class");
            // 集会
            if (timeSchedule == 3 && Random.Range(0, 10000) < 2000)
            {
                AllSchoolMeetings();
                return;
            }
            // 測定
            if (timeSchedule == 4 && Random.Range(0, 10000) < 1500)
            {
                physicalMeasure();
                return;
            }

            startStudy[0] = false;
            startStudy[1] = false;
            startStudy[2] = false;
            startStudy[3] = false;
            startStudy[4] = false;
            startStudy[5] = false;

            playSound(se);
            // The integer overload of Random.Range excludes the upper bound, so the class is 0 to
            // 5 and the lesson is 1 to 10.
            int randomClassNo = Random.Range(0, 6);
            int randomTaiku = Random.Range(1, 11);
            // Lesson 3 is remapped to 2, so it is never chosen here and lesson 2 comes up 2 times
            // in 10.
            if (randomTaiku == 3) randomTaiku = 2;
            if (randomTaiku > 10) randomTaiku = 10;

            if (randomClassNo >= 6)
            {
                randomClassNo = 5;
            }

            // Exactly one random class gets a special lesson through TaikuClass before everyone
            // else is sent to the classroom.
            TaikuClass(randomClassNo, randomTaiku); // 各クラスの授業を決める

            // 教室へ移動
            state = 11; // 教室へ
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                // Types 48 and 46 are sent to goal 41 whatever state they are in.
                if (chcc[no].type == 48 || chcc[no].type == 46)
                { // スズメ カラス
                    chcc[no].newGoal0(41, null);
                    continue;
                }
                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                if (chcc[no].state == 3)
                {
                    continue;
                }
                if (chcc[no].state == 4)
                {
                    continue;
                }
                if (chcc[no].state == 1)
                {
                    continue; // 通院中は動けない
                }

                // The chosen class's students and teacher were just given lesson goals by
                // TaikuClass, so they are skipped to avoid overwriting them with goal 11.
                if (chcc[no].type == 0 && randomClassNo + 1 == getMyClassNo(no))
                { // 授業中
                    continue;
                }
                if (chcc[no].type == 1 && randomClassNo + 1 == getMyClassNo(no))
                {
                    continue;
                }
                // Everyone else has their lesson number cleared and heads to the object getMyDesk
                // returns. For indices TeacherStartNo to TeacherStartNo + 5 that is the classroom
                // teacher spot.
                chcc[no].taikuNo = 0;
                chcc[no].newGoal0(state, getMyDesk(no));
            }
        }

        /// <summary>
        /// 給食
        /// </summary>

        private void lunchTime()
        {
            // Guarded on state 16. 11.5 × 3600 = 41400 seconds.
            if (state == 16) return;
            playSound(se);
            timeSchedule = 5;
            datetime = 11.5f * 3600;//sec
            state = 16;
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                // Type 2 characters only say a line and keep their current goal.
                if (chcc[no].type == 2)
                {
                    if (English)
                    {
                        chcc[no].showTalkText("我会很忙的!");
                    }
                    else
                    {
                        chcc[no].showTalkText("忙しくなるわよ");
                    }
                    continue;
                }

                // The lesson number is cleared before the state checks, so characters skipped for
                // state 4, 3 or 17 lose it too.
                chcc[no].taikuNo = 0;
                if (chcc[no].state == 4)
                {
                    continue;
                }
                if (chcc[no].state == 3)
                {
                    continue;
                }
                if (chcc[no].state == 17)
                {
                    continue;
                }
                chcc[no].newGoal0(state, GameObject.Find("/School/shop2"));
            }
        }

        /// <summary>
        /// 下校
        /// </summary>

        private void AfterSchool()
        {
            // No guard and no change to state: each call resets the clock to 64800 seconds (18 ×
            // 3600) and gives every character below type 40 goal 8, whatever it is doing.
            timeSchedule = 10;
            datetime = 18 * 3600;//sec
            playSound(se);
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                chcc[no].newGoal0(8, null);
            }
        }

        /// <summary>
        /// 帰宅
        /// </summary>

        private void AfterSchool2()
        {
            // Sets the clock to 68400 seconds (19 × 3600) and state 13, the state setMyState
            // resolves to home[no].
            timeSchedule = 11;
            datetime = 19 * 3600;//sec
            state = 13; // 帰宅
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                // Characters in state 40 are switched to uniform before being sent home, as in
                // holiday.
                if (chcc[no].state == 40)
                { // 制服時
                    chcc[no].setSchoolUniform(); // 制服に変更
                    if (English)
                    {
                        chcc[no].showTalkText("我换上了制服");
                    }
                    else
                    {
                        chcc[no].showTalkText("制服にチェンジ");
                    }
                }
                chcc[no].newGoal0(13, null);
            }
        }

        /// <summary>
        /// 掃除
        /// </summary>
        private void CleanSchool()
        {
            // Guarded on state 50, and it sends every character below type 40 to cleaning
            // regardless of its current state. 14.5 × 3600 = 52200 seconds.
            if (state == 50) return;
            timeSchedule = 8;
            datetime = 14.5f * 3600;//sec
            playSound(se);
            state = 50;
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }

                Main.chcc[no].newGoal0(50, null);
            }
        }

        private void checkAfterSchool()
        {
            // Acts only outside 7:00–20:00, that is when datetime is below 25200 or at least
            // 72000. For example, 73000 proceeds while 50000 returns at once.
            if (datetime >= 7f * 3600 && datetime < 20f * 3600) return;
            for (int no = 0; no < Main.ch.Count; no++)
            {
                if (Main.ch[no] == null)
                    continue;

                if (Main.chcc[no].type >= 40)
                {
                    continue;
                }
                if (Main.chcc[no].isDead)
                {
                    continue;
                }
                if (Main.chcc[no].isExit)
                {
                    continue;
                }
                // Only living, present characters in states 0 or 40 are sent home; every other
                // state is left as it is.
                if (Main.chcc[no].state == 0)
                { // 普通の登校時なら強制的に帰宅
                    Main.chcc[no].newGoal0(13, null);
                }
                if (Main.chcc[no].state == 40)
                { // 私服で登校時なら強制的に帰宅
                    Main.chcc[no].newGoal0(13, null);
                }
            }
        }

        /// <summary>
        /// Looping background music plays on audioSource.
        /// </summary>
        public void playBGM(AudioClip clip)
        {
            audioSource.loop = true;
            audioSource.clip = clip;
            audioSource.Play();
        }

        /// <summary>
        /// One-shot sounds play on the same audioSource as the music; PlayOneShot layers them over
        /// it without replacing the clip.
        /// </summary>
        public void playSound(AudioClip clip)
        {
            audioSource.PlayOneShot(clip);
        }

        /// <summary>
        /// A second, separate looping channel that stopSound2 can stop without touching the music
        /// on audioSource.
        /// </summary>
        public void playSoundLoop2(AudioClip clip)
        {
            audioSource2.loop = true;
            audioSource2.clip = clip;
            audioSource2.Play();
        }

        public void stopSound2()
        {
            audioSource2.Stop();
        }

        /// <summary>
        /// Maps a character index to a class number 1–6, or 7 for type 5. TaikuClass and
        /// GotoClassRoom compare the result with classNo + 1.
        /// </summary>
        public static int getMyClassNo(int no2)
        {
            // The type 5 test comes first, so it overrides the teacher-slot mapping below.
            if (chcc[no2].type == 5)
            {
                return 7;
            }
            if (no2 == TeacherStartNo)
            {
                return 1;
            }
            if (no2 == TeacherStartNo + 1)
            {
                return 2;
            }
            if (no2 == TeacherStartNo + 2)
            {
                return 3;
            }
            if (no2 == TeacherStartNo + 3)
            {
                return 4;
            }
            if (no2 == TeacherStartNo + 4)
            {
                return 5;
            }
            if (no2 == TeacherStartNo + 5)
            {
                return 6;
            }

            // Students are grouped in blocks of classStudentMax. If classStudentMax were 10, index
            // 23 fails the tests against 10 and 20, passes the one against 30, and returns 3. Any
            // index not caught earlier returns 6.
            if (no2 < classStudentMax)
            {
                return 1;
            }
            if (no2 < classStudentMax * 2)
            {
                return 2;
            }
            if (no2 < classStudentMax * 3)
            {
                return 3;
            }
            if (no2 < classStudentMax * 4)
            {
                return 4;
            }
            if (no2 < classStudentMax * 5)
            {
                return 5;
            }
            return 6;
        }

        /// <summary>
        /// Returns where a character sits. Role types 2 to 5 are tested first and override the
        /// index. Teacher indices get the teacher spot of their classroom, and other indices take
        /// studentChair[no].
        /// </summary>
        public GameObject getMyDesk(int no)
        {
            GameObject desk = null;
            if (chcc[no].type == 2)
            {
                return GameObject.Find("/School/shopChair");//食堂調理裏の椅子
            }
            if (chcc[no].type == 3)
            {//女性教師
                return GameObject.Find("/School/TeacherRoom/Chair (6)");//女性教師の席
            }
            if (chcc[no].type == 4)
            {//保健医
                return GameObject.Find("/WayPoint/nurse");
            }
            if (chcc[no].type == 5)
            {//男性教師
                return GameObject.Find("/School/TeacherRoom/Chair (7)");//男性教師の席
            }

            if (no == TeacherStartNo)
            {
                return GameObject.Find("/School/ClassRoom/Teacher");
            }
            if (no == TeacherStartNo + 1)
            {
                return GameObject.Find("/School/ClassRoom (1)/Teacher");
            }
            if (no == TeacherStartNo + 2)
            {
                return GameObject.Find("/School/ClassRoom (2)/Teacher");
            }
            if (no == TeacherStartNo + 3)
            {
                return GameObject.Find("/School/ClassRoom (3)/Teacher");
            }
            if (no == TeacherStartNo + 4)
            {
                return GameObject.Find("/School/ClassRoom (4)/Teacher");
            }
            if (no == TeacherStartNo + 5)
            {
                return GameObject.Find("/School/ClassRoom (5)/Teacher");
            }

            // An index outside studentChair's range returns null, which setMyState passes on as a
            // null target.
            if (no >= 0 && no < studentChair.Count)
            {
                desk = studentChair[no];
            }
            return desk;
        }
    }
}
