/*
 * Checks how the game manager keeps the player profile: the defaults written for a fresh profile,
 * values read back from saved lines, the refusal of a coin count whose check does not match, the
 * check saved beside each map score, and two static helpers.
 */
using Xunit;

public class GameManagerTests
{
	[Fact]
	public void FreshProfileGetsItsFirstData()
	{
		using (Game game = new Game())
		{
			// Half a second is enough for a fresh profile to reach the tutorial and write its
			// defaults: zero coins with their check, and only Map0 set to 1.
			game.Do("wait 0.5");
			Assert.Contains("[scene] TUTORIAL", game.output);
			var saved = game.Saved();
			Assert.Equal("0", saved["Coin"]);
			Assert.Equal(Game.Md5("0"), saved["SC_COIN"]);
			Assert.Equal("1", saved["Map0"]);
			Assert.All(new[] { "Map1", "Map2", "Map3", "Map4", "Map5" }, key => Assert.Equal("0", saved[key]));
			Assert.Equal("0", saved["Tutor"]);
		}
	}

	[Fact]
	public void SavedProfileIsReadBack()
	{
		using (Game game = new Game("EltaRoSecond=Second Release", "Coin=120", "SC_COIN=" + Game.Md5("120"), "Tutor=1",
			"Map2=1", "ScoreMap1=900", "Music=0", "DK_Miss3=4", "DK_MiID3=2", "countVic=77", "LoginDate=01/02/2026", "LoginStreak=3"))
		{
			game.Do("wait 0.5");
			Assert.Contains("[scene] MAIN_MENU", game.output);
			DataManager DM = game.DM;
			Assert.Equal(120, DM.totalCoin);
			Assert.Equal(900, DM.mapStat.score[1]);
			// Only Map2=1 is given, and locked is false only at index 2, so a map missing from the
			// profile reads as locked.
			Assert.Equal(new[] { true, true, false, true, true, true }, DM.mapStat.locked);
			Assert.True(game.GM.muteMusic);
			// DK_Miss3 and DK_MiID3 land at index 2, so these keys count from 1 while the arrays
			// count from 0.
			Assert.Equal(4, DM.count_mission[2]);
			Assert.Equal(2, DM.idx_mission[2]);
			Assert.Equal(77, DM.count_victim);
			Assert.Equal("01/02/2026", DM.loginDate);
			Assert.Equal(3, DM.loginStreak);
		}
	}

	[Fact]
	public void TamperedCoinsAreRefusedAndTheGameQuits()
	{
		using (Game game = new Game("EltaRoSecond=Second Release", "Coin=9999", "SC_COIN=" + Game.Md5("120"), "Tutor=1", "ScoreMap0=500"))
		{
			// The prefs command after the wait is never echoed, because the game has already quit
			// over the mismatched coin check.
			game.Do("wait 0.5\nprefs");
			Assert.Contains("[quit]", game.output);
			Assert.DoesNotContain("> prefs", game.output);
			Assert.NotEqual(9999, game.DM.totalCoin);
		}
	}

	[Fact]
	public void SavedScoresCarryTheirChecks()
	{
		using (Game game = new Game())
		{
			game.Do("wait 0.5");
			game.DM.mapStat.score[3] = 4200;
			// The score is put in the array first, and changeLocalScoreData then writes the
			// profile. Each ScoreMapN gets a ScMapNCk check, including map 0, which is untouched
			// at 0.
			game.GM.changeLocalScoreData(4200);
			var saved = game.Saved();
			Assert.Equal("4200", saved["ScoreMap3"]);
			Assert.Equal(Game.Md5("4200"), saved["ScMap3Ck"]);
			Assert.Equal(Game.Md5("0"), saved["ScMap0Ck"]);
		}
	}

	[Fact]
	public void Md5SumPadsShortBytesAndNumberToWordsSpellsScores()
	{
		Assert.Equal("cfcd208495d565ef66e7dff9f98764da", Game.Md5("0"));
		Assert.Equal("c4ca4238a0b92382d*cc509a6f75849b", Game.Md5("1"));
		Assert.Equal("zero", GameManager.NumberToWords(0));
		Assert.Equal("nineteen", GameManager.NumberToWords(19));
		Assert.Equal("forty-two", GameManager.NumberToWords(42));
		Assert.Equal("three hundred and ten", GameManager.NumberToWords(310));
		Assert.Equal("two billion five million one thousand and seven", GameManager.NumberToWords(2005001007));
		// 1200 and 1020 have the same digits, so different words show that each digit keeps its
		// place.
		Assert.NotEqual(GameManager.NumberToWords(1200), GameManager.NumberToWords(1020));
	}
}
