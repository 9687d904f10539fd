/*
 * Runs a three-slot costume carousel with a stat panel and a coin counter. Start picks the
 * costumes and their plain or _Black animations from the current map, places them in their slots
 * and draws the coins and stats. Update turns a horizontal mouse drag of more than 80 pixels into
 * a new indexSelection; CalculateSpeed then runs once and MoveCostume runs every frame until all
 * three costumes reach their new slots. A 0.15 second timer then brings the stat panel back
 * through ShowTittle and ShowStatus, while PurchaseCostume and updateCoin change, save and redraw
 * the coin total. The flags canSwipe, swipe, move, speedInited, endTimer and bypass are shared
 * between these methods and allow one transition at a time.
 */
using UnityEngine;

public class CostumeController : MonoBehaviour {

	/// <summary>
	/// Each costume has a plain value and a _Black value. ChangeAnimation plays the state for the
	/// value it is given, and ChangeAnimationInvert plays the state for the other value of the
	/// pair.
	/// </summary>
	public enum CostumeAnim{ TheMan, TheMan_Black, Bergbreaker, Bergbreaker_Black, Brave, Brave_Black, ColdDrifter, ColdDrifter_Black, Oyabun,
		Oyabun_Black, Pathfinder, Pathfinder_Black, Rider, Rider_Black, Warrior, Warrior_Black, Trucker, Trucker_Black, Treader, Treader_Black,
		Shadow, Shadow_Black
	};

	private GameManager GM;

	/// <summary>
	/// Vertical offset added to each costume's slot position, indexed by costume (0 for costume1).
	/// Start lifts each costume by this amount, and every MoveCostume target adds it again.
	/// </summary>
	private float[] distY = new float[3];
	/// <summary>
	/// Allows a drag to start or end. It is false while a move runs and false for good on the
	/// INDONESIA map.
	/// </summary>
	private bool canSwipe;
	/// <summary>
	/// True from mouse press until the drag passes 80 pixels or the button is released.
	/// </summary>
	private bool swipe;
	/// <summary>
	/// Set when a swipe is recognised and cleared by MoveCostume once all three costumes have
	/// arrived.
	/// </summary>
	private bool move;

	/// <summary>
	/// Makes CalculateSpeed run only on the first frame of each move.
	/// </summary>
	private bool speedInited;

	/// <summary>
	/// Set on arrival. Update counts countEndTimer up to 0.15 seconds and then shows the stat
	/// panel.
	/// </summary>
	private bool endTimer;
	/// <summary>
	/// Set once the costume that crosses between the two side slots has reached the detour point
	/// costumePos[3]. After that, MoveCostume sends it straight to its final slot.
	/// </summary>
	private bool bypass;

	/// <summary>
	/// Screen x of the mouse at the moment of the press.
	/// </summary>
	private float xPos;
	private float countEndTimer;

	/// <summary>
	/// Per-costume speed factor, indexed like distY and taken from the distance to travel in
	/// CalculateSpeed.
	/// </summary>
	private float[] speed;
	/// <summary>
	/// Which costume is in the centre slot: 1 is costume2, 2 is costume1, 3 is costume3. It wraps
	/// within 1..3.
	/// </summary>
	private int indexSelection;
	/// <summary>
	/// The indexSelection before the last swipe. A swipe always changes the index by one step,
	/// wrapping, so this value always differs from indexSelection.
	/// </summary>
	private int lastIdxSelection;

	public GameObject costume1;
	public GameObject costume2;
	public GameObject costume3;
	public GameObject statObject;
	public GameObject tittleEltaro;
	public GameObject statCoin;
	public GameObject statCoinSatuan;
	public GameObject statDef;
	public GameObject statRage;
	public GameObject statScore;
	public GameObject multiDef;
	public GameObject multiRage;
	public GameObject multiScore;

	public Sprite[] allCharGreen;
	public Sprite[] allCharRed;
	public Sprite[] allCharWhite;

	/// <summary>
	/// Slots 0 and 2 are the side slots at scale 4.5, slot 1 is the centre at scale 6, and slot 3
	/// is only a waypoint for the costume that moves from one side slot to the other.
	/// </summary>
	public Vector3[] costumePos;

	/// <summary>
	/// The costume value each costume object is currently playing. ChangeAnimation and
	/// ChangeAnimationInvert keep these up to date, and ShowTittle reads them.
	/// </summary>
	public CostumeAnim costumeAnimation1;
	public CostumeAnim costumeAnimation2;
	public CostumeAnim costumeAnimation3;

	public GameObject buy;
	public GameObject play;

	/// <summary>
	/// While true, Update ignores mouse presses and releases here.
	/// </summary>
	public bool onButton;
	/// <summary>
	/// Price of the costume now shown, written by ShowStatus and spent by PurchaseCostume.
	/// </summary>
	public int price;

	// COIN
	public SpriteRenderer[] spriteRendererAllDigitCoin;
	/// <summary>
	/// Digit sprites indexed by digit value 0 to 9. spriteRendererAllDigitCoin holds the ones,
	/// tens, hundreds and thousands renderers, in that order.
	/// </summary>
	public Sprite[] spriteAllNumberCoin;

