/*
 * Puts a character onto one of several numbered vehicles. It re-finds named marker children on the
 * vehicle, places them at fixed local offsets, can seat the lover, and parents both characters to
 * the vehicle. It also rigs the right hand with joints to drag another character's body part, and
 * drops or deletes held items. Smaller helpers sell food from a machine, push balls and run an
 * endless wandering coroutine. The marker fields (BikeRightGrip, gravity, BikeLookAt, foot, wheel)
 * and ridingLover are shared across vehicles, so each ride overwrites them. dragConnect needs
 * playerRightHandSetJoint to have run first, because it writes to the CharacterJoint that method
 * adds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;


namespace Yandere
{

    public partial class Character : MonoBehaviour
    {
        /// <summary>
        /// Looks up mobiles[no2] and makes sure its CharacterController is enabled, then records
        /// isMobile and mobileNo. One branch per index (0, 1, 2, 3, 4, 5 or 7, 6) repoints the
        /// shared marker fields to that vehicle's children and writes hard-coded offsets. An index
        /// outside these cases skips marker setup, and the character is only parented at the end.
        /// </summary>
        void mobileRide(int no2)
        {
            Mobile = mobiles[no2];
            MobileCC = Mobile.GetComponent<CharacterController>();
            MobileRb = Mobile.GetComponent<Rigidbody>();
            if (!MobileCC.enabled)
            {
                MobileCC.enabled = true;
            }
            isMobile = true;
            mobileNo = no2;
            // A negative loverNo means no lover, and every branch checks for >= 0 before seating
            // one.
            int loverNo = main.getLover(no);
            // Index 2 starts the se25 loop and sets up grips, gravity, look-at and foot markers
            // but takes no wheel nodes.
            if (no2 == 2)
            {
                playSoundLoop(main.se25);
                //Bike2
                BikeRightGrip = FindDeep(mobiles[2], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(0.582f, 0.929F, -0.658f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(4.996f, 0, 0));
                BikeLeftGrip = FindDeep(mobiles[2], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(0.359f, 0.903F, -0.633f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0, 0));
                gravity = FindDeep(mobiles[2], "gravity");
                gravity.transform.localPosition = new Vector3(0.469f, 0.783F, -1.049f);
                BikeLookAt = FindDeep(mobiles[2], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(0.652f, 1.175f, 0.856f);
                BikeRightFoot = FindDeep(mobiles[2], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(0.533f, 0.263f, -0.529f);
                BikeLeftFoot = FindDeep(mobiles[2], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(0.282f, 0.294f, -0.546f);
                // Lover seating follows the same steps in most branches: set wait and freeze,
                // parent under the vehicle so the lover follows it, place at a seat offset, then
                // stop coroutines on the lover's chcc entry.
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    // Only this branch disables the lover's agent before reparenting.
                    Main.chcc[loverNo].agent.enabled = false;
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(-0.1f, 0.5f, -1);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(2f, 0, 0));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Index 0 starts no sound loop. Besides the markers, it keeps PedalPivot, HandleSet
            // and two Cylinder nodes in BikePedal, BikeHandle, BikeZenrin and BikeKourin.
            if (no2 == 0)
            {
                //Bike
                BikePedal = FindDeep(mobiles[0], "PedalPivot");
                BikeHandle = FindDeep(mobiles[0], "HandleSet");
                BikeZenrin = FindDeep(mobiles[0], "Cylinder098");
                BikeKourin = FindDeep(mobiles[0], "Cylinder105");
                BikeRightGrip = FindDeep(mobiles[0], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(0.43f, 1.07F, 1.409f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(4.996f, 0, 0));
                BikeLeftGrip = FindDeep(mobiles[0], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(-0.56f, 1.032F, 1.444f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0, 0));
                gravity = FindDeep(mobiles[0], "gravity");
                gravity.transform.localPosition = new Vector3(-0.85f, 3.39F, -0.25f);
                BikeLookAt = FindDeep(mobiles[0], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(-0.042f, 1.021f, 3.409f);
                BikeRightFoot = FindDeep(mobiles[0], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(0.217f, -0.236f, 0.117f);
                BikeLeftFoot = FindDeep(mobiles[0], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(0.773f, -0.204f, -0.547f);
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0, -0.05f, -0.48f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(2f, 0, 0));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Index 1 stores its TireFront and TireBack nodes in the same BikeZenrin and
            // BikeKourin fields that index 0 uses.
            if (no2 == 1)
            {
                playSoundLoop(main.se25);
                //SpotMotor
                BikeZenrin = FindDeep(mobiles[1], "TireFront");
                BikeKourin = FindDeep(mobiles[1], "TireBack");
                BikeRightGrip = FindDeep(mobiles[1], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(1.065f, 2.55F, 1.370f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(4.7f, 26.18F, 0));
                BikeLeftGrip = FindDeep(mobiles[1], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(-1.25f, 2.62F, 1.42f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(22.8f, -1.6F, 0));
                gravity = FindDeep(mobiles[1], "gravity");
                gravity.transform.localPosition = new Vector3(0.02f, 2.235F, -1.45f);
                BikeLookAt = FindDeep(mobiles[1], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(-0.04f, 2.9f, 3.67f);
                BikeRightFoot = FindDeep(mobiles[1], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(0.52f, -0.35f, 0.120f);
                BikeLeftFoot = FindDeep(mobiles[1], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(-0.55f, -0.29f, 0.120f);
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    // The lover's sitting pose needs both the animator bool and the isSitdown
                    // flag, and this branch sets both.
                    Main.chcc[loverNo].anim.SetBool("SitDown", true);
                    Main.chcc[loverNo].isSitdown = true;
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0, -1.06f, -1.82f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(14, 0, 0));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Index 6 has the same layout as index 1, with smaller offsets and its own wheel
            // names.
            if (no2 == 6)
            {
                playSoundLoop(main.se25);
                //Scooter
                BikeZenrin = FindDeep(mobiles[6], "FrontWheel");
                BikeKourin = FindDeep(mobiles[6], "BackWheel");
                BikeRightGrip = FindDeep(mobiles[6], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(0.303f, 0.787F, 0.161f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(4.7f, 26.18F, 0));
                BikeLeftGrip = FindDeep(mobiles[6], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(-0.339f, 0.807f, 0.172f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(22.8f, -1.6F, 0));
                gravity = FindDeep(mobiles[6], "gravity");
                gravity.transform.localPosition = new Vector3(0.02f, 0.644F, -0.335f);
                BikeLookAt = FindDeep(mobiles[6], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(-0.04f, 0.704f, 0.644f);
                BikeRightFoot = FindDeep(mobiles[6], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(0.163f, 0.242f, 0.208f);
                BikeLeftFoot = FindDeep(mobiles[6], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(-0.161f, 0.219f, 0.143f);
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    Main.chcc[loverNo].anim.SetBool("SitDown", true);
                    Main.chcc[loverNo].isSitdown = true;
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0f, 0.0391f, -0.452f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(17.16f, -1.624f, -1.659f));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Index 3 fills the four car wheel fields (CarZenrinL/R, CarKourinL/R) instead of the
            // bike ones.
            if (no2 == 3)
            {
                playSoundLoop(main.se25);
                //Car4
                CarZenrinL = FindDeep(mobiles[3], "wheel_F_L_LOD2");
                CarZenrinR = FindDeep(mobiles[3], "wheel_F_R_LOD2");
                CarKourinL = FindDeep(mobiles[3], "wheel_B_L_LOD2");
                CarKourinR = FindDeep(mobiles[3], "wheel_B_R_LOD2");
                BikeRightGrip = FindDeep(mobiles[3], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(-0.176f, 0.414F, -0.128f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(-21, 24.81F, -38.98F));
                BikeLeftGrip = FindDeep(mobiles[3], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(-0.49f, 0.448F, -0.0559f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(-9.897f, 34.65F, 41.9f));
                gravity = FindDeep(mobiles[3], "gravity");
                gravity.transform.localPosition = new Vector3(-0.33f, 0.219F, -0.365f);
                BikeLookAt = FindDeep(mobiles[3], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(-0.357f, 0.850f, 1.083f);
                BikeRightFoot = FindDeep(mobiles[3], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(-0.279f, -0.303f, 0.218f);
                BikeLeftFoot = FindDeep(mobiles[3], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(-0.405f, -0.301f, 0.220f);
                // The rider sits in the car and copter branches, while on bikes the rider's
                // SitDown is left untouched.
                anim.SetBool("SitDown", true);
                isSitdown = true;
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    Main.chcc[loverNo].isSitdown = true;
                    Main.chcc[loverNo].anim.SetBool("SitDown", true);
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0.306f, -0.491f, -0.071f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Indices 5 and 7 use the same child names and offsets, so one block serves both
            // through mobiles[no2]. Here the lover gets the SitDown animator bool but not
            // isSitdown, and no coroutine stop.
            if ((no2 == 5) || (no2 == 7))     //Car5, Yellow car
            {
                playSoundLoop(main.se25);
                CarZenrinL = FindDeep(mobiles[no2], "Wheel_L");
                CarZenrinR = FindDeep(mobiles[no2], "Wheel_R");
                CarKourinL = FindDeep(mobiles[no2], "Wheel_Back_L");
                CarKourinR = FindDeep(mobiles[no2], "Wheel_Back_R");
                BikeRightGrip = FindDeep(mobiles[no2], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(-0.275f, 0.544F, -0.472f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(-18.4f, 4.97F, -52F));
                BikeLeftGrip = FindDeep(mobiles[no2], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(-0.508f, 0.607F, -0.426f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(-30.59f, 31.5F, 8.67F));
                gravity = FindDeep(mobiles[no2], "gravity");
                gravity.transform.localPosition = new Vector3(-0.33f, 0.464F, -0.737f);
                BikeLookAt = FindDeep(mobiles[no2], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(-0.357f, 1.020f, 0.064f);
                BikeRightFoot = FindDeep(mobiles[no2], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(-0.222f, 0.111f, -0.012f);
                BikeLeftFoot = FindDeep(mobiles[no2], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(-0.375f, 0.119f, -0.075f);
                anim.SetBool("SitDown", true);
                isSitdown = true;
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0.306f, -0.215f, -0.59f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    Main.chcc[loverNo].anim.SetBool("SitDown", true);
                }
            }
            // Index 4 loops se35 instead of se25 and keeps its two rotor nodes in BikeZenrin and
            // BikeKourin.
            if (no2 == 4)
            {
                playSoundLoop(main.se35);
                //Copter
                BikeRightGrip = FindDeep(mobiles[no2], "RightGrip");
                BikeRightGrip.transform.localPosition = new Vector3(0.25f, 1.52f, -0.92f);
                BikeRightGrip.transform.localRotation = Quaternion.Euler(new Vector3(-79, 111f, -5.6F));
                BikeLeftGrip = FindDeep(mobiles[no2], "LeftGrip");
                BikeLeftGrip.transform.localPosition = new Vector3(0.305f, 1.49f, -0.95f);
                BikeLeftGrip.transform.localRotation = Quaternion.Euler(new Vector3(-104f, -103.9f, -7.12F));
                gravity = FindDeep(mobiles[no2], "gravity");
                gravity.transform.localPosition = new Vector3(0.26f, 1.139F, -1.041f);
                BikeLookAt = FindDeep(mobiles[no2], "BikeLookAt");
                BikeLookAt.transform.localPosition = new Vector3(0.39f, 2.95f, -0.73f);
                BikeRightFoot = FindDeep(mobiles[no2], "RightFoot");
                BikeRightFoot.transform.localPosition = new Vector3(0.127f, 1.77f, -1.21f);
                BikeLeftFoot = FindDeep(mobiles[no2], "LeftFoot");
                BikeLeftFoot.transform.localPosition = new Vector3(0.3f, 1.82f, -1.21f);
                anim.SetBool("SitDown", true);
                isSitdown = true;
                BikeZenrin = FindDeep(mobiles[4], "Special_Forces_Helicopter_mainrotor8");
                BikeKourin = FindDeep(mobiles[4], "Special_Forces_Helicopter_backrotor8");
                AimWeaponOn();
                // weaponNo is written after AimWeaponOn, so it ends at 0 whatever that call set.
                weaponNo = 0;
                if (loverNo >= 0)
                {
                    ridingLover = loverNo;
                    Main.chcc[loverNo].wait = true;
                    Main.chcc[loverNo].freeze = true;
                    Main.chcc[loverNo].isSitdown = true;
                    Main.chcc[loverNo].anim.SetBool("SitDown", true);
                    Main.ch[loverNo].transform.SetParent(mobiles[no2].transform);
                    Main.ch[loverNo].transform.localPosition = new Vector3(0.161f, 0.869f, 1.512f);
                    Main.ch[loverNo].transform.localRotation = Quaternion.Euler(new Vector3(-16.6f, -6.1f, 1.765f));
                    Main.chcc[loverNo].StopAllCoroutines();
                }
            }
            // Parenting comes last and zeroes the local pose, so the character's origin sits on
            // the vehicle's origin and moves with it.
            gameObject.transform.SetParent(mobiles[no2].transform);
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        /// <summary>
        /// Adds a Rigidbody, a FixedJoint and a CharacterJoint to playerRightHand. The kinematic
        /// Rigidbody means physics will not move the hand, while bodies connected later are pulled
        /// by the joints. Twist is limited to -30..30 degrees and both swing limits are 0.
        /// </summary>
        void playerRightHandSetJoint()
        {
            playerRightHand.AddComponent(typeof(Rigidbody));
            playerRightHand.GetComponent<Rigidbody>().isKinematic = true;
            playerRightHand.AddComponent(typeof(FixedJoint));
            playerRightHand.AddComponent(typeof(CharacterJoint));
            playerRightHand.GetComponent<CharacterJoint>().axis = new Vector3(1, 0, 0);
            playerRightHand.GetComponent<CharacterJoint>().swingAxis = new Vector3(0, 0, 1);
            // Collision between the hand and the connected body is off. Projection is on, so the
            // joint snaps back when the solver lets it drift past its limits.
            playerRightHand.GetComponent<CharacterJoint>().enablePreprocessing = false;
            playerRightHand.GetComponent<CharacterJoint>().enableCollision = false;
            playerRightHand.GetComponent<CharacterJoint>().enableProjection = true;
            CharacterJoint joint = playerRightHand.GetComponent<CharacterJoint>();
            // SoftJointLimit is a struct and the property hands back a copy. The limit is
            // therefore changed on the copy by setJointLimit and assigned back, since editing the
            // copy alone would leave the joint unchanged.
            joint.lowTwistLimit = setJointLimit(joint.lowTwistLimit, -30);
            joint.highTwistLimit = setJointLimit(joint.highTwistLimit, 30);
            joint.swing1Limit = setJointLimit(joint.swing1Limit, 0);
            joint.swing2Limit = setJointLimit(joint.swing2Limit, 0);
        }

        /// <summary>
        /// Returns the given limit with its limit value set to a, turned from int to float. For
        /// example, -30 gives a limit of -30 degrees.
        /// </summary>
        SoftJointLimit setJointLimit(SoftJointLimit sjl, int a)
        {
            sjl.limit = a;
            return sjl;
        }

        /// <summary>
        /// Stores name in dragPart and searches for the part first with FindDeep2, then with
        /// FindDeep. The search runs under the mecanim object when the chcc entry has one,
        /// otherwise under the character. Before the part's body is connected to the hand's
        /// CharacterJoint, the part is made a trigger and the whole character is rotated and moved
        /// so that part lands on the hand.
        /// </summary>
        void dragConnect(int no2, string name)
        {
            Debug.Log("drag=" + name);
            dragPart = name;
            GameObject ob;
            if (Main.chcc[no2].mecanim == null)
            {
                ob = FindDeep2(Main.ch[no2], dragPart);
                if (ob == null)
                {
                    ob = FindDeep(Main.ch[no2], dragPart);
                }
            }
            else
            {
                ob = FindDeep2(Main.chcc[no2].mecanim, dragPart);
                if (ob == null)
                {
                    ob = FindDeep(Main.chcc[no2].mecanim, dragPart);
                }
            }
            Rigidbody targetBody = ob.GetComponent<Rigidbody>();
            if ((targetBody == null))
            {
                Debug.Log("dragConnect : rb=null error");
            }

            // Only one collider type is changed: a CapsuleCollider is checked first, and a
            // BoxCollider only when there is no capsule.
            if (ob.GetComponent<CapsuleCollider>())
            {   // 掴むと吹っ飛んじゃうから
                ob.GetComponent<CapsuleCollider>().isTrigger = true;
            }
            else if (ob.GetComponent<BoxCollider>())
            {
                ob.GetComponent<BoxCollider>().isTrigger = true;
            }
            // The dragged character takes this character's rotation and then turns 180 degrees
            // about its own z axis. Rotation has to come before the shift below, because turning
            // moves the part's world position.
            Main.ch[no2].transform.rotation = transform.rotation;
            Main.ch[no2].transform.Rotate(new Vector3(0f, 0f, 180f));
            // Shifts the whole character by hand minus part, so the part ends up exactly at the
            // hand. For example, with the hand at (1,1,0) and the part at (3,0,0), the character
            // moves by (-2,1,0).
            Main.ch[no2].transform.position += (playerRightHand.transform.position - ob.transform.position);
            playerRightHand.GetComponent<CharacterJoint>().connectedBody = targetBody;
        }

        /// <summary>
        /// A negative index means nothing is being dragged, so it returns. Otherwise it clears
        /// connectedBody on each joint that exists and frees all Rigidbody constraints on the
        /// dragged part.
        /// </summary>
        void dragDisConnect(int no2)
        {
            if (no2 < 0)
            {
                return;
            }
            if (playerRightHand.GetComponent<FixedJoint>())
            {
                playerRightHand.GetComponent<FixedJoint>().connectedBody = null;
            }
            if (playerRightHand.GetComponent<CharacterJoint>())
            {
                playerRightHand.GetComponent<CharacterJoint>().connectedBody = null;
            }

            // The part name comes from Main.chcc[no].dragPart. The lookup uses only FindDeep2
            // under Main.ch[no2], so if no part is found there its constraints stay as they were.
            GameObject ob = FindDeep2(Main.ch[no2], Main.chcc[no].dragPart);
            if (ob)
            {
                Rigidbody rb = ob.GetComponent<Rigidbody>();
                rb.constraints = RigidbodyConstraints.None;
            }
        }

        /// <summary>
        /// Passes this character's current hair, color, glasses and costume fields to
        /// main.setupHair under its own index no.
        /// </summary>
        void delayedChange()
        {
            main.setupHair(no, hairNo, rev, hairColor, eyeColor, megane, cosNo);
        }

        /// <summary>
        /// Returns true while this character is within 1 unit of the machine ob, even when nothing
        /// is bought, and false otherwise. The price is 120 money units. Below 120 only a message
        /// shows. Otherwise a prompt shows, and pressing A takes 120 and spawns the item. For
        /// example, money 150 becomes 30 after one purchase, while 119 only ever shows the message.
        /// </summary>
        bool autoBender(GameObject ob, string name)
        {
            float distance = Vector3.Distance(transform.position, ob.transform.position);
            if (distance < 1)
            {
                if (money < 120)
                {
                    if (Main.English)
                    {
                        showActionText1(name + ":金钱不足($1.2)");
                    }
                    else
                    {
                        showActionText1(name + ":所持金が足りない(120円)");
                    }
                }
                else
                {
                    if (Main.English)
                    {
                        showActionText1("(A)购买 " + name);
                    }
                    else
                    {
                        showActionText1("(A)" + name + "を買う");
                    }
                    if (main.buttonA())
                    {
                        playSound(main.se11);
                        money -= 120;
                        if (Main.English)
                        {
                            pointText("-$1.2", Color.red);
                        }
                        else
                        {
                            pointText("-120円", Color.red);
                        }
                        // The prefab is loaded from Resources under "foods/" plus the item name
                        // and spawned 0.5 units above the machine.
                        GameObject ob2 = Instantiate((GameObject)Resources.Load("foods/" + name), ob.transform.position + Vector3.up * 0.5f, Quaternion.identity);
                        // Unity adds "(Clone)" to instantiated names. Removing it lets name checks
                        // such as those in ItemDrop see the plain prefab name.
                        ob2.name = ob2.name.Replace("(Clone)", string.Empty);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Destroys the held item and clears the slot, where isItemHave -1 marks the slot as empty.
        /// With nothing held it returns at once.
        /// </summary>
        void itemDelete()
        {
            if (holdItem == null)
            {
                return;
            }
            Destroy(holdItem);
            holdItem = null;
            isItemHave = -1;
        }

        /// <summary>
        /// Sets off items by exact name: time bombs and mines get trigger set, and FireWorks gets a
        /// 5 timer. It then detaches the item and gives it back gravity and non-kinematic physics.
        /// The player character also leaves weapon aim mode.
        /// </summary>
        public void ItemDrop()
        {
            if (holdItem == null)
            {
                return;
            }

            if ((holdItem.name == "TimeBomb") || (holdItem.name == "BigTimeBomb"))
            {
                holdItem.GetComponent<TimeBomb>().trigger = true;
            }
            if ((holdItem.name == "Mine") || (holdItem.name == "BigMine"))
            {
                holdItem.GetComponent<Mime>().trigger = true;
            }
            if (holdItem.name == "FireWorks")
            {
                holdItem.GetComponent<FireWorks>().timer = 5;
            }
            holdItem.transform.parent = null;
            holdItem.GetComponent<Rigidbody>().useGravity = true;
            holdItem.GetComponent<Rigidbody>().isKinematic = false;
            // The else-if chain makes only the first collider found solid again, checking Box,
            // then Capsule, then Sphere.
            if (holdItem.GetComponent<BoxCollider>())
            {
                holdItem.GetComponent<BoxCollider>().isTrigger = false;
            }
            else if (holdItem.GetComponent<CapsuleCollider>())
            {
                holdItem.GetComponent<CapsuleCollider>().isTrigger = false;
            }
            else if (holdItem.GetComponent<SphereCollider>())
            {
                holdItem.GetComponent<SphereCollider>().isTrigger = false;
            }
            // Aim mode is turned off only for the player character; other characters keep theirs.
            if (isAimWeapon() && no == playerNo)
            {
                AimWeaponOff();
            }
            holdItem = null;
            isItemHave = -1;
        }

        /// <summary>
        /// Does the same for the second hold slot, but never touches aim mode, and it refreshes the
        /// status name once the slot is cleared.
        /// </summary>
        void ItemDrop2()
        {
            if (holdItem2 == null)
            {
                return;
            }

            if ((holdItem2.name == "TimeBomb") || (holdItem2.name == "BigTimeBomb"))
            {
                holdItem2.GetComponent<TimeBomb>().trigger = true;
            }
            if ((holdItem2.name == "Mine") || (holdItem2.name == "BigMine"))
            {
                holdItem2.GetComponent<Mime>().trigger = true;
            }
            if (holdItem2.name == "FireWorks")
            {
                holdItem2.GetComponent<FireWorks>().timer = 5;
            }
            holdItem2.transform.parent = null;
            holdItem2.GetComponent<Rigidbody>().useGravity = true;
            holdItem2.GetComponent<Rigidbody>().isKinematic = false;
            if (holdItem2.GetComponent<BoxCollider>())
            {
                holdItem2.GetComponent<BoxCollider>().isTrigger = false;
            }
            else if (holdItem2.GetComponent<CapsuleCollider>())
            {
                holdItem2.GetComponent<CapsuleCollider>().isTrigger = false;
            }
            else if (holdItem2.GetComponent<SphereCollider>())
            {
                holdItem2.GetComponent<SphereCollider>().isTrigger = false;
            }
            holdItem2 = null;
            isItemHave2 = -1;
            UpdateStatusName();
        }

        /// <summary>
        /// Random.Range with int arguments leaves out the upper bound, so the forward impulse on
        /// ball2 is a whole number from 13 to 17. Each hit clears isCrouch.
        /// </summary>
        void punch()
        {
            playSound(main.se27);
            float f2 = UnityEngine.Random.Range(13, 18);
            ball2.GetComponent<Rigidbody>().AddForce(transform.forward * f2, ForceMode.Impulse);
            isCrouch = false;
        }

        /// <summary>
        /// ball gets a forward impulse of 5 to 7 plus an upward one of 1 to 3, both whole numbers.
        /// For example, f=6 and f2=2 push along forward*6 + up*2.
        /// </summary>
        void kick()
        {
            playSound(main.se27);
            float f = UnityEngine.Random.Range(5, 8);
            float f2 = UnityEngine.Random.Range(1, 4);
            ball.GetComponent<Rigidbody>().AddForce(transform.forward * f + Vector3.up * f2, ForceMode.Impulse);
            isCrouch = false;
        }

        /// <summary>
        /// For ball3, Range(3, 4) with ints always gives 3, so only the upward part, 2 to 5,
        /// varies.
        /// </summary>
        void kick2()
        {
            playSound(main.se27);
            float f = UnityEngine.Random.Range(3, 4);
            float f2 = UnityEngine.Random.Range(2, 6);
            ball3.GetComponent<Rigidbody>().AddForce(transform.forward * f + Vector3.up * f2, ForceMode.Impulse);
            isCrouch = false;
        }

        /// <summary>
        /// Plays the same se27 sound as punch and the kicks, but applies no force.
        /// </summary>
        void punchSound()
        {
            playSound(main.se27);
        }

        /// <summary>
        /// An endless wander loop that moves the transform directly at speed 1. It returns only
        /// when stopped from outside, for example by StopAllCoroutines as the ride code does for a
        /// lover. Goals are random offsets of -10..9 on x and z, since the int Range leaves out 10.
        /// On reaching a goal it sometimes idles before choosing the next one.
        /// </summary>
        IEnumerator stateInBox()
        {
            speed = 1.0f;
            goalPos = transform.position + (new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
            for (int i = 0; i < 100; i++)
            {
                if (Physics.Linecast(transform.position, goalPos, out hit, 0))
                {
                    goalPos = transform.position + (new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
                }
                else
                {
                    break;
                }
            }
            while (true)
            {
                yield return null;
                // While wait is set, the animator speed is held at 0 and nothing moves. Two extra
                // yielded frames slow down how often the flag is checked.
                if (wait)
                {
                    anim.SetFloat("speed", 0);
                    yield return null;
                    yield return null;
                }
                else
                {
                    // A goal counts as reached within 0.6 units on the flat offset.
                    if ((!wait) && (Vector3.Distance(goalPos, transform.position) < 0.6f))
                    {
                        // A roll from 0 to 1000 below 200 gives about a 20% chance to idle.
                        if (UnityEngine.Random.Range(0f, 1000f) < 200f)
                        {
                            // timer is a field counting down by frame time for 4 to 15 seconds.
                            // wait is not checked while it runs.
                            timer = UnityEngine.Random.Range(4f, 15f);
                            anim.SetFloat("speed", 0);
                            while (timer > 0)
                            {
                                timer -= Time.deltaTime;
                                yield return null;
                            }
                        }
                        goalPos = transform.position + (new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
                        for (int i = 0; i < 100; i++)
                        {
                            // Layer mask 1 selects only layer 0. A goal whose line is blocked
                            // there is redrawn, and after 100 redraws the last one is kept.
                            if (Physics.Linecast(transform.position, goalPos, out hit, 1))
                            {
                                goalPos = transform.position + (new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)));
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    if (!wait)
                    {
                        // The animation speed and the forward step use the same speed *
                        // Main.speed2 * Main.speed4 product, so the animation keeps pace with the
                        // motion. Turning uses speed alone.
                        anim.SetFloat("speed", speed * Main.speed2 * Main.speed4);
                        // 向き変える
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(goalPos - transform.position), speed * Time.deltaTime);
                        // 向いてる方向に進む
                        transform.position += transform.forward * speed * Main.speed2 * Main.speed4 * Time.deltaTime;
                    }
                }
            }
        }
    }
}
