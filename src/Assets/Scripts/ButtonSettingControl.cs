/*
 * Runs every button of the settings popup, chosen by GameObject name. The SFX, Music and Vibrate
 * toggles keep local copies of the GameManager flags, read in Start. Each release flips the copy
 * and writes it straight back, and the button shows sprite 0 or 1 when the option is enabled and 2
 * or 3 when it is muted (released or pressed). Back, Quit and Resume raise a flag on release, and
 * Update carries it out once the push sound has finished or SFX is muted. Each of those three
 * exits ends with SaveLocalSetting.
 */
using UnityEngine;

public class ButtonSettingControl : MonoBehaviour {

	private GameManager GM;

	/// <summary>
	/// These copies are taken once in Start. OnMouseDown picks the pressed sprite from them, and
	/// OnMouseUp keeps them in step with GM by writing every flip back.
	/// </summary>
	private bool muteSFX;
	private bool muteMusic;
	private bool muteVibrate;

	private bool back;
	private bool resume;
	private bool quit;

	// Use this for initialization
	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();

		muteSFX = GM.muteSFX;
		muteMusic = GM.muteMusic;
		muteVibrate = GM.muteVibration;

		// The starting sprite reflects the current GameManager setting, so a muted option opens
		// showing sprite 2.
		if (name == "Button_SFX")
		{
			if (!muteSFX)
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
		}
		else if (name == "Button_Music")
		{
			if (!muteMusic)
				GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
        }
        else if (name == "Button_Vibrate")
        {
            if (!muteVibrate)
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
        }
    }
	
	// Update is called once per frame
	void Update () {
        // The first test skips the name check because back is only ever set on Button_Back. The
        // popup is hidden through the controller of the current scene. In any other state nothing
        // is hidden, but the settings are still saved.
        if ((back && GM.muteSFX) || (name == "Button_Back" && back && !gameObject.GetComponent<AudioSource>().isPlaying))
        {
            back = false;
            if (GM.gameState == GameManager.SceneState.MAIN_MENU)
            {
                GameObject.Find("MainMenuController").GetComponent<MainMenuControl>().HideSetting();
            }
            else if (GM.gameState == GameManager.SceneState.COSTUME_SELECT)
                GameObject.Find("Controller").GetComponent<CostumeController>().HideSetting();
            else if (GM.gameState == GameManager.SceneState.MAP_SELECT)
                GameObject.Find("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect>().HideSetting();

            GM.SaveLocalSetting();
        }
        // Quit is shown only in game. It lifts the pause and then requests a change to MAIN_MENU.
        if ((quit && GM.muteSFX) || (name == "Button_Quit" && quit && !gameObject.GetComponent<AudioSource>().isPlaying))
        {
            quit = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.MAIN_MENU;           
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
            GM.SaveLocalSetting();
        }
		// Resume closes the popup through the IngameMenuController on the camera's setting button
		// rather than through a scene controller.
		if ((resume && GM.muteSFX) || (name == "Button_Resume" && resume && !gameObject.GetComponent<AudioSource>().isPlaying))
		{
			resume = false;
				GameObject.Find("Main Camera/Btn_Setting").GetComponent<IngameMenuController>().HideSetting();
			GM.SaveLocalSetting();
		}
    }

    void OnMouseDown()
    {
        if (name == "Button_SFX")
        {
            if (!muteSFX)
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
        }
        else if (name == "Button_Music")
        {
            if (!muteMusic)
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
        }
        else if (name == "Button_Vibrate")
        {
            if (!muteVibrate)
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[1];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[3];
        }
        else if (name == "Button_Back")
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[5];
        else if (name == "Button_Quit")
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[7];
        else if (name == "Button_Resume")
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[9];
    }

    void OnMouseUp()
    {
        if (name == "Button_SFX")
        {
            muteSFX = !muteSFX;
            GM.muteSFX = muteSFX;
            // After the flip, playSFX is called only when SFX has just been turned back on, so
            // muting makes no push call.
            if (!muteSFX)
            {
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
                GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
            }
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
        }
        else if (name == "Button_Music")
        {
            muteMusic = !muteMusic;
            GM.muteMusic = muteMusic;
            if (!muteMusic)
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
            // Unlike SFX, Music and Vibrate call playSFX whichever way the flag flipped.
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Button_Vibrate")
        {
            muteVibrate = !muteVibrate;
            GM.muteVibration = muteVibrate;
            if (!muteVibrate)                                           
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[0];
            else
                GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[2];
         
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Button_Back")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[4];
            // The flag is raised before playSFX, and Update checks it against the AudioSource from
            // the next frame on.
            back = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);

        }
        else if (name == "Button_Quit")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[6];
            quit = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        else if (name == "Button_Resume")
        {
            GetComponent<SpriteRenderer>().sprite = GM.AM.SettingButton[8];
            resume = true;
            GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        }
        
    }
}
