/*
 * Builds the run's scene in one pass. The camera comes first so that the HUD and the game-over
 * panel can be children of its transform and follow it. One "Controller" object then gathers the
 * run's scripts and receives the digit rows that ScoringController writes into. Bosses copies what
 * BossPrefabs stored in static fields, so those must be built before this scene. Under the camera,
 * local z sets distance: a smaller value is nearer.
 */
using UnityEngine;
using System.Collections.Generic;

// Scene 5, INGAME: the run's "Controller" (ObjectController makes ELTARO and sets the run up), the camera with
// its black screens, bars, face, pop-up, buttons, night filter, digits and the game-over panel, the red flash
// and Eltaro's alert.
public static partial class SceneLoader
{
	static partial void Ingame()
	{
		GameObject cam = Art.Camera();
		// 8.9 is half the 17.8 width of the full-screen sprites, so one of them centred on the
		// camera spans world x 0 to 17.8.
		cam.transform.position = new Vector3(8.9f, 0f, -10f);
		Transform c = cam.transform;
		CameraSmooth CS = cam.AddComponent<CameraSmooth>();
		CS.setupSpeedSmooth = 3f;
		// Each black screen is 5 high, so at local y ±2.5 the pair covers y -5 to 5; at YstartPos
		// ±7.5 each lies wholly outside that band, from 5 to 10 and from -10 to -5.
		CS.blackscreen = new[] { Art.Object("BlackScreenTop", c, new Vector3(0, 2.5f, 1f), Art.Sprite("BlackScreen", 17.8f, 5f)),
			Art.Object("BlackScreenBottom", c, new Vector3(0, -2.5f, 1f), Art.Sprite("BlackScreen", 17.8f, 5f)) };
		CS.YstartPos = new[] { 7.5f, -7.5f };

		// At z 2 the red flash lies nearer than the HUD at 3 but farther than the black screens at
		// 1; the night filter at 9 is farthest.
		Art.Object("RedEffect", c, new Vector3(0, 0, 2f), Art.Sprite("RedEffect", 17.8f, 10f));
		Art.Object("night_filter", c, new Vector3(0, 0, 9f), Art.Sprite("night_filter", 17.8f, 10f));
		Art.Object("Health_Bar", c, new Vector3(-6.8f, 4.4f, 3f), Art.Sprite("Health_Bar", 0.5f, 0.05f));
		Art.Object("Rage_Bar", c, new Vector3(-6.8f, 3.9f, 3f), Art.Sprite("Rage_Bar", 0.5f, 0.05f));
		Art.Object("Menu_EltaroFace", c, new Vector3(-8.3f, 4.1f, 3f), Art.Sprite("Menu_EltaroFace", 0.8f, 0.8f));
		Art.Object("DailyKillPop", c, new Vector3(12f, 2f, 3f), Art.Sprite("DailyKillPop", 4f, 1.2f)).AddComponent<DailyKillPop>();
		Art.Button<IngameMenuController>("Btn_Setting", c, new Vector3(8.2f, 4.4f, 3f), Art.Sprite("Btn_Setting", 0.8f, 0.8f));
		GameObject rage1 = Art.Button<IngameMenuController>("Menu_Rage1", c, new Vector3(6.6f, -4.2f, 3f), Art.Sprite("Menu_Rage1", 1.2f, 1f)).gameObject;
		GameObject rage2 = Art.Button<IngameMenuController>("Menu_Rage2", c, new Vector3(8.1f, -4.2f, 3f), Art.Sprite("Menu_Rage2", 1.2f, 1f)).gameObject;

		GameObject controller = new GameObject("Controller");
		ObjectController OC = controller.AddComponent<ObjectController>();
		Bosses(controller.AddComponent<BossController>());
		controller.AddComponent<SpawnSystem>();
		LoadSystemsObject LSO = controller.AddComponent<LoadSystemsObject>();
		// The victim, obstacle and street lists are given as empty lists here rather than left
		// unset.
		LSO.victimList = new List<GameObject>();
		LSO.obstacleList = new List<GameObject>();
		OC.BG = controller.AddComponent<BackgroundScrolling>();
		OC.BG.listStreet = new List<GameObject>();
		ScoringController SC = controller.AddComponent<ScoringController>();
		OC.GO = controller.AddComponent<GameOverController>();
		// It starts disabled, though the panel it drives is still built and wired below.
		OC.GO.enabled = false;
		controller.AddComponent<SocialMedia>();
		OC.street = streets;
		OC.alert = Art.Object("Alert", null, Vector3.zero, Art.Sprite("Alert", 0.5f, 0.5f));

		// score digits 0 (ones) to 9 leftwards, coins 0 to 3, the rage prices 0 to 2 on their buttons
		SC.spriteAllNumber = Art.Sprites("spriteAllNumber", 10, 0.3f, 0.4f);
		SC.spriteAllNumberCoin = Art.Sprites("spriteAllNumberCoin", 10, 0.3f, 0.4f);
		SC.spriteAllNumberPrice = Art.Sprites("spriteAllNumberPrice", 10, 0.2f, 0.3f);
		SC.spriteAllCombo = Art.Sprites("spriteAllCombo", 10, 0.5f, 0.6f);
		SC.spriteAllNumberGameOver = Art.Sprites("spriteAllNumberGameOver", 10, 0.5f, 0.6f);
		SC.spriteAllNumberGameOverHi = Art.Sprites("spriteAllNumberGameOverHi", 10, 0.5f, 0.6f);
		// A negative step runs the row leftwards: the ten score digits sit at x 7.6, 7.3 … 4.9,
		// with the ones rightmost, and every digit starts on sprite 0.
		SC.spriteRendererAllDigit = Digits("Score", c, new Vector3(7.6f, 3.6f, 3f), 10, -0.3f, SC.spriteAllNumber);
		SC.spriteRendererAllDigitCoin = Digits("Coin", c, new Vector3(7.6f, 3f, 3f), 4, -0.3f, SC.spriteAllNumberCoin);
		// The price digits are children of their rage button, so they move with it; a step of -0.2
		// from local x 0.3 puts the ones, tens and hundreds at 0.3, 0.1 and -0.1.
		SC.spriteRendererAllDigitRage1 = Digits("Price", rage1.transform, new Vector3(0.3f, -0.3f, -0.1f), 3, -0.2f, SC.spriteAllNumberPrice);
		SC.spriteRendererAllDigitRage2 = Digits("Price", rage2.transform, new Vector3(0.3f, -0.3f, -0.1f), 3, -0.2f, SC.spriteAllNumberPrice);
		// a price's tens and hundreds wait for updatePriceRage1/2 to show them
		for (int i = 1; i < 3; i++)
		{
			SC.spriteRendererAllDigitRage1[i].gameObject.SetActive(false);
			SC.spriteRendererAllDigitRage2[i].gameObject.SetActive(false);
		}

		// the combo: its title (ComboObj[0]) and the count (ComboObj[1]) with its digits
		SC.ComboObj = new[] { Art.Object("Combo", c, new Vector3(0, 3.4f, 3f), Art.Sprite("ComboObj[0]", 0.3f, 0.1f)),
			Art.Object("ComboCount", c, new Vector3(0, 2.6f, 3f), Art.Sprite("ComboObj[1]", 0.1f, 0.1f)) };
		SC.ComboObj[0].AddComponent<FadeSprite>();
		// The six combo digits are children of ComboObj[1], 0.5 apart leftwards from its origin,
		// so they move with it.
		SC.spriteRenderCombo = Digits("Combo", SC.ComboObj[1].transform, Vector3.zero, 6, -0.5f, SC.spriteAllCombo);
		foreach (SpriteRenderer digit in SC.spriteRenderCombo)
		{
			digit.gameObject.AddComponent<PopObject>();
			digit.gameObject.AddComponent<FadeSprite>();
		}

		GameOverPanel(c, OC.GO, SC);
	}

