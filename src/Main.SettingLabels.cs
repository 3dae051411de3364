/*
 * Rewrites the visible labels of menu buttons so they match the current settings held in env1 and
 * in fields of Main such as UImode, English, BloodOk, ZombieSpawn and noZombie. It also applies
 * some of those settings to the scene: it sets the screen resolution, turns light shadows and a
 * shadow mesh on or off, and clears the shadow and outline flags at the lowest quality level. The
 * work is split into blocks, one per top-level panel under the Canvas, and each block runs only
 * when its panel is found. The settings must be written before this runs, and it must be run again
 * after any setting changes, because labels are only updated here. Later blocks can depend on what
 * earlier ones write: the quality step changes env1.shadow and env1.outline before the outline and
 * shadow labels are built, and the chat block can change env1.chatRoomNo before the ghost block
 * reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Xml.Serialization;

namespace Yandere
{
    public partial class Main : MonoBehaviour
    {
        /// <summary>
        /// Every branch looks up its target by full scene path with GameObject.Find, which returns
        /// only active objects, so a panel that is hidden is skipped as a whole. Inside a found
        /// panel, each listed child path and its Text component must exist, because the result is
        /// used directly. For a discrete setting, any value outside the cases listed leaves that
        /// button's previous text in place rather than clearing it.
        /// </summary>
        void setButton()
        {
            // The Game panel holds just one toggle: Button8 is shown only when chat is on and
            // UImode is 0. Any other UImode hides it even with chat on, so the button follows both
            // settings.
            if (GameObject.Find ("/Canvas/Game")) {
				if (env1.chatOnOff && UImode == 0) {
                    GameObject.Find ("/Canvas/Game").transform.Find ("Button8").gameObject.SetActive (true);
				} else {
                    GameObject.Find ("/Canvas/Game").transform.Find ("Button8").gameObject.SetActive (false);
				}
            }
            // The SetupMenu block is the largest. It also holds the only scene changes in this
            // method: resolution, light shadows and the shadow mesh. Those changes happen only
            // while this panel is active.
            if (GameObject.Find("/Canvas/SetupMenu"))
            {
                // Only the car counts 0, 3, 5, 7, 10 and 15 have labels. A value such as 4 matches
                // no branch and keeps whatever the button showed before.
                if (env1.cars == 0)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 0";
                }
                else if (env1.cars == 3)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 3";
                }
                else if (env1.cars == 5)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 5";
                }
				else if (env1.cars == 7)
				{
					GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 7";
				}
				else if (env1.cars == 10)
				{
					GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 10";
				}
				else if (env1.cars == 15)
				{
					GameObject.Find("/Canvas/SetupMenu/Button56/Text").GetComponent<Text>().text = "汽車 15";
				}
                // These are exact float equality tests, so only a volume stored as exactly 0f, 1f,
                // 0.7f or 0.3f is matched. A value reached by arithmetic that lands near 0.7
                // without being exactly 0.7f keeps the old label.
                if (env1.vol1 == 0f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button17/Text").GetComponent<Text>().text = "ＢＧＭ:消音";
                }
                else if (env1.vol1 == 1f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button17/Text").GetComponent<Text>().text = "ＢＧＭ:100%";
                }
                else if (env1.vol1 == 0.7f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button17/Text").GetComponent<Text>().text = "ＢＧＭ:70%";
                }
                else if (env1.vol1 == 0.3f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button17/Text").GetComponent<Text>().text = "ＢＧＭ:30%";
                }

                // Sound effect volume uses the same four exact levels and the same exact matching
                // as the BGM label above, but it reads env1.vol2 and writes to Button52.
                if (env1.vol2 == 0f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button52/Text").GetComponent<Text>().text = "ＳＥ:消音";
                }
                else if (env1.vol2 == 1f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button52/Text").GetComponent<Text>().text = "ＳＥ:100%";
                }
                else if (env1.vol2 == 0.7f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button52/Text").GetComponent<Text>().text = "ＳＥ:70%";
                }
                else if (env1.vol2 == 0.3f)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button52/Text").GetComponent<Text>().text = "ＳＥ:30%";
                }
				// Any nonzero fpsMode counts as shown. The text after the line break is passed
				// through TL, while the prefix is a fixed string.
				if (env1.fpsMode == 0)
				{
					GameObject.Find ("/Canvas/SetupMenu/Button61/Text").GetComponent<Text> ().text = "Ｆｐｓ\n" + TL ("非表示");
				}
				else
				{
					GameObject.Find ("/Canvas/SetupMenu/Button61/Text").GetComponent<Text> ().text = "Ｆｐｓ\n" + TL ("表示");
				}


				// Both language branches write the same two strings, so this label depends only on
				// whether flyMode is 0.
				if (English) {
					if (env1.flyMode == 0) {
						GameObject.Find ("/Canvas/SetupMenu/Button60/Text").GetComponent<Text> ().text = "着地";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button60/Text").GetComponent<Text> ().text = "ＪＵＭＰ";
					}
				} else {
					if (env1.flyMode == 0) {
						GameObject.Find ("/Canvas/SetupMenu/Button60/Text").GetComponent<Text> ().text = "着地";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button60/Text").GetComponent<Text> ().text = "ＪＵＭＰ";
					}

				}
                // UImode is tested with three separate ifs rather than an else chain. Values other
                // than 0, 1 and 2 change nothing here.
                if (UImode == 0)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button59/Text").GetComponent<Text>().text = "ＵＩ ＯＮ";
                }
                if (UImode == 1)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button59/Text").GetComponent<Text>().text = "ＵＩ：１";
                }
                if (UImode == 2)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button59/Text").GetComponent<Text>().text = "ＵＩ：２";
                }
				// In English mode the middle line goes through TL, with fixed On/Off suffixes. The
				// other mode writes a fixed string for each state.
				if (English) {
					if (!env1.hairPsysics) {
						GameObject.Find ("/Canvas/SetupMenu/Button58/Text").GetComponent<Text> ().text = "Ｈａｉｒ\n" + TL ("物理演算") + "\nＯｆｆ";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button58/Text").GetComponent<Text> ().text = "Ｈａｉｒ\n" + TL ("物理演算") + "\nＯｎ";
					}

				} else {
					if (!env1.hairPsysics) {
						GameObject.Find ("/Canvas/SetupMenu/Button58/Text").GetComponent<Text> ().text = "髪物理\nＯｆｆ";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button58/Text").GetComponent<Text> ().text = "髪物理\nＯｎ";
					}
				}

                // Any axis value other than 0 shows the second pad label, not only 1.
                if (env1.axis == 0)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button25/Text").GetComponent<Text>().text = "Ｘｂｏｘ　Ｐａｄ";
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button25/Text").GetComponent<Text>().text = "ＰＳ４　Ｐａｄ";
                }

                // Only the values 0, 1 and 2 of vr have labels, and any other value leaves the old
                // text.
                if (vr == 0)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button26/Text").GetComponent<Text>().text = "ＶＲ ｘ１";
                }
                else if (vr == 1)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button26/Text").GetComponent<Text>().text = "ＶＲ ｘ２";
                }
                else if (vr == 2)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button26/Text").GetComponent<Text>().text = "ＶＲ ｘ４";
                }


                // BloodOk is a field of Main, while the next toggle reads env1.BloodOK2. The two
                // buttons are driven by separate flags.
                if (BloodOk)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button13/Text").GetComponent<Text>().text = TL("血液正常");
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button13/Text").GetComponent<Text>().text = TL("血液不正常");
                }
                if (env1.BloodOK2)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button37/Text").GetComponent<Text>().text = TL("赤い\nよごれ正常");
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button37/Text").GetComponent<Text>().text = TL("赤い\nよごれ不正常");
                }

                // In English mode the label is built from two TL pieces. In the other mode it is a
                // fixed three-line string with a leading line that the English text does not have.
                if (English) {
					if (!env1.maleOn) {
						GameObject.Find ("/Canvas/SetupMenu/Button62/Text").GetComponent<Text> ().text = TL ("女性キャラ") + "\n" + TL ("のみ使用する");
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button62/Text").GetComponent<Text> ().text = TL ("男性キャラ") + "\n" + TL ("も使用可能");
					}

				} else {
					if (!env1.maleOn) {
						GameObject.Find ("/Canvas/SetupMenu/Button62/Text").GetComponent<Text> ().text = "PC画面\n女性キャラ\nのみ使用する";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button62/Text").GetComponent<Text> ().text = "PC画面\n男性キャラ\nも使用可能";
					}
				}

                if (env1.chatOnOff)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button51/Text").GetComponent<Text>().text = TL("おしゃべり 有効");
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button51/Text").GetComponent<Text>().text = TL("おしゃべり 無効");
                }
                // ZombieSpawn is read from Main, not env1. The five levels 0 to 4 each get a
                // label, and the branch order does not matter because the values are distinct.
                if (ZombieSpawn == 1)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button21/Text").GetComponent<Text>().text = "ゾンビ生成 小";
                }
                else if (ZombieSpawn == 2)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button21/Text").GetComponent<Text>().text = "ゾンビ生成 中";
                }
                else if (ZombieSpawn == 3)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button21/Text").GetComponent<Text>().text = "ゾンビ生成 大";
                }
                else if (ZombieSpawn == 4)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button21/Text").GetComponent<Text>().text = "ゾンビ生成 極";
                }
                else if (ZombieSpawn == 0)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button21/Text").GetComponent<Text>().text = "ゾンビ生成 無";
                }
                // cameraSpeed is formatted with one decimal place, so 2 shows as "2.0". Both
                // language branches produce the same text.
                if (English) {
                    GameObject.Find("/Canvas/SetupMenu/Button36/Text").GetComponent<Text>().text = "カメラ回転\n速度 = " + env1.cameraSpeed.ToString("0.0");
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button36/Text").GetComponent<Text>().text = "カメラ回転\n速度 = " + env1.cameraSpeed.ToString("0.0");
                }
                if (env1.Fps)
                {
                    GameObject.Find("/Canvas/SetupMenu/Button38/Text").GetComponent<Text>().text = "一人称視点\n有効";
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button38/Text").GetComponent<Text>().text = "一人称視点\n無効";
                }

                // In English mode the on/off words come from TL on two lines. In the other mode a
                // fixed single-line phrase is used for each state.
                if (English) {
					if (env1.autoTalk) {
						GameObject.Find ("/Canvas/SetupMenu/Button42/Text").GetComponent<Text> ().text = TL ("自動会話") + "\n" + TL ("有効");
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button42/Text").GetComponent<Text> ().text = TL ("自動会話") + "\n" + TL ("無効");
					}

				} else {
					if (env1.autoTalk) {
						GameObject.Find ("/Canvas/SetupMenu/Button42/Text").GetComponent<Text> ().text = "話してくる";
					} else {
						GameObject.Find ("/Canvas/SetupMenu/Button42/Text").GetComponent<Text> ().text = "話してこない";
					}

				}

                // Neither branch uses TL here. Both write fixed strings and differ only in
                // wording.
                if (English) {
                    if (env1.autoCam)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button45/Text").GetComponent<Text>().text = "自動カメラ 有効";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button45/Text").GetComponent<Text>().text = "自動カメラ 無効";
                    }

                }
                else
                {
                    if (env1.autoCam)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button45/Text").GetComponent<Text>().text = "自動カメラOn";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button45/Text").GetComponent<Text>().text = "自動カメラOff";
                    }

                }

                // The label uses >= thresholds, so any quality of 2 or more reads as the top level
                // and anything below 1, negatives included, reads as the lowest. The resolution
                // step further down uses exact equality instead.
                if (English) {
                    if (env1.quality >= 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = TL("高") + "\n" + TL("品質");
                    }
                    else if (env1.quality >= 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = TL("中") + "\n" + TL("品質");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = TL("低") + "\n" + TL("品質");
                    }

                }
                else
                {
                    if (env1.quality >= 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = "高画質";
                    }
                    else if (env1.quality >= 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = "中画質";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button43/Text").GetComponent<Text>().text = "低画質";
                    }

                }

                // polMax is appended through string concatenation, so its default ToString form is
                // shown. The non-English label adds a counter suffix after the number.
                if (English) {
                    GameObject.Find("/Canvas/SetupMenu/Button49/Text").GetComponent<Text>().text = TL("警察") + " " + env1.polMax;
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button49/Text").GetComponent<Text>().text = TL("警察") + " " + env1.polMax + "人";
                }
                // ghostMax is shown the same way as polMax above, with the same suffix rule for
                // the non-English label.
                if (English) {
                    GameObject.Find("/Canvas/SetupMenu/Button50/Text").GetComponent<Text>().text = TL("幽霊") + " " + env1.ghostMax;
                }
                else
                {
                    GameObject.Find("/Canvas/SetupMenu/Button50/Text").GetComponent<Text>().text = TL("幽霊") + " " + env1.ghostMax + "人";
                }
                // Uniform indexes 0 to 10 are labelled. 4 is translated as a single TL key with
                // its own line break, unlike the others, which join two TL pieces. An index above
                // 10 keeps the old text.
                if (English)
                {
                    if (env1.uniform == 0)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("夏服\n");
                    }

                    if (env1.uniform == 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("冬服\n");
                    }

                    if (env1.uniform == 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("ブレザー\n") + "1";
                    }
                    if (env1.uniform == 3)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("ブレザー\n") + "2";
                    }

                    if (env1.uniform == 4)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL( "女子\n夏冬mix");
                    }
                    if (env1.uniform == 5)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("ブレザー\n") + "3";
                    }
                    if (env1.uniform == 6)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("ブレザー\n") + "4";
                    }
                    if (env1.uniform == 7)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("ブレザー\n") + "5";
                    }
                    if (env1.uniform == 8)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("夏\nピンク");
                    }
                    if (env1.uniform == 9)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("冬\n白");
                    }
                    if (env1.uniform == 10)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = TL("女子") + "\n" + TL("冬\n白２");
                    }
                }
                else
                {

                    // The non-English table covers the same indexes 0 to 10 with fixed strings, so
                    // both tables must be kept in step when a uniform is added.
                    if (env1.uniform == 0)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n夏制服";
                    }

                    if (env1.uniform == 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n冬制服";
                    }

                    if (env1.uniform == 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\nブレザー1";
                    }

                    if (env1.uniform == 3)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\nブレザー2";
                    }

                    if (env1.uniform == 4)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n夏冬mix";
                    }

                    if (env1.uniform == 5)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\nブレザー3";
                    }

                    if (env1.uniform == 6)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\nブレザー4";
                    }

                    if (env1.uniform == 7)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\nブレザー5";
                    }
                    if (env1.uniform == 8)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n夏ピンク";
                    }
                    if (env1.uniform == 9)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n冬白";
                    }
                    if (env1.uniform == 10)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button54/Text").GetComponent<Text>().text = "女子\n冬白２";
                    }
                }

                // The second uniform table covers only indexes 0 to 7. A value of 8 to 10, which
                // is valid for the first table, leaves this label unchanged.
                if (English)
                {
                    if (env1.uniform2 == 0)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("夏服");
                    }
                    if (env1.uniform2 == 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("冬服");
                    }
                    if (env1.uniform2 == 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("ブレザー") + "1";
                    }
                    if (env1.uniform2 == 3)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("ブレザー") + "2";
                    }

                    if (env1.uniform2 == 4)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("夏冬mix");
                    }
                    if (env1.uniform2 == 5)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("ブレザー") + "3";
                    }
                    if (env1.uniform2 == 6)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("ブレザー") + "4";
                    }
                    if (env1.uniform2 == 7)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = TL("男子") + "\n" + TL("ブレザー") + "5";
                    }
                }
                else
                {
                    // The non-English table has the same 0 to 7 coverage as the English one above.
                    if (env1.uniform2 == 0)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\n夏制服";
                    }

                    if (env1.uniform2 == 1)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\n冬制服";
                    }

                    if (env1.uniform2 == 2)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\nブレザー1";
                    }

                    if (env1.uniform2 == 3)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\nブレザー2";
                    }

                    if (env1.uniform2 == 4)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\n夏冬mix";
                    }

                    if (env1.uniform2 == 5)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\nブレザー3";
                    }

                    if (env1.uniform2 == 6)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\nブレザー4";
                    }

                    if (env1.uniform2 == 7)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button55/Text").GetComponent<Text>().text = "男子\nブレザー5";
                    }
                }



                // Here quality changes the scene as well as the label. 2 restores the native
                // resolution, 0 switches to the low profile, and every other value, 1, 3 or a
                // negative, takes the last branch, which also restores native resolution.
                // Debug.Log writes a line on every call.
                if (env1.quality == 2)
                {
                    Debug.Log("high");
                    Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, true);
                }
                else if (env1.quality == 0)
                {
                    // The low profile forces shadows and outlines off in env1 before the outline
                    // and shadow label blocks below read them. Those blocks therefore always show
                    // the off state after this branch, and the shadow block rewrites the Button46
                    // text set here.
                    Debug.Log("low");
                    shadow.GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("/Canvas/SetupMenu/Button46/Text").GetComponent<Text>().text = "ｘ影無";
                    GameObject.Find("/Directional light").GetComponent<Light>().shadows = LightShadows.None;
                    env1.shadow = false;
                    env1.outline = false;
                    // setOutline is called after env1.outline is cleared, so it sees the off
                    // value.
                    setOutline();

                    // The scale shrinks the width to at most 1024 and keeps the aspect ratio. For
                    // 1920x1080, scale = 1024/1920 ≈ 0.5333, giving 1024x576. For a width of 1024
                    // or less, the scale is clamped to 1 and no change is made.
                    float scale;
                    scale = 1024.0f / Screen.width;
                    if (scale > 1.0f) scale = 1.0f;
                    int width = (int)(Screen.width * scale);
                    int height = (int)(Screen.height * scale);
                    // The test holds only when the scale is below 1. Once the screen is at most
                    // 1024 wide, later calls leave the resolution alone instead of repeating the
                    // switch.
                    if (Screen.width * scale < Screen.width)
                    {
                        Screen.SetResolution(width, height, true);
                    }
                }
                else
                {
                    // This branch is reached for quality 1 and for any value other than 0 or 2. It
                    // undoes a reduced resolution left by an earlier low-quality call.
                    Debug.Log("middle");
                    Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, true);
                }

                // The outline label is built after the quality step, so at quality 0 it always
                // takes the off branch.
                if (env1.outline)
                {
                    if (English)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button53/Text").GetComponent<Text>().text = TL("輪郭線") + " " + TL("有効");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button53/Text").GetComponent<Text>().text = TL("輪郭線") + " On";
                    }
                }
                else
                {
                    if (English)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button53/Text").GetComponent<Text>().text = TL("輪郭線") + " " + TL("無効");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button53/Text").GetComponent<Text>().text = TL("輪郭線") + " Off";
                    }
                }
                // The two states are exclusive. With shadows on, the light casts hard shadows and
                // the shadow mesh is hidden. With shadows off, the light casts none and the mesh
                // is shown in their place. This runs on every call, so it also re-applies the
                // state that the quality step forced.
                if (env1.shadow)
                {
                    shadow.GetComponent<MeshRenderer>().enabled = false;
                    GameObject.Find("/Directional light").GetComponent<Light>().shadows = LightShadows.Hard;
                    if (English)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button46/Text").GetComponent<Text>().text = TL("影") + " " + TL("あり");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button46/Text").GetComponent<Text>().text = TL("影") + " " + TL("あり");
                    }

                }
                else
                {
                    shadow.GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("/Directional light").GetComponent<Light>().shadows = LightShadows.None;
                    if (English)
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button46/Text").GetComponent<Text>().text = TL("影") + " " + TL("なし");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/SetupMenu/Button46/Text").GetComponent<Text>().text = TL("影") + " " + TL("なし");
                    }
                }

                // The zombie toggle reads the noZombie field of Main, not env1. The non-English
                // label adds an extra line.
                if (English) {
                    if (noZombie) {
                        GameObject.Find("/Canvas/SetupMenu/Button57/Text").GetComponent<Text>().text = TL("ゾンビ") + " " + TL("無効");
                    } else {
						GameObject.Find ("/Canvas/SetupMenu/Button57/Text").GetComponent<Text> ().text = TL ("ゾンビ") + " " + TL ("有効");
                    }

                } else {
                    if (noZombie) {
						GameObject.Find ("/Canvas/SetupMenu/Button57/Text").GetComponent<Text> ().text = TL ("ゾンビ") + " " + TL ("出現") + "\n" + TL ("無効");
                    } else {
						GameObject.Find ("/Canvas/SetupMenu/Button57/Text").GetComponent<Text> ().text = TL ("ゾンビ") + " " + TL ("出現") + "\n" + TL ("有効");
                    }

                }
            }
            // The chat panel label reflects the selected room. In English mode this block also
            // writes to the setting itself.
            if (GameObject.Find("/Canvas/Chat"))
            {
                if (English) {
					// In English mode room 1 is not offered, so it is reset to 0 and the label
					// falls through to the final default branch. The change persists in env1, so
					// later blocks and later calls see 0.
					if (env1.chatRoomNo == 1)
					{
						env1.chatRoomNo = 0;
					}

                    if (env1.chatRoomNo == 2)
                    {
                        GameObject.Find("/Canvas/Chat/Button (2)/Text").GetComponent<Text>().text = TL( "部屋") + ".1";
                    }
                    else if (env1.chatRoomNo == 3)
                    {
                        GameObject.Find("/Canvas/Chat/Button (2)/Text").GetComponent<Text>().text = TL("部屋") + ".2";
                    }
                    else if (env1.chatRoomNo == 4)
                    {
                        GameObject.Find("/Canvas/Chat/Button (2)/Text").GetComponent<Text>().text = TL("部屋") + ".3";
                    }
                    else
                    {
						GameObject.Find ("/Canvas/Chat/Button (2)/Text").GetComponent<Text> ().text = TL ("全世界");
                    }

                }
                else
                {
					// The non-English label indexes chatRoomName directly with chatRoomNo, so the
					// number must be a valid index into that array.
					GameObject.Find ("/Canvas/Chat/Button (2)/Text").GetComponent<Text> ().text = TL (env1.chatRoomName [env1.chatRoomNo]);
                }
            }

            // The ghost panel runs after the chat panel. In English mode with both panels active,
            // a room 1 has already been reset to 0, so the room-1 label below is never reached in
            // that case.
            if (GameObject.Find("/Canvas/Ghost"))
            {
                if (English) {
                    GameObject.Find("/Canvas/Ghost/Button/Text").GetComponent<Text>().text = TL("位置更新");
                }
                else
                {
                    GameObject.Find("/Canvas/Ghost/Button/Text").GetComponent<Text>().text = TL("位置更新");
                }

                // Rooms 2 to 4 are labelled as rooms 1 to 3. The English and non-English branches
                // differ only in the separator before the number, "." versus a space. Any number
                // not listed falls to the default label.
                if (English) {
                    if (env1.chatRoomNo == 1)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("自国");
                    }
                    else if (env1.chatRoomNo == 2)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + ".1";
                    }
                    else if (env1.chatRoomNo == 3)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + ".2";
                    }
                    else if (env1.chatRoomNo == 4)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + ".3";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("全世界");
                    }

                }
                else
                {
                    if (env1.chatRoomNo == 1)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("自国");
                    }
                    else if (env1.chatRoomNo == 2)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + " 1";
                    }
                    else if (env1.chatRoomNo == 3)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + " 2";
                    }
                    else if (env1.chatRoomNo == 4)
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("部屋") + " 3";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/Ghost/Button (1)/Text").GetComponent<Text>().text = TL("全世界");
                    }
                }
            }

            // The top menu shows the student count and the selected player model.
            if (GameObject.Find("/Canvas/TopMenu"))
            {
                if (English) {
                    // -1 stands for all students. Any other value is shown with 4 added, so a
                    // studentMax of 6 displays 10.
                    if (env1.studentMax == -1)
                    {
                        GameObject.Find("/Canvas/TopMenu/Button20/Text").GetComponent<Text>().text = TL("生徒数") + "\n" + TL("全員");
                    }
                    else
                    {
                        GameObject.Find("/Canvas/TopMenu/Button20/Text").GetComponent<Text>().text = TL("生徒数") + "\n" + (env1.studentMax + 4).ToString();
                    }
                }
                else
                {
                    if (env1.studentMax == -1)
                    {
                        GameObject.Find("/Canvas/TopMenu/Button20/Text").GetComponent<Text>().text = "生徒数\n全員";
                    }
                    else
                    {
                        GameObject.Find("/Canvas/TopMenu/Button20/Text").GetComponent<Text>().text = "生徒数\n" + (env1.studentMax + 4).ToString();
                    }
                }

                // Only sex 0 with model 0 to 3 gets a numbered label 1 to 4. Any other
                // combination, including sex 0 with a model of 4 or more, falls through to the
                // last label.
                if (env1.sex == 0 && env1.model == 0)
                {
                    GameObject.Find("/Canvas/TopMenu/Button18/Text").GetComponent<Text>().text = TL("女子") + "1";
                }
                else if (env1.sex == 0 && env1.model == 1)
                {
                    GameObject.Find("/Canvas/TopMenu/Button18/Text").GetComponent<Text>().text = TL("女子") + "2";
                }
                else if (env1.sex == 0 && env1.model == 2)
                {
                    GameObject.Find("/Canvas/TopMenu/Button18/Text").GetComponent<Text>().text = TL("女子") + "3";
                }
                else if (env1.sex == 0 && env1.model == 3)
                {
                    GameObject.Find("/Canvas/TopMenu/Button18/Text").GetComponent<Text>().text = TL("女子") + "4";
                }
                else
                {
                    GameObject.Find("/Canvas/TopMenu/Button18/Text").GetComponent<Text>().text = TL("男子");
                }
            }
        }
    }
}
