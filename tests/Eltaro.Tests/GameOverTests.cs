/*
 * Plays whole runs through to the game over screen and checks what it leads to. Run seeds Unity's
 * random generator, builds a profile with a matching coin check and enters the run through Play.
 * Die scores by tapping, kills Eltaro with a 100-point hit and waits for the screen. Shown reads
 * the tally back from its digit sprites. The tests then tap the screen's buttons and compare the
 * log and the saved profile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Game over at the end of a run on the given map (reached as map select's Next reaches it): the tally,
// the best score, reincarnation, play again, sharing, the leaderboard and the achievements.
public class GameOverTests
{
	static ObjectController OC { get { return GameObject.Find("Controller").GetComponent<ObjectController>(); } }
	static ScoringController SC { get { return OC.GetComponent<ScoringController>(); } }

	static Game Run(DataManager.MapName map, int coins, params string[] profile)
	{
		// The seed is set before the Game starts, so the spawns and the score reached are the same
		// on every run of the test.
		UnityEngine.Random.InitState(2);
		// The given profile lines go first, ahead of the shared release, tutorial and coin lines
		// that every run needs.
		Game game = new Game(profile.Concat(new[] { "EltaRoSecond=Second Release", "Tutor=1", "Coin=" + coins, "SC_COIN=" + Game.Md5("" + coins) }).ToArray());
		game.Do("wait 0.5");
		game.DM.map = map;
		game.GM.costume = CostumeController.CostumeAnim.TheMan;
		return Play(game);
	}

	static Game Play(Game game)
	{
		game.GM.nextState = GameManager.SceneState.INGAME;
		game.GM.changeScene = true;
		// Play is called again from the main menu to start a second run on the same Game.
		return game.Do("wait 0.1");
	}

	// Slashes victims until the score reaches the points, then a hit kills him; a tap skips the tally, unless told not to.
	static long Die(Game game, long points, bool skip = true)
	{
		// Each pass waits and taps once to slash. The 60-pass cap means a target the run cannot
		// reach still ends in a death.
		for (int i = 0; i < 60 && SC.newScoreGO < points; i++)
			game.Do("wait 0.5\ntap");
		GameObject.Find("ELTARO").GetComponent<EltaroController>().EltaroHit(100);
		// This waits up to 50 steps of 0.1 s for idxState 8. One tap then moves it to 9, a state
		// the untapped test reaches without help.
		for (int i = 0; i < 50 && OC.GO.idxState != 8; i++)
			game.Do("wait 0.1");
		if (skip)
		{
			game.Do("tap\nwait 0.2");
			Assert.Equal(9, OC.GO.idxState);
		}
		return SC.newScoreGO;
	}

	// The score that the game over shows.
	static long Shown()
	{
		// The digits are read from the lowest place up. Each active digit adds the number in its
		// sprite name, taken from the character before the closing bracket, times its place value.
		// A hidden digit adds nothing but still moves the place: active digits 3 then 5 give 3 +
		// 50 = 53.
		long shown = 0, unit = 1;
		foreach (SpriteRenderer digit in SC.spriteRendererAllDigitGameOver)
		{
			if (digit.gameObject.activeSelf)
				shown += unit * (digit.sprite.name[digit.sprite.name.Length - 2] - '0');
			unit *= 10;
		}
		return shown;
	}

	static int Count(Game game, string line) { return game.output.Count(l => l == line); }

	[Fact]
	public void NewBestScoreIsSavedCheckedPostedAsTheTotalAndReadBackOnTheNextStart()
	{
		using (Game game = Run(DataManager.MapName.INDONESIA, 0, "ScoreMap0=20", "ScMap0Ck=" + Game.Md5("20"), "ScoreMap1=500", "ScMap1Ck=" + Game.Md5("500")))
		{
			// The old best of 20 is below the 30 aimed for, so a new best is set. The leaderboard
			// gets the sum of the map bests, here the new score plus map 1's 500.
			long score = Die(game, 30);
			Assert.True(score > 20);
			game.Do("tap ButtonSubmit\nwait 1");
			Assert.Contains("[social] score " + (score + 500) + " posted to LEADERBOARD_ID", game.output);
			// Restart reopens the same prefs file, so the best and its check are read back as game
			// over wrote them.
			game.Restart();
			game.Do("wait 0.5");
			Assert.Equal(score, game.DM.mapStat.score[0]);
			Assert.Equal(Game.Md5("" + score), game.Saved()["ScMap0Ck"]);
		}
	}

	[Fact]
	public void UntappedTheTallyCountsUpToTheScoreOnce()
	{
		using (Game game = Run(DataManager.MapName.INDONESIA, 0))
		{
			long score = Die(game, 30, false), shown = 0;
			// frames at a device's pace while the count runs on its thread
			for (int i = 0; i < 40; i++)
			{
				// The sleep gives the tally's own thread time between frames. No reading may go
				// below the one before it, and after 40 frames the tally must stand at the score
				// with idxState 9.
				System.Threading.Thread.Sleep(16);
				game.Do("wait 0.01");
				long now = Shown();
				Assert.True(now >= shown, now + " after " + shown);
				shown = now;
			}
			Assert.Equal(9, OC.GO.idxState);
			Assert.Equal(score, shown);
		}
	}

	[Fact]
	public void ReincarnationTakesTenCoinsAndGoesOnWithTheScoreThenTooFewCoinsShowTheDialog()
	{
		using (Game game = Run(DataManager.MapName.INDONESIA, 15))
		{
			long score = Die(game, 30);
			// Reincarnating takes ten of the 15 coins and loads the run again. INGAME is logged a
			// second time, the score carries over, and health is full.
			game.Do("tap ButtonNext\nwait 1\ntap ButtonReincarnate\nwait 1");
			Assert.Equal(2, Count(game, "[scene] INGAME"));
			Assert.Equal(5, game.DM.totalCoin);
			Assert.Equal(score, SC.newScoreGO);
			EltaroController eltaro = GameObject.Find("ELTARO").GetComponent<EltaroController>();
			Assert.Equal(EltaroController.EltaroState.IDLE, eltaro.stateEltaro);
			Assert.Equal(100, eltaro.health);

			// With 5 coins left, the second reincarnation only opens the dialog with its shop
			// button. Backing out loads no new run, so the INGAME count stays at 2.
			Assert.True(Die(game, 0) >= score);
			game.Do("tap ButtonNext\nwait 1\ntap ButtonReincarnate\nwait 1");
			Assert.True(GameObject.Find("ConfirmationPop(Clone)/Btn_Shop").activeSelf);
			game.Do("tap ConfirmationPop(Clone)/Btn_Back\nwait 1");
			Assert.Null(GameObject.Find("ConfirmationPop(Clone)"));
			Assert.Equal(2, Count(game, "[scene] INGAME"));

			// the main menu and a new run: the score starts again
			game.Do("tap ButtonBackMainMenu\nwait 1");
			Assert.Contains("[scene] MAIN_MENU", game.output);
			// A run started from the main menu begins its score at 0, and the coins are still
			// saved as 5.
			Play(game);
			Assert.Equal(0, SC.newScoreGO);
			Assert.Equal("5", game.Saved()["Coin"]);
		}
	}

	[Fact]
	public void ShareUrlsHoldTheScoreAndMapAndALowerScoreKeepsTheBest()
	{
		using (Game game = Run(DataManager.MapName.ARAB, 0, "ScoreMap1=90000", "ScMap1Ck=" + Game.Md5("90000")))
		{
			long score = Die(game, 30);
			// The saved best of 90000 on map 1 is not beaten, so the submit button stays hidden
			// and the best is saved unchanged.
			Assert.False(OC.GO.btnSubmit.activeSelf);
			game.Do("tap ButtonTwitter\nwait 1\ntap ButtonFB\nwait 1");
			// Both share texts must carry the score and the map's area name, written as escaped
			// query text.
			Assert.Contains(game.output, l => l.StartsWith("[url] http://twitter.com/intent/tweet?text=I%20just%20got%20score%20" + score + "%20in%20%23kadekgame%2C%20Burai%20Area"));
			Assert.Contains(game.output, l => l.StartsWith("[url] https://www.facebook.com/dialog/feed?") && l.Contains("I%20just%20got%20score%20" + score + "%20in%20Eltaro%20Game,%20Burai%20Area")
				&& l.Contains("&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fsearch%3Fq%3DEltaro%26c%3Dapps&"));
			Assert.Equal("90000", game.Saved()["ScoreMap1"]);
		}
	}

	[Fact]
	public void AnAchievementIsReportedOnceAcrossRunsAndItsCountSaved()
	{
		using (Game game = Run(DataManager.MapName.INDONESIA, 0, "countAchi=22"))
		{
			Die(game, 0);
			// Rekill starts a second run. The achievement is reported once, the count goes from 22
			// to 23, and its flag is saved as 1.
			game.Do("tap ButtonNext\nwait 1\ntap ButtonRekill\nwait 1");
			Assert.Equal(2, Count(game, "[scene] INGAME"));
			Assert.Equal(1, Count(game, "[social] achievement ACHIEVEMENT_ID_ELTARO_FOREVER 100%"));
			var saved = game.Saved();
			Assert.Equal("23", saved["countAchi"]);
			Assert.Equal("1", saved["Achi_eltaro_forever"]);
		}
	}
}
