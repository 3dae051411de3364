/*
 * Watches objects that stay in this trigger and, every 0.2 seconds, names one as the pickup
 * candidate of Main.chcc[2] by matching its GameObject name against four lists. Foods store their
 * list index in pickupItem, weapons store 100 plus the index, and untagged items store 200 plus
 * the index. Trigger names store the object in triggerItemObj and leave pickupItem at -1. A new
 * candidate is chosen only while pickupItem is -1, so a set one stays until OnTriggerExit sees a
 * matching object leave. Medicine, buy, chair and suna components are cached for the kinds that
 * use them.
 */
using UnityEngine;

namespace Yandere
{
    /// <summary>
    /// Codes come from list positions: foods give 0 to 55, weapons 100 to 170 and items 200 to 249.
    /// Each list must therefore stay under 100 names, and inserting a name shifts the codes of
    /// every later entry. Matching is exact and case-sensitive, so "chair" in weapons and "Chair"
    /// in items are different, and triggers are matched by name like the rest.
    /// </summary>
    public class itemGetter : MonoBehaviour
    {
        //食べ物
        internal static string[] foods =
        {
            "Cola","water_bottle","Cake","Donuts","Hambuger","HamEgg","IceCream","Milk","Waffle","conserv","fish",
			//ハロウィンレア種
			"Cauldron","Pumpkin","medicine",
            //マグロ
            "Tuna",
            //サメ
            "Shark",
            //その他
            "Onigiri", "Cheese", "Fries", "Tempura", "Watermelon",
            "swimRing1", "swimRing2", "beachBall", "Orca", "Dolphin", "Turtle", "ZomOyaji_head", "choco",
            "acorn", "apple", "banana", "cake", "candy", "carrot", "cherry", "egg", "galic", "grape", "ham",
            "hambuger", "icecream", "kiwi", "lemon", "mushroom", "onion", "orange", "pea", "pizza", "pumpkin",
            "tomato", "waffle", "watermelon", "yam", "yogult", "Beer"
        };

        //武器
        internal static string[] weapons =
        {
            "Sword","chair","Knife","Axe","Bat","tacticKnife","katana","M4_Rifle","Pistol","Broom","Rock",
			//ハロウィンレア種
			"Neko01","Neko02","lowball",
            //その他
            "Lighter", "Mine", "BigMine", "TimeBomb", "BigTimeBomb", "RocketLauncher", "trashcan", "syringe","Anbumask","shield","cart","notepc",
            "UZI", "Ak-47", "Shotgun", "Revolver", "flamegun", "Shovel", "MagicHat", "WaterCan", "sball", "bball",
            "acustic_guitar", "trumpet","tyawan","ThrowingKnife","Mk98","ArmyHat","CapHat","CowboyHat","EarFlapsHat","WinterHat",
            "PoliceCap","snowball","Anbumask2","TeddyBear","Bat2","healthMask",
            "scarf","bow","arrow","feed","Claymore","Cat","Bear","Bunny","deckbrush","HairBand2","Halberd","Flail",
            "Helmet","Racket","toiletPaper","Spraycan","Wand","Cards","Earphone"
        };

        //TAG無し
        internal static string[] items =
        {
            "vaulting horse","item","Chair","Ski","bag","wct","toilet02","chair01","chair01_2","bench01_red","loungeChair","arbor_bench",
			//ハロウインレア種
			"pianoChair","Bench","schoolDesk","bag2","bag3","teapot","0door","0bed","0sofa",
			//銭系
			"Coin","Dollar_bag","Gold_bar",
            //ブランコ
            "swing","swing2","typingChair",
            //乗り物
            "precra","toycraw","toycraw2","toycraw3",
            //トレー
            "tray","drink","fish","bun2","bun","cheese","tomatoe","salad","pickle","chopped_steak","french_fries",
            //その他
            "tail","HairTicket","HairUndoTicket","BarberChair","wait3","ClothTicket","ClothUndoTicket","FireWorks"
        };

