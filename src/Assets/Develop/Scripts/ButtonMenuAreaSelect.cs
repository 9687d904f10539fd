/*
 * Drives one button on the area-select screen, and cb picks its role. Press and release only arm
 * the button: OnMouseUp plays the push sound and sets buttonTouch, and Update runs the action once
 * that sound has stopped. Map buttons write their map index into the shared SystemMenuAreaSelect,
 * and the Unlock and Next buttons later read it to buy or enter that map. Locked map buttons check
 * the shared unlock flags every frame; once unlocked they blink and may show a banner while every
 * button's collider is off.
 */
using UnityEngine;

public class ButtonMenuAreaSelect : MonoBehaviour {

	public GameObject objSystemAreaSelect;
	/// <summary>
	/// Shared screen state that every handler here reads or writes; the chooseNextMap that a map
	/// button sets is what TouchUnlock and TouchNext act on.
	/// </summary>
	SystemMenuAreaSelect SAS;
	public GameObject objYouveUnlock;

	public ChooseButton cb;

	public GameObject btnAnim;
	/// <summary>
	/// Renderer on btnAnim that shows the button's state: null while a map is locked, btnOnOff[0]
	/// at rest, and btnOnOff[1] when pressed or in the other blink phase.
	/// </summary>
	SpriteRenderer sr;

	public Sprite[] btnOnOff;

	/// <summary>
	/// timer and timer1 count down the two blink phases, and each phase reloads the other from
	/// setTimer when it ends.
	/// </summary>
	public float timer;
	public float timer1;

	public float setTimer;

	public bool boolBtn;

	/// <summary>
	/// Seconds the banner shows with all colliders off after an unlock; CheckLockUnlockMap zeroes
	/// it when that map's once flag is false.
	/// </summary>
	public float longTimer;

	public bool boolgoAnim;

	public bool boolTouchButn;

	/// <summary>
	/// Set true by CheckLockUnlockMap and never set back in this class, so from then on Update runs
	/// ButtonAnim instead of the lock check.
	/// </summary>
	public bool boolUnlockMap;

	GameManager GM;
	bool buttonTouch;

	// Use this for initialization
	void Start () {
		SAS = objSystemAreaSelect.gameObject.GetComponent<SystemMenuAreaSelect>();
		sr = btnAnim.GetComponent<SpriteRenderer> ();
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Waits for this object's AudioSource to finish the push sound, or goes at once when SFX
		// are muted; clearing buttonTouch at the end makes the action fire only once.
		if (buttonTouch && GM.muteSFX || buttonTouch && GetComponent<AudioSource>().isPlaying == false) {
			if (boolUnlockMap == false) {
				switch (cb) {
				case ChooseButton.BtnMapPuspitara:
					break;

				case ChooseButton.BtnMapParaiso:
					sr.sprite = null;
					break;

				case ChooseButton.BtnMapFreedomia:
					sr.sprite = null;
					break;

				case ChooseButton.BtnMapBurai:
					sr.sprite = null;
					break;

				case ChooseButton.BtnMapZipang:
					sr.sprite = null;
					break;

				case ChooseButton.BtnMapBauskovia:
					sr.sprite = null;
					break;
				}
			} else {
				// on button
				sr.sprite = btnOnOff [0];
			}

			// Map buttons only select. chooseNextMap runs Puspitara 0, Burai 1, Freedomia 2,
			// Paraiso 3, Zipang 4, Bauskovia 5, which is not the enum order.
			switch (cb) {
			case ChooseButton.BtnMapPuspitara:
				SAS.clickPuspitara = true;
				SAS.chooseNextMap = 0;
				break;

			case ChooseButton.BtnMapParaiso:
				SAS.clickParaiso = true;
				SAS.chooseNextMap = 3;
				break;

			case ChooseButton.BtnMapFreedomia:
				SAS.clickFreedomia = true;
				SAS.chooseNextMap = 2;
				break;

			case ChooseButton.BtnMapBurai:
				SAS.clickBurai = true;
				SAS.chooseNextMap = 1;
				break;

			case ChooseButton.BtnMapZipang:
				SAS.clickZipang = true;
				SAS.chooseNextMap = 4;
				break;

			case ChooseButton.BtnMapBauskovia:
				SAS.clickBruskovia = true;
				SAS.chooseNextMap = 5;
				break;

			case ChooseButton.BtnBack:
				TouchBack ();
				break;

			case ChooseButton.BtnSetting:
				TouchSetting ();
				break;
			
			case ChooseButton.BtnUnlock:
				TouchUnlock ();
				break;

			case ChooseButton.BtnNext:
				TouchNext ();
				break;
			}

			buttonTouch = false;
		}


		// Puspitara has no case here, so it never hides its sprite or takes part in the unlock
		// blink.
		if (boolUnlockMap == false) {
			switch (cb) {
			case ChooseButton.BtnMapPuspitara:
				
				break;

			case ChooseButton.BtnMapParaiso:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapFreedomia:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapBurai:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapZipang:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapBauskovia:
				sr.sprite = null;
				break;
			}

			CheckLockUnlockMap ();
		} else {
			ButtonAnim ();
		}
	}

