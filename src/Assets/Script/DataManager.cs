using UnityEngine;
using System.Collections.Generic;

public class DataManager : MonoBehaviour
{
	// INDONESIA..RUSSIA are the six maps, in the order of mapStat's arrays.
	// PUSPITARA is the Puspitara area's own name, as SocialMedia names it;
	// no map is set to it (the INDONESIA map is the Puspitara area).
	public enum MapName { INDONESIA, ARAB, AMERICA, BRAZIL, JAPAN, RUSSIA, PUSPITARA };

	[System.Serializable]
	public class MapStatus
	{
		/// <summary>
		/// All MapStatus arrays are indexed by MapName, six entries each; PUSPITARA has no slot, so
		/// indexing with it goes out of range.
		/// </summary>
		public string[] name = { "Puspitara", "Burai", "Freedomia", "Paraiso", "Zipang", "Bruskovia" };
		// best score on each map
		public long[] score = { 0, 0, 0, 0, 0, 0 };
		/// <summary>
		/// Only the first map starts open, and its coinReq and scoreReq are 0.
		/// </summary>
		public bool[] locked = { false, true, true, true, true, true };
		// true until the map has been unlocked from the map select
		public bool[] once = { true, true, true, true, true, true };
		// coins that unlock the map
		public int[] coinReq = { 0, 50, 100, 150, 200, 250 };
		// total best score (all maps) that unlocks the map
		public long[] scoreReq = { 0, 25000, 75000, 150000, 300000, 500000 };
	}

	// One entry per costume:
	// 0 TheMan, 1 Trucker, 2 Treader, 3 Rider, 4 Shadow, 5 ColdDrifter,
	// 6 Bergbreaker, 7 Pathfinder, 8 Warrior, 9 Oyabun, 10 Brave.
	// Each map offers TheMan, its own costume (free) and one to buy.
	// def, rage and score are bonuses from -9 to 9.
	[System.Serializable]
	public class CostumeStatus
	{
		/// <summary>
		/// All four arrays hold 11 entries, indexed by the costume numbers above. Price 0 marks
		/// TheMan and each map's free costume, and 20 marks the ones bought.
		/// </summary>
		public int[] price = { 0, 0, 20, 0, 20, 0, 20, 0, 20, 0, 20 };
		public int[] def = { 0, 1, 3, 2, -1, 2, 4, 1, 3, 1, 2 };
		public int[] rage = { 0, 1, -1, 1, 4, 1, 2, 2, 3, 2, 3 };
		public int[] score = { 0, 1, 3, 0, 2, 0, 1, 1, 1, 2, 3 };
	}

	/// <summary>
	/// Default map; the opening scene reads it to pick the street and the victims.
	/// </summary>
	public MapName map = MapName.INDONESIA;
	public MapStatus mapStat = new MapStatus();
	public CostumeStatus costumeStatus = new CostumeStatus();

	/// <summary>
	/// The daily login claim adds to this, then rebuilds GameManager.md5Checker from it and saves.
	/// </summary>
	public int totalCoin = 0;
	public bool skipTutor = false;

	public string GoogleID = "";
	public string GoogleEmail = "";

	// dd/MM/yyyy of the last daily login; "first" before the first one
	public string loginDate = "first";
	public int loginStreak = 0;

	// daily kill missions: kills so far and victim kind of each of the five
	public int[] count_mission = new int[5];
	public int[] idx_mission = new int[5];
	public bool mis_complete = false;

	// achievement counters
	public int count_victim = 0;
	public int count_boss = 0;
	public int count_achievement = 0;
	public int count_running = 0;

	// kinds killed in the current run
	public List<int> listVictim = new List<int>();
	public List<int> listPolice = new List<int>();
	public List<int> listBoss = new List<int>();

	// coins to buy rage level 1 / 2 in a run
	public int priceRage1 = 10;
	public int priceRage2 = 20;

	// reincarnation: the run goes on with these
	public bool newGamePlus = false;
	public long tmp_score = 0;
	public int tmpBossLevel = 0;
	public bool inBoss = false;
	public int idxSt = 0;
	public bool night = false;

	// Eltaro
	// y of the five lines, 0 at the top
	public float[] eltaroLineY = { 0.5f, -0.6f, -1.7f, -2.8f, -3.9f };
	// Eltaro on line i has z = zCharacter - i; victims zVictim - i, obstacles zVictim - i - 0.1
	public float zCharacter = -0.5f;
	public float zVictim = 0f;
	// Eltaro's start (line 2); the street moves past him, and x - eltaroInitPos.x is how far his dashes carried him
	public Vector3 eltaroInitPos = new Vector3(3f, -1.7f, -2.5f);
	public float speedAll = 5f;
	public float eltaroMoveSpeed = 15f;
	public float eltaroRollSpeed = 8f;
	public float eltaroSlashDistance = 0.3f;
	public float eltaroSlashTime = 0.2f;
	// rage points (of 100) for a kill
	public float eltaroRageIncPoint = 5f;
	public float eltaroRage1Time = 8f;
	public float eltaroRage2Time = 6f;
	public float eltaroDelayShadow = 0.08f;
	public float delayBlitzEffect = 0.15f;
	// highest chance (percent) of a power-up on a kill at low health
	public float chanceSpawnPU = 30f;
	public bool invicible = false;

	// animator states and speeds, indexed by EltaroController.EltaroAnimationName
	public string[] EltaroAnimations = {
		"EltaroWalk", "EltaroIdle", "EltaroRunSlow", "EltaroRunFast", "EltaroDash", "EltaroSlash",
		"EltaroRage1", "EltaroRage2", "EltaroRoll", "EltaroJump", "EltaroPull", "EltaroPush",
		"EltaroStumble", "EltaroDie", "EltaroGetUp", "EltaroNewSlash"
	};
	/// <summary>
	/// Must keep the same length and order as EltaroAnimations, 16 entries.
	/// </summary>
	public float[] EltaroSpeedAnimations = {
		1f, 1f, 1f, 1.5f, 2f, 1.5f,
		1f, 1f, 2f, 1f, 1f, 1f,
		1f, 1f, 1f, 0f
	};

	// victims and obstacles; x values are from the left of the screen
	// (screen x = world x - (Eltaro's x - eltaroInitPos.x))
	public float xVictimSpawn = 20f;
	public float xVictimEscape = 9f;
	/// <summary>
	/// Example: with Eltaro 4 units past eltaroInitPos.x, a victim at world x 1 is at screen x -3
	/// and is removed.
	/// </summary>
	public float xVictimDestroy = -3f;
	// victims walk toward Eltaro at speedVictim, then turn and flee at speedVictimEsc
	public float speedVictim = -1f;
	public float speedVictimEsc = 3f;
	public float distanceVictim = 3f;
	// x shift from one line to the next
	public float obsDistance = 1.5f;

	// police bullets
	public float shootPoint = 14f;
	public float speedBulletObs = 6f;
	public int numberBulletRF = 3;
	public float distanceBulletRF = 0.8f;
	public int numberBulletSG = 3;
	public float distanceBulletSG = 0.4f;
}
