/*
 * Plays a timed intro as a step machine that Update advances once per frame while playScenario is
 * true. Step 0 sets a 4-second timer. Step 1 sets the street for the current map each frame and
 * spawns one victim per frame until ten exist, counting the timer down. Step 2 spawns the
 * costume's character once, animates it across the screen and destroys it past x 11. Step 3 slides
 * two black panels shut, then sets GM.changeScene and stops the scenario.
 */
using UnityEngine;

public class OpenigControll : MonoBehaviour {
    GameManager GM;
    AssetsManager AM;
	public GameObject street;
	public Sprite[] spriteStreet;
	SpriteRenderer sr;

	/// <summary>
	/// blackscreen, YstartPos and YendPos are parallel arrays: index 0 and index 1 each pair a
	/// panel with its open and closed Y.
	/// </summary>
	public GameObject[]blackscreen;
	public float[] YstartPos;
	public float[] YendPos;

	public GameObject Eltaro;
	Animator animator;
	/// <summary>
	/// Depth for each street line, indexed the same way as GM.DM.eltaroLineY.
	/// </summary>
	public float[] zPos;


	public GameObject market;

	bool playScenario;
	/// <summary>
	/// Current step of Scenario; as an int field it starts at 0.
	/// </summary>
	int stepScenario;

	float timerLoadEltaro;
	float timerLoadBackground;
	/// <summary>
	/// Keeps LoadEltaro from instantiating again on later frames of step 2.
	/// </summary>
	bool boolLoadEltaro;

