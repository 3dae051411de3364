using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        private IEnumerator stateEscape()
        {
            this.isCrouch = false;
            this.stackPoint = 0;
            if (this.murderNo < 0 && this.deadNo < 0)
            {
                Debug.Log("stateEscape error");
            }
            this.isGoal = true;
            this.anim.SetBool("SitDown", false);
            this.anim.SetBool("SitDown2", false);
            this.anim.SetFloat("speed", 0f);
            this.personalSpace();
            if (this.murderNo >= 0)
            {
                base.StartCoroutine(this.EmotionMarkMoving("Warn", this.murderNo));
            }
            else if (this.deadNo >= 0)
            {
                base.StartCoroutine(this.EmotionMarkMoving("Warn", this.deadNo));
            }
            this.anim.SetTrigger("Surprised");
            if (this.murderNo >= 0)
            {
                while (this.isAnime("Surprised"))
                {
                    this.LookAtNow(this.murderNo);
                    yield return null;
                }
            }
            if (this.murderNo < 0 && this.deadNo >= 0)
            {
                while (this.isAnime("Surprised"))
                {
                    this.LookAtNow(this.deadNo);
                    yield return null;
                }
            }
            int rnd = UnityEngine.Random.Range(20, 0x50);
            if (this.murderNo >= 0)
            {
                for (int i = 0; i < rnd; i++)
                {
                    this.LookAtNow(this.murderNo);
                    yield return null;
                }
            }
            if (this.murderNo < 0 && this.deadNo >= 0)
            {
                for (int i = 0; i < rnd; i++)
                {
                    this.LookAtNow(this.deadNo);
                    yield return null;
                }
            }
            if (Main.English)
            {
                this.showTalkText("哦，我的天啊");
            }
            else if (this.sex == 0)
            {
                this.showTalkText("いやあああ");
            }
            else
            {
                this.showTalkText("うわああああ");
            }
            this.goal = null;
            if (this.type != 0)
            {
                this.getEscapePos(4f);
            }
            else
            {
                this.getEscapeGoalPos();
            }
            this.calcPath();
            this.isGoal = this.isGoal2 = false;
            while (!this.isGoal && !this.isGoal2)
            {
                if (this.murderNo < 0 && this.deadNo < 0)
                {
                    break;
                }
                int nearest = this.GetNearest();
                if (nearest != -1 && this.murderNo >= 0 && nearest != this.murderNo && Main.chcc[nearest].murderNo < 0)
                {
                    this.goal = Main.ch[nearest];
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return null;
                        if (this.murderNo < 0)
                        {
                            break;
                        }
                    }
                    if (this.murderNo >= 0)
                    {
                        this.personalSpace();
                        this.LookAtNow(nearest);
                        this.anim.SetTrigger("Surprised");
                        if (this.murderNo >= 0 && Main.chcc[nearest].type == 0 && Main.chcc[nearest].murderNo < 0)
                        {
                            if (Main.English)
                            {
                                this.showTalkText("逃离 " + this.getName(this.murderNo));
                                Main.chcc[2].showMessage(this.getName(this.no) + " 告诉 " + this.getName(nearest) + " 快逃.");
                            }
                            else
                            {
                                this.showTalkText(this.getName(this.murderNo) + "から逃げて");
                                Main.chcc[2].showMessage(this.getName(this.no) + "が" + this.getName(nearest) + "に逃げるように伝えた");
                            }
                            Main.chcc[nearest].murderNo = this.murderNo;
                            Main.chcc[nearest].deadNo = this.deadNo;
                            Main.chcc[nearest].newGoal0(1, null);
                        }
                        else
                        {
                            if (this.murderNo >= 0 && Main.chcc[nearest].type >= 1 && Main.chcc[nearest].type <= 5 && Main.chcc[nearest].murderNo < 0)
                            {
                                Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                                if (Main.English)
                                {
                                    this.showTalkText(this.getFname(nearest) + "老师！发生大事了!");
                                }
                                else
                                {
                                    this.showTalkText(this.getFname(nearest) + "先生！たいへんです！");
                                }
                                yield return new WaitForSeconds(4f / Main.speed4);
                                if (this.murderNo >= 0)
                                {
                                    if (Main.English)
                                    {
                                        this.showTalkText(this.getName(this.murderNo) + " 杀了.");
                                    }
                                    else
                                    {
                                        this.showTalkText(this.getName(this.murderNo) + "が殺しました！");
                                    }
                                }
                            }
                            else if (this.murderNo >= 0 && Main.chcc[nearest].type == 45 && Main.chcc[nearest].murderNo < 0)
                            {
                                Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                                if (this.murderNo >= 0)
                                {
                                    if (Main.English)
                                    {
                                        this.showTalkText(this.getName(this.murderNo) + " 杀了.");
                                    }
                                    else
                                    {
                                        this.showTalkText(this.getName(this.murderNo) + "が殺しました！");
                                    }
                                }
                            }
                        }
                    }
                }
                if (nearest != -1 && this.deadNo >= 0 && this.murderNo == -1 && this.isTeacher(Main.chcc[nearest].type) && Main.chcc[nearest].murderNo < 0 && Main.chcc[nearest].deadNo < 0)
                {
                    this.goal = Main.ch[nearest];
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return null;
                    }
                    this.personalSpace();
                    this.LookAtNow(nearest);
                    this.anim.SetTrigger("Surprised");
                    Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                    if (Main.chcc[nearest].type == 0x2d)
                    {
                        if (Main.English)
                        {
                            if (this.deadNo >= 0)
                            {
                                this.showTalkText(this.getName(this.deadNo) + " 被杀了!");
                            }
                        }
                        else if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + "さんが\n殺されました！");
                        }
                    }
                    else if (Main.English)
                    {
                        if (nearest >= 0)
                        {
                            this.showTalkText(this.getFname(nearest) + "老师！出大事了!");
                        }
                        yield return new WaitForSeconds(2f / Main.speed4);
                        if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + " was killed");
                        }
                    }
                    else
                    {
                        if (nearest >= 0)
                        {
                            this.showTalkText(this.getFname(nearest) + "先生！たいへんです！");
                        }
                        yield return new WaitForSeconds(2f / Main.speed4);
                        if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + "さんが\n殺されました！");
                        }
                    }
                }
                yield return new WaitForSeconds(0.5f);
            }
            if (this.murderNo >= 0)
            {
                this.LookAtNow(this.murderNo);
            }
            this.state = 0;
            this.newGoalTanomu = true;
            yield break;
        }

        private IEnumerator stateEscapeReport()
        {
            this.isCrouch = false;
            this.stackPoint = 0;
            if (this.murderNo < 0 && this.deadNo < 0)
            {
                Debug.Log("stateEscape error");
            }
            this.isGoal = true;
            this.anim.SetBool("SitDown", false);
            this.anim.SetBool("SitDown2", false);
            this.anim.SetFloat("speed", 0f);
            this.personalSpace();
            if (this.murderNo >= 0)
            {
                base.StartCoroutine(this.EmotionMarkMoving("Warn", this.murderNo));
            }
            else if (this.deadNo >= 0)
            {
                base.StartCoroutine(this.EmotionMarkMoving("Warn", this.deadNo));
            }
            this.anim.SetTrigger("Surprised");
            if (this.murderNo >= 0)
            {
                while (this.isAnime("Surprised"))
                {
                    this.LookAtNow(this.murderNo);
                    yield return null;
                }
            }
            if (this.murderNo < 0 && this.deadNo >= 0)
            {
                while (this.isAnime("Surprised"))
                {
                    this.LookAtNow(this.deadNo);
                    yield return null;
                }
            }
            int waitFrames = UnityEngine.Random.Range(20, 80);
            if (this.murderNo >= 0)
            {
                for (int i = 0; i < waitFrames; i++)
                {
                    this.LookAtNow(this.murderNo);
                    yield return null;
                }
            }
            if (this.murderNo < 0 && this.deadNo >= 0)
            {
                for (int i = 0; i < waitFrames; i++)
                {
                    this.LookAtNow(this.deadNo);
                    yield return null;
                }
            }
            if (Main.English)
            {
                this.showTalkText("哦，我的天啊");
            }
            else if (this.sex == 0)
            {
                this.showTalkText("いやあああ");
            }
            else
            {
                this.showTalkText("うわああああ");
            }
            this.goal = null;
            if (this.type != 0)
            {
                this.getEscapePos(4f);
            }
            else
            {
                this.getEscapeGoalPos();
            }
            this.calcPath();
            this.isGoal = this.isGoal2 = false;
            while (!this.isGoal && !this.isGoal2 && (this.murderNo >= 0 || this.deadNo >= 0))
            {
                int nearest = this.GetNearest();
                if (nearest != -1 && this.murderNo >= 0 && nearest != this.murderNo && Main.chcc[nearest].murderNo < 0)
                {
                    this.goal = Main.ch[nearest];
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return null;
                        if (this.murderNo < 0)
                        {
                            break;
                        }
                    }
                    if (this.murderNo >= 0)
                    {
                        this.personalSpace();
                        this.LookAtNow(nearest);
                        this.anim.SetTrigger("Surprised");
                        if (this.murderNo >= 0 && Main.chcc[nearest].type == 0 && Main.chcc[nearest].murderNo < 0)
                        {
                            if (Main.English)
                            {
                                this.showTalkText("逃离 " + this.getName(this.murderNo));
                                Main.chcc[2].showMessage(this.getName(this.no) + " 告诉 " + this.getName(nearest) + " 快逃.");
                            }
                            else
                            {
                                this.showTalkText(this.getName(this.murderNo) + "から逃げて");
                                Main.chcc[2].showMessage(this.getName(this.no) + "が" + this.getName(nearest) + "に逃げるように伝えた");
                            }
                            Main.chcc[nearest].murderNo = this.murderNo;
                            Main.chcc[nearest].deadNo = this.deadNo;
                            Main.chcc[nearest].newGoal0(1, null);
                        }
                        else if (this.murderNo >= 0 && Main.chcc[nearest].type >= 1 && Main.chcc[nearest].type <= 5 && Main.chcc[nearest].murderNo < 0)
                        {
                            Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                            if (Main.English)
                            {
                                this.showTalkText(this.getFname(nearest) + "老师！发生大事了!");
                            }
                            else
                            {
                                this.showTalkText(this.getFname(nearest) + "先生！たいへんです！");
                            }
                            yield return new WaitForSeconds(4f / Main.speed4);
                            if (this.murderNo >= 0)
                            {
                                if (Main.English)
                                {
                                    this.showTalkText(this.getName(this.murderNo) + " 杀了.");
                                }
                                else
                                {
                                    this.showTalkText(this.getName(this.murderNo) + "が殺しました！");
                                }
                            }
                        }
                        else if (this.murderNo >= 0 && Main.chcc[nearest].type == 45 && Main.chcc[nearest].murderNo < 0)
                        {
                            Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                            if (this.murderNo >= 0)
                            {
                                if (Main.English)
                                {
                                    this.showTalkText(this.getName(this.murderNo) + " 杀了.");
                                }
                                else
                                {
                                    this.showTalkText(this.getName(this.murderNo) + "が殺しました！");
                                }
                            }
                        }
                    }
                }
                if (nearest != -1 && this.deadNo >= 0 && this.murderNo == -1 && this.isTeacher(Main.chcc[nearest].type) && Main.chcc[nearest].murderNo < 0 && Main.chcc[nearest].deadNo < 0)
                {
                    this.goal = Main.ch[nearest];
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return null;
                    }
                    this.personalSpace();
                    this.LookAtNow(nearest);
                    this.anim.SetTrigger("Surprised");
                    Main.chcc[nearest].report(this.murderNo, this.deadNo, this.no);
                    if (Main.chcc[nearest].type == 45)
                    {
                        if (Main.English)
                        {
                            if (this.deadNo >= 0)
                            {
                                this.showTalkText(this.getName(this.deadNo) + " 被杀了!");
                            }
                        }
                        else if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + "さんが\n殺されました！");
                        }
                    }
                    else if (Main.English)
                    {
                        if (nearest >= 0)
                        {
                            this.showTalkText(this.getFname(nearest) + "老师！出大事了!");
                        }
                        yield return new WaitForSeconds(2f / Main.speed4);
                        if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + " 被杀了");
                        }
                    }
                    else
                    {
                        if (nearest >= 0)
                        {
                            this.showTalkText(this.getFname(nearest) + "先生！たいへんです！");
                        }
                        yield return new WaitForSeconds(2f / Main.speed4);
                        if (this.deadNo >= 0)
                        {
                            this.showTalkText(this.getName(this.deadNo) + "さんが\n殺されました！");
                        }
                    }
                }
                yield return new WaitForSeconds(0.5f);
            }
            if (this.murderNo >= 0)
            {
                this.LookAtNow(this.murderNo);
            }
            this.state = 0;
            this.newGoalTanomu = true;
        }

