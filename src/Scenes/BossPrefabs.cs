using UnityEngine;

// The bosses and what they throw, held by the run's BossController: each map's boss (Puspitara's missile car, Burai's
// armoured car and Bruskovia's tank with their grenades, Freedomia's jetpack soldier, Paraiso's biker, Zipang's mecha),
// Zipang's level-4 head with its big lasers and drones and its level-5 android with its laser funnels; the rocket
// (straight, dropped or raining), the curved rocket with its shrapnel, the android's homing rocket, the running
// grenade, the laser from the sky, the storms and Eltaro shocked.
public static partial class SceneLoader
{
	static GameObject[] bosses, storms;
	static GameObject rocket, curvedRocket, homingRocket, runningGrenade, laserPoint, shocked;

	static partial void BossPrefabs(AssetsManager AM)
	{
		// the grenade spins as it flies (Grenade stops its Animator when it bursts)
		AM.bulletObjects[2].AddComponent<Animator>();

		string[] names = { "MissileCar", "ArmoredCar", "JetpackSoldier", "Biker", "Mecha", "Tank" };
		bosses = new GameObject[8];
		for (int i = 0; i < names.Length; i++)
		{
			bosses[i] = Scaled(names[i], "bosses[" + i + "]", 0.4f, 0.4f);
			bosses[i].AddComponent<AudioSource>();
		}
		bosses[1].AddComponent<ThrowMultiGrenade>();
		bosses[5].AddComponent<ThrowMultiGrenade>();
		bosses[6] = Engine.Prefab(Head);
		bosses[7] = Engine.Prefab(Android);

		rocket = Scaled("Rocket", "rocket", 0.2f, 0.06f);
		Child(rocket, "Smoke", 0.05f);
		rocket.AddComponent<BoxCollider2D>();
		curvedRocket = Scaled("CurvedRocket", "curvedRocket", 0.2f, 0.06f);
		Child(curvedRocket, "Sharpnel", 0.08f);
		curvedRocket.AddComponent<RocketCurved>();
		runningGrenade = Scaled("RunningGrenade", "runningGrenade", 0.1f, 0.1f);
		Child(runningGrenade, "Cannon", 0.1f);
		runningGrenade.AddComponent<GrenadeRunning>();

		homingRocket = Scaled("RocketAndroid", "homingRocket", 0.15f, 0.05f);
		Movement3 M3 = homingRocket.AddComponent<Movement3>();
		M3.target = Art.Object("Target", homingRocket.transform, Vector3.zero, null).transform;
		// its rocket takes Eltaro's line with it when it goes for him
		M3.rudal = Child(homingRocket, "Rocket", 0.1f).transform;
		M3.rudal.gameObject.AddComponent<ObjectScript>();
		M3.smoke = Child(homingRocket, "Smoke", 0.05f).transform;
		M3.speedMisiile = 3f;
		M3.minSpeedMove = 2f;
		M3.maxSpeedMove = 3f;
		M3.openRandom = true;

		// the laser's point in the sky and, under it, the target it sweeps along Eltaro's line
		laserPoint = Engine.Prefab(() => new GameObject("LaserPoint"));
		laserPoint.AddComponent<LineRenderer>();
		LaserControl point = laserPoint.AddComponent<LaserControl>();
		point.destination = Child(laserPoint, "TargetLaser", 0.1f).transform;
		point.destination.gameObject.AddComponent<LaserControl>();

		storms = new GameObject[3];
		string[] weather = { "sandstorm", "rainstorm", "snowstorm" };
		for (int i = 0; i < 3; i++)
		{
			storms[i] = Engine.Prefab(() => Art.Object(weather[i], null, Vector3.zero, Art.Sprite("storms[" + i + "]", 17.8f, 10f)));
			storms[i].AddComponent<SandStorm>();
		}

		shocked = Scaled("Shocked", "shocked", 0.32f, 0.32f);
		shocked.AddComponent<AudioSource>();
		shocked.AddComponent<EltaroShocked>().spr = Art.Sprites("spr", 3, 0.32f, 0.32f);
	}

