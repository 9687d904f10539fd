/*
 * Runs the opening and in-game play through the Game harness. Start seeds Unity's random generator
 * and loads saved values marking the tutorial done with zero coins. It then sets the map, costume
 * and next scene and flags a scene change. Each test advances time with scripted wait and tap
 * commands, then checks controllers found by object name, DataManager counters, saved values and
 * logged output lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The opening and the run on Puspitara in TheMan's costume, reached as map select's Next reaches them.
public class RunTests
{
	internal static Game Start(GameManager.SceneState scene, int seed)
	{
		// Seeding fixes the spawn sequence, so a given seed gives the same victims and obstacles
		// on every run.
		UnityEngine.Random.InitState(seed);
		// The SC_COIN value is Game.Md5 of the same text as the Coin value, so both saved entries
		// stay paired.
		Game game = new Game("EltaRoSecond=Second Release", "Tutor=1", "Coin=0", "SC_COIN=" + Game.Md5("0"));
		// The first wait lets startup finish before its fields are overwritten; the scene switch
		// is only taken on a later frame, hence the second wait.
		game.Do("wait 0.5");
		game.DM.map = DataManager.MapName.INDONESIA;
		game.GM.costume = CostumeController.CostumeAnim.TheMan;
		game.GM.nextState = scene;
		game.GM.changeScene = true;
		game.Do("wait 0.1");
		return game;
	}

	/// <summary>
	/// Both look the object up on each access, so after a scene change they return the current
	/// scene's controller.
	/// </summary>
	internal static ObjectController OC { get { return GameObject.Find("Controller").GetComponent<ObjectController>(); } }
	internal static EltaroController Eltaro { get { return GameObject.Find("ELTARO").GetComponent<EltaroController>(); } }

	/// <summary>
	/// Polls in 0.1-second steps, so seconds of 2 allows about 20 waits; the final assert fails the
	/// test if done never became true.
	/// </summary>
	internal static void Until(Game game, Func<bool> done, float seconds = 60)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
			game.Do("wait 0.1");
		Assert.True(done());
	}

	[Fact]
	public void OpeningReachesTheRunOnce()
	{
		using (Game game = Start(GameManager.SceneState.OPENING_SCENE, 1))
		{
			game.Do("wait 0.5");
			// Collects the animator state of each root object that has MoveDestroy; the query only
			// runs when Assert.Contains enumerates it.
			var kinds = Engine.roots.Where(o => o.GetComponent<MoveDestroy>() != null).Select(o => o.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).state);
			Assert.Contains("AnimVictim7", kinds);
			game.Do("wait 7.5");
			Assert.NotNull(GameObject.Find("Eltaro(Clone)"));
			game.Do("wait 8");
			// Assert.Single requires exactly one matching line, so the opening must switch to
			// INGAME only once.
			Assert.Single(game.output, "[scene] INGAME");
			Assert.Equal(2, Eltaro.currentLine);
			Assert.Contains("[sound] Ingame1 (loop) on GameManager", game.output);
		}
	}

	[Fact]
	public void TapsSlashVictimsForScoreKillsAndMissions()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 2))
		{
			// taps at nothing: he stumbles and the run slows, then it gets back up to speed
			game.Do("tap\ntap\ntap\ntap");
			Assert.Equal(EltaroController.EltaroState.STUMBLE, Eltaro.stateEltaro);
			// While he stumbles, global speed is a quarter of the base speed.
			Assert.Equal(game.DM.speedAll / 4, OC.globalSpeed);
			game.Do("wait 2");
			Assert.Equal(game.DM.speedAll, OC.globalSpeed);

			// Leaves each of the five mission slots one short of 5, so the play that follows must
			// lift at least one of them to 5.
			for (int i = 0; i < 5; i++)
			{
				game.DM.idx_mission[i] = i;
				game.DM.count_mission[i] = 4;
			}
			// Taps every half second for at most 60 rounds, stopping once five victims are down.
			for (int i = 0; i < 60 && game.DM.count_victim < 5; i++)
				game.Do("wait 0.5\ntap");
			ScoringController SC = OC.GetComponent<ScoringController>();
			Assert.True(game.DM.count_victim >= 5);
			// The score must exceed 10 per kill, so five kills need more than 50.
			Assert.True(SC.newScoreGO > 10 * game.DM.count_victim);
			Assert.Contains("[social] achievement ACHIEVEMENT_ID_FIRST_BLOOD 100%", game.output);
			Assert.Contains(5, game.DM.count_mission);
			game.Do("wait 3");
			Assert.Equal(10, game.DM.totalCoin);
			var saved = game.Saved();
			Assert.Equal("10", saved["Coin"]);
			Assert.Contains("5", new[] { saved["DK_Miss1"], saved["DK_Miss2"], saved["DK_Miss3"], saved["DK_Miss4"], saved["DK_Miss5"] });
		}
	}

	[Fact]
	public void ObstacleOnHisLineIsRolledPastOrHurtsHim()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 3))
		{
			// a barrel ten ahead on his line: the alert shows, a tap rolls him to a free line and it goes by
			LoadSystemsObject LSO = OC.GetComponent<LoadSystemsObject>();
			LSO.LoadObstacle(2, -10f);
			GameObject barrel = LSO.obstacleList.Last();
			Until(game, () => OC.alert.activeSelf, 2);
			game.Do("tap");
			Assert.Equal(EltaroController.EltaroState.DODGE, Eltaro.stateEltaro);
			Until(game, () => barrel.transform.position.x < OC.ELTARO.transform.position.x - 1, 3);
			Assert.NotEqual(2, Eltaro.currentLine);
			Assert.Equal(100, Eltaro.health);

			// one on his new line with no tap hits him
			LSO.LoadObstacle(Eltaro.currentLine, OC.ELTARO.transform.position.x - game.DM.eltaroInitPos.x - 12f);
			Until(game, () => Eltaro.health < 100, 3);
			// A single hit takes 20 of his 100 health.
			Assert.Equal(80, Eltaro.health);
			Assert.Contains("[sound] HitDrum on ELTARO", game.output);
		}
	}

	[Fact]
	public void VictimsBehindHimLeaveTheStreetInTheSameFrame()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 3))
		{
			LoadSystemsObject LSO = OC.GetComponent<LoadSystemsObject>();
			// Shifts the spawn back by his travel plus the spawn-to-destroy gap and 10 more,
			// placing both victims past the removal point.
			float behind = OC.ELTARO.transform.position.x - game.DM.eltaroInitPos.x + game.DM.xVictimDestroy - game.DM.xVictimSpawn - 10f;
			LSO.LoadVictim(1, behind);
			LSO.LoadVictim(2, behind);
			GameObject[] victims = LSO.victimList.Skip(LSO.victimList.Count - 2).ToArray();
			// One short wait is about one frame, so both adjacent victims must be removed in the
			// same update.
			game.Do("wait 0.01");
			Assert.DoesNotContain(victims[0], LSO.victimList);
			Assert.DoesNotContain(victims[1], LSO.victimList);
		}
	}

	[Fact]
	public void VerticalObstaclePatternTakesEachOfItsForms()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 3))
		{
			LoadSystemsObject LSO = OC.GetComponent<LoadSystemsObject>();
			var sizes = new System.Collections.Generic.SortedSet<int>();
			// Twelve calls with seed 3 must produce every form; the sorted set keeps only the
			// distinct obstacle counts.
			for (int i = 0; i < 12; i++)
			{
				int before = LSO.obstacleList.Count;
				OC.GetComponent<SpawnSystem>().LoadPatternObs(1);
				sizes.Add(LSO.obstacleList.Count - before);
			}
			Assert.Equal(new[] { 3, 5, 8 }, sizes);
		}
	}

	[Fact]
	public void WithNoTapsHealthFallsUntilGameOverStarts()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 4))
		{
			// Without taps, health falls until the game-over screen starts, which can take up to
			// 120 seconds.
			Until(game, () => OC.GO.inited, 120);
			Assert.Equal(0, Eltaro.health);
			Assert.Equal(EltaroController.EltaroState.DIE, Eltaro.stateEltaro);
			Assert.True(game.GM.pauseGame);
			// At 20 damage per hit, five hits take health from 100 to 0.
			Assert.True(game.output.Count(line => line == "[sound] HitDrum on ELTARO") >= 5);
			Assert.Contains("[sound] GameOver on GameManager", game.output);
		}
	}

	[Fact]
	public void FullRageRunsThroughWhatItTouches()
	{
		using (Game game = Start(GameManager.SceneState.INGAME, 5))
		{
			// A full rage meter starts rage on the next update and raises global speed by 8.
			Eltaro.ragePoint = 100;
			game.Do("wait 0.1");
			Assert.True(Eltaro.onRage);
			Assert.Equal(game.DM.speedAll + 8, OC.globalSpeed);
			Until(game, () => !Eltaro.onRage, 10);
			Assert.True(game.DM.count_victim > 0);
			Assert.Single(game.output, "[social] achievement ACHIEVEMENT_ID_UNLEASH_THE_BEAST 100%");
		}
	}
}
