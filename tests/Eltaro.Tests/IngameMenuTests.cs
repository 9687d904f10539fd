/*
 * Puts a profile with a given coin count straight into a run on the first map and checks the
 * in-run menu. The tests cover pausing and resuming through the settings button, quitting to the
 * main menu, and buying rage through the confirmation pop-up. Coins are checked both in
 * DataManager and in the saved Coin and SC_COIN pair.
 */
using UnityEngine;
using Xunit;

// The in-run menu: the settings button pauses, the rage buttons buy rage with coins.
public class IngameMenuTests
{
	static Game InRun(int coins)
	{
		// SC_COIN must be the Md5 of the coin text, or the game quits on load.
		Game game = new Game("EltaRoSecond=Second Release", "Tutor=1", "Coin=" + coins, "SC_COIN=" + Game.Md5("" + coins));
		game.Do("wait 0.5");
		game.DM.map = DataManager.MapName.INDONESIA;
		game.GM.costume = CostumeController.CostumeAnim.TheMan;
		game.GM.nextState = GameManager.SceneState.INGAME;
		game.GM.changeScene = true;
		return game.Do("wait 0.5");
	}

	static EltaroController Eltaro { get { return GameObject.Find("ELTARO").GetComponent<EltaroController>(); } }

	[Fact]
	public void SettingPausesTheRunResumeGoesOnQuitGoesToTheMainMenu()
	{
		using (Game game = InRun(0))
		{
			game.Do("tap Btn_Setting\nwait 1");
			Assert.True(game.GM.pauseGame);
			Assert.NotNull(GameObject.Find("Main Camera/Setting/Button_Quit"));
			// The first street piece stays still for a second while paused and moves again after
			// resume, so its position shows whether the scroll is paused.
			Transform street = GameObject.Find("Controller").GetComponent<BackgroundScrolling>().listStreet[0].transform;
			Vector3 at = street.position;
			game.Do("wait 1");
			Assert.Equal(at, street.position);
			game.Do("tap Setting/Button_Resume\nwait 1");
			Assert.Null(GameObject.Find("Setting"));
			Assert.False(game.GM.pauseGame);
			Assert.NotEqual(at, street.position);

			// Quit saves the settings and goes to the main menu
			game.Do("tap Btn_Setting\nwait 0.5\ntap Setting/Button_Music\nwait 0.5\ntap Setting/Button_Quit\nwait 1");
			Assert.Equal("[scene] MAIN_MENU", game.output.FindLast(line => line.StartsWith("[scene]")));
			Assert.False(game.GM.pauseGame);
			Assert.Equal("0", game.Saved()["Music"]);
		}
	}

	[Fact]
	public void TooFewCoinsOpenTheDialogWithTheShop()
	{
		using (Game game = InRun(5))
		{
			// With 5 coins, Menu_Rage1 opens the pop-up in its shop form. Leaving the shop
			// unpauses the game without starting rage or taking coins.
			game.Do("tap Menu_Rage1\nwait 0.5");
			Assert.Equal("sprButton[1]", GameObject.Find("ConfirmationPop(Clone)/BG").GetComponent<SpriteRenderer>().sprite.name);
			game.Do("tap ConfirmationPop(Clone)/Btn_Shop\nwait 0.2");
			Assert.NotNull(GameObject.Find("IM_Shop(Clone)"));
			game.Do("tap IM_Shop(Clone)/Btn_Back\nwait 0.2");
			Assert.False(game.GM.pauseGame);
			Assert.False(Eltaro.onRage);
			Assert.Equal(5, game.DM.totalCoin);
		}
	}

	[Fact]
	public void Rage1HopsOnAlongTheStreet()
	{
		// The seed keeps the run the same each time. After ClearStreet removes the victims and
		// obstacles, rage level 1 must carry Eltaro more than 12 units in 2.4 seconds.
		UnityEngine.Random.InitState(4);
		using (Game game = InRun(500))
		{
			game.Do("tap Menu_Rage1\nwait 0.5\ntap ConfirmationPop(Clone)/Btn_Buy\nwait 0.1");
			Assert.Equal(1, Eltaro.rageLevel);
			BossTests.ClearStreet();
			float x = Eltaro.transform.position.x;
			game.Do("wait 2.4");
			Assert.True(Eltaro.transform.position.x - x > 12, "hopped " + (Eltaro.transform.position.x - x));
		}
	}

	[Fact]
	public void Rage2IsBoughtWithCoins()
	{
		using (Game game = InRun(500))
		{
			Assert.Equal("spriteAllNumberPrice[2]", GameObject.Find("Menu_Rage2/Price1").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Null(GameObject.Find("Menu_Rage2/Price2"));
			game.Do("tap Menu_Rage2\nwait 0.5");
			Assert.True(game.GM.pauseGame);
			// The pop-up keeps the game paused until Buy, which closes it, ends the pause and
			// starts rage at level 2.
			Assert.Equal("sprButton[8]", GameObject.Find("ConfirmationPop(Clone)/BG").GetComponent<SpriteRenderer>().sprite.name);
			game.Do("tap ConfirmationPop(Clone)/Btn_Buy\nwait 0.2");
			Assert.Null(GameObject.Find("ConfirmationPop(Clone)"));
			Assert.False(game.GM.pauseGame);
			Assert.True(Eltaro.onRage);
			Assert.Equal(2, Eltaro.rageLevel);
			// The purchase takes 20 of the 500 coins, so 480 is saved with a matching check.
			var saved = game.Saved();
			Assert.Equal("480", saved["Coin"]);
			Assert.Equal(Game.Md5("480"), saved["SC_COIN"]);
		}
	}
}
