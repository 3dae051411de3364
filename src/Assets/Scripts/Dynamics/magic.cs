/*
 * Moves a spell object forward at one unit per second until its timer runs out, then destroys it;
 * it stays idle while owner is -1 or Main is missing. When it touches a body whose root is named
 * "npc", "Sakura" or "Naoko", it spends 10 of the owner's mp and applies its type. Type 0 lifts
 * the target, and types 1 and 2 deal damage scaled by the owner's magicLevel.
 */
using UnityEngine;
using System.Collections;

namespace Yandere
{
    public class magic : MonoBehaviour
    {
        public int owner=-1;
        public int type;//0:魔法少女化、1:麻痺中毒、2:攻撃
        public float timer;
        Main main;
        public Rigidbody rb;
        /// <summary>
        /// flag turns false after a type 0 or type 1 hit, so those land once; type 2 can hit again,
        /// costing 10 mp each time.
        /// </summary>
        bool flag = true;
        //-----------------------------------
        /// <summary>
        /// ある程度直進して消滅or接触判定
        /// </summary>
        //------------------------------
        void Start()
        {
            rb = gameObject.GetComponent<Rigidbody>();
            if (GameObject.Find("/Main"))
            {
                main = GameObject.Find("/Main").GetComponent<Main>();
            }
        }
        //------------------------------------
        void Update()
        {
            if (main == null) { return; }
            if (owner == -1) { return; }
            transform.position += transform.forward * Time.deltaTime;
            //timerで消す
            if (timer > 0)
            {
                timer -= Time.deltaTime;
                return;
            }
            Destroy(gameObject);
        }
        //----------------------------------
        void OnTriggerEnter(Collider other)
        {
            if (main == null) { return; }
            if (!flag) { return; }
            if (owner == -1) { return; }
            if (Main.chcc[owner].mp < 10) { return; }
            string nm = other.transform.root.name;
            // Roots with these names are ignored before any mp is spent.
            if (nm == "f02_h_tomoka" || nm == "f05_h_satomi" || nm == "m01_h_satosi" || nm == "p_Naoko" || nm == "p_Sakura") { return; }
            if (nm == "npc" || nm == "Sakura" || nm == "Naoko")
            {
                Character c = other.transform.root.GetComponent<Character>();
                Main.chcc[owner].mp -= 10;
                if (type == 0)
                {
                    flag = false;
                    // The coroutine runs on the target's component, so it continues after this
                    // object is destroyed.
                    c.StartCoroutine(upMagic(c.no));
                }
                else if (type == 1)
                {
                    flag = false;
                    // Damage is 90 per owner magicLevel, against 40 for type 2, so level 2 gives
                    // 180 or 80.
                    c.getDamage2(owner, other.name, transform.position, transform.forward, 10, 90 * Main.chcc[owner].magicLevel);
                }
                else if (type == 2)
                {
                    c.getDamage2(owner, other.name, transform.position, transform.forward, 10, 40 * Main.chcc[owner].magicLevel);
                }
            }
        }
        //-----------------------------------------
        //浮かせながら回転
        IEnumerator upMagic(int no2)
        {
            Main.chcc[no2].freeze = true;
            //基本立ち絵状態
            Main.chcc[no2].restoreRagDoll(no2, false, false);
            var start = Main.ch[no2].transform.position;
            // The count uses the target's magicLevel. At level 1, i runs from 0 to 40, one step
            // per frame, ending 8 units above the start.
            for (int i = 0; i <= 40 * Main.chcc[no2].magicLevel; i++)
            {
                Main.ch[no2].transform.position = start + i * Vector3.up * 0.2f;
                yield return null;
            }
            Main.chcc[no2].dropPositionY = Main.ch[no2].transform.position.y;
            yield break;
        }
    }
}
