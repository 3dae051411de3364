/*
 * Gives each character its visible and audible feedback: speech bubble, player messages, action
 * labels, facial blend shapes, names, sounds and head turning, plus small lookup tests on
 * costumes, food and weapons. Most methods take a character number and reach that character
 * through Main.chcc, or its scene object through Main.ch, so one character can change another's
 * face or make it look somewhere. The text setters cache the last string and write to the UI only
 * when it changes, with display timers restarted only for nonempty text. The animation queries
 * refresh cached Animator state only while the Animator is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        public int greeter; // 挨拶役のキャラクターNo
    }

    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Seventy slots indexed by character number, so a number of 70 or more is out of range
        /// here.
        /// </summary>
        public int[] friend = new int[70]; // キャラクターごとの友だち度
        // 挨拶(cGreet)用
        public float waitGreet;
        public int mainIndex;
        public int met2Friend;
        public List<GameObject> company3 = new List<GameObject>();
        public int company3_num;

        //================================================================
        // 吹き出し・メッセージ
        //================================================================
        public void showTalkText(string text)
        {
            // The requested text is stored even when there is no bubble, and an empty string
            // clears the bubble without restarting the 3-second display timer.
            preTalkText = text;
            if (text != string.Empty)
            {
                ballonTalkTimer = 3f;
            }
            // The bubble is tested with Unity's object truth check, so a destroyed bubble is
            // skipped as well as a null one, and identical text is not assigned again.
            if (fukidasi && fukidasi.text != text)
            {
                fukidasi.text = text;
            }
        }

        // プレイヤーの画面に出すメッセージ
        public void showMessage(string text)
        {
            // A call on any non-player character is passed on to the player's character, so every
            // message lands on the one player screen and only there is gameMessage touched.
            if (no != playerNo)
            {
                Main.chcc[playerNo].showMessage(text);
                return;
            }
            if (gameMessage == null)
            {
                return;
            }
            // Empty text leaves mesTimer alone, so clearing a message does not extend the 5-second
            // display.
            if (text != string.Empty)
            {
                mesTimer = 5f;
            }
            if (gameMessage.text != text)
            {
                gameMessage.text = text;
            }
        }

        /// <summary>
        /// The cache is updated only after the null check, so while the label is missing each call
        /// is dropped and the first call after it appears is still written; the three setters below
        /// follow the same pattern, each with its own label and cache.
        /// </summary>
        public void showActionText(string text)
        {
            if (ActionText == null || preAction == text) return;
            preAction = text;
            ActionText.text = text;
        }

        public void showActionText1(string text)
        {
            if (ActionText1 == null || preAction1 == text) return;
            preAction1 = text;
            ActionText1.text = text;
        }

        public void showActionText2(string text)
        {
            if (ActionText2 == null || preAction2 == text) return;
            preAction2 = text;
            ActionText2.text = text;
        }

        public void showActionStatic(string text)
        {
            if (ActionStatic == null || preActionStatic == text) return;
            preActionStatic = text;
            ActionStatic.text = text;
        }

        //================================================================
        // 表情
        //================================================================
        public void JoyFace(int no2)
        {
            // JoyFace and SadFace act on character no2, which need not be this one; emotionFace is
            // set before the renderer check so the mood is recorded even without a mesh, and
            // shapes already set are left in place until NormalFace clears them.
            SkinnedMeshRenderer smr = Main.chcc[no2].skinRender;
            Main.chcc[no2].emotionFace = 1;
            if (!smr)
                return;
            smr.SetBlendShapeWeight(2, 100);
            smr.SetBlendShapeWeight(7, 50);
            smr.SetBlendShapeWeight(29, 100);
        }

        public void SadFace(int no2)
        {
            SkinnedMeshRenderer smr = Main.chcc[no2].skinRender;
            Main.chcc[no2].emotionFace = 2;
            if (!smr)
                return;
            smr.SetBlendShapeWeight(1, 100);
            smr.SetBlendShapeWeight(18, 50);
        }

        public void NormalFace()
        {
            emotionFace = 0;
            if (!skinRender)
                return;
            // Indices 0 to 32 inclusive are zeroed, 33 shapes in all, which covers every index the
            // two faces above set.
            for (int i = 0; i <= 32; i++)
            {
                skinRender.SetBlendShapeWeight(i, 0);
            }
        }

        // 喜ぶしぐさ
        public void joyfuri()
        {
            // The face uses this character's own number, and the Joy trigger fires only when an
            // Animator is present.
            JoyFace(no);
            if (anim)
            {
                anim.SetTrigger("Joy");
            }
        }

        // 周りで見ていた人がこっちを見る
        public void wow(bool good)
        {
            // Each other living, non-player character with a type below 50 that can see this one
            // within 10 units turns its head here, and also smiles when good is true; a watcher 12
            // units away fails lookable's distance test and is skipped.
            for (int i = 0; i < Main.chcc.Count; i++)
            {
                Character c = Main.chcc[i];
                if (c == null || c == this || i == playerNo || c.isDead || c.type >= 50 || !c.lookable(no, 10f))
                {
                    continue;
                }
                c.LookAtTarget(no);
                if (good)
                {
                    c.JoyFace(i);
                }
            }
        }

        //================================================================
        // 名前
        //================================================================
        public string getName(int no2)
        {
            // In English mode the first and last name are joined with a space, otherwise
            // concatenated with none; both name arrays are indexed by the fname and lname numbers
            // stored on character no2.
            if (Main.English)
            {
                return Main.fnamesE[Main.chcc[no2].fname] + " " + Main.lnamesE[Main.chcc[no2].lname];
            }
            return Main.fnames[Main.chcc[no2].fname] + Main.lnames[Main.chcc[no2].lname];
        }

        public string getFname(int no2)
        {
            if (Main.English)
            {
                return Main.fnamesE[Main.chcc[no2].fname];
            }
            return Main.fnames[Main.chcc[no2].fname];
        }

        public string getLname(int no2)
        {
            if (Main.English)
            {
                return Main.lnamesE[Main.chcc[no2].lname];
            }
            return Main.lnames[Main.chcc[no2].lname];
        }

        //================================================================
        // サウンド
        //================================================================
        public void playSound(AudioClip clip)
        {
            // PlayOneShot lets clips overlap on the one AudioSource and does not replace a looping
            // clip set by playSoundLoop.
            audioSource.PlayOneShot(clip);
        }

        public void playSoundLoop(AudioClip clip)
        {
            // The assigned clip is replaced, and stopSound turns looping back off before stopping,
            // so a later Play does not loop unless asked.
            audioSource.loop = true;
            audioSource.clip = clip;
            audioSource.Play();
        }

        public void stopSound()
        {
            audioSource.loop = false;
            audioSource.Stop();
        }

        public void EatOrDrinkSound()
        {
            // The choice depends on holdItem, so this must run while the food is still held.
            if (isDrink(holdItem))
            {
                playSound(main.se23);
            }
            else
            {
                playSound(main.se24);
            }
        }

        public void killedVoice(int no2)
        {
            killedVoice(Main.chcc[no2]);
        }

        public void killedVoice(Character c)
        {
            // Sounds play on the victim's AudioSource, not the caller's. Random.Range with ints
            // excludes its upper bound, giving 0 to 999, so values below 500 are exactly half the
            // cases.
            if (c.sex == 0)
            {
                if (Random.Range(0, 1000) < 500)
                {
                    c.playSound(main.se3);
                }
                else
                {
                    c.playSound(main.se4);
                }
            }
            else
            {
                c.playSound(main.se28);
            }
        }

        //================================================================
        // 検索
        //================================================================
        public static GameObject FindDeep(GameObject self, string name)
        {
            // These wrappers only forward to the matching Main members so Character code can call
            // them unqualified.
            return Main.FindDeep(self, name);
        }

        public static GameObject FindDeep2(GameObject self, string name)
        {
            return Main.FindDeep2(self, name);
        }

        void SetActive(GameObject parent, string name, bool b)
        {
            Main.SetActive(parent, name, b);
        }

        GameObject getMyDesk(int no2)
        {
            return main.getMyDesk(no2);
        }

        int getMyClassNo(int no2)
        {
            return Main.getMyClassNo(no2);
        }

        //================================================================
        // アニメーション
        //================================================================
        public bool isAnime(string name)
        {
            // With the Animator missing or disabled, the _stateInfo from the last refresh is
            // tested, so the answer can be stale rather than false; isAnimeTransit does the same
            // with _transitionInfo.
            if (anim && anim.enabled)
            {
                _stateInfo = anim.GetCurrentAnimatorStateInfo(0);
            }
            return _stateInfo.IsName(name);
        }

        bool isAnimeTransit(string name)
        {
            if (anim && anim.enabled)
            {
                _transitionInfo = anim.GetAnimatorTransitionInfo(0);
            }
            return _transitionInfo.IsName(name);
        }

        //================================================================
        // 向き・視線
        //================================================================
        public void LookAtNow(int no2)
        {
            // Main.ch is checked for null but not against its length, so callers pass a valid
            // number or a negative one.
            if (no2 < 0 || Main.ch[no2] == null)
            {
                return;
            }
            LookAtNow(Main.ch[no2].transform.position);
        }

        public void LookAtNow(GameObject ob)
        {
            if (ob == null)
            {
                return;
            }
            LookAtNow(ob.transform.position);
        }

        public void LookAtNow(Vector3 pos)
        {
            // Only the yaw of the look direction is kept, so the character turns on the spot
            // without tilting even when the target is higher or lower.
            Quaternion targetRotation2 = Quaternion.LookRotation(pos - transform.position);
            transform.rotation = Quaternion.Euler(0f, targetRotation2.eulerAngles.y, 0f);
        }

        // 相手をこちらに向かせる
        public void LookAtMe(int no2)
        {
            if (no2 < 0 || Main.chcc[no2] == null)
            {
                return;
            }
            // This is the reverse of LookAtNow: character no2 turns to face this character.
            Main.chcc[no2].LookAtNow(no);
        }

        // 頭を相手に向ける
        public void LookAtTarget(int no2)
        {
            // Unlike LookAtTarget2, the look weight is left as it is.
            lookTarget = no2;
            lookCount = 0;
        }

        public void LookAtTarget2(int no2)
        {
            lookTarget2 = no2;
            lookWeight = 1f;
        }

        public void StopLookAt()
        {
            // Both head targets use -1 for none, matching the no2 < 0 checks elsewhere.
            lookTarget = -1;
            lookTarget2 = -1;
            lookWeight = 0f;
        }

        public void LookNearestCharacter()
        {
            // Nothing changes when no nearest character is known or it is already the target, so
            // repeated calls do not keep resetting lookWeight to 0.
            if (lookableNearestNo != -1 && lookTarget != lookableNearestNo)
            {
                lookTarget = lookableNearestNo;
                lookWeight = 0f;
                lookCount = 0;
            }
        }

        public bool lookable(int no2, float maxDis)
        {
            if (no2 < 0 || Main.ch[no2] == null)
                return false;
            // All three tests must pass: distance under maxDis, the target not behind (the dot
            // uses the unnormalised offset, so the -0.15 margin is in distance units, not an
            // angle), and no collider on layer mask 1, Unity's Default layer, between the heads.
            // Heads fall back to one unit above the root, and the Linecast writes into the shared
            // hit field.
            float dis = Vector3.Distance(transform.position, Main.ch[no2].transform.position);
            float dot = Vector3.Dot(transform.forward, Main.ch[no2].transform.position - transform.position);
            Vector3 from = playerHead ? playerHead.transform.position : transform.position + Vector3.up;
            Vector3 to = Main.chcc[no2].playerHead ? Main.chcc[no2].playerHead.transform.position : Main.ch[no2].transform.position + Vector3.up;
            if (dis < maxDis && dot > -0.15f && !Physics.Linecast(from, to, out hit, 1))
            {
                return true;
            }
            return false;
        }

        //================================================================
        // 判定
        //================================================================
        public bool isTeacher(int type0)
        {
            return type0 >= 1 && type0 <= 5; // 担任・事務・校長・養護・講師
        }

        // 制服(私服)を着ているか。体操服・水着・バスタオル・空手着ならfalse
        public bool isUniform(int no2)
        {
            // Costume numbers are read by sex: for sex 0 the numbers 3, 4, 5, 11 and 32 to 35
            // return false; for any other sex only 1 and 2 do.
            int c = Main.chcc[no2].cosNo;
            if (Main.chcc[no2].sex == 0)
            {
                return c != 3 && c != 4 && c != 5 && c != 11 && (c < 32 || c > 35);
            }
            return c != 1 && c != 2;
        }

        public bool isFoods(GameObject ob)
        {
            if (ob == null)
                return false;
            // This character's foods list is searched first, then the itemGetter list; matching is
            // by exact object name, which is why spawned objects elsewhere have their (Clone)
            // suffix removed.
            for (int i = 0; i < foods.Length; i++)
            {
                if (foods[i] == ob.name)
                {
                    return true;
                }
            }
            return System.Array.IndexOf(itemGetter.foods, ob.name) >= 0;
        }

        // 購買で買える食べ物（レア種・釣った魚・動物などは売っていない）
        public bool isBuyFood(int foodNo)
        {
            // Three inclusive ranges pass: any number up to 9, 16 to 20, and 52 to 56.
            return foodNo <= 9 || (foodNo >= 16 && foodNo <= 20) || (foodNo >= 52 && foodNo <= 56);
        }

        public bool isDrink(GameObject ob)
        {
            if (ob == null)
                return false;
            string n = ob.name;
            // The drinks are identified by their positions in foods, so reordering that array
            // changes this test.
            return n == foods[0] || n == foods[1] || n == foods[7] || n == foods[51] || n == foods[57]; // コーラ・水・牛乳・ヨーグルト・ビール
        }

        public bool isAimWeapon()
        {
            if (holdItem == null)
                return false;
            string n = holdItem.name;
            // Names are matched exactly and case-sensitively; AimWeaponOn and fire use the same
            // names to choose pose and damage.
            return n == "Pistol" || n == "M4_Rifle" || n == "UZI" || n == "Ak-47" || n == "Shotgun" || n == "Revolver" || n == "RocketLauncher" || n == "flamegun" || n == "Mk98";
        }

        public bool isSwingWeapon()
        {
            if (holdItem == null)
                return false;
            string n = holdItem.name;
            return n == "Sword" || n == "katana" || n == "Axe" || n == "Bat" || n == "Bat2" || n == "Claymore" || n == "Flail" || n == "Halberd" || n == "Shovel" || n == "trashbox" || n == "chair" || n == "TeddyBear" || n == "notepc";
        }
    }
}
