/*
 * Drives the costume select screen and its coin shop as a player would. Each test builds a profile
 * whose coin count carries its matching Md5 check in SC_COIN, switches straight to costume select,
 * then swipes, taps dialogs and reads the result back from DataManager and from the saved Coin and
 * SC_COIN pair. One test flips the static OnePF.OpenIAB.pays switch and restores it in finally, so
 * purchases go back to being unpaid afterwards.
 */
using UnityEngine;
using Xunit;

public class CostumeShopTests
{
	// A profile with the given coins, on costume select of Burai (as map select sends the player there).
	static Game OnCostumeSelect(int coins)
	{
		// SC_COIN is written as Game.Md5 of the same coin text, because a coin count whose check
		// does not match makes the game quit on load.
		Game game = new Game("EltaRoSecond=Second Release", "Tutor=1", "Map1=1", "Coin=" + coins, "SC_COIN=" + Game.Md5("" + coins));
		// The first wait lets scene 0 read the profile and create the GameManager that GM finds by
		// name. The map and nextState are set before changeScene, the order every scene switch in
		// these tests uses.
		game.Do("wait 0.5");
		game.DM.map = DataManager.MapName.ARAB;
		game.GM.nextState = GameManager.SceneState.COSTUME_SELECT;
		game.GM.changeScene = true;
		return game.Do("wait 0.5");
	}

	static string Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void SwipingShowsEachCostumeAndTheThirdIsBoughtThroughTheDialog()
	{
		using (Game game = OnCostumeSelect(500))
		{
			Assert.Equal("tittleEltaro[5]", Sprite("TittleEltaro"));
			game.Do("drag 200\nwait 1");
			Assert.Equal(CostumeController.CostumeAnim.TheMan, game.GM.costume);
			// the costume shown is the one charged
			game.DM.costumeStatus.price[4] = 35;
			game.Do("drag 200\nwait 1");
			Assert.Equal("tittleEltaro[6]", Sprite("TittleEltaro"));
			Assert.Equal("allCharWhite[3]", Sprite("StatCoin"));
			Assert.Equal("allCharRed[1]", Sprite("StatDef"));
			Assert.Null(GameObject.Find("Btn_Play"));
			// The second Btn_Buy sits inside the pop-up, so it is tapped by its path. A completed
			// purchase goes straight to the opening scene with the bought costume set.
			game.Do("tap Btn_Buy\nwait 0.5\ntap ConfirmationPop(Clone)/Btn_Buy\nwait 0.2");
			Assert.Contains("[scene] OPENING_SCENE", game.output);
			Assert.Equal(CostumeController.CostumeAnim.Shadow, game.GM.costume);
			var saved = game.Saved();
			Assert.Equal("465", saved["Coin"]);
			Assert.Equal(Game.Md5("465"), saved["SC_COIN"]);
		}
	}

	[Fact]
	public void WithoutEnoughCoinsTheDialogLeadsToTheShopWhichIsAnsweredUnpaid()
	{
		using (Game game = OnCostumeSelect(5))
		{
			// With only 5 coins, the pop-up shows another background and has no Buy button, which
			// leaves the shop as the only way on.
			game.Do("drag -200\nwait 1\ntap Btn_Buy\nwait 0.5");
			Assert.Equal("sprButton[1]", Sprite("ConfirmationPop(Clone)/BG"));
			Assert.Null(GameObject.Find("ConfirmationPop(Clone)/Btn_Buy"));
			// With pays false, Coin_30 is logged as unpaid and the pop-up closes. Backing out of
			// the shop leaves both the coin count and its saved value at 5.
			game.Do("tap Btn_Shop\nwait 0.2\ntap Coin_30\nwait 0.5");
			Assert.Null(GameObject.Find("ConfirmationPop(Clone)"));
			Assert.Contains("[billing] purchase eltaro_coin_30: unpaid", game.output);
			game.Do("tap IM_Shop(Clone)/Btn_Back\nwait 0.2");
			Assert.Null(GameObject.Find("IM_Shop(Clone)"));
			Assert.Equal(5, game.DM.totalCoin);
			Assert.Equal("5", game.Saved()["Coin"]);
		}
	}

	[Fact]
	public void APaidPurchaseCreditsItsCoinsOnlyWhileTheirCheckHolds()
	{
		// pays is static, so the finally below has to reset it, or every purchase in the tests
		// that follow would be paid.
		OnePF.OpenIAB.pays = true;
		try
		{
			using (Game game = OnCostumeSelect(5))
			{
				game.Do("tap IMCoin\nwait 0.2\ntap Coin_150\nwait 0.5");
				Assert.Equal("spriteAllNumberCoin[1]", Sprite("Coin2"));
				var saved = game.Saved();
				Assert.Equal("170", saved["Coin"]);
				Assert.Equal(Game.Md5("170"), saved["SC_COIN"]);
			}
			using (Game game = OnCostumeSelect(5))
			{
				game.Do("tap IMCoin\nwait 0.2\ntap Coin_30");
				// totalCoin is overwritten between the tap and the credit, so the coins no longer
				// match their check, and the game quits instead of adding the pack.
				game.DM.totalCoin = 900;
				game.Do("wait 0.5");
				Assert.Contains("[quit]", game.output);
			}
		}
		finally { OnePF.OpenIAB.pays = false; }
	}
}
