/*
 * Runs a confirmation popup that shows either a buy button or a shop button, plus a back button.
 * The same script sits on each button and branches on the object's name. SetState picks the
 * background and the visible button. On release, Buy goes to the costume purchase or the rage
 * purchase, depending on GameManager's scene state.
 */
using UnityEngine;

public class ConfirmController : MonoBehaviour {

	public Sprite[] sprButton;

	public GameObject buy;
	public GameObject shop;
	public GameObject back;

	public GameObject BG;

	GameManager GM;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	int state;

	/// <summary>
	/// GM is looked up again in case Start has not run yet on a freshly instantiated popup. id
	/// indexes sprButton directly, so it must be a valid index; 0 shows Buy, any other value shows
	/// Shop.
	/// </summary>
	public void SetState(int id = 0){
		if (GM == null) {
			GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		}
		state = id;
		BG.GetComponent<SpriteRenderer> ().sprite = sprButton [state];

		if (state == 0) {
			// In game, state 0 swaps the background just chosen for sprButton[8].
			if (GM.gameState == GameManager.SceneState.INGAME) {
				BG.GetComponent<SpriteRenderer> ().sprite = sprButton [8];
			}
			buy.SetActive (true);
			shop.SetActive (false);
		} else {
			buy.SetActive (false);
			shop.SetActive (true);
		}
	}

	void OnMouseDown(){
		if (name == "Btn_Buy") {
			buy.GetComponent<SpriteRenderer> ().sprite = sprButton [3];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Btn_Back") {
			back.GetComponent<SpriteRenderer> ().sprite = sprButton [5];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Btn_Shop") {
			shop.GetComponent<SpriteRenderer> ().sprite = sprButton [7];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }
	}

	void OnMouseUp(){
		if (name == "Btn_Buy") {
			buy.GetComponent<SpriteRenderer> ().sprite = sprButton [2];
			if (GM.gameState == GameManager.SceneState.COSTUME_SELECT) {
				GameObject.Find ("Controller").GetComponent<CostumeController> ().PurchaseCostume ();
			}

			if (GM.gameState == GameManager.SceneState.INGAME) {
				GameObject.Find ("Controller").GetComponent<ObjectController> ().ConfirmBuyRage (GM.buy_rage);
			}
		}
		if (name == "Btn_Back") {
			// Back ends the pause, zeroes the pending buy_rage so the purchase is dropped, and
			// destroys the popup by its clone name.
			if (GM.pauseGame) {
				GM.pauseGame = false;
			}
			back.GetComponent<SpriteRenderer> ().sprite = sprButton [4];
			GM.buy_rage = 0;
			Destroy (GameObject.Find ("ConfirmationPop(Clone)"));
		}

		if (name == "Btn_Shop") {
			shop.GetComponent<SpriteRenderer> ().sprite = sprButton [6];
			GM.ShowIMShop ();
		}	
	}
}
