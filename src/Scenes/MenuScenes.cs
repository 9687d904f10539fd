/*
 * Tutorial and MainMenu build their scenes directly, while MenuPrefabs fills AssetsManager with
 * sprite arrays and with prefabs made through Engine.Prefab. MainMenu reads MenuButton back from
 * the AssetsManager on the "GameManager" object, so MenuPrefabs must have run on that object
 * first.
 */
using UnityEngine;

// Scene 1, TUTORIAL, and scene 2, MAIN_MENU, with the prefabs of the menus: the main menu's background and title,
// the quit pop-up and the settings pop-up.
public static partial class SceneLoader
{
	static partial void Tutorial()
	{
		Art.Camera();
		new GameObject("TutorialController").AddComponent<TutorialControl>();
		Art.Object("TapHere", null, new Vector3(0, -3f, -1), Art.Sprite("TapHere", 2f, 1f)).AddComponent<AnimationIcon>();
		for (int i = 0; i < 5; i++)
		{
			// The five figures step down diagonally from (-4, -0.6) to (4, -3.8), each scaled six
			// times.
			GameObject victim = Art.Object("Crowd" + i, null, new Vector3(-4f + 2f * i, -0.6f - 0.8f * i, 0), Art.Sprite("Crowd" + i, 0.2f, 0.3f));
			victim.transform.localScale = new Vector3(6, 6, 1);
			victim.AddComponent<Animator>().Play("VictimWalk");
			// Each figure's RandomMovement target lies 3 units to the right of its start, at the
			// same height.
			victim.AddComponent<RandomMovement>().posX = new Vector3(victim.transform.localPosition.x + 3f, victim.transform.localPosition.y, 0);
		}
		Art.Button<SkipTutorial>("Btn_Skip", null, new Vector3(7.5f, 4.3f, -2), Art.Sprite("skipSpr[0]", 1.6f, 0.6f)).skipSpr = new[] { Art.Sprite("skipSpr[0]", 1.6f, 0.6f), Art.Sprite("skipSpr[1]", 1.6f, 0.6f) };
	}

	static partial void MainMenu()
	{
		Art.Camera();
		new GameObject("MainMenuController").AddComponent<MainMenuControl>();
		Sprite[] sprites = GameObject.Find("GameManager").GetComponent<AssetsManager>().MenuButton;
		GameObject menu = new GameObject("MenuButton");
		string[] buttons = { "Btn_Play", "Btn_Achievement", "Btn_Leaderboard", "Btn_Setting", "Btn_Tutorial" };
		for (int i = 0; i < buttons.Length; i++)
			Art.Button<ButtonMenuControl>(buttons[i], menu.transform, new Vector3(0, 0.8f - 1.1f * i, -1), sprites[2 * i]);
	}

	static partial void MenuPrefabs(AssetsManager AM)
	{
		AM.MenuButton = Art.Sprites("MenuButton", 10, 3f, 0.9f);
		AM.SettingButton = Art.Sprites("SettingButton", 10, 1.2f, 1.2f);
		AM.bg_MainMenu = Engine.Prefab(() => Art.Object("bg_MainMenu", null, new Vector3(0, 0, 2), Art.Sprite("bg_MainMenu", 17.08f, 10f)));
		AM.tittle_Eltaro = Engine.Prefab(() => Art.Object("tittle_Eltaro", null, new Vector3(0, 3f, 1), Art.Sprite("tittle_Eltaro", 8f, 2f)));

		AM.PopQuit = Engine.Prefab(() =>
		{
			GameObject pop = Art.Object("PopUp_Quit", null, Vector3.zero, Art.Sprite("PopUp_Quit", 8f, 5f));
			Sprite[] sprButton = Art.Sprites("sprButton", 4, 2f, 1f);
			// Both buttons get the full four-sprite array; yes starts on entry 0 and no on entry
			// 2.
			Art.Button<PopUpQuitController>("btn_yes", pop.transform, new Vector3(-2f, -1.5f, -0.01f), sprButton[0]).sprButton = sprButton;
			Art.Button<PopUpQuitController>("btn_no", pop.transform, new Vector3(2f, -1.5f, -0.01f), sprButton[2]).sprButton = sprButton;
			return pop;
		});

		AM.PopUp_Setting = Engine.Prefab(() =>
		{
			GameObject pop = new GameObject("PopUp_Setting");
			// The whole pop-up sits at z -3, and its overlay at local z 0.1 lies just behind its
			// buttons at 0.
			pop.transform.position = new Vector3(0, 0, -3);
			SettingControl control = pop.AddComponent<SettingControl>();
			control.ScreenOverlay = Art.Object("ScreenOverlay", pop.transform, new Vector3(0, 0, 0.1f), Art.Sprite("ScreenOverlay", 17.08f, 10f));
			string[] buttons = { "Button_Music", "Button_SFX", "Button_Vibrate" };
			for (int i = 0; i < buttons.Length; i++)
				Art.Button<ButtonSettingControl>(buttons[i], pop.transform, new Vector3(-2.5f + 2.5f * i, 1f, 0), AM.SettingButton[0]);
			control.Btn_Back = Art.Button<ButtonSettingControl>("Button_Back", pop.transform, new Vector3(0, -2f, 0), AM.SettingButton[4]).gameObject;
			control.Btn_Quit = Art.Button<ButtonSettingControl>("Button_Quit", pop.transform, new Vector3(-1.5f, -2f, 0), AM.SettingButton[6]).gameObject;
			control.Btn_Resume = Art.Button<ButtonSettingControl>("Button_Resume", pop.transform, new Vector3(1.5f, -2f, 0), AM.SettingButton[8]).gameObject;
			// Find looks the child up by the name the loop gave it, so this must come after the
			// loop; the note starts with an empty SpriteRenderer and is given the two note
			// sprites.
			MusicNoteAnimation notes = pop.transform.Find("Button_Music").gameObject.AddComponent<MusicNoteAnimation>();
			notes.note = Art.Object("Note", notes.transform, new Vector3(0.4f, 0.4f, -0.01f), null);
			notes.note.AddComponent<SpriteRenderer>();
			notes.notespr1 = Art.Sprite("notespr1", 0.3f, 0.3f);
			notes.notespr2 = Art.Sprite("notespr2", 0.3f, 0.3f);
			return pop;
		});
	}
}