	/// <summary>
	/// On unlock this starts the blink. A map whose mapStat.once entry is false gets longTimer
	/// zeroed, so ButtonAnim ends on its first frame without the banner; this applies to any map
	/// that SaveMapStatus already saved as unlocked.
	/// </summary>
	void CheckLockUnlockMap () {
		switch (cb) {
		case ChooseButton.BtnMapPuspitara:
			
			break;

		case ChooseButton.BtnMapParaiso:
			if (SAS.unlockParaiso) {
				boolUnlockMap = true;
				boolgoAnim = true;
				if(GM.DM.mapStat.once[3] == false){
					longTimer = 0f;
				}
			} else {
				boolUnlockMap = false;
			}
			break;

		case ChooseButton.BtnMapFreedomia:
			if (SAS.unlockFreedomia) {
				boolUnlockMap = true;
				boolgoAnim = true;
				if(GM.DM.mapStat.once[2] == false){
					longTimer = 0f;
				}
			} else {
				boolUnlockMap = false;
			}
			break;

		case ChooseButton.BtnMapBurai:
			if (SAS.unlockBurai) {
				boolUnlockMap = true;
				boolgoAnim = true;
				if(GM.DM.mapStat.once[1] == false){
					longTimer = 0f;
				}
			} else {
				boolUnlockMap = false;
			}
			break;

		case ChooseButton.BtnMapZipang:
			if (SAS.unlockZipang) {
				boolUnlockMap = true;
				boolgoAnim = true;
				if(GM.DM.mapStat.once[4] == false){
					longTimer = 0f;
				}
			} else {
				boolUnlockMap = false;
			}
			break;

		case ChooseButton.BtnMapBauskovia:
			if (SAS.unlockBruskovia) {
				boolUnlockMap = true;
				boolgoAnim = true;
				if(GM.DM.mapStat.once[5] == false){
					longTimer = 0f;
				}
			} else {
				boolUnlockMap = false;
			}
			break;
		}
	}

	/// <summary>
	/// Blinks between the two sprites, setTimer seconds per phase, until longTimer runs out. Then
	/// the colliders come back, the sprite rests on btnOnOff[0], and clearing boolgoAnim stops any
	/// further work.
	/// </summary>
	void ButtonAnim () {
		if (boolgoAnim) {
			if (boolBtn) {
				if (timer > 0f ) {
					timer -= Time.deltaTime;
					
					sr.sprite = btnOnOff[1];
				} else {
					timer1 = setTimer;
					boolBtn = false;
				}
			} else {
				if(timer1 > 0f){
					timer1 -= Time.deltaTime;
					sr.sprite = btnOnOff[0];
				} else {
					timer = setTimer;
					boolBtn = true;
				}
			}

			if (longTimer > 0f) {
				longTimer -= Time.deltaTime;
				DisableAllColliderButton();
				objYouveUnlock.SetActive (true);
			} else {
				EnableAllColliderButton();
				objYouveUnlock.SetActive(false);
				sr.sprite = btnOnOff[0];
				boolgoAnim = false;
			}
		}
	}

	void OnMouseEnter () {
		boolTouchButn = true;
	}

	void OnMouseExit () {
		boolTouchButn = false;
	}

