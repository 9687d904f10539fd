using UnityEngine;

// The boss fights of the run. When the victim quota (ObjectController.countVictim) is used up, the map's boss for the
// current level comes in with its music and warning, takes its line ahead of Eltaro and attacks on its timer with its
// map's attacks; what it throws joins the run's obstacles, so the run's own rules hurt Eltaro and let him roll or slash.
// Between its attacks (and through his rage) it is a target his taps slash; beaten, it counts, scores, hands the
// street on and the run goes on to the next level with a new quota.
public class BossController : MonoBehaviour
{
	enum Attack { Rocket, RocketDrop, RocketRain, Bombs, RocketBullet, RocketCurved, Homing, Bullet, BulletSG, BulletLine,
		Grenade, Grenades, RunningGrenade, Laser, BigLaser, Drones, SandStorm, RainStorm, SnowStorm };

	public GameObject Boss;
	// 1 to 5, then 1 again
	public int bossLevel;
	public bool bossLoaded;
	// the boss has come in and can be fought
	public bool loadFinish;
	// Eltaro's taps (and his rage) go at the boss
	public bool bossTargeted;
	// Eltaro's rage has ended on the boss: it takes another line
	public bool finishedRage;
	// a curved or homing rocket is in flight
	public bool rocketLaunched;
	public float health;
	public int currentLine;

	// the boss's state: 0 coming in, 1 ready (a target, its attack timer running), 2 attacking, 3 taking its line again
	public int SVB;
	public float countTimerAtk;
	public float timerDoAttack;

	// each map's boss (MapName order), then Zipang's level-4 head and level-5 android
	public GameObject[] bosses;
	// what the bosses throw and bring
	public GameObject rocket;
	public GameObject curvedRocket;
	public GameObject homingRocket;
	public GameObject runningGrenade;
	public GameObject laserPoint;
	// sandstorm, rainstorm, snowstorm
	public GameObject[] storms;
	public GameObject shocked;

	// each boss's attacks, the bosses in their order above
	static readonly Attack[][] attacks = {
		new[] { Attack.Rocket, Attack.RocketDrop, Attack.RocketRain },
		new[] { Attack.Bullet, Attack.BulletSG, Attack.Grenades, Attack.SandStorm },
		new[] { Attack.RocketBullet, Attack.RocketCurved, Attack.Laser, Attack.Bullet },
		new[] { Attack.RunningGrenade, Attack.Grenade, Attack.Bullet, Attack.RainStorm },
		new[] { Attack.BulletLine, Attack.BulletSG, Attack.Grenade },
		new[] { Attack.Bombs, Attack.Grenades, Attack.Bullet, Attack.SnowStorm },
		new[] { Attack.Drones, Attack.BigLaser, Attack.BulletLine, Attack.BulletSG },
		new[] { Attack.Homing, Attack.BulletSG, Attack.Bullet } };
	// the sound each boss moves with
	static readonly GameManager.NameAudio[] engine = { GameManager.NameAudio.MobilMissile, GameManager.NameAudio.ArmoredCar,
		GameManager.NameAudio.Jetpack, GameManager.NameAudio.Motor, GameManager.NameAudio.ROBOTMOVE, GameManager.NameAudio.ArmoredCar,
		GameManager.NameAudio.BossJap4, GameManager.NameAudio.ROBOTMOVE };
	static readonly GameManager.NameAudio[] stormSound = { GameManager.NameAudio.Sandstorm, GameManager.NameAudio.Rainstorm, GameManager.NameAudio.SnowStorm };
	static readonly int[] bossCounts = { 1, 25, 50, 100, 500, 1000 };
	static readonly GameManager.Achievement[] bossAchievements = { GameManager.Achievement.achievement_first_boss,
		GameManager.Achievement.achievement_25_bosses, GameManager.Achievement.achievement_50_bosses,
		GameManager.Achievement.achievement_100_bosses, GameManager.Achievement.achievement_500_bosses,
		GameManager.Achievement.achievement_1000_bosses };

	// x from the left of the screen where the boss stands, and where it comes in from
	const float bossX = 13f;
	const float entryX = 22f;
	const float attackTime = 1.5f;
	const float hitDamage = 10f;