	// The game-over panel that GameOverController shows (its buttons' GOMenuController) and its score digits.
	static void GameOverPanel(Transform c, GameOverController GO, ScoringController SC)
	{
		// At z 1.5 the background covers the HUD (3) and the red flash (2) but stays behind the
		// black screens (1); the title, buttons and price sit nearer still, between 0.2 and 0.35.
		GO.BG = Art.Object("GameOverBG", c, new Vector3(0, 0, 1.5f), Art.Sprite("GameOverBG", 17.8f, 10f));
		GO.Tittle = Art.Object("GameOverTittle", c, new Vector3(0, 7.98f, 0.3f), Art.Sprite("GameOverTittle", 1f, 0.3f));
		GO.btnPlay = GameOverButton("ButtonRekill", c, -3f, -1f);
		GO.btnReincarnate = GameOverButton("ButtonReincarnate", c, 0f, -1f);
		GO.btnMainMenu = GameOverButton("ButtonBackMainMenu", c, 3f, -1f);
		GO.btnLeaderboard = GameOverButton("ButtonLeaderBoard", c, 0f, -3f);
		GO.btnSubmit = GameOverButton("ButtonSubmit", c, 4f, 1f);
		GO.btnNext = GameOverButton("ButtonNext", c, 7f, -4f);
		GO.btnFB = GameOverButton("ButtonFB", c, -7f, -4f);
		GO.btnTwitter = GameOverButton("ButtonTwitter", c, -5.5f, -4f);
		GO.txtScore = Art.Object("txtScore", c, new Vector3(-3f, 1.5f, 0.3f), Art.Sprite("txtScore", 0.4f, 0.1f));
		GO.txtHiScore = Art.Object("txtHiScore", c, new Vector3(-3f, 0.5f, 0.3f), Art.Sprite("txtHiScore", 0.4f, 0.1f));
		// scoreGO and hiScoreGO have no sprite of their own; they only anchor the ten-digit rows
		// built below.
		GO.scoreGO = Art.Object("scoreGO", c, new Vector3(2f, 1.5f, 0.3f), null);
		GO.hiScoreGO = Art.Object("hiScoreGO", c, new Vector3(2f, 0.5f, 0.3f), null);
		GO.priceReincar = Art.Object("priceReincar", c, new Vector3(0f, -2f, 0.2f), Art.Sprite("priceReincar", 0.3f, 0.1f));
		SC.spriteRendererAllDigitGameOver = Digits("Digit", GO.scoreGO.transform, Vector3.zero, 10, -0.5f, SC.spriteAllNumberGameOver);
		SC.spriteRendererAllDigitGameOverHi = Digits("Digit", GO.hiScoreGO.transform, Vector3.zero, 10, -0.5f, SC.spriteAllNumberGameOverHi);
	}

	static GameObject GameOverButton(string name, Transform c, float x, float y)
	{
		// behind the buttons of the dialog that GameManager shows over them (at z 0.4, its buttons 0.1 nearer)
		GameObject button = Art.Button<GOMenuController>(name, c, new Vector3(x, y, 0.35f), Art.Sprite(name, 0.4f, 0.2f)).gameObject;
		// A 0.4 by 0.2 sprite at scale 6 makes a 2.4 by 1.2 button, and its collider scales with
		// it.
		button.transform.localScale = new Vector3(6, 6, 1);
		return button;
	}

	// A row of digits NAME0 (ones) to NAME(n-1), step apart, showing 0.
	static SpriteRenderer[] Digits(string name, Transform parent, Vector3 ones, int count, float step, Sprite[] numbers)
	{
		// This overload takes a step and a sprite array and names the digits NAME0, NAME1 and so
		// on; the argument types choose it over the single-sprite overload in MapSelectScene.
		SpriteRenderer[] digits = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			digits[i] = Art.Object(name + i, parent, ones + new Vector3(step * i, 0, 0), numbers[0]).GetComponent<SpriteRenderer>();
		return digits;
	}
}
