/*
 * Handles how characters act on one another: reputation between pairs, kisses, hugs and
 * confessions, damage and kill counting, turning a character into a zombie, firing guns, rockets
 * and bombs, and finishing an item pickup. Characters are addressed by number through Main.chcc
 * and Main.ch, so a method can change both itself and a partner, and each character keeps its view
 * of others in its own reputation array. The embrace and confession coroutines freeze both
 * participants, wait, apply emotion and reputation, then release them. Damage passes from
 * getDamage2b to getDamage2 to getDamage, which may call kill; getDamage2 then counts kills or
 * sends a struck NPC fleeing.
 */
using UnityEngine;
using System.Collections;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        //================================================================
        // 評判
        //================================================================
        // no1 から no2 への評価を変える(no1 を好きな人にも少し伝わる)
        public void setReputation(int no1, int no2, float value)
        {
            // The direct change is applied in full; then every other character that likes no1
            // (reputation toward no1 above 30) shifts its own view of no2 by value times
            // ReputationTransRate. For example, if character 5 likes no1, a change of 10 adds 10 ×
            // ReputationTransRate to chcc[5].reputation[no2]; no1 and no2 themselves are skipped.
            setReputation2(no1, no2, value);

            for (int i = 0; i < Main.chcc.Count; i++)
            {
                if (i == no1 || i == no2 || Main.chcc[i] == null)
                {
                    continue;
                }
                // liked is evaluated first, so reputation.Length is read only after liked has
                // found the array present.
                if (Main.chcc[i].liked(no1) && no2 < Main.chcc[i].reputation.Length)
                {
                    Main.chcc[i].reputation[no2] += value * ReputationTransRate;
                }
            }
        }

        // no1 から no2 への評価だけを変える
        public void setReputation2(int no1, int no2, float value)
        {
            // Negative numbers, a missing character, a missing array or an index past the array
            // are ignored silently, so callers need not check them.
            if (no1 < 0 || no2 < 0 || Main.chcc[no1] == null || Main.chcc[no1].reputation == null)
            {
                return;
            }
            if (no2 >= Main.chcc[no1].reputation.Length)
            {
                return;
            }
            Main.chcc[no1].reputation[no2] += value;
        }

        // no2 の自分への評価
        public float getReputation(int no2)
        {
            // This reads the reverse direction of setReputation2: what no2 thinks of this
            // character, or 0 when that cannot be read.
            if (no2 < 0 || Main.chcc[no2] == null || no >= Main.chcc[no2].reputation.Length)
            {
                return 0f;
            }
            return Main.chcc[no2].reputation[no];
        }

        public bool liked(int no2)
        {
            if (reputation == null || no2 < 0 || no2 >= reputation.Length)
            {
                return false;
            }
            // Strictly above 30 counts as liking; exactly 30 does not.
            return reputation[no2] > 30f;
        }

        public void GetEmotionTogether(int no2, int value)
        {
            // Both sides get the same amount, each with its own floating text.
            emotion += value;
            pointText("+" + value + "情感值", new Color(1, 0.5f, 0.5f));
            Main.chcc[no2].emotion += value;
            Main.chcc[no2].pointText("+" + value + "情感值", new Color(1, 0.5f, 0.5f));
        }

        // キス・告白ができるまでの時間
        string KissAskOutInterval(int no2)
        {
            // An empty string is returned when no wait remains, so callers can append the result
            // directly; otherwise the timer is divided by 60 and shown to one decimal place.
            if (no2 < 0 || Main.chcc[no2] == null || Main.chcc[no2].kissTimer <= 0)
            {
                return string.Empty;
            }
            if (Main.English)
            {
                return "\n亲吻/告白可以在 " + string.Format("{0:f1}", Main.chcc[no2].kissTimer / 60) + "min";
            }
            return "\nキス/告白可まで" + string.Format("{0:f1}", Main.chcc[no2].kissTimer / 60) + "分";
        }

        //================================================================
        // じゃんけん
        //================================================================
        // 周りで見ていた人の反応
        public void talkJanken(int no2)
        {
            // Only awake, present, living watchers below type 50 and within 5 units react; the
            // cheer and Joy trigger are kept for watchers that like no2, others only praise.
            if (isDead || isExit || sleep || type >= 50 || Main.ch[no2] == null)
            {
                return;
            }
            if (Vector3.Distance(transform.position, Main.ch[no2].transform.position) > 5f)
            {
                return;
            }
            LookAtNow(no2);
            if (liked(no2))
            {
                if (Main.English) showTalkText("太好了!");
                else showTalkText("やったね");
                if (anim) anim.SetTrigger("Joy");
            }
            else
            {
                if (Main.English) showTalkText("厉害");
                else showTalkText("すごい");
            }
        }

        // 部活を中断して自由行動に戻る
        public void interrupt()
        {
            wait = false;
            state = 0;
            newGoal();
        }

        //================================================================
        // 会話ウィンドウからの行動
        //================================================================
        public IEnumerator GetEmail(int no2)
        {
            return Addemail(no2);
        }

        public IEnumerator kiss(int no2)
        {
            // embrace is an iterator, so kiss and hug run nothing until the returned enumerator is
            // started, for example with StartCoroutine; a kiss gives 20 emotion and 10 reputation,
            // a hug 10 and 5.
            return embrace(no2, "Kiss", Main.English ? "我爱你" : "大好き", 20, 10f);
        }

        public IEnumerator hug(int no2)
        {
            return embrace(no2, "Hug", Main.English ? "谢谢" : "うれしい", 10, 5f);
        }

        // キス・ハグ：向き合って抱き合い、相手が喜ぶ
        IEnumerator embrace(int no2, string anime, string reply, int emotion, float rep)
        {
            // The routine stops before freezing anyone if the partner is missing or dead, so no
            // one is left frozen.
            if (no2 < 0 || Main.chcc[no2] == null || Main.chcc[no2].isDead)
            {
                yield break;
            }
            stopTaklingEachOther();
            freeze = true;
            Main.chcc[no2].freeze = true;
            Main.chcc[no2].isSitdown = false;
            LookAtNow(no2);
            // The partner is moved 0.45 units in front of this character after it has turned, then
            // faces back, so the two stand face to face for the animation.
            Main.ch[no2].transform.position = transform.position + transform.forward * 0.45f;
            Main.chcc[no2].LookAtNow(no);
            // A zero-length CrossFade switches both Animators to the named state at once; both
            // return to idle after 3 seconds.
            anim.CrossFade(anime, 0f);
            Main.chcc[no2].anim.CrossFade(anime, 0f);

            yield return new WaitForSeconds(3f);

            anim.CrossFade("idle", 0f);
            Main.chcc[no2].anim.CrossFade("idle", 0f);
            Main.chcc[no2].showTalkText(reply);
            GetEmotionTogether(no2, emotion);
            // Reputation rises both ways, and each call also spreads to characters who like the
            // giver, as setReputation does.
            setReputation(no, no2, rep);
            setReputation(no2, no, rep);

            // Both stay frozen 2 more seconds, 5 in all, before they can move again.
            yield return new WaitForSeconds(2f);

            freeze = false;
            Main.chcc[no2].freeze = false;
        }

        // 告白
        public IEnumerator LoveYou(int no2)
        {
            if (no2 < 0 || Main.chcc[no2] == null || Main.chcc[no2].isDead)
            {
                yield break;
            }
            stopTaklingEachOther();
            freeze = true;
            Main.chcc[no2].freeze = true;
            LookAtNow(no2);
            Main.chcc[no2].LookAtNow(no);
            if (Main.English) showTalkText("我爱你");
            else showTalkText("好きです");

            yield return new WaitForSeconds(2f);

            Main.chcc[no2].LookAtNow(no);
            // The partner accepts only when its reputation toward this character is at least 140,
            // since half must reach 70; at 139 it refuses.
            if (Main.chcc[no2].reputation[no] / 2f >= 70f)
            {
                if (Main.English) Main.chcc[no2].showTalkText("当然!");
                else Main.chcc[no2].showTalkText("ありがとう");
                Main.chcc[no2].anim.SetTrigger("Greet2");

                lover = no2;
                Main.chcc[no2].lover = no;
                GetEmotionTogether(no2, 30);

                // showMessage on chcc[2] passes the text to the player's character whenever
                // chcc[2] is not the player, so the announcement reaches the player's screen.
                if (Main.English) Main.chcc[2].showMessage(getName(no) + " 和 " + getName(no2) + " 已经成为恋人");
                else Main.chcc[2].showMessage(getName(no) + "と" + getName(no2) + "は恋人になりました");

                yield return new WaitForSeconds(2f);

                freeze = false;
                Main.chcc[no2].freeze = false;
                // After the pause the new lover is released, set to state 20 with this character's
                // number as goalNo and no goal object, then replans.
                Main.chcc[no2].state = 20;
                Main.chcc[no2].goal = null;
                Main.chcc[no2].goalNo = no;
                Main.chcc[no2].newGoal();
            }
            else
            {
                if (Main.English) Main.chcc[no2].showTalkText("我很抱歉");
                else Main.chcc[no2].showTalkText("ごめんなさい");
                Main.chcc[no2].anim.SetTrigger("Greet");

                showTalkText(".....");
                anim.SetTrigger("Sad");
                // A refusal costs only the asker 30 emotion; the partner's values are unchanged.
                emotion -= 30f;
                pointText("-30情感值", Color.blue);

                yield return new WaitForSeconds(3f);

                freeze = false;
                Main.chcc[no2].freeze = false;
            }
        }

        // 食べ物を食べる
        public IEnumerator eatFood()
        {
            return hangedByEating();
        }

        // 助けられた相手がお礼を言う
        public IEnumerator ThankYou(int no2)
        {
            return follow(no2);
        }

        // 死んだキャラクターを治療して生き返らせる
        IEnumerator Heal(int no2)
        {
            return reviveCharacter(no2);
        }

        // 萌え萌え注入
        IEnumerator stateHeartAttack(int no2)
        {
            return MainEvent(no2);
        }

        // 恋人がお風呂から上がる
        IEnumerator loverAfterBath(int no2)
        {
            // The loop polls this character's own isBath every half second, not the partner's; if
            // this character dies the loop ends and the partner is still released below.
            while (isBath && !isDead)
            {
                yield return new WaitForSeconds(0.5f);
            }
            if (no2 < 0 || Main.chcc[no2] == null || Main.chcc[no2].isDead)
            {
                yield break;
            }
            Character c = Main.chcc[no2];
            c.anim.SetBool("Bath", false);
            // The partner's hair, colours, glasses and costume are rebuilt from its stored
            // settings before it is unfrozen.
            main.setupHair(no2, c.hairNo, c.rev, c.hairColor, c.eyeColor, c.megane, c.cosNo);
            c.freeze = false;
            // Only a partner that is this character's lover gets state 20 and this character as
            // goalNo; any other partner replans from its current state.
            if (lover == no2)
            {
                c.state = 20;
                c.goal = null;
                c.goalNo = no;
            }
            c.newGoal();
        }

        // ボールを受け取ったらキャッチボールをしに行く
        public void goCatchBall()
        {
            if (targetNo < 0)
            {
                return;
            }
            newGoal0(48, null);
        }

        //================================================================
        // ダメージ
        //================================================================
        public void getDamage(int no2, string parts, Vector3 pos, Vector3 forward, float attackpower, float damage)
        {
            if (isDead)
            {
                return;
            }
            // The hit effect is spawned at the hit point and removed after 3 seconds, even when
            // the damage is zero.
            if (ps != null)
            {
                GameObject g = (GameObject)Instantiate(ps, pos, Quaternion.identity);
                Destroy(g, 3f);
            }
            // Zero or negative damage still passes through: the text is skipped but the hp test
            // and damage trigger follow. For example, hp 30 and damage 12.6 show -13hp and leave
            // 17.4.
            hp -= damage;
            if (damage > 0f)
            {
                pointText("-" + damage.ToString("0") + "hp", Color.red);
            }
            // hp is clamped at 0 and kill receives the attack direction and power; the damage
            // trigger is not fired on the killing blow.
            if (hp <= 0f)
            {
                hp = 0f;
                kill(forward, attackpower, 0f);
                return;
            }
            if (anim && anim.enabled)
            {
                anim.SetTrigger("damage");
            }
        }

        // no2 からの攻撃
        public void getDamage2(int no2, string parts, Vector3 pos, Vector3 forward, float attackpower, float damage)
        {
            if (isDead)
            {
                return;
            }
            // isDead is read again after getDamage, so the kill counters rise only when this very
            // hit killed; a character already dead returned above and is never counted twice.
            getDamage(no2, parts, pos, forward, attackpower, damage);

            if (isDead)
            {
                // Only the player's kills of others count: zombies add to the player's
                // zombieKillCount, humans to the global humanKillerCount, and human kills are not
                // counted while main.isZombie is set.
                if (no2 == playerNo && no != playerNo)
                {
                    if (type >= 50)
                    {
                        Main.chcc[playerNo].zombieKillCount++;
                    }
                    else if (!main.isZombie)
                    {
                        Main.humanKillerCount++;
                    }
                }
                return;
            }

            // 襲われた生徒は逃げる
            if (no2 >= 0 && no2 < Main.chcc.Count && Main.chcc[no2] != null && no2 != no && no != playerNo && type == 0 && !sleep && state != 1 && state != 2 && state != 4)
            {
                // A surviving, awake NPC of type 0 that is not already in state 1, 2 or 4 takes
                // the attacker as targetNo and replans in state 2; the player and self-inflicted
                // hits never trigger this.
                targetNo = no2;
                state = 2;
                newGoal();
            }
        }

        // 遠くからの銃弾
        public void getDamage2b(int no2, string parts, Vector3 pos, Vector3 forward, float attackpower, float damage)
        {
            // timer3 is reset before the hit is applied, so it restarts even when the target is
            // already dead.
            timer3 = 0f;
            getDamage2(no2, parts, pos, forward, attackpower, damage);
        }

        void SplashBlood(Transform t)
        {
            // Blood needs both the global setting and an effect prefab, and the sound plays only
            // when the blood does.
            if (!Main.BloodOk || ps == null)
            {
                return;
            }
            GameObject g = (GameObject)Instantiate(ps, t.position, Quaternion.identity);
            Destroy(g, 3f);
            playSound(main.se6);
        }

        //================================================================
        // 犯行
        //================================================================
        public void setNowSwing()
        {
            // timer4 is raised to 0 only when negative, so repeated calls do not restart a timer
            // that is already running; setNowMurder does the same.
            nowSwing = true;
            if (timer4 < 0f)
            {
                timer4 = 0f;
            }
        }

        public void setNowMurder()
        {
            nowMurder = true;
            if (timer4 < 0f)
            {
                timer4 = 0f;
            }
        }

        // no2 を犯人として覚えている人を忘れさせる
        public void clearMurderNo(int no2)
        {
            // Every character is scanned, not just this one; -1 is the value updateMurderNo and
            // this method use for none.
            for (int i = 0; i < Main.chcc.Count; i++)
            {
                if (Main.chcc[i] == null)
                {
                    continue;
                }
                if (Main.chcc[i].murderNo == no2)
                {
                    Main.chcc[i].murderNo = -1;
                }
            }
        }

        // 犯人や死体がいなくなったら忘れる
        void updateMurderNo()
        {
            // A remembered culprit is forgotten when missing, dead or gone; deadNo is kept through
            // death and cleared only when the character is missing or has left.
            if (murderNo >= 0 && (Main.chcc[murderNo] == null || Main.chcc[murderNo].isDead || Main.chcc[murderNo].isExit))
            {
                murderNo = -1;
            }
            if (deadNo >= 0 && (Main.chcc[deadNo] == null || Main.chcc[deadNo].isExit))
            {
                deadNo = -1;
            }
        }

        //================================================================
        // ゾンビ
        //================================================================
        public void makeZombie(int no2)
        {
            if (no2 < 0 || Main.chcc[no2] == null)
            {
                return;
            }
            Character c = Main.chcc[no2];
            // Types 50 and above are treated as zombies throughout these methods, so an existing
            // zombie or a dead character is left alone.
            if (c.type >= 50 || c.isDead)
            {
                return;
            }
            // Five types map to their own zombie types (45→52, 47→53, 48→55, 46→57, 49→56); every
            // other type below 50 becomes 51.
            if (c.type == 45)
            {
                c.type = 52;
            }
            else if (c.type == 47)
            {
                c.type = 53;
            }
            else if (c.type == 48)
            {
                c.type = 55;
            }
            else if (c.type == 46)
            {
                c.type = 57;
            }
            else if (c.type == 49)
            {
                c.type = 56;
            }
            else
            {
                c.type = 51;
            }
            c.murderNo = -1;
            // The new zombie is restored to full hp and forgets any culprit it remembered.
            c.hp = c.hpMax;
            // When anim is not yet cached it is fetched from the mecanim object, so the Zombie
            // flag can still be set.
            if (c.anim == null && c.mecanim != null)
            {
                c.anim = c.mecanim.GetComponent<Animator>();
            }
            if (c.anim != null)
            {
                c.anim.SetBool("Zombie", true);
            }
            if (Main.English)
            {
                // The shown number is one more than the index, so character 0 appears as #1.
                Main.chcc[2].showMessage("#" + (no2 + 1) + " " + getName(no2) + " 变成了僵尸");
            }
            else
            {
                Main.chcc[2].showMessage("#" + (no2 + 1) + " " + getName(no2) + "がゾンビになった");
            }
            UpdateStatusName(no2);
            // The player keeps control unless Main.Auto is on; any other new zombie enters state
            // 22 and replans at once.
            if (no2 != playerNo || Main.Auto)
            {
                c.state = 22;
                c.newGoal();
            }
        }

        public IEnumerator ZombieAttack(int no2)
        {
            if (no2 < 0 || Main.chcc[no2] == null)
            {
                yield break;
            }
            LookAtNow(no2);
            anim.SetTrigger("ZomAttack");

            // The bite lands half a second after the animation starts, and everything is checked
            // again then: either side dead, the target already a zombie, or more than 1 unit
            // between them cancels it.
            yield return new WaitForSeconds(0.5f);

            Character c = Main.chcc[no2];
            if (isDead || c == null || c.isDead || c.type >= 50)
            {
                yield break;
            }
            if (Vector3.Distance(transform.position, Main.ch[no2].transform.position) > 1f)
            {
                yield break;
            }
            // Passing this character's number as attacker lets the victim's getDamage2 count kills
            // and trigger fleeing; each bite deals 20.
            c.getDamage2(no, "Spine", c.playerTorso.transform.position, transform.forward, 5f, 20f);

            // The last 1-second wait only delays the coroutine's end for anything waiting on it.
            yield return new WaitForSeconds(1f);
        }

        // ゾンビが見えている間はゾンビモード
        void ZombieModeCheck()
        {
            int nearestZombie = GetNearestZombie();
            // Recomputed on each call from this character's view, so the flag drops as soon as the
            // nearest zombie is out of sight or beyond 15 units.
            main.isZombie = nearestZombie != -1 && lookable(nearestZombie, 15f);
        }

        //================================================================
        // 銃
        //================================================================
        public void AimWeaponOn()
        {
            // A vehicle with mobileNo 4 supplies the muzzle and skips ammo and aim poses;
            // otherwise the held item supplies muzzle, ammo and pose.
            if (isMobile && mobileNo == 4 && Mobile != null)
            {
                GameObject g = FindDeep(Mobile, "gunFire");
                if (g != null)
                {
                    gunfire = g.transform;
                }
            }
            else if (holdItem != null)
            {
                GameObject g = FindDeep(holdItem, "gunFire");
                if (g != null)
                {
                    gunfire = g.transform;
                }
                weapon wp = holdItem.GetComponent<weapon>();
                if (wp != null)
                {
                    // The weapon component holds the rounds left; they are copied into reload here
                    // and written back by fire and NPCfire, so the count stays with the gun
                    // object.
                    reload = wp.bullets;
                    magazine = wp.magazine;
                }
                if (anim)
                {
                    // Pistol, UZI and Revolver use the AimP pose and every other held item uses
                    // Aim; the two bools are set as a pair so only one is on.
                    if (holdItem.name == "Pistol" || holdItem.name == "UZI" || holdItem.name == "Revolver")
                    {
                        anim.SetBool("Aim", false);
                        anim.SetBool("AimP", true);
                    }
                    else
                    {
                        anim.SetBool("AimP", false);
                        anim.SetBool("Aim", true);
                    }
                }
            }
            if (crosshair2)
            {
                crosshair2.enabled = true;
            }
        }

        public void AimWeaponOff()
        {
            if (anim)
            {
                anim.SetBool("Aim", false);
                anim.SetBool("AimP", false);
            }
            if (crosshair)
            {
                crosshair.enabled = false;
            }
            if (crosshair2)
            {
                crosshair2.enabled = false;
            }
            // For the player only, the gun line is redrawn with both endpoints at zero and the
            // global gun-use flag is cleared.
            if (no == playerNo)
            {
                gunLine(Vector3.zero, Vector3.zero);
                Main.isGunUse = false;
            }
        }

        // 座ったり寝たりする時は銃を手放す
        void gunDrop()
        {
            if (holdItem != null && isAimWeapon())
            {
                // Aiming is switched off before the drop, while holdItem still names the gun.
                AimWeaponOff();
                ItemDrop();
            }
        }

        // プレイヤーの銃
        void fire()
        {
            if (holdItem == null || gunfire == null)
            {
                return;
            }
            // A round is spent before the weapon type is checked, so rockets and the flamegun use
            // the count too, and the new count is written back to the weapon.
            reload--;
            weapon wp = holdItem.GetComponent<weapon>();
            if (wp != null)
            {
                wp.bullets = reload;
            }

            // Without a gunTarget the shot goes straight ahead of the character, aimed 20 units
            // from the muzzle.
            Vector3 target = gunTarget != null ? gunTarget.position : gunfire.position + transform.forward * 20f;
            Vector3 dir = (target - gunfire.position).normalized;

            if (ps3 != null)
            {
                GameObject g = (GameObject)Instantiate(ps3, gunfire.position, Quaternion.identity);
                Destroy(g, 0.5f);
            }

            // Rockets and the flamegun return early with their own projectiles; only the remaining
            // guns reach the damage table below.
            if (holdItem.name == "RocketLauncher")
            {
                shootRocket(gunfire.position, dir);
                return;
            }
            if (holdItem.name == "flamegun")
            {
                // The flame is created at the origin, renamed without (Clone) so name checks
                // match, then moved 2 units out along the shot.
                GameObject f = Instantiate(Resources.Load("fire"), Vector3.zero, Quaternion.identity) as GameObject;
                f.name = f.name.Replace("(Clone)", string.Empty);
                f.transform.position = gunfire.position + dir * 2f;
                return;
            }

            // The default of 50 covers Pistol, Revolver and any other name; for example Shotgun
            // deals 100 and Mk98 200.
            float damage = 50f;
            if (holdItem.name == "UZI") damage = 20f;
            if (holdItem.name == "Ak-47" || holdItem.name == "M4_Rifle") damage = 40f;
            if (holdItem.name == "Shotgun") damage = 100f;
            if (holdItem.name == "Mk98") damage = 200f;
            shootBullet(gunfire.position, dir, damage);
        }

        // NPCの銃
        void NPCfire(int no2)
        {
            if (no2 < 0 || Main.chcc[no2] == null || gunfire == null)
            {
                return;
            }
            playSound(main.se2);
            // The bullet object is rotated toward the target's root, but its flight direction fw
            // points at the target's hips.
            Quaternion r = Quaternion.LookRotation(Main.ch[no2].transform.position - gunfire.position);
            GameObject b = (GameObject)Instantiate(Resources.Load("PoliceBullet"), gunfire.position, r);
            b.GetComponent<PoliceBullet>().fw = (Main.chcc[no2].playerHipmaster.transform.position - gunfire.position).normalized;
            b.GetComponent<PoliceBullet>().owner = no;
            if (ps3 != null)
            {
                GameObject g = (GameObject)Instantiate(ps3, gunfire.position, Quaternion.identity);
                Destroy(g, 0.5f);
            }
            // Only types below 45 holding an item spend ammo here; other types fire without
            // changing reload.
            if (type < 45 && holdItem != null)
            {
                reload--;
                weapon wp = holdItem.GetComponent<weapon>();
                if (wp != null)
                {
                    wp.bullets = reload;
                }
            }
        }

        // ヘリコプターの武器 0:銃 1:ロケット 2:爆弾
        void heliFire()
        {
            if (Mobile == null)
            {
                return;
            }
            // The muzzle falls back to 2 units ahead of the vehicle, and the aim point to 40 units
            // ahead of the start.
            Vector3 start = gunfire != null ? gunfire.position : Mobile.transform.position + Mobile.transform.forward * 2f;
            Vector3 target = gunTarget != null ? gunTarget.position : start + Mobile.transform.forward * 40f;
            Vector3 dir = (target - start).normalized;

            // The gun spends reload, while rockets and bombs both spend magazine; any weaponNo
            // other than 0 or 1 drops a bomb.
            if (weaponNo == 0)
            {
                reload--;
                shootBullet(start, dir, 50f);
            }
            else if (weaponNo == 1)
            {
                magazine--;
                shootRocket(start, dir);
            }
            else
            {
                magazine--;
                // The bomb is spawned 2 units below the vehicle and armed at once through its
                // trigger flag.
                GameObject bomb = Instantiate(Resources.Load("BigTimeBomb"), Mobile.transform.position - Vector3.up * 2f, Quaternion.identity) as GameObject;
                bomb.name = bomb.name.Replace("(Clone)", string.Empty);
                bomb.GetComponent<TimeBomb>().trigger = true;
            }
        }

        void shootBullet(Vector3 start, Vector3 dir, float damage)
        {
            // The prefab is loaded from Resources on each shot, renamed without (Clone), and given
            // the shooter's number as owner and a speed of 40.
            GameObject b = Instantiate(Resources.Load("Bullet"), start, Quaternion.LookRotation(dir)) as GameObject;
            b.name = b.name.Replace("(Clone)", string.Empty);
            bullet bu = b.GetComponent<bullet>();
            bu.fw = dir;
            bu.owner = no;
            bu.damage = damage;
            bu.speed = 40f;
        }

        void shootRocket(Vector3 start, Vector3 dir)
        {
            // Every caller passes a normalised dir, so the rocket appears one unit ahead of start
            // and flies at 30 units per second with gravity off.
            GameObject r = Instantiate(Resources.Load("Rocket"), start + dir, Quaternion.LookRotation(dir)) as GameObject;
            r.name = r.name.Replace("(Clone)", string.Empty);
            Rigidbody rocketBody = r.GetComponent<Rigidbody>();
            rocketBody.useGravity = false;
            rocketBody.isKinematic = false;
            rocketBody.velocity = dir * 30f;
        }

        //================================================================
        // アイテムを拾う (Invoke("itemPickup", 0.5f))
        //================================================================
        void itemPickup()
        {
            // Re-equipping places whatever is now held in the right hand, and every pickup
            // candidate is cleared whether or not anything was picked up.
            if (holdItem != null)
            {
                itemEquipRightHand(holdItem);
            }
            pickupItemObj = null;
            pickupItem = -1;
            pickupMed = null;
            pickupBuy = null;
            pickupChair = null;
            sunaObj = null;
            triggerItemObj = null;
        }
    }
}