	// The run's BossController, as its inspector was set.
	static void Bosses(BossController BC)
	{
		BC.timerDoAttack = 3f;
		BC.bosses = bosses;
		BC.rocket = rocket;
		BC.curvedRocket = curvedRocket;
		BC.homingRocket = homingRocket;
		BC.runningGrenade = runningGrenade;
		BC.laserPoint = laserPoint;
		BC.storms = storms;
		BC.shocked = shocked;
	}

	// A small placeholder child NAME of the prefab.
	static GameObject Child(GameObject prefab, string name, float size)
	{
		return Art.Object(name, prefab.transform, Vector3.zero, Art.Sprite(name, size, size));
	}

	// Zipang's level-4 head: two big lasers and three drones with small lasers.
	static GameObject Head()
	{
		GameObject head = Art.Object("Head", null, Vector3.zero, Art.Sprite("bosses[6]", 0.4f, 0.5f));
		head.transform.localScale = new Vector3(6, 6, 1);
		head.AddComponent<Animator>();
		head.AddComponent<AudioSource>();
		BossMap5ChangeAnim anim = head.AddComponent<BossMap5ChangeAnim>();
		anim.Boss4Laser = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject big = Art.Object("BigLaser", head.transform, new Vector3(-0.2f, 0.1f - 0.2f * i, -0.1f), Art.Sprite("BigLaser", 0.05f, 0.05f));
			big.AddComponent<Animator>();
			BossMap5BigLaser BL = big.AddComponent<BossMap5BigLaser>();
			BL.Boss = head;
			BL.beam = Art.Object("Beam", big.transform, Vector3.zero, Art.Sprite("beam", 0.05f, 0.05f));
			BL.laser = Art.Object("Laser", big.transform, new Vector3(-0.03f, 0, 0), Art.Sprite("laser", 0.01f, 0.03f));
			BL.laserSprite = Art.Sprites("laserSprite", 4, 0.05f, 0.05f);
			BL.speedLaser = 600f;
			BL.seupTimerLaser = BL.seupTimerLaser2 = 0.05f;
			anim.Boss4Laser[i] = big;
		}

		DroneController DC = Art.Object("Drones", head.transform, Vector3.zero, null).AddComponent<DroneController>();
		DC.drone = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject drone = Art.Object("Drone", DC.transform, Vector3.zero, Art.Sprite("drone", 0.08f, 0.05f));
			drone.AddComponent<Animator>();
			drone.AddComponent<AudioSource>();
			BossMap5SmallLaser SL = drone.AddComponent<BossMap5SmallLaser>();
			SL.laser = Art.Object("Laser", drone.transform, new Vector3(-0.03f, 0, 0), Art.Sprite("laser", 0.01f, 0.01f));
			SL.laserSprite = Art.Sprites("laserSprite", 2, 0.01f, 0.01f);
			SL.speedLaser = 800f;
			SL.seupTimerLaser = SL.seupTimerLaser2 = 0.05f;
			SL.laserbeam = BossMap5SmallLaser.LaserBeam.laserOff;
			DC.drone[i] = drone;
		}
		return head;
	}

	// Zipang's level-5 android: it flies up and down with three laser funnels about it.
	static GameObject Android()
	{
		GameObject android = Art.Object("Android", null, Vector3.zero, Art.Sprite("bosses[7]", 0.3f, 0.5f));
		android.transform.localScale = new Vector3(6, 6, 1);
		android.AddComponent<AudioSource>();
		LaserMovement LM = android.AddComponent<LaserMovement>();
		LM.mainBoss = android;
		LM.childBoss = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject funnel = Art.Object("Funnel", android.transform, Vector3.zero, Art.Sprite("funnel", 0.05f, 0.05f));
			funnel.AddComponent<LineRenderer>();
			Laser laser = funnel.AddComponent<Laser>();
			laser.target = Laser.Target.None;
			laser.laserSize = 0.05f;
			laser.lineDrawSpeed = 1f;
			LM.childBoss[i] = funnel;
		}
		LM.pointTargetChild = new Vector3[4];
		LM.stepMovement = new int[3];
		LM.speedRotateMovement = 20f;
		// funnel lasers, gun, big laser, and the pause between
		LM.setupTimer = new[] { 2f, 1f, 1f, 1.5f };
		LM.timer = new float[4];
		LM.stepChangeShot = 3;
		return android;
	}
}
