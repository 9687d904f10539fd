using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapSelectTests
{
	/// <summary>
	/// Dates are written day/month/year, the same form the saved LoginDate has after a claim.
	/// </summary>
	static string Day(int days) { return DateTime.Now.AddDays(days).ToString("dd/MM/yyyy"); }
	// A daily login already claimed today: no pop-up.
	static readonly string Claimed = "LoginDate=" + Day(1);

	// The map select, reached from the main menu's Play, with the given coins and profile lines.
	static Game OnMapSelect(int coins, params string[] profile)
	{
		// The first two tutorial-done lines come from StartTests. The six-second wait lets the
		// main menu come up before Play is tapped.
		Game game = new Game(StartTests.TutorialDone.Take(2).Concat(new[] { "Coin=" + coins, "SC_COIN=" + Game.Md5("" + coins) }).Concat(profile).ToArray());
		return game.Do("wait 6\ntap MenuButton/Btn_Play\nwait 1");
	}

	// The sprite an object shows, or null when it is hidden.
	static string Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		// GameObject.Find does not find inactive objects, so null here means the object is not
		// shown.
		return go == null ? null : go.GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void UnlockTakesTheCoinsOrOpensTheConfirmDialogAndNextGoesToCostumeSelect()
	{
		using (Game game = OnMapSelect(120, Claimed))
		{
			// The coin digits run from the lowest place: 0, 2 and 1 read as 120.
			Assert.Equal(new[] { "spriteAllNumberCoin[0]", "spriteAllNumberCoin[2]", "spriteAllNumberCoin[1]" }, new[] { Shown("Coins[0]"), Shown("Coins[1]"), Shown("Coins[2]") });
			game.Do("tap BtnMapBurai\nwait 0.5");
			Assert.NotNull(GameObject.Find("ReqBurai"));
			Assert.Null(GameObject.Find("BtnNext"));
			game.Do("tap BtnUnlock\nwait 0.5");
			// Unlocking Burai takes 50 of the 120 coins. With 70 left, the top digit is hidden and
			// the requirement panel closes.
			Assert.Equal(70, game.DM.totalCoin);
			Assert.Null(Shown("Coins[2]"));
			Assert.Null(GameObject.Find("ReqBurai"));
			// On the next map, Unlock leaves the 70 coins alone and opens the dialog with its shop
			// button instead.
			game.Do("drag allScrollMap -150\nwait 1\ntap BtnUnlock\nwait 0.5");
			Assert.Equal(2, GameObject.Find("allScrollMap").GetComponent<SwipeMenu>().numberOfMap);
			Assert.Equal(70, game.DM.totalCoin);
			Assert.NotNull(GameObject.Find("ConfirmationPop(Clone)/Btn_Shop"));
			game.Do("tap Btn_Back\nwait 0.5");
			Assert.Null(GameObject.Find("ConfirmationPop(Clone)"));
			Assert.NotNull(GameObject.Find("BtnUnlock"));
			// Swiping back selects Burai again. Its Next goes to costume select with ARAB as the
			// map, and only Map1 is saved as opened.
			game.Do("drag allScrollMap 150\nwait 1\ntap BtnNext\nwait 0.5");
			Assert.Equal("[scene] COSTUME_SELECT", game.output.Last(line => line.StartsWith("[scene]")));
			Assert.Equal(DataManager.MapName.ARAB, game.DM.map);
			var saved = game.Saved();
			Assert.Equal("70", saved["Coin"]);
			Assert.Equal(Game.Md5("70"), saved["SC_COIN"]);
			Assert.Equal("1", saved["Map1"]);
			Assert.Equal("0", saved["Map3"]);
		}
	}

	[Fact]
	public void FirstMapGoesStraightToTheOpening()
	{
		using (Game game = OnMapSelect(0, Claimed))
		{
			// The first map skips costume select: Next goes to the opening scene with TheMan.
			game.Do("tap BtnMapPuspitara\nwait 0.5\ntap BtnNext\nwait 0.5");
			Assert.Equal("[scene] OPENING_SCENE", game.output.Last(line => line.StartsWith("[scene]")));
			Assert.Equal(DataManager.MapName.INDONESIA, game.DM.map);
			Assert.Equal(CostumeController.CostumeAnim.TheMan, game.GM.costume);
		}
	}

	[Fact]
	public void TotalScoreUnlocksMapsAndBackSavesThemAfterSetting()
	{
		using (Game game = OnMapSelect(0, Claimed, "ScoreMap0=80000"))
		{
			// A best of 80000 on map 0 opens Freedomia without coins. Leaving through the setting
			// panel and both Back buttons must still save Map1 and Map2 as 1 and Map3 as 0.
			game.Do("wait 2.5\ntap BtnMapFreedomia\nwait 0.5");
			Assert.NotNull(GameObject.Find("BtnNext"));
			game.Do("tap BtnSetting\nwait 0.5");
			Assert.NotNull(GameObject.Find("Setting"));
			game.Do("tap Setting/Button_Back\nwait 0.5\ntap BtnBack\nwait 0.5\ntap BtnBack\nwait 0.5");
			Assert.Null(GameObject.Find("Setting"));
			Assert.Equal("[scene] MAIN_MENU", game.output.Last(line => line.StartsWith("[scene]")));
			var saved = game.Saved();
			Assert.Equal(new[] { "1", "1", "0" }, new[] { saved["Map1"], saved["Map2"], saved["Map3"] });
		}
	}

	[Fact]
	public void DailyLoginClaimPaysTheStreakAndTheDaysMissionsAreDrawnOnce()
	{
		using (Game game = OnMapSelect(120, "LoginDate=" + Day(0), "LoginStreak=3", "DK_Miss1=4"))
		{
			Assert.NotNull(GameObject.Find("DailyLogin"));
			int[] drawn = (int[])game.DM.idx_mission.Clone();
			// Five different mission ids, all below 8, are drawn.
			Assert.Equal(5, drawn.Distinct().Count(i => i < 8));
			Assert.Equal("allSprVictim[" + drawn[4] + "]", Shown("sprVicDaily[4]"));
			Assert.Equal("numberSpr[5]", Shown("sprCountVic[0]"));
			game.Do("tap ButtonClaim\nwait 0.5");
			Assert.Null(GameObject.Find("DailyLogin"));
			// A streak of 3 claimed today pays 5 coins, taking 120 to 125. The saved streak
			// becomes 4 and the next LoginDate one day ahead.
			Assert.Equal(125, game.DM.totalCoin);
			game.DM.count_mission[0] = 2;
			game.DM.count_mission[1] = 7;
			// Coming back to the map select must not draw the missions again or show the pop-up,
			// so the ids match the first draw.
			game.Do("tap BtnBack\nwait 6\ntap MenuButton/Btn_Play\nwait 1");
			Assert.Null(GameObject.Find("DailyLogin"));
			Assert.Equal(drawn, game.DM.idx_mission);
			Assert.Equal(new[] { "numberSpr[3]", "numberSpr[0]" }, new[] { Shown("sprCountVic[0]"), Shown("sprCountVic[1]") });
			var saved = game.Saved();
			Assert.Equal(Day(1), saved["LoginDate"]);
			Assert.Equal("4", saved["LoginStreak"]);
			Assert.Equal(Game.Md5("125"), saved["SC_COIN"]);
			// DK_MiID keys count from 1, so the third drawn id is saved under DK_MiID3.
			Assert.Equal("" + drawn[2], saved["DK_MiID3"]);
		}
	}

	[Fact]
	public void WithNoServerDateTheMapSelectOpensWithoutTheDailyLogin()
	{
		string server = WWW.server;
		// Nothing answers on port 1 of loopback, so no server date comes back and the daily login
		// does not open. The finally puts back the shared address.
		WWW.server = "http://127.0.0.1:1";
		try
		{
			using (Game game = OnMapSelect(0, "LoginDate=" + Day(-3)))
			{
				Assert.Equal(new[] { "" }, game.GM.strArr);
				Assert.Null(GameObject.Find("DailyLogin"));
			}
		}
		finally
		{
			WWW.server = server;
		}
	}

	[Fact]
	public void MissedDaysRestartTheStreak()
	{
		// A login three days back with a streak of 9 restarts the streak: the claim pays 2 coins
		// and saves a streak of 1.
		using (Game game = OnMapSelect(0, "LoginDate=" + Day(-3), "LoginStreak=9"))
		{
			game.Do("tap ButtonClaim\nwait 0.5");
			Assert.Equal(2, game.DM.totalCoin);
			Assert.Equal("1", game.Saved()["LoginStreak"]);
		}
	}
}
