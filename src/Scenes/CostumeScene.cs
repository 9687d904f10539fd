using UnityEngine;

// Scene 4, COSTUME_SELECT: the map's three costumes (CostumeController sets their kinds per map in Start),
// the shown costume's title, price and bonuses, the coins with the coin icon (to the shop), and the buttons.
public static partial class SceneLoader
{
	static partial void CostumeSelect()
	{
		Art.Camera();
		CostumeController CC = new GameObject("Controller").AddComponent<CostumeController>();
		// left, centre (shown), right, and behind the centre where a costume passes from one side to the other
		CC.costumePos = new[] { new Vector3(-4f, -2.5f, 1f), new Vector3(0f, -2.5f, 0f), new Vector3(4f, -2.5f, 1f), new Vector3(0f, -1.5f, 2f) };
		GameObject[] costumes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			costumes[i] = new GameObject("Costume" + (i + 1));
			costumes[i].AddComponent<Animator>();
			costumes[i].AddComponent<ScaleObject>();
		}
		CC.costume1 = costumes[0];
		CC.costume2 = costumes[1];
		CC.costume3 = costumes[2];

		CC.allCharWhite = Art.Sprites("allCharWhite", 11, 0.3f, 0.4f);
		CC.allCharGreen = Art.Sprites("allCharGreen", 12, 0.3f, 0.4f);
		CC.allCharRed = Art.Sprites("allCharRed", 11, 0.3f, 0.4f);
		CC.statObject = new GameObject("Stat");
		Transform stat = CC.statObject.transform;
		CC.tittleEltaro = CostumeStat("TittleEltaro", stat, 0f, 3.8f);
		CC.statCoin = CostumeStat("StatCoin", stat, 5.2f, 2f);
		CC.statCoinSatuan = CostumeStat("StatCoinSatuan", stat, 5.5f, 2f);
		CC.multiDef = CostumeStat("MultiDef", stat, 5.2f, 1.3f);
		CC.statDef = CostumeStat("StatDef", stat, 5.5f, 1.3f);
		CC.multiRage = CostumeStat("MultiRage", stat, 5.2f, 0.6f);
		CC.statRage = CostumeStat("StatRage", stat, 5.5f, 0.6f);
		CC.multiScore = CostumeStat("MultiScore", stat, 5.2f, -0.1f);
		CC.statScore = CostumeStat("StatScore", stat, 5.5f, -0.1f);

		// coins: the icon opens the shop; digits 3 (thousands) to 0 (ones) from left to right
		Art.Button<ShowIMCoin>("IMCoin", null, new Vector3(5.6f, 4.3f, 0f), Art.Sprite("IMCoin", 0.5f, 0.5f));
		CC.spriteAllNumberCoin = Art.Sprites("spriteAllNumberCoin", 10, 0.3f, 0.4f);
		CC.spriteRendererAllDigitCoin = new SpriteRenderer[4];
		for (int i = 0; i < 4; i++)
			CC.spriteRendererAllDigitCoin[i] = CostumeStat("Coin" + i, null, 7.3f - 0.3f * i, 4.3f).GetComponent<SpriteRenderer>();

		// spr: up/down of Play 0/1, Back 2/3, Setting 4/5, Buy 6/7
		Sprite[] spr = Art.Sprites("spr", 8, 1.6f, 0.8f);
		string[] names = { "Btn_Play", "Btn_Back", "Btn_Setting", "Btn_Buy" };
		Vector3[] at = { new Vector3(6.8f, -4f, 0f), new Vector3(-6.8f, -4f, 0f), new Vector3(-7.8f, 4.2f, 0f), new Vector3(6.8f, -4f, 0f) };
		GameObject[] buttons = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			CostumeButtonController button = Art.Button<CostumeButtonController>(names[i], null, at[i], spr[2 * i]);
			button.spr = spr;
			buttons[i] = button.gameObject;
		}
		CC.play = buttons[0];
		CC.buy = buttons[3];
	}

	// An object whose sprite the script sets.
	static GameObject CostumeStat(string name, Transform parent, float x, float y)
	{
		GameObject go = Art.Object(name, parent, new Vector3(x, y, 0f), null);
		go.AddComponent<SpriteRenderer>();
		return go;
	}
}
