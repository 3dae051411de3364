/*
 * Attaches a picked-up object to this character by reparenting it and giving it a fixed local
 * pose. An object named "tray" takes an early path that fills tray-specific fields and positions
 * two grip children under it. Every other object goes through one shared path. First it is cut
 * loose from the character's own hierarchy when it is that hierarchy's root. Then its Rigidbody is
 * made kinematic and a box or capsule collider becomes a trigger, where present. Finally its exact
 * name is matched against one of two pose tables, chosen by the model field. The tray and cart
 * paths write the same grip fields, so whichever of them ran last owns those fields.
 */
using UnityEngine;

namespace Yandere
{
    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Expects a non-null object; ob.name is read before any other check, so null throws at
        /// once. Names are compared with ==, which is exact and case-sensitive. An instance renamed
        /// by Instantiate to end in "(Clone)" therefore matches no entry and takes the default pose
        /// of whichever table applies. Nothing is returned; the effect is the new parent, the local
        /// pose and, for some names, changes to character fields.
        /// </summary>
        public void itemEquipRightHand(GameObject ob)
        {
            // The tray is handled completely inside this block and returns early. It therefore
            // skips the root detach, the collider change and both pose tables below, and its
            // colliders are never turned into triggers. Its kinematic flag is set inside this
            // block instead.
            if (ob.name == "tray")
            {
                // 食べ物の乗ったお盆
                fastFoodTray = ob;
                // 親をキャラに
                fastFoodTray.transform.parent = gameObject.transform;

                // trayの設定
                fastFoodTray.transform.localPosition = new Vector3(0f, 1.210f, 0.360f);
                // The tray hangs off the character's own transform rather than a hand bone, so it
                // follows the whole body. Assigning transform.parent keeps the tray's world scale,
                // and only position and rotation are overwritten here.
                fastFoodTray.transform.localRotation = Quaternion.Euler(-90f, 90f, 0f);

                // trayのholdItemを設定
                holdItem = ob;
                // Only this branch fills holdItem and myTray, and both point at the same object as
                // fastFoodTray. The next statement reads the Rigidbody without a check, so a tray
                // object must carry a Rigidbody or that line throws.
                myTray = holdItem.GetComponent<tray>();

                // rigidbodyのisKinematicの設定
                holdItem.GetComponent<Rigidbody>().isKinematic = true;

                // グリップの設定

                BikeRightGrip = FindDeep(ob, "RightGrip");
                // Both grips are looked up under the tray itself and stored in the same fields the
                // cart branch uses, replacing any grips found for an earlier item.
                BikeLeftGrip = FindDeep(ob, "LeftGrip");

                // 右グリップ
                BikeRightGrip.transform.localPosition = new Vector3(0.023f, -0.176f, -0.086f);
                // Grip poses are local to each grip's own parent, so they move with the tray. Both
                // results are dereferenced without a null check, so the tray must contain children
                // found under both names.
                BikeRightGrip.transform.localRotation = Quaternion.Euler(0.227f, -86.600f, 85.260f);

                // 左グリップ
                BikeLeftGrip.transform.localPosition = new Vector3(0.016f, 0.183f, -0.056f);
                // Unlike the cart branch, the tray branch sets rotation as well as position for
                // both grips.
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(-11.800f, -89.100f, 85.619f);

                // This return keeps the tray from falling through to the general path. There it
                // would match no table entry and be parented to the right hand at that table's
                // default pose.
                return;
            }




            // When ob is the root of the character's hierarchy, the character currently sits
            // somewhere under ob. Parenting ob under one of its own descendants would form a
            // cycle, which Unity refuses, so the character is detached first.
            if (transform.root.gameObject == ob)
            {
                // Setting parent to null keeps the character's world pose, so it stays where it is
                // and only the link to ob is cut.
                transform.parent = null;

                // isBus is cleared only when the object's name equals busName. Detaching from a
                // root with any other name leaves isBus as it was, even when it is true.
                if (isBus) if (ob.name == busName) isBus = false;
            }

            // The check uses Unity's implicit bool conversion on the component, so objects without
            // a Rigidbody are skipped. Making it kinematic stops physics from moving the object
            // away from the transform it is about to follow.
            if (ob.GetComponent<Rigidbody>()) ob.GetComponent<Rigidbody>().isKinematic = true;
            // At most one collider is touched. A BoxCollider takes priority, and a CapsuleCollider
            // changes only when no BoxCollider exists. Other collider types, or a second collider
            // of either type, stay solid. As a trigger the held object no longer produces
            // collisions.
            if (ob.GetComponent<BoxCollider>()) ob.GetComponent<BoxCollider>().isTrigger = true;
            else if (ob.GetComponent<CapsuleCollider>()) ob.GetComponent<CapsuleCollider>().isTrigger = true;

            // Most entries use this right-hand bone. Exceptions: bow goes to playerLeftHand; bag,
            // bag2, bag3, Ski and shield to playerTorso; Anbumask, Anbumask2 and Rock to
            // playerHead; cart to the character's own transform.
            GameObject hand = playerRightHand;


            // UpdateStatusName is called for these two names in both tables, and it runs before
            // the object is reparented below.
            if (ob.name == "Anbumask" || ob.name == "Anbumask2") UpdateStatusName();


            // Model values 2 and 3 share the first table; every other value, including 0 or
            // negative numbers, uses the second. The tables differ in membership as well as
            // numbers. Racket, Flail, the three healthMask names and trumpet appear only in the
            // second, and PoliceCap only in the first. An item missing from the active table falls
            // to that table's default pose.
            if (model == 2 || model == 3)
            {
                if (ob.name == "Wand")
                {
                    // Every entry follows this pattern. SetParent with one argument keeps world
                    // position, rotation and scale by recomputing the local values. The local
                    // position and rotation are then overwritten, so the final pose comes only
                    // from these numbers. Local scale still adapts to the new parent's scale; only
                    // M4_Rifle sets its own.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0813f, 0.1389f, 0.0113f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(12.890f, 7.890f, 12.656f));

                }
                else if (ob.name == "Halberd")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.227f, 0.916f, -0.156f);
                    // Euler angles outside the range of plus or minus 180 are accepted and wrap.
                    // An X of -256.7 gives the same rotation as -256.7 + 360 = 103.3.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-256.7f, 278.600f, 305f));

                }
                else if (ob.name == "deckbrush")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.8f, 0.2f, -0.44f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-71.200f, -227.2f, 111.5f));

                }
                else if (ob.name == "bow")
                {
                    // bow is the only item in this table placed on the left hand, which is why it
                    // bypasses the hand variable.
                    ob.transform.SetParent(playerLeftHand.transform);
                    ob.transform.localPosition = new Vector3(0.0659f, 0.0164f, 0.0294f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(76.570f, -5.866f, 09.963f));

                }
                else if (ob.name == "TeddyBear")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.149f, -0.380f, -0.009f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                }
                else if (ob.name == "scarf")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.096f, -0.430f, -0.009f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                }
                else if (ob.name == "Neko01" || ob.name == "Neko02" || ob.name == "Neko03")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.5221f, 0.0211f, 0.0361f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, -91.290f, -65.7f));

                }
                else if (ob.name == "cart")
                {

                    // グリップ発見
                    BikeRightGrip = FindDeep(ob, "RightGrip");
                    // The cart reuses the grip fields the tray branch fills, replacing any earlier
                    // grips. Both grips must exist under the cart, because they are dereferenced
                    // below without a check.
                    BikeLeftGrip = FindDeep(ob, "LeftGrip");

                    // cartの設定
                    ob.transform.SetParent(transform);
                    // The cart is parented to the character's own transform rather than a bone.
                    // Its pose and grip positions are identical in both tables, so cart placement
                    // does not depend on model.
                    ob.transform.localPosition = new Vector3(0f, 0.037f, 0.810f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                    // グリップの設定
                    BikeLeftGrip.transform.localPosition = new Vector3(-0.183f, 1.100f, -0.537f);
                    // Only grip positions are set here, so each grip keeps whatever local rotation
                    // it already has under the cart.
                    BikeRightGrip.transform.localPosition = new Vector3(0.179f, 1.100f, -0.531f);

                }
                else if (ob.name == "ZomOyaji_head")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(1.130f, -1.400f, -0.027f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 037.2f));

                }
                else if (ob.name == "Shovel")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.224f, 0.631f, 0.077f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(109.800f, -65.680f, 55.700f));

                }
                else if (ob.name == "WaterCan")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.128f, -0.113f, -0.0497f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-157.6f, -105.300f, -83.400f));

                }
                else if (ob.name == "bag")
                {
                    // The bag, bag2, bag3, Ski and shield entries all hang on playerTorso, so they
                    // follow the upper body instead of a hand.
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.387f, -0.087f, -0.238f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(5.420f, -172.180f, -88.500f));

                }
                else if (ob.name == "bag2")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.253f, -0.156f, -0.029f);
                    // An X of -184.8 wraps to -184.8 + 360 = 175.2.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-184.800f, 88.250f, 77.58f));

                }
                else if (ob.name == "bag3")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.0447f, -0.0909f, -0.1841f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-95.1f, 103.824f, -16.734f));

                }
                else if (ob.name == "Ski")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.012f, 0.0300f, -0.195f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-83.6f, -29.600f, 39.06f));

                }
                else if (ob.name == "shield")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(-0.119f, 0.173f, 0.176f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-38.4f, -5.310f, -88.140f));

                }
                else if (ob.name == "Rock")
                {
                    // Rock goes on playerHead here. In the second table it also goes on the head,
                    // but one unit up on Y with no rotation.
                    ob.transform.SetParent(playerHead.transform);
                    ob.transform.localPosition = new Vector3(-0.940f, 0.280f, 0.190f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));

                }
                else if (ob.name == "notepc")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.235f, 0.293f, 0.237f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-4.30f, 155.600f, -8.29f));

                }
                else if (ob.name == "Sword")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.062f, -0.049f, -0.015f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-81.4f, -131f, -74.2f));

                }
                else if (ob.name == "chair")
                {
                    // chair and Chair are separate entries with identical numbers because the name
                    // test is case-sensitive; any other capitalisation falls to the default.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.226f, 0.652f, 0.113f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-179.8f, 165.500f, -5.175f));

                }
                else if (ob.name == "Chair")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.226f, 0.652f, 0.113f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-179.8f, 165.500f, -5.175f));

                }
                else if (ob.name == "Knife")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.1224f, 0.1f, 0.013f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-26.2f, -189.600f, 76.6f));

                }
                else if (ob.name == "Axe")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.197f, 0.24f, -0.04f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-6.7f, -200f, 75.29f));

                }
                else if (ob.name == "Bat" || ob.name == "Bat2")
                {
                    // Bat and Bat2 share one pose; any other variant name falls to the default
                    // branch.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.155f, 0.393f, -0.03f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(77.15f, 93.2f, -197.1f));

                }
                else if (ob.name == "tacticKnife")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.091f, 0.106f, -0.06f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-26.2f, -189.600f, 76.6f));

                }
                else if (ob.name == "katana")
                {
                    // katana and Claymore use the same position and rotation in this table but
                    // different ones in the second table.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0709f, -0.25f, -0.052f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-95.7f, 180f, 0f));

                }
                else if (ob.name == "Claymore")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0709f, -0.25f, -0.052f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-95.7f, 180f, 0f));

                }
                else if (ob.name == "UZI")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0176f, 0.0177f, -0.0133f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(004.730f, -096f, -9.89f));

                }
                else if (ob.name == "Revolver")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.1036f, 0.0382f, -0.0071f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(262.7f, 141.4f, 227.7f));

                }
                else if (ob.name == "Pistol")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0513f, 0.0098f, -0.0184f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(6.120f, -082.9f, -13.06f));

                }
                else if (ob.name == "flamegun")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.129f, -0.0505f, -0.0048f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(18f, -60.45f, 9.980f));

                }
                else if (ob.name == "M4_Rifle")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0354f, 0.0093f, -0.0236f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(22.200f, 289f, 6.926f));
                    // M4_Rifle is the only item whose local scale is forced, to 0.9 on every axis
                    // in both tables. Every other item keeps the scale SetParent leaves, which
                    // preserves its world size.
                    ob.transform.localScale = new Vector3(0.900f, 0.900f, 0.900f);
                }
                else if (ob.name == "Ak-47")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.183f, -0.02f, 0.022f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(22.200f, -071f, 6.926f));

                }
                else if (ob.name == "Shotgun")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.279f, -0.08f, 0.060f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(22.200f, -071f, 6.926f));

                }
                else if (ob.name == "Mk98")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.205f, 0.042f, 0.037f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-16.989f, 118.79f, -4.275f));

                }
                else if (ob.name == "Broom")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.094f, -0.0107f, -0.018f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-115f, 125.9f, -156.2f));

                }
                else if (ob.name == "Lighter")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0806f, -0.093f, -0.090f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-24.8f, 161.9f, -9.45f));

                }
                else if (ob.name == "RocketLauncher")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.169F, -0.217f, 0.0326f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-15f, -257.500f, -4.980f));

                }
                else if (ob.name == "syringe")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.089f, 0.1135f, -0.020f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(4.730f, -29.500f, 6.7f));
                }
                else if (ob.name == "PoliceCap")
                {
                    // PoliceCap has an entry only in this table. With any other model value it
                    // takes the second table's default right-hand pose.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.966f, -0.642f, -1.656f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(34.1f, -108.8f, -67.190f));
                }
                else if (ob.name == "Anbumask")
                {
                    // Anbumask has different poses in the two tables, so the same mask sits
                    // differently on the head depending on model.
                    ob.transform.SetParent(playerHead.transform);
                    ob.transform.localPosition = new Vector3(-0.0802f, -0.0175f, 0.0469f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-13.360f, -34.900f, 72.480f));
                }

                else if (ob.name == "Anbumask2")
                {
                    ob.transform.SetParent(playerHead.transform);
                    ob.transform.localPosition = new Vector3(1.507f, -0.41f, 0.703f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-12.659f, 341.62f, 076.44f));

                }
                else
                {

                    // Any name not listed in this table goes to the right hand at a small fixed
                    // offset with zero rotation. This is also where a misspelled or renamed item
                    // ends up.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(-0.0958f, 0.0068f, -0.0094f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                }

            }
            else
            {


                // This table serves every model value other than 2 and 3. It repeats most names
                // from the first table, with its own numbers.
                if (ob.name == "Anbumask")
                {
                    ob.transform.SetParent(playerHead.transform);
                    ob.transform.localPosition = new Vector3(-0.0442f, 0.0472f, 0.0306f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-27.76f, -71.390f, -3.690f));
                }
                else if (ob.name == "Anbumask2")
                {
                    ob.transform.SetParent(playerHead.transform);
                    ob.transform.localPosition = new Vector3(-0.897f, -1.501f, 0.212f);
                    // A Y of 288.61 equals 288.61 - 360 = -71.39, so Anbumask2 gets exactly the
                    // rotation of Anbumask above, while their positions differ.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-27.76f, 288.61f, -3.69f));
                }
                else if (ob.name == "Wand")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0653f, 0.3119f, 0.0283f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                }
                else if (ob.name == "Racket")
                {
                    // Racket, like Flail below, exists only in this table; with model 2 or 3 it
                    // takes the first table's default pose.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.081f, -0.068f, -0.126f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-16.11f, -0.003f, 0f));

                }
                else if (ob.name == "Flail")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.053f, -0.035f, 0.249f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-85.6f, 086.7f, 0f));

                }
                else if (ob.name == "Halberd")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.264f, 0.154f, 0.902f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-179f, 12.29f, 12.900f));

                }
                else if (ob.name == "deckbrush")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.069f, -0.074f, -1.019f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(32.115f, 97.38f, 91.23f));

                }
                else if (ob.name == "bow")
                {
                    ob.transform.SetParent(playerLeftHand.transform);
                    ob.transform.localPosition = new Vector3(-0.072f, -0.031f, 0.0314f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(13.032f, 9.1f, -150.05f));

                }
                else if (ob.name == "healthMask" || ob.name == "healthMask2" || ob.name == "healthMask3")
                {
                    // The three healthMask names share one entry on the right hand, not the head.
                    // No entry for them exists in the first table.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.130f, -1.424f, -0.031f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                }
                else if (ob.name == "TeddyBear")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.269f, -0.232f, -0.017f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(34.8f, 1.64f, 49.300f));

                }
                else if (ob.name == "scarf")
                {

                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.120f, -0.442f, 0.007f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                }
                else if (ob.name == "Neko01" || ob.name == "Neko02" || ob.name == "Neko03")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.1359f, -0.3404f, -0.1654f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, -65f, 0f));

                }
                else if (ob.name == "cart")
                {

                    // グリップ発見
                    BikeRightGrip = FindDeep(ob, "RightGrip");
                    // This cart entry is identical to the one in the first table, grips included.
                    BikeLeftGrip = FindDeep(ob, "LeftGrip");

                    // cartの設定
                    ob.transform.SetParent(transform);
                    ob.transform.localPosition = new Vector3(0f, 0.037f, 0.810f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

                    // グリップの設定
                    BikeLeftGrip.transform.localPosition = new Vector3(-0.183f, 1.100f, -0.537f);
                    BikeRightGrip.transform.localPosition = new Vector3(0.179f, 1.100f, -0.531f);
                }
                else if (ob.name == "trumpet")
                {
                    // trumpet, like Racket and Flail, is absent from the first table.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0287f, -0.0488f, 0.0835f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-0.12f, 93.92f, -77.04f));

                }
                else if (ob.name == "ZomOyaji_head")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(1.130f, -1.400f, -0.027f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 037.2f));

                }
                else if (ob.name == "WaterCan")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.16f, -0.07f, -0.075f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-15.8f, -90f, 18.280f));

                }
                else if (ob.name == "Shovel")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.22f, -0.0335f, 0.654f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0.624f, 190.5f, -70.1f));

                }
                else if (ob.name == "bag3")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0f, 0.090f, -0.150f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-90f, 90f, 00f));

                }
                else if (ob.name == "bag2")
                {
                    // bag2 here uses exactly the numbers the first table gives bag3. The order of
                    // the bag entries does not matter, since each name matches only one branch.
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.0447f, -0.0909f, -0.1841f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-95.1f, 103.824f, -16.734f));

                }
                else if (ob.name == "bag")
                {
                    ob.transform.SetParent(playerTorso.transform);

                    // Only bag's position depends on sex. The value 1 picks the first offset, and
                    // any other value, including 0, picks the second; the rotation is shared.
                    if (sex == 1) ob.transform.localPosition = new Vector3(0.311f, -0.197f, -0.0933f);
                    else ob.transform.localPosition = new Vector3(0.274f, -0.210f, -0.100f);

                    ob.transform.localRotation = Quaternion.Euler(new Vector3(26.900f, -87.600f, -5.36f));

                }
                else if (ob.name == "Ski")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(0.198f, 0.076f, -0.096f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-17.837f, 17.400f, -82.50f));

                }
                else if (ob.name == "shield")
                {
                    ob.transform.SetParent(playerTorso.transform);
                    ob.transform.localPosition = new Vector3(-0.216f, 0.065f, 0.200f);
                    // The shield's rotation here is a single turn about Y, while the first table
                    // turns it on all three axes.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, -039.5f, 0f));

                }
                else if (ob.name == "Rock")
                {
                    ob.transform.SetParent(playerHead.transform);
                    // Rock sits one unit up from the head bone with no rotation.
                    ob.transform.localPosition = new Vector3(0f, 1.000f, 0f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0, 0f, 0f));

                }
                else if (ob.name == "notepc")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.442f, 0.003f, 0.217f);
                    // A Y of -456.829 wraps to -456.829 + 360 = -96.829, so this is the same
                    // rotation as a Y of -96.829.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-43.558f, -456.829f, -37.477f));

                }
                else if (ob.name == "Sword")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0724f, -0.0093f, -0.049f);
                    // A Z of 191 equals 191 - 360 = -169.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 191f));
                }
                else if (ob.name == "chair")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.78f, 0.145f, -0.194f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-87.8f, 199.4f, -94.68f));

                }
                else if (ob.name == "Chair")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.78f, 0.145f, -0.194f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-87.8f, 199.4f, -94.68f));

                }
                else if (ob.name == "Knife")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.1132f, 0.0036f, 0.105f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(75f, -26.763f, 49.873f));

                }
                else if (ob.name == "Axe")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.095f, 0.009f, 0.315f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(52.637f, -64.62f, 24.749f));

                }
                else if (ob.name == "Bat" || ob.name == "Bat2")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.142f, 0.023f, 0.29f);
                    // A Y of 194.748 equals 194.748 - 360 = -165.252.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(12.706f, 194.748f, -103.3f));

                }
                else if (ob.name == "tacticKnife")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0673f, -0.0996f, 0.0761f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(53.932f, -78.283f, -15.862f));

                }
                else if (ob.name == "katana")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.036f, 0.008f, -0.252f);
                    // katana and Claymore get separate poses in this table, unlike the first.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(5.171f, 6.75f, -14.138f));
                }
                else if (ob.name == "Claymore")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0784f, -0.0177f, -0.056f);
                    // Claymore turns only about Z, by 70 degrees.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 070f));
                }
                else if (ob.name == "Mk98")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.2285f, 0.0125f, 0.0519f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(7.62f, -75.7f, -88.93f));

                }
                else if (ob.name == "UZI")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0283f, -0.0174f, 0.0198f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-12.449f, 93.23f, 83.08f));
                }
                else if (ob.name == "Revolver")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.1046f, -0.0042f, 0.0441f);
                    // A Z of 194.79 equals 194.79 - 360 = -165.21.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0.133f, 2.19f, 194.79f));

                }
                else if (ob.name == "Pistol")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0574f, -0.0114f, 0.0162f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-11.385f, 94.729f, 92.856f));
                }
                else if (ob.name == "flamegun")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.163f, -0.02f, -0.053f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-17.132f, 100.9f, 91f));
                }
                else if (ob.name == "M4_Rifle")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0441f, -0.0292f, -0.0016f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-19.291f, 101f, 83.984f));
                    // This is the same fixed 0.9 scale as in the first table, so the rifle's size
                    // does not depend on model while its pose does.
                    ob.transform.localScale = new Vector3(0.900f, 0.900f, 0.900f);
                }
                else if (ob.name == "Ak-47")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.218f, 0.029f, -0.01f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-14.221f, 105.561f, 082.50f));
                }
                else if (ob.name == "Shotgun")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.304f, 0.031f, -0.041f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-12f, 101.6f, 083.7f));

                }
                else if (ob.name == "Broom")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.261f, -0.164f, -0.255f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(-21.5f, -29f, 0f));

                }
                else if (ob.name == "Lighter")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.052f, -0.03f, -0.109f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(33f, -60f, -100f));

                }
                else if (ob.name == "RocketLauncher")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.1756f, 0.0233f, -0.1906f);
                    // The leading zeros are ordinary decimal literals. A Y of 285 equals 285 - 360
                    // = -75.
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(09.980f, 285f, -086f));

                }
                else if (ob.name == "syringe")
                {
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.0686f, -0.014f, 0.0181f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(072.3f, 0f, -106.6f));

                }
                else
                {
                    // This fallback offset differs from the first table's, so an unlisted item
                    // sits at a different right-hand position depending on model; rotation is zero
                    // in both.
                    ob.transform.SetParent(hand.transform);
                    ob.transform.localPosition = new Vector3(0.086f, -0.048f, 0.007f);
                    ob.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                }
            }
        }
    }
}
