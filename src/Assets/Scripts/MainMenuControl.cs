/*
 * Builds the main menu and runs its intro. The background fades in, the title starts fading once
 * the background passes 0.85 alpha, and the menu buttons appear once the title passes 0.85. A
 * mouse release during the intro skips the fades. ShowSetting and HideSetting swap the menu
 * buttons and title for the settings popup and back again.
 */
using UnityEngine;

public class MainMenuControl : MonoBehaviour {
	GameObject BG;
	GameObject Tittle;

	GameManager GM;

	GameObject MenuButton;

	GameObject SettingPopUp;

	bool inited;
	bool showButton;

	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
		// inited turns false once the buttons are shown, which ends the intro loop. pauseGame
		// halts the loop while it is set.
		if (inited && !GM.pauseGame)
		{
			if (Tittle.GetComponent<FadeSprite>().GetAlpha() >= 0.85f)
			{
				if (!MenuButton.activeSelf)
				{
					showButton = true;
					MenuButton.SetActive(showButton);
					inited = false;
				}
			}
			else if (BG.GetComponent<FadeSprite>().GetAlpha() >= 0.85f && !Tittle.GetComponent<FadeSprite>().inited)
			{

				Tittle.GetComponent<FadeSprite>().Init(0.9f, true, false);

			}
			else if (Input.GetMouseButtonUp(0))
			{
				BG.GetComponent<FadeSprite>().SkipFade();
				if(!Tittle.GetComponent<FadeSprite>().inited)
				{
					// The title's fade has not begun yet, so its alpha is set to 1 directly
					// instead of skipping the fade.
					Tittle.GetComponent<SpriteRenderer>().color = new Color(Tittle.GetComponent<SpriteRenderer>().color.r,Tittle.GetComponent<SpriteRenderer>().color.g,Tittle.GetComponent<SpriteRenderer>().color.b,1);
				}
				else
				{
					Tittle.GetComponent<FadeSprite>().SkipFade();
				}
			}
		}

    }

    public void ShowSetting()
    {
		SettingPopUp = Instantiate(GM.AM.PopUp_Setting, GM.AM.PopUp_Setting.transform.position, Quaternion.identity) as GameObject;
		SettingPopUp.name = "Setting";
		SettingPopUp.GetComponent<SettingControl>().Init();

        MenuButton.SetActive(false);
        Tittle.SetActive(false);
    }

    public void HideSetting()
    {
        Destroy(SettingPopUp);
        MenuButton.SetActive(true);
        Tittle.SetActive(true);
    }

	public void Init()
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();
		GM.pauseGame = false;

		BG = Instantiate(GM.AM.bg_MainMenu, Vector3.zero, Quaternion.identity) as GameObject;
		BG.name = "Background";
		
		BG.AddComponent<FadeSprite>();
		BG.GetComponent<FadeSprite>().Init(0.8f,true,false);

		if (!GM.DM.skipTutor)
		{
			// This runs before MenuButton is deactivated, because GameObject.Find does not return
			// inactive objects. Without the tutorial, Play takes the Tutorial button's height.
			GameObject.Find ("MenuButton/Btn_Play").transform.localPosition = new Vector3(GameObject.Find ("MenuButton/Btn_Play").transform.localPosition.x,GameObject.Find ("MenuButton/Btn_Tutorial").transform.localPosition.y,GameObject.Find ("MenuButton/Btn_Play").transform.localPosition.z);
			GameObject.Find ("MenuButton/Btn_Tutorial").SetActive(false);
		}
		
		MenuButton = GameObject.Find("MenuButton");
		MenuButton.SetActive(false);
		
		Tittle = Instantiate(GM.AM.tittle_Eltaro, GM.AM.tittle_Eltaro.transform.position, Quaternion.identity) as GameObject;
		Tittle.AddComponent<FadeSprite>();
		// The title starts fully transparent, and its FadeSprite is not initialised until the
		// background has nearly faded in.
		Tittle.GetComponent<SpriteRenderer>().color = new Color(Tittle.GetComponent<SpriteRenderer>().color.r,Tittle.GetComponent<SpriteRenderer>().color.g,Tittle.GetComponent<SpriteRenderer>().color.b,0);
		
		inited = true;
		showButton = false;

		GameManager.NameMusic currentMusic = GM.getMusicName();

		if (!GM.music.loop)
			GM.music.loop = true;

		GM.music.volume = 1f;
		
		// The main title track is started only if it is not already the current music, so
		// returning to the menu does not restart it.
		if (currentMusic != GameManager.NameMusic.MainTittle)
			GM.playMusic(GameManager.NameMusic.MainTittle);

	}
}
