/*
 * Handles the yes and no buttons of a quit popup by object name. Releasing yes quits the
 * application; releasing no restores normal time scale and destroys the popup.
 */
using UnityEngine;

public class PopUpQuitController : MonoBehaviour {

	public Sprite[]sprButton;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnMouseDown(){
		if (name == "btn_yes") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [1];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }

		if (name == "btn_no") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [3];
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
        }
	}

	void OnMouseUp(){
		if (name == "btn_yes") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [0];
			Application.Quit();
		}

		if (name == "btn_no") {
			GetComponent<SpriteRenderer> ().sprite = sprButton [2];
			
			// timeScale is set back to 1 so the game runs again after this popup closes.
			Time.timeScale = 1;
			Destroy (GameObject.Find ("PopUp_Quit(Clone)"));
		}
	}
}
