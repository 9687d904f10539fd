using UnityEngine;
using System.Collections.Generic;

// The run: sets Eltaro and the street up for the chosen map and costume, moves the street and all on it past
// him, spawns the map's patterns as the distance grows, keeps what is in his reach in order, hurts him with
// what reaches him, and counts and scores what he slashes.
public class ObjectController : MonoBehaviour
{
	public enum ObjectType { Victim, Obstacle };

	public GameObject ELTARO;
	public GameObject alert;
	public BackgroundScrolling BG;
	public GameOverController GO;
	// four streets a map (street, transit, second street, transit back), the maps in MapName order
	public GameObject[] street;

	// the victims and obstacles in Eltaro's reach, the nearest first (obstacles only on his line)
	public List<GameObject> objectInCommand = new List<GameObject>();
	// the lines that hold obstacles in his reach
	public List<int> lineObsActive = new List<int>();

	public float globalSpeed;
	// victims still to come before the boss
	public int countVictim;
	public bool transit;
	public bool shake;
	// a test switch: Menu_Rage2 buys rage 2 even while the run is paused (off in the scene)
	public bool testOnce;

	// the costume's def, rage and score bonuses
	public int healthMultiplier;
	public int rageMultiplier;
	public int scoreMultiplier;

	const float reach = 6f;
	const float patternDistance = 15f;
	const int victimQuota = 40;

	// AM.ELTARO and DataManager.costumeStatus index of each costume, by (int)CostumeAnim / 2
	static readonly int[] costumePrefab = { 0, 6, 9, 1, 2, 3, 4, 10, 5, 8, 7 };
	static readonly int[] costumeStatus = { 0, 6, 10, 5, 9, 7, 3, 8, 1, 2, 4 };
	static readonly GameManager.NameMusic[] music = { GameManager.NameMusic.Ingame1, GameManager.NameMusic.Ingame2,
		GameManager.NameMusic.Ingame3, GameManager.NameMusic.Ingame4, GameManager.NameMusic.Ingame5, GameManager.NameMusic.Ingame6 };
	static readonly int[] victimCounts = { 1, 50, 100, 300, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000 };
	static readonly GameManager.Achievement[] victimAchievements = { GameManager.Achievement.achievement_first_blood,
		GameManager.Achievement.achievement_50_victims, GameManager.Achievement.achievement_100_victims,
		GameManager.Achievement.achievement_300_victims, GameManager.Achievement.achievement_500_victims,
		GameManager.Achievement.achievement_1000_victims, GameManager.Achievement.achievement_5000_victims,
		GameManager.Achievement.achievement_10000_victims, GameManager.Achievement.achievement_50000_victims,
		GameManager.Achievement.achievement_100000_victims, GameManager.Achievement.achievement_500000_victims,
		GameManager.Achievement.achievement_1000000_victims };

	GameManager GM;
	EltaroController EC;
	LoadSystemsObject LSO;
	ScoringController SC;
	float distance, nextPattern;
	float shakeInterval, shakeMin, shakeMax, shakeTime, shakeCount;
	int countBarrel, countCone;
	bool wasRage;

	void Awake()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		LSO = GetComponent<LoadSystemsObject>();
		SC = GetComponent<ScoringController>();
		GM.pauseGame = false;
		GM.DM.invicible = false;

		int costume = (int)GM.costume / 2;
		ELTARO = Instantiate(GM.AM.ELTARO[costumePrefab[costume]], GM.DM.eltaroInitPos, Quaternion.identity) as GameObject;
		ELTARO.name = "ELTARO";
		EC = ELTARO.AddComponent<EltaroController>();
		ELTARO.AddComponent<Stumble>();
		ELTARO.AddComponent<Roll>();
		ELTARO.AddComponent<Slash>();
		ELTARO.AddComponent<Parabolic>();
		ELTARO.AddComponent<Bang>();
		ELTARO.AddComponent<BlinkingObject>();
		healthMultiplier = GM.DM.costumeStatus.def[costumeStatus[costume]];
		rageMultiplier = GM.DM.costumeStatus.rage[costumeStatus[costume]];
		scoreMultiplier = GM.DM.costumeStatus.score[costumeStatus[costume]];
		globalSpeed = GM.DM.speedAll;
		countVictim = victimQuota;

