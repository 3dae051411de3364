/*
 * Runs the lottery, rock-paper-scissors and network-sharing coroutines of Main. They read and
 * write shared state: the chcc character array, env1 settings, and the kuji fields. Janken1
 * settles a round between two characters and moves money between them. Kuji and KujiCn fetch the
 * round info that sets kujiPrize, and GotKuji and GotKujiCn later use it when they interpret a
 * guess result. LoadNet and SetNet loop forever, placing remote ghost objects and handing items
 * sent to the local player to character 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		/// <summary>
		/// Waits three seconds, then settles a round where jc1 and jc2 are hand codes for players
		/// no1 and no2: 0 beats 1, 1 beats 2, 2 beats 0. Equal codes, or any value outside 0..2,
		/// leave winnings at zero and count as a draw.
		/// </summary>
		private IEnumerator Janken1(int jc1, int jc2, int no1, int no2)
		{
			int winnings=0;
			yield return new WaitForSeconds(3);
			if (jc1==0 && jc2==1)
			{
				// A win increments no1's streak first and then pays 300 per streak, so a third
				// straight win pays 3*300 = 900.
				winnings=300*(chcc[no1].jankenCombo+=1);
			}else if(jc1==1 && jc2==2){
				winnings=300*(chcc[no1].jankenCombo+=1);
			}else if(jc1==2 && jc2==0){
				winnings=300*(chcc[no1].jankenCombo+=1);
			}else if(jc1==0 && jc2==2){
				// A loss costs 100 plus 100 per current streak and then resets the streak. For
				// example, losing on a streak of 2 gives -(2)*100-100 = -300. Only no1's streak is
				// tracked here; no2's is never touched.
				winnings=-(chcc[no1].jankenCombo)*100-100;
				chcc[no1].jankenCombo=0;
			}else if(jc1==1 && jc2==0){
				winnings=-(chcc[no1].jankenCombo)*100-100;
				chcc[no1].jankenCombo=0;
			}else if(jc1==2 && jc2==1){
				winnings=-(chcc[no1].jankenCombo)*100-100;
				chcc[no1].jankenCombo=0;
			}
			// The sign of winnings decides who shows the win and who shows the loss. The streak
			// count is shown only from two wins on, using the value after the increment.
			if (winnings>0)
			{
				if (Main.English) {
					if (chcc[no1].jankenCombo>=2)
						chcc[no1].showTalkText (chcc[no1].jankenCombo+" Win!");
					else
						chcc[no1].showTalkText ("Win!");
					chcc[no2].showTalkText ("Lost");
				}else{
					if (chcc[no1].jankenCombo>=2)
						chcc[no1].showTalkText (chcc[no1].jankenCombo+"連勝!");
					else
						chcc[no1].showTalkText ("勝ち!");
					chcc[no2].showTalkText ("負け");
				}
				// Each animator is cut to idle with zero fade before the trigger, so Joy or Sad
				// starts from the same state.
				chcc[no1].anim.CrossFade ("idle", 0f);
				chcc[no1].anim.SetTrigger ("Joy");
				chcc[no2].anim.CrossFade ("idle", 0f);
				chcc[no2].anim.SetTrigger ("Sad");
			}else if(winnings<0){
				if (Main.English) {
					chcc[no2].showTalkText ("Win!");
					chcc[no1].showTalkText ("Lost");
				}else{
					chcc[no2].showTalkText ("勝ち!");
					chcc[no1].showTalkText ("負け");
				}
				chcc[no2].anim.CrossFade ("idle", 0f);
				chcc[no2].anim.SetTrigger ("Joy");
				chcc[no1].anim.CrossFade ("idle", 0f);
				chcc[no1].anim.SetTrigger ("Sad");
			}else{
				if (Main.English) {
					chcc [no2].showTalkText ("Draw");
					chcc [no1].showTalkText ("Draw");
				}else{
					chcc [no2].showTalkText ("あいこ");
					chcc [no1].showTalkText ("あいこ");
				}
			}
			// Money moves zero-sum: no1 gains winnings and no2 loses the same amount, so a
			// negative value pays no2. Both popups show the same signed number, red for the side
			// that lost and yellow for the side that gained.
			if (winnings>0 || winnings<0) {
				if (winnings<0)
					chcc [no1].pointText (winnings.ToString (), Color.red);
				else
					chcc [no1].pointText (winnings.ToString (), Color.yellow);

				chcc [no1].money += winnings;
				if (winnings>0)
					chcc [no2].pointText (winnings.ToString (), Color.red);
				else
					chcc [no2].pointText (winnings.ToString (), Color.yellow);
				chcc [no2].money -= winnings;
			}
		}
		/// <summary>
		/// Sends a guess and maps the response text. "upper" or "lower" costs character 2 500 and
		/// shows a hint relative to kujiNumber. The success marker pays 2000 plus 100 per kujiPrize
		/// and plays Joy on reimuNo. Any other text shows a failure message and leaves money
		/// unchanged.
		/// </summary>
		IEnumerator GotKuji(string url){
			Debug.Log(url);
			WWW www = new WWW (url);
			yield return StartCoroutine(CheckTimeOut (www, 5f));
			if (www.error == null)
			{
				kujiRet=www.text;
				if (Main.English) {
					if(kujiRet=="upper")
					{
						kujiRet="The answer \nis upper than \n"+kujiNumber;
						chcc[2].money-=500;
					}else if(kujiRet=="lower"){
						kujiRet="The answer \n is lower than \n"+kujiNumber;
						chcc[2].money-=500;
					}else if(kujiRet=="好\0\0\0"){
						kujiRet="Correct!\nprize is $"+(20+kujiPrize);
						chcc[2].money+=2000+kujiPrize*100;
						chcc[reimuNo].anim.SetTrigger ("Joy");
					}else{
						kujiRet="failed";
					}
				}else{
					if(kujiRet=="upper")
					{
						kujiRet="正解は\n"+kujiNumber+"より\nもっと上よ";
						chcc[2].money-=500;
					}else if(kujiRet=="lower"){
						kujiRet="正解は\n"+kujiNumber+"より\nもっと下よ";
						chcc[2].money-=500;
					}else if(kujiRet=="好\0\0\0"){
						kujiRet="正解！\n賞金"+(2000+kujiPrize*100)+"円\nおめでとう";
						chcc[2].money+=2000+kujiPrize*100;
						chcc[reimuNo].anim.SetTrigger ("Joy");
					}else{
						kujiRet="失敗";
					}
				}
				chcc[reimuNo].showTalkText(kujiRet);

				// Stores a cooldown one hour ahead as whole seconds since 1970 counted on local
				// time, and saves it through envSave.
				System.DateTime baseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
				long now = (long)(System.DateTime.Now - baseTime).TotalSeconds;
				env1.kujiTimer2=now + 3600;
				envSave();

				// Releases character 2 after three seconds and reimuNo five seconds later by
				// clearing both wait and isKuji. On a request error none of this runs, so the
				// flags keep their values.
				yield return new WaitForSeconds(3);
				chcc[2].wait=false;chcc[2].isKuji=false;
				yield return new WaitForSeconds(5);
				chcc[reimuNo].wait=false;chcc[reimuNo].isKuji=false;
				Debug.Log("webApi success:" + www.text);
			}
			else
			{
				Debug.Log("webApi error:" + www.error);
			}
		}

		/// <summary>
		/// Fetches round info as "prize/level" and writes it into the Kuji panel text. The
		/// kujiPrize set here is what GotKuji uses for later payouts.
		/// </summary>
		IEnumerator Kuji(string url){
			Debug.Log(url);
			WWW www = new WWW (url);
			yield return StartCoroutine(CheckTimeOut (www, 5f));
			if (www.error == null)
			{
                // If the panel is gone by the time the reply arrives, the coroutine stops before
                // parsing, so kujiPrize and kujiLevel keep their old values.
                if (GameObject.Find("/Canvas/Kuji/Text") == null)
                    yield break;

                string[] sep = www.text.Split("/"[0]);

				// int.Parse throws on a non-numeric part, and a reply without a slash makes sep[1]
				// out of range.
				kujiPrize=int.Parse(sep[0]);
				kujiLevel=int.Parse(sep[1]);
				if (Main.English) {
					GameObject.Find("/Canvas/Kuji/Text").GetComponent<Text> ().text = kujiLevel+"th lottery $5\nCorrect prize $"+(20+kujiPrize)+"\nchallenge "+kujiPrize+"";
				}else{
					GameObject.Find("/Canvas/Kuji/Text").GetComponent<Text> ().text = "第"+kujiLevel+"回宝くじ 1回500円\n正解番号で"+(2000+kujiPrize*100)+"円\n通算"+kujiPrize+"回";
				}
				Debug.Log("webApi success:" + www.text);
			}
			else
			{
				Debug.Log("webApi error:" + www.error);
			}
		}
		/// <summary>
		/// Follows the same flow as GotKuji, with the same money and cooldown effects; only the
		/// texts used when Main.English is set differ.
		/// </summary>
		IEnumerator GotKujiCn(string url){
			Debug.Log(url);
			WWW www = new WWW (url);
			yield return StartCoroutine(CheckTimeOut (www, 5f));
			if (www.error == null)
			{
				kujiRet=www.text;
				if (Main.English) {
					if(kujiRet=="upper")
					{
						kujiRet="这个答案\n优于\n"+kujiNumber;
						chcc[2].money-=500;
					}else if(kujiRet=="lower"){
						kujiRet="这个答案 \n 不如 \n"+kujiNumber;
						chcc[2].money-=500;
					}else if(kujiRet=="好\0\0\0"){
						kujiRet="正确!\n奖励是 $"+(20+kujiPrize);
						chcc[2].money+=2000+kujiPrize*100;
						chcc[reimuNo].anim.SetTrigger ("Joy");
					}else{
						kujiRet="失败了";
					}
				}else{
					if(kujiRet=="upper")
					{
						kujiRet="正解は\n"+kujiNumber+"より\nもっと上よ";
						chcc[2].money-=500;
					}else if(kujiRet=="lower"){
						kujiRet="正解は\n"+kujiNumber+"より\nもっと下よ";
						chcc[2].money-=500;
					}else if(kujiRet=="好\0\0\0"){
						kujiRet="正解！\n賞金"+(2000+kujiPrize*100)+"円\nおめでとう";
						chcc[2].money+=2000+kujiPrize*100;
						chcc[reimuNo].anim.SetTrigger ("Joy");
					}else{
						kujiRet="失敗";
					}
				}
				chcc[reimuNo].showTalkText(kujiRet);

				System.DateTime baseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
				long now = (long)(System.DateTime.Now - baseTime).TotalSeconds;
				env1.kujiTimer2=now + 3600;
				envSave();

				yield return new WaitForSeconds(3);
				chcc[2].wait=false;chcc[2].isKuji=false;
				yield return new WaitForSeconds(5);
				chcc[reimuNo].wait=false;chcc[reimuNo].isKuji=false;
				Debug.Log("webApi success:" + www.text);
			}
			else
			{
				Debug.Log("webApi error:" + www.error);
			}
		}

		/// <summary>
		/// Works the same as Kuji, differing only in the text written when Main.English is set.
		/// </summary>
		IEnumerator KujiCn(string url){
			Debug.Log(url);
			WWW www = new WWW (url);
			yield return StartCoroutine(CheckTimeOut (www, 5f));
			if (www.error == null)
			{
                if (GameObject.Find("/Canvas/Kuji/Text") == null)
                    yield break;

                string[] sep = www.text.Split("/"[0]);

				kujiPrize=int.Parse(sep[0]);
				kujiLevel=int.Parse(sep[1]);
				if (Main.English) {
					GameObject.Find("/Canvas/Kuji/Text").GetComponent<Text> ().text = kujiLevel+"第五次抽奖$ 5 \n正确的奖品"+(20+kujiPrize)+"\nn挑战 "+kujiPrize+"";
				}else{
					GameObject.Find("/Canvas/Kuji/Text").GetComponent<Text> ().text = "第"+kujiLevel+"回宝くじ 1回500円\n正解番号で"+(2000+kujiPrize*100)+"円\n通算"+kujiPrize+"回";
				}
				Debug.Log("webApi success:" + www.text);
			}
			else
			{
				Debug.Log("webApi error:" + www.error);
			}
		}
		/// <summary>
		/// Every five seconds, polls the user list for env1.chatRoomNo. Each line reads
		/// "name&gt;x,y,z,yaw,...", and line i drives ghost slot i, up to env1.ghostMax lines.
		/// </summary>
		IEnumerator LoadNet(){
			yield return null;
			while (true) {
				yield return new WaitForSeconds(5);
				string url="http://share-server.example/share.cgi?act=user&no="+env1.chatRoomNo;
				WWW www = new WWW (url);
				float startTime = Time.time;
				// Waits about five seconds at most. A request still unfinished fails the isDone
				// check below, so that round is skipped and the next loop starts a new request.
				while (!www.isDone) {
					yield return null;
					if (Time.time > startTime + 5f)
						break;
				}
				// 結果が空文字じゃないなら、
				if (www.isDone && www.error == null && www.text != string.Empty)
				{
					string[] sep = www.text.Split("\n"[0]);
					for (int i = 0; i < sep.Length; i++)
					{
						if (i>=env1.ghostMax)
							break;

						var sep2 = sep[i].Split('>');

						if (sep2.Length >= 2)
						{
							var sep3 = sep2[1].Split(',');

							// A ghost is created the first time its slot gets a line with at least
							// four fields and is reused afterwards. Slots are never destroyed
							// here, so when fewer lines arrive, extra ghosts keep their last pose.
							if (sep3.Length>=4 && netGhost[i]==null)
							{
								netGhost[i]=(GameObject)Instantiate(Resources.Load("Yandere/netGhost"));
								netGhostName[i]=FindDeep(netGhost[i],"StatusText").GetComponent<TextMesh>();
								netGhostName2[i]=FindDeep(netGhost[i],"StatusTextOutline").GetComponent<TextMesh>();
							}
							if (sep3.Length>=4 && netGhost[i]!=null)
							{
								// Parses floats with the invariant culture so "." decimals work
								// under any locale. For example, "1.5,0,2,90" places the ghost at
								// (1.5,0,2), turned 90 degrees about Y. The name before '>' goes
								// to both text meshes.
								netGhost[i].transform.position=new Vector3(float.Parse(sep3[0], CultureInfo.InvariantCulture),float.Parse(sep3[1], CultureInfo.InvariantCulture),float.Parse(sep3[2], CultureInfo.InvariantCulture));
								netGhost[i].transform.rotation=Quaternion.Euler(0,float.Parse(sep3[3], CultureInfo.InvariantCulture),0);
								if (netGhostName[i]!=null)
									netGhostName[i].text=sep2[0];
								if (netGhostName2[i]!=null)
									netGhostName2[i].text=sep2[0];
								// When present, the ninth field is stored as the item number that
								// remote player holds.
								if (sep3.Length >= 9)
									netGhostIsItemHave [i] = int.Parse (sep3 [8]);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Every four seconds, polls the command list. Lines read
		/// "sender&lt;&gt;target&lt;&gt;cmd,item", and only lines whose target equals the chat or
		/// ghost name plus ":" plus env1.uniqueStr apply here.
		/// </summary>
		IEnumerator SetNet(){
			yield return null;
			while (true) {
				yield return new WaitForSeconds(4);
				string url="http://share-server.example/share.cgi?act=cmd";
				WWW www = new WWW (url);
				float startTime = Time.time;
				while (!www.isDone) {
					yield return null;
					if (Time.time > startTime + 5f)
						break;
				}
				// 結果が空文字じゃないなら、
				if (www.isDone && www.error == null && www.text != string.Empty)
				{
					string[] sep = www.text.Split("\n"[0]);
					bool unset = false;
					for (int i = 0; i < sep.Length; i++)
					{
						if (i>=env1.ghostMax)
							break;

						var sep2 = sep[i].Split("<>");

						if (sep2.Length >= 3 && sep2[1]!=string.Empty) {
							if (sep2 [1] == ChatNameField.text + ":" + env1.uniqueStr || sep2 [1] == GhostNameField.text + ":" + env1.uniqueStr) {
								var sep3 = sep2 [2].Split (',');
								if (sep3.Length >= 2) {
									int itemNo=getItemNo (sep3[1]);
									// A give is accepted only when character 2's hand is empty and
									// getItemNo maps the item to 0..12. Once one give is equipped,
									// later gives in the same reply fail the empty-hand check.
									if (sep3 [0] == "give" && chcc [2].holdItem == null && itemNo >= 0 && itemNo <= 12) {
										unset = true;
										GameObject food =Instantiate ((GameObject)Resources.Load ("foods/" + sep3 [1]));
										if (food != null) {
											// The "(Clone)" suffix is removed so the held object's
											// name matches its prefab name under foods/.
											food.name=food.name.Replace("(Clone)",string.Empty);
											chcc [2].holdItem = food;
											chcc [2].isItemHave = itemNo;
											chcc [2].itemEquipRightHand (chcc [2].holdItem);
											// An empty sender field is shown as anonymous.
											if (sep2 [0] == string.Empty) {
												if(Main.English)
													chcc [2].showMessage ("noname gives " + sep3[1] + " to you");
												else
													chcc [2].showMessage ("名無しより" + sep3[1] + "を受け取った");
											} else {
												if(Main.English)
													chcc [2].showMessage (sep2 [0]+ " gives " + sep3[1] + " to you");
												else
													chcc [2].showMessage (sep2 [0] + "より" + sep3[1] + "を受け取った");
											}
										}
									}
								}
							}
						}
					}
					// After at least one accepted give, asks the server to clear commands for this
					// name. The name field is chosen by whichever of the Chat or Ghost panels
					// exists, and the reply is not awaited.
					if (unset) {
						if (GameObject.Find ("/Canvas/Chat")) {
							url="http://share-server.example/share.cgi?act=unset&val="+WWW.EscapeURL(ChatNameField.text + ":" + env1.uniqueStr);
							www=new WWW(url);
	                    } else if (GameObject.Find ("/Canvas/Ghost")) {
							url="http://share-server.example/share.cgi?act=unset&val="+WWW.EscapeURL(GhostNameField.text + ":" + env1.uniqueStr);
							www=new WWW(url);
						}
					}
				}
			}
		}
	}
}
