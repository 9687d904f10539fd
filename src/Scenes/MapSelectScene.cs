/*
 * Builds the map select around one object, "ScriptMenuAreaSelect", which holds
 * SystemMenuAreaSelect and ShowNumberController. Each cover, requirement, digit row and button is
 * made here and handed to their fields, and each button gets that object back as
 * objSystemAreaSelect. The covers, names and requirements are children of the single strip sprite,
 * so moving the strip moves them all. Map index 0 gets none of these, since they are built for
 * indices 1 to 5 only. The daily login pop-up is built as an AssetsManager prefab rather than in
 * the scene.
 */
using UnityEngine;

// Scene 3, MAP_SELECT: the six maps as mini-maps and as a strip of big maps swiped left and right
// (SystemMenuAreaSelect, SwipeMenu, one ButtonMenuAreaSelect a ChooseButton), coins, best scores and what the
// locked maps need in digit sprites (ShowNumberController), and the daily kill missions.
// The strip shows map i at x = -0.324 - 1.478 * i, as SwipeMenu snaps it; the mini-map buttons of
// Paraiso (3) and Burai (1) move it to xPosBurai and xPosParaiso, so these two hold each other's place.
public static partial class SceneLoader
{
	static partial void MapSelect()
	{
		Art.Camera();
		GameObject go = new GameObject("ScriptMenuAreaSelect");
		SystemMenuAreaSelect SAS = go.AddComponent<SystemMenuAreaSelect>();
		ShowNumberController SC = go.AddComponent<ShowNumberController>();
		SC.spriteAllNumberCoin = Art.Sprites("spriteAllNumberCoin", 10, 0.3f, 0.4f);
		SC.spriteAllNumberWhite = Art.Sprites("spriteAllNumberWhite", 10, 0.3f, 0.4f);

		SAS.bgAreaSelect = Art.Sprites("bgAreaSelect", 3, 17.8f, 10f);
		SAS.bgAllAreaSelect = Art.Object("bgAllAreaSelect", null, new Vector3(0, 0, 5), SAS.bgAreaSelect[0]);
		SAS.allMiniMap = new GameObject("allMiniMap");
		// One object serves as both allScrollMap and objMapSwipe; it carries the strip's collider
		// and its SwipeMenu, which reports to the system object.
		SAS.allScrollMap = SAS.objMapSwipe = Art.Object("allScrollMap", null, new Vector3(-0.324f, 0, 1), Art.Sprite("allScrollMap", 20f, 6f));
		SAS.allScrollMap.AddComponent<BoxCollider2D>();
		SwipeMenu SM = SAS.allScrollMap.AddComponent<SwipeMenu>();
		SM.objSystemAreaSelect = go;
		SM.speed = 5f;
		// Each position lies 1.478 further left than the one before, from -0.324 for index 0 to
		// -0.324 - 1.478 * 5 = -7.714.
		SAS.xPosPupitara = -0.324f;
		SAS.xPosParaiso = -1.802f;
		SAS.xPosFreedomia = -3.28f;
		SAS.xPosBurai = -4.758f;
		SAS.xPosZipang = -6.236f;
		SAS.xPosBruskovia = -7.714f;
		SAS.DSU = new SystemMenuAreaSelect.DetectShowUnlock { setupTimeUnlock = 2f };
		SAS.CTUM = new SystemMenuAreaSelect.CoinToUnlockMap();

		// per map index (DataManager.MapStatus): the dark cover, the requirement with its score and coin digits, the name
		string[] map = new DataManager.MapStatus().name;
		GameObject[] cover = new GameObject[6], need = new GameObject[6], title = new GameObject[6];
		SpriteRenderer[][] score = new SpriteRenderer[6][], coin = new SpriteRenderer[6][];
		for (int i = 1; i < 6; i++)
		{
			// A child at local x 0.324 + 1.478 * i lands at world x 0 once the strip sits at
			// -0.324 - 1.478 * i; for i = 2 that gives 3.28 - 3.28.
			Vector3 at = new Vector3(0.324f + 1.478f * i, 0, -0.1f);
			cover[i] = Art.Object("BB" + map[i], SAS.allScrollMap.transform, at, Art.Sprite("BB" + map[i], 1.4f, 6f));
			need[i] = Art.Object("Req" + map[i], SAS.allScrollMap.transform, at + new Vector3(0, -1f, -0.1f), null);
			title[i] = Art.Object("name" + map[i], SAS.allScrollMap.transform, at + new Vector3(0, 2.5f, -0.1f), Art.Sprite("name" + map[i], 1.4f, 0.5f));
			// Ten score digits step leftwards by 0.3 from local x 1.35 and end at -1.35, and four
			// coin digits go from 0.45 to -0.45, so both rows are centred on the requirement.
			score[i] = Digits("ScoreReq" + map[i], need[i].transform, new Vector3(1.35f, 0.3f, 0), 10, SC.spriteAllNumberCoin[0]);
			coin[i] = Digits("CoinReq" + map[i], need[i].transform, new Vector3(0.45f, -0.3f, 0), 4, SC.spriteAllNumberCoin[0]);
		}
		// Indices 1 to 5 go, in that order, to the Burai, Freedomia, Paraiso, Zipang and Bruskovia
		// fields, both in these three structs and in the two digit sets below.
		SAS.BB = new SystemMenuAreaSelect.BGBlack { BBBurai = cover[1], BBFredomia = cover[2], BBParaiso = cover[3], BBZipang = cover[4], BBBruskovia = cover[5] };
		SAS.RM = new SystemMenuAreaSelect.RequisitionMap { ReqBurai = need[1], ReqFreedomia = need[2], ReqParaiso = need[3], ReqZipang = need[4], ReqBruskovia = need[5] };
		SAS.NM = new SystemMenuAreaSelect.NameMap { nameBurai = title[1], nameFreedomia = title[2], nameParaiso = title[3], nameZipang = title[4], nameBruskovia = title[5] };
		SC.spriteRendererBurai = score[1]; SC.spriteRendererFree = score[2]; SC.spriteRendererParaiso = score[3]; SC.spriteRendererZipang = score[4]; SC.spriteRendererBrusko = score[5];
		SC.spriteRendererBuraiC = coin[1]; SC.spriteRendererFreeC = coin[2]; SC.spriteRendererParaisoC = coin[3]; SC.spriteRendererZipangC = coin[4]; SC.spriteRendererBruskoC = coin[5];

		// The four coin digits run from x 6.5 to 5.6, and the ten total-score digits below run
		// from 4.5 to 1.8.
		SC.spriteRendererAllDigitCoin = Digits("Coins", go.transform, new Vector3(6.5f, 4.3f, 0), 4, SC.spriteAllNumberCoin[0]);
		SC.spriteRendererAllDigit = Digits("TotalScore", go.transform, new Vector3(4.5f, 3.6f, 0), 10, SC.spriteAllNumberCoin[0]);
		SAS.scoreMap = new GameObject("scoreMap");
		// The chosen map's score digits are children of scoreMap, so a single SetActive on
		// scoreMap reaches all ten.
		SC.spriteRendererAllDigitMap = Digits("MapScore", SAS.scoreMap.transform, new Vector3(6f, -3.2f, -0.5f), 10, SC.spriteAllNumberWhite[0]);
		SAS.textUnlockBigMap = Art.Object("textUnlockBigMap", null, new Vector3(0, 3.2f, -0.5f), Art.Sprite("textUnlockBigMap", 4f, 0.6f));
		SAS.textUnlockBigMap.SetActive(false);
		SAS.ComingSoon = Art.Object("ComingSoon", null, new Vector3(0, 0, -0.5f), Art.Sprite("ComingSoon", 4f, 1f));

		// the daily kill missions: victim, "x" and remaining count; the notice shown instead when not signed in
		SAS.allSprVictim = Art.Sprites("allSprVictim", 63, 0.5f, 0.8f);
		// numberSpr holds six sprites, indices 0 to 5, and each remaining count starts on the last
		// of them.
		SAS.numberSpr = Art.Sprites("numberSpr", 6, 0.3f, 0.4f);
		SAS.sprVicDaily = new GameObject[5];
		SAS.sprKali = new GameObject[5];
		SAS.sprCountVic = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Each mission takes a slot 1.6 wide: the victim on its left, the "x" 0.4 to its right
			// and the count 0.8 to its right, so mission 4 spans x 2.4 to 3.2.
			SAS.sprVicDaily[i] = Art.Object("sprVicDaily[" + i + "]", go.transform, new Vector3(-4f + 1.6f * i, 4.3f, 0), SAS.allSprVictim[0]);
			SAS.sprKali[i] = Art.Object("sprKali[" + i + "]", go.transform, new Vector3(-3.6f + 1.6f * i, 4.3f, 0), Art.Sprite("sprKali", 0.3f, 0.3f));
			SAS.sprCountVic[i] = Art.Object("sprCountVic[" + i + "]", go.transform, new Vector3(-3.2f + 1.6f * i, 4.3f, 0), SAS.numberSpr[5]);
		}
		SAS.notifDL = Art.Object("notifDL", go.transform, new Vector3(0, 4.3f, 0), Art.Sprite("notifDL", 8f, 0.8f));
		// the victims of the chosen map
		SAS.sprVictim = new GameObject[12];
		// Twelve victims 1.2 apart, from x -6.6 to 6.6, are centred on the screen, and each starts
		// on the allSprVictim sprite of its own index.
		for (int i = 0; i < 12; i++)
			SAS.sprVictim[i] = Art.Object("sprVictim[" + i + "]", go.transform, new Vector3(-6.6f + 1.2f * i, -4.3f, 0), SAS.allSprVictim[i]);

