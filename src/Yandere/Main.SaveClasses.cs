/*
 * Holds Main's static defaults and name tables, the serializable save-data classes (settings,
 * mission progress, per-character roster data), and helpers that fill the mission list, load the
 * translation table, map item names to numeric codes, play fireworks and talk to a remote sharing
 * service over HTTP GET. The network senders build query strings from env1.chatRoomNo and
 * env1.uniqueStr and start coroutines. HttpGet and HttpGet2 wait through CheckTimeOut; a
 * successful chat post makes HttpGet2 start ChatUpdateNow, which, like the ChatUpdate polling
 * loop, writes the response into ChatText. loadMission reads missionJ and missionE in groups of
 * three and status from mis1.locked, so mis1 must be set before it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Yandere
{
	public partial class Main : MonoBehaviour
	{
		/// <summary>
		/// Runs once, before Main's statics are first used, and sets their starting values;
		/// classMax times classStudentMax is 6 × 8 = 48, the same number as TeacherStartNo.
		/// </summary>
		static Main()
		{
			ZombieSpawn = 1;
			speed2 = 1.0f;
			speed3 = 1.0f;
			speed4 = 1.0f;
			BloodOk = true;
			Auto = false;
			classMax = 6;
			classStudentMax = 8;
			TeacherStartNo = 48;
			// Both translation containers start empty here and are filled by loadMultiLang.
			multiLangRows = new List<string[]>();
			MultiLang = new Hashtable();
			AdFlag = false;
			lnames = new string[] {"あい","あいこ","あいな","あいみ","あいり","あかね","あかり","あきよ","あきら","あけみ","あさこ","あさみ","あやか","あやこ","あやみ","あゆこ","あゆち","あゆみ","あり","ありさ","ありな","あんり","いと","いぶき","うた","えいこ","えま","えみ","えみか","えり","えりか","えりこ","えりな","かおり","かおる","かすみ","かずみ","かな","かなえ","かなこ","かほ","かりん","きこ","きぬこ","きみえ","きみこ","きょうこ","きよか","きよこ","きよみ","ぎんとき","くみこ","くるみ","けい","けいこ","けいな","こう","こころ","ことえ","このみ","さえこ","さち","さちえ","さちこ","さちよ","さつき","さとみ","さなこ","さほ","さやか","さゆり","さわこ","さわみ","しおり","しき","しずか","しづか","しの","しょうこ","すみこ","せいな","せつこ","せりな","そのこ","そんみ","たえこ","たかみ","ただこ","ちあき","ちえ","ちえこ","ちえみ","ちか","ちかこ","ちづる","ちはる","ちひろ","ちほ","つぐみ","つやこ","てるみ","とき","ともえ","ともか","ともこ","なお","なおえ","なおこ","なおみ","なつき","なつこ","なつみ","なつめ","なな","ななこ","なみ","なみえ","なみこ","なるみ","ねね","のどか","のりえ","のりこ","はつえ","はなこ","はる","はるか","はるな","はるみ","ひさえ","ひとみ","ひな","ひなた","ひろこ","ひろみ","ひろよ","ふき","ふさこ","ふみか","ふみこ","べに","まい","まいこ","まいな","まお","まかな","まきこ","まさえ","まさみ","まさよ","ますみ","まなみ","まみ","まみこ","まや","まゆこ","まゆみ","まり","まりえ","まりか","まりこ","まりな","まりん","みえ","みお","みおこ","みか","みかこ","みき","みきこ","みく","みさえ","みさき","みずえ","みずほ","みちえ","みちほ","みちよ","みつえ","みつこ","みづき","みどり","みな","みなみ","みのり","みほ","みむ","みや","みやこ","みゆき","みよ","みわ","みわこ","むつみ","めぐみ","もえこ","もとこ","もとみ","もな","もなみ","ももこ","やすえ","やすこ","やよい","ゆい","ゆうき","ゆうこ","ゆうみ","ゆうり","ゆか","ゆかこ","ゆかり","ゆき","ゆきえ","ゆきこ","ゆきの","ゆきほ","ゆずか","ゆに","ゆみ","ゆみえ","ゆり","ゆりえ","ゆりか","ゆりな","ようこ","よしえ","よしこ","よしみ","らな","りえ","りえこ","りおん","りさ","りさこ","りな","りほ","りょうか","るいこ","るみこ","るりこ","れいな","れな","わか","わかこ","わかよ"};
			lnamesE = new string[] {"爱", "爱子", "艾娜", "相见", "相李", "阿坎", "星野", "秋与", "阿基拉", "香月明美", "浅子", "朝美", "彩花", "奇子", "赤西凉", "香鱼子", "樱井", "亚由美", "奥里", "亚里", "在名", "安里", "伊托", "伊吹", "尤塔", "荣工舍", "埃玛", "埃米", "米米卡", "惠里", "埃里卡", "今井绘理子", "埃里娜", "铃木香织", "馨", "卡苏米", "一美", "加奈", "金户", "加奈子", "夏帆", "卡琳", "矶村", "绢子", "公江", "希美子", "杏子", "清香", "清子", "清见", "银时", "九三子", "久留美", "凯", "圭子", "基纳", "库", "科科罗", "科托", "乐美", "纱荣子", "沙知", "萨克希", "幸子", "水井", "飒姬", "里见", "天宝", "三和", "沙也加", "小百合", "佐波古", "沢见", "西奥里", "西基", "水竹", "水竹", "信乐", "祥子", "住鉱", "耶纳", "塞图科", "世理奈", "庄能子", "索米", "妙木", "高见", "忠兴", "千秋", "新井", "千惠子", "奇美", "千贺子", "知夏子", "千鹤", "千春", "千寻", "千穂", "鸫", "图亚科", "照海", "国", "巴阀", "朝香", "朋子", "瑙", "直枝", "奈绪子", "内奥米", "纳图基", "纳图科", "纳图米", "夏目", "娜娜", "七子", "娜米", "奈美惠", "纳米科", "成美", "祢寝", "诺多卡", "诺里", "则子", "哈图", "花子", "晴", "遐", "春菜", "晴海", "久重", "瞳", "信五", "雏田", "津博子", "广美", "博世", "富康", "夫差", "史果", "富美子", "城红", "梅", "舞子", "迈纳", "毛", "马卡娜", "牧子", "雅惠", "雅美", "马萨约", "増见", "真巳 ", "麻美", "真美子", "马雅", "真由子", "真弓", "马里", "玛丽", "马里卡", "真理子", "马里纳", "马林", "三重", "迈欧", "澪香", "米卡", "美香子", "三木市", "美树子", "米库", "美佐子", "岬", "水江", "瑞穗", "米基", "米希霍", "三潴", "三江", "米图科", "瑞树", "美岛绿", "迈纳", "美波", "杨香君", "米霍", "美友", "米亚", "美弥子", "美雪", "美洋", "美和", "美和子", "穆图米", "惠", "萌子", "元子", "元美", "莫娜", "慕娜美", "桃子", "安江", "安古", "弥生", "吉冈唯", "玉石", "裕子", "裕米", "尤里里", "由佳", "友佳子", "由香里", "友希", "藤井", "雪子", "雪乃", "雪穗", "柚花", "由仁", "由美", "尤米", "尤里", "淘江", "由梨香", "友理奈", "阳子", "好惠", "芳子", "约西米", "拉纳", "理衣", "理恵子", "理音", "里沙", "梨沙子", "里纳", "里奥", "菱花", "瑞克", "留美子", "猨璃子", "美咲", "丽纳", "和歌", "若香子", "瓦卡约"};
			fnames = new string[] {"三上","三好","三木","三浦","上原","中原","中尾","中山","中島","中嶋","中川","中松","中澤","中谷","丸谷","久保","久保田","井上","仁田脇","今井","今川","今村","今津","伊東","伊賀上","佐伯","佐野","八木","内山","内田","内藤","冨田","前原","前田","北川","北村","十川","千葉","南","原","原田","友利","吉川","吉村","吉澤","吉田","吉越","吉野","唐澤","國本","土屋","土志田","土田","坂井","坂口","坂田","堀","堀内","堂本","堤","増渕","増田","大","大塚","大宅","大山","大川","大曽根","大村","大森","大河原","大澤","大濱","大石","大西","大谷","天野","太田","奥山","奥村","奥田","奥野","安井","安富","安澤","安田","安藤","安部","安食","室山","宮森","宮田","寺","寺師","寺田","小井土","小倉","小南","小島","小崎","小川","小泉","小笠原","小西","小野","小野寺","尾崎","尾本","屋比久","山内","山口","山崎","山川","山根","山田","山辺","岡本","岡村","岡部","岩井","岩田","岸","嵩下","川上","川崎","川村","工藤","市川","平山","平根","平田","平野","御園","徳永","戸崎","戸田","斎藤","新川","新庄","日沼","明石","星","星名","星野","服部","木下","木島","木嶋","木村","本多","本間","杉浦","李","村山","村松","東","松原","松尾","松山","松岡","松崎","松本","松永","松浦","林","枝元","柳谷","柴田","栗原","根本","桐谷","桑名","梅宮","梅田","森","森下","森山","森川","楯","横山","横田","橋本","武田","水口","水谷","水野","永井","江上","江口","江川","河合","泉","津田","浜岡","浮谷","清水","清重","渡辺","渡部","湯山","濱田","瀬野尾","熊谷","片山","片岡","牛込","牧野","田代","田口","田島","田村","田森","町","町田","登丸","白井","白坂","白石","眞木","矢野","石原","石塚","石川","石橋","石田","砂山","神田","福島","福田","秋元","秋山","稲光","稲垣","稲木","竹内","竹平","笠原","篠原","細川","綱川","美澤","羽深","老田","芦川","花坂","花本","茶谷","荒川","荒木","菅野","菊池","蓮本","蓮沼","藤原","藤田","西","西原","西尾","西岡","西川","西村","西田","谷","谷口","豊田","貞永","辻","近田","近藤","遠藤","酒井","野口","野崎","野村","野津","野田","金井","金光","鈴木","長南","長尾","長川","長根","長沢","関口","関根","阿部","陶山","青山","青木","飯","馬場","高原","高山","高橋","高田","高野","髙橋","鳥谷部","黒川","黒田","齊田","齋藤"};
			fnamesE = new string[] {"三上","三好","三木","三浦","上原","中原","中尾","中山","中岛","中嶋","中川","中松","中泽","中谷","丸谷","久保","久保田","井上","仁田胁","今井","今川","今村","今津","伊东","伊贺上","佐伯","佐野","八木","内山","内田","内藤","富田","前原","前田","北川","北村","十川","千叶","南","原","原田","友利","吉川","吉村","吉泽","吉田","吉越","吉野","唐泽","国本","土屋","土志田","土田","坂井","坂口","坂田","堀","堀内","堂本","堤","增谷","増田","大","大塚","大宅","大山","大川","大曽根","大村","大森","大河原","大泽","大滨","大石","大西","大谷","天野","太田","奥山","奥村","奥田","奥野","安井","安富","安泽","安田","安藤","安部","安食","室山","宮森","宮田","寺","寺师","寺田","小井土","小仓","小南","小岛","小崎","小川","小泉","小笠原","小西","小野","小野寺","尾崎","尾本","屋比久","山内","山口","山崎","山川","山根","山田","山辺","冈本","冈村","冈部","岩井","岩田","岸","嵩下","川上","川崎","川村","工藤","市川","平山","平根","平田","平野","御园","徳永","戸崎","戸田","斋藤","新川","新庄","日沼","明石","星","星名","星野","服部","木下","木岛","木嶋","木村","本多","本间","杉浦","李","村山","村松","东","松原","松尾","松山","松冈","松崎","松本","松永","松浦","林","枝元","柳谷","柴田","栗原","根本","桐谷","桑名","梅宮","梅田","森","森下","森山","森川","楯","横山","横田","桥本","武田","水口","水谷","水野","永井","江上","江口","江川","河合","泉","津田","浜冈","浮谷","清水","清重","渡辺","渡部","汤山","滨田","濑野尾","熊谷","片山","片冈","牛込","牧野","田代","田口","田岛","田村","田森","町","町田","登丸","白井","白坂","白石","真木","矢野","石原","石塚","石川","石桥","石田","砂山","神田","福岛","福田","秋元","秋山","稻光","稻垣","稻木","竹内","竹平","笠原","筱原","细川","纲川","美泽","羽深","老田","芦川","花坂","花本","茶谷","荒川","荒木","菅野","菊池","莲本","莲沼","藤原","藤田","西","西原","西尾","西冈","西川","西村","西田","谷","谷口","丰田","贞永","辻","近田","近藤","远藤","酒井","野口","野崎","野村","野津","野田","金井","金光","铃木","长南","长尾","长川","长根","长沢","关口","关根","阿部","陶山","青山","青木","坂","马场","高原","高山","高桥","高田","高野","髙桥","鸟谷部","黑川","黑田","齐田","齐藤"};
		}

		[SerializeField]
		public class envData
		{
			[SerializeField]
			public string uuid;
			public int axis;
			public bool BloodOK;
			public int ZombieSpawn;
			public int playCount;
			public float rotateSpeed;
			public float cameraSpeed;
			public float autoCameraSpeed;
			public int sex;
			public int hairNo;
			public bool rev;
			public int hairColor;
			public int megane;
			public int eyeColor;
			public int cosNo;
			public int clubNo;
			public bool Fps;
			public int zombieKillerCount;
			public int[] email;
			public int[] lockItem;
			public string userName;
			public float greenTimer;
			public bool BloodOK2;
			public bool autoTalk;
			public int quality;
			public bool autoCam;
			public bool shadow;
			public int polMax;
			public string chatUserName;
			public int chatRoomNo;
			public string[] chatRoomName;
			public string uniqueStr;
			public int ghostMax;
			public string loverName;
			public bool chatOnOff;
			public int model;
			public float vol1;
			public float vol2;
			public bool outline;
			public int uniform;
			public int uniform2;
			public int cars;
			public float kujiTimer;
			public long kujiTimer2;
			public int hatNo;
			public int nekoMimi;
			public bool hairPsysics;
			public int studentMax;
			public int flyMode;
			public int fpsMode;
			public bool maleOn;

			/// <summary>
			/// Every new envData gets a fresh random GUID as its uuid, so two default-constructed
			/// settings objects never share an id.
			/// </summary>
			public envData()
			{
				System.Guid guid = System.Guid.NewGuid();
				uuid = guid.ToString();

				ZombieSpawn = 1;
				// This writes the static Main.BloodOk, not a field of this object, so constructing
				// an envData sets the game-wide flag to false even though the static constructor
				// set it to true.
				Main.BloodOk = false;
				axis = 0;
				playCount = 0;
				rotateSpeed = 1.0f;
				cameraSpeed = 1.0f;
				autoCameraSpeed = 0.0f;
				BloodOK2 = false;
				autoTalk = false;
				quality = 0;
				autoCam = false;
				shadow = false;
				polMax = 2;

				sex = 0;
				hairNo = 1;
				rev = false;
				hairColor = 0;
				megane = 0;
				eyeColor = 0;
				cosNo = 1;
				clubNo = 0;
				Fps = false;
				zombieKillerCount = 0;
				// One slot per character, sized by maxPlayer at construction time.
				email = new int[maxPlayer];
				for(int i=0;i<maxPlayer;i++){
					email[i] = 0;
				}
				userName = string.Empty;
				greenTimer = 0;

				// Fixed at 100 entries, independent of the length of foods, weapons or items.
				lockItem = new int[100];
				for(int i=0;i<lockItem.Length;i++){
					lockItem[i] = 0;
				}

				chatUserName = string.Empty;
				chatRoomNo = 0;
				// Five default room labels; chatRoomNo 0 selects the first one and is sent as the
				// no= parameter of the chat and position requests below.
				chatRoomName = new string[] {"全世界", "自国", "部屋 1", "部屋 2", "部屋 3"};
				ghostMax = 5;
				uniqueStr = string.Empty;
				loverName = string.Empty;
				chatOnOff = false;
				model = 0;
				vol1 = 1.0f;
				vol2 = 1.0f;
				outline = false;
				uniform = 0;
				uniform2 = 0;
				 
				cars = 5;
				kujiTimer = 0;
				kujiTimer2 = 0;

				hatNo = 0;
				nekoMimi = 0;
				hairPsysics = true;

				studentMax = -1;

				flyMode = 0;
				fpsMode = 0;
				maleOn = false;
			}
		}

		/// <summary>
		/// Mission progress that loadMission reads, with one locked entry per mission.
		/// </summary>
		[SerializeField]
		public class missionData
		{
			[SerializeField]
			public int GP;
			public int[] locked;

			public missionData()
			{
				GP = 50;
				// Each entry holds 0 for not achieved, 1 for achieved with the reward still to
				// collect, and any other value for reward collected, as loadMission labels them;
				// 50 slots limit how many missions can be tracked.
				locked = new int[50];
				for(int i=0;i<50;i++){
					locked[i] = 0;
				}
			}
		}

		/// <summary>
		/// Per-character roster data, where each array except reputation has one element per
		/// character index up to maxPlayer.
		/// </summary>
		[SerializeField]
		public class user
		{
			[SerializeField]
			public int day;
			public int ZombieSpawn;
			public bool noZombie;
			public int[] type;
			public int[] fname;
			public int[] lname;
			public float[] reputation;
			public bool[] isDead;
			public bool[] isExit;
			public int[] money;
			public float[] inteli;
			public int[] lover;
			public int sex;
			public int hairNo;
			public bool rev;
			public int hairColor;
			public int megane;
			public int eyeColor;
			public int cosNo;
			public int clubNo;
			public int model;

			public user()
			{
				day = 0;
				ZombieSpawn = 1;
				noZombie = false;
				type = new int[maxPlayer];
				fname = new int[maxPlayer];
				lname = new int[maxPlayer];
				// Sized at a fixed 4900 rather than by maxPlayer.
				reputation = new float[4900];
				isDead = new bool[maxPlayer];
				isExit = new bool[maxPlayer];
				money = new int[maxPlayer];
				inteli = new float[maxPlayer];
				lover = new int[maxPlayer];
				// lover starts at -1 for every character instead of the default 0, so no character
				// is linked to character 0 from the start.
				for(int i=0;i<maxPlayer;i++){
					lover[i] = -1;
				}
				sex = 0;
				hairNo = 1;
				rev = false;
				hairColor = 0;
				megane = 0;
				eyeColor = 0;
				cosNo = 1;
				clubNo = 0;
				model = 0;
			}
		}

		/// <summary>
		/// Two per-character arrays kept apart from user, each sized by maxPlayer and zeroed.
		/// </summary>
		[SerializeField]
		public class user2
		{
			[SerializeField]
			public int[] hatNo;
			public int[] nekoMimi;

			public user2()
			{
				hatNo = new int[maxPlayer];
				for(int i=0;i<maxPlayer;i++){
					hatNo[i] = 0;
				}
				nekoMimi = new int[maxPlayer];
				for(int i=0;i<maxPlayer;i++){
					nekoMimi[i] = 0;
				}
			}
		}

		/// <summary>
		/// Sets the panel header, shows the panel, then creates one Node under the scroll content
		/// for each mission and adds it to the mission list.
		/// </summary>
		private void loadMission()
		{
			if (Main.English){
				GameObject.Find("/Canvas/Mission/Text").GetComponent<Text>().text = "从教师室的校长那里获得奖励";
			}else{
				GameObject.Find("/Canvas/Mission/Text").GetComponent<Text>().text = "達成報酬は職員室で校長より受け取れます";
			}
			SetActive(Main.canvas,"任务",true);

			GameObject Content = GameObject.Find("/Canvas/Mission/ScrollView/Content");
			// missionJ is laid out in triples of title, money reward and GP reward, so i steps by
			// 3 and i/3 is the mission index; for example i = 6 is shown as #3 and reads
			// mis1.locked[2].
			for (int i=0;i<missionJ.Length;i+=3){
				// Lists at most missionMax missions even when missionJ holds more triples.
				if (i>=missionMax*3){
					break;
				}
				GameObject node = Instantiate(Resources.Load("Node"), Content.transform) as GameObject;
				UnityEngine.UI.Text text = node.GetComponentInChildren<UnityEngine.UI.Text>();
				// Both reward columns must parse as integers or int.Parse throws and the rest of
				// the list is not built.
				int v1 = int.Parse(missionJ[i+1]);
				int v2 = int.Parse(missionJ[i+2]);
				if (Main.English){
					// missionE is indexed with the same i, so it must share missionJ's triple
					// layout.
					text.text = "#"+((i/3)+1)+". "+missionE[i];
					if (mis1.locked[i/3]==0){
						text.text = text.text + TL(" [还未完成]");
					}else if (mis1.locked[i/3]==1){
						text.text = text.text + TL(" [可能获得奖励]");
					}else{
						text.text = text.text + TL(" [完成]");
					}
					// The English line shows the money reward divided by 100 with integer
					// division, so 1500 becomes $15 and 150 becomes $1.
					text.text = text.text + TL(" 奖励:$")+(v1/100)+" "+v2+"GP";
				} else {
					text.text = "#"+((i/3)+1)+". "+missionJ[i];
					if (mis1.locked[i/3]==0){
						text.text = text.text + " [未達成]";
					}else if (mis1.locked[i/3]==1){
						text.text = text.text + " [達成:報酬受取可]";
					}else{
						text.text = text.text + " [報酬受取済]";
					}
					text.text = text.text + " 報酬:"+v1+"円 "+v2+"GP";
				}
				mission.Add(node);
			}
		}

		/// <summary>
		/// Each line of the MultiLang text asset is split on commas; the first two columns become a
		/// key and its translation in the MultiLang Hashtable, and any further columns are kept
		/// only in multiLangRows.
		/// </summary>
		private void loadMultiLang(){
			// i is the index of the row just appended, which matches only while multiLangRows
			// starts empty, so this must run once.
			int i = 0;
			i = 0;
			TextAsset textAsset = Resources.Load("MultiLang") as TextAsset;
			StringReader reader = new StringReader(textAsset.text);
			while (reader.Peek () > -1) {
				string line = reader.ReadLine ();
				Main.multiLangRows.Add (line.Split (new char[]{ ',' }));
				// Turns the two-character sequence backslash-n in the file into a real line break
				// in both key and value.
				Main.multiLangRows [i] [0] = (Main.multiLangRows [i] [0]).ToString ().Replace ("\\n", "\n");
				// A line with no comma splits into one column, and reading column 1 then throws,
				// so every line needs at least one comma.
				Main.multiLangRows [i] [1] = (Main.multiLangRows [i] [1]).ToString ().Replace ("\\n", "\n");
				// A repeated key overwrites the earlier entry, so the last matching line wins.
				Main.MultiLang [(Main.multiLangRows [i] [0]).ToString ()] = (Main.multiLangRows [i] [1]).ToString ();
				i++;
			}
		}

		/// <summary>
		/// Turns an item name into one numeric code: a food's index, 100 plus a weapon's index, or
		/// 200 plus an item's index, checked in that order, with -1 when nothing matches; for
		/// example weapons[3] gives 103.
		/// </summary>
		private int getItemNo(string name)
		{
			// The first match wins, so a name found in foods never reaches the weapon or item
			// lists.
			for(int i=0; i<foods.Length; i++){
				if (foods[i]==name){
					return i;
				}
			}
			for(int i=0; i<weapons.Length; i++){
				if (weapons[i]==name){
					// Codes stay in separate ranges only while foods and weapons each have fewer
					// than 100 entries.
					return 100+i;
				}
			}
			for(int i=0; i<items.Length; i++){
				if (items[i]==name){
					return 200+i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Plays type × 2 bursts at pos with a random 2 to 3 second pause after each; type 3 gives
		/// 6 bursts over roughly 12 to 18 seconds, and type 0 or less plays none.
		/// </summary>
		public IEnumerator doFireWorks(int type, Vector3 pos){
			for(int i=0; i<(type*2); i++){
				// The integer overload of Random.Range excludes its upper bound, so ra is 0 to 4
				// and each value picks one of the five effect prefabs below.
				int ra = UnityEngine.Random.Range(0,5);
				if (ra==0){
					doFireWorks("Eff_FireWorks_00_oneShot",pos);
				}else if (ra==1){
					doFireWorks("Eff_FireWorks_01_oneShot",pos);
				}else if (ra==2){
					doFireWorks("Eff_FireWorks_02_oneShot",pos);
				}else if (ra==3){
					doFireWorks("Eff_FireWorks_26_oneShot",pos);
				}else if (ra==4){
					doFireWorks("Eff_FireWorks_27_oneShot",pos);
				}
				yield return new WaitForSeconds(UnityEngine.Random.Range(2.0f,3.0f));
			}
		}
		/// <summary>
		/// Spawns the named prefab from the FireWorks resource folder with no rotation, drops the
		/// "(Clone)" suffix Unity adds to its name, and destroys it after 15 seconds.
		/// </summary>
		private void doFireWorks(string name,Vector3 pos)
		{
			GameObject obj = Instantiate(Resources.Load("FireWorks/"+name),pos,Quaternion.identity)  as GameObject;
			obj.name = obj.name.Replace("(Clone)",string.Empty);
			Destroy(obj,15.0f);
		}

		/// <summary>
		/// Builds a comma-joined record for character slot 2 (position, yaw, then sex, hair,
		/// costume, glasses, item flag and speed) and posts it under name.
		/// </summary>
		public void webPosSendNow(string name)
		{
			string text;
			// N1 gives one decimal place, and the invariant culture keeps '.' as the decimal point
			// on every device locale, so 12.34 becomes "12.3".
			text = ch[2].transform.position.x.ToString("N1", CultureInfo.InvariantCulture);
			text = text + "," + ch[2].transform.position.y.ToString("N1", CultureInfo.InvariantCulture);
			text = text + "," + ch[2].transform.position.z.ToString("N1", CultureInfo.InvariantCulture);
			text = text + "," + ch[2].transform.eulerAngles.y.ToString("N1", CultureInfo.InvariantCulture);
			text = text + "," + chcc[2].sex;
			text = text + "," + chcc[2].hairNo;
			text = text + "," + chcc[2].cosNo;
			text = text + "," + chcc[2].megane;
			text = text + "," + chcc[2].isItemHave;
			text = text + "," + chcc[2].speed.ToString("N1", CultureInfo.InvariantCulture);
			webPosSend(name,text);
		}
		/// <summary>
		/// Posts a chat line to the current room as the escaped name, a literal "&lt;&gt;", then
		/// the escaped uniqueStr and text joined by a colon; HttpGet2 refreshes the chat view once
		/// the post succeeds.
		/// </summary>
		public void webChat(string name,string text){
			StartCoroutine(HttpGet2("http://game-share.example/share.cgi?act=add&no="+env1.chatRoomNo+"&val="+WWW.EscapeURL(name)+"<>"+WWW.EscapeURL(env1.uniqueStr+":"+text)));
		}
		/// <summary>
		/// Sends this player's position record for the current room, keyed by name and uniqueStr.
		/// </summary>
		public void webPosSend(string name,string pos){
			StartCoroutine(HttpGet("http://game-share.example/share.cgi?act=pos&no="+env1.chatRoomNo+"&val="+WWW.EscapeURL(name+":"+env1.uniqueStr)+"<>"+WWW.EscapeURL(pos) ) );
		}
		/// <summary>
		/// Unlike chat and position, this request carries no room number, only sender, target and
		/// command text.
		/// </summary>
		public void webCmdSend(string myName,string targetName,string text){
			StartCoroutine(HttpGet("http://game-share.example/share.cgi?act=set&val="+WWW.EscapeURL(myName+":"+env1.uniqueStr)+"<>"+WWW.EscapeURL(targetName)+"<>"+WWW.EscapeURL(text) ) );
		}
		/// <summary>
		/// value is appended to the query as given, and the reply is handled by HttpGetKuji.
		/// </summary>
		public void webBuyKuji(string value)
		{
			StartCoroutine(HttpGetKuji("http://game-share.example/kuji.cgi?act=kuji&val="+value));
		}
		private void webGetKujiNumber()
		{
			StartCoroutine(HttpGetKuji2("http://game-share.example/kuji.cgi?act=kuji3"));
		}
		public void webApi(string act,string key,string value){
		}
		/// <summary>
		/// The Set, Inc and Get helpers pass their operation name to webApi, with Inc turning its
		/// number into text and Get sending an empty value.
		/// </summary>
		public void webApiSet(string key,string value){
			webApi ("set",key,value);
		}
		public void webApiInc(string key,int value){
			webApi ("inc",key,value.ToString());
		}
		public void webApiGet(string key){
			webApi ("get",key,"");
		}

		/// <summary>
		/// Logs the URL, waits until the request finishes or CheckTimeOut gives up after 5 seconds,
		/// then logs either the response text or the error.
		/// </summary>
		private IEnumerator HttpGet(string url) {
			UnityEngine.Debug.Log (url);

			WWW www = new WWW(url);
			yield return base.StartCoroutine (CheckTimeOut (www, 5.0f));

			if (www.error == null) {
				UnityEngine.Debug.Log("webApi success:"+www.text);
			} else {
				UnityEngine.Debug.Log("webApi error:"+www.error);
			}
		}
		/// <summary>
		/// Same as HttpGet, except that a successful request also starts ChatUpdateNow so the
		/// posted line appears without waiting for the next poll.
		/// </summary>
		private IEnumerator HttpGet2(string url) {
			UnityEngine.Debug.Log (url);

			WWW www = new WWW(url);
			yield return base.StartCoroutine (CheckTimeOut (www, 5.0f));

			if (www.error == null) {
				UnityEngine.Debug.Log("webApi success:"+www.text);
				StartCoroutine(ChatUpdateNow());
			} else {
				UnityEngine.Debug.Log("webApi error:"+www.error);
			}

		}

		/// <summary>
		/// Polls once per frame until the request is done or timeout seconds have passed since the
		/// call, then yields one extra frame before the caller resumes.
		/// </summary>
		private IEnumerator CheckTimeOut(WWW www, float timeout)
		{
			float requestTime = Time.time;
			while( !www.isDone ){
				if (Time.time - requestTime < timeout){
					yield return null;
				} else {
					UnityEngine.Debug.Log("webApi error:TimeOut");
					break;
				}
			}
			yield return null;
		}

		/// <summary>
		/// Fetches the current room's chat once and replaces ChatText with the whole response,
		/// giving up after about 5 seconds.
		/// </summary>
		private IEnumerator ChatUpdateNow() {
			string url = "http://game-share.example/share.cgi?act=chat&no="+env1.chatRoomNo;
			WWW www = new WWW(url);
			float requestTime = Time.time;
			while( !www.isDone ){
				yield return null;
				if (Time.time > requestTime + 5.0f){
					break;
				}
			}
			// On timeout or error the old chat text stays on screen.
			if (www.isDone && www.error == null){
				ChatText.text = www.text;
			}
		}

		/// <summary>
		/// Starts an unset request for the current room and yields one frame; the response is never
		/// read.
		/// </summary>
		private IEnumerator CmdUnsetUpdateNow(string text) {
			string url = "http://game-share.example/share.cgi?act=unset&no="+env1.chatRoomNo+"&val="+WWW.EscapeURL(text);
			WWW www = new WWW(url);
			yield return null;
		}

		/// <summary>
		/// Refreshes the chat every 3 seconds for as long as the coroutine runs, so it should be
		/// started once; each cycle can also spend up to 5 more seconds waiting for the reply.
		/// </summary>
		private IEnumerator ChatUpdate() {
			yield return null;
			while(true){
				yield return new WaitForSeconds(3);
				// The URL is rebuilt on every pass, so a change to env1.chatRoomNo takes effect on
				// the next poll.
				string url = "http://game-share.example/share.cgi?act=chat&no="+env1.chatRoomNo;
				WWW www = new WWW(url);
				float requestTime = Time.time;
				while( !www.isDone ){
					yield return null;
					if (Time.time > requestTime + 5.0f){
						break;
					}
				}
				if (www.isDone && www.error == null){
					ChatText.text = www.text;
				}
			}
		}

	}
}