	void Start () {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		distY [0] = 1.925f;
		distY [1] = 1.925f;
		distY [2] = 1.925f;
		canSwipe = true;
		this.swipe = false;
		this.move = false;
		speedInited = false;
		xPos = 0f;
		countEndTimer = 0f;
		endTimer = false;
		indexSelection = 1;
		lastIdxSelection = 1;
		speed = new float[3];
		// On INDONESIA only the centre costume, TheMan, is shown and swiping is disabled. On the
		// other maps the centre costume plays its plain animation and both side costumes play
		// _Black ones. ChangeAnimationInvert depends on this split when it swaps the two variants
		// on each move.
		switch (GM.DM.map) 
		{
		case DataManager.MapName.INDONESIA:
			costume1.SetActive (false);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.TheMan, 2);
			costume3.SetActive (false);
			canSwipe = false;
			break;
		case DataManager.MapName.JAPAN:
			ChangeAnimation (costume1.GetComponent<Animator> (), CostumeAnim.TheMan_Black, 1);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.Oyabun, 2);
			ChangeAnimation (costume3.GetComponent<Animator> (), CostumeAnim.Brave_Black, 3);
			break;
		case DataManager.MapName.BRAZIL:
			ChangeAnimation (costume1.GetComponent<Animator> (), CostumeAnim.TheMan_Black, 1);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.Pathfinder, 2);
			ChangeAnimation (costume3.GetComponent<Animator> (), CostumeAnim.Warrior_Black, 3);
			// On BRAZIL only costume3 sits higher, at 2.55 instead of 1.925.
			distY [2] = 2.55f;
			break;
		case DataManager.MapName.AMERICA:
			ChangeAnimation (costume1.GetComponent<Animator> (), CostumeAnim.TheMan_Black, 1);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.Trucker, 2);
			ChangeAnimation (costume3.GetComponent<Animator> (), CostumeAnim.Treader_Black, 3);
			break;
		case DataManager.MapName.ARAB:
			ChangeAnimation (costume1.GetComponent<Animator> (), CostumeAnim.TheMan_Black, 1);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.Rider, 2);
			ChangeAnimation (costume3.GetComponent<Animator> (), CostumeAnim.Shadow_Black, 3);
			break;
		case DataManager.MapName.RUSSIA:
			ChangeAnimation (costume1.GetComponent<Animator> (), CostumeAnim.TheMan_Black, 1);
			ChangeAnimation (costume2.GetComponent<Animator> (), CostumeAnim.ColdDrifter, 2);
			ChangeAnimation (costume3.GetComponent<Animator> (), CostumeAnim.Bergbreaker_Black, 3);
			break;
		default:
			break;
		}
		// Places the costumes for indexSelection 1: costume1 left, costume2 centre, costume3
		// right.
		SetPositionOne (costume1);
		SetPositionTwo (costume2);
		SetPositionThree (costume3);
		// Translate works in the object's own space, so this lifts each costume by its distY after
		// it has been snapped to its slot.
		costume1.transform.Translate (new Vector3 (0, distY [0]));
		costume2.transform.Translate (new Vector3 (0, distY [1]));
		costume3.transform.Translate (new Vector3 (0, distY [2]));
		// Passing the stored total rewrites the same value. It also refreshes the hash and the
		// save, then draws the digits.
		updateCoin (GM.DM.totalCoin);
		ShowTittle();
	}

	void SetPositionOne(GameObject costume)
	{
		costume.transform.localScale = new Vector3 (4.5f, 4.5f, 1f);
		costume.transform.position = new Vector3 (costumePos[0].x, costumePos[0].y, costumePos[0].z);
	}

	void SetPositionTwo(GameObject costume)
	{
		costume.transform.localScale = new Vector3 (6f, 6f, 1f);
		costume.transform.position = new Vector3 (costumePos[1].x, costumePos[1].y, costumePos[1].z);
	}

	void SetPositionThree(GameObject costume)
	{
		costume.transform.localScale = new Vector3 (4.5f, 4.5f, 1f);
		costume.transform.position = new Vector3 (costumePos[2].x, costumePos[2].y, costumePos[2].z);
	}

	/// <summary>
	/// Order matters within a frame: the coin refresh and the end timer are handled first, then
	/// drag input, then movement. A swipe found in this frame therefore starts moving in the same
	/// frame.
	/// </summary>
	void Update () 
	{
		// After a purchase, updateCoin() with the default amount 0 leaves the total as it is and
		// only redraws and re-saves it.
		if (GM.finished_purchase) 
		{
			updateCoin ();
			GM.finished_purchase = false;
		}
		// The panel returns 0.15 seconds after arrival. A new swipe resets the timer, but no new
		// swipe can start while move is true.
		if (this.endTimer) 
		{
			this.countEndTimer += Time.deltaTime;
			if (this.countEndTimer >= 0.15f) 
			{
				countEndTimer = 0f;
				this.endTimer = false;
				this.statObject.SetActive(true);
				this.ShowTittle ();
			}
		}
		// The press and release checks run only while swiping is allowed. Once a swipe triggers,
		// canSwipe stays false until MoveCostume reports arrival.
		if (canSwipe && !onButton) 
		{
			if (Input.GetMouseButtonDown (0)) 
			{
				this.swipe = true;
				this.xPos = Input.mousePosition.x;
			}

			// Releasing before the 80 pixel threshold cancels the swipe.
			if (Input.GetMouseButtonUp (0)) 
			{
				this.swipe = false;
				this.xPos = 0f;
			}
		}

		// Each frame of a drag compares the current mouse x with the x at press time. Example:
		// pressed at 300, now at 390, so 300 - 390 = -90, below -80, and the index goes up. At 210
		// the difference is +90 and the index goes down.
		if (this.swipe) 
		{
			float current = Input.mousePosition.x;
			if (this.xPos - current < -80f) 
			{
				lastIdxSelection = indexSelection;
				indexSelection++;
				// Dragging right moves the index forward: 1 to 2, 2 to 3, 3 back to 1.
				if (indexSelection > 3) 
				{
					indexSelection = 1;
				}
				// Starts a move, clears speedInited so CalculateSpeed runs next, stops the end
				// timer and hides both buttons until the move ends.
				this.move = true;
				this.swipe = false;
				this.canSwipe = false;
				this.speedInited = false;
				this.countEndTimer = 0f;
				this.endTimer = false;
				this.buy.SetActive (false);
				this.play.SetActive (false);
			} 
			else if (this.xPos - current > 80f) 
			{
				// Dragging left moves the index back: 3 to 2, 2 to 1, 1 back to 3.
				lastIdxSelection = indexSelection;
				indexSelection--;
				if (indexSelection < 1) 
				{
					indexSelection = 3;
				}
				this.move = true;
				this.swipe = false;
				this.canSwipe = false;
				this.speedInited = false;
				this.countEndTimer = 0f;
				this.endTimer = false;
				this.buy.SetActive (false);
				this.play.SetActive (false);
			}
		}

		// CalculateSpeed runs on the first frame of a move, then MoveCostume steps the positions
		// on every frame until it clears move.
		if (this.move) 
		{
			if (!speedInited) 
			{
				//init speed
				CalculateSpeed ();
			}
			MoveCostume ();
		}
	}

	/// <summary>
	/// Removes the scene object named "Setting".
	/// </summary>
	public void HideSetting()
	{
		Destroy (GameObject.Find("Setting"));
	}

	/// <summary>
	/// Draws the price and the three stat values of a plain costume value, then records that value
	/// in GM.costume. id selects the entry in the costumeStatus arrays, and the title sprite index
	/// comes separately from the case.
	/// </summary>
	void ShowStatus(CostumeAnim costume)
	{
		int id = 0;

		switch (costume) {
		case CostumeAnim.Bergbreaker:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [0];
			id = 6;
			break;

		case CostumeAnim.Brave:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [1];
			id = 10;
			break;
		case CostumeAnim.ColdDrifter:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [2];
			id = 5;
			break;
		case CostumeAnim.Oyabun:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [3];
			id = 9;
			break;
		case CostumeAnim.Pathfinder:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [4];
			id = 7;
			break;
		case CostumeAnim.Rider:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [5];
			id = 3;
			break;
		case CostumeAnim.Shadow:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [6];
			id = 4;
			break;
		case CostumeAnim.TheMan:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [8];
			id = 0;
			break;
		case CostumeAnim.Treader:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [7];
			id = 2;
			break;
		case CostumeAnim.Trucker:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [9];
			id = 1;
			break;
		case CostumeAnim.Warrior:
			this.tittleEltaro.GetComponent<SpriteRenderer> ().sprite = GM.AM.tittleEltaro [10];
			id = 8;
			break;
		// A _Black value, or any value without a case, leaves the title sprite as it was and keeps
		// id at 0.
		default:
			break;
		}

		price = GM.DM.costumeStatus.price [id];
		int def = GM.DM.costumeStatus.def [id];
		int rage = GM.DM.costumeStatus.rage [id];
		int score = GM.DM.costumeStatus.score [id];


		// On INDONESIA all values are forced to zero, so the panel shows price 0 and three neutral
		// stats.
		if (GM.DM.map == DataManager.MapName.INDONESIA) 
		{
			price = 0;
			def = 0;
			rage = 0;
			score = 0;
		}

		// Only two price digits are drawn. Example: price 35 gives tens (35 - 5) / 10 = 3 and ones
		// 5. A price of 135 would show 35. A price of 9 or less hides the tens sprite.
		if (price > 9) 
		{
			this.statCoin.SetActive (true);
			this.statCoin.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite [(price % 100 - price % 10) / 10];
			this.statCoinSatuan.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite[price % 10];
		} 
		else 
		{
			this.statCoin.SetActive (false);
			this.statCoinSatuan.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite [price];
		}

		// Each stat is a single sprite indexed by its magnitude, so |value| must be a valid index.
		// Zero draws allCharWhite[10] with no multiplier. Positive values use green sprites and
		// negative values use red sprites with the absolute value.
		if (def == 0) 
		{
			this.multiDef.SetActive (false);
			this.statDef.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite [10];
		} 
		else if (def > 0) 
		{
			this.multiDef.SetActive (true);
			this.multiDef.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [10];
			this.statDef.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [def];
		} 
		else 
		{
			this.multiDef.SetActive (true);
			this.multiDef.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [10];
			this.statDef.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [Mathf.Abs(def)];
		}


		if (rage == 0) 
		{
			this.multiRage.SetActive (false);
			this.statRage.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite [10];
		} 
		else if (rage > 0) 
		{
			this.multiRage.SetActive (true);
			this.multiRage.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [10];
			this.statRage.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [rage];
		} 
		else 
		{
			this.multiRage.SetActive (true);
			this.multiRage.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [10];
			this.statRage.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [Mathf.Abs(rage)];
		}


		if (score == 0) 
		{
			this.multiScore.SetActive (false);
			this.statScore.GetComponent<SpriteRenderer> ().sprite = this.allCharWhite [10];
		} 
		else if (score > 0) 
		{
			this.multiScore.SetActive (true);
			// Only the positive score multiplier uses index 11; every other multiplier uses index
			// 10.
			this.multiScore.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [11];
			this.statScore.GetComponent<SpriteRenderer> ().sprite = this.allCharGreen [score];
		} 
		else 
		{
			this.multiScore.SetActive (true);
			this.multiScore.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [10];
			this.statScore.GetComponent<SpriteRenderer> ().sprite = this.allCharRed [Mathf.Abs(score)];
		}
		// Whatever value reaches this method, including one that fell through to the default case,
		// is stored as the chosen costume.
		GM.costume = costume;
	}

	/// <summary>
	/// Hashes the reduced total, subtracts price, saves and redraws. It then removes the
	/// confirmation popup and asks GameManager to switch to the opening scene.
	/// </summary>
	public void PurchaseCostume()
	{
		// The hash is computed from the same total that is stored on the next line, so md5Checker
		// matches the saved coins.
		GM.md5Checker = GM.Md5Sum ("" + (GM.DM.totalCoin - price));
		GM.DM.totalCoin -= price;
		GM.SaveCoin ();
		// updateCoin writes the total back, re-hashes and saves again when it is above zero. At
		// zero it only re-hashes and redraws.
		updateCoin (GM.DM.totalCoin);

		Destroy (GameObject.Find ("ConfirmationPop(Clone)"));
		GM.nextState = GameManager.SceneState.OPENING_SCENE;
		GM.changeScene = true;
	}

	/// <summary>
	/// Picks the buttons and the stat source from the costume now in the centre slot.
	/// </summary>
	void ShowTittle()
	{
		switch (indexSelection) 
		{
		case 1:
			this.buy.SetActive (false);
			this.play.SetActive (true);
			this.ShowStatus (this.costumeAnimation2);
			break;

		case 2:
			this.buy.SetActive (false);
			this.play.SetActive (true);
			this.ShowStatus (this.costumeAnimation1);
			break;

		// Only the costume3 position offers Buy; the other two offer Play.
		case 3:
			this.buy.SetActive (true);
			this.play.SetActive (false);
			this.ShowStatus (this.costumeAnimation3);
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Runs once per move. It hides the stat panel, sets speed for each costume from its distance
	/// to its target slot, and tells each ScaleObject the scale of its target slot (6 for the
	/// centre, 4.5 for the sides). It then swaps the plain and _Black animations of the costume
	/// that leaves the centre and of the one that enters it.
	/// </summary>
	void CalculateSpeed()
	{
		this.speedInited = true;
		this.bypass = false;
		this.statObject.SetActive (false);
		// Distances are measured to the bare slot position, without distY, and without the detour
		// through costumePos[3]. MoveCostume moves at 2 * speed per second, so the time taken does
		// not depend on distance; a costume with twice as far to go moves twice as fast.
		switch (indexSelection) {
		case 1:
			speed [0] = Vector3.Distance (costume1.transform.position, costumePos [0]);
			speed [1] = Vector3.Distance (costume2.transform.position, costumePos [1]);
			speed [2] = Vector3.Distance (costume3.transform.position, costumePos [2]);
			costume2.GetComponent<ScaleObject> ().Init (6, 3);
			costume3.GetComponent<ScaleObject> ().Init (4.5f, 3);
			costume1.GetComponent<ScaleObject> ().Init (4.5f, 3);
			break;
		case 2:
			speed [0] = Vector3.Distance (costume1.transform.position, costumePos [1]);
			speed [1] = Vector3.Distance (costume2.transform.position, costumePos [2]);
			speed [2] = Vector3.Distance (costume3.transform.position, costumePos [0]);
			costume3.GetComponent<ScaleObject> ().Init (4.5f, 3);
			costume1.GetComponent<ScaleObject> ().Init (6, 3);
			costume2.GetComponent<ScaleObject> ().Init (4.5f, 3);
			break;
		case 3:
			speed [0] = Vector3.Distance (costume1.transform.position, costumePos [2]);
			speed [1] = Vector3.Distance (costume2.transform.position, costumePos [0]);
			speed [2] = Vector3.Distance (costume3.transform.position, costumePos [1]);
			costume3.GetComponent<ScaleObject> ().Init (6, 3);
			costume2.GetComponent<ScaleObject> ().Init (4.5f, 3);
			costume1.GetComponent<ScaleObject> ().Init (4.5f, 3);
			break;
		default:
			break;
		}

		// Every transition changes exactly two costumes: costume1 for 1↔2 and 2↔3, costume2 for
		// 1↔2 and 1↔3, costume3 for 1↔3 and 2↔3. Example: going from 1 to 2, costume2 leaves the
		// centre and costume1 enters, so both flip and costume3 keeps its _Black animation.
		if (lastIdxSelection == 1 && indexSelection == 2) 
		{
			ChangeAnimationInvert (costume1.GetComponent<Animator> (), costumeAnimation1, 1);
		}

		if (lastIdxSelection == 2 && indexSelection == 1) 
		{
			ChangeAnimationInvert (costume1.GetComponent<Animator> (), costumeAnimation1, 1);
		}

		if (lastIdxSelection == 2 && indexSelection == 3) 
		{
			ChangeAnimationInvert (costume1.GetComponent<Animator> (), costumeAnimation1, 1);
		}

		if (lastIdxSelection == 3 && indexSelection == 2) 
		{
			ChangeAnimationInvert (costume1.GetComponent<Animator> (), costumeAnimation1, 1);
		}

		if (lastIdxSelection == 1 && indexSelection == 2) 
		{
			ChangeAnimationInvert (costume2.GetComponent<Animator> (), costumeAnimation2, 2);
		}

		if (lastIdxSelection == 2 && indexSelection == 1) 
		{
			ChangeAnimationInvert (costume2.GetComponent<Animator> (), costumeAnimation2, 2);
		}

		if (lastIdxSelection == 1 && indexSelection == 3) 
		{
			ChangeAnimationInvert (costume2.GetComponent<Animator> (), costumeAnimation2, 2);
		}

		if (lastIdxSelection == 3 && indexSelection == 1) 
		{
			ChangeAnimationInvert (costume2.GetComponent<Animator> (), costumeAnimation2, 2);
		}
			
		if (lastIdxSelection == 1 && indexSelection == 3) 
		{
			ChangeAnimationInvert (costume3.GetComponent<Animator> (), costumeAnimation3, 3);
		}

		if (lastIdxSelection == 3 && indexSelection == 1) 
		{
			ChangeAnimationInvert (costume3.GetComponent<Animator> (), costumeAnimation3, 3);
		}

		if (lastIdxSelection == 2 && indexSelection == 3) 
		{
			ChangeAnimationInvert (costume3.GetComponent<Animator> (), costumeAnimation3, 3);
		}

		if (lastIdxSelection == 3 && indexSelection == 2) 
		{
			ChangeAnimationInvert (costume3.GetComponent<Animator> (), costumeAnimation3, 3);
		}
	}


	/// <summary>
	/// Steps every costume toward its slot for the current indexSelection using
	/// Vector3.MoveTowards. Index 1 maps costume1, costume2 and costume3 to slots 0, 1 and 2; index
	/// 2 maps them to 1, 2 and 0; index 3 maps them to 2, 0 and 1. The costume crossing between
	/// slots 0 and 2 first goes to costumePos[3]. All three cases follow this pattern.
	/// </summary>
	void MoveCostume()
	{
		switch (indexSelection) 
		{
		// Centre target for costume2. The speed is not recomputed, so each step is 2 * speed[1] *
		// deltaTime.
		case 1:
			this.costume2.transform.position = Vector3.MoveTowards (costume2.transform.position,
				new Vector3 (costumePos [1].x, costumePos [1].y + distY [1], costumePos [1].z), 2f * speed [1] * Time.deltaTime);
			// Coming from index 3, costume1 moves from slot 2 to slot 0, so it detours through
			// slot 3. Its ScaleObject gets Init(3.5f, 6) only if it reports it is not inited. On
			// reaching the waypoint x, bypass is set and the side scale 4.5 is requested again.
			if (lastIdxSelection == 3 && !bypass) 
			{
				if (!costume1.GetComponent<ScaleObject> ().inited) 
				{
					costume1.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume1.transform.position = Vector3.MoveTowards (costume1.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [0], costumePos [3].z), 2f * speed [0] * Time.deltaTime);
				// MoveTowards returns its target exactly once the remaining distance is within the
				// step, so this exact float comparison succeeds on the final step.
				if (costume1.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume1.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume1.transform.position = Vector3.MoveTowards (costume1.transform.position,
					new Vector3 (costumePos [0].x, costumePos [0].y + distY [0], costumePos [0].z), 2f * speed [0] * Time.deltaTime);
			}

			// Coming from index 2, costume3 moves from slot 0 to slot 2 and takes the same detour.
			// In every transition only one costume detours, so the shared bypass flag covers just
			// that costume.
			if (lastIdxSelection == 2 && !bypass) 
			{
				if (!costume3.GetComponent<ScaleObject> ().inited) 
				{
					costume3.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume3.transform.position = Vector3.MoveTowards (costume3.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [2], costumePos [3].z), 2f * speed [2] * Time.deltaTime);
				if (costume3.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume3.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume3.transform.position = Vector3.MoveTowards (costume3.transform.position,
					new Vector3 (costumePos [2].x, costumePos [2].y + distY [2], costumePos [2].z), 2f * speed [2] * Time.deltaTime);
			}

			// Arrival is judged by the x coordinates only. When all three match, swiping is
			// allowed again, the move ends, and endTimer starts the 0.15 second delay before the
			// panel returns.
			if (costume1.transform.position.x == costumePos [0].x)
			{
				if (costume2.transform.position.x == costumePos [1].x) 
				{
					if (costume3.transform.position.x == costumePos [2].x) 
					{
						this.canSwipe = true;
						this.speedInited = false;
						this.move = false;
						this.endTimer = true;
					}
				}
			}
			break;

		// costume1 takes the centre. Coming from 1, costume3 crosses from slot 2 to slot 0; coming
		// from 3, costume2 crosses from slot 0 to slot 2.
		case 2:
			this.costume1.transform.position = Vector3.MoveTowards (costume1.transform.position,
				new Vector3 (costumePos [1].x, costumePos [1].y + distY [0], costumePos [1].z), 2f * speed [0] * Time.deltaTime);

			if (lastIdxSelection == 1 && !bypass) 
			{
				if (!costume3.GetComponent<ScaleObject> ().inited) 
				{
					costume3.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume3.transform.position = Vector3.MoveTowards (costume3.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [2], costumePos [3].z), 2f * speed [2] * Time.deltaTime);
				if (costume3.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume3.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume3.transform.position = Vector3.MoveTowards (costume3.transform.position,
					new Vector3 (costumePos [0].x, costumePos [0].y + distY [2], costumePos [0].z), 2f * speed [2] * Time.deltaTime);
			}

			if (lastIdxSelection == 3 && !bypass) 
			{
				if (!costume2.GetComponent<ScaleObject> ().inited) 
				{
					costume2.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume2.transform.position = Vector3.MoveTowards (costume2.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [1], costumePos [3].z), 2f * speed [1] * Time.deltaTime);
				if (costume2.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume2.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume2.transform.position = Vector3.MoveTowards (costume2.transform.position,
					new Vector3 (costumePos [2].x, costumePos [2].y + distY [1], costumePos [2].z), 2f * speed [1] * Time.deltaTime);
			}

			if (costume1.transform.position.x == costumePos [1].x)
			{
				if (costume2.transform.position.x == costumePos [2].x) 
				{
					if (costume3.transform.position.x == costumePos [0].x) 
					{
						this.canSwipe = true;
						this.speedInited = false;
						this.move = false;
						this.endTimer = true;
					}
				}
			}
			break;
		// costume3 takes the centre. Coming from 1, costume1 crosses from slot 0 to slot 2; coming
		// from 2, costume2 crosses from slot 2 to slot 0.
		case 3:
			this.costume3.transform.position = Vector3.MoveTowards (costume3.transform.position,
				new Vector3 (costumePos [1].x, costumePos [1].y + distY [2], costumePos [1].z), 2f * speed [2] * Time.deltaTime);

			if (lastIdxSelection == 1 && !bypass) 
			{
				if (!costume1.GetComponent<ScaleObject> ().inited) 
				{
					costume1.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume1.transform.position = Vector3.MoveTowards (costume1.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [0], costumePos [3].z), 2f * speed [0] * Time.deltaTime);
				if (costume1.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume1.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume1.transform.position = Vector3.MoveTowards (costume1.transform.position,
					new Vector3 (costumePos [2].x, costumePos [2].y + distY [0], costumePos [2].z), 2f * speed [0] * Time.deltaTime);
			}

			if (lastIdxSelection == 2 && !bypass) 
			{
				if (!costume2.GetComponent<ScaleObject> ().inited) 
				{
					costume2.GetComponent<ScaleObject> ().Init (3.5f, 6);
				}
				costume2.transform.position = Vector3.MoveTowards (costume2.transform.position,
					new Vector3 (costumePos [3].x, costumePos [3].y + distY [1], costumePos [3].z), 2f * speed [1] * Time.deltaTime);
				if (costume2.transform.position.x == costumePos [3].x) 
				{
					bypass = true;
					costume2.GetComponent<ScaleObject> ().Init (4.5f, 3);
				}
			} 
			else 
			{
				costume2.transform.position = Vector3.MoveTowards (costume2.transform.position,
					new Vector3 (costumePos [0].x, costumePos [0].y + distY [1], costumePos [0].z), 2f * speed [1] * Time.deltaTime);
			}

			if (costume1.transform.position.x == costumePos [2].x)
			{
				if (costume2.transform.position.x == costumePos [0].x) 
				{
					if (costume3.transform.position.x == costumePos [1].x) 
					{
						this.canSwipe = true;
						this.speedInited = false;
						this.move = false;
						this.endTimer = true;
					}
				}
			}
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Plays the opposite variant of the given value and stores that variant in the slot chosen by
	/// id (1 to 3). This keeps costumeAnimation1..3 in step with what the animator shows.
	/// </summary>
	void ChangeAnimationInvert(Animator animator, CostumeAnim costume, int id)
	{
		// A value without a case plays nothing, and this initial Bergbreaker is what gets stored.
		CostumeAnim inverted = CostumeAnim.Bergbreaker;
		switch (costume) 
		{
		case CostumeAnim.Bergbreaker:
			animator.Play ("AnimBergereakerBlack");
			inverted = CostumeAnim.Bergbreaker_Black;
			break;

		case CostumeAnim.Bergbreaker_Black:
			animator.Play ("AnimBergereaker");
			inverted = CostumeAnim.Bergbreaker;
			break;

		case CostumeAnim.Brave:
			animator.Play ("AnimBraveBlack");
			inverted = CostumeAnim.Brave_Black;
			break;

		case CostumeAnim.Brave_Black:
			animator.Play ("AnimBrave");
			inverted = CostumeAnim.Brave;
			break;

		case CostumeAnim.ColdDrifter:
			animator.Play ("AnimColdDrifterBlack");
			inverted = CostumeAnim.ColdDrifter_Black;
			break;

		case CostumeAnim.ColdDrifter_Black:
			animator.Play ("AnimColdDrifter");
			inverted = CostumeAnim.ColdDrifter;
			break;

		case CostumeAnim.Oyabun:
			animator.Play ("AnimOyabumBlack");
			inverted = CostumeAnim.Oyabun_Black;
			break;

		case CostumeAnim.Oyabun_Black:
			animator.Play ("AnimOyabum");
			inverted = CostumeAnim.Oyabun;
			break;

		case CostumeAnim.Pathfinder:
			animator.Play ("AnimPathFinderBlack");
			inverted = CostumeAnim.Pathfinder_Black;
			break;

		case CostumeAnim.Pathfinder_Black:
			animator.Play ("AnimPathFinder");
			inverted = CostumeAnim.Pathfinder;
			break;

		case CostumeAnim.Rider:
			animator.Play ("AnimRiderBlack");
			inverted = CostumeAnim.Rider_Black;
			break;

		case CostumeAnim.Rider_Black:
			animator.Play ("AnimRider");
			inverted = CostumeAnim.Rider;
			break;

		case CostumeAnim.Shadow:
			animator.Play ("AnimShadowBlack");
			inverted = CostumeAnim.Shadow_Black;
			break;

		case CostumeAnim.Shadow_Black:
			animator.Play ("AnimShadow");
			inverted = CostumeAnim.Shadow;
			break;

		case CostumeAnim.TheMan:
			animator.Play ("AnimTheManBlack");
			inverted = CostumeAnim.TheMan_Black;
			break;

		case CostumeAnim.TheMan_Black:
			animator.Play ("AnimTheMan");
			inverted = CostumeAnim.TheMan;
			break;

		case CostumeAnim.Treader:
			animator.Play ("AnimSkyTreaderBlack");
			inverted = CostumeAnim.Treader_Black;
			break;

		case CostumeAnim.Treader_Black:
			animator.Play ("AnimSkyTreader");
			inverted = CostumeAnim.Treader;
			break;

		case CostumeAnim.Trucker:
			animator.Play ("AnimTruckerBlack");
			inverted = CostumeAnim.Trucker_Black;
			break;

		case CostumeAnim.Trucker_Black:
			animator.Play ("AnimTrucker");
			inverted = CostumeAnim.Trucker;
			break;

		case CostumeAnim.Warrior:
			animator.Play ("AnimWarriorBlack");
			inverted = CostumeAnim.Warrior_Black;
			break;

		case CostumeAnim.Warrior_Black:
			animator.Play ("AnimWarrior");
			inverted = CostumeAnim.Warrior;
			break;
		default:
			break;
		}
		// An id outside 1..3 plays the state but records nothing.
		switch (id) 
		{
		case 1:
			costumeAnimation1 = inverted;
			break;
		case 2:
			costumeAnimation2 = inverted;
			break;
		case 3:
			costumeAnimation3 = inverted;
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Plays the state for the given value and records that same value for the costume chosen by
	/// id. Start uses this to set the initial look of each costume.
	/// </summary>
	void ChangeAnimation(Animator animator, CostumeAnim costume, int id)
	{
		switch (costume) 
		{
		case CostumeAnim.Bergbreaker:
			animator.Play ("AnimBergereaker");
			break;

		case CostumeAnim.Bergbreaker_Black:
			animator.Play ("AnimBergereakerBlack");
			break;

		case CostumeAnim.Brave:
			animator.Play ("AnimBrave");
			break;

		case CostumeAnim.Brave_Black:
			animator.Play ("AnimBraveBlack");
			break;

		case CostumeAnim.ColdDrifter:
			animator.Play ("AnimColdDrifter");
			break;

		case CostumeAnim.ColdDrifter_Black:
			animator.Play ("AnimColdDrifterBlack");
			break;

		case CostumeAnim.Oyabun:
			animator.Play ("AnimOyabum");
			break;

		case CostumeAnim.Oyabun_Black:
			animator.Play ("AnimOyabumBlack");
			break;

		case CostumeAnim.Pathfinder:
			animator.Play ("AnimPathFinder");
			break;

		case CostumeAnim.Pathfinder_Black:
			animator.Play ("AnimPathFinderBlack");
			break;

		case CostumeAnim.Rider:
			animator.Play ("AnimRider");
			break;

		case CostumeAnim.Rider_Black:
			animator.Play ("AnimRiderBlack");
			break;

		case CostumeAnim.Shadow:
			animator.Play ("AnimShadow");
			break;

		case CostumeAnim.Shadow_Black:
			animator.Play ("AnimShadowBlack");
			break;

		case CostumeAnim.TheMan:
			animator.Play ("AnimTheMan");
			break;

		case CostumeAnim.TheMan_Black:
			animator.Play ("AnimTheManBlack");
			break;

		case CostumeAnim.Treader:
			animator.Play ("AnimSkyTreader");
			break;

		case CostumeAnim.Treader_Black:
			animator.Play ("AnimSkyTreaderBlack");
			break;

		case CostumeAnim.Trucker:
			animator.Play ("AnimTrucker");
			break;

		case CostumeAnim.Trucker_Black:
			animator.Play ("AnimTruckerBlack");
			break;

		case CostumeAnim.Warrior:
			animator.Play ("AnimWarrior");
			break;

		case CostumeAnim.Warrior_Black:
			animator.Play ("AnimWarriorBlack");
			break;
		default:
			break;
		}
		switch (id) 
		{
		case 1:
			costumeAnimation1 = costume;
			break;
		case 2:
			costumeAnimation2 = costume;
			break;
		case 3:
			costumeAnimation3 = costume;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// A positive amount replaces the stored total; 0, the default, keeps it. The total is then
	/// hashed, saved and drawn with at most four digits, so a total of 10000 or more shows only its
	/// last four.
	/// </summary>
	public void updateCoin(int amount=0){
		GameManager gm = GameObject.Find ("GameManager").GetComponent<GameManager>();

		if (amount > 0) {
			gm.DM.totalCoin = amount;
		}
		// The hash is taken over the decimal text of the total.
		gm.md5Checker = gm.Md5Sum(""+gm.DM.totalCoin);
		gm.SaveCoin();

		// Digits by modulo and integer division. Example: 1234 gives ones 4, tens (34 - 4) / 10 =
		// 3, hundreds (234 - 3 - 4) / 100 = 2, thousands (1234 - 2 - 3 - 4) / 1000 = 1. The
		// smaller digits subtracted are always below the divisor, so the division still gives the
		// right digit.
		int ones = gm.DM.totalCoin % 10;
		this.spriteRendererAllDigitCoin [0].gameObject.GetComponent<SpriteRenderer>().sprite = this.spriteAllNumberCoin [ones];
		// The ones digit is switched on when nonzero and otherwise left in its current active
		// state.
		if (ones > 0) {
			spriteRendererAllDigitCoin [0].gameObject.SetActive (true);
		}
		int tens = (gm.DM.totalCoin % 100 - ones) / 10;
		this.spriteRendererAllDigitCoin [1].gameObject.GetComponent<SpriteRenderer>().sprite = this.spriteAllNumberCoin [tens];

		// The total > 9 test keeps a zero tens digit visible, as in 105. Below 10 it is hidden.
		if (tens > 0 || gm.DM.totalCoin > 9) {
			spriteRendererAllDigitCoin [1].gameObject.SetActive (true);
		} else {
			spriteRendererAllDigitCoin [1].gameObject.SetActive (false);
		}

		int hundreds = (gm.DM.totalCoin % 1000 - tens - ones) / 100;
		this.spriteRendererAllDigitCoin [2].gameObject.GetComponent<SpriteRenderer>().sprite = this.spriteAllNumberCoin [hundreds];
		if (hundreds > 0 || gm.DM.totalCoin > 99) {
			spriteRendererAllDigitCoin [2].gameObject.SetActive (true);
		} else {
			spriteRendererAllDigitCoin [2].gameObject.SetActive (false);
		}

		int thousands = (gm.DM.totalCoin % 10000 - hundreds - tens - ones) / 1000;
		this.spriteRendererAllDigitCoin [3].gameObject.GetComponent<SpriteRenderer>().sprite = this.spriteAllNumberCoin [thousands];
		if (thousands > 0 || gm.DM.totalCoin > 999) {
			spriteRendererAllDigitCoin [3].gameObject.SetActive (true);
		} else {
			spriteRendererAllDigitCoin [3].gameObject.SetActive (false);
		}

		// Lays the digits out left to right from the thousands renderer as the anchor. Each shown
		// digit sits right of the one before it: its x is that digit's x plus half its width plus
		// half its own width, minus 0.06 so they overlap slightly. A hidden digit takes the x of
		// the one before it instead.
		for (int i = 2; i >= 0; i--) {
			if (spriteRendererAllDigitCoin [i + 1].gameObject.activeSelf) {
				spriteRendererAllDigitCoin [i].gameObject.transform.position = new Vector3 ((spriteRendererAllDigitCoin [i + 1].gameObject.transform.position.x 
					+ (spriteRendererAllDigitCoin [i + 1].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2)) 
					+ (spriteRendererAllDigitCoin [i].gameObject.GetComponent<SpriteRenderer> ().bounds.size.x / 2) - 0.06f,
					spriteRendererAllDigitCoin [i].gameObject.transform.position.y, spriteRendererAllDigitCoin [i].gameObject.transform.position.z);
			} else {
				// Hidden leading digits collapse onto the anchor, so the visible number always
				// starts at the thousands position. Example: for 57 the thousands and hundreds
				// digits are hidden, the tens digit sits at the anchor x, and the ones digit sits
				// to its right.
				spriteRendererAllDigitCoin [i].gameObject.transform.position = new Vector3 (
					spriteRendererAllDigitCoin [i + 1].gameObject.transform.position.x ,
					spriteRendererAllDigitCoin [i].gameObject.transform.position.y, spriteRendererAllDigitCoin [i].gameObject.transform.position.z);
			}
		}
	}
}