#if DUPLICATE_COPY // escape2 stands also in Assets/Scripts/Yandere/Character.NpcChat.cs; that public copy is kept
        private IEnumerator escape2()
        {
            if (this.targetNo < 0)
            {
                Debug.Log("escape2 target<0");
            }
            else
            {
                this.goal = null;
                this.isCrouch = false;
                this.stackPoint = 0;
                base.StartCoroutine(this.EmotionMarkMoving("Warn", this.targetNo));
                this.anim.SetBool("SitDown", false);
                this.anim.SetBool("SitDown2", false);
                if (this.targetNo >= 0 && !this.nowSwing && Main.chcc[this.targetNo].isMobile)
                {
                    if (Main.English)
                    {
                        this.showTalkText("小心!");
                    }
                    else
                    {
                        this.showTalkText("あぶない");
                    }
                    if (this.targetNo >= 0 && Main.chcc[this.targetNo].speed < 2f)
                    {
                        this.LookAtNow(this.targetNo);
                    }
                    if (this.main.caniOS())
                    {
                        if (this.targetNo >= 0)
                        {
                            if (Main.chcc[this.targetNo].mobileNo == 1 || Main.chcc[this.targetNo].mobileNo == 6)
                            {
                                if (Main.chcc[this.targetNo].speed > 3f)
                                {
                                    Main.chcc[this.targetNo].setNowMurder();
                                    if (this.isTeacher(this.type))
                                    {
                                        this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 10f, 5f);
                                    }
                                    else
                                    {
                                        this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 50f, 40f);
                                    }
                                }
                            }
                        }
                        if (this.targetNo >= 0 && Main.chcc[this.targetNo].mobileNo == 3 && Main.chcc[this.targetNo].speed > 2f)
                        {
                            Main.chcc[this.targetNo].setNowMurder();
                            if (this.isTeacher(this.type))
                            {
                                this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 10f, 5f);
                            }
                            else
                            {
                                this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 50f, 40f);
                            }
                        }
                        if (this.targetNo >= 0 && Main.chcc[this.targetNo].mobileNo == 5 && Main.chcc[this.targetNo].speed > 2f)
                        {
                            Main.chcc[this.targetNo].setNowMurder();
                            if (this.isTeacher(this.type))
                            {
                                this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 10f, 5f);
                            }
                            else
                            {
                                this.getDamage2(this.targetNo, "Spine", this.playerTorso.transform.position, Main.ch[this.targetNo].transform.forward, 50f, 40f);
                            }
                        }
                    }
                    this.goalPos = this.getEscapePos(3f);
                }
                else if (this.nowSwing)
                {
                    this.LookAtNow(this.targetNo);
                    if (Main.English)
                    {
                        this.showTalkText("小心!");
                    }
                    else
                    {
                        this.showTalkText("あぶない");
                    }
                    this.freeze = true;
                    yield return new WaitForSeconds(3f / Main.speed4);
                    this.freeze = false;
                    this.goal = null;
                    this.goalPos = this.getEscapePos(3f);
                }
                else if (this.targetNo >= 0 && Main.chcc[this.targetNo].type >= 50)
                {
                    this.LookAtNow(this.targetNo);
                    if (Main.English)
                    {
                        this.showTalkText("那是个僵尸吗?\n快跑啊！");
                    }
                    else
                    {
                        this.showTalkText("ゾンビだー");
                    }
                    this.freeze = true;
                    yield return new WaitForSeconds(1f / Main.speed4);
                    this.freeze = false;
                    this.goal = null;
                    this.goalNo = -1;
                    if (this.type != 0)
                    {
                        this.goalPos = this.getEscapePos(5f);
                    }
                    else
                    {
                        this.getEscapeGoalPos();
                    }
                }
                this.LookAtNow(this.targetNo);
                for (; ; )
                {
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return new WaitForSeconds(0.1f);
                    }
                    if (this.isGoal)
                    {
                        break;
                    }
                    if (this.isGoal2)
                    {
                        this.goal = null;
                        this.goalNo = -1;
                        this.goalPos = this.getEscapePos(6f);
                    }
                }
                this.LookAtNow(this.targetNo);
                yield return new WaitForSeconds(1f / Main.speed4);
                this.state = 0;
                this.newGoalTanomu = true;
            }
            yield break;
        }
