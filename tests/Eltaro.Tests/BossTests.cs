using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Boss fights in the run, reached as RunTests reaches it.
public class BossTests
{
	static BossController BC { get { return RunTests.OC.GetComponent<BossController>(); } }

	// Empties the street, so that only what the boss throws can hurt Eltaro.
	internal static void ClearStreet()
	{
		LoadSystemsObject LSO = RunTests.OC.GetComponent<LoadSystemsObject>();
		foreach (GameObject o in LSO.victimList.Concat(LSO.obstacleList))
			UnityEngine.Object.Destroy(o);
		LSO.victimList.Clear();
		LSO.obstacleList.Clear();
	}

	// A run reincarnated in the fight with the given map's boss at the given level.
	static Game InFight(DataManager.MapName map, int level, int seed)
	{
		Game game = RunTests.Start(GameManager.SceneState.MAP_SELECT, seed);
		game.DM.map = map;
		game.DM.newGamePlus = game.DM.inBoss = true;
		game.DM.tmpBossLevel = level;
		game.GM.nextState = GameManager.SceneState.INGAME;
		game.GM.changeScene = true;
		RunTests.Until(game, () => GameObject.Find("ELTARO") != null && RunTests.Eltaro.stateEltaro == EltaroController.EltaroState.IDLE, 2);
		return game;
	}

	[Fact]
	public void BossComesAfterTheQuotaHurtsHimAndFallsToSlashes()
	{
		using (Game game = RunTests.Start(GameManager.SceneState.INGAME, 6))
		{
			ObjectController OC = RunTests.OC;
			// A small quota brings the boss quickly, and it is 0 once the boss has come.
			OC.countVictim = 3;
			RunTests.Until(game, () => BC.bossLoaded, 30);
			Assert.Equal(0, OC.countVictim);
			Assert.Contains("[sound] IngameBoss1 (loop) on GameManager", game.output);
			Assert.Contains("[sound] WARNING on MissileCar(Clone)", game.output);

			// no more patterns while it fights; its rockets hit Eltaro where he stands
			ClearStreet();
			float health = RunTests.Eltaro.health;
			RunTests.Until(game, () => RunTests.Eltaro.health < health, 10);
			// A single rocket takes exactly 20 health.
			Assert.Equal(health - 20, RunTests.Eltaro.health);
			Assert.Contains(game.output, line => line.StartsWith("[sound] Missile"));
			Assert.Empty(OC.GetComponent<LoadSystemsObject>().victimList);

			// taps slash it between its attacks (and roll him from what it throws) until it falls
			for (int i = 0; i < 400 && BC.bossLoaded; i++)
				game.Do(BC.bossTargeted || OC.objectInCommand.Count > 0 ? "tap\nwait 0.1" : "wait 0.1");
			Assert.False(BC.bossLoaded);
			Assert.Equal(1, game.DM.count_boss);
			Assert.Contains("[social] achievement ACHIEVEMENT_ID_FIRST_BOSS 100%", game.output);
			Assert.Contains("[sound] BigExplosion on GameManager", game.output);
			Assert.True(OC.BG.transit);
			// Ingame1 plays once at the start of the run and again after the boss falls.
			Assert.Equal(2, game.output.Count(line => line == "[sound] Ingame1 (loop) on GameManager"));

			// the run goes on to the next level's quota
			Assert.Equal(2, BC.bossLevel);
			game.Do("wait 6");
			Assert.InRange(OC.countVictim, 1, 49);
			Assert.NotEmpty(OC.GetComponent<LoadSystemsObject>().victimList);
			Assert.Equal("1", game.Saved()["countBoss"]);
		}
	}