	// Use this for initialization
	void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		sr = street.GetComponent<SpriteRenderer> ();
		animator = Eltaro.GetComponent<Animator> ();
		boolLoadEltaro = false;
		playScenario = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (playScenario) {
			Scenario();
		}
	}

	public void Scenario(){
		switch (stepScenario) {
		case 0:
			timerLoadBackground = 4.0f;
            stepScenario = 1;
			break;
		case 1:
			ChangeStreets ();
			LoadVictim();
			// The step changes on the first frame after the timer has reached zero or below, so
			// step 1 runs a little over 4 seconds.
			if (timerLoadBackground > 0) {
				timerLoadBackground -= Time.deltaTime;
			}else{
				stepScenario = 2;
			}
			break;
		case 2:
			LoadEltaro ();
            StepAnimEltaroIndonesia();
			// Eltaro is destroyed before step 3, and step 3 never touches it.
			if (Eltaro.transform.localPosition.x >= 11) {
				Destroy(Eltaro.gameObject);
				stepScenario = 3;
			}
			break;
		case 3:
			BlackScreenClose();
			break;

		}
	}

	/// <summary>
	/// Each map picks its own street sprite index, and only Indonesia shows the market. A map not
	/// listed leaves both unchanged. This runs every frame of step 1, re-setting the same values.
	/// </summary>
	public void ChangeStreets(){
		switch (GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			sr.sprite = spriteStreet [0];
			market.SetActive (true);
			break;
		case DataManager.MapName.JAPAN:
			sr.sprite = spriteStreet [3];
			market.SetActive (false);
            break;
		case DataManager.MapName.BRAZIL:
			sr.sprite = spriteStreet [2];
			market.SetActive (false);
            break;
		case DataManager.MapName.AMERICA:
			sr.sprite = spriteStreet [4];
			market.SetActive (false);
                break;
		case DataManager.MapName.ARAB:
			sr.sprite = spriteStreet [1];
			market.SetActive (false);
            break;
		case DataManager.MapName.RUSSIA:
			sr.sprite = spriteStreet [5];
			market.SetActive (false);
                break;
		}
	}

	public void LoadEltaro(){
		if (!boolLoadEltaro) {
			switch (GM.costume) {
			case CostumeController.CostumeAnim.Bergbreaker:
				Eltaro = Instantiate (GM.AM.ELTARO [6], new Vector3 (-9.75f, GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;

				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Brave:
				Eltaro = Instantiate (GM.AM.ELTARO [9], new Vector3 (-9.75f, GM.DM.eltaroLineY [2],zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.ColdDrifter:
				Eltaro = Instantiate (GM.AM.ELTARO [1], new Vector3 (-9.75f, GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Oyabun:
				Eltaro = Instantiate (GM.AM.ELTARO [2], new Vector3 (-9.75f,GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Pathfinder:
				Eltaro = Instantiate (GM.AM.ELTARO [3], new Vector3 (-9.75f,GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Rider:
				Eltaro = Instantiate (GM.AM.ELTARO [4], new Vector3 (-9.75f, GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Shadow:
				Eltaro = Instantiate (GM.AM.ELTARO [7], new Vector3 (-9.75f,GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.TheMan:
				Eltaro = Instantiate (GM.AM.ELTARO [0], new Vector3 (-9.75f, GM.DM.eltaroLineY [3], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Treader:
				Eltaro = Instantiate (GM.AM.ELTARO [8], new Vector3 (-9.75f,GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Trucker:
				Eltaro = Instantiate (GM.AM.ELTARO [5], new Vector3 (-9.75f, GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			case CostumeController.CostumeAnim.Warrior:
				Eltaro = Instantiate (GM.AM.ELTARO [10], new Vector3 (-9.75f, GM.DM.eltaroLineY [2], zPos [2]), Quaternion.identity) as GameObject;
				boolLoadEltaro = true;
				break;
			}
		}
	}

    /// <summary>
    /// Sub-step of the character's motion inside scenario step 2; speedAnimTep is the move speed,
    /// in units per second, used by the current sub-step.
    /// </summary>
    public int stepAnimEltaro = 0;
    float timerIdle;
    int anim1;
    bool boolRandom;
    float speedAnimTep;

	/// <summary>
	/// Sub-step 0 moves the character to x -2.5. Sub-step 1 is an idle pause, and sub-step 2 runs
	/// toward x 12 at 5 units/s; Scenario destroys the character once it passes x 11.
	/// </summary>
	public void StepAnimEltaroIndonesia(){
		switch (stepAnimEltaro) {
		case 0:
			// Costumes other than TheMan spend their first frame only setting boolRandom, moving
			// at whatever speedAnimTep holds (0 at first).
			if (!boolRandom) {
				if (GM.costume == CostumeController.CostumeAnim.TheMan) {
					Eltaro.GetComponent<Animator> ().Play ("EltaroWalk");
					speedAnimTep = 2;
				} else {
					boolRandom = true;
				}

			}else{
				// With anim1 fixed at 2, only the slow-run branch is taken, at speed 2.
				anim1 = 2;
				switch (anim1) {
				case 0:
					Eltaro.GetComponent<Animator> ().Play ("EltaroDash");
                        speedAnimTep = 4;
					break;
				case 1:
					Eltaro.GetComponent<Animator> ().Play ("EltaroRoll");
                        speedAnimTep = 2;
					break;
				case 2:
					Eltaro.GetComponent<Animator> ().Play ("EltaroRunSlow");
                        speedAnimTep = 2;
                        break;
				case 3:
					Eltaro.GetComponent<Animator> ().Play ("EltaroRoll");
                        speedAnimTep = 2;
                        break;
				}
			}

				Eltaro.transform.localPosition = Vector3.MoveTowards (Eltaro.transform.localPosition, new Vector3 (-2.5f, Eltaro.transform.localPosition.y, Eltaro.transform.localPosition.z), speedAnimTep * Time.deltaTime);

			// The exact comparison works because MoveTowards returns the target itself once it is
			// within one step.
			if (Eltaro.transform.localPosition.x == -2.5f) {
				stepAnimEltaro = 1;
				if (GM.costume == CostumeController.CostumeAnim.TheMan) {
					timerIdle = 1.25f;
				}else{
					timerIdle = 0;
				}
				boolRandom = false;
			}
			break;
		case 1:
			// For costumes other than TheMan, timerIdle is 0, so they take one step toward x 12 at
			// the leftover speed 2 and move to sub-step 2 in the same frame. TheMan stands at
			// speed 0 for 1.25 s.
			if (GM.costume == CostumeController.CostumeAnim.TheMan) {
				Eltaro.GetComponent<Animator> ().Play ("EltaroIdle");
                    speedAnimTep = 0;
                }
                Eltaro.transform.localPosition = Vector3.MoveTowards (Eltaro.transform.localPosition, new Vector3 (12f, Eltaro.transform.localPosition.y, Eltaro.transform.localPosition.z), speedAnimTep * Time.deltaTime);
				if (timerIdle > 0) {
					timerIdle -= Time.deltaTime;
				} else {
					stepAnimEltaro = 2;
				}
			
			break;
		case 2:
			Eltaro.GetComponent<Animator> ().Play ("EltaroRunFast");
			Eltaro.transform.localPosition = Vector3.MoveTowards (Eltaro.transform.localPosition, new Vector3 (12f, Eltaro.transform.localPosition.y, Eltaro.transform.localPosition.z), 5f * Time.deltaTime);
			boolRandom = false;
			break;
		}
	}

	/// <summary>
	/// victimsLoaded counts spawned victims and shifts each one's start a unit further left, e.g.
	/// the third spawns at x -9.75 - 3 = -12.75.
	/// </summary>
	int victimsLoaded;
	int kind;
	int line;
	public void LoadVictim(){
		if (victimsLoaded <= 9) {
			victimsLoaded += 1;
			if (GM.DM.map == DataManager.MapName.INDONESIA) {
				line = Random.Range (2, 5);
			} else {
				line = Random.Range (0, 5);
			}
			GameObject obj = Instantiate (GM.AM.victim, new Vector3 (-9.75f - victimsLoaded  , GM.DM.eltaroLineY [line], zPos [line]), Quaternion.identity) as GameObject;


			// Each map draws from its own block of victim animation numbers, e.g. Arab 8 to 19,
			// and the clip name is AnimVictim followed by that number.
			switch (GM.DM.map) {
			case DataManager.MapName.INDONESIA:
				kind = Random.Range (0, 8);
				break;
			case DataManager.MapName.ARAB:
				kind = Random.Range (8, 20);
				break;
			case DataManager.MapName.BRAZIL:
				kind = Random.Range (33, 45);
				break;
			case DataManager.MapName.JAPAN:
				kind = Random.Range (45, 57);
				break;
			case DataManager.MapName.AMERICA:
				kind = Random.Range (20, 33);
				break;
			case DataManager.MapName.RUSSIA:
				kind = Random.Range (57, 63);
				break;
			}
			obj.GetComponent<Animator> ().Play ("AnimVictim" + kind);
			// MoveDestroy then walks the victim right and destroys it at x 12.
			obj.AddComponent<MoveDestroy> ();
		}
		}

	/// <summary>
	/// Both panels move toward their closed Y at 3.5 units/s, but only panel 0's distance ends the
	/// step. Within 0.01 it sets changeScene and turns off playScenario, so Scenario stops running.
	/// </summary>
	public void BlackScreenClose(){
		blackscreen[0].transform.localPosition = Vector3.MoveTowards (blackscreen [0].transform.localPosition, new Vector3 (blackscreen [0].transform.localPosition.x, YendPos [0], blackscreen [0].transform.localPosition.z), 3.5f*Time.deltaTime);
		blackscreen[1].transform.localPosition = Vector3.MoveTowards (blackscreen [1].transform.localPosition, new Vector3 (blackscreen [1].transform.localPosition.x, YendPos [1], blackscreen [1].transform.localPosition.z), 3.5f*Time.deltaTime);
		if (Vector3.Distance (blackscreen [0].transform.localPosition, new Vector3 (blackscreen [0].transform.localPosition.x, YendPos [0], blackscreen [0].transform.localPosition.z)) <= 0.01f) {
			GM.changeScene = true;
			playScenario = false;
		}
	}

	/// <summary>
	/// Snaps both panels back to their start Y in one call, without animating.
	/// </summary>
	public void BlackScreenOpen(){
		blackscreen[0].transform.localPosition =new Vector3 (blackscreen [0].transform.localPosition.x, YstartPos [0], blackscreen [0].transform.localPosition.z);
		blackscreen[1].transform.localPosition = new Vector3 (blackscreen [1].transform.localPosition.x, YstartPos [1], blackscreen [1].transform.localPosition.z);
	}
}
