/*
 * Tests startup from a fresh Game or from TutorialDone saved values. They cover the tutorial on
 * first start, the skip and replay buttons, and the main menu's social, play and setting buttons.
 * They also cover the escape quit pop-up and the server date and record request. Each test checks
 * logged scene lines, menu objects found by path, saved values or the time scale.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests
{
	/// <summary>
	/// The same saved values RunTests.Start passes: tutorial seen, zero coins and the matching coin
	/// hash.
	/// </summary>
	public static readonly string[] TutorialDone = { "EltaRoSecond=Second Release", "Tutor=1", "Coin=0", "SC_COIN=" + Game.Md5("0") };

	[Fact]
	public void FirstStartShowsTheTutorialThenTheNextStartGoesToTheMainMenu()
	{
		using (Game game = new Game())
		{
			game.Do("wait 0.5");
			Assert.Contains("[scene] TUTORIAL", game.output);
			game.Do("wait 13");
			Assert.Contains("[scene] MAIN_MENU", game.output);
			// The DoesNotContain check that follows relies on Restart clearing output while
			// keeping the Tutor value saved by the first run.
			game.Restart();
			game.Do("wait 0.5");
			Assert.DoesNotContain("[scene] TUTORIAL", game.output);
			Assert.Contains("[scene] MAIN_MENU", game.output);
		}
	}

	[Fact]
	public void SkippedTutorialCountsAsDoneAndCanBeReplayed()
	{
		using (Game game = new Game())
		{
			// After Skip, the 7-second wait gives the main menu time to show its buttons.
			game.Do("wait 0.5\ntap Btn_Skip\nwait 7");
			Assert.True(game.DM.skipTutor);
			Assert.NotNull(GameObject.Find("MenuButton/Btn_Tutorial"));
			game.Do("tap MenuButton/Btn_Tutorial\nwait 1");
			// FindLast checks that the most recent scene change is to the tutorial.
			Assert.Equal("[scene] TUTORIAL", game.output.FindLast(line => line.StartsWith("[scene]")));
			Assert.Equal("1", game.Saved()["Tutor"]);
		}
	}

	[Fact]
	public void MainMenuButtonsReachSocialAndPlayGoesToMapSelect()
	{
		using (Game game = new Game(TutorialDone))
		{
			game.Do("wait 0.5");
			// The menu buttons are not there yet at half a second, so the next command waits 6
			// seconds before tapping them.
			Assert.Null(GameObject.Find("MenuButton"));
			game.Do("wait 6\ntap MenuButton/Btn_Achievement\ntap MenuButton/Btn_Leaderboard\ntap MenuButton/Btn_Play\nwait 1");
			Assert.Contains("[social] achievements shown", game.output);
			Assert.Contains("[social] leaderboard shown", game.output);
			Assert.Contains("[scene] MAP_SELECT", game.output);
		}
	}

	[Fact]
	public void SettingToggleIsSavedOnBack()
	{
		using (Game game = new Game(TutorialDone))
		{
			game.Do("wait 6\ntap MenuButton/Btn_Setting\nwait 1");
			Assert.Null(GameObject.Find("MenuButton"));
			// The music toggle only shows up in saved values as "0" after Back is tapped.
			game.Do("tap Setting/Button_Music\ntap Setting/Button_Back\nwait 1");
			Assert.True(game.GM.muteMusic);
			Assert.Equal(0, game.GM.music.volume);
			Assert.NotNull(GameObject.Find("MenuButton"));
			Assert.Null(GameObject.Find("Setting"));
			Assert.Equal("0", game.Saved()["Music"]);
		}
	}

	[Fact]
	public void EscapeStopsTimeBehindTheQuitPopUpNoGoesOnYesQuits()
	{
		using (Game game = new Game(TutorialDone))
		{
			game.Do("wait 1\nkey Escape");
			// The pop-up sets the time scale to 0; No restores it to 1 and removes the pop-up.
			Assert.Equal(0, Time.timeScale);
			Assert.NotNull(GameObject.Find("PopUp_Quit(Clone)"));
			game.Do("tap btn_no\nwait 0.1");
			Assert.Equal(1, Time.timeScale);
			Assert.Null(GameObject.Find("PopUp_Quit(Clone)"));
			game.Do("key Escape\ntap btn_yes");
			Assert.Contains("[quit]", game.output);
		}
	}

	[Fact]
	public void StartAsksTheServerForTheDateAndSendsThePlayersRecord()
	{
		using (Game game = new Game(TutorialDone))
		{
			game.Do("wait 0.5");
			Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), game.GM.strArr[0]);
			// The server's record for ID B must begin with these two fields, including a total
			// coin count of 700.
			Assert.StartsWith("UserID_php=B|TotalCoin_php=700|", Game.server.CheckId("B"));
		}
	}
}
