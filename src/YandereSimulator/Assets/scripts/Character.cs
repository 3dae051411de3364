/*
 * Builds a per-character status text and starts conversations between characters. information0
 * reads the shared Main.chcc record at an index and assembles a multi-line string in one of three
 * language branches, chosen by Main.Spanish first, then Main.English, else the Japanese default;
 * information writes that string into this.Text. talkNearest picks a target, asks the target's
 * Talkable whether it will talk with this character, then opens the talk through startTalk or
 * startTalk2 on both sides. startTalk sets the talking state, the timer2 cooldown and
 * lastCommunicateNo, which Talkable and Talkable2 later read to refuse repeat or early talks;
 * Talkable2 differs from Talkable by showing a spoken refusal through showTalkText.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Yandere
{
	public partial class Character : MonoBehaviour
	{
		/// <summary>
		/// Returns the status text for character no2 by appending one field after another to text;
		/// prefix only holds the text built so far so string.Concat can add several parts in one
		/// call.
		/// </summary>
		private string information0(int no2)
		{
			// A negative index yields an empty string, so information clears the panel instead of
			// indexing Main.chcc.
			if (no2 < 0)
			{
				return string.Empty;
			}
			// The Max indices point into this character's reputation array, and a negative index
			// means none; its eval then stays 0, which later fails the "above 10" test and prints
			// the none line (loveMaxNo = -1 gives loveEval 0, and 0 <= 10 selects none).
			int loveMaxNo = Main.chcc[no2].LoveMaxNo;
			int lovedMaxNo = Main.chcc[no2].LovedMaxNo;
			float loveEval = 0f;
			float lovedEval = 0f;
			if (loveMaxNo >= 0)
			{
				loveEval = Main.chcc[no2].reputation[loveMaxNo];
			}
			if (lovedMaxNo >= 0)
			{
				lovedEval = Main.chcc[no2].reputation[lovedMaxNo];
			}
			// Same lookup for the hate side; a missing index leaves 0, and 0 >= -5 prints the none
			// line.
			int hateMaxNo = Main.chcc[no2].HateMaxNo;
			int hatedMaxNo = Main.chcc[no2].HatedMaxNo;
			float hateEval = 0f;
			float hatedEval = 0f;
			if (hateMaxNo >= 0)
			{
				hateEval = Main.chcc[no2].reputation[hateMaxNo];
			}
			if (hatedMaxNo >= 0)
			{
				hatedEval = Main.chcc[no2].reputation[hatedMaxNo];
			}
			// A negative lover adds no lover line in any branch.
			int lover = Main.chcc[no2].lover;
			string text = string.Empty;
			string prefix;
			// Spanish is tested before English, so if both flags are set the Spanish branch is
			// used; with neither set the Japanese branch runs.
			if (Main.Spanish)
			{
				text = this.getName(no2) + "的信息\n\n";
				// Type 0 shows a 1-based number (index 0 prints #1) and the class; this part has
				// no newline, because the club block below closes the line.
				if (Main.chcc[no2].type == 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"#",
						no2 + 1,
						" Class ",
						this.getMyClassNo(no2),
						string.Empty
					});
				}
				// Type codes are separate ifs, so a type that matches none of them adds no role
				// line.
				if (Main.chcc[no2].type == 1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"Maestro class",
						this.getMyClassNo(no2),
						"\n"
					});
				}
				if (Main.chcc[no2].type == 2)
				{
					text += "Clerk\n";
				}
				if (Main.chcc[no2].type == 3)
				{
					text += "Principal\n";
				}
				if (Main.chcc[no2].type == 4)
				{
					text += "Nurse\n";
				}
				if (Main.chcc[no2].type == 5)
				{
					text += "Lecture\n";
				}
				if (Main.chcc[no2].type == 44)
				{
					text += "Hairdresser\n";
				}
				// An unlisted clubNo adds no club text, but the closing newline at the end of this
				// block is still written.
				if (Main.chcc[no2].type == 0)
				{
					if (Main.chcc[no2].clubNo == 0)
					{
						text += " Club:none";
					}
					if (Main.chcc[no2].clubNo == 1)
					{
						text += " Club:Tennis";
					}
					if (Main.chcc[no2].clubNo == 2)
					{
						text += " Club:Swimming";
					}
					if (Main.chcc[no2].clubNo == 3)
					{
						text += " Club:Game";
					}
					if (Main.chcc[no2].clubNo == 4)
					{
						text += " Club:Karate";
					}
					if (Main.chcc[no2].clubNo == 5)
					{
						text += " Club:Baske";
					}
					if (Main.chcc[no2].clubNo == 100)
					{
						text += " Presidente";
					}
					if (Main.chcc[no2].clubNo == 101)
					{
						text += " Secretaria";
					}
					if (Main.chcc[no2].clubNo == 102)
					{
						text += " Tesorero";
					}
					if (Main.chcc[no2].clubNo == 110)
					{
						text += " comite de seguridad";
					}
					// Each leaders slot from 1 to 9 is compared separately; slot 0 is not checked,
					// and a character stored in several slots gets the tag once per slot.
					if (this.main.leaders[1] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[2] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[3] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[4] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[5] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[6] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[7] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[8] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[9] == no2)
					{
						text += "(Leader)";
					}
					text += "\n";
				}
				// Stats use one decimal place, while hp and hpMax below are rounded to whole
				// numbers with "0".
				text = text + "Inteligencia:" + Main.chcc[no2].inteli.ToString("0.0") + " ";
				text = text + "Poder:" + Main.chcc[no2].power.ToString("0.0") + " ";
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"H.P:",
					Main.chcc[no2].hp.ToString("0"),
					"/",
					Main.chcc[no2].hpMax.ToString("0"),
					"\n"
				});
				text = text + "Hambre:" + Main.chcc[no2].hungry.ToString("0.0") + " ";
				text = text + "Pipí:" + Main.chcc[no2].urine.ToString("0.0") + " ";
				text = text + "O2:" + Main.chcc[no2].o2.ToString("0.0") + "\n ";
				// money is divided by 100 for this display, so 12345 prints as "$123.5"; the
				// Japanese branch prints the raw value with a yen suffix instead.
				text = text + "$" + (Main.chcc[no2].money / 100f).ToString("0.0") + " ";
				// GP from mis1 is appended only for the player's own entry.
				if (no2 == this.playerNo)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						string.Empty,
						this.main.mis1.GP,
						"GP "
					});
				}
				text = text + "Emotion:" + Main.chcc[no2].emotion.ToString("0.0") + "\n";
				if (lover >= 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"Lover:",
						this.getName(lover),
						"(#",
						lover + 1,
						")\n"
					});
				}
				// A favourite is named only when the eval is strictly above 10 (10.0 prints none,
				// 10.1 prints the name); the hate lines below need an eval strictly below -5.
				if (loveEval <= 10f)
				{
					text += "el que mas gusta:none\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"el que mas gusta:",
						this.getName(loveMaxNo),
						"(#",
						loveMaxNo + 1,
						")Eval:",
						loveEval.ToString("0.0"),
						"\n"
					});
				}
				if (hateEval >= -5f)
				{
					text += "el mas odia:none\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"el mas odia:",
						this.getName(hateMaxNo),
						"(#",
						hateMaxNo + 1,
						")Eval:",
						hateEval.ToString("0.0"),
						"\n"
					});
				}
				if (lovedEval <= 10f)
				{
					text += "el que más gustado:none\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"el que más gustado:",
						this.getName(lovedMaxNo),
						"(#",
						lovedMaxNo + 1,
						")Eval:",
						lovedEval.ToString("0.0"),
						"\n"
					});
				}
				if (hatedEval >= -5f)
				{
					text += "el que más odiado:none\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"el que más odiado:",
						this.getName(hatedMaxNo),
						"(#",
						hatedMaxNo + 1,
						")Eval:",
						hatedEval.ToString("0.0"),
						"\n"
					});
				}
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"Total Eval:",
					Main.chcc[no2].TotalEval.ToString("0.0"),
					" Avg Eval",
					Main.chcc[no2].AVGEval.ToString("0.0"),
					"\n"
				});
				// Only for characters other than the player: the entry at index no in no2's
				// reputation array, plus getDistance to no2.
				if (no2 != this.playerNo)
				{
					text = text + "eval for you:" + Main.chcc[no2].reputation[no].ToString("0.0") + " ";
					text = text + "Distancia:" + this.getDistance(no2).ToString("0.0") + "\n";
				}
				// Rumour fields use -1 for no rumour; the power value is boxed and printed with
				// its default formatting.
				if (Main.chcc[no2].goodRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"good rumor:",
						this.getName(Main.chcc[no2].goodRumorNo),
						"(",
						Main.chcc[no2].goodRumorPower,
						") "
					});
				}
				if (Main.chcc[no2].badRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"bad rumor:",
						this.getName(Main.chcc[no2].badRumorNo),
						"(",
						Main.chcc[no2].badRumorPower,
						")"
					});
				}
				// State is hidden for the player unless Main.Auto is set; casting to StateName
				// prints the enum member name, or the plain number for a value with no member.
				if (no2 != this.playerNo || Main.Auto)
				{
					text += "state:";
					text += ((Character.StateName)Main.chcc[no2].state).ToString();
				}
				// Kill counters are added only to the player's entry, each on its own line.
				if (no2 == this.playerNo)
				{
					text = text + "\nzombie killer count:" + this.main.env1.zombieKillerCount.ToString();
				}
				if (no2 == this.playerNo)
				{
					text = text + "\nassassinations:" + Main.humanKillerCount.ToString();
				}
			}
			else if (Main.English)
			{
				// This branch builds the same sequence of fields as the one above, with extra
				// clubNo cases 6 to 9 and 103.
				text = this.getName(no2) + "的信息\n\n";
				if (Main.chcc[no2].type == 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"#",
						no2 + 1,
						" 班级 ",
						this.getMyClassNo(no2),
						string.Empty
					});
				}
				if (Main.chcc[no2].type == 1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"教师班",
						this.getMyClassNo(no2),
						"\n"
					});
				}
				if (Main.chcc[no2].type == 2)
				{
					text += "职员\n";
				}
				if (Main.chcc[no2].type == 3)
				{
					text += "校长\n";
				}
				if (Main.chcc[no2].type == 4)
				{
					text += "护士\n";
				}
				if (Main.chcc[no2].type == 5)
				{
					text += "讲座\n";
				}
				if (Main.chcc[no2].type == 44)
				{
					text += "理发师\n";
				}
				if (Main.chcc[no2].type == 0)
				{
					if (Main.chcc[no2].clubNo == 0)
					{
						text += " 俱乐部:无";
					}
					if (Main.chcc[no2].clubNo == 1)
					{
						text += " 俱乐部:网球";
					}
					if (Main.chcc[no2].clubNo == 2)
					{
						text += " 俱乐部:游泳";
					}
					if (Main.chcc[no2].clubNo == 3)
					{
						text += " 俱乐部:游戏";
					}
					if (Main.chcc[no2].clubNo == 4)
					{
						text += " 俱乐部:空手道";
					}
					if (Main.chcc[no2].clubNo == 5)
					{
						text += " 俱乐部:篮球";
					}
					if (Main.chcc[no2].clubNo == 6)
					{
						text += " 俱乐部:园艺";
					}
					if (Main.chcc[no2].clubNo == 7)
					{
						text += " 俱乐部:音乐";
					}
					if (Main.chcc[no2].clubNo == 8)
					{
						text += " 俱乐部:烹饪";
					}
					if (Main.chcc[no2].clubNo == 9)
					{
						text += " 俱乐部:足球";
					}
					if (Main.chcc[no2].clubNo == 100)
					{
						text += " 总统";
					}
					if (Main.chcc[no2].clubNo == 101)
					{
						text += " 秘书";
					}
					if (Main.chcc[no2].clubNo == 102)
					{
						text += " 财务主管";
					}
					if (Main.chcc[no2].clubNo == 103)
					{
						text += " 图书管理员";
					}
					if (Main.chcc[no2].clubNo == 110)
					{
						text += "安全委员会";
					}
					if (this.main.leaders[1] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[2] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[3] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[4] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[5] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[6] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[7] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[8] == no2)
					{
						text += "(Leader)";
					}
					if (this.main.leaders[9] == no2)
					{
						text += "(Leader)";
					}
					text += "\n";
				}
				text = text + "智慧:" + Main.chcc[no2].inteli.ToString("0.0") + " ";
				text = text + "权力:" + Main.chcc[no2].power.ToString("0.0") + " ";
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"H.P:",
					Main.chcc[no2].hp.ToString("0"),
					"/",
					Main.chcc[no2].hpMax.ToString("0"),
					"\n"
				});
				text = text + "饥饿:" + Main.chcc[no2].hungry.ToString("0.0") + " ";
				text = text + "尿:" + Main.chcc[no2].urine.ToString("0.0") + " ";
				// The break after O2 is a plain newline here, with no trailing space.
				text = text + "O2:" + Main.chcc[no2].o2.ToString("0.0") + "\n";
				text = text + "$" + (Main.chcc[no2].money / 100f).ToString("0.0") + " ";
				if (no2 == this.playerNo)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						string.Empty,
						this.main.mis1.GP,
						"GP "
					});
				}
				// Emotion closes the stats block, so the relationship lines that follow each start
				// on a new line.
				text = text + "情感:" + Main.chcc[no2].emotion.ToString("0.0") + "\n";
				if (lover >= 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"情人:",
						this.getName(lover),
						"(#",
						lover + 1,
						")\n"
					});
				}
				if (loveEval <= 10f)
				{
					text += "最喜欢的:没有\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"最喜欢的:",
						this.getName(loveMaxNo),
						"(#",
						loveMaxNo + 1,
						")评价:",
						loveEval.ToString("0.0"),
						"\n"
					});
				}
				if (hateEval >= -5f)
				{
					text += "最讨厌的:无\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"最讨厌的:",
						this.getName(hateMaxNo),
						"(#",
						hateMaxNo + 1,
						")评价:",
						hateEval.ToString("0.0"),
						"\n"
					});
				}
				if (lovedEval <= 10f)
				{
					text += "最被喜欢:无\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"最被喜欢的:",
						this.getName(lovedMaxNo),
						"(#",
						lovedMaxNo + 1,
						")评价:",
						lovedEval.ToString("0.0"),
						"\n"
					});
				}
				if (hatedEval >= -5f)
				{
					text += "最被讨厌:无\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"最被讨厌:",
						this.getName(hatedMaxNo),
						"(#",
						hatedMaxNo + 1,
						")评价:",
						hatedEval.ToString("0.0"),
						"\n"
					});
				}
				// Total and average eval are read as stored on the record; nothing is computed
				// here.
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"总评:",
					Main.chcc[no2].TotalEval.ToString("0.0"),
					" 平均评价",
					Main.chcc[no2].AVGEval.ToString("0.0"),
					"\n"
				});
				if (no2 != this.playerNo)
				{
					text = text + "你的评价:" + Main.chcc[no2].reputation[no].ToString("0.0") + " ";
					text = text + "距离:" + this.getDistance(no2).ToString("0.0") + "\n";
				}
				if (Main.chcc[no2].goodRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"好传闻:",
						this.getName(Main.chcc[no2].goodRumorNo),
						"(",
						Main.chcc[no2].goodRumorPower,
						") "
					});
				}
				if (Main.chcc[no2].badRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"坏谣言:",
						this.getName(Main.chcc[no2].badRumorNo),
						"(",
						Main.chcc[no2].badRumorPower,
						")"
					});
				}
				if (no2 != this.playerNo || Main.Auto)
				{
					text += "状态:";
					text += ((Character.StateName)Main.chcc[no2].state).ToString();
				}
				if (no2 == this.playerNo)
				{
					text = text + "\n僵尸杀手计数:" + this.main.env1.zombieKillerCount.ToString();
				}
				if (no2 == this.playerNo)
				{
					text = text + "\n暗杀:" + Main.humanKillerCount.ToString();
				}
			}
			else
			{
				// Default branch: the student line ends with a class suffix, money is printed
				// unscaled with "0", and state starts on its own line.
				text = this.getName(no2) + "の情報\n\n";
				if (Main.chcc[no2].type == 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"学籍番号#",
						no2 + 1,
						" クラス:",
						this.getMyClassNo(no2),
						"組"
					});
				}
				if (Main.chcc[no2].type == 1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"教師 担任:",
						this.getMyClassNo(no2),
						"組\n"
					});
				}
				if (Main.chcc[no2].type == 2)
				{
					text += "事務員\n";
				}
				if (Main.chcc[no2].type == 3)
				{
					text += "校長\n";
				}
				if (Main.chcc[no2].type == 4)
				{
					text += "養護教諭\n";
				}
				if (Main.chcc[no2].type == 5)
				{
					text += "講師\n";
				}
				if (Main.chcc[no2].type == 44)
				{
					text += "美容師\n";
				}
				if (Main.chcc[no2].type == 0)
				{
					if (Main.chcc[no2].clubNo == 0)
					{
						text += " 部活：なし";
					}
					if (Main.chcc[no2].clubNo == 1)
					{
						text += " 部活：テニス部";
					}
					if (Main.chcc[no2].clubNo == 2)
					{
						text += " 部活：水泳部";
					}
					if (Main.chcc[no2].clubNo == 3)
					{
						text += " 部活：ゲーム部";
					}
					if (Main.chcc[no2].clubNo == 4)
					{
						text += " 部活：空手部";
					}
					if (Main.chcc[no2].clubNo == 5)
					{
						text += " 部活：バスケ部";
					}
					if (Main.chcc[no2].clubNo == 6)
					{
						text += " 部活：園芸部";
					}
					if (Main.chcc[no2].clubNo == 7)
					{
						text += " 部活：音楽部";
					}
					if (Main.chcc[no2].clubNo == 8)
					{
						text += " 部活：調理部";
					}
					if (Main.chcc[no2].clubNo == 9)
					{
						text += " 部活：サッカー部";
					}
					if (Main.chcc[no2].clubNo == 100)
					{
						text += " 生徒会長";
					}
					if (Main.chcc[no2].clubNo == 101)
					{
						text += " 生徒会書記";
					}
					if (Main.chcc[no2].clubNo == 102)
					{
						text += " 生徒会会計";
					}
					if (Main.chcc[no2].clubNo == 103)
					{
						text += " 図書委員";
					}
					if (Main.chcc[no2].clubNo == 110)
					{
						text += " 安全風紀委員";
					}
					if (this.main.leaders[1] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[2] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[3] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[4] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[5] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[6] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[7] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[8] == no2)
					{
						text += "(部長)";
					}
					if (this.main.leaders[9] == no2)
					{
						text += "(部長)";
					}
					text += "\n";
				}
				text = text + "知性:" + Main.chcc[no2].inteli.ToString("0.0") + " ";
				text = text + "体力:" + Main.chcc[no2].power.ToString("0.0") + " ";
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"H.P:",
					Main.chcc[no2].hp.ToString("0"),
					"/",
					Main.chcc[no2].hpMax.ToString("0"),
					"\n"
				});
				text = text + "空腹:" + Main.chcc[no2].hungry.ToString("0.0") + " ";
				text = text + "トイレ:" + Main.chcc[no2].urine.ToString("0.0") + " ";
				text = text + "O2:" + Main.chcc[no2].o2.ToString("0.0") + "\n";
				// Money here is the raw stored value with no division, so 12345 prints as 12345
				// followed by the yen suffix.
				text = text + string.Empty + Main.chcc[no2].money.ToString("0") + "円 ";
				if (no2 == this.playerNo)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						string.Empty,
						this.main.mis1.GP,
						"GP "
					});
				}
				text = text + "感情:" + Main.chcc[no2].emotion.ToString("0.0") + "\n";
				if (lover >= 0)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"恋人:",
						this.getName(lover),
						"(#",
						lover + 1,
						")\n"
					});
				}
				if (loveEval <= 10f)
				{
					text += "好きな相手:特になし\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"好きな相手:",
						this.getName(loveMaxNo),
						"(#",
						loveMaxNo + 1,
						")評価:",
						loveEval.ToString("0.0"),
						"\n"
					});
				}
				if (hateEval >= -5f)
				{
					text += "嫌いな相手:特になし\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"嫌いな相手:",
						this.getName(hateMaxNo),
						"(#",
						hateMaxNo + 1,
						")評価:",
						hateEval.ToString("0.0"),
						"\n"
					});
				}
				if (lovedEval <= 10f)
				{
					text += "好かれている人:特になし\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"好かれている人:",
						this.getName(lovedMaxNo),
						"(#",
						lovedMaxNo + 1,
						")評価:",
						lovedEval.ToString("0.0"),
						"\n"
					});
				}
				if (hatedEval >= -5f)
				{
					text += "嫌われている人:特になし\n";
				}
				else
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"一番嫌われている人:",
						this.getName(hatedMaxNo),
						"(#",
						hatedMaxNo + 1,
						")評価:",
						hatedEval.ToString("0.0"),
						"\n"
					});
				}
				prefix = text;
				text = string.Concat(new string[]
				{
					prefix,
					"総合評価:",
					Main.chcc[no2].TotalEval.ToString("0.0"),
					" 平均評価",
					Main.chcc[no2].AVGEval.ToString("0.0"),
					"\n"
				});
				if (no2 != this.playerNo)
				{
					text = text + "あなたへの評価:" + Main.chcc[no2].reputation[no].ToString("0.0") + " ";
					text = text + "距離:" + this.getDistance(no2).ToString("0.0") + "\n";
				}
				if (Main.chcc[no2].goodRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"良い噂:",
						this.getName(Main.chcc[no2].goodRumorNo),
						"(",
						Main.chcc[no2].goodRumorPower,
						") "
					});
				}
				if (Main.chcc[no2].badRumorNo != -1)
				{
					prefix = text;
					text = string.Concat(new object[]
					{
						prefix,
						"悪い噂:",
						this.getName(Main.chcc[no2].badRumorNo),
						"(",
						Main.chcc[no2].badRumorPower,
						")"
					});
				}
				// Unlike the other branches, a newline goes before the state label, so it never
				// runs on after a rumour entry.
				if (no2 != this.playerNo || Main.Auto)
				{
					text = text + "\nstate:" + ((Character.StateName)Main.chcc[no2].state).ToString();
				}
				if (no2 == this.playerNo)
				{
					text = text + "\n累計ゾンビ撃退数:" + this.main.env1.zombieKillerCount.ToString();
				}
				if (no2 == this.playerNo)
				{
					text = text + "\n暗殺成功数:" + Main.humanKillerCount.ToString();
				}
			}
			// Every path that gets past the negative-index guard returns a non-empty string that
			// starts with the name header.
			return text;
		}

		/// <summary>
		/// Writes the text straight into the UI Text component; it has to be called again whenever
		/// the shown character or its values change.
		/// </summary>
		private void information(int no2)
		{
			this.Text.text = this.information0(no2);
		}

		/// <summary>
		/// Tries to start a conversation with the nearest lookable character, returning early
		/// whenever a guard fails.
		/// </summary>
		private void talkNearest()
		{
			if (this.isKuji)
			{
				return;
			}
			if (this.isCommunicate)
			{
				return;
			}
			// timer2 is the talk cooldown that startTalk sets to a random 40 to 99; while it is
			// positive, this character does not start a new talk.
			if (this.timer2 > 0f)
			{
				return;
			}
			if (this.main.isZombie)
			{
				return;
			}
			// Types 45 and 47 never start talks from here.
			if (this.type == 45)
			{
				return;
			}
			if (this.type == 47)
			{
				return;
			}
			// The cached nearest index is reused, but when its slot in Main.ch is null both the
			// cache and target are refreshed from GetNearest.
			int target = this.lookableNearestNo;
			if (this.lookableNearestNo >= 0 && Main.ch[this.lookableNearestNo] == null)
			{
				this.lookableNearestNo = (target = this.GetNearest());
			}
			// -1 means no candidate was found.
			if (target == -1)
			{
				return;
			}
			// An iced or rocked target draws a one-line remark and no talk.
			if (Main.chcc[target].isIced)
			{
				if (Main.English)
				{
					this.showTalkText("你冻僵了吗?!");
				}
				else
				{
					this.showTalkText("凍ってる！？");
				}
				return;
			}
			if (Main.chcc[target].isRocked)
			{
				if (Main.English)
				{
					this.showTalkText("你吓呆了吗?");
				}
				else
				{
					this.showTalkText("石化してる！？");
				}
				return;
			}
			// Talks aimed at the player happen only when env1.autoTalk is on.
			if (target == this.playerNo)
			{
				if (!this.main.env1.autoTalk)
				{
					return;
				}
			}
			// Talkable runs on the target with this.no as the partner, so the target's own state,
			// cooldown and distance decide.
			if (!Main.chcc[target].Talkable(this.no))
			{
				return;
			}
			// Path for a human-controlled player target; type 2 characters never approach the
			// player.
			if (target == this.playerNo && !Main.Auto)
			{
				if (this.type == 2)
				{
					return;
				}
				// isConfess is reset on every approach and set true only by the confession branch
				// below.
				Main.chcc[target].isConfess = false;
				// 10% chance (Random.Range with int bounds returns 0..9999, and values under 1000
				// pass), and only while no earlier request is still pending.
				if (!this.isWantAny && this.wantAny == -1 && UnityEngine.Random.Range(0, 10000) < 1000)
				{
					int foodNo;
					// Draws random food indices until isBuyFood accepts one.
					for (;;)
					{
						foodNo = UnityEngine.Random.Range(0, this.foods.Length);
						if (this.isBuyFood(foodNo))
						{
							break;
						}
					}
					// Records the requested food index in wantAny; the -1 test above keeps a
					// second request from being made while this one is set.
					this.isWantAny = true;
					this.wantAny = foodNo;
					if (Main.English)
					{
						this.startTalk2(target, "我想 " + this.foods[foodNo]);
					}
					else
					{
						this.startTalk2(target, this.foods[foodNo] + "が欲しい");
					}
				}
				else if (this.lover != target && Main.chcc[target].lover != this.no && Main.chcc[this.no].reputation[target] / 4f >= 80f && Main.chcc[this.no].type == 0)
				{
					// Reached when neither side already has the other as lover, this character is
					// type 0 and its reputation for the target divided by 4 is at least 80, so a
					// raw 320 passes and 316 (79) does not.
					Main.chcc[target].isConfess = true;
					if (Main.English)
					{
						this.startTalk2(target, "我爱你");
					}
					else
					{
						this.startTalk2(target, "好きです");
					}
				}
				else if (Main.English)
				{
					this.startTalk2(target, "我们可以谈谈吗?");
				}
				else
				{
					this.startTalk2(target, "お話しよう");
				}
				// Both sides enter the talk through startTalk2; the target gets empty text, and
				// unlike the path below nobody is moved.
				Main.chcc[target].startTalk2(this.no, string.Empty);
				return;
			}
			// Clears the sleep and sitting flags so the talk pose can replace them.
			this.anim.SetBool("Sleep", false);
			this.anim.SetBool("SitDown", false);
			this.anim.SetBool("SitDown2", false);
			this.anim.SetBool("SitDown3", false);
			this.LookAtMe(target);
			this.LookAtNow(target);
			// The agent is switched back on with position and rotation updates restored, so the
			// NavMesh-based placement below starts from a working agent.
			if (this.agent && !this.agent.enabled)
			{
				this.agent.enabled = true;
				this.agent.updatePosition = true;
				this.agent.updateRotation = true;
			}
			// When not seated, tries points in front of the target from 0.7 inward in steps of
			// 0.1; NavMesh.SamplePosition searches within that same radius over all areas (-1),
			// and the first hit snaps this character there.
			if (!this.isAnime("SitDown"))
			{
				for (float offset = 0.7f; offset > 0.1; offset -= 0.1f)
				{
					Vector3 samplePoint = Main.ch[target].transform.position + Main.ch[target].transform.forward * offset;
					NavMeshHit hit;
					if (NavMesh.SamplePosition(samplePoint, out hit, offset, -1))
					{
						base.transform.position = hit.position;
						break;
					}
				}
				// The agent is disabled afterwards, even when no point was found, so it no longer
				// drives the character's position during the talk.
				this.agent.enabled = false;
			}
			// This path uses startTalk, which also moves to personal space and runs the talk
			// coroutines, while the target still joins through startTalk2.
			if (Main.English)
			{
				this.startTalk(target, "我们可以谈谈吗?");
			}
			else
			{
				this.startTalk(target, "お話しよう");
			}
			Main.chcc[target].startTalk2(this.no, string.Empty);
		}

		/// <summary>
		/// Silent check of whether this character can talk with no2; it only reads state and shows
		/// nothing, and returns true only when every gate passes.
		/// </summary>
		public bool Talkable(int no2)
		{
			// Global gates come first: an open smartphone frame or sniper mode blocks all talk.
			if (this.main.SmartPhoneFrame.enabled)
			{
				return false;
			}
			if (this.main.isSniper)
			{
				return false;
			}
			if (this.isDead)
			{
				return false;
			}
			if (this.isCommunicate)
			{
				return false;
			}
			if (this.isKuji)
			{
				return false;
			}
			if (this.freeze)
			{
				return false;
			}
			if (this.sleep)
			{
				return false;
			}
			// Types 50 and above are excluded on both sides (the partner is checked below).
			if (this.type >= 50)
			{
				return false;
			}
			// isNoRagDoll must be true, so a character in ragdoll cannot talk.
			if (!this.isNoRagDoll)
			{
				return false;
			}
			if (this.isIced)
			{
				return false;
			}
			if (this.isRocked)
			{
				return false;
			}
			if (Main.chcc[no2].type >= 50)
			{
				return false;
			}
			if (Main.chcc[no2].isDead)
			{
				return false;
			}
			if (Main.chcc[no2].isCommunicate)
			{
				return false;
			}
			// A partner flagged isMobile is refused.
			if (Main.chcc[no2].isMobile)
			{
				return false;
			}
			if (Main.chcc[no2].freeze)
			{
				return false;
			}
			// A height difference above 0.25 blocks the talk, so characters on different levels
			// cannot talk even when close in plan.
			if (Mathf.Abs(base.transform.position.y - Main.ch[no2].transform.position.y) > 0.25f)
			{
				return false;
			}
			if (this.state == -1)
			{
				return false;
			}
			// Repeat talks are blocked in both directions until lastCommunicateNo changes on
			// either side.
			if (this.lastCommunicateNo == no2)
			{
				return false;
			}
			if (Main.chcc[no2].lastCommunicateNo == this.no)
			{
				return false;
			}
			if (this.timer2 > 0f)
			{
				return false;
			}
			if (this.state == 48)
			{
				return false;
			}
			// Type 44 and the character stored as main.barber are excluded on either side.
			if (Main.chcc[no2].type == 44)
			{
				return false;
			}
			if (this.type == 44)
			{
				return false;
			}
			if (no2 == this.main.barber)
			{
				return false;
			}
			// A fixed set of state codes counts as busy; adding a new busy state means extending
			// this list.
			if (this.state == 1 || this.state == 2 || this.state == 3 || this.state == 4 || this.state == 11 || this.state == 14 || this.state == 15 || this.state == 16 || this.state == 17 || this.state == 18 || this.state == 37 || this.state == 19 || this.state == 30 || this.state == 31)
			{
				return false;
			}
			if (this.isAnime("Sleep"))
			{
				return false;
			}
			// Inclusive range 0.2 to 1: a distance of 1.0 passes, 1.01 or 0.15 fails.
			float distance = Vector3.Distance(base.transform.position, Main.ch[no2].transform.position);
			return distance >= 0.2f && distance <= 1f;
		}

		/// <summary>
		/// Like Talkable, but shows a spoken reason through showTalkText when refusing for a
		/// visible reason; the partner's death, freeze, communicate and type-50 flags are not
		/// checked here.
		/// </summary>
		public bool Talkable2(int no2)
		{
			if (this.main.SmartPhoneFrame.enabled)
			{
				return false;
			}
			if (this.main.isSniper)
			{
				return false;
			}
			if (this.isDead)
			{
				return false;
			}
			if (this.isCommunicate)
			{
				return false;
			}
			if (this.isKuji)
			{
				return false;
			}
			if (this.state == -1)
			{
				return false;
			}
			if (this.freeze)
			{
				return false;
			}
			if (this.sleep)
			{
				return false;
			}
			if (!this.isNoRagDoll)
			{
				return false;
			}
			if (this.isIced)
			{
				return false;
			}
			if (this.isRocked)
			{
				return false;
			}
			if (no2 == this.main.barber)
			{
				return false;
			}
			// A type 44 partner is refused only while main.barber holds an index other than -1.
			if (Main.chcc[no2].type == 44)
			{
				if (this.main.barber != -1)
				{
					return false;
				}
			}
			if (this.type >= 50)
			{
				return false;
			}
			// The English branch and the Japanese fallback run the same checks, except the power
			// test; the Japanese one picks its wording by sex.
			if (Main.English)
			{
				if (this.lastCommunicateNo == no2)
				{
					// A repeat talk is allowed when reputation toward no2 is at least 60 or
					// env1.greenTimer is positive; otherwise it is refused with the cooldown shown
					// truncated, so a timer2 of 42.9 shows 42.
					if (this.reputation[no2] < 60f)
					{
						if (this.main.env1.greenTimer <= 0f)
						{
							this.showTalkText("对不起\n我们已经谈过了\n(" + (int)this.timer2 + "秒)");
							return false;
						}
					}
				}
				// Checked after the repeat rule, so a repeat refusal takes priority over the plain
				// wait message.
				if (this.timer2 > 0f)
				{
					if (Main.Spanish)
					{
						this.showTalkText("sólo un momento\n(" + (int)this.timer2 + "秒)");
					}
					else
					{
						this.showTalkText("等一会儿\n(" + (int)this.timer2 + "秒)");
					}
					return false;
				}
				// Uses a shorter busy-state list than Talkable: only 11, 1, 2, 4 and 3.
				if (this.state == 11 || this.state == 1 || this.state == 2 || this.state == 4 || this.state == 3)
				{
					this.showTalkText("我很忙");
					return false;
				}
				if (Mathf.Abs(base.transform.position.y - Main.ch[no2].transform.position.y) > 0.25f)
				{
					this.showTalkText("这让其他人不安");
					return false;
				}
				// In this branch, a type 0 character with power below 30 refuses as tired.
				if (this.type == 0)
				{
					if (this.power < 30f)
					{
						this.showTalkText("抱歉\n我累了");
						return false;
					}
				}
				if (this.isAnime("Sleep"))
				{
					this.showTalkText("我困了 ");
					return false;
				}
			}
			else
			{
				if (this.lastCommunicateNo == no2)
				{
					if (this.reputation[no2] < 60f)
					{
						if (this.main.env1.greenTimer <= 0f)
						{
							if (this.sex == 0)
							{
								this.showTalkText("さっき話したでしょ\n(" + (int)this.timer2 + "秒)");
							}
							else
							{
								this.showTalkText("さっき話したじゃん\n(" + (int)this.timer2 + "秒)");
							}
							return false;
						}
					}
				}
				if (this.timer2 > 0f)
				{
					if (this.sex == 0)
					{
						this.showTalkText("ちょっと待って\n(" + (int)this.timer2 + "秒)");
					}
					else
					{
						this.showTalkText("ちょっと\n待っててよ\n(" + (int)this.timer2 + "秒)");
					}
					return false;
				}
				if (this.state == 11 || this.state == 1 || this.state == 2 || this.state == 4 || this.state == 3)
				{
					if (this.sex == 0)
					{
						this.showTalkText("今忙しいの");
					}
					else
					{
						this.showTalkText("今忙しいんだ");
					}
					return false;
				}
				if (Mathf.Abs(base.transform.position.y - Main.ch[no2].transform.position.y) > 0.25f)
				{
					this.showTalkText("ここでは邪魔になるよ");
					return false;
				}
				if (this.isAnime("Sleep"))
				{
					this.showTalkText("眠い");
					return false;
				}
			}
			// Same inclusive 0.2 to 1 distance window as Talkable.
			float distance = Vector3.Distance(base.transform.position, Main.ch[no2].transform.position);
			return distance >= 0.2f && distance <= 1f;
		}

		/// <summary>
		/// Puts this character into a talk with no2 and returns true; both indices must be
		/// non-negative and inside the reputation array, otherwise it returns false and changes
		/// nothing.
		/// </summary>
		public bool startTalk(int no2, string text)
		{
			if (this.no < 0)
			{
				return false;
			}
			if (no2 < 0)
			{
				return false;
			}
			if (this.no >= this.reputation.Length)
			{
				return false;
			}
			if (no2 >= this.reputation.Length)
			{
				return false;
			}
			// pushTalk runs before state and target fields are overwritten.
			this.pushTalk();
			// State 19 is in Talkable's busy list, so this character refuses other talks while it
			// holds that state.
			this.state = 19;
			this.anim.SetFloat("speed", 0f);
			if (this.no == this.playerNo)
			{
				this.ax = (this.ay = 0f);
			}
			this.LookAtNow(no2);
			this.lookTarget = no2;
			this.LookAtTarget(no2);
			// Saved for the repeat-talk checks in Talkable and Talkable2.
			this.lastCommunicateNo = no2;
			this.isCommunicate = true;
			this.talkingNo = no2;
			// The int overload of Random.Range returns 40 to 99, so the cooldown is a whole number
			// before it is stored in the float.
			this.timer2 = UnityEngine.Random.Range(40, 100);
			// Raises the reputation entry at this character's own index by one.
			this.reputation[this.no]++;
			// Empty text is replaced with a default murmur line for the current language.
			if (text == string.Empty)
			{
				if (Main.English)
				{
					text = "嗡嗡嗡...";
				}
				else
				{
					text = "ひそひそ";
				}
			}
			this.showTalkText(text);
			// personalSpace is skipped while seated, matching the placement rule in talkNearest.
			if (!this.isAnime("SitDown"))
			{
				this.personalSpace();
			}
			// Both coroutines get no2 and run at the same time; talkTimer is set to 20 after they
			// start.
			base.StartCoroutine(this.stateTalk(no2));
			base.StartCoroutine(this.talking(no2));
			this.talkTimer = 20f;
			return true;
		}
	}
}
