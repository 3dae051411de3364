/*
 * Nested enumerator classes give Character hand-written Unity coroutines. Each one keeps a step
 * number as its resume point. MoveNext runs the code for that step, sets current to what Unity
 * should wait on, and stores the next step. EventSystemRoutine clears a character's transient
 * links (cafe bookings, transform parents, icons, shop claims), picks a walking speed and a state
 * coroutine from character.state, then starts that coroutine and waits on it. EatRoutine and
 * EatTrayRoutine play an eating animation across timed waits and then change hunger, emotion,
 * power and hp. The routines with an owner field read it on every step, so it must be set before
 * the first MoveNext.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Yandere {
    public partial class Character : MonoBehaviour {
        private sealed partial class EmptyRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            private object current;
            /// <summary>
            /// Returns false on the first call, so a coroutine started with this instance ends at
            /// once without yielding anything.
            /// </summary>
            bool System.Collections.IEnumerator.MoveNext() { return false; }
            void System.IDisposable.Dispose() { }
            object System.Collections.Generic.IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }
            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.Collections.IEnumerator.Reset() {
                // Reset throws, so an instance cannot be rewound; running the behaviour again
                // needs a new instance.
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }
        }

        /// <summary>
        /// Brings the owner back to a consistent idle state and then launches the coroutine that
        /// matches character.state, rerouting some states first (lesson end, locker, gate). It
        /// stays alive while that coroutine runs so it can run the whole selection again when
        /// newGoalTanomu is raised.
        /// </summary>
        private sealed class EventSystemRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            /// <summary>
            /// Resume point. 0 starts from the top. 1 re-polls freeze. 2 and 3 resume after the
            /// lesson-end pause (the two language branches). 4 and 5 resume after the started state
            /// coroutine ends. It is set to -1 while a step runs, so an unexpected value falls to
            /// default and ends the routine.
            /// </summary>
            private int step;
            private object current;
            /// <summary>
            /// Read at the start of every MoveNext and dereferenced straight away in case 0, so it
            /// has to be assigned before Unity first advances the routine.
            /// </summary>
            public Character owner;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public EventSystemRoutine(int initialStep) {
                this.step = initialStep;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.IDisposable.Dispose() {
            }

            /// <summary>
            /// Each return true hands Unity a wait object in current. Each return false ends the
            /// routine. The code after the switch is shared: the flags below decide how much of it
            /// a resumed step skips.
            /// </summary>
            bool System.Collections.IEnumerator.MoveNext() {
                int num = this.step;
                Character character = this.owner;
                // resumeFreeze skips the one-time cleanup but repeats the freeze check.
                // resumeLesson skips everything down to the state-15 club routing, because the
                // lesson-end text and the intelligence bonus were already applied before the wait.
                bool resumeFreeze = false;
                bool resumeLesson = false;
                switch (num) {
                    default:
                        return false;
                    case 0:
                        this.step = -1;
                        // The temporary item is destroyed before any of the early exits below, so
                        // it is removed even when the routine ends without picking a new state.
                        if (character.tempItem != null) {
                            UnityEngine.Object.Destroy(character.tempItem);
                        }

                        // In mini game mode the four slots 0 to 3 of trumpGame.member are checked.
                        // If any of them holds this character's number, the routine ends and the
                        // character keeps its current routine untouched.
                        if (character.main.MiniGameMode >= 1) {
                            int index = 0;
                            while (index <= 3) {
                                if (character.main.trumpGame.member[index] == character.no) {
                                    return false;
                                }

                                ++index;
                            }
                        }

                        // Iced or rocked characters keep their state and routine. The routine ends
                        // without cleanup or selection.
                        if (character.isIced) {
                            return false;
                        }

                        if (character.isRocked) {
                            return false;
                        }

                        break;
                    case 1:
                        this.step = -1;
                        // Reached one frame after the freeze yield. Setting resumeFreeze goes
                        // straight back to the freeze test without repeating the cleanup.
                        resumeFreeze = true;
                        break;
                    case 2:
                        this.step = -1;
                        // Reached after the lesson-end wait in the English branch. state is still
                        // 15, so the shared code jumps to the club routing.
                        resumeLesson = true;
                        break;
                    case 3:
                        this.step = -1;
                        // The same resume for the other language branch. Steps 2 and 3 behave
                        // identically from here.
                        resumeLesson = true;
                        break;
                    case 4:
                        this.step = -1;
                        // Reached when the state coroutine started at the end has finished. The
                        // routine runs the whole reset and selection again only if newGoalTanomu
                        // was set while that coroutine ran. It was cleared just before starting,
                        // so otherwise the routine ends.
                        if (!character.newGoalTanomu) {
                            return false;
                        }

                        // Both flags stay false here, so a restart repeats the full cleanup
                        // exactly as step 0 does.
                        break;
                    case 5:
                        this.step = -1;
                        if (!character.newGoalTanomu) {
                            return false;
                        }

                        break;
                }

                // Everything inside this block is skipped on a lesson resume. That includes the
                // speed selection, so the speed picked before the wait is kept.
                if (!resumeLesson) {
                    if (!resumeFreeze) {
                        // Only type 0 characters have the Sanity parameter cleared. The idle
                        // crossfade uses zero duration, so the pose snaps with no blend.
                        if (character.anim != null && character.type == 0) {
                            character.anim.SetBool("Sanity", false);
                        }

                        if (character.anim != null) {
                            character.anim.CrossFade("idle", 0.0f);
                        }

                        character.wait = false;
                        // Clearing cafeState to 0 first matters for the loop below, which releases
                        // the chairs of any character whose cafeState is 0, and now that includes
                        // this one.
                        character.cafeOrder = string.Empty;
                        character.cafeState = 0;
                        character.cafeTargeted = -1;
                        int index1 = 0;
                        // Scans every cafe chair. A reservation survives only if the reserving
                        // character is still in a cafe state. Example: a chair with reserveNo 7
                        // where Main.chcc[7].cafeState is 0 is reset to -1. A reserveNo of -1 is
                        // skipped before indexing.
                        while (index1 < character.main.CafeChair.Length) {
                            chair component = character.main.CafeChair[index1].GetComponent<chair>();
                            if (component != null && component.reserveNo != -1 &&
                                Main.chcc[component.reserveNo].cafeState == 0) {
                                component.reserveNo = -1;
                            }

                            ++index1;
                        }

                        // Frees the chair this character last sat on, but only if the reservation
                        // is still in its own number, so another character's booking stays.
                        if (character.lastSittingChair != null &&
                            character.lastSittingChair.reserveNo == character.no) {
                            character.lastSittingChair.reserveNo = -1;
                        }

                        // && binds tighter than ||. The claim on main.clothes is dropped when
                        // nothing is held, or when the held item is neither ClothTicket nor
                        // ClothUndoTicket. Holding either ticket keeps the claim.
                        if (character.main.clothes == character.no && (character.holdItem == null ||
                            character.holdItem.name != "ClothTicket" &&
                            character.holdItem.name != "ClothUndoTicket")) {
                            character.main.clothes = -1;
                        }

                        // The same rule for main.barber, kept while the held item is HairTicket or
                        // HairUndoTicket.
                        if (character.main.barber == character.no && (character.holdItem == null ||
                            character.holdItem.name != "HairTicket" &&
                            character.holdItem.name != "HairUndoTicket")) {
                            character.main.barber = -1;
                        }

                        // The routine ends for dead or exiting characters, and for types 50 and
                        // above in any state except 22 and 36. Example: type 50 in state 0 ends
                        // here, while type 50 in state 22 carries on to get stateZombie.
                        if (character.type >= 50 && character.state != 22 && character.state != 36 || character.isDead || character.isExit) {
                            return false;
                        }
                    }

                    // While frozen, the routine yields null (one frame in Unity) and comes back
                    // through step 1. The cleanup above has already been done once and is not
                    // repeated.
                    if (character.freeze) {
                        this.current = null;
                        this.step = 1;
                        return true;
                    }

                    // The three expression icons are hidden so that no icon from the previous
                    // state stays on screen. Each is null-checked separately.
                    if (character.SmileImage != null) {
                        character.SmileImage.enabled =
                            false;
                    }

                    if (character.NamidaImage != null) {
                        character.NamidaImage.enabled =
                            false;
                    }

                    if (character.WarnImage != null) {
                        character.WarnImage.enabled =
                            false;
                    }

                    // The previous state coroutine is stopped before a new one is chosen. Without
                    // this, two state coroutines would drive the same character at once.
                    if (character.routine != null) {
                        character.StopCoroutine(character.routine);
                    }

                    character.routine = null;
                    character.transform.parent = null;
                    // Leaving ski mode only clears the flag; the parent was already detached
                    // above.
                    if (character.isSki) {
                        character.transform.parent = null;
                        character.isSki = false;
                    }

                    // Only the player character on a mobile is handled here. If it has a lover
                    // (lover >= 0), that character is detached, unfrozen and has SitDown cleared,
                    // so it does not stay seated on something the player left.
                    if (character.no == character.playerNo && character.isMobile) {
                        character.transform.parent = null;
                        character.isMobile = false;
                        character.mobileNo = -1;
                        if (character.lover >= 0) {
                            Main.ch[character.lover].transform.parent = null;
                            Main.chcc[character.lover].freeze = false;
                            Main.chcc[character.lover].anim.SetBool("SitDown", false);
                        }
                    }

                    // Main.chcc[2].isStraddle holds a character number. If it names this
                    // character, the link is broken on both sides and wait is cleared again.
                    if (Main.chcc[2].isStraddle == character.no) {
                        character.transform.parent = null;
                        Main.chcc[2].isStraddle = -1;
                        character.wait = false;
                    }

                    // Pitching is cancelled unless the character stays in state 51, the state that
                    // maps to stateBaseBallClub below.
                    if (character.main.pitcherNo == character.no && character.state != 51) {
                        character.anim.SetBool("Pitcher", false);
                        character.main.pitcherNo = -1;
                    }

                    // goalBias is zero unless one of the rules below sets it. For the listed
                    // states it is an offset toward a point from getEscapePos(position, 1.5f).
                    character.goalBias = Vector3.zero;
                    if (character.state == 20 || character.state == 21 || character.state == 45 || character.state == 43 || character.state == 46 ||
                        character.state == 44 || character.state == 9 || character.state == 10 || character.state == 23 || character.state == 25 ||
                        character.state == 29 || character.state == 4 || character.state == 18 || character.state == 38 || character.state == 31 ||
                        character.state == 37) {
                        int index2 = 0;
                        // Up to 100 samples are taken, keeping the first offset longer than 0.7.
                        // If every sample is shorter, the last one stays.
                        while (index2 < 100) {
                            character.goalBias =
                                character.getEscapePos(character.transform.position, 1.5f) - character.transform.position;
                            if (character.goalBias.magnitude > 0.7f) {
                                break;
                            }

                            ++index2;
                        }
                    }

                    // In free time with a goal index but no goal object, a nearby point from
                    // getEscapePos(1f) is sampled the same way, with a 0.3 length threshold.
                    if (character.state == 0 && character.goalNo >= 0 && character.goal == null) {
                        int index2 = 0;
                        while (index2 < 100) {
                            character.goalBias =
                                character.getEscapePos(1f) -
                                    character.transform.position;
                            if (character.goalBias.magnitude > 0.3f) {
                                break;
                            }

                            ++index2;
                        }
                    }

                    if (character.isCommunicate) {
                        character.stopTaklingEachOther();
                    }

                    // Speed starts at 1 and is overwritten by the per-state rules below. Because
                    // type 50 and above is applied last, it always wins with 0.7 before the random
                    // and sex multipliers.
                    character.speed = 1f;
                    // State 49 gets its routine here, ahead of the speed rules. It falls through
                    // the rest of the mapping untouched.
                    if (character.state == 49) {
                        character.routine = character.stateInBox();
                    }

                    if (character.state == 11 && character.type == 0) {
                        character.speed = 4f;
                    }

                    if (character.state == 11 && character.type == 1) {
                        character.speed = 4.2f;
                    }

                    if (character.state == 16) {
                        // State 16 gets a random base speed between 1 and 3.6, so each shop trip
                        // moves at its own pace.
                        character.speed = Random.Range(1f, 3.6f);
                    }

                    if (character.state == 26) {
                        character.speed = Random.Range(0.7f, 1.8f);
                    }

                    if (character.state == 18) {
                        character.speed = 2f;
                    }

                    if (character.state == 37) {
                        character.speed = 3f;
                    }

                    if (character.state == 3) {
                        character.speed = 4f;
                    }

                    // In state 4, type 45 is the one exception and moves at 1.5 instead of 4.
                    if (character.state == 4 && character.type != 45) {
                        character.speed = 4f;
                    }

                    if (character.state == 4 && character.type == 45) {
                        character.speed = 1.5f;
                    }

                    if (character.state == 1) {
                        character.speed = 3.5f;
                    }

                    if (character.state == 2) {
                        character.speed = 3.5f;
                    }

                    if (character.state == 20) {
                        character.speed = 2.5f;
                    }

                    if (character.state == 21) {
                        character.speed = 2.5f;
                    }

                    if (character.state == 5) {
                        character.speed = 3.5f;
                    }

                    if (character.state == 7) {
                        character.speed = Random.Range(1f, 1.8f);
                    }

                    if (character.state == 8) {
                        character.speed = Random.Range(1f, 1.8f);
                    }

                    if (character.state == 0) {
                        character.speed = Random.Range(0.6f, 1.4f);
                    }

                    if (character.state == 38) {
                        character.speed = 1.8f;
                    }

                    if (character.state == 39) {
                        character.speed = 2.5f;
                    }

                    if (character.state == 40) {
                        character.speed = 3f;
                    }

                    if (character.type >= 50) {
                        character.speed = 0.7f;
                    }

                    // Worked example: state 3 gives 4. A random factor of 1.1 makes 4.4, sex 1
                    // gives 4.84, and crouching halves that to 2.42.
                    character.speed = character.speed * Random.Range(0.9f, 1.2f);
                    if (character.sex == 1) {
                        character.speed = character.speed * 1.1f;
                    }

                    if (character.isCrouch) {
                        character.speed = character.speed * 0.5f;
                    }

                    // From here each state number maps to its coroutine by assignment only. The
                    // routine is started once, at the end. States with no mapping leave routine
                    // null and are handled by the fallback further down.
                    if (character.state == 54) {
                        character.routine = character.stateBarber();
                    }

                    if (character.state == 55) {
                        character.routine = character.stateClothes();
                    }

                    if (character.state == 37) {
                        character.routine = character.stateMensToilet();
                    }

                    if (character.state == 38) {
                        character.routine = character.stateLibrary();
                    }

                    if (character.state == 39) {
                        character.routine = character.stateCouncil();
                    }

                    if (character.state == 40) {
                        character.routine = character.stateSea();
                    }

                    if (character.state == 30) {
                        character.routine = character.stateAllSchoolMeetings();
                    }

                    if (character.state == 31) {
                        character.routine = character.statePhysicalMeasure();
                    }

                    if (character.state == 12) {
                        character.routine = character.stateGotoSchool();
                    }

                    if (character.state == 11) {
                        character.routine = character.stateGotoClassRoom();
                        // For states 11, 16, 13, 18, 26, 3, 4, 21 and 20, calcPath runs right
                        // after the routine is assigned.
                        character.calcPath();
                    }

                    if (character.state == 0) {
                        character.routine = character.stateFreeTime();
                    }

                    if (character.state == 7) {
                        character.routine = character.stateGotoGate();
                    }

                    if (character.state == 16) {
                        character.routine = character.stateGotoShop();
                        character.calcPath();
                    }

                    if (character.state == 13) {
                        character.routine = character.stateAfterSchool();
                        character.calcPath();
                    }

                    if (character.state == 18) {
                        character.routine = character.stateGotoToilet();
                        character.calcPath();
                    }

                    if (character.state == 26) {
                        character.routine = character.stateGotoShop2();
                        character.calcPath();
                    }

                    if (character.state == 1) {
                        character.routine = character.stateEscape();
                    }

                    if (character.state == 2) {
                        character.routine = character.stateEscape2();
                    }

                    if (character.state == 3) {
                        character.routine = character.stateGotoAccident();
                        character.calcPath();
                    }

                    if (character.state == 4) {
                        character.routine = character.stateGotoCapture();
                        character.calcPath();
                    }

                    if (character.state == 5) {
                        character.routine = character.stateLocker();
                    }

                    if (character.state == 6) {
                        character.routine = character.stateLocker2();
                    }

                    if (character.state == 9) {
                        character.routine = character.stateTennisClub();
                    }

                    if (character.state == 10) {
                        character.routine = character.stateSwimmingClub();
                    }

                    if (character.state == 23) {
                        character.routine = character.stateGameClub();
                    }

                    if (character.state == 25) {
                        character.routine = character.statekarateClub();
                    }

                    if (character.state == 29) {
                        character.routine = character.stateBaskeClub();
                    }

                    if (character.state == 45) {
                        character.routine = character.stateCookingClub();
                    }

                    if (character.state == 43) {
                        character.routine = character.stateMusicClub();
                    }

                    if (character.state == 46) {
                        character.routine = character.stateGardeningClub();
                    }

                    if (character.state == 44) {
                        character.routine = character.stateSoccerClub();
                    }

                    if (character.state == 51) {
                        character.routine = character.stateBaseBallClub();
                    }

                    if (character.state == 21) {
                        character.routine = character.stateCall();
                        character.calcPath();
                    }

                    if (character.state == 20) {
                        character.routine = character.stateFollowMe();
                        character.calcPath();
                    }

                    if (character.state == 22) {
                        character.routine = character.stateZombie();
                    }

                    if (character.state == 36) {
                        character.routine = character.stateZombie2();
                    }

                    if (character.state == 24) {
                        character.routine = character.stateHome();
                    }

                    if (character.state == 32) {
                        character.routine = character.stateHome2();
                    }

                    if (character.state == 28) {
                        character.routine = character.stateAttack();
                    }

                    if (character.state == 34) {
                        character.routine = character.stateCafe();
                    }

                    if (character.state == 35) {
                        character.routine = character.stateCafeMaid();
                    }

                    if (character.state == 41) {
                        character.routine = character.stateBad();
                    }

                    if (character.state == 42) {
                        character.routine = character.stateReimu();
                    }

                    if (character.state == 47) {
                        character.routine = character.stateBasement();
                    }

                    if (character.state == 48) {
                        character.routine = character.stateCatchBall();
                    }

                    if (character.state == 50) {
                        character.routine = character.stateCleanSchool();
                    }

                    if (character.state == 52) {
                        character.routine = character.stateShrine();
                    }

                    if (character.state == 53) {
                        character.routine = character.stateSadouClub();
                    }

                    // The same lesson-end logic exists in both branches, differing only in the
                    // talk text. Which branch runs depends on Main.English.
                    if (Main.English) {
                        // State 14: a type 1 character shows a closing line. A type 0 character
                        // within 2 units of its own desk gets +5 inteli. Either way it moves to
                        // free time at once.
                        if (character.state == 14) {
                            if (character.type == 1) {
                                character.showTalkText("我将结束\n我的讲座.");
                            }

                            if (character.type == 0 && Vector3.Distance(character.transform.position, character.getMyDesk(character.no).transform.position) <=
                                2f) {
                                character.showTalkText(
                                    "我们完了.");
                                character.pointText(
                                    "+5 inteligence", Color.white);
                                character.inteli = character.inteli + 5f;
                            }

                            character.state = 0;
                            character.routine = character.stateFreeTime();
                        }

                        // State 15: a type 0 character at its desk gets the bonus and then pauses.
                        // Any other character, or one further than 2 units away, continues with
                        // state 15 to the club routing without a pause.
                        if (character.state == 15) {
                            if (character.type == 1) {
                                character.showTalkText("今天就到此为止了.");
                            }

                            if (character.type == 0 &&
                                Vector3.Distance(character.transform.position, character.getMyDesk(character.no).transform.position) <= 2f) {
                                character.showTalkText("我们终于完成了.");
                                character.pointText("+5 inteligence",
                                    Color.white);
                                character.inteli = character.inteli + 5f;
                                // The pause lasts Random.Range(2, 5) seconds divided by
                                // Main.speed4. Example: a draw of 4 with speed4 2 waits 2 seconds.
                                // Resuming at step 2 sets resumeLesson.
                                this.current = new WaitForSeconds(Random.Range(2f, 5f) / Main.speed4);
                                this.step = 2;
                                return true;
                            }
                        }
                    } else {
                        if (character.state == 14) {
                            if (character.type == 1) {
                                character.showTalkText("今日はここまで");
                            }

                            if (character.type == 0 && Vector3.Distance(character.transform.position, character.getMyDesk(character.no).transform.position) <=
                                2f) {
                                character.showTalkText(
                                    "終わったあ");
                                character.pointText(
                                    "+5 inteligence", Color.white);
                                character.inteli = character.inteli + 5f;
                            }

                            character.state = 0;
                            character.routine = character.stateFreeTime();
                        }

                        if (character.state == 15) {
                            if (character.type == 1) {
                                character.showTalkText("本日の授業はここまで");
                            }

                            if (character.type == 0 &&
                                Vector3.Distance(character.transform.position, character.getMyDesk(character.no).transform.position) <= 2f) {
                                character.showTalkText("全部終わったあ！");
                                character.pointText("+5 inteligence",
                                    Color.white);
                                character.inteli = character.inteli + 5f;
                                // The same pause in this branch resumes at step 3, which behaves
                                // exactly like step 2.
                                this.current = new WaitForSeconds(Random.Range(2f, 5f) / Main.speed4);
                                this.step = 3;
                                return true;
                            }
                        }
                    }
                }

                // After the last lesson, clubNo picks the club activity. Clubs 1, 2, 4, 5 and 9
                // need their costume (cosNo); without it the character goes to state 5,
                // stateLocker. Clubs 3, 6, 7 and 8 need no costume. Any other clubNo goes to free
                // time.
                if (character.state == 15) {
                    // Sex 1 uses cosNo 2 as the costume for clubs 1, 4, 5 and 9, and cosNo 1 for
                    // club 2.
                    if (character.sex == 1) {
                        if (character.clubNo == 1 && character.cosNo == 2) {
                            character.state = 9;
                            character.routine = character.stateTennisClub();
                        } else if (character.clubNo == 2 && character.cosNo == 1) {
                            character.state = 10;
                            character.routine = character.stateSwimmingClub();
                        } else if (character.clubNo == 3) {
                            character.state = 23;
                            character.routine = character.stateGameClub();
                        } else if (character.clubNo == 4 && character.cosNo == 2) {
                            character.state = 25;
                            character.routine = character.statekarateClub();
                        } else if (character.clubNo == 5 && character.cosNo == 2) {
                            character.state = 29;
                            character.routine = character.stateBaskeClub();
                        } else if (character.clubNo == 6) {
                            character.state = 46;
                            character.routine = character.stateGardeningClub();
                        } else if (character.clubNo == 7) {
                            character.state = 43;
                            character.routine = character.stateMusicClub();
                        } else if (character.clubNo == 8) {
                            character.state = 45;
                            character.routine = character.stateCookingClub();
                        } else if (character.clubNo == 9 && character.cosNo == 2) {
                            character.state = 44;
                            character.routine = character.stateSoccerClub();
                        } else if (character.clubNo == 1 && character.cosNo != 2) {
                            character.state = 5;
                            character.routine = character.stateLocker();
                        } else if (character.clubNo == 2 && character.cosNo != 1) {
                            character.state = 5;
                            character.routine = character.stateLocker();
                        } else if (character.clubNo == 4 && character.cosNo != 2) {
                            character.state = 5;
                            character.routine = character.stateLocker();
                        } else if (character.clubNo == 5 && character.cosNo != 2) {
                            character.state = 5;
                            character.routine = character.stateLocker();
                        } else if (character.clubNo == 9 && character.cosNo != 2) {
                            character.state = 5;
                            character.routine = character.stateLocker();
                        } else {
                            character.state = 0;
                            character.routine = character.stateFreeTime();
                        }
                    } else if (character.clubNo == 1 && character.cosNo != 5) {
                        character.state = 5;
                        character.routine = character.stateLocker();
                    } else if (character.clubNo == 1 && character.cosNo == 5) {
                        character.state = 9;
                        character.routine = character.stateTennisClub();
                    } else if (character.clubNo == 2 && character.cosNo != 3) {
                        character.state = 5;
                        character.routine = character.stateLocker();
                    } else if (character.clubNo == 2 && character.cosNo == 3) {
                        character.state = 10;
                        character.routine = character.stateSwimmingClub();
                    } else if (character.clubNo == 3) {
                        character.state = 23;
                        character.routine = character.stateGameClub();
                    } else if (character.clubNo == 4 && character.cosNo != 11) {
                        character.state = 5;
                        character.routine = character.stateLocker();
                    } else if (character.clubNo == 4 && character.cosNo == 11) {
                        character.state = 25;
                        character.routine = character.statekarateClub();
                    } else if (character.clubNo == 5 && character.cosNo != 5) {
                        character.state = 5;
                        character.routine = character.stateLocker();
                    } else if (character.clubNo == 5 && character.cosNo == 5) {
                        character.state = 29;
                        character.routine = character.stateBaskeClub();
                    } else if (character.clubNo == 6) {
                        character.state = 46;
                        character.routine = character.stateGardeningClub();
                    } else if (character.clubNo == 7) {
                        character.state = 43;
                        character.routine = character.stateMusicClub();
                    } else if (character.clubNo == 8) {
                        character.state = 45;
                        character.routine = character.stateCookingClub();
                    } else if (character.clubNo == 9 && character.cosNo != 5) {
                        character.state = 5;
                        character.routine = character.stateLocker();
                    } else if (character.clubNo == 9 && character.cosNo == 5) {
                        character.state = 44;
                        character.routine = character.stateSoccerClub();
                    } else {
                        character.state = 0;
                        character.routine = character.stateFreeTime();
                    }
                }

                // A character at the locker with a nonzero taikuNo goes straight to that activity
                // if it already wears the matching costume, using the same costume table as above.
                // Any other value, including taikuNo 3 which has no branch, leaves state 5 and
                // stateLocker in place.
                if (character.state == 5 && character.taikuNo != 0) {
                    if (character.sex == 1) {
                        if (character.taikuNo == 1 && character.cosNo == 2) {
                            character.state = 9;
                            character.routine = character.stateTennisClub();
                        } else if (character.taikuNo == 2 && character.cosNo == 1) {
                            character.state = 10;
                            character.routine = character.stateSwimmingClub();
                        } else if (character.taikuNo == 4 && character.cosNo == 2) {
                            character.state = 25;
                            character.routine = character.statekarateClub();
                        } else if (character.taikuNo == 5 && character.cosNo == 2) {
                            character.state = 29;
                            character.routine = character.stateBaskeClub();
                        } else if (character.taikuNo == 6) {
                            character.state = 46;
                            character.routine = character.stateGardeningClub();
                        } else if (character.taikuNo == 7) {
                            character.state = 43;
                            character.routine = character.stateMusicClub();
                        } else if (character.taikuNo == 8) {
                            character.state = 45;
                            character.routine = character.stateCookingClub();
                        } else if (character.taikuNo == 9 && character.cosNo == 2) {
                            character.state = 44;
                            character.routine = character.stateSoccerClub();
                        }
                    } else if (character.taikuNo == 1 && character.cosNo == 5) {
                        character.state = 9;
                        character.routine = character.stateTennisClub();
                    } else if (character.taikuNo == 2 && character.cosNo == 3) {
                        character.state = 10;
                        character.routine = character.stateSwimmingClub();
                    } else if (character.taikuNo == 4 && character.cosNo == 11) {
                        character.state = 25;
                        character.routine = character.statekarateClub();
                    } else if (character.taikuNo == 5 && character.cosNo == 5) {
                        character.state = 29;
                        character.routine = character.stateBaskeClub();
                    } else if (character.taikuNo == 6) {
                        character.state = 46;
                        character.routine = character.stateGardeningClub();
                    } else if (character.taikuNo == 7) {
                        character.state = 43;
                        character.routine = character.stateMusicClub();
                    } else if (character.taikuNo == 8) {
                        character.state = 45;
                        character.routine = character.stateCookingClub();
                    } else if (character.taikuNo == 9 && character.cosNo == 5) {
                        character.state = 44;
                        character.routine = character.stateSoccerClub();
                    }
                }

                // State 8 has no entry in the mapping above and is resolved only here. A type 0
                // character out of uniform is sent to state 6, stateLocker2. Everyone else gets
                // stateGotoGate2.
                if (character.state == 8) {
                    if (character.type == 0 && !character.isUniform(character.no)) {
                        character.state = 6;
                        character.routine = character.stateLocker2();
                    } else {
                        character.routine = character.stateGotoGate2();
                    }
                }

                // A state of -1 is logged and replaced with free time, so the character still gets
                // a routine.
                if (character.state == -1) {
                    Debug.Log("state is -1 error");
                    character.state = 0;
                    character.routine = character.stateFreeTime();
                }

                // Cleared before the coroutine starts, so only a request raised while that
                // coroutine runs makes step 4 or 5 restart the selection.
                character.newGoalTanomu = false;
                // A null routine means the state had no mapping. The log lists the state name,
                // club, type and number. Types 50 and above then end without a routine; other
                // types fall back to free time.
                if (character.routine == null) {
                    Debug.Log("#" + character.no + " state" + (Character.StateName) character.state +
                        " clubNo=" + character.clubNo + "type=" + character.type + " no=" + character.no);
                    if (character.type >= 50) {
                        return false;
                    }

                    character.routine = character.stateFreeTime();
                    // Yielding the Coroutine returned by StartCoroutine makes Unity resume this
                    // routine only after that coroutine finishes.
                    this.current = character.StartCoroutine(character.routine);
                    this.step = 4;
                    return true;
                }

                // The normal path. Step 5 resumes exactly like step 4.
                this.current = character.StartCoroutine(character.routine);
                this.step = 5;
                return true;
            }

            /// <summary>
            /// Unity reads Current after each MoveNext that returns true. null waits one frame,
            /// WaitForSeconds waits its time, and a Coroutine waits until it ends.
            /// </summary>
            object System.Collections.Generic.IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.Collections.IEnumerator.Reset() {
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }
        }

        /// <summary>
        /// Eats the held food. The Eat trigger plays, a 2 second wait is followed by the eating
        /// sound, then a 4 second wait, then the stats change. Eating the ZomOyaji_head item turns
        /// a living character below type 50 into a zombie. A Pumpkin leads to a talk line and then
        /// kill.
        /// </summary>
        private sealed class EatRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            private int step;
            private object current;
            public Character owner;
            /// <summary>
            /// The name is copied before itemDelete removes the held item, because the later checks
            /// and steps still need it.
            /// </summary>
            private string itemName;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public EatRoutine(int initialStep) {
                this.step = initialStep;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.IDisposable.Dispose() {
            }

            bool System.Collections.IEnumerator.MoveNext() {
                int num = this.step;
                Character character = this.owner;
                switch (num) {
                    default:
                        return false;
                    case 0:
                        this.step = -1;
                        // If the held item is not food, the eating flag, item window and panel are
                        // reset before ending, so the character is not left stuck in the eating
                        // state.
                        if (!character.isFoods(character.holdItem)) {
                            character.isStateEat = false;
                            character.itemWindow = false;
                            character.PanelImage.enabled = false;
                            return false;
                        }

                        character.isStateEat = true;
                        character.anim.SetTrigger("Eat");
                        // Two seconds after the trigger, step 1 plays the sound, and after four
                        // more seconds step 2 applies the effects.
                        this.current = new WaitForSeconds(2f);
                        this.step = 1;
                        return true;
                    case 1:
                        this.step = -1;
                        character.EatOrDrinkSound();
                        this.current = new WaitForSeconds(4f);
                        this.step = 2;
                        return true;
                    case 2:
                        this.step = -1;
                        // The item is checked again because the hand may have changed during the 6
                        // second animation. If it is no longer food, nothing is consumed and the
                        // same reset runs.
                        if (!character.isFoods(character.holdItem)) {
                            character.isStateEat = false;
                            character.itemWindow = false;
                            character.PanelImage.enabled = false;
                            return false;
                        }

                        this.itemName = character.holdItem.name;
                        character.itemDelete();
                        character.isStateEat = false;
                        character.itemWindow = false;
                        character.PanelImage.enabled = false;
                        // hungry drops by 50 with a floor of 0, power rises by 30 with a cap of
                        // 100, and hp rises by 30 with a cap of hpMax. Example: hungry 30 becomes
                        // 0 and power 85 becomes 100. emotion gets +10 with no cap in this code.
                        character.hungry = character.hungry - 50f;
                        if (character.hungry < 0f) {
                            character.hungry = 0.0f;
                        }

                        character.pointText("-50hungry", Color.white);
                        character.emotion = character.emotion + 10f;
                        character.pointText("+10emotion", Color.yellow);
                        character.power = character.power + 30f;
                        if (character.power > 100f) {
                            character.power = 100f;
                        }

                        character.hp = character.hp + 30f;
                        if (character.hp > character.hpMax) {
                            character.hp = character.hpMax;
                        }

                        // The talk line depends on the eaten item and on Main.English.
                        // ZomOyaji_head gets its own line; every other food shares one.
                        if (this.itemName == "ZomOyaji_head") {
                            if (Main.English) {
                                character.showTalkText("不好吃");
                            } else {
                                character.showTalkText("まずい");
                            }
                        } else if (Main.English) {
                            character.showTalkText("好吃");
                        } else {
                            character.showTalkText("うまい");
                        }

                        // Only a living character below type 50 goes on to the zombie steps. Other
                        // eaters of this item fall through to the Pumpkin check, which fails, so
                        // the routine ends.
                        if (this.itemName == "ZomOyaji_head" && character.type < 50 && !character.isDead) {
                            this.current = new WaitForSeconds(4f);
                            this.step = 3;
                            return true;
                        }

                        break;
                    case 3:
                        this.step = -1;
                        // APPREHENDED is held for 5 seconds. Case 4 then clears it, resets
                        // murderNo to -1 and calls makeZombie with this character's number.
                        character.anim.SetBool("APPREHENDED", true);
                        this.current = new WaitForSeconds(5f);
                        this.step = 4;
                        return true;
                    case 4:
                        this.step = -1;
                        character.anim.SetBool("APPREHENDED", false);
                        character.murderNo = -1;
                        character.makeZombie(character.no);
                        return false;
                    // Reached 4 seconds after a Pumpkin was eaten. It shows a talk line and waits
                    // 2.5 seconds more before case 6.
                    case 5:
                        this.step = -1;
                        if (Main.English) {
                            character.showTalkText("胃痛");
                        } else {
                            character.showTalkText("お腹が痛い");
                        }

                        this.current = new WaitForSeconds(2.5f);
                        this.step = 6;
                        return true;
                    case 6:
                        this.step = -1;
                        // kill is called with the forward vector and the values 10 and 0. When the
                        // victim is the player, Main.isGameOver is set and GameOver0 runs.
                        character.kill(character.transform.forward, 10f, 0.0f);
                        if (character.no == character.playerNo) {
                            Main.isGameOver = true;
                            character.GameOver0();
                        }

                        return false;
                }

                // Only reached after eating finished in case 2 without the zombie path. Counting
                // from the Eat trigger, a Pumpkin kills after 2 + 4 + 4 + 2.5 = 12.5 seconds.
                if (this.itemName == "Pumpkin") {
                    this.current = new WaitForSeconds(4f);
                    this.step = 5;
                    return true;
                }

                return false;
            }

            object System.Collections.Generic.IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.Collections.IEnumerator.Reset() {
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }
        }

        /// <summary>
        /// Eats the food that sits on a held tray. The tray's food is equipped in the right hand,
        /// the same 2 + 4 second animation and sound play, and then hunger, emotion, power and hp
        /// change as in EatRoutine. The food object and the held item are then removed.
        /// </summary>
        private sealed class EatTrayRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            private int step;
            private object current;
            public Character owner;
            /// <summary>
            /// Kept across the waits so step 2 can destroy the tray's food object.
            /// </summary>
            private tray trayItem;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public EatTrayRoutine(int initialStep) {
                this.step = initialStep;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.IDisposable.Dispose() {
            }

            bool System.Collections.IEnumerator.MoveNext() {
                int num = this.step;
                Character character = this.owner;
                switch (num) {
                    default:
                        return false;
                    case 0:
                        this.step = -1;
                        // isStateEat is raised before the component check, and the no-tray path
                        // lowers it again together with the window and panel.
                        character.isStateEat = true;
                        this.trayItem = character.holdItem.GetComponent<tray>();
                        if (this.trayItem == null) {
                            character.isStateEat = false;
                            character.itemWindow = false;
                            character.PanelImage.enabled = false;
                            return false;
                        }

                        // The tray's food is put in the right hand so the animation shows it being
                        // eaten.
                        character.itemEquipRightHand(this.trayItem.food);
                        character.anim.SetTrigger("Eat");
                        this.current = new WaitForSeconds(2f);
                        this.step = 1;
                        return true;
                    case 1:
                        this.step = -1;
                        character.EatOrDrinkSound();
                        this.current = new WaitForSeconds(4f);
                        this.step = 2;
                        return true;
                    case 2:
                        this.step = -1;
                        // Stats change only if holdItem exists and is named tray. Otherwise the
                        // routine just resets the flags below.
                        if (character.holdItem != null &&
                            character.holdItem.name == "tray") {
                            character.hungry = character.hungry - 50f;
                            if (character.hungry < 0f) {
                                character.hungry = 0.0f;
                            }

                            character.pointText("-50hungry", Color.white);
                            character.emotion = character.emotion + 10f;
                            character.pointText("+10emotion", Color.yellow);
                            character.power = character.power + 30f;
                            if (character.power > 100f) {
                                character.power = 100f;
                            }

                            character.hp = character.hp + 30f;
                            if (character.hp > character.hpMax) {
                                character.hp = character.hpMax;
                            }

                            if (Main.English) {
                                character.showTalkText("好吃");
                            } else {
                                character.showTalkText("うまい");
                            }

                            // The food object is destroyed explicitly before itemDelete.
                            UnityEngine.Object.Destroy(this.trayItem.food);
                            character.itemDelete();
                        }

                        // These resets run on every exit from step 2, whether or not anything was
                        // eaten.
                        character.isStateEat = false;
                        character.itemWindow = false;
                        character.PanelImage.enabled = false;
                        return false;
                }
            }

            object System.Collections.Generic.IEnumerator<object>.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.Collections.IEnumerator.Reset() {
                throw new System.NotSupportedException();
            }

            object System.Collections.IEnumerator.Current {
                [System.Diagnostics.DebuggerHiddenAttribute]
                get { return this.current; }
            }
        }

        private sealed partial class EmptyOwnedRoutine : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable {
            /// <summary>
            /// Stored by the constructor, but MoveNext ignores it and always returns false, so any
            /// instance ends on its first step.
            /// </summary>
            private int step;
            private object current;
            public Character owner;

            [System.Diagnostics.DebuggerHiddenAttribute]
            public EmptyOwnedRoutine(int initialStep) {
                this.step = initialStep;
            }

            [System.Diagnostics.DebuggerHiddenAttribute]
            void System.IDisposable.Dispose() {
            }
            /// <summary>
            /// Both Current getters return the same field, so the generic and non-generic views of
            /// the enumerator always agree.
            /// </summary>
            object System.Collections.Generic.IEnumerator<object>.Current { get { return this.current; } }
            object System.Collections.IEnumerator.Current { get { return this.current; } }
            bool System.Collections.IEnumerator.MoveNext() { return false; }
            void System.Collections.IEnumerator.Reset() { throw new System.NotSupportedException(); }
        }
    }
}