	GameManager GM;
	ObjectController OC;
	LoadSystemsObject LSO;
	EltaroController EC;
	GameObject ELTARO;
	GameManager.NameMusic runMusic;
	// the android's own mover (it flies up and down by itself)
	LaserMovement mover;
	float screenX, busy;
	int kind;

	void Start()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		OC = GetComponent<ObjectController>();
		LSO = GetComponent<LoadSystemsObject>();
		ELTARO = OC.ELTARO;
		EC = ELTARO.GetComponent<EltaroController>();
		// a reincarnated run goes on at its level, straight into the fight if it died in one
		bossLevel = GM.DM.newGamePlus ? GM.DM.tmpBossLevel : 1;
		OC.countVictim = Quota();
		if (GM.DM.newGamePlus && GM.DM.inBoss)
			LoadBoss();
	}

	int Quota()
	{
		return 30 + 10 * bossLevel;
	}

	void Update()
	{
		if (GM.pauseGame)
			return;
		if (!bossLoaded)
		{
			if (OC.countVictim == 0)
				LoadBoss();
			return;
		}

		// the boss keeps its place on the screen as Eltaro's dashes carry him on, and moves to its line
		Vector3 pos = Boss.transform.position;
		screenX = Mathf.Max(bossX, screenX - 4.5f * Time.deltaTime);
		float y = Vector3.MoveTowards(pos, new Vector3(pos.x, GM.DM.eltaroLineY[currentLine], pos.z), 6f * Time.deltaTime).y;
		if (mover != null)
		{
			y = pos.y;
			for (int i = 0; i < 5; i++)
				if (Mathf.Abs(y - GM.DM.eltaroLineY[i]) < Mathf.Abs(y - GM.DM.eltaroLineY[currentLine]))
					currentLine = i;
		}
		Boss.transform.position = new Vector3(ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + screenX, y, GM.DM.zVictim - currentLine);
		bool inPlace = screenX == bossX && (mover != null || y == GM.DM.eltaroLineY[currentLine]);

		// through Eltaro's rage it only takes his blows
		if (EC.onRage)
		{
			bossTargeted = loadFinish;
			return;
		}
		switch (SVB)
		{
			case 0:
			case 3:
				if (finishedRage)
				{
					finishedRage = false;
					currentLine = Random.Range(0, 5);
				}
				else if (inPlace)
				{
					loadFinish = true;
					bossTargeted = true;
					SVB = 1;
				}
				break;
			case 1:
				countTimerAtk += Time.deltaTime;
				if (countTimerAtk >= timerDoAttack)
				{
					countTimerAtk = 0;
					bossTargeted = false;
					busy = attackTime;
					SVB = 2;
					DoAttack(attacks[kind][Random.Range(0, attacks[kind].Length)]);
				}
				break;
			case 2:
				busy -= Time.deltaTime;
				if (busy <= 0)
				{
					currentLine = Random.Range(0, 5);
					SVB = 3;
				}
				break;
		}
	}

	void LoadBoss()
	{
		kind = GM.DM.map == DataManager.MapName.JAPAN && bossLevel >= 4 ? bossLevel + 2 : (int)GM.DM.map;
		bossLoaded = true;
		loadFinish = false;
		bossTargeted = false;
		finishedRage = false;
		rocketLaunched = false;
		SVB = 0;
		countTimerAtk = 0;
		currentLine = 2;
		screenX = entryX;
		health = 50 + 50 * bossLevel;
		Boss = Instantiate(bosses[kind], new Vector3(ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + entryX, GM.DM.eltaroLineY[currentLine], GM.DM.zVictim - currentLine), Quaternion.identity) as GameObject;
		mover = Boss.GetComponent<LaserMovement>();
		Transform drones = Boss.transform.Find("Drones");
		if (drones != null)
			drones.GetComponent<DroneController>().Init(Boss, 3f);

		runMusic = GM.getMusicName();
		GM.playMusic(GameManager.NameMusic.IngameBoss1);
		GM.playSFX(Boss, GameManager.NameAudio.WARNING);
		GM.playSFX(Boss, engine[kind], true);
	}

	void DoAttack(Attack a)
	{
		Vector3 front = Boss.transform.position - new Vector3(Boss.GetComponent<SpriteRenderer>().bounds.size.x / 2, 0, 0);
		Vector3 eltaro = ELTARO.transform.position;
		int line = EC.currentLine;
		switch (a)
		{
			case Attack.Rocket:
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
				Throw(rocket, "Rocket", line, front).AddComponent<RocketLauncher>().Init(2.5f, true);
				break;
			case Attack.RocketDrop:
				// one falls on his line, two on others, further on
				GM.playSFX(Boss, GameManager.NameAudio.MissileLoad);
				for (int i = 0; i < 3; i++)
				{
					int l = i == 0 ? line : Random.Range(0, 5);
					Throw(rocket, "Rocket", l, new Vector3(eltaro.x + 3.5f + 2f * i, 8f, eltaro.z)).AddComponent<RocketLauncher>().Init(2.5f, true, true, l);
				}
				break;
			case Attack.RocketRain:
				// up into the sky; the first comes down on him, the others beside him
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
				for (int i = 0; i < 4; i++)
					Throw(rocket, "Rocket", -1, front).AddComponent<RocketRain>().Init(i == 0);
				break;
			case Attack.Bombs:
				GM.playSFX(Boss, GameManager.NameAudio.MissileLoad);
				for (int i = 0; i < 3; i++)
					Throw(rocket, "Rocket", line, new Vector3(eltaro.x + 3f + 2f * i, 7f, eltaro.z)).AddComponent<RocketRain>().Init(false, 2.5f, true);
				break;
			case Attack.RocketBullet:
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
				Throw(rocket, "Rocket", line, front).AddComponent<RocketBullet>().Init(ELTARO);
				break;
			case Attack.RocketCurved:
				if (rocketLaunched)
					goto case Attack.RocketBullet;
				rocketLaunched = true;
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
				GameObject curved = Instantiate(curvedRocket, front, Quaternion.identity) as GameObject;
				Obstacle(curved.transform.Find("Sharpnel").gameObject, "Sharpnel", -1);
				curved.GetComponent<RocketCurved>().Init(Random.Range(0, 2) == 0);
				break;
			case Attack.Homing:
				// the android's rockets circle Eltaro; its next such attack sends those still flying at him
				bool flying = false;
				foreach (GameObject o in LSO.obstacleList)
					if (o.name == "RocketAndroid")
					{
						o.GetComponent<Movement3>().GoHoming();
						flying = true;
					}
				if (flying)
					break;
				rocketLaunched = true;
				GM.playSFX(Boss, GameManager.NameAudio.MissileLaunch);
				for (int i = 0; i < 2; i++)
				{
					GameObject homing = Throw(homingRocket, "RocketAndroid", -1, front + new Vector3(0, i, 0));
					// they fly about Eltaro, not along the street
					homing.transform.parent = transform;
					homing.GetComponent<Movement3>().Init();
				}
				break;
			case Attack.Bullet:
				for (int i = 0; i < 3; i++)
					Shoot(front + new Vector3(0.8f * i, 0, 0), true);
				break;
			case Attack.BulletSG:
				GM.playSFX(Boss, GameManager.NameAudio.HitPolice2);
				for (int i = 0; i < GM.DM.numberBulletSG; i++)
					Throw(GM.AM.bulletObjects[1], "BulletSG", line, front).AddComponent<BulletSG>().Init(ELTARO, i, GM.DM.speedBulletObs, GM.DM.distanceBulletSG);
				break;
			case Attack.BulletLine:
				// a shot at each line
				GM.playSFX(Boss, GameManager.NameAudio.HitPolice2);
				for (int l = 0; l < 5; l++)
					Throw(GM.AM.bulletObjects[1], "BulletLine", l, front).AddComponent<BulletVector>().Init(new Vector3(eltaro.x - 2f, GM.DM.eltaroLineY[l], eltaro.z), 0.5f);
				break;
			case Attack.Grenade:
				GM.playSFX(Boss, GameManager.NameAudio.ThrowGrenade);
				Throw(GM.AM.bulletObjects[2], "Grenade", line, front).AddComponent<Grenade>().Init();
				break;
			case Attack.Grenades:
				GM.playSFX(Boss, GameManager.NameAudio.ThrowGrenade);
				Boss.GetComponent<ThrowMultiGrenade>().Init(ELTARO, -1f, 1f, Boss);
				break;
			case Attack.RunningGrenade:
				GM.playSFX(Boss, GameManager.NameAudio.RunningGrenade);
				for (int i = 0; i < 3; i++)
					Throw(runningGrenade, "RunningGrenade", -1, front).GetComponent<GrenadeRunning>().Init();
				break;
			case Attack.Laser:
				// from the sky, sweeping his line
				GM.playSFX(Boss, GameManager.NameAudio.LaserBig);
				GameObject laser = Instantiate(laserPoint, new Vector3(eltaro.x - GM.DM.eltaroInitPos.x, 3f, eltaro.z), Quaternion.identity) as GameObject;
				laser.GetComponent<LaserControl>().Init();
				Destroy(laser, 2f);
				break;
			case Attack.BigLaser:
				GM.playSFX(Boss, GameManager.NameAudio.LaserBig);
				Boss.GetComponent<BossMap5ChangeAnim>().Shoot();
				break;
			case Attack.Drones:
				Boss.transform.Find("Drones").GetComponent<DroneController>().Shoot();
				break;
			default:
				int s = a - Attack.SandStorm;
				GameObject storm = Instantiate(storms[s], Camera.main.transform.position + new Vector3(12f, 0, 11f), Quaternion.identity) as GameObject;
				GM.playSFX(storm, stormSound[s], true);
				break;
		}
	}

	// What the boss throws: instantiated and made one of the run's obstacles, on the given line (-1: none yet).
	GameObject Throw(GameObject prefab, string name, int line, Vector3 at)
	{
		GameObject o = Instantiate(prefab, at, Quaternion.identity) as GameObject;
		Obstacle(o, name, line);
		return o;
	}

	void Obstacle(GameObject o, string name, int line)
	{
		o.name = name;
		ObjectScript os = o.AddComponent<ObjectScript>();
		os.Init(ObjectController.ObjectType.Obstacle);
		os.currentLine = line;
		LSO.obstacleList.Add(o);
	}

	// A shot at Eltaro on his line: at him, or straight along the line.
	void Shoot(Vector3 at, bool homing)
	{
		GM.playSFX(Boss, GameManager.NameAudio.HitPolice);
		Throw(GM.AM.bulletObjects[1], "Bullet", EC.currentLine, at).AddComponent<Bullet>().Init(ELTARO, homing ? 1f : GM.DM.speedBulletObs, homing);
	}

	// Eltaro's slash or rage blow.
	public void BossHit()
	{
		Damage(hitDamage);
	}

	// Eltaro's rage blow on Zipang's android: it shocks him, and its armour takes half.
	public void AndroidHit()
	{
		if (GameObject.Find("Shocked(Clone)") == null)
			Instantiate(shocked, ELTARO.transform.position + new Vector3(0, 0, -0.1f), Quaternion.identity);
		Damage(hitDamage / 2);
	}

	// The boss answers Eltaro's taps at nothing: he stumbles, and it shoots at him.
	public void ShootBossHit()
	{
		Shoot(Boss.transform.position, true);
	}

	// The boss shoots along the line Eltaro rolls from.
	public void ShootBossMiss()
	{
		Shoot(Boss.transform.position, false);
	}

	void Damage(float damage)
	{
		health -= damage;
		if (health > 0)
			return;

		health = 0;
		bossLoaded = false;
		loadFinish = false;
		bossTargeted = false;
		GM.DM.count_boss++;
		int k = System.Array.IndexOf(bossCounts, GM.DM.count_boss);
		if (k >= 0)
			GM.DoAchievementUnlock(bossAchievements[k]);
		GetComponent<ScoringController>().addScore(500 * bossLevel);

		Boss.AddComponent<Explosion>().Init(Boss.transform.position, false, true);
		// the android's funnels fly on their own: they go with it
		if (mover != null)
		{
			mover.enabled = false;
			foreach (GameObject funnel in mover.childBoss)
				Destroy(funnel);
		}
		OC.BG.Transisi();
		GM.playMusic(runMusic);
		bossLevel = bossLevel % 5 + 1;
		OC.countVictim = Quota();
	}
}
