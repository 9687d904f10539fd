/*
 * Runs the game-over screen as a per-frame state machine in Update, keyed on idxState. Build
 * caches the game manager and scoring controller, hides every element, adds PopObject to four
 * buttons and may unlock an achievement; it must run first, since the other methods use the GM and
 * SC references it fills. Init picks the background for the current map, shows background and
 * title and sets inited, which starts the machine. The title then drops, bounces and settles, the
 * score and hi score appear, and from state 5 the menu buttons pop in one after another. HideGO
 * undoes all of this and resets the scoring flags.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {
	public bool			inited;
	public GameObject	BG;
	public GameObject	Tittle;
	public GameObject	btnPlay;
	public GameObject	btnMainMenu;
	public GameObject	btnLeaderboard;
	public GameObject	btnReincarnate;
	public GameObject	btnSubmit;
	public GameObject	btnNext;
	public GameObject	btnFB;
	public GameObject	btnTwitter;
	public GameObject	scoreGO;
	public GameObject	hiScoreGO;	
	// Score Label
	public GameObject	txtScore;
	public GameObject	txtHiScore;
	
	public GameObject	priceReincar;
	
	private GameManager	GM;
	private ScoringController	SC;
	
	/// <summary>
	/// Current step: 0 or any unlisted value waits for inited, 1 to 3 animate the title, 4 shows
	/// the score, 8 and 9 handle score and hi score, and 5 to 7 bring in and hold the menu buttons.
	/// </summary>
	public int			idxState = 0;
	private GameObject	mainCamera;
	/// <summary>
	/// Cleared by Init and set by HideGO.
	/// </summary>
	public bool			reinkar;
	
	public void Build() {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		SC = GameObject.Find("Controller").GetComponent<ScoringController>();
		
		// Setting Game Over
		BG.SetActive(false);
		Tittle.SetActive(false);
		btnPlay.SetActive(false);
		btnPlay.AddComponent<PopObject>();
		btnLeaderboard.SetActive(false);
		btnLeaderboard.AddComponent<PopObject>();
		btnReincarnate.SetActive(false);
		btnReincarnate.AddComponent<PopObject>();
		btnMainMenu.SetActive(false);
		btnMainMenu.AddComponent<PopObject>();
		btnSubmit.SetActive(false);
		btnFB.SetActive(false);
		btnTwitter.SetActive(false);
		btnNext.SetActive(false);
		txtScore.SetActive(false);
		txtHiScore.SetActive(false);
		
		priceReincar.SetActive(false);
		
		// Because this is an else-if, only one achievement is checked per call: with
		// count_achievement at 22 and count_running at 1500, only the first unlocks.
		if(GM.DM.count_achievement >= 22) {
			GM.DoAchievementUnlock(GameManager.Achievement.achievement_eltaro_forever);
		} else if (GM.DM.count_running > 1000) {
			GM.DoAchievementUnlock(GameManager.Achievement.achievement_endless_running);
		}
		GM.SaveDataAchievement();
	}
	
	/// <summary>
	/// Hides the screen and unpauses. BG is hidden before pauseGame is cleared, so Update stops
	/// forcing the pause again. Clearing inited keeps the default state from restarting, but
	/// idxState itself is reset only by Init.
	/// </summary>
	public void HideGO() {
		BG.SetActive(false);
		Tittle.SetActive(false);
		btnPlay.SetActive(false);
		btnLeaderboard.SetActive(false);
		btnReincarnate.SetActive(false);
		btnMainMenu.SetActive(false);
		btnSubmit.SetActive(false);
		btnFB.SetActive(false);
		btnTwitter.SetActive(false);
		btnNext.SetActive(false);
		txtScore.SetActive(false);
		txtHiScore.SetActive(false);
		
		priceReincar.SetActive(false);
		reinkar = true;
		GM.pauseGame = false;
		inited	= false;
		SC.isGameOver= false;
		SC.scoringGOdone = false;
		SC.resetScoring();
	}
	
	public void Init() {
		// Maps without a case leave the background sprite as it was. Brazil picks one of two
		// sprites by the object controller's transit flag.
		switch(GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[0];
			break;
		case DataManager.MapName.JAPAN:
			BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[5];
			break;
		case DataManager.MapName.BRAZIL:
			if (GameObject.Find("Controller").GetComponent<ObjectController>().transit) {
				BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[2];
			} else {
				BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[1];
			}
			break;
		case DataManager.MapName.AMERICA:
			BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[3];
			break;
		case DataManager.MapName.ARAB:
			BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[4];
			break;
		case DataManager.MapName.RUSSIA:
			BG.GetComponent<SpriteRenderer>().sprite = GM.AM.GOBackground[6];
			break;
		}
		BG.SetActive(true);
		Tittle.SetActive(true);
		// Starts the title well above its resting height; the fall in state 1 brings it down.
		Tittle.transform.localPosition = new Vector3(0f, 7.98f ,0.3f);
		inited = true;
		idxState = 0;
		reinkar = false;
		// Looping is turned off before the game-over track plays, so it plays once.
		GM.music.loop = false;
		GM.playMusic(GameManager.NameMusic.GameOver);
	}
	
	// Update is called once per frame
	void Update () {		
		// Re-asserts the pause every frame while the background is visible, so other code cannot
		// unpause underneath this screen.
		if(BG.activeSelf) {
			GM.pauseGame = true;
		}
		switch(idxState) {
		//---------------------------
		default:
			if(inited) {
				idxState = 1;
			}
			break;
		//---------------------------	
		case 1:
			// Falls at 8.5 units per second until world y reaches 3.3, overshooting the rest
			// height. States 2 and 3 then bounce it up to 3.8 and back down.
			Tittle.transform.Translate(Vector3.down * 8.5f * Time.deltaTime);
			if (Tittle.transform.position.y <= 3.3f) {
				idxState = 2;
			}
			break;
		//---------------------------	
		case 2:
			Tittle.transform.Translate(Vector3.up * 10.0f * Time.deltaTime);
			if (Tittle.transform.position.y >= 3.8f) {
				idxState = 3;
			}
			break;
		//---------------------------
		case 3:
			Tittle.transform.Translate(Vector3.down * 10.0f * Time.deltaTime);
			if (Tittle.transform.position.y <= 3.56f) {
				idxState = 4;
				// The frame step can carry the title below 3.56, so it is snapped to exactly that
				// height.
				Tittle.transform.position = new Vector3(Tittle.transform.position.x, 3.56f ,Tittle.transform.position.z);
			}
			break;
		//---------------------------
		case 4:
			// The isGameOver guard makes updateFinalScore run only once per game over. HideGO
			// clears it for the next run.
			if( !SC.isGameOver ) {
				SC.isGameOver = true;
				SC.updateFinalScore();
				txtScore.SetActive(true);
				idxState = 8;
			}
			break;
		//---------------------------
		case 8:
			// A tap, or the score finishing its count, completes the score at once and moves on to
			// the hi score and share buttons.
			if( Input.GetMouseButtonUp(0) || SC.scoringGOdone ) {
				SC.skipScoringGO();
				hiScoreGO.SetActive(true);
				scoreGO.SetActive(true);
				txtHiScore.SetActive(true);
				SC.updateFinalHiScore();
				
				btnFB.SetActive(true);
				btnTwitter.SetActive(true);
				btnNext.SetActive(true);
				idxState = 9;
			}
			break;
		//---------------------------
		case 9:
			// State 9 has no exit here; a tap only completes the hi-score count.
			if( Input.GetMouseButtonUp(0) ) {
				SC.skipScoringGOHI();
			}
			break;
		//---------------------------
		case 5:
			// Setting Display
			hiScoreGO.SetActive(false);
			scoreGO.SetActive(false);
			txtScore.SetActive(false);
			txtHiScore.SetActive(false);
			btnSubmit.SetActive(false);
			btnFB.SetActive(false);
			btnTwitter.SetActive(false);
			btnNext.SetActive(false);
			
			// Only the reincarnate button starts popping now. The other three are active but have
			// their renderers off, so they stay invisible until state 6 starts them.
			btnPlay.SetActive(true);
			btnLeaderboard.SetActive(true);
			btnReincarnate.SetActive(true);
			btnMainMenu.SetActive(true);
			
			btnReincarnate.GetComponent<PopObject>().Init(true, 6.0f, 25.0f, 0.05f);
			btnReincarnate.GetComponent<SpriteRenderer>().enabled = true;
			btnPlay.GetComponent<SpriteRenderer>().enabled = false;
			btnLeaderboard.GetComponent<SpriteRenderer>().enabled = false;
			btnMainMenu.GetComponent<SpriteRenderer>().enabled = false;
			
			idxState = 6;
			break;
		//---------------------------
		case 6:
			// Chained pops: reincarnate reaching scale 4 starts play, play at 4 starts main menu,
			// and main menu at 2 starts leaderboard. The inited checks keep each pop from
			// restarting every frame.
			if(btnReincarnate.transform.localScale.x >= 4 && btnPlay.GetComponent<PopObject>().inited == false) {
				btnPlay.GetComponent<PopObject>().Init(true, 6.0f, 25.0f, 0.05f);
				btnPlay.GetComponent<SpriteRenderer>().enabled = true;
			}
			
			if(btnPlay.transform.localScale.x >= 4 && (btnPlay.GetComponent<PopObject>().inited == true) && btnMainMenu.GetComponent<PopObject>().inited == false) {
				btnMainMenu.GetComponent<PopObject>().Init(true, 5.0f, 25.0f, 0.05f);
				btnMainMenu.GetComponent<SpriteRenderer>().enabled = true;
			}
			
			if (btnMainMenu.transform.localScale.x >= 2 && btnMainMenu.GetComponent<PopObject>().inited == true && btnLeaderboard.GetComponent<PopObject>().inited == false) {
				btnLeaderboard.GetComponent<PopObject>().Init(true, 5.0f,25.0f, 0.05f);
				btnLeaderboard.GetComponent<SpriteRenderer>().enabled =true;
			}
			
			// A tap skips every pop, makes all four buttons visible and shows the price.
			if(Input.GetMouseButtonUp(0)) {
				btnPlay.GetComponent<PopObject>().SkipPop();
				btnReincarnate.GetComponent<PopObject>().SkipPop();
				btnLeaderboard.GetComponent<PopObject>().SkipPop();
				btnMainMenu.GetComponent<PopObject>().SkipPop();
				idxState = 7;
				btnPlay.GetComponent<SpriteRenderer>().enabled = true;
				btnReincarnate.GetComponent<SpriteRenderer>().enabled = true;
				btnMainMenu.GetComponent<SpriteRenderer>().enabled = true;
				btnLeaderboard.GetComponent<SpriteRenderer>().enabled = true;
				priceReincar.SetActive(true);
			}
			
			// The sequence ends on its own once the leaderboard button reaches scale 4.5.
			if(btnLeaderboard.transform.localScale.x >= 4.5 && (btnLeaderboard.GetComponent<PopObject>().inited == true)) {
				priceReincar.SetActive(true);
				idxState = 7;
			}
			break;
		//---------------------------
		case 7:
			// Runs every frame while idle. It clears the PopObject flags and pins the buttons at
			// their final scales of 6 and 5.
			btnPlay.GetComponent<PopObject>().inited = false;
			btnReincarnate.GetComponent<PopObject>().inited = false;
			btnLeaderboard.GetComponent<PopObject>().inited = false;
			btnMainMenu.GetComponent<PopObject>().inited = false;
			btnPlay.transform.localScale = new Vector3(6.0f,6.0f,1);
			btnReincarnate.transform.localScale = new Vector3(6.0f,6.0f,1);
			btnLeaderboard.transform.localScale =new Vector3(5.0f,5.0f,1);
			btnMainMenu.transform.localScale =new Vector3(5.0f,5.0f,1); 
			break;
		}	
	}
}