	[Fact]
	public void BossShootsAtHisStumbleAndStrikesBackAfterHisRage()
	{
		using (Game game = InFight(DataManager.MapName.ARAB, 1, 7))
		{
			// coming in it is no target: taps at nothing make him stumble, and it shoots him
			Assert.False(BC.bossTargeted);
			game.Do("tap\ntap\ntap\ntap");
			Assert.Equal(EltaroController.EltaroState.STUMBLE, RunTests.Eltaro.stateEltaro);
			RunTests.Until(game, () => RunTests.Eltaro.health < 100, 3);
			// One shot takes 10 of his 100 health.
			Assert.Equal(90, RunTests.Eltaro.health);
			Assert.Contains("[sound] HitPolice on GameManager", game.output);

			// his rage lands blows on it; when the rage ends it takes another line and attacks at once
			RunTests.Until(game, () => BC.bossTargeted, 5);
			// This is enough health that the rage cannot finish it, so the 1 to 900 range shows at
			// least 100 damage.
			BC.health = 1000;
			// A full ragePoint sets off his rage.
			RunTests.Eltaro.ragePoint = 100;
			RunTests.Until(game, () => RunTests.Eltaro.onRage, 1);
			Assert.Equal(1, BC.SVB);
			RunTests.Until(game, () => !RunTests.Eltaro.onRage, 10);
			Assert.InRange(BC.health, 1, 900);
			RunTests.Until(game, () => BC.SVB == 2, 1.5f);
		}
	}

	[Theory]
	[InlineData(DataManager.MapName.INDONESIA, 1, "MobilMissile (loop) on MissileCar(Clone)")]
	[InlineData(DataManager.MapName.ARAB, 1, "ArmoredCar (loop) on ArmoredCar(Clone)")]
	[InlineData(DataManager.MapName.AMERICA, 1, "Jetpack (loop) on JetpackSoldier(Clone)")]
	[InlineData(DataManager.MapName.BRAZIL, 1, "Motor (loop) on Biker(Clone)")]
	[InlineData(DataManager.MapName.JAPAN, 3, "ROBOTMOVE (loop) on Mecha(Clone)")]
	[InlineData(DataManager.MapName.JAPAN, 4, "BossJap4 (loop) on Head(Clone)")]
	[InlineData(DataManager.MapName.JAPAN, 5, "ROBOTMOVE (loop) on Android(Clone)")]
	[InlineData(DataManager.MapName.RUSSIA, 1, "ArmoredCar (loop) on Tank(Clone)")]
	public void ReincarnatedInTheFightEachBossHurtsHim(DataManager.MapName map, int level, string engine)
	{
		using (Game game = InFight(map, level, 8))
		{
			Assert.True(BC.bossLoaded);
			Assert.Equal(level, BC.bossLevel);
			Assert.Contains("[sound] " + engine, game.output);
			RunTests.Until(game, () => RunTests.Eltaro.health < 100, 30);
		}
	}

	[Fact]
	public void PausedAGrenadeInFlightStopsSpinning()
	{
		using (Game game = InFight(DataManager.MapName.BRAZIL, 1, 10))
		{
			LoadSystemsObject LSO = RunTests.OC.GetComponent<LoadSystemsObject>();
			// In flight means a Grenade fragment whose ObjectScript is still NORMAL.
			Func<GameObject> flying = () => LSO.obstacleList.FirstOrDefault(o => o != null && o.GetComponent<Grenade>() != null && o.GetComponent<ObjectScript>().state == ObjectScript.StateVictim.NORMAL);
			RunTests.Until(game, () => flying() != null, 30);
			// The settings button pauses the game.
			game.Do("tap Btn_Setting");
			Transform grenade = flying().transform;
			Quaternion spin = grenade.rotation;
			game.Do("wait 0.3");
			Assert.Equal(spin, grenade.rotation);
		}
	}

	[Fact]
	public void RageShocksHimOnTheAndroidAndAfterItTheLevelsStartAgain()
	{
		using (Game game = InFight(DataManager.MapName.JAPAN, 5, 9))
		{
			RunTests.Until(game, () => BC.loadFinish, 5);
			RunTests.Eltaro.rageLevel = 2;
			RunTests.Eltaro.ragePoint = 100;
			RunTests.Until(game, () => !BC.bossLoaded, 6);
			Assert.Contains("[sound] SHOCK (loop) on Shocked(Clone)", game.output);
			Assert.Null(GameObject.Find("Funnel"));
			// After the fifth Japan boss, the boss level goes back to 1.
			Assert.Equal(1, BC.bossLevel);
			Assert.InRange(RunTests.OC.countVictim, 30, 40);
		}
	}
}
