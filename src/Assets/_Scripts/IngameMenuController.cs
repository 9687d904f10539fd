/*
 * Handles taps on in-game menu sprites, choosing the action by the GameObject's name: two rage
 * purchase buttons and a settings button. A purchase pauses the game and opens confirm dialog 0 if
 * coins cover the price, else dialog 1. The settings button swaps its sprite on press and opens a
 * popup under the main camera on release; HideSetting destroys it and unpauses.
 */
using UnityEngine;

public class IngameMenuController : MonoBehaviour {
	private GameObject SettingPopUp;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void BuyRage1( ) {
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Acts only while unpaused and while ELTARO is not dead. Pausing first means a second tap
		// cannot open another dialog. buy_rage is recorded only when the price is affordable.
		if(!GM.pauseGame && GameObject.Find("ELTARO").GetComponent<EltaroController>().stateEltaro != EltaroController.EltaroState.DIE) {
			GM.pauseGame = true;
			if(GM.DM.totalCoin >= GM.DM.priceRage1) {
				GM.ShowConfirmDialog(0);
				GM.buy_rage = 1;
			}
			else {
				GM.ShowConfirmDialog(1);
			}
		}
	}
	
	void BuyRage2( ) {
		GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(!GM.pauseGame && GameObject.Find("ELTARO").GetComponent<EltaroController>().stateEltaro != EltaroController.EltaroState.DIE) {
			GM.pauseGame = true;
			if(GM.DM.totalCoin >= GM.DM.priceRage2) {
				GM.ShowConfirmDialog(0);
				GM.buy_rage = 2;
			}
			else {	
				GM.ShowConfirmDialog(1);
			}
		} else if (GameObject.Find("Controller").GetComponent<ObjectController>().testOnce) {
			GameObject.Find("Controller").GetComponent<ObjectController>().ConfirmBuyRage(2);
		}
	}
	
	// Action Down Button
	void OnMouseDown ()
	{
		// Set on press and cleared on release, so ELTARO knows a button is held.
		GameObject.Find("ELTARO").GetComponent<EltaroController>().buttonClick = true;
		if (name == "Menu_Rage1" ) {
			BuyRage1();
		}
		if (name == "Menu_Rage2" ) {
			BuyRage2();
		}
		
		// The null check stops a second popup from opening while one is shown.
		if ( name == "Btn_Setting" && SettingPopUp == null) {
			GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.MenuButton[7];
		}
	 }
	
	// Action Up Button
	void OnMouseUp ()
	{
		GameObject.Find("ELTARO").GetComponent<EltaroController>().buttonClick = false;
		// The push sound plays only while unpaused. For the settings button the pause is set after
		// this check, so it still sounds.
		if (!GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame ) {
			GameObject.Find ("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		
		if (name ==	"Btn_Setting" && SettingPopUp == null) {
			GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.MenuButton[6];				
			GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = true;
			ShowSetting();
		}
	}
	
	public void ShowSetting() {
		SettingPopUp = Instantiate(GameObject.Find("GameManager").GetComponent<GameManager>().AM.PopUp_Setting, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		SettingPopUp.transform.parent = GameObject.Find("Main Camera").transform;
		SettingPopUp.transform.localPosition = new Vector3(-1.5f, 1.5f, 0.5f);
		SettingPopUp.name = "Setting";
		SettingPopUp.GetComponent<SettingControl>().Init();
	}
	
	public void HideSetting() {
		// Once destroyed, SettingPopUp compares equal to null in Unity, so the settings button can
		// open the popup again.
		Destroy(SettingPopUp);
		GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = false;
	}
}