		// "You've unlocked", shown while the mini-map of a newly unlocked map blinks
		GameObject youveUnlock = Art.Object("YouveUnlock", null, new Vector3(0, 0, -2f), Art.Sprite("YouveUnlock", 6f, 2f));
		// One hidden object is shared by all six mini-map buttons.
		youveUnlock.SetActive(false);
		Sprite[] onOff = Art.Sprites("btnOnOff", 2, 5f, 3.5f);
		ButtonMenuAreaSelect.ChooseButton[] miniMap = {
			ButtonMenuAreaSelect.ChooseButton.BtnMapPuspitara, ButtonMenuAreaSelect.ChooseButton.BtnMapBurai,
			ButtonMenuAreaSelect.ChooseButton.BtnMapFreedomia, ButtonMenuAreaSelect.ChooseButton.BtnMapParaiso,
			ButtonMenuAreaSelect.ChooseButton.BtnMapZipang, ButtonMenuAreaSelect.ChooseButton.BtnMapBauskovia };
		GameObject[] mini = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// The mini-maps form a grid of three columns and two rows: i % 3 gives x -5.6, 0 or
			// 5.6, and i < 3 picks the top row at y 1.6, so index 4 (Zipang) sits at (0, -2.4).
			ButtonMenuAreaSelect b = AreaButton(miniMap[i], SAS.allMiniMap.transform, new Vector3(-5.6f + 5.6f * (i % 3), i < 3 ? 1.6f : -2.4f, -1f), 5f, 3.5f, go);
			// This replaces the button itself, which AreaButton set as btnAnim, with a child
			// sprite 0.1 nearer the camera that starts on onOff[0].
			b.btnAnim = Art.Object("btnAnim", b.transform, new Vector3(0, 0, -0.1f), onOff[0]);
			b.btnOnOff = onOff;
			b.objYouveUnlock = youveUnlock;
			b.setTimer = 0.25f;
			b.longTimer = 2f;
			mini[i] = b.gameObject;
		}
		SAS.btnPuspitara = mini[0]; SAS.btnBurai = mini[1]; SAS.btnFreedomia = mini[2]; SAS.btnParaiso = mini[3]; SAS.btnZipang = mini[4]; SAS.btnBruskovia = mini[5];
		SAS.btnBack = AreaButton(ButtonMenuAreaSelect.ChooseButton.BtnBack, null, new Vector3(-7.9f, 4.3f, -1f), 1.2f, 0.8f, go).gameObject;
		SAS.btnSetting = AreaButton(ButtonMenuAreaSelect.ChooseButton.BtnSetting, null, new Vector3(7.9f, 3.4f, -1f), 0.8f, 0.8f, go).gameObject;
		SAS.btnUnlock = AreaButton(ButtonMenuAreaSelect.ChooseButton.BtnUnlock, null, new Vector3(7.3f, -4.2f, -1f), 2f, 0.8f, go).gameObject;
		SAS.btnNext = AreaButton(ButtonMenuAreaSelect.ChooseButton.BtnNext, null, new Vector3(7.3f, -4.2f, -1f), 2f, 0.8f, go).gameObject;
	}

	// A button of the map select, named after its ChooseButton.
	static ButtonMenuAreaSelect AreaButton(ButtonMenuAreaSelect.ChooseButton cb, Transform parent, Vector3 at, float width, float height, GameObject system)
	{
		ButtonMenuAreaSelect b = Art.Button<ButtonMenuAreaSelect>(cb.ToString(), parent, at, Art.Sprite(cb.ToString(), width, height));
		b.cb = cb;
		b.objSystemAreaSelect = system;
		// A button animates its own sprite unless a caller puts another object in btnAnim, as the
		// mini-maps do.
		b.btnAnim = b.gameObject;
		return b;
	}

	// A row of digit sprites, digit 0 (the units) at the given place and each next one to its left.
	static SpriteRenderer[] Digits(string name, Transform parent, Vector3 at, int count, Sprite digit)
	{
		SpriteRenderer[] digits = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			digits[i] = Art.Object(name + "[" + i + "]", parent, at - new Vector3(0.3f * i, 0, 0), digit).GetComponent<SpriteRenderer>();
		return digits;
	}

	// The daily login pop-up: 14 days, each with its day, coin, question mark and amount, found by name
	// (DailyLoginBonus.Init), and the claim button.
	static partial void MapSelectPrefabs(AssetsManager AM)
	{
		// The pop-up is built in a delegate handed to Engine.Prefab, and the result goes to
		// AM.PopDailyLogin. Here its DailyLoginBonus object arrays are only allocated with
		// fourteen empty slots each, while its sprite lists are filled.
		AM.PopDailyLogin = Engine.Prefab(() =>
		{
			GameObject pop = Art.Object("PopDailyLogin", null, Vector3.zero, Art.Sprite("PopDailyLogin", 12f, 8f));
			DailyLoginBonus DLB = pop.AddComponent<DailyLoginBonus>();
			DLB.number = new GameObject[14];
			DLB.textDay = new GameObject[14];
			DLB.coin = new GameObject[14];
			DLB.qustionMark = new GameObject[14];
			DLB.srNumber = new SpriteRenderer[14];
			DLB.srTextDay = new SpriteRenderer[14];
			DLB.srCoin = new SpriteRenderer[14];
			DLB.srQuestionMark = new SpriteRenderer[14];
			DLB.numberOn = Art.Sprites("numberOn", 4, 0.6f, 0.3f);
			DLB.numberOff = Art.Sprites("numberOff", 4, 0.6f, 0.3f);
			DLB.textDayOn = Art.Sprites("textDayOn", 14, 1f, 0.3f);
			DLB.textDayOff = Art.Sprites("textDayOff", 14, 1f, 0.3f);
			DLB.coinOff = Art.Sprite("coinOff", 0.8f, 0.8f);
			DLB.questionMarkFull = Art.Sprite("questionMarkFull", 0.8f, 0.8f);
			Sprite coin = Art.Sprite("Coin", 0.8f, 0.8f);
			for (int i = 0; i < 14; i++)
			{
				// Seven days to a row, 1.5 apart: i % 7 gives x -4.5 to 4.5, with days 1 to 7 at y
				// 1.8 and days 8 to 14 at y -0.8; the day text sits 0.8 above and the amount 0.7
				// below.
				Vector3 at = new Vector3(-4.5f + 1.5f * (i % 7), i < 7 ? 1.8f : -0.8f, -0.1f);
				Art.Object("Text_Day" + (i + 1), pop.transform, at + new Vector3(0, 0.8f, 0), DLB.textDayOn[i]);
				Art.Object("Coin" + (i + 1), pop.transform, at, coin).AddComponent<Animator>();
				// The question mark lies 0.1 nearer the camera than the coin, over it, and its
				// Animator starts disabled while the coin's is left enabled.
				Art.Object("QustionMark" + (i + 1), pop.transform, at + new Vector3(0, 0, -0.1f), DLB.questionMarkFull).AddComponent<Animator>().enabled = false;
				// numberOn has four sprites: day 1 takes 0, day 2 takes 1, days 3 to 13 take 2 and
				// day 14 takes 3.
				Art.Object("score" + (i + 1), pop.transform, at + new Vector3(0, -0.7f, 0), DLB.numberOn[i < 2 ? i : i < 13 ? 2 : 3]);
			}
			Sprite[] onOff = Art.Sprites("btnOnOff", 2, 2.5f, 1f);
			Art.Button<ButtonClaimDailyLogin>("ButtonClaim", pop.transform, new Vector3(0, -3f, -0.2f), onOff[0]).btnOnOff = onOff;
			return pop;
		});
	}
}
