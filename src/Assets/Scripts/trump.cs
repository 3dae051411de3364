/*
 * Runs a four-seat climbing card game between the character at index 2 and three nearby
 * characters. initGame picks the seats, creates the 52 card objects and 52 slot anchors (13 per
 * seat), and then calls startGame, which shuffles and stacks the deck. Update drives the `state`
 * field: 1 deals one card at a time, 2 picks the next seat to act, 3 waits for the human's clicks
 * or a CPU decision, 4 animates the chosen cards onto the discard pile, and 5 ends the game. All
 * phases share myCardNo (per-seat hands, 99 = empty), the dropCardNo pile with sutebaTop, isPass
 * and finCount. dropCard and passCard are the public entry points for the human's turn.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;


namespace Yandere{
public class trump : MonoBehaviour {

	/// <summary>
	/// Phase of the game loop; 0 is idle, and Update does nothing while it is below 1.
	/// </summary>
	public int state;

	// pre
	private float speed = 2.5f;
	/// <summary>
	/// Vertical gap between stacked cards on the deck pile, so card i sits i*0.01 above the pile's
	/// origin.
	/// </summary>
	private float cardAtumi = 0.01f;
	/// <summary>
	/// During dealing, the slot column (0..12) being filled for each seat; after a play is chosen,
	/// the first hand slot of the cards being dropped.
	/// </summary>
	private int no;
	float timer;

	Texture2D[] texture_card;
	private int deliverMax = 13;
	float myCardHeight;

	private float plyaerDistance = 0.9f;
	private float cardSpacing    = 0.1f;
	private float cardSpacing2    = 0.07f;

	// object
	private GameObject[] card;
	private GameObject suteba;
	private GameObject yama;
	private GameObject[] myCard;

	// var
	// pos var
	private int[] cardNo;
	/// <summary>
	/// Hand slots: seat s owns indices s*13 to s*13+12, each holding a card id 0..51 or 99 for
	/// empty.
	/// </summary>
	private int[] myCardNo;
	/// <summary>
	/// Selection flags (0 or 1), raised on screen and read only for the human's slots 0..12.
	/// </summary>
	private int[] myCardSelectedNo;
	/// <summary>
	/// Every card played this game, in order; the last played card is at sutebaTop-1.
	/// </summary>
	private int[] dropCardNo;
	private string[] dropCardName;

	// player var
	private string[] playerName;
	public int playerNo;
	private int playerMax    = 4;

	// cpu var
	bool[] isPass;
	private float thinkingTime = 2.0f;

	// other var
	int yamaTop;
	/// <summary>
	/// Count of entries in dropCardNo; it only grows during a game, so 0 means nothing has been
	/// played yet.
	/// </summary>
	int sutebaTop;
	/// <summary>
	/// Number of cards in the current play; later plays in the same round must use this many.
	/// </summary>
	int dropCount;
	/// <summary>
	/// Seats that have emptied their hand; the game ends once it reaches playerMax-1.
	/// </summary>
	int finCount;

	public string status = string.Empty;
	public string status2 = string.Empty;
	/// <summary>
	/// Character indices for the four seats; member[0] is always 2, the human's character.
	/// </summary>
	public int[] member;
	Vector3 startPos;
	Vector3 fwd;
	Vector3 right;
	Quaternion startRot;
	public Main main;

	// Use this for initialization
	void Start () {
		if(GameObject.Find("/Main")){
			main = GameObject.Find("/Main").GetComponent<Main> ();
		}

		member = new int[4];

		cardNo = new int[52];
		card = new GameObject[52];
		dropCardNo = new int[52];
		dropCardName = new string[52];
		myCard          = new GameObject[52];
		myCardNo        = new int[52];
		myCardSelectedNo = new int[52];

		isPass = new bool[4];
	}

	/// <summary>
	/// Runs every frame while a game is active and pins the three opponents around the human: one
	/// on the left facing right, one opposite facing back, one on the right facing left, all
	/// kneeling and held in wait.
	/// </summary>
	void memberUpdate(){
		Main.chcc [member [1]].isCrouch = true;
		Main.ch [member [1]].transform.position = startPos + fwd - right;
		Main.ch [member [1]].transform.rotation  = startRot;
		Main.ch [member [1]].transform.Rotate (0, 90, 0);
		Main.chcc[member [1]].anim.SetFloat ("speed", 0f);
		Main.chcc [member [1]].anim.CrossFade ("Seiza", 0f);
		Main.chcc [member [1]].wait = true;
		Main.chcc [member [2]].isCrouch =true;
		Main.ch [member [2]].transform.position = startPos + fwd*2;
		Main.ch [member [2]].transform.rotation  = startRot;
		Main.ch [member [2]].transform.Rotate (0, 180, 0);
		Main.chcc[member [2]].anim.SetFloat ("speed", 0f);
		Main.chcc [member [2]].anim.CrossFade ("Seiza", 0f);
		Main.chcc [member [2]].wait = true;
		Main.chcc [member [3]].isCrouch = true;
		Main.ch [member [3]].transform.position = startPos + fwd +right;
		Main.ch [member [3]].transform.rotation  = startRot;
		Main.ch [member [3]].transform.Rotate (0, -90, 0);
		Main.chcc[member [3]].anim.SetFloat ("speed", 0f);
		Main.chcc [member [3]].anim.CrossFade ("Seiza", 0f);
		Main.chcc [member [3]].wait = true;
	}

	/// <summary>
	/// Seats three eligible characters within 6 units of character 2. If fewer are found, it shows
	/// a shortage message and returns without starting. Otherwise it builds any missing card and
	/// anchor objects and starts the game.
	/// </summary>
	public void initGame(){
		status = status2 = string.Empty;
		member [0] = 2;

		int j = 1;
		for (int i = 0; i < Main.ch.Count; i++) {
			if (i == 2) {
				continue;
			}
			if (Main.ch [i] == null) {
				continue;
			}
			// Characters with a type of 50 or more are excluded here and are also skipped as
			// turn-takers in state 2.
			if (Main.chcc [i].type >= 50) {
				continue;
			}
			if (Main.chcc [2].isDakko == i) {
				continue;
			}
			if (Main.chcc [i].isDead || Main.chcc [i].isExit || Main.chcc [i].isRocked || Main.chcc [i].isIced || Main.chcc [i].freeze) {
				continue;
			}
			float dis = Vector3.Distance (Main.ch [2].transform.position, Main.ch [i].transform.position);
			if (dis <= 6.0f) {
				member [j] = i;
				j++;
				if (j >= 4) {
					break;
				}
			}
		}

		// j counts the human plus the seats found, so a value below 4 means fewer than three
		// opponents were in range.
		if(j < 4){
			Main.chcc [2].showTalkText ("メンバーが\n足りない");
			return;
		}else{
			Main.chcc [2].sendByeBye ();
			Main.chcc [2].showTalkText (string.Empty);
			for (int i = 1; i <= 3; i++) {
				// State 99 and stopping their coroutines keep the opponents from running their own
				// behaviour while they are seated.
				Main.chcc [member [i]].state = 99;
				Main.chcc [member [i]].StopAllCoroutines ();
			}
		}

		// The human's pose at game start anchors the whole table layout; memberUpdate and
		// startGame both offset from these vectors.
		startPos = Main.ch [member [0]].transform.position;
		startRot = Main.ch [member [0]].transform.rotation;
		fwd = Main.ch [member [0]].transform.forward*0.7f;
		right = Main.ch [member [0]].transform.right*0.8f;

		// 配列管理
		GameObject cardPrefab   = (GameObject)Resources.Load ("trump2/Card");
		GameObject myCardPrefab = (GameObject)Resources.Load ("trump2/CardPos");
		GameObject parentPlayer = GameObject.Find("/Main");
		Vector3  outside        = new Vector3(0f, 1000f, 0f);

		for (int i = 0; i <= 8; i++) {
			// Null checks let a replay reuse objects. After endGame destroys them, Unity's
			// overloaded null test treats them as null, so they are recreated.
			if(card[i] == null){
				card[i] = (GameObject)Instantiate (cardPrefab, outside, Quaternion.Euler(0f, 0f, 180f), parentPlayer.transform);
				card[i].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture2D>("trump2/trumpCards2_" +(i+1));
				card[i].name = "card " + i;
			}
		}
		for (int i = 9; i <52; i++) {
			if(card[i] == null){
			    card[i] = (GameObject)Instantiate (cardPrefab, outside, Quaternion.Euler (0f, 0f, 180f), parentPlayer.transform);
			card[i].transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load<Texture2D> ("trump2/trumpCards2_" + (i + 1));
				card[i].name = "card " + i;
			}
		}

		yama    = GameObject.Find("/Yama");
		suteba  = GameObject.Find("/Suteba");

		for(int i = 0; i <= 12; i++ ){
			if (myCard [i] == null) {
				// Slot anchors are parented to each seat's character, so cards placed at their
				// local positions follow that character.
				myCard [i] = (GameObject)Instantiate (myCardPrefab, Vector3.zero, Quaternion.identity, Main.ch[member[0]].transform);
				myCard [i].name = "myCard " + i;
			}
		}
		for(int i = 0; i <= 12; i++ ){
			if (myCard [i+13] == null) {
				myCard [i + 13] = (GameObject)Instantiate (myCardPrefab, Vector3.zero, Quaternion.identity, Main.ch[member[1]].transform);
				myCard [i + 13].name = "myCard " + (i + 13);
			}
		}
		for(int i = 0; i <= 12; i++ ){
			if (myCard [i+26] == null) {
				myCard [i + 26] = (GameObject)Instantiate (myCardPrefab, Vector3.zero, Quaternion.identity, Main.ch[member[2]].transform);
				myCard [i + 26].name = "myCard " + (i + 39);
			}
		}
		for(int i = 0; i <= 12; i++ ){
			if (myCard [i + 39] == null) {
				myCard [i + 39] = (GameObject)Instantiate (myCardPrefab, Vector3.zero, Quaternion.identity, Main.ch[member[3]].transform);
				myCard [i + 39].name = "myCard " + (i + 26);
			}
		}

		startGame ();
	}

	/// <summary>
	/// Returns the seated characters to idle, shows a goodbye line, leaves mini-game mode and
	/// destroys every card and anchor. initGame must run again before another game.
	/// </summary>
	public void endGame(){
		state = 0;

		for (int i = 1; i <= 3; i++) {
			Main.chcc [member [i]].anim.CrossFade ("idle", 0f);
			Main.chcc [member [i]].isCrouch =false;
			Main.chcc [member [i]].wait = false;
			Main.chcc [member [i]].lookTarget2 = -1;
			if(Main.English){
				Main.chcc [member [i]].showTalkText ("Let's play\n again soon");
			} else {
				Main.chcc [member [i]].showTalkText ("また遊ぼうね");
			}
		}
		if(Main.English){
			Main.chcc [member[0]].showTalkText ("Let's play\n again soon");
		} else {
			Main.chcc [member[0]].showTalkText ("また遊ぼうね");
		}
	
		main.MiniGameMode = 0;
		for (int i = 1; i <= 3; i++) {
			Main.chcc [member [i]].newGoal0 (0, null);
		}

		for (int i = 0; i < 52; i++) {
			Destroy (card [i]);
			Destroy (myCard [i]);
		}
	}
	// Use this for initialization
	public void startGame () {
		yama.transform.position    = startPos + fwd*1f + Vector3.up*0.35f;
		yama.transform.rotation    = startRot;
		suteba.transform.position  = startPos + fwd*0.5f + Vector3.up*0.5f;
		suteba.transform.rotation  = startRot;

		for(int i = 0; i <= 12; i++){
			// Human anchors are spread cardSpacing apart and centred on slot 6, e.g. slot 0 at
			// x=-0.6 and slot 12 at x=+0.6; the other seats use the narrower cardSpacing2.
			Vector3 p = new Vector3((i-6)*cardSpacing, 0.62f, 1.38f);
			myCard[i].transform.localPosition = p;
			myCard[i].transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		}
		for(int i = 0; i <= 12; i++){
			Vector3 p = new Vector3((i-6)*cardSpacing2, 0.41f, 0.28f);
			myCard[i+13].transform.localPosition = p;
			myCard[i+13].transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		}
		for(int i = 0; i <= 12; i++){
			Vector3 p = new Vector3((i-6)*cardSpacing2, 0.41f, 0.28f);
			myCard[i+26].transform.localPosition = p;
			myCard[i+26].transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		}
		for(int i = 0; i <= 12; i++){
			Vector3 p = new Vector3((i-6)*cardSpacing2, 0.41f, 0.28f);
			myCard[i+39].transform.localPosition = p;
			myCard[i+39].transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		}

		// CPU
		for(int i = 0; i < 4; i++){
			isPass[i] = false;
		}

		// cardNo
		for(int i = 0; i < 52; i++){
			cardNo[i]         = i;
			myCardNo[i]       = 99;		// 99=empty
			myCardSelectedNo[i] = 0; // 0 or 1
		}

		// shuffle 
		for(int i = 0; i <= 1000; i++){
			int a = UnityEngine.Random.Range(0, 52);
			int b = UnityEngine.Random.Range(0, 52);
			int w = cardNo[a];
			cardNo[a] = cardNo[b];
			cardNo[b] = w;
		}

		// deliver move
		for ( int i = 0; i < 52; i++){
			// Stacks cards so the shuffled order index i sits i steps up, which makes cardNo[51]
			// the top card dealt first.
			Vector3 tenkai = yama.transform.position + (Vector3.up * i * cardAtumi);
			card[cardNo[i]].transform.position = tenkai;
			card[cardNo[i]].transform.rotation = yama.transform.rotation;
			card[cardNo[i]].transform.Rotate(0f, 0f, 180f);
		}

		yamaTop = 51;
		no      = 0;
		playerNo = 0;
		state = 1;

		sutebaTop = 0;
		dropCount= 0;
		finCount= 0;
	}

	// Update is called once per frame
	void Update () {
		// Setting state to 0 in endGame stops this loop, including the per-frame seat pinning.
		if (state < 1) {
			return;
		}
		main.MiniGameMode = 1;

		memberUpdate ();

		if(state == 1){
			// init
			if(yamaTop < 0){
				playerNo = UnityEngine.Random.Range(0, 4);
				state = 2;
				return;
			}
			// After one card to each of the four seats, the deal moves to the next slot column, so
			// 52 cards give 13 per seat.
			if(playerNo >= playerMax){
				playerNo = 0;
				no++;
				return;
			}

			card[cardNo[yamaTop]].transform.rotation = Quaternion.Slerp(card[cardNo[yamaTop]].transform.rotation, myCard[playerNo*13+no].transform.rotation, Time.deltaTime*speed*2.0f);
			card[cardNo[yamaTop]].transform.position = Vector3.Slerp(card[cardNo[yamaTop]].transform.position  , myCard[playerNo*13+no].transform.position, Time.deltaTime*speed*4.0f);
			float dis = Vector3.Distance(card[cardNo[yamaTop]].transform.position, myCard[playerNo*13+no].transform.position);
			// When the card is within 0.1 of its anchor, it snaps in, records its id in the hand
			// slot, and advances to the next seat and card; Refresh re-sorts the hands as they
			// fill.
			if(dis < 0.1f){
				card[cardNo[yamaTop]].transform.parent        = Main.ch[member[playerNo]].transform;
				card[cardNo[yamaTop]].transform.localRotation = myCard[playerNo*13+no].transform.localRotation;
				card[cardNo[yamaTop]].transform.localPosition = myCard[playerNo*13+no].transform.localPosition;
				myCardNo[playerNo*13+no] = cardNo[yamaTop];
				playerNo++;
				yamaTop--;
				Refresh();
			}
		}

		if(state == 2){
			// みんなの場にカードが無ければ計算
			if(playerNo >= playerMax){
				playerNo = 0;
			}

			// Seats with no cards, seats that passed and seats whose character is dead or type 50+
			// are skipped one per frame until a seat can act.
			if(zanCard(playerNo) == 0){
				playerNo++;
				return;
			}
			if(isPass[playerNo]){
				playerNo++;
				return;
			}
			if(Main.chcc[member[playerNo]].isDead || Main.chcc[member[playerNo]].type >= 50){
				playerNo++;
				return;
			}
			if(finCount >= (playerMax - 1)){
				state = 5;
				return;
			}
			state = 3;
			// The CPU delay is 4*Range(1.5,5)/2.5, i.e. 2.4 to 8 seconds; for example, a roll of
			// 2.5 waits 4 seconds.
			timer = 4.0f*UnityEngine.Random.Range(1.5f, 5.0f) / speed;

			// ステータス表示
			if(playerNo == 0){
				if(Main.English){
					log("your turn");
				} else {
					log("あなたの番");
				}
			} else {
				if(Main.English){
					log(Main.chcc[member[playerNo]].getLname(member[playerNo]) + " thinking");
				} else {
					log(Main.chcc[member[playerNo]].getLname(member[playerNo]) + " 考え中");
				}
				if(Main.English){
					Main.chcc [member[playerNo]].showTalkText ("thinking");
				} else {
					Main.chcc [member[playerNo]].showTalkText ("考え中");
				}
			}

			for (int i = 1; i <= (playerMax - 1); i++) {
				Main.chcc [member[i]].LookAtTarget2 (member[playerNo]);
			}
			// 止め
			int passCount = 0;
			for (int i = 0; i < playerMax; i++) {
				if (isPass[i]) {
					passCount++;
				}
			}
			// The lead is open when nothing has been played or when every other still-playing seat
			// has passed. With no one finished that is 3 passes, and after one finish it is 2.
			if(sutebaTop == 0 || passCount >= (playerMax - finCount - 1)){
				for (int i = 1; i <= (playerMax - 1); i++) {
					Main.chcc [member[i]].showTalkText (string.Empty);
				}
				sutebaClear();
			}
			return;
		}

		if(state == 3){
			// プレイヤーの場合
			if(playerNo == 0){
				selectCard();
				return;
			}
			if(timer > 0){
				timer -= Time.deltaTime;
				return;
			}
			int passCount = 0;
			for(int i = 0; i < playerMax; i++){
				if(isPass[i]){
					passCount++;
				}
			}
			if(sutebaTop == 0 || passCount >= (playerMax - finCount - 1)){
				sutebaClear();
				// ４枚から１枚の連番を計算
				for(int i = 4; i >= 1; i--){
					no = daifugouAI(i);
					if(no != -1){
						break;
					}
				}
				for(int i = 0; i < sutebaTop; i++){
					card[dropCardNo[i]].transform.position = new Vector3(0f, 100f, 0f);
				}
				state = 4;
				return;
			}

			// 一番上のカードを出してみる...
			no = daifugouAI(dropCount);
			if(no == -1){
				status = Main.chcc[member[playerNo]].getLname(member[playerNo]) + " pass";
				if(Main.English){
					Main.chcc [member[playerNo]].showTalkText ("pass");
				} else {
					Main.chcc [member[playerNo]].showTalkText ("パス");
				}
				isPass[playerNo] = true;
				playerNo++;
				state = 2;
				passCount = 0;
				for(int i = 0; i < playerMax; i++){
					if(isPass[i]){
						passCount++;
					}
				}
				if(passCount >= (playerMax - finCount - 1)){
					sutebaClear();
				}
				return;
			}

			state = 4;
			return;
		}

		if(state == 4){
			for(int i = 0; i < dropCount; i++){
				card[myCardNo[no+i]].transform.position = Vector3.Slerp(card[myCardNo[no+i]].transform.position, suteba.transform.position+Vector3.right*i*cardSpacing2, Time.deltaTime*speed*1.0f);
				card[myCardNo[no+i]].transform.rotation = Quaternion.Slerp(card[myCardNo[no+i]].transform.rotation, suteba.transform.rotation, Time.deltaTime*speed*1.0f);
			}

			// Only the first card's distance is checked; when it arrives, all dropped cards are
			// snapped into a row on the pile.
			float dis = Vector3.Distance(card[myCardNo[no]].transform.position, suteba.transform.position);
			if(dis < 0.1f){
				sutebaClear();
				for(int i = 0; i < dropCount; i++){
					card[myCardNo[no+i]].transform.parent   = null;
					card[myCardNo[no+i]].transform.rotation = suteba.transform.rotation;
					card[myCardNo[no+i]].transform.position = suteba.transform.position + Vector3.right*i*cardSpacing2*1.5f;
					dropCardNo[sutebaTop]   = myCardNo[no+i];
					dropCardName[sutebaTop] = CardName(myCardNo[no+i]);
					// Emptying the slots before Refresh lets the sort push the 99 entries to the
					// end of the hand.
					myCardNo[no+i]          = 99;
					sutebaTop++;
				}
				Refresh();

				int passCount = 0;
				for(int i = 0; i < playerMax; i++){
					if(isPass[i]){
						passCount++;
					}
				}
				// When everyone else has passed, all pass flags reset so the next round starts
				// fresh.
				if(passCount >= (playerMax - finCount - 1)){
					for(int i = 0; i < playerMax; i++){
						isPass[i] = false;
					}
				}
				// 次のもの
				playerNo++;
				state = 2;
			}
		}

		if(state == 5){
			state = 0;
			endGame();
		}

	}
		/// <summary>
		/// Keeps the previous message in status2 before replacing status.
		/// </summary>
		void log(string text){
		status2 = status;
		status  = text;
	}
	/// <summary>
	/// Hides every card played so far by moving it far above the table, without changing sutebaTop.
	/// </summary>
	void sutebaClear(){
		for(int i = 0; i < sutebaTop; i++){
			card[dropCardNo[i]].transform.position = new Vector3(0f, 100f, 0f);
		}
	}
	/// <summary>
	/// On a click, it matches the hit object's name against the human's anchor names and toggles
	/// selection. Selection is refused if another card of a different power is already selected.
	/// </summary>
	void selectCard(){
		if(playerNo != 0){
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)){
				GameObject obj = hit.collider.gameObject;
				for(int i = 0; i <= 12; i++){
					if(myCard[i].name == obj.name){
						if(myCardNo[i] != 99){
							int isError = 0;
							// 同じカードかチェック
							for(int j = 0; j <= 12; j++){
								if(myCardSelectedNo[j] == 1 && CardPower(myCardNo[j]) != CardPower(myCardNo[i])){
									isError = 1;
									break;
								}
							}
							if(isError == 1){
								continue;
							}
							int passCount = 0;
							for(int j = 0; j < playerMax; j++){
								if(isPass[j]){
									passCount++;
								}
							}
							// On an open lead any single card toggles; otherwise the clicked card
							// must beat the pile's top card, and the dropCount cards starting at
							// it must share its power and are toggled together.
							if(sutebaTop == 0 || passCount >= (playerMax - finCount - 1)){
								myCardSelectedNo[i] = 1 - myCardSelectedNo[i];
							} else if(CardPower(myCardNo[i]) > CardPower(dropCardNo[sutebaTop - 1])){
								isError = 0;
								// カードを装備出来るか鑑定
								for(int j = i; j < i+dropCount; j++){
									if(CardPower(myCardNo[j]) != CardPower(myCardNo[i])){
										isError = 1;
										break;
									}
								}
								if(isError == 1){
									continue;
								}
								// オッケー
								for(int j = i; j < i+dropCount; j++){
									myCardSelectedNo[j] = 1 - myCardSelectedNo[j];
								}
							}
							Refresh();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the human's selection from the first selected slot i. It counts selected cards of the
	/// same power among slots i..i+3 as dropCount, clears their flags and starts the drop
	/// animation.
	/// </summary>
	public void dropCard(){
		for(int i = 0; i <= 12; i++){
			if(myCardSelectedNo[i] == 1){
				dropCount = 0;

				for(int j = i; j < i+4; j++){
					if(myCardSelectedNo[j] == 1 && CardPower(myCardNo[j]) == CardPower(myCardNo[i])){
						dropCount++;
						myCardSelectedNo[j] = 0;
					}
				}
				if(zanCard(playerNo) == dropCount){
					//上がり者を記録
					finCount++;
				}
				no = i;
				state = 4;

				// drop storyを表示
				string story = CardName(myCardNo[i]);
				for(int j = 1;j < dropCount; j++){
					story = story + "+" + CardName(myCardNo[i+j]);
				}
				status = "You " + story;
				return;
			}
		}
	}

	/// <summary>
	/// Passing is refused while the lead is open, since the leader has to play.
	/// </summary>
	public void passCard(){
		int passCount = 0;
		for(int i = 0; i < playerMax; i++){
			if(isPass[i]){
				passCount++;
			}
		}
		if(sutebaTop == 0 || passCount >= (playerMax - finCount - 1)){
			return;
		}
		state = 2;
		isPass[playerNo] = true;
		status = "You pass";
		playerNo++;
	}

	// 選択
	void Sort(int start, int end){
		for(int i = start; i <= end; i++){
			for (int j = start; j < end; j++) {
				if(CardPower(myCardNo[j]) > CardPower(myCardNo[j+1])){
					int temp     = myCardNo[j+1];
					myCardNo [j+1] = myCardNo[j];
					myCardNo[j]    = temp;
				}
			}
		}
	}

	/// <summary>
	/// Counts the non-empty slots in a seat's 13-slot block.
	/// </summary>
	int zanCard(int player){
		int zanCard = 0;
		for(int i = player*13; i <= player*13+12; i++){
			if(i < myCardNo.Length){
				if(myCardNo[i] != 99){
					zanCard++;
				}
			}
		}
		return zanCard;
	}

	/// <summary>
	/// Rank is id/4, and ranks 0 and 1 are lifted to 13 and 14, making them the strongest. For
	/// example, id 5 gives 1, so power 14, while id 20 gives power 5.
	/// </summary>
	int CardPower(int no){
		int power = no / 4;
		if(power <= 1){
			power = power + 13;
		}
		return power;
	}

	void Refresh () {
		for (int i = 0; i < playerMax; i++) {
			Sort(13*i, 13*i+12);
		}

		for (int i = 0; i < 52; i++) {
			if (myCardNo [i] != 99) {
				if (i <= 12 && myCardSelectedNo [i] == 1) {
					card [myCardNo [i]].transform.position = myCard [i].transform.position + Vector3.up*0.1f;
				} else {
					card [myCardNo [i]].transform.position = myCard [i].transform.position;
				}
				card [myCardNo [i]].transform.localRotation = myCard [i].transform.localRotation;
			}
		}
	}

	/// <summary>
	/// Builds the suit label from id%4 plus rank id/4+1; for example, id 5 becomes "Dia2" in
	/// English.
	/// </summary>
	string CardName(int no){
		string name = string.Empty;
		int type  = no % 4;
		int power = no / 4;

		if (Main.English) {
			if (no == 99) {
				return "Empty";
			}
			if(type == 0){
				name = "Spa";
			}
			if(type == 1){
				name = "Dia";
			}
			if(type == 2){
				name = "Clo";
			}
			if(type == 3){
				name = "Hea";
			}
		} else {
			if (no == 99) {
				return "空札";
			}
			if(type == 0){
				name = "ｽﾍﾟｰﾄﾞ";
			}
			if(type == 1){
				name = "ﾀﾞｲﾔ";
			}
			if(type == 2){
				name = "ｸﾛｰﾊﾞ";
			}
			if(type == 3){
				name = "ﾊｰﾄ";
			}
		}
		return name+(power+1);
	}

	// 大富豪思考AI
	int daifugouAI(int k){
		string drop = string.Empty;

		// 場にk枚無い場合は終了
		if(zanCard(playerNo) < k){
			return -1;
		}

		// Set to 1 when any seat has exactly one card left, which turns off the holding-back rules
		// below.
		int jorker = 0;
		for(int i = 0; i < playerMax; i++){
			if(zanCard(i) == 1){
				jorker = 1;
			}
		}

		// 場に対戦相手のカードk枚以上ある場合
		for(int i = (playerNo)*13; i <= (playerNo)*13+12; i++){
			if(i >= myCardNo.Length){
				break;
			}
			if(myCardNo[i] == 99){
				break;
			}
			// Power 14+ cards are kept while the hand has 10 or more cards, and are kept half the
			// time at 8 or 9 cards.
			if(CardPower(myCardNo[i]) >= 14 && zanCard(playerNo) >= 10){
				continue;
			}
			if(CardPower(myCardNo[i]) >= 14 && zanCard(playerNo) >= 8 && UnityEngine.Random.Range(0, 1000) < 500){
				continue;
			}
			if(jorker == 0){
				// Without a seat near finishing, sets of power 13+ are not used for multi-card
				// plays, and sets of power 10+ are held while the hand is large (6, 5 or 4 cards
				// for k = 4, 3, 2).
				if(k >= 2 && CardPower(myCardNo[i]) >= 13){
					continue;
				}
				if(k == 4 && CardPower(myCardNo[i]) >= 10 && zanCard(playerNo) >= 6){
					continue;
				}
				if(k == 3 && CardPower(myCardNo[i]) >= 10 && zanCard(playerNo) >= 5){
					continue;
				}
				if(k == 2 && CardPower(myCardNo[i]) >= 10 && zanCard(playerNo) >= 4){
					continue;
				}
			}

			int error = 0;
			for(int l = 0; l < k; l++){
				// The k cards must all lie inside this seat's block and share slot i's power.
				if(i+l > (playerNo)*13+12 || CardPower(myCardNo[i]) != CardPower(myCardNo[i+l])){
					error = 1;
					break;
				}
			}

			// 単体ならばペア以上 abort もしもペアカードの場合はペア以上
			if(jorker == 0 && error == 0 && i <= ((playerNo)*13 + 11) && k == 1 && CardPower(myCardNo[i]) >= 5 && CardPower(myCardNo[i]) <= 9){
				// A mid single (power 5–9) that has a twin in the next slot is skipped along with
				// the twin, so pairs are kept for pair plays.
				if(CardPower(myCardNo[i]) == CardPower(myCardNo[i+1])){
					i++;
					continue;
				}
			}

			int passCount = 0;
			for(int j = 0; j < playerMax; j++){
				if(isPass[j]){
					passCount++;
				}
			}
			if(error == 0){
				// A set is played on an open lead or when its power is strictly above the pile's
				// last card.
				if(sutebaTop == 0 || passCount >= (playerMax - finCount - 1) || CardPower(myCardNo[i]) > CardPower(dropCardNo[sutebaTop-1])){
					//強いカードを
					sutebaClear();
					dropCount = k;
					drop      = CardName(myCardNo[i]);
					for(int j = 1;j < dropCount; j++){
						drop = drop + "+" + CardName(myCardNo[i+j]);
					}
					status    = Main.chcc[member[playerNo]].getLname(member[playerNo]) + " " + drop;
					if(Main.English){
						Main.chcc [member[playerNo]].showTalkText ("drop\n"+drop);
					} else {
						Main.chcc [member[playerNo]].showTalkText (drop+ "\n出した");
					}
					// If the play empties the hand, the seat is announced with its finishing
					// place, finCount+1.
					if(zanCard(playerNo) <= dropCount){
						//上がり者を記録
						if(Main.English){
							Main.chcc [member[playerNo]].showTalkText ("Win! " + (finCount+1) +"");
						} else {
							Main.chcc [member[playerNo]].showTalkText ("あがり!\n" + (finCount + 1) + "位");
						}
						finCount++;
					}
					return i;
				}
			}
		}
		return -1;
	}
}
}
