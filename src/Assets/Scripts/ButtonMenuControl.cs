/*
 * Drives the main menu buttons with one script, whose behaviour is picked by the GameObject name.
 * A press swaps in the pressed sprite and a release restores the normal one. For Play, Setting and
 * Tutorial the release also calls playSFX and raises a flag, and Update acts on that flag only
 * once this object's AudioSource has stopped or SFX is muted. Achievement and Leaderboard act at
 * once on release.
 */
using UnityEngine;

public class ButtonMenuControl : MonoBehaviour {

	private GameManager GM;

	bool play;
	bool setting;
	bool tutor;

	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Each flag is cleared as soon as its action runs, so one release causes only one scene change
	/// or one settings popup.
	/// </summary>
	void Update () {
		if (name == "Btn_Play")
		{
			//Button play pressed
			if ((play && GM.muteSFX) || (play && !GetComponent<AudioSource>().isPlaying))
			{
				//play sound is done
				GM.nextState = GameManager.SceneState.MAP_SELECT;
				// Setting changeScene asks GameManager to move to the state just stored in
				// nextState.
				GM.changeScene = true;
				play = false;
			}
		}
		if (name == "Btn_Setting")
		{
			//Button setting pressed
			if ((setting && GM.muteSFX) || (setting && !GetComponent<AudioSource>().isPlaying))
			{
				//setting sound is done
				GameObject.Find("MainMenuController").GetComponent<MainMenuControl>().ShowSetting();
				setting = false;
			}
		}
		if (name == "Btn_Tutorial")
		{
			//Button tutorial pressed
			if ((tutor && GM.muteSFX) || (tutor && !GetComponent<AudioSource>().isPlaying))
			{
				//tutorial sound is done
				GM.nextState = GameManager.SceneState.TUTORIAL;
				GM.changeScene = true;
				tutor = false;
			}
		}
	}
	
	void OnMouseDown()
	{
		if (name == "Btn_Play")
			{
			// MenuButton sprites come in pairs, with the higher odd index as the pressed look:
			// Play 0/1, Achievement 2/3, Leaderboard 4/5, Setting 6/7 and Tutorial 8/9.
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[1];
			GM.nextState = GameManager.SceneState.INGAME;
			}
		else if (name == "Btn_Achievement")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[3];

			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		else if (name == "Btn_Leaderboard")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[5];
			
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
		}
		else if (name == "Btn_Setting")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[7];
		}
		else if (name == "Btn_Tutorial")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[9];
		}
	}

	void OnMouseUp()
	{
		if (name == "Btn_Play")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[0];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			play = true;
		}
		else if (name == "Btn_Achievement")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[2];
			GM.ShowAchievement();
		}
		else if (name == "Btn_Leaderboard")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[4];
			GM.ShowLeaderBoard();
		}
		else if (name == "Btn_Setting")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[6];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			setting = true;
		}
		else if (name == "Btn_Tutorial")
		{
			GetComponent<SpriteRenderer>().sprite = GM.AM.MenuButton[8];
			GM.playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
			tutor = true;
		}
	}
}
