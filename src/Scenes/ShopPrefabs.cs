using UnityEngine;

// The confirm dialog (buy: a costume, rage in a run; or not enough coins: to the shop) and the coin shop,
// both shown over the camera by GameManager; and the costume titles that costume select shows.
public static partial class SceneLoader
{
	static partial void ShopPrefabs(AssetsManager AM)
	{
		// sprButton: 0 dialog to buy, 1 dialog of not enough coins, 2/3 Buy up/down, 4/5 Back up/down,
		// 6/7 Shop up/down, 8 dialog to buy in a run.
		AM.PopConfirm = Engine.Prefab(() =>
		{
			Sprite[] spr = Art.Sprites("sprButton", 9, 2f, 0.8f);
			GameObject pop = new GameObject("ConfirmationPop");
			GameObject bg = Art.Object("BG", pop.transform, Vector3.zero, spr[0]);
			ConfirmController[] all = {
				pop.AddComponent<ConfirmController>(),
				Art.Button<ConfirmController>("Btn_Buy", pop.transform, new Vector3(-1.2f, -1f, -0.1f), spr[2]),
				Art.Button<ConfirmController>("Btn_Shop", pop.transform, new Vector3(-1.2f, -1f, -0.1f), spr[6]),
				Art.Button<ConfirmController>("Btn_Back", pop.transform, new Vector3(1.2f, -1f, -0.1f), spr[4]) };
			foreach (ConfirmController c in all)
			{
				c.sprButton = spr;
				c.BG = bg;
				c.buy = all[1].gameObject;
				c.shop = all[2].gameObject;
				c.back = all[3].gameObject;
			}
			return pop;
		});

		// sprButton: 0/1 Back up/down, then down/up of Coin_30, Coin_150, Coin_300, Coin_600 (2/3 ... 8/9).
		AM.PopIMShop = Engine.Prefab(() =>
		{
			Sprite[] spr = Art.Sprites("sprButton", 10, 1.6f, 0.8f);
			GameObject shop = new GameObject("IM_Shop");
			Art.Button<IMShopController>("Btn_Back", shop.transform, new Vector3(0f, -1.8f, -0.1f), spr[0]).sprButton = spr;
			string[] coins = { "Coin_30", "Coin_150", "Coin_300", "Coin_600" };
			for (int i = 0; i < coins.Length; i++)
				Art.Button<IMShopController>(coins[i], shop.transform, new Vector3(-3f + 2f * i, 0.5f, -0.1f), spr[3 + 2 * i]).sprButton = spr;
			return shop;
		});

		// AssetsManager's order: 0 Bergbreaker, 1 Brave, 2 ColdDrifter, 3 Oyabun, 4 Pathfinder, 5 Rider,
		// 6 Shadow, 7 Treader, 8 TheMan, 9 Trucker, 10 Warrior (CostumeController.ShowStatus).
		AM.tittleEltaro = Art.Sprites("tittleEltaro", 11, 3f, 0.6f);
	}
}