	void OnMouseDown () {
		if (boolUnlockMap == false) {
			switch (cb) {
			case ChooseButton.BtnMapPuspitara:
				break;

			case ChooseButton.BtnMapParaiso:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapFreedomia:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapBurai:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapZipang:
				sr.sprite = null;
				break;

			case ChooseButton.BtnMapBauskovia:
				sr.sprite = null;
				break;
			}
		} else {
			sr.sprite = btnOnOff[1];
		}

		// Every button arms this flag on press, and TouchUnlock spends coins only while it is set.
		SAS.CTUM.boolCountCoin = true;
	}

	void OnMouseUp () {
		GM.playSFX (gameObject, GameManager.NameAudio.ButtonPush, false, .7f);

		buttonTouch = true;
	}

	/// <summary>
	/// From the all-areas view, Back saves and goes to the main menu; from any other view it only
	/// returns to the all-areas view and saves.
	/// </summary>
	void TouchBack () {

		if (SAS.cas == SystemMenuAreaSelect.ChooseAreaSelect.AllAreaSelect) {
			SaveMapStatus ();

			GM.nextState = GameManager.SceneState.MAIN_MENU;
			GM.changeScene = true;
		} else {
			SAS.cas = SystemMenuAreaSelect.ChooseAreaSelect.AllAreaSelect;
			SaveMapStatus();
		}
	}

	void TouchSetting () {
		GameObject pop = Instantiate (GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity) as GameObject;
		pop.name = "Setting";
		pop.GetComponent<SettingControl> ().Init ();
	}

