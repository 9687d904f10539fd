/*
 * Runs the buttons of a coin shop popup; the same script sits on each button and branches on the
 * object's name. A press shows the pressed sprite and plays the button sound. A release shows the
 * released sprite and either buys a coin pack through GameManager.PurchaseCoin or, for Back,
 * unpauses and closes the popup.
 */
using UnityEngine;

public class IMShopController : MonoBehaviour {

	/// <summary>
	/// Back uses index 1 while pressed and 0 when released. Each coin pack uses an even index while
	/// pressed and the next odd one when released, e.g. Coin_150 uses 4 and 5.
	/// </summary>
	public Sprite[] sprButton;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnMouseDown(){

		if (name == "Btn_Back") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [1];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Coin_30") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [2];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Coin_150") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [4];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Coin_300") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [6];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "Coin_600") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [8];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }
	}

	void OnMouseUp(){

		if (name == "Btn_Back") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [0];

			if (GameObject.Find ("GameManager").GetComponent<GameManager> ().pauseGame) {
				GameObject.Find ("GameManager").GetComponent<GameManager> ().pauseGame = false;
			}

			// The popup is found by its instance name, which Unity forms by adding (Clone) to the
			// prefab name.
			Destroy (GameObject.Find ("IM_Shop(Clone)"));
		}

		if (name == "Coin_30") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [3];
			// The amount passed is the coin count written in the button's name.
			GameObject.Find ("GameManager").GetComponent<GameManager> ().PurchaseCoin (30);
		}

		if (name == "Coin_150") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [5];
			GameObject.Find ("GameManager").GetComponent<GameManager> ().PurchaseCoin (150);
		}

		if (name == "Coin_300") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [7];
			GameObject.Find ("GameManager").GetComponent<GameManager> ().PurchaseCoin (300);
		}

		if (name == "Coin_600") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [9];
			GameObject.Find ("GameManager").GetComponent<GameManager> ().PurchaseCoin (600);
		}
	}
}
