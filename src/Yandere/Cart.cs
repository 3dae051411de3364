/*
 * Captures matching loose objects into a cart by parenting them to it when their colliders enter
 * its trigger. OnTriggerEnter ignores contacts until Start has found the Main component, then
 * skips the cart's own hierarchy, cafe food, toys, items held by `Main.chcc[2]` and anything
 * rooted at a Character. A collider is captured only if its name exactly matches an entry in the
 * name list and it has a Rigidbody. FindDeep2 is a name search over a hierarchy.
 */
using UnityEngine;

namespace Yandere {
    public class Cart : MonoBehaviour {
        public GameObject center;
        private Main main;
        /// <summary>
        /// Names are matched exactly and case-sensitively, so "Cake" and "cake" are separate
        /// entries.
        /// </summary>
        private string[] target = new [] { "Chair", "bag", "Cola", "water_bottle", "Cake", "Donuts", "Hambuger", "HamEgg", "IceCream", "Milk", "Waffle", "conserv", "fish", "Cauldron", "Pumpkin", "medicine", "Tuna", "Shark", "Onigiri", "Cheese", "Fries", "Tempura", "Watermelon", "swimRing1", "swimRing2", "beachBall", "Orca", "Dolphin", "Turtle", "ZomOyaji_head", "Sword", "chair", "Knife", "Axe", "Bat", "tacticKnife", "katana", "M4_Rifle", "Pistol", "Broom", "Rock", "Neko01", "Neko02", "lowball", "Lighter", "Mine", "BigMine", "TimeBomb", "BigTimeBomb", "RocketLauncher", "trashbox", "syringe", "Anbumask", "shield", "cart", "notepc", "UZI", "Ak-47", "Shotgun", "Revolver", "flamegun", "Shovel", "MagicHat", "WaterCan", "sball", "bball", "acustic_guitar", "trumpet", "tyawan", "ThrowingKnife", "Mk98", "ArmyHat", "CapHat", "CowboyHat", "EarFlapsHat", "WinterHat", "PoliceCap", "Anbumask2", "TeddyBear", "bow", "arrow", "choco", "bag2", "feed", "Claymore", "deckbrush", "HairBand2", "Halberd", "Flail", "Helmet", "Racket", "toiletPaper", "Spraycan", "Wand", "Cards", "Earphone", "HairTicket", "ClothTicket", "ClothUndoTicket", "FireWorks", "acorn", "apple", "banana", "cake", "candy", "carrot", "cherry", "egg", "galic", "grape", "ham", "hambuger", "icecream", "kiwi", "lemon", "mushroom", "onion", "orange", "pea", "pizza", "pumpkin", "tomato", "waffle", "watermelon", "yam", "yogult", "Bear", "Cat", "Bunny" };

        void Start() {
            // If no root object named Main exists, main stays null and the cart never captures
            // anything.
            if(GameObject.Find("/Main")) {
                main = GameObject.Find("/Main").GetComponent<Main>();
            }
        }

        void Update() {

        }

        private void OnTriggerEnter(Collider other) {
            if(main == null) {
                return;
            }

            // Sharing a root means the collider is part of the cart's own hierarchy.
            if(gameObject.transform.root == other.transform.root) {
                return;
            }

            if(other.tag == "CafeFood") {
                return;
            }

            if(other.tag == "Toy") {
                return;
            }

            // Items in either hand of `Main.chcc[2]` are not pulled out of that grip.
            if(Main.chcc[2] && Main.chcc[2].holdItem != null && Main.chcc[2].holdItem == other.gameObject) {
                return;
            }
            if(Main.chcc[2] && Main.chcc[2].holdItem2 != null && Main.chcc[2].holdItem2 == other.gameObject) {
                return;
            }

            var character = other.transform.root.gameObject.GetComponent<Character>();
            if(character != null) {
                return;
            }

            for(int i = 0; i < target.Length; i++) {
                // The first matching name wins and the loop breaks.
                if(target[i] == other.name && other.GetComponent<Rigidbody>()) {
                    // Kinematic stops physics from moving the item away from the cart once it is
                    // parented.
                    other.GetComponent<Rigidbody>().isKinematic = true;
                    // Only the first of these collider types found is made a trigger; any other
                    // colliders on the item stay solid.
                    if(other.GetComponent<BoxCollider>()) {
                        other.GetComponent<BoxCollider>().isTrigger = true;
                    }
                    else if(other.GetComponent<CapsuleCollider>()) {
                        other.GetComponent<CapsuleCollider>().isTrigger = true;
                    }
                    else if(other.GetComponent<SphereCollider>()) {
                        other.GetComponent<SphereCollider>().isTrigger = true;
                    }
                    other.transform.SetParent(transform);
                    // The offset is up to 0.2 on each axis, so a center at y 0.5 places the item
                    // between 0.3 and 0.7.
                    other.transform.localPosition = center.transform.localPosition + new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f));
                    break;
                }
            }
        }

        /// <summary>
        /// Searches the object and its active descendants and returns the first whose name matches,
        /// or null if none does.
        /// </summary>
        private GameObject FindDeep2(GameObject self, string name) {
            var tfs = self.GetComponentsInChildren<Transform>();
            foreach(var tf in tfs) {
                if(tf.name == name) {
                    return tf.gameObject;
                }
            }

            return null;
        }
    }
}