        //タグtrigger
        string[] triggers =
        {
            "gravel","basement","basement2","trashbox2"
        };

        float distMin;
        float timer;
        //--------------------------------------------------
        private void Start()
        {
            // The first check waits for 0.2 seconds of trigger contact.
            timer = 0.2f;
        }
        //----------------------------------------------
        void OnTriggerStay(Collider other)
        {
            if (Main.ch == null) { return; }
            if(Main.chcc[2] == null) { return; }
            // One timer is shared by every collider inside. Each 0.2 seconds only the call that
            // runs it out is examined, so with several objects inside, call order decides which
            // one becomes the candidate.
            timer -= Time.deltaTime;
            if (timer > 0) { return; }
            timer = 0.2f;
            //--------------------
            if (Main.chcc[2].pickupItem != -1) { return; }                  //アイテム拾ってない
            if (Main.chcc[2].holdItem == other.gameObject) { return; }      //拾って無い
            if (Main.chcc[2].holdItem2 == other.gameObject) { return; }      //拾って無い
            //------------------------
            //名前判定
            string nm = other.name;
            // Foods are searched first, so a name found in two lists, such as "fish" in foods and
            // items, resolves as food code 10.
            for (int i = 0; i < foods.Length; i++)
            {
                if (Main.chcc[2].holdItem == other.gameObject) { continue; }      //拾って無い
                if (Main.chcc[2].holdItem2 == other.gameObject) { continue; }      //拾って無い
                 if (nm == foods[i])
                {
                    // A Toy-tagged food falls through to the later lists; a Toy-tagged "fish"
                    // would match items and get code 233.
                    if (other.tag == "Toy") { continue; }
                    Main.chcc[2].triggerItemObj = null;
                    Main.chcc[2].pickupItem = i;
                    Main.chcc[2].pickupItemObj = other.gameObject;
                    Main.chcc[2].pickupBuy = null;
                    // pickupMed is filled only for "medicine" (code 13) and only when it is empty.
                    if (other.gameObject.name == "medicine")
                    {
                        if (Main.chcc[2].pickupMed == null)
                        {
                            Main.chcc[2].pickupMed = other.gameObject.GetComponent<Medicine>();
                        }
                    }
                    return;
                }
            }
            for (int i = 0; i < weapons.Length; i++)
            {
                if (Main.chcc[2].holdItem == other.gameObject) { continue; }      //拾って無い
                if (Main.chcc[2].holdItem2 == other.gameObject) { continue; }      //拾って無い
                if (nm == weapons[i])
                {
                    //-------
                    //武器所持者の場合
                    if (other.transform.root.gameObject == Main.ch[2]) { continue; }
                    //magic hat?
                    if (other.tag=="Toy") { continue; }
                    //-------------
                    Main.chcc[2].triggerItemObj = null;
                    // For example, "Knife" at index 2 is stored as 102.
                    Main.chcc[2].pickupItem = 100 + i;
                    Main.chcc[2].pickupItemObj = other.gameObject;
                    Main.chcc[2].pickupMed = null;
                    Main.chcc[2].pickupBuy = null;
                    return;
                }
            }
            for (int i = 0; i < items.Length; i++)
            {
                if (Main.chcc[2].holdItem == other.gameObject) { continue; }      //拾って無い
                if (Main.chcc[2].holdItem2 == other.gameObject) { continue; }      //拾って無い
                 if (nm == items[i])
                {
                    Main.chcc[2].triggerItemObj = null;
                    Main.chcc[2].pickupItem = 200 + i;
                    Main.chcc[2].pickupItemObj = other.gameObject;
                    Main.chcc[2].pickupMed = null;
                    Main.chcc[2].pickupBuy = null;
                    // "Chair" at index 2 gives 202. Because pickupBuy was just nulled, the null
                    // test below always passes for "item".
                    if (other.gameObject.name == "item")
                    {
                        if (Main.chcc[2].pickupBuy == null)
                        {
                            Main.chcc[2].pickupBuy = other.gameObject.GetComponent<buy>();
                        }
                    }
                    else if (other.gameObject.name == "Chair")
                    {
                        // pickupChair is written only when empty; the weapon, item and trigger
                        // cases of OnTriggerExit reset it.
                        if (Main.chcc[2].pickupChair == null)
                        {
                            Main.chcc[2].pickupChair = other.gameObject.GetComponent<chair>();
                        }
                    }
                    return;
                }
            }
            //タグを使う場合
            for (int i = 0; i < triggers.Length; i++)
            {
                if (nm == triggers[i])
                {
                    // pickupItem stays -1 for trigger objects, so the guard above keeps allowing
                    // new checks while one is in range.
                    Main.chcc[2].triggerItemObj = other.gameObject;
                    Main.chcc[2].pickupItem = -1;
                    Main.chcc[2].pickupItemObj = null;
                    Main.chcc[2].pickupMed = null;
                    Main.chcc[2].pickupBuy = null;

                    // gravel caches its suna component in sunaObj when none is held.
                    if (other.gameObject.name == "gravel")
                    {
                        if (Main.chcc[2].sunaObj == null)
                        {
                            Main.chcc[2].sunaObj = other.gameObject.GetComponent<suna>();
                        }
                    }
                    return;
                }
            }
        }
        //--------------------------
        void OnTriggerExit(Collider other)
        {
            if (Main.ch == null) { return; }
            if (Main.chcc[2] == null) { return; }
            // Exit has no 0.2 second throttle and matches by name and code, not by object. Any
            // same-named object leaving clears the candidate, while a different kind leaving does
            // not.
            for (int i = 0; i < foods.Length; i++)
            {
                if (other.name == foods[i])
                {
                    // The food case resets only the code, the object and pickupMed, leaving
                    // pickupBuy, pickupChair, sunaObj and triggerItemObj untouched.
                    if (Main.chcc[2].pickupItem == i)
                    {
                        Main.chcc[2].pickupItem = -1;
                        Main.chcc[2].pickupItemObj = null;
                        Main.chcc[2].pickupMed = null;
                        return;
                    }
                }
            }
            for (int i = 0; i < weapons.Length; i++)
            {
                if (other.name == weapons[i])
                {
                    if (Main.chcc[2].pickupItem == 100 + i)
                    {
                        Main.chcc[2].pickupItem = -1;
                        Main.chcc[2].pickupItemObj = null;
                        Main.chcc[2].pickupMed = null;
                        Main.chcc[2].pickupBuy = null;
                        Main.chcc[2].pickupChair = null;
                        Main.chcc[2].sunaObj = null;
                        Main.chcc[2].triggerItemObj = null;
                        return;
                    }
                }
            }
            for (int i = 0; i < items.Length; i++)
            {
                if (other.name == items[i])
                {
                    if (Main.chcc[2].pickupItem == 200 + i)
                    {
                        Main.chcc[2].pickupItem = -1;
                        Main.chcc[2].pickupItemObj = null;
                        Main.chcc[2].pickupMed = null;
                        Main.chcc[2].pickupBuy = null;
                        Main.chcc[2].pickupChair = null;
                        Main.chcc[2].sunaObj = null;
                        Main.chcc[2].triggerItemObj = null;
                        return;
                    }
                }
            }
            for (int i = 0; i < triggers.Length; i++)
            {
                if (other.name == triggers[i])
                {
                    // Any trigger-named object leaving clears every field, whatever candidate is
                    // stored.
                    Main.chcc[2].pickupItem = -1;
                    Main.chcc[2].pickupItemObj = null;
                    Main.chcc[2].pickupMed = null;
                    Main.chcc[2].pickupBuy = null;
                    Main.chcc[2].pickupChair = null;
                    Main.chcc[2].sunaObj = null;
                    Main.chcc[2].triggerItemObj = null;
                    return;
                }
            }
        }
    }
}