	/// <summary>
	/// Needs the armed flag and enough coins. For example, 500 coins against a price of 300 unlocks
	/// the map, leaves 200 coins, updates the display and starts the unlock timer; disarming stops
	/// a second charge until the next press. With too few coins nothing changes and confirm dialog
	/// 1 opens.
	/// </summary>
	void TouchUnlock () {
		switch (SAS.chooseNextMap) {
		case 0:
			break;

		case 3:
			if (SAS.CTUM.boolCountCoin) {
				if (GM.DM.totalCoin >= SAS.CTUM.coinUnlockParaiso) {
					SAS.unlockParaiso = true;

					GM.DM.totalCoin -= SAS.CTUM.coinUnlockParaiso;
					SAS.SC.updateCoin (GM.DM.totalCoin);

					SAS.DSU.timeUnlockBigMapParaiso = SAS.DSU.setupTimeUnlock;
					SAS.CTUM.boolCountCoin = false;
				} else {
					GM.ShowConfirmDialog(1);

				}
			}
			break;

		case 2:
			if (SAS.CTUM.boolCountCoin) {
				if (GM.DM.totalCoin >= SAS.CTUM.coinUnlockFreedomia) {
					SAS.unlockFreedomia = true;
					
					GM.DM.totalCoin -= SAS.CTUM.coinUnlockFreedomia;
					SAS.SC.updateCoin (GM.DM.totalCoin);

					SAS.DSU.timeUnlockBigMapFreedomia = SAS.DSU.setupTimeUnlock;
					SAS.CTUM.boolCountCoin = false;
				} else {	
					GM.ShowConfirmDialog(1);
				}
			}
			break;

		case 1:
			if (SAS.CTUM.boolCountCoin) {
				if (GM.DM.totalCoin >= SAS.CTUM.coinUnlockBurai) {
					SAS.unlockBurai = true;
					
					GM.DM.totalCoin -= SAS.CTUM.coinUnlockBurai;
					SAS.SC.updateCoin (GM.DM.totalCoin);

					SAS.DSU.timeUnlockBigMapBurai = SAS.DSU.setupTimeUnlock;
					SAS.CTUM.boolCountCoin = false;
				} else {
					GM.ShowConfirmDialog(1);
				}
			}
			break;

		case 4:
			if (SAS.CTUM.boolCountCoin) {
				if (GM.DM.totalCoin >= SAS.CTUM.coinUnlockZipang) {
					SAS.unlockZipang = true;
					
					GM.DM.totalCoin -= SAS.CTUM.coinUnlockZipang;
					SAS.SC.updateCoin (GM.DM.totalCoin);

					SAS.DSU.timeUnlockBigMapZipang = SAS.DSU.setupTimeUnlock;
					SAS.CTUM.boolCountCoin = false;
				} else {
					GM.ShowConfirmDialog(1);
				}
			}
			break;

		case 5:
			if (SAS.CTUM.boolCountCoin) {
				if (GM.DM.totalCoin >= SAS.CTUM.coinUnlockBruskovia) {
					SAS.unlockBruskovia = true;
				
					GM.DM.totalCoin -= SAS.CTUM.coinUnlockBruskovia;
					SAS.SC.updateCoin (GM.DM.totalCoin);

					SAS.DSU.timeUnlockBigMapBrukovia = SAS.DSU.setupTimeUnlock;
					SAS.CTUM.boolCountCoin = false;
				} else {
					GM.ShowConfirmDialog(1);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Index 0 selects INDONESIA with the TheMan costume and the opening scene. Any other index
	/// keeps COSTUME_SELECT, and an index outside 0 to 5 leaves the map unchanged.
	/// </summary>
	void TouchNext () {
		GM.nextState = GameManager.SceneState.COSTUME_SELECT;

		switch (SAS.chooseNextMap) {
		case 0: 
			GM.DM.map = DataManager.MapName.INDONESIA;
			GM.costume = CostumeController.CostumeAnim.TheMan;
			GM.nextState = GameManager.SceneState.OPENING_SCENE;
			break;

		case 3:
			GM.DM.map = DataManager.MapName.BRAZIL;
			break;

		case 2:
			GM.DM.map = DataManager.MapName.AMERICA;
			break;

		case 1:
			GM.DM.map = DataManager.MapName.ARAB;
			break;

		case 4:
			GM.DM.map = DataManager.MapName.JAPAN;
			break;

		case 5:
			GM.DM.map = DataManager.MapName.RUSSIA;
			break;
		}

		SaveMapStatus();

		GM.changeScene = true;
	}

	/// <summary>
	/// Index 0 is always unlocked. Clearing once for each unlocked map is what later makes
	/// CheckLockUnlockMap skip the banner.
	/// </summary>
	void SaveMapStatus () {
		GM.DM.mapStat.locked [0] = false;

		GM.DM.mapStat.locked [1] = !SAS.unlockBurai;
		if (GM.DM.mapStat.locked [1] == false) {
			GM.DM.mapStat.once [1] = false;
		}

		GM.DM.mapStat.locked [2] = !SAS.unlockFreedomia;
		if (GM.DM.mapStat.locked [2] == false) {
			GM.DM.mapStat.once [2] = false;
		}

		GM.DM.mapStat.locked [3] = !SAS.unlockParaiso;
		if (GM.DM.mapStat.locked [3] == false) {
			GM.DM.mapStat.once [3] = false;
		}

		GM.DM.mapStat.locked [4] = !SAS.unlockZipang;
		if (GM.DM.mapStat.locked [4] == false) {
			GM.DM.mapStat.once [4] = false;
		}

		GM.DM.mapStat.locked [5] = !SAS.unlockBruskovia;
		if (GM.DM.mapStat.locked [5] == false) {
			GM.DM.mapStat.once [5] = false;
		}

		GM.SaveLocalDataMap();
	}

	/// <summary>
	/// Blocks input on all ten buttons while the banner shows.
	/// </summary>
	void DisableAllColliderButton () {
		SAS.btnPuspitara.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnParaiso.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnFreedomia.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnBurai.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnZipang.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnBruskovia.GetComponent<BoxCollider2D>().enabled = false;

		SAS.btnBack.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnSetting.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnNext.GetComponent<BoxCollider2D>().enabled = false;
		SAS.btnUnlock.GetComponent<BoxCollider2D>().enabled = false;
	}

	void EnableAllColliderButton () {
		SAS.btnPuspitara.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnParaiso.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnFreedomia.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnBurai.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnZipang.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnBruskovia.GetComponent<BoxCollider2D>().enabled = true;

		SAS.btnBack.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnSetting.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnNext.GetComponent<BoxCollider2D>().enabled = true;
		SAS.btnUnlock.GetComponent<BoxCollider2D>().enabled = true;
	}

	public enum ChooseButton 
	{
		BtnMapPuspitara,
		BtnMapParaiso,
		BtnMapFreedomia,
		BtnMapBurai,
		BtnMapZipang,
		BtnMapBauskovia,
		BtnBack,
		BtnSetting,
		BtnUnlock,
		BtnNext
	}
}
