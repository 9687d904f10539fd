using UnityEngine;
using System.Threading;
using System.Collections.Generic;

public class ScoringController : MonoBehaviour {

	/// <summary>
	/// Base value for updateScore's count-up; after each queued amount is counted it becomes the
	/// last shown value, and failed checks set it to 0.
	/// </summary>
	public long currentScore = 0;
	/// <summary>
	/// Value that PrintScore draws during play. Thread t1 writes it on every count step and caps it
	/// at 9999999999, the largest value ten digits can show.
	/// </summary>
	public long scoreToUpdate = 0;
	/// <summary>
	/// FIFO of pending point amounts. ScorePlus appends on the main thread and updateScore reads
	/// and removes index 0 on t1, both under a lock on this list; updateFinalScore clears it.
	/// </summary>
	List<long> stack;
	/// <summary>
	/// t1 runs updateScore and is started in Start, t2 runs updateScoreGO and t3 runs
	/// updateScoreGOHI; each loops forever until OnDestroy aborts it.
	/// </summary>
	Thread t1;
	Thread t2;
	Thread t3;
	/// <summary>
	/// Set to true by skipScoringGO and back to false by resetScoring.
	/// </summary>
	bool isDone = false;
	/// <summary>
	/// In every digit renderer array, index 0 is the ones digit and each higher index is the next
	/// power of ten. The score and game-over arrays need ten entries, the coin array four, the
	/// price arrays three, and the combo array six.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigit;
	public SpriteRenderer[] spriteRendererAllDigitCoin;
	public SpriteRenderer[] spriteRendererAllDigitRage1;
	public SpriteRenderer[] spriteRendererAllDigitRage2;
	public SpriteRenderer[] spriteRendererAllDigitGameOverHi;
	public SpriteRenderer[] spriteRendererAllDigitGameOver;
	public SpriteRenderer[] spriteRenderCombo;
	/// <summary>
	/// Every sprite table is indexed by a digit value from 0 to 9, so each one needs at least ten
	/// sprites in that order.
	/// </summary>
	public Sprite[] spriteAllCombo;
	public Sprite[] spriteAllNumberGameOver;
	public Sprite[] spriteAllNumberGameOverHi;
	public Sprite[] spriteAllNumber;
	public Sprite[] spriteAllNumberCoin;
	public Sprite[] spriteAllNumberPrice;
	/// <summary>
	/// Digits of scoreToUpdate from the most recent PrintScore call, from ones (d_one) up to
	/// billions (d_ten).
	/// </summary>
	long d_one =0;
	long d_two =0;
	long d_three =0;
	long d_four =0;
	long d_five =0;
	long d_six =0;
	long d_seven =0;
	long d_eight =0;
	long d_nine =0;
	long d_ten =0;
	/// <summary>
	/// Switches Update between drawing the in-play score and drawing the game-over score rows.
	/// </summary>
	public bool isGameOver = false;
	/// <summary>
	/// Becomes true when updateScoreGO finishes or skipScoringGO runs; until then Update does not
	/// draw the high-score row.
	/// </summary>
	public bool scoringGOdone = false;
	/// <summary>
	/// Value shown on the game-over score row; updateScoreGO counts it from 0 up to newScoreGO.
	/// </summary>
	long scoreGO = 0;
	/// <summary>
	/// Holds the stored best for the current map from Start until t3 counts it up from 0 or
	/// skipScoringGOHI sets it.
	/// </summary>
	long hiscoreGO = 0;
	/// <summary>
	/// Target of the high-score count-up; updateFinalHiScore sets it only when the run beats the
	/// map's stored score.
	/// </summary>
	public long newHiScoreGO = 0;
	public GameObject[] ComboObj;
	/// <summary>
	/// Index into GM.DM.mapStat.score for the current map, 0 to 5; it stays 0 if the map matches
	/// none of the switch cases.
	/// </summary>
	private int idxMap;
	private string mdPmbg;
	private GameManager GM;
	/// <summary>
	/// Running total. Unlike scoreToUpdate it grows at once on each addScore, and it is the value
	/// checked and counted at game over.
	/// </summary>
	public long newScoreGO = 0;
	/// <summary>
	/// When stopThread2 or stopThread3 is true, the matching thread stops counting and holds its
	/// final value; resetScoring clears them so the threads count again.
	/// </summary>
	private bool stopThread1;
	private bool stopThread2;
	private bool stopThread3;
	/// <summary>
	/// Total that CharPlus advances next to newScoreGO; its NumberToWords form must equal chckScore
	/// for each addition to be accepted.
	/// </summary>
	public long pmbanding = 0;
	/// <summary>
	/// Holds GameManager.NumberToWords(pmbanding) after each accepted addition, and "zero" after a
	/// reset. updateFinal* compare it with the words of newScoreGO.
	/// </summary>
	public string chckScore;
	public string lastChck;
	// Use this for initialization
	void Start () {
		// The queue must exist before t1 starts, because updateScore reads stack.Count as soon as
		// the thread runs.
		stack = new List<long>();
		t1 = new Thread(updateScore);
		t1.Start();
		// t2 and t3 are only created here; each is started at most once, by updateFinalScore and
		// updateFinalHiScore, which check for ThreadState.Unstarted.
		t2 = new Thread(updateScoreGO);
		t3 = new Thread(updateScoreGOHI);

		// The loop stops before index 0, so the ones digit stays active and the score shows from
		// the first frame; PrintScore turns higher digits on as the value grows.
		for (int i = spriteRendererAllDigit.Length-1; i >0; i--) {
			spriteRendererAllDigit[i].gameObject.SetActive(false);
		}

		 // Both game-over rows are fully hidden, including the ones digit, until
		 // PrintScoreGameOver or PrintScoreGameOverHigh turns digits on.
		 for(int i = spriteRendererAllDigitGameOver.Length-1 ; i >= 0 ; i--){
			spriteRendererAllDigitGameOver[i].gameObject.SetActive(false);
		}
		 for(int i = spriteRendererAllDigitGameOverHi.Length-1 ; i >= 0 ; i--){
			spriteRendererAllDigitGameOverHi[i].gameObject.SetActive(false);
		}



		// Needs a scene object named "GameManager" that carries a GameManager component; GM is
		// then used for map data, checks and penalties.
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Outside new game plus, pmbanding and chckScore restart together at 0 and "zero"; in new
		// game plus both keep their values. CharPlus accepts points only while the two agree.
		if (!GM.DM.newGamePlus) {
			pmbanding = 0;
			chckScore = "zero";
		}
		hiscoreGO = 0;
		mdPmbg = GM.Md5Sum(""+0);
		// Turns the current map into an index from 0 to 5 and loads that map's stored score, which
		// the high-score row shows until a count-up replaces it.
		switch(GM.DM.map){
		case DataManager.MapName.INDONESIA:
			hiscoreGO = GM.DM.mapStat.score[0];
			idxMap = 0;
			break;
		case DataManager.MapName.ARAB:
			hiscoreGO = GM.DM.mapStat.score[1];
			idxMap = 1;
			break;
		case DataManager.MapName.AMERICA:
			hiscoreGO = GM.DM.mapStat.score[2];
			idxMap = 2;
			break;
		case DataManager.MapName.BRAZIL:
			hiscoreGO = GM.DM.mapStat.score[3];
			idxMap = 3;
			break;
		case DataManager.MapName.JAPAN:
			hiscoreGO = GM.DM.mapStat.score[4];
			idxMap = 4;
			break;
		case DataManager.MapName.RUSSIA:
			hiscoreGO = GM.DM.mapStat.score[5];
			idxMap = 5;
			break;
		}

		// Combo objects are hidden by setting alpha to 0 rather than being deactivated, so
		// ShowComboCount can reveal them by changing the color alone.
		for (int i = 0; i < ComboObj.Length; i++) {
			ComboObj[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		// Stop flags start false, so the first game-over count-ups run in full.
		stopThread1 = false;
		stopThread2 = false;
		stopThread3 = false;
	}

	/// <summary>
	/// The worker loops never exit on their own, so aborting the three threads here is what ends
	/// them when the component is destroyed.
	/// </summary>
	void OnDestroy(){
		t1.Abort ();
		t2.Abort ();
		t3.Abort ();
	}


	/// <summary>
	/// Clamps the combo to six digits, hides leading zeros with alpha 0, lays the digits out from
	/// right to left, and starts a pop and a fade on each shown digit, with pop strength chosen by
	/// combo size.
	/// </summary>
	public void ShowComboCount(int amount){
		if (amount > 999999) {
			amount = 999999;
		}

		// Every combo object is made transparent each call; index 0 gets scale 6 and the others
		// scale 1, so a previous pop does not carry over.
		for (int i = 0; i < ComboObj.Length; i++) {
			ComboObj[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

			if(i == 0){
				ComboObj[i].transform.localScale = new Vector3(6,6,1);
			}else{
				ComboObj[i].transform.localScale = new Vector3(1,1,1);
			}
		}

		// Each higher digit is the number modulo the next power of ten, minus the lower digits,
		// divided by the place value. Because the lower digits sum to less than the place value,
		// the division still floors to the correct digit. For example, 1234 gives one=4,
		// two=(34-4)/10=3, three=(234-3-4)/100=2 and four=(1234-2-3-4)/1000=1.
		int one = amount % 10;
		if(one > 0 || amount > 9){
			spriteRenderCombo[0].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			ComboObj[0].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}
		spriteRenderCombo[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[one];
		//DIGIT 2
		int two = ((amount % 100) - one) / 10;
		// A digit is shown when it is nonzero or when the combo reaches its place, so inner zeros
		// show (the tens in 105) and leading zeros stay hidden.
		if(two > 0 || amount > 9){
			spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		spriteRenderCombo[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[two];
		//DIGIT 3
		int three = ((amount % 1000) - two - one) / 100;
		if(three > 0 || amount > 99){
			spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		spriteRenderCombo[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[three];
		//DIGIT 4
		int four = ((amount % 10000) - three - two - one) / 1000;
		if(four > 0 || amount > 999){
			spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		spriteRenderCombo[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[four];
		//DIGIT 5
		int five = ((amount % 100000) - four - three - two - one) / 10000;
		if(five > 0 || amount > 9999){
			spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		spriteRenderCombo[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[five];
		//DIGIT 6
		int six = ((amount % 1000000) - five - four - three - two - one) / 100000;
		if(six > 0 || amount > 99999){
			spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		}else{
			spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		spriteRenderCombo[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllCombo[six];
		//UDH HBS DI ATUR
		for(int i = 1; i <= 5 ; i++){
			// Each digit is placed left of the next lower one, at x = lower.x - lower width/2 -
			// own width/2 + 0.3, so neighbours overlap by 0.3 units. The chain starts from
			// spriteRenderCombo[0], which is never moved here, and runs over all six digits,
			// hidden ones included.
			spriteRenderCombo[i].gameObject.transform.position = new Vector3(spriteRenderCombo[i-1].gameObject.transform.position.x - spriteRenderCombo[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 +  0.3f, spriteRenderCombo[i].gameObject.transform.position.y, spriteRenderCombo[i].gameObject.transform.position.z);
		}
		// Pop strength by size: below 9 gives 0.2, 9 to 49 gives 0.5, 50 to 99 gives 1, and 100 or
		// more gives 2; for example, a combo of 30 pops at 0.5.
		float multi = 1f;
		if (amount < 9) {
			multi = .2f;
		}else if(amount < 50){
			multi = .5f;
		}else if(amount < 100){
			multi = 1;
		}else{
			multi = 2f;
		}

		// ComboObj[0] is made visible and starts its fade on every call, whatever the amount.
		ComboObj[0].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
		ComboObj[0].GetComponent<FadeSprite>().Init(.5f,false,false);
		for(int i = 0; i <= 5 ; i++){
			// An alpha of exactly 1 marks the digits made visible above; only those get
			// PopObject.Init and a fresh FadeSprite, so hidden leading digits do not pop.
			if (spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().color.a == 1) {
				spriteRenderCombo[i].gameObject.GetComponent<PopObject>().Init(true,1,20,multi);
				spriteRenderCombo[i].gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				spriteRenderCombo[i].gameObject.GetComponent<FadeSprite>().Init (.5f,false,false);
			}

		}
	}

	/// <summary>
	/// Subtracts amount from GM.DM.totalCoin, saves the total, and redraws its last four digits;
	/// calling it with 0 only redraws, as Update does after a purchase.
	/// </summary>
	public void updateCoin(int amount = 0){
		// This local lookup hides the GM field, so the method does not depend on Start having run.
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// GM.md5Checker is set from the new total, computed as totalCoin-amount, before totalCoin
		// itself is changed and saved.
		GM.md5Checker = GM.Md5Sum(""+(GM.DM.totalCoin-amount));
		GM.DM.totalCoin -= amount;
		GM.SaveCoin();

		// Digits are used as sprite indexes, so the total must stay at or above zero after the
		// subtraction. Only four digits are drawn, so 12345 shows as 2345.
		int one = GM.DM.totalCoin % 10;
		spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[one];
		// The ones digit is turned on when it is nonzero but never turned off here, unlike digits
		// 2 to 4.
		if(one > 0){
			spriteRendererAllDigitCoin[0].gameObject.SetActive(true);
		} 
		//DIGIT 2
		int two = ((GM.DM.totalCoin % 100) - one) / 10;
		spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[two];
		// Digits 2 to 4 are shown when nonzero or when the total reaches their place, and hidden
		// otherwise.
		if(two > 0 || GM.DM.totalCoin > 9){
			spriteRendererAllDigitCoin[1].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[1].gameObject.SetActive(false);
		}
		//DIGIT 3
		int three = ((GM.DM.totalCoin % 1000) - two - one) / 100;
		spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[three];
		if(three > 0 || GM.DM.totalCoin > 99){
			spriteRendererAllDigitCoin[2].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[2].gameObject.SetActive(false);
		}
		//DIGIT 4
		int four = ((GM.DM.totalCoin % 10000) - three - two - one) / 1000;
		spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[four];
		if(four > 0 || GM.DM.totalCoin > 999){
			spriteRendererAllDigitCoin[3].gameObject.SetActive(true);
		}else{
			spriteRendererAllDigitCoin[3].gameObject.SetActive(false);
		}
		//UDH HBS DI ATUR
		for(int i = 2; i >= 0 ; i--){
			// Lays out digits 2, 1 and 0 from the left. A digit goes right of an active higher
			// digit at x = higher.x + higher width/2 + own width/2 - 0.06; below an inactive
			// higher digit it takes that digit's x, so short totals pile up at the position of
			// digit 3.
			if(spriteRendererAllDigitCoin[i+1].gameObject.activeSelf){
				spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3( spriteRendererAllDigitCoin[i+1].gameObject.transform.position.x + spriteRendererAllDigitCoin[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2+ spriteRendererAllDigitCoin[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - 0.06f, spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
			}else{
				spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3( spriteRendererAllDigitCoin[i+1].gameObject.transform.position.x, spriteRendererAllDigitCoin[i].gameObject.transform.position.y, spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
			}
		}
	}

	/// <summary>
	/// Subtracts amount from GM.DM.priceRage1 and draws its last three digits; it uses a local
	/// GameManager lookup, so it does not depend on Start.
	/// </summary>
	public void updatePriceRage1(int amount = 0){
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		GM.DM.priceRage1 -= amount;

		int one = GM.DM.priceRage1 % 10;
		// Each price digit is turned on only when it is nonzero and never turned off here, so a
		// zero digit keeps whatever active state it had.
		if(one > 0){
			spriteRendererAllDigitRage1[0].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage1[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[one];
		int two = ((GM.DM.priceRage1 % 100) - one) / 10;
		if(two > 0){
			spriteRendererAllDigitRage1[1].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage1[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[two];
		int three = ((GM.DM.priceRage1 % 1000) - two - one) / 100;
		if(three > 0){
			spriteRendererAllDigitRage1[2].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage1[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[three];
	}
	/// <summary>
	/// Same steps as updatePriceRage1, applied to GM.DM.priceRage2 and its own digit renderers.
	/// </summary>
	public void updatePriceRage2(int amount = 0){
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		GM.DM.priceRage2 -= amount;

		int one = GM.DM.priceRage2 % 10;
		if(one > 0){
			spriteRendererAllDigitRage2[0].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage2[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[one];
		int two = ((GM.DM.priceRage2 % 100) - one) / 10;
		if(two > 0){
			spriteRendererAllDigitRage2[1].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage2[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[two];
		int three = ((GM.DM.priceRage2 % 1000) - two - one) / 100;
		if(three > 0){
			spriteRendererAllDigitRage2[2].gameObject.SetActive(true);
		} 
		spriteRendererAllDigitRage2[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberPrice[three];
	}
	
	/// <summary>
	/// Body of thread t1. When the queue has an entry, scoreToUpdate counts from currentScore to
	/// currentScore plus the head amount, one step every 2 ms; then the head is removed and
	/// currentScore takes the last value. For example, with currentScore 100 and head 5 it writes
	/// 100 through 105 over at least 12 ms; an award of 1000 takes at least 2 s.
	/// </summary>
	void updateScore(){
		while(true){
			if (stack.Count > 0) {
				long combine = currentScore;
				// The count is checked again inside the lock, because updateFinalScore can clear
				// the list between the outer check and this read; in that case combine stays at
				// currentScore.
				lock (stack) if (stack.Count > 0) combine += stack[0];
				// The loop starts at currentScore itself, so every entry also writes its starting
				// value once before counting up.
				for (long i = currentScore; i <= combine; i++) {
					scoreToUpdate = i;
					if (scoreToUpdate > 9999999999) {
						scoreToUpdate = 9999999999;
					}
					Thread.Sleep (2);
				}
				// Removal checks the count again, since the list may have been cleared during the
				// count; it drops only the entry just counted, and later entries stay queued.
				lock (stack) if (stack.Count > 0) stack.RemoveAt (0);
				// Takes the capped value, so currentScore never exceeds 9999999999 through this
				// path.
				currentScore = scoreToUpdate;
			}
		}
	}
	// GameOver


	public void updateFinalHiScore(){
		// Accepts the final total only if its NumberToWords form equals chckScore. If it also
		// beats the map's stored score, the method shows the submit button, stores the new best,
		// reports the sum of all map scores, and starts the high-score count-up; otherwise it
		// draws the stored best at once.
		string chk = GameManager.NumberToWords (newScoreGO);
		if (chk == chckScore) {
			// A tie with the stored score is not a new best and goes to the else branch.
			if (newScoreGO > GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.mapStat.score [idxMap]) {
				GameObject.Find ("Controller").GetComponent<GameOverController> ().btnSubmit.SetActive (true);
				newHiScoreGO = newScoreGO;
				GM.DM.mapStat.score [idxMap] = newHiScoreGO;

				// Adds one score for each entry of mapStat.name, so mapStat.score must have at
				// least that many entries; for example, 10, 0 and 5 across three maps give 15.
				long combineScore = 0x00000000;
				for (int i = 0; i < GM.DM.mapStat.name.Length; i++) {
					combineScore += GM.DM.mapStat.score [i];
				}
				GM.changeLocalScoreData (combineScore);
				// A thread can be started only once, so later games reuse the running t3 loop,
				// which counts again after resetScoring clears stopThread3.
				if (t3.ThreadState == System.Threading.ThreadState.Unstarted) {
					t3.Start ();
				}
			} else {
				// Draws hiscoreGO, which still holds the stored best loaded in Start.
				PrintScoreGameOverHigh ();
			}
		} else {
			// On a mismatch the score is wiped before GM.PenaltyHack is called, so nothing is
			// stored or counted.
			currentScore = 0;
			newScoreGO = 0;
			newHiScoreGO = 0;
			GM.PenaltyHack();
		}
	}

	/// <summary>
	/// After the same NumberToWords check, this sets the final score, drops pending queue entries,
	/// clears the game-over stop flags, and starts t2 once so the final row counts up from 0.
	/// </summary>
	public void updateFinalScore(){
		string chk = GameManager.NumberToWords (newScoreGO);
		if (chk == chckScore) {
			scoreGO = 0;

			stopThread1 = true;
			currentScore = newScoreGO;
			// Clearing under the lock keeps t1 from counting amounts already included in
			// newScoreGO; t1's own later checks see the empty list.
			lock (stack) stack.Clear ();
			stopThread2 = false;
			stopThread3 = false;
			if (t2.ThreadState == System.Threading.ThreadState.Unstarted) {
				t2.Start ();
			}
		} else {
			// A mismatch zeros the score and calls GM.PenaltyHack; t2 is not started, so the final
			// row has no count-up.
			currentScore = 0;
			newScoreGO = 0;
			GM.PenaltyHack ();
		}
	}

	/// <summary>
	/// Body of thread t2. While stopThread2 is false it counts scoreGO from 0 to newScoreGO, one
	/// step every 2 ms, checking the flag each step so skipScoringGO can cut the count short. It
	/// then sets the exact value, marks scoring done, and sets stopThread2 so the loop idles. For
	/// example, a total of 500 takes at least 1 s.
	/// </summary>
	public void updateScoreGO(){
			while (true) {
				if (!stopThread2) {
					for (long i = 0; i <= newScoreGO; i++) {
					if(stopThread2)
						break;

						scoreGO = i;
						if (scoreGO > 9999999999) {
							scoreGO = 9999999999;
						}
						Thread.Sleep (2);
					}
					// These lines also run after a break, so a skipped count still ends on the
					// exact total with scoringGOdone set.
					scoringGOdone = true;
					scoreGO = newScoreGO;
					stopThread2 = true;
				} else {
					// While idle the thread keeps rewriting the final value and the done flag, so
					// they track any later change to newScoreGO.
					scoringGOdone = true;
					scoreGO = newScoreGO;
				}
			}
	}
	/// <summary>
	/// Jumps the final score to its total. The stop flag makes t2 leave its count at the next step,
	/// and t2 then writes the same value.
	/// </summary>
	public void skipScoringGO(){
		stopThread1 = true;
		stopThread2 = true;

		scoreGO = newScoreGO;
		scoringGOdone = true;
		isDone = true;
	}
	/// <summary>
	/// Clears the flags so the existing t2 and t3 loops count again from 0 for the next game; no
	/// new threads are started.
	/// </summary>
	public void resetScoring(){
		stopThread1 = false;
		stopThread2 = false;
		stopThread3 = false;
		scoringGOdone = false;
		isDone = false;
	}
	/// <summary>
	/// Body of thread t3. Like updateScoreGO it counts hiscoreGO from 0 to newHiScoreGO, one step
	/// every 2 ms, stopping early if stopThread3 is set, then holds the exact value and idles;
	/// unlike t2 it sets no done flag.
	/// </summary>
	public void updateScoreGOHI(){
		while (true) {
			if (!stopThread3) {
				for (long i = 0; i <= newHiScoreGO; i++) {
					if (stopThread3)
						break;	
					
					hiscoreGO = i;
					if (hiscoreGO > 9999999999) {
						hiscoreGO = 9999999999;
					}
					Thread.Sleep (2);
				}
				// Runs after a full count or a break, so hiscoreGO always ends on newHiScoreGO.
				hiscoreGO = newHiScoreGO;
				stopThread3 = true;
			}
		}
	}

	/// <summary>
	/// Stops t3 and sets the high-score row directly. Once updateFinalHiScore has stored a new
	/// best, the comparison fails and the else branch reads that same stored value, so both
	/// branches show the map's best.
	/// </summary>
	public void skipScoringGOHI(){
		stopThread3 = true;
		// A tie with the stored score is treated as no new best.
		if (newScoreGO > GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.mapStat.score [idxMap]) {
			hiscoreGO = newHiScoreGO;
		} else {
			hiscoreGO = GameObject.Find ("GameManager").GetComponent<GameManager> ().DM.mapStat.score [idxMap];
		}
	}
	// Update is called once per frame
	void Update () {
		// In play this draws scoreToUpdate each frame; after game over it draws the final score,
		// and the high score only once the final count is done.
		if (!isGameOver) {
			PrintScore();
		} else {
			PrintScoreGameOver();
			if(scoringGOdone){
				PrintScoreGameOverHigh();
			}
		}
		// When GameManager reports a finished purchase, the coin row is redrawn without spending
		// and the flag is cleared, so the redraw happens once per purchase.
		if (GameObject.Find ("GameManager").GetComponent<GameManager> ().finished_purchase) {
			updateCoin(0);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().finished_purchase = false;
		}
	}



	/// <summary>
	/// Multiplies the points by ObjectController.scoreMultiplier on the same GameObject when that
	/// value is above 0, otherwise uses them as given; for example, 10 points with multiplier 3
	/// give 30. The result goes both into the score and into the check total.
	/// </summary>
	public void addScore(long point) {
		long scoreMulti = point;
		if (this.GetComponent<ObjectController> ().scoreMultiplier > 0) {
			scoreMulti = scoreMulti * this.GetComponent<ObjectController> ().scoreMultiplier;
		}
		ScorePlus (scoreMulti);
		CharPlus (scoreMulti);
	}
	/// <summary>
	/// newScoreGO rises at once, while the queued copy makes t1 count the shown value up
	/// afterwards.
	/// </summary>
	void ScorePlus(long scoreMulti){
		newScoreGO += scoreMulti;
		lock (stack) stack.Add(scoreMulti);
	}

	/// <summary>
	/// Advances pmbanding and chckScore only while NumberToWords(pmbanding) equals the current
	/// chckScore, so the two stay in step with each accepted addition.
	/// </summary>
	void CharPlus(long scoreTambah){
		lastChck = chckScore;
		if (GameManager.NumberToWords (pmbanding) == lastChck) {
			chckScore = GameManager.NumberToWords(pmbanding+scoreTambah);
			pmbanding += scoreTambah;
		} else {
			// On a mismatch the scores are zeroed and chckScore goes back to "zero"; pmbanding
			// keeps its value. ScorePlus has already run, so the just-added points are part of
			// what is zeroed.
			currentScore = 0;
			newScoreGO = 0;
			newHiScoreGO = 0;
			chckScore = "zero";
		}
	}

	/// <summary>
	/// Draws scoreGO centred on a fixed anchor. Each time a higher digit appears, the middle digit
	/// or digits are moved to the anchor, higher digits are chained to the left, and lower digits
	/// to the right. With equal widths w, three digits sit at anchor-w, anchor and anchor+w.
	/// </summary>
	void PrintScoreGameOver(){
		// Every digit is returned to the same local anchor and hidden each frame; without this
		// reset the half-width shifts below would pile up from frame to frame.
		for(int i = 0 ; i < spriteRendererAllDigitGameOver.Length ; i++){
			spriteRendererAllDigitGameOver[i].gameObject.transform.localPosition = new Vector3(-1.8f,0, .3f);
			spriteRendererAllDigitGameOver[i].gameObject.SetActive(false);
		}

		// The ones digit is always shown, so a score of 0 draws a single 0.
		long one = scoreGO % 10;
		spriteRendererAllDigitGameOver[0].gameObject.SetActive(true);
		spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[one];

		long two = ((scoreGO % 100) - one) / 10;
		// With two digits, digit 1 moves left by half its width and digit 0 sits to its right, so
		// the pair straddles the anchor.
		if(two > 0 || scoreGO > 9){
			spriteRendererAllDigitGameOver[1].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[1].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[1].gameObject.transform.position.y, spriteRendererAllDigitGameOver[1].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 + spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[0].gameObject.transform.position.y, spriteRendererAllDigitGameOver[0].gameObject.transform.position.z);
		} 
		spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[two];

		long three = ((scoreGO % 1000) - two - one) / 100;
		// With three digits, digit 1 takes digit 2's position, which is still the anchor; then
		// digit 2 goes left of it and digit 0 to its right.
		if(three > 0 || scoreGO > 99){
			spriteRendererAllDigitGameOver[2].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[1].gameObject.transform.position = spriteRendererAllDigitGameOver[2].gameObject.transform.position;
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[2].gameObject.transform.position.y, spriteRendererAllDigitGameOver[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 + spriteRendererAllDigitGameOver[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[0].gameObject.transform.position.y, spriteRendererAllDigitGameOver[0].gameObject.transform.position.z);

		}
		spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[three];

		long four = ((scoreGO % 10000) - three - two - one) / 1000;
		// With four digits, digit 2 is set half of digit 3's width left of the anchor, digit 3
		// goes to its left, and digits 1 and 0 are chained rightward from digit 2.
		if(four > 0 || scoreGO > 999){
			spriteRendererAllDigitGameOver[3].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[3].gameObject.transform.position.x - spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[2].gameObject.transform.position.y, spriteRendererAllDigitGameOver[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[2].gameObject.transform.position.x - spriteRendererAllDigitGameOver[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[3].gameObject.transform.position.y, spriteRendererAllDigitGameOver[3].gameObject.transform.position.z);
			for (int i = 1; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[four];

		long five = ((scoreGO % 100000) - four - three - two - one) / 10000;
		// From five digits on, the steps alternate: an odd count puts the middle digit on the
		// anchor, an even count offsets it by half a width, and the outer digits are then chained
		// on both sides.
		if(five > 0 || scoreGO > 9999){
			spriteRendererAllDigitGameOver[4].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[2].gameObject.transform.position = spriteRendererAllDigitGameOver[4].gameObject.transform.position;
			for (int i = 3; i <= 4; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 1; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[five];

		long six = ((scoreGO % 1000000) - five - four - three - two - one) / 100000;
		if(six > 0 || scoreGO > 99999){
			spriteRendererAllDigitGameOver[5].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[5].gameObject.transform.position.x - spriteRendererAllDigitGameOver[5].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[3].gameObject.transform.position.y, spriteRendererAllDigitGameOver[3].gameObject.transform.position.z);
			for (int i = 4; i <= 5; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[six];

		long seven = ((scoreGO % 10000000) - six - five - four - three - two - one) / 1000000;
		if(seven > 0 || scoreGO > 999999){
			spriteRendererAllDigitGameOver[6].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[3].gameObject.transform.position = spriteRendererAllDigitGameOver[6].gameObject.transform.position;
			for (int i = 4; i <= 6; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[seven];

		long eight = ((scoreGO % 100000000) - seven - six - five - four - three - two - one) / 10000000;
		if(eight > 0 || scoreGO > 9999999){
			spriteRendererAllDigitGameOver[7].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[4].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[7].gameObject.transform.position.x - spriteRendererAllDigitGameOver[7].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[4].gameObject.transform.position.y, spriteRendererAllDigitGameOver[4].gameObject.transform.position.z);
			for (int i = 5; i <= 7; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[eight];

		long nine = ((scoreGO % 1000000000) - eight - seven - six - five - four - three - two - one) / 100000000;
		if(nine > 0 || scoreGO > 99999999){
			spriteRendererAllDigitGameOver[8].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[4].gameObject.transform.position = spriteRendererAllDigitGameOver[8].gameObject.transform.position;
			for (int i = 5; i <= 8; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[nine];

		// The tenth digit is the billions place; scoreGO is capped at 9999999999, so all digits
		// fit the ten renderers.
		long ten = ((scoreGO % 10000000000) - nine - eight - seven - six - five - four - three - two - one) / 1000000000;
		if(ten > 0 || scoreGO > 999999999){
			spriteRendererAllDigitGameOver[9].gameObject.SetActive(true);
			spriteRendererAllDigitGameOver[5].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[9].gameObject.transform.position.x - spriteRendererAllDigitGameOver[9].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[5].gameObject.transform.position.y, spriteRendererAllDigitGameOver[5].gameObject.transform.position.z);
			for (int i = 6; i <= 9; i++) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOver[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
			for (int i = 4; i >= 0; i--) {
				spriteRendererAllDigitGameOver[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOver[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOver[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOver[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOver[i].gameObject.transform.position.y, spriteRendererAllDigitGameOver[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOver[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOver[ten];
	}

	/// <summary>
	/// Draws scoreToUpdate in the in-play row. The highest shown digit keeps its scene position,
	/// and each lower digit is placed at x = higher.x + higher width, so the number extends
	/// rightward from it. Digits are turned on here but never turned off.
	/// </summary>
	public void PrintScore(){
		// The digit values go straight into spriteAllNumber, so they must lie between 0 and 9; the
		// ten-digit cap on scoreToUpdate keeps the top digit in range.
		d_one = scoreToUpdate % 10;
		if(d_one > 0){
			spriteRendererAllDigit[0].gameObject.SetActive(true);
		} 
		spriteRendererAllDigit[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_one];
		//DIGIT 2
		d_two = ((scoreToUpdate % 100) - d_one) / 10;
		// A digit is shown when it is nonzero or when the score reaches its place, so 100 shows
		// all three digits.
		if(d_two > 0 || scoreToUpdate > 9){
			spriteRendererAllDigit[1].gameObject.SetActive(true);
			for (int i = 1; i > 0; i--) {
				// Positions are recomputed every frame from the highest shown digit's position,
				// which stays where the scene placed it.
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_two];
		//DIGIT 3
		d_three = ((scoreToUpdate % 1000) - d_two - d_one) / 100;
		if(d_three > 0 || scoreToUpdate > 99){
			spriteRendererAllDigit[2].gameObject.SetActive(true);
			for (int i = 2; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_three];
		//DIGIT 4
		d_four = ((scoreToUpdate % 10000) - d_three - d_two - d_one) / 1000;
		if(d_four > 0 || scoreToUpdate > 999){
			spriteRendererAllDigit[3].gameObject.SetActive(true);
			for (int i = 3; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}

		}
		spriteRendererAllDigit[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_four];
		//DIGIT 5
		d_five = ((scoreToUpdate % 100000) - d_four - d_three - d_two - d_one) / 10000;
		if(d_five > 0 || scoreToUpdate > 9999){
			spriteRendererAllDigit[4].gameObject.SetActive(true);
			for (int i = 4; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}

		}
		spriteRendererAllDigit[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_five];
		//DIGIT 6
		d_six = ((scoreToUpdate % 1000000) - d_five - d_four - d_three - d_two - d_one) / 100000;
		if(d_six > 0 || scoreToUpdate > 99999){
			spriteRendererAllDigit[5].gameObject.SetActive(true);
			for (int i = 5; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_six];
		//DIGIT 7
		d_seven = ((scoreToUpdate % 10000000) - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000;
		if(d_seven > 0 || scoreToUpdate > 999999){
			spriteRendererAllDigit[6].gameObject.SetActive(true);
			for (int i = 6; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}

		}
		spriteRendererAllDigit[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_seven];
		//DIGIT 8
		d_eight = ((scoreToUpdate % 100000000) - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 10000000;
		if(d_eight > 0 || scoreToUpdate > 9999999){
			spriteRendererAllDigit[7].gameObject.SetActive(true);
			for (int i = 7; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}

		}
		spriteRendererAllDigit[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_eight];
		//DIGIT 9
		d_nine = ((scoreToUpdate % 1000000000) - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 100000000;
		if(d_nine > 0 || scoreToUpdate > 99999999){
			spriteRendererAllDigit[8].gameObject.SetActive(true);
			for (int i = 8; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}

		}
		spriteRendererAllDigit[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_nine];
		//DIGIT 10
		d_ten = ((scoreToUpdate % 10000000000) - d_nine - d_eight - d_seven - d_six - d_five - d_four - d_three - d_two - d_one) / 1000000000;
		if(d_ten > 0 || scoreToUpdate > 999999999){
			spriteRendererAllDigit[9].gameObject.SetActive(true);
			for (int i = 9; i > 0; i--) {
				spriteRendererAllDigit[i-1].gameObject.transform.position = new Vector3(spriteRendererAllDigit[i].gameObject.transform.position.x + spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x, spriteRendererAllDigit[i].gameObject.transform.position.y, spriteRendererAllDigit[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigit[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumber[d_ten];
	}


	/// <summary>
	/// Same centred layout as PrintScoreGameOver, drawing hiscoreGO around a different fixed local
	/// anchor on the high-score renderers and sprite table.
	/// </summary>
	void PrintScoreGameOverHigh(){
		for(int i = 0 ; i < spriteRendererAllDigitGameOverHi.Length ; i++){
			// Resetting every digit to the anchor each frame keeps the half-width shifts below
			// from building up.
			spriteRendererAllDigitGameOverHi[i].gameObject.transform.localPosition = new Vector3(-0.74f, 2.82f,.3f);
			spriteRendererAllDigitGameOverHi[i].gameObject.SetActive(false);
		}

		// The ones digit is always shown, so a map with no stored score draws 0.
		long one = hiscoreGO % 10;
		spriteRendererAllDigitGameOverHi[0].gameObject.SetActive(true);
		spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[one];

		long two = ((hiscoreGO % 100) - one) / 10;
		if(two > 0 || hiscoreGO > 9){
			spriteRendererAllDigitGameOverHi[1].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[1].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 + spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.z);
		} 
		spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[two];

		long three = ((hiscoreGO % 1000) - two - one) / 100;
		if(three > 0 || hiscoreGO > 99){
			spriteRendererAllDigitGameOverHi[2].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[1].gameObject.transform.position = spriteRendererAllDigitGameOverHi[2].gameObject.transform.position;
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[0].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 + spriteRendererAllDigitGameOverHi[0].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[0].gameObject.transform.position.z);
		}
		spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[three];

		long four = ((hiscoreGO % 10000) - three - two - one) / 1000;
		if(four > 0 || hiscoreGO > 999){
			spriteRendererAllDigitGameOverHi[3].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.z);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[2].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[2].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.z);
			for (int i = 1; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[four];

		long five = ((hiscoreGO % 100000) - four - three - two - one) / 10000;
		if(five > 0 || hiscoreGO > 9999){
			spriteRendererAllDigitGameOverHi[4].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[2].gameObject.transform.position = spriteRendererAllDigitGameOverHi[4].gameObject.transform.position;
			for (int i = 3; i <= 4; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 1; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[five];

		long six = ((hiscoreGO % 1000000) - five - four - three - two - one) / 100000;
		if(six > 0 || hiscoreGO > 99999){
			spriteRendererAllDigitGameOverHi[5].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[5].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[3].gameObject.transform.position.z);
			for (int i = 4; i <= 5; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[six];

		long seven = ((hiscoreGO % 10000000) - six - five - four - three - two - one) / 1000000;
		if(seven > 0 || hiscoreGO > 999999){
			spriteRendererAllDigitGameOverHi[6].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[3].gameObject.transform.position = spriteRendererAllDigitGameOverHi[6].gameObject.transform.position;
			for (int i = 4; i <= 6; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 2; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[seven];

		long eight = ((hiscoreGO % 100000000) - seven - six - five - four - three - two - one) / 10000000;
		if(eight > 0 || hiscoreGO > 9999999){
			spriteRendererAllDigitGameOverHi[7].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[4].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[7].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[7].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[4].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[4].gameObject.transform.position.z);
			for (int i = 5; i <= 7; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[eight];

		long nine = ((hiscoreGO % 1000000000) - eight - seven - six - five - four - three - two - one) / 100000000;
		if(nine > 0 || hiscoreGO > 99999999){
			spriteRendererAllDigitGameOverHi[8].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[4].gameObject.transform.position = spriteRendererAllDigitGameOverHi[8].gameObject.transform.position;
			for (int i = 5; i <= 8; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 3; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[nine];

		long ten = ((hiscoreGO % 10000000000) - nine - eight - seven - six - five - four - three - two - one) / 1000000000;
		// hiscoreGO is capped at 9999999999 only during the count-up; values set directly from
		// stored scores must also stay within ten digits to fit the ten renderers.
		if(ten > 0 || hiscoreGO > 999999999){
			spriteRendererAllDigitGameOverHi[9].gameObject.SetActive(true);
			spriteRendererAllDigitGameOverHi[5].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[9].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[9].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[5].gameObject.transform.position.z);
			for (int i = 6; i <= 9; i++) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i-1].gameObject.transform.position.x - spriteRendererAllDigitGameOverHi[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2 - spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x /2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
			for (int i = 4; i >= 0; i--) {
				spriteRendererAllDigitGameOverHi[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitGameOverHi[i + 1].gameObject.transform.position.x + spriteRendererAllDigitGameOverHi[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitGameOverHi[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.y, spriteRendererAllDigitGameOverHi[i].gameObject.transform.position.z);
			}
		}
		spriteRendererAllDigitGameOverHi[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberGameOverHi[ten];
	}

}