		GameObject.Find("Main Camera").GetComponent<CameraSmooth>().Init(ELTARO);
		GameObject[] streets = new GameObject[4];
		System.Array.Copy(street, (int)GM.DM.map * 4, streets, 0, 4);
		BG.Init(streets, new Vector3(10.24f, 0, 1), GM.DM.newGamePlus ? GM.DM.idxSt : 0, GM.DM.newGamePlus && GM.DM.night);
		GetComponent<SpawnSystem>().Init(LSO, ELTARO);
		GO.Build();
		SetAlertEltaro(false);

		// a reincarnated run goes on with the score it had
		if (GM.DM.newGamePlus)
		{
			SC.currentScore = SC.scoreToUpdate = SC.newScoreGO = SC.pmbanding = GM.DM.tmp_score;
			SC.chckScore = GameManager.NumberToWords(GM.DM.tmp_score);
		}
		SC.updateCoin();
		SC.updatePriceRage1();
		SC.updatePriceRage2();
		GM.music.loop = true;
		GM.playMusic(music[(int)GM.DM.map]);
	}

	void Update()
	{
		if (GM.pauseGame)
			return;
		// a reincarnated Eltaro starts where he fell, and the game over's HideGO gets him up (an ended run is paused)
		if (GM.DM.newGamePlus)
		{
			GM.DM.newGamePlus = false;
			EC.stateEltaro = EltaroController.EltaroState.DIE;
			GO.HideGO();
		}

		// the street and all on it go past Eltaro at globalSpeed, back up to full speed after a stumble
		if (EC.stateEltaro != EltaroController.EltaroState.DIE && EC.stateEltaro != EltaroController.EltaroState.STUMBLE && !EC.onRage)
			globalSpeed = Mathf.Min(globalSpeed + GM.DM.speedAll * Time.deltaTime, GM.DM.speedAll);
		BG.moveSpeed = -globalSpeed;
		distance += globalSpeed * Time.deltaTime;
		if (!GetComponent<BossController>().bossLoaded && distance >= nextPattern)
		{
			SpawnSystem spawn = GetComponent<SpawnSystem>();
			switch (Random.Range(0, 3))
			{
				case 0: spawn.LoadPatternVictim(Random.Range(0, 3)); break;
				case 1: spawn.LoadPatternMix(Random.Range(0, 3)); break;
				default: spawn.LoadPatternObs(Random.Range(0, 7)); break;
			}
			nextPattern = distance + patternDistance;
		}

		if (EC.onRage && !wasRage)
			GM.DoAchievementUnlock(GameManager.Achievement.achievement_unleash_the_beast);
		wasRage = EC.onRage;

		objectInCommand.Clear();
		lineObsActive.Clear();
		Bounds eltaro = ELTARO.GetComponent<BoxCollider2D>().bounds;
		List<GameObject> objects = new List<GameObject>(LSO.victimList);
		objects.AddRange(LSO.obstacleList);
		foreach (GameObject obj in objects)
		{
			// the street carries what lies on it; what another object holds (a boss's rocket, its shrapnel) moves with it
			if (obj.transform.parent == null)
				obj.transform.position -= new Vector3(globalSpeed * Time.deltaTime, 0, 0);
			ObjectScript os = obj.GetComponent<ObjectScript>();
			Bounds b = obj.GetComponent<SpriteRenderer>().bounds;
			bool touch = Mathf.Abs(b.center.x - eltaro.center.x) < (b.size.x + eltaro.size.x) / 2;
			if (touch && EC.onRage && Mathf.Abs(b.center.y - eltaro.center.y) < (b.size.y + eltaro.size.y) / 2)
				os.state = ObjectScript.StateVictim.DIE;
			else if (touch && os.tipe == ObjectType.Obstacle && os.state == ObjectScript.StateVictim.NORMAL && os.currentLine == EC.currentLine && !GM.DM.invicible
				&& (EC.stateEltaro == EltaroController.EltaroState.IDLE || EC.stateEltaro == EltaroController.EltaroState.STUMBLE))
			{
				os.state = ObjectScript.StateVictim.ESCAPE;
				ELTARO.GetComponent<Bang>().Init();
				ELTARO.GetComponent<BlinkingObject>().Init(1f, 0.05f, true);
				EC.EltaroHit(obj.name.StartsWith("Bullet") ? 10 : 20);
			}

			float ahead = obj.transform.position.x - ELTARO.transform.position.x;
			if (os.state == ObjectScript.StateVictim.DIE)
				Kill(obj, os);
			else if (ahead <= 0 || ahead > reach)
				continue;
			else if (os.tipe == ObjectType.Victim && os.state != ObjectScript.StateVictim.INTARGET)
				objectInCommand.Add(obj);
			else if (os.tipe == ObjectType.Obstacle && os.state == ObjectScript.StateVictim.NORMAL)
			{
				if (!lineObsActive.Contains(os.currentLine))
					lineObsActive.Add(os.currentLine);
				if (os.currentLine == EC.currentLine)
					objectInCommand.Add(obj);
			}
		}
		objectInCommand.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));

		if (!alert.activeSelf && EC.stateEltaro == EltaroController.EltaroState.IDLE && objectInCommand.Exists(o => o.GetComponent<ObjectScript>().tipe == ObjectType.Obstacle))
			SetAlertEltaro(true);
		alert.transform.position = ELTARO.transform.position + new Vector3(0, 1.5f, -0.1f);

		if (shake)
		{
			shakeTime -= Time.deltaTime;
			shakeCount += Time.deltaTime;
			if (shakeCount >= shakeInterval)
			{
				shakeCount = 0;
				Camera.main.transform.position += new Vector3(Random.Range(shakeMin, shakeMax), Random.Range(shakeMin, shakeMax), 0);
			}
			if (shakeTime <= 0)
				StopShake();
		}
	}

	// A slashed victim or obstacle: cut in two and gone; a victim scores with the combo and counts
	// for the achievements and the daily kill missions.
	void Kill(GameObject obj, ObjectScript os)
	{
		LSO.victimList.Remove(obj);
		LSO.obstacleList.Remove(obj);
		SpriteRenderer sr = obj.GetComponent<SpriteRenderer>();
		obj.AddComponent<TextureDivider>().Init(sr.sprite.texture, obj, Random.Range(0, 2), 2f);
		sr.enabled = false;
		// what another object holds goes with it
		if (obj.transform.parent == null)
			Destroy(obj, 1f);

		if (os.tipe == ObjectType.Obstacle)
		{
			if (obj.name == "Barrel(Clone)" && ++countBarrel == 10)
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_10_barrels);
			if (obj.name == "Cone(Clone)" && ++countCone == 10)
				GM.DoAchievementUnlock(GameManager.Achievement.achievement_10_cones);
			return;
		}

		EC.comboCount++;
		if (EC.comboCount > 1)
			SC.ShowComboCount(EC.comboCount);
		SC.addScore(10 * EC.comboCount);

		GM.DM.count_victim++;
		int k = System.Array.IndexOf(victimCounts, GM.DM.count_victim);
		if (k >= 0)
			GM.DoAchievementUnlock(victimAchievements[k]);

		for (int i = 0; obj.name == "Victim" && i < GM.DM.idx_mission.Length; i++)
			if (GM.DM.idx_mission[i] == os.index && GM.DM.count_mission[i] < 5)
			{
				if (++GM.DM.count_mission[i] == 5)
					EC.ShowDailyKill();
				GM.DKillSave();
				break;
			}
	}

	public void SetAlertEltaro(bool show)
	{
		alert.SetActive(show);
	}

	// The camera jumps by a random offset every interval, for the duration.
	public void InitShake(float interval, float minOffset, float maxOffset, float duration)
	{
		shake = true;
		shakeInterval = interval;
		shakeMin = minOffset;
		shakeMax = maxOffset;
		shakeTime = duration;
		shakeCount = 0;
	}

	public void StopShake()
	{
		shake = false;
	}

	// Rage bought with coins from the in-run menu's confirm dialog.
	public void ConfirmBuyRage(int level)
	{
		SC.updateCoin(level == 1 ? GM.DM.priceRage1 : GM.DM.priceRage2);
		Destroy(GameObject.Find("ConfirmationPop(Clone)"));
		GM.buy_rage = 0;
		GM.pauseGame = false;
		EC.rageLevel = level;
		EC.GoRage(level);
	}
}
