/*
 * Controls the Play, Back, Setting and Buy buttons of the costume screen, chosen by GameObject
 * name. Their sprites come from spr in normal/pressed pairs: Play 0/1, Back 2/3, Setting 4/5 and
 * Buy 6/7. CostumeController.onButton is true while a button is held. A release calls playSFX and
 * raises a flag, and Update acts on it once the AudioSource stops or SFX is muted.
 */
using UnityEngine;

public class CostumeButtonController : MonoBehaviour {

    private GameManager GM;
    public Sprite[] spr;

    private bool back;
    private bool setting;
    private bool play;

    private bool buy;

	// Use this for initialization
	void Start () {
        GM = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
        // Play moves on to OPENING_SCENE, and Back returns to MAP_SELECT below.
        if ((name == "Btn_Play" && play && GM.muteSFX) || (name == "Btn_Play" && play && !gameObject.GetComponent<AudioSource>().isPlaying))
        {
            play = false;
            GM.nextState = GameManager.SceneState.OPENING_SCENE;
            GM.changeScene = true;
        }

        if ((name == "Btn_Back" && back && GM.muteSFX) || (name == "Btn_Back" && back && !gameObject.GetComponent<AudioSource>().isPlaying))
        {
            back = false;
            GM.nextState = GameManager.SceneState.MAP_SELECT;
            GM.changeScene = true;
        }

        if ((name == "Btn_Setting" && setting && GM.muteSFX) || (name == "Btn_Setting" && setting && !gameObject.GetComponent<AudioSource>().isPlaying))
        {
            setting = false;

            // The popup is spawned at the prefab's own position, named "Setting" and then
            // initialised. Initialising it chooses between its Back button and its Quit/Resume
            // buttons from the current game state.
            GameObject settingPopUp = Instantiate(GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity) as GameObject;
            settingPopUp.name = "Setting";
            settingPopUp.GetComponent<SettingControl>().Init();
        }
		if ((name == "Btn_Buy" && buy && GM.muteSFX) || (name == "Btn_Buy" && buy && !gameObject.GetComponent<AudioSource>().isPlaying))
		{
			buy = false;

			// The price is read from CostumeController when the check runs, and a total equal to
			// the price counts as affordable. For example, 50 coins against a price of 50 opens
			// dialog 0, while 40 coins opens dialog 1.
			if (GM.DM.totalCoin >= GameObject.Find("Controller").GetComponent<CostumeController>().price)
				GM.ShowConfirmDialog(0);
			else
				GM.ShowConfirmDialog(1);
		}
    }

    void OnMouseDown()
    {
        // This is raised on any press, even by an object whose name matches no branch, and
        // OnMouseUp lowers it again.
        GameObject.Find("Controller").GetComponent<CostumeController>().onButton = true;
        if (name == "Btn_Play")
        {
            GetComponent<SpriteRenderer>().sprite = spr[1];
        }
        else if (name == "Btn_Back")
        { 
            GetComponent<SpriteRenderer>().sprite = spr[3];
        }
        else if (name == "Btn_Setting")
        {
            GetComponent<SpriteRenderer>().sprite = spr[5];
        }
		else if (name == "Btn_Buy")
		{
			GetComponent<SpriteRenderer>().sprite = spr[7];
		}
    }

    void OnMouseUp()
    {
        GameObject.Find("Controller").GetComponent<CostumeController>().onButton = false;
        if (name == "Btn_Play")
        {
            GetComponent<SpriteRenderer>().sprite = spr[0];
            play = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Btn_Back")
        {
            GetComponent<SpriteRenderer>().sprite = spr[2];
            back = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Btn_Setting")
        {
            GetComponent<SpriteRenderer>().sprite = spr[4];
            setting = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Btn_Buy")
        {
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
            GetComponent<SpriteRenderer>().sprite = spr[6];
            buy = true;
        }
		
    }
}