#endif

        private IEnumerator stateChaseAndEscape()
        {
            this.isCrouch = false;
            this.isSitdown = false;
            this.anim.SetBool("Crouch", false);
            this.anim.SetBool("SitDown", false);
            this.anim.SetBool("SitDown2", false);
            int chasedNo = -1;
            for (; ; )
            {
                yield return new WaitForSeconds(0.3f);
                float mind = 999f;
                this.targetNo = -1;
                for (int i = 0; i < Main.ch.Count; i++)
                {
                    if (Main.ch[i] != null && i != this.no && ((this.type == 47 || Main.chcc[i].type >= 50) && (this.type != 47 || Main.chcc[i].type >= 51) && !Main.chcc[i].isDead && !Main.chcc[i].isExit))
                    {
                        float num = Vector3.Distance(base.transform.position, Main.ch[i].transform.position);
                        if (num < 16f && num < mind)
                        {
                            mind = num;
                            this.targetNo = i;
                        }
                    }
                }
                if (this.targetNo == -1)
                {
                    break;
                }
                if (mind < 5f && (this.type != 47 || this.targetNo != 2))
                {
                    this.freeze = false;
                    this.speed = 3.5f;
                    this.goal = null;
                    this.goalPos = this.getEscapePos(6f);
                    this.goalNo = -1;
                    this.calcPath();
                    this.isGoal = this.isGoal2 = false;
                    while (!this.isGoal && !this.isGoal2)
                    {
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                else if (mind < 9f)
                {
                    this.freeze = false;
                    if (this.type < 45 && this.reload <= 0 && this.lover != 2)
                    {
                        if (Main.English)
                        {
                            this.showTalkText("没有子弹！\n无法换弹夹");
                        }
                        else
                        {
                            this.showTalkText("弾が無い!");
                        }
                    }
                    else if (this.type == 45 && this.timer4 < 0f)
                    {
                        this.LookAtNow(this.targetNo);
                        this.timer4 = UnityEngine.Random.Range(2.5f, 5f);
                        this.NPCfire(this.targetNo);
                    }
                    else if (this.type == 47 && this.timer4 < 0f && Main.chcc[this.targetNo].type >= 51 && this.lookable(this.targetNo, 12f) && Main.chcc[this.targetNo].type != 54)
                    {
                        this.LookAtNow(this.targetNo);
                        this.timer4 = UnityEngine.Random.Range(2.5f, 5f);
                        yield return base.StartCoroutine(this.stateHeartAttack2(this.targetNo));
                    }
                    else if (this.type < 50 && this.holdItem != null && this.isAimWeapon() && this.timer4 < 0f)
                    {
                        this.LookAtNow(this.targetNo);
                        this.timer4 = UnityEngine.Random.Range(2.5f, 5f);
                        this.NPCfire(this.targetNo);
                    }
                }
                else
                {
                    this.freeze = false;
                    if (chasedNo != this.targetNo)
                    {
                        this.goal = null;
                        this.goalNo = this.targetNo;
                        this.calcPath();
                        this.isGoal = this.isGoal2 = false;
                        this.speed = 2f;
                        chasedNo = this.targetNo;
                    }
                }
            }
            this.state = 0;
            this.newGoalTanomu = true;
        }
    }
}
