/*
 * Draws numbers from the GameManager's data as rows of digit sprites: the coin total, a summed
 * score, one chosen map score, and per-map score and coin requirements. Each digit routine splits
 * a value into decimal digits, units first, and puts each digit's sprite into one slot of a
 * SpriteRenderer array. It then hides the places above the number's length and moves the slots so
 * neighbours sit side by side according to their rendered widths. Start sums six score entries
 * into scoreToUpdate, refreshes the coin row and prints that sum. Update redraws the coin row once
 * each time GameManager's finished_purchase flag is raised, then clears the flag. The map display
 * methods are public and only draw when called from elsewhere.
 */
using UnityEngine;

/// <summary>
/// Each slot array holds one SpriteRenderer per decimal place, with index 0 as the units digit.
/// Each sprite array is indexed by digit value, so both sprite arrays need entries 0 through 9.
/// Every method looks up the GameManager by name through GameObject.Find, which only finds active
/// objects. The scene therefore needs an active object named GameManager carrying that component
/// whenever any of these methods run.
/// </summary>
public class ShowNumberController : MonoBehaviour {

	/// <summary>
	/// Four slots for the coin total drawn by updateCoin; a total above 9999 shows only its last
	/// four digits. Slot 3 is never moved, and the other slots are laid out from it.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigitCoin;
	/// <summary>
	/// Ten slots for the sum of six score entries that Start collects. PrintScore fills them,
	/// keeping slot 0 fixed while higher places extend to the left.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigit;
	/// <summary>
	/// Ten slots for the single score entry picked by ShowScoreMap's index. They are drawn with the
	/// white digit sprites and laid out leftwards from slot 0, like the summed score.
	/// </summary>
	public SpriteRenderer[] spriteRendererAllDigitMap;
	/// <summary>
	/// This array and the four below it are ten-slot rows that ShowScoreReqMap fills from
	/// scoreReq[1] through scoreReq[5] in declaration order; none of them shows scoreReq[0].
	/// </summary>
	public SpriteRenderer[] spriteRendererBurai;
	public SpriteRenderer[] spriteRendererFree;
	public SpriteRenderer[] spriteRendererParaiso;
	public SpriteRenderer[] spriteRendererZipang;
	public SpriteRenderer[] spriteRendererBrusko;
	/// <summary>
	/// These five four-slot rows are filled by ShowScoreReqCoinMap from coinReq[1] through
	/// coinReq[5] in the same order. Every row after the first adds the earlier requirements whose
	/// locked flag is set.
	/// </summary>
	public SpriteRenderer[] spriteRendererBuraiC;
	public SpriteRenderer[] spriteRendererFreeC;
	public SpriteRenderer[] spriteRendererParaisoC;
	public SpriteRenderer[] spriteRendererZipangC;
	public SpriteRenderer[] spriteRendererBruskoC;

	/// <summary>
	/// Digit sprites indexed by digit value, used by every drawing method except ShowScoreMap. The
	/// digit arithmetic assumes a non-negative value: C# remainder keeps the sign, and a negative
	/// digit cannot index this array.
	/// </summary>
	public Sprite[] spriteAllNumberCoin;
	/// <summary>
	/// White digit sprites used only by ShowScoreMap, indexed the same way as the coin sprites.
	/// </summary>
	public Sprite[] spriteAllNumberWhite;
	// Use this for initialization
	long scoreToUpdate;
	/// <summary>
	/// Runs once when the component starts. scoreToUpdate begins at its default of zero and is only
	/// changed here, so it ends as the sum of score[0] to score[5] at that moment. Nothing else in
	/// this class changes it or calls PrintScore, so the summed row keeps showing the start-time
	/// total.
	/// </summary>
	void Start () {
		// Exactly six entries are read, so mapStat.score must hold at least six values; the
		// GameManager is looked up again on every pass. Example: scores 10, 0, 250, 0, 0, 40 give
		// 300.
		for(int i=0;i< 6; i++){
			scoreToUpdate += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[i];
		}	
		// Called with the default amount of zero, so the coin total is left as it is and only the
		// hash, the SaveCoin call and the coin row are refreshed.
		updateCoin();
		// Must run after the loop above, because PrintScore reads scoreToUpdate rather than the
		// score entries themselves.
		PrintScore ();
		GameObject.Find ( "GameManager" ).GetComponent <GameManager> ().QueryInventory ( );
	}
	/// <summary>
	/// Polls GameManager's finished_purchase flag each frame; the coin row is redrawn only on
	/// frames where that flag is true.
	/// </summary>
	void Update () {
		if(GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase){
			// Passing zero leaves totalCoin untouched, so this redraws, hashes and saves the
			// current totalCoin value without changing it.
			updateCoin(0);
			// Clearing the flag after the redraw means each raised flag causes exactly one redraw.
			// If it stayed true, the row would be rebuilt and SaveCoin called on every frame.
			GameObject.Find("GameManager").GetComponent<GameManager>().finished_purchase = false;                
		}
	}

    /// <summary>
    /// Draws the five coin requirement rows. The first row shows coinReq[1]. Row k, for k from 2 to
    /// 5, shows coinReq[k] plus coinReq[i] for every i from 1 to k-1 whose locked flag is true.
    /// Each row keeps its slot 3 in place and packs the lower slots to its right. coinReq and
    /// locked both need entries up to index 5, and each of the five arrays needs at least four
    /// slots.
    /// </summary>
    public void ShowScoreReqCoinMap() {
        System.Int64 scorecur = 0;
        // The first row adds nothing, and coinReq[0] is never read by this method.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[1];
        // Digits are peeled off from the units upward. Example with 4372: o3 = 2, o2 = (72 - 2) /
        // 10 = 7, o = (372 - 7 - 2) / 100 = 3, d = (4372 - 3 - 7 - 2) / 1000 = 4.
        System.Int64 o3 = scorecur % 10;
        // Every slot is switched off first, so a shorter value does not leave digits of an
        // earlier, longer value visible. Only the places needed below are switched back on.
        for (int i = 0; i < 4; i++) {
            spriteRendererBuraiC[i].gameObject.SetActive(false);
        }
        // The units slot is always shown, so a requirement of zero appears as a single 0.
        spriteRendererBuraiC[0].gameObject.SetActive(true);
        spriteRendererBuraiC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        // A place is shown when its digit is non-zero or the value is long enough to reach it,
        // which keeps inner zeros while leading places stay hidden. For 105 the tens digit is 0,
        // but 105 > 9, so the slot shows 0.
        System.Int64 o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererBuraiC[1].gameObject.SetActive(true); }
        spriteRendererBuraiC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        // Subtracting the lower digits themselves, rather than their place values, still yields
        // the right digit, because what is left over stays below 100. For 987: 987 - 8 - 7 = 972,
        // and 972 / 100 = 9.
        System.Int64 o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererBuraiC[2].gameObject.SetActive(true); }
        spriteRendererBuraiC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        // Only four places exist, so a value of 10000 or more shows just its last four digits;
        // 12345 displays as 2345.
        System.Int64 d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererBuraiC[3].gameObject.SetActive(true); }
        spriteRendererBuraiC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        // Lays out the slots from the highest place down: slot i is placed just right of slot i+1
        // when that slot is visible. Going downward means each placement uses a neighbour already
        // moved in this pass. Slot 3 never moves, so the row is anchored there when it is visible.
        // A slot whose upper neighbour is hidden keeps its current position.
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererBuraiC[i + 1].gameObject.activeSelf) {
                // Centres are spaced by half of each sprite's rendered width, taken from bounds
                // after the new sprite was assigned, so narrow and wide digits sit edge to edge.
                // Only x changes; y and z are kept.
                spriteRendererBuraiC[i].gameObject.transform.position = new Vector3(
                                    spriteRendererBuraiC[i + 1].gameObject.transform.position.x + spriteRendererBuraiC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererBuraiC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererBuraiC[i].gameObject.transform.position.y
                                                                                    , spriteRendererBuraiC[i].gameObject.transform.position.z);
            }
        }
        // From the second row on, the requirement also grows by the earlier coin requirements
        // whose locked flag is set.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[2];
        // For this row the loop covers only index 1. Example: coinReq[1] = 100 and coinReq[2] =
        // 250 give 350 when locked[1] is true, and 250 when it is false.
        for (int i = 1; i < 2; i++) {
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i]) {
                scorecur += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
            }
        }
        // From here the digit, visibility and layout steps match the first row, applied to the
        // spriteRendererFreeC slots.
        o3 = scorecur % 10;
        for (int i = 0; i < 4; i++) {
            spriteRendererFreeC[i].gameObject.SetActive(false);
        }
        spriteRendererFreeC[0].gameObject.SetActive(true);
        spriteRendererFreeC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererFreeC[1].gameObject.SetActive(true); }
        spriteRendererFreeC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererFreeC[2].gameObject.SetActive(true); }
        spriteRendererFreeC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererFreeC[3].gameObject.SetActive(true); }
        spriteRendererFreeC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererFreeC[i + 1].gameObject.activeSelf) {
                spriteRendererFreeC[i].gameObject.transform.position = new Vector3(
                                    spriteRendererFreeC[i + 1].gameObject.transform.position.x + spriteRendererFreeC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererFreeC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererFreeC[i].gameObject.transform.position.y
                                                                                    , spriteRendererFreeC[i].gameObject.transform.position.z);
            }
        }
        // Third row: coinReq[3] plus coinReq[1] and coinReq[2] wherever their locked flags are
        // set.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[3];
        // Example: coinReq values 100, 250 and 400 for indices 1 to 3, with only locked[2] true,
        // give 400 + 250 = 650.
        for (int i = 1; i < 3; i++) {
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i]) {
                scorecur += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
            }
        }
        o3 = scorecur % 10;
        for (int i = 0; i < 4; i++) {
            spriteRendererParaisoC[i].gameObject.SetActive(false);
        }
        spriteRendererParaisoC[0].gameObject.SetActive(true);
        spriteRendererParaisoC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererParaisoC[1].gameObject.SetActive(true); }
        spriteRendererParaisoC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererParaisoC[2].gameObject.SetActive(true); }
        spriteRendererParaisoC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererParaisoC[3].gameObject.SetActive(true); }
        spriteRendererParaisoC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererParaisoC[i + 1].gameObject.activeSelf) {
                spriteRendererParaisoC[i].gameObject.transform.position = new Vector3(
                                    spriteRendererParaisoC[i + 1].gameObject.transform.position.x + spriteRendererParaisoC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererParaisoC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererParaisoC[i].gameObject.transform.position.y
                                                                                    , spriteRendererParaisoC[i].gameObject.transform.position.z);
            }
        }
        // Fourth row: coinReq[4] plus any of coinReq[1] to coinReq[3] whose locked flag is true.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[4];
        for (int i = 1; i < 4; i++) {
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i]) {
                scorecur += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
            }
        }
        o3 = scorecur % 10;
        for (int i = 0; i < 4; i++) {
            spriteRendererZipangC[i].gameObject.SetActive(false);
        }
        spriteRendererZipangC[0].gameObject.SetActive(true);
        spriteRendererZipangC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererZipangC[1].gameObject.SetActive(true); }
        spriteRendererZipangC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererZipangC[2].gameObject.SetActive(true); }
        spriteRendererZipangC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererZipangC[3].gameObject.SetActive(true); }
        spriteRendererZipangC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererZipangC[i + 1].gameObject.activeSelf) {
                spriteRendererZipangC[i].gameObject.transform.position = new Vector3(
                                    spriteRendererZipangC[i + 1].gameObject.transform.position.x + spriteRendererZipangC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererZipangC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererZipangC[i].gameObject.transform.position.y
                                                                                    , spriteRendererZipangC[i].gameObject.transform.position.z);
            }
        }
        // Fifth row: coinReq[5] plus any of coinReq[1] to coinReq[4] with locked set. The sum is
        // held in a long, but only its last four digits fit the row.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[5];
        for (int i = 1; i < 5; i++) {
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.locked[i]) {
                scorecur += GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.coinReq[i];
            }
        }
        o3 = scorecur % 10;
        for (int i = 0; i < 4; i++) {
            spriteRendererBruskoC[i].gameObject.SetActive(false);
        }
        spriteRendererBruskoC[0].gameObject.SetActive(true);
        spriteRendererBruskoC[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererBruskoC[1].gameObject.SetActive(true); }
        spriteRendererBruskoC[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererBruskoC[2].gameObject.SetActive(true); }
        spriteRendererBruskoC[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererBruskoC[3].gameObject.SetActive(true); }
        spriteRendererBruskoC[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        for (int i = 2; i >= 0; i--) {
            if (spriteRendererBruskoC[i + 1].gameObject.activeSelf) {
                spriteRendererBruskoC[i].gameObject.transform.position = new Vector3(
                                    spriteRendererBruskoC[i + 1].gameObject.transform.position.x + spriteRendererBruskoC[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererBruskoC[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererBruskoC[i].gameObject.transform.position.y
                                                                                    , spriteRendererBruskoC[i].gameObject.transform.position.z);
            }
        }

    }

    /// <summary>
    /// Draws the five score requirement rows from scoreReq[1] to scoreReq[5], each into its own ten
    /// slots using the coin digit sprites. Unlike the coin rows, no earlier requirements are added
    /// and no locked flags are read. Layout follows the coin rows: the highest slot stays fixed,
    /// and lower slots are packed to its right whenever the slot above is visible.
    /// </summary>
    public void ShowScoreReqMap()
    {
        System.Int64 scorecur = 0;
        // scoreReq[0] is not displayed, and the array needs entries up to index 5.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[1];
        System.Int64 o3 = scorecur % 10;
        // All ten slots are cleared first, so each of these arrays needs at least ten elements.
        for (int i = 0; i < 10; i++)
        {
            spriteRendererBurai[i].gameObject.SetActive(false);
        }
        spriteRendererBurai[0].gameObject.SetActive(true);
        spriteRendererBurai[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        System.Int64 o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererBurai[1].gameObject.SetActive(true); }
        spriteRendererBurai[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        System.Int64 o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererBurai[2].gameObject.SetActive(true); }
        spriteRendererBurai[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        System.Int64 d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererBurai[3].gameObject.SetActive(true); }
        spriteRendererBurai[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        // Each higher place subtracts all lower digits before dividing. The remainder after
        // subtraction still stays below the divisor, so integer division gives the digit. Example:
        // for 58013, dd = (58013 - 8 - 0 - 1 - 3) / 10000 = 5.
        System.Int64 dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererBurai[4].gameObject.SetActive(true); }
        spriteRendererBurai[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        System.Int64 ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererBurai[5].gameObject.SetActive(true); }
        spriteRendererBurai[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        // Slot k is shown once the value exceeds 10^k - 1, so slot 6 first appears at 1,000,000,
        // even when its own digit would otherwise be a hidden leading zero.
        System.Int64 dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererBurai[6].gameObject.SetActive(true); }
        spriteRendererBurai[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        System.Int64 ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererBurai[7].gameObject.SetActive(true); }
        spriteRendererBurai[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        System.Int64 dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererBurai[8].gameObject.SetActive(true); }
        spriteRendererBurai[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        // 10000000000 is beyond int range, so it is a long literal and this step stays in Int64
        // arithmetic. With ten places, values of ten billion or more show only their last ten
        // digits.
        System.Int64 ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererBurai[9].gameObject.SetActive(true); }
        spriteRendererBurai[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        // Starts at slot 8 because slot 9 is the fixed anchor. Each lower slot is moved only when
        // the slot above it is visible, so the leading visible digit keeps its current x.
        for (int i = 8; i >= 0; i--)
        {
            if (spriteRendererBurai[i+1].gameObject.activeSelf)
            {
                spriteRendererBurai[i].gameObject.transform.position = new Vector3(
                                    spriteRendererBurai[i+1].gameObject.transform.position.x + spriteRendererBurai[i+1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererBurai[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererBurai[i].gameObject.transform.position.y
                                                                                    , spriteRendererBurai[i].gameObject.transform.position.z);
            }
        }

        // Second row from scoreReq[2], using the same digit, visibility and layout steps as the
        // first.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[2];
        o3 = scorecur % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererFree[i].gameObject.SetActive(false);
        }
        spriteRendererFree[0].gameObject.SetActive(true);
        spriteRendererFree[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererFree[1].gameObject.SetActive(true); }
        spriteRendererFree[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererFree[2].gameObject.SetActive(true); }
        spriteRendererFree[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererFree[3].gameObject.SetActive(true); }
        spriteRendererFree[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererFree[4].gameObject.SetActive(true); }
        spriteRendererFree[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererFree[5].gameObject.SetActive(true); }
        spriteRendererFree[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererFree[6].gameObject.SetActive(true); }
        spriteRendererFree[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererFree[7].gameObject.SetActive(true); }
        spriteRendererFree[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererFree[8].gameObject.SetActive(true); }
        spriteRendererFree[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererFree[9].gameObject.SetActive(true); }
        spriteRendererFree[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        for (int i = 8; i >= 0; i--)
        {
            if (spriteRendererFree[i + 1].gameObject.activeSelf)
            {
                spriteRendererFree[i].gameObject.transform.position = new Vector3(
                                    spriteRendererFree[i + 1].gameObject.transform.position.x + spriteRendererFree[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererFree[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererFree[i].gameObject.transform.position.y
                                                                                    , spriteRendererFree[i].gameObject.transform.position.z);
            }
        }

        // Third row from scoreReq[3].
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[3];
        o3 = scorecur % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererParaiso[i].gameObject.SetActive(false);
        }
        spriteRendererParaiso[0].gameObject.SetActive(true);
        spriteRendererParaiso[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererParaiso[1].gameObject.SetActive(true); }
        spriteRendererParaiso[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererParaiso[2].gameObject.SetActive(true); }
        spriteRendererParaiso[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererParaiso[3].gameObject.SetActive(true); }
        spriteRendererParaiso[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererParaiso[4].gameObject.SetActive(true); }
        spriteRendererParaiso[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererParaiso[5].gameObject.SetActive(true); }
        spriteRendererParaiso[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererParaiso[6].gameObject.SetActive(true); }
        spriteRendererParaiso[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererParaiso[7].gameObject.SetActive(true); }
        spriteRendererParaiso[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererParaiso[8].gameObject.SetActive(true); }
        spriteRendererParaiso[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererParaiso[9].gameObject.SetActive(true); }
        spriteRendererParaiso[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        for (int i = 8; i >= 0; i--)
        {
            if (spriteRendererParaiso[i + 1].gameObject.activeSelf)
            {
                spriteRendererParaiso[i].gameObject.transform.position = new Vector3(
                                    spriteRendererParaiso[i + 1].gameObject.transform.position.x + spriteRendererParaiso[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererParaiso[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererParaiso[i].gameObject.transform.position.y
                                                                                    , spriteRendererParaiso[i].gameObject.transform.position.z);
            }
        }

        // Fourth row from scoreReq[4].
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[4];
        o3 = scorecur % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererZipang[i].gameObject.SetActive(false);
        }
        spriteRendererZipang[0].gameObject.SetActive(true);
        spriteRendererZipang[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererZipang[1].gameObject.SetActive(true); }
        spriteRendererZipang[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererZipang[2].gameObject.SetActive(true); }
        spriteRendererZipang[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererZipang[3].gameObject.SetActive(true); }
        spriteRendererZipang[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererZipang[4].gameObject.SetActive(true); }
        spriteRendererZipang[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererZipang[5].gameObject.SetActive(true); }
        spriteRendererZipang[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererZipang[6].gameObject.SetActive(true); }
        spriteRendererZipang[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererZipang[7].gameObject.SetActive(true); }
        spriteRendererZipang[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererZipang[8].gameObject.SetActive(true); }
        spriteRendererZipang[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererZipang[9].gameObject.SetActive(true); }
        spriteRendererZipang[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        for (int i = 8; i >= 0; i--)
        {
            if (spriteRendererZipang[i + 1].gameObject.activeSelf)
            {
                spriteRendererZipang[i].gameObject.transform.position = new Vector3(
                                    spriteRendererZipang[i + 1].gameObject.transform.position.x + spriteRendererZipang[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererZipang[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererZipang[i].gameObject.transform.position.y
                                                                                    , spriteRendererZipang[i].gameObject.transform.position.z);
            }
        }

        // Fifth row from scoreReq[5], the last index this method reads.
        scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.scoreReq[5];
        o3 = scorecur % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererBrusko[i].gameObject.SetActive(false);
        }
        spriteRendererBrusko[0].gameObject.SetActive(true);
        spriteRendererBrusko[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererBrusko[1].gameObject.SetActive(true); }
        spriteRendererBrusko[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererBrusko[2].gameObject.SetActive(true); }
        spriteRendererBrusko[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererBrusko[3].gameObject.SetActive(true); }
        spriteRendererBrusko[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererBrusko[4].gameObject.SetActive(true); }
        spriteRendererBrusko[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererBrusko[5].gameObject.SetActive(true); }
        spriteRendererBrusko[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererBrusko[6].gameObject.SetActive(true); }
        spriteRendererBrusko[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererBrusko[7].gameObject.SetActive(true); }
        spriteRendererBrusko[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererBrusko[8].gameObject.SetActive(true); }
        spriteRendererBrusko[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererBrusko[9].gameObject.SetActive(true); }
        spriteRendererBrusko[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        for (int i = 8; i >= 0; i--)
        {
            if (spriteRendererBrusko[i + 1].gameObject.activeSelf)
            {
                spriteRendererBrusko[i].gameObject.transform.position = new Vector3(
                                    spriteRendererBrusko[i + 1].gameObject.transform.position.x + spriteRendererBrusko[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererBrusko[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                                                    spriteRendererBrusko[i].gameObject.transform.position.y
                                                                                    , spriteRendererBrusko[i].gameObject.transform.position.z);
            }
        }

    }
    /// <summary>
    /// Draws one score entry, score[idx], into the ten map slots with white sprites; idx defaults
    /// to 0 and must be a valid index into score. After the digits are set, slot 0 stays where it
    /// is. Every higher slot, visible or not, is placed to the left of the one below it, so the
    /// number is right-aligned on its units digit.
    /// </summary>
    public void ShowScoreMap(int idx = 0)
    {
		System.Int64 scorecur = 0;
		scorecur = GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score[ idx ];
        System.Int64 o3 = scorecur % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererAllDigitMap[i].gameObject.SetActive(false);
        }
        spriteRendererAllDigitMap[0].gameObject.SetActive(true);
        // Same digit and visibility steps as the other rows, but every slot takes its sprite from
        // the white set.
        spriteRendererAllDigitMap[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[o3];
        System.Int64 o2 = (scorecur % 100 - o3) / 10;
        if (o2 > 0 || scorecur > 9) { spriteRendererAllDigitMap[1].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[o2];
        System.Int64 o = (scorecur % 1000 - o2 - o3) / 100;
        if (o > 0 || scorecur > 99) { spriteRendererAllDigitMap[2].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[o];
        System.Int64 d = (scorecur % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scorecur > 999) { spriteRendererAllDigitMap[3].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[d];
        System.Int64 dd = (scorecur % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scorecur > 9999) { spriteRendererAllDigitMap[4].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[dd];
        System.Int64 ddd = (scorecur % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scorecur > 99999) { spriteRendererAllDigitMap[5].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[ddd];
        System.Int64 dddd = (scorecur % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scorecur > 999999) { spriteRendererAllDigitMap[6].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[dddd];
        System.Int64 ddddd = (scorecur % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scorecur > 9999999) { spriteRendererAllDigitMap[7].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[ddddd];
        System.Int64 dddddd = (scorecur % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scorecur > 99999999) { spriteRendererAllDigitMap[8].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[dddddd];
        System.Int64 ddddddd = (scorecur % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scorecur > 999999999) { spriteRendererAllDigitMap[9].gameObject.SetActive(true); }
        spriteRendererAllDigitMap[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberWhite[ddddddd];
        // Runs upward from slot 1, so each slot is placed against a neighbour already moved in
        // this pass. Hidden slots are positioned too, which does not shift the visible digits,
        // because every hidden slot lies to the left of them.
        for(int i = 1; i <= 9; i++ )
			spriteRendererAllDigitMap[i].gameObject.transform.position = new Vector3(
					                                    spriteRendererAllDigitMap[i-1].gameObject.transform.position.x- spriteRendererAllDigitMap[i-1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 - spriteRendererAllDigitMap[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
					                                    spriteRendererAllDigitMap[i].gameObject.transform.position.y,
					                                    spriteRendererAllDigitMap[i].gameObject.transform.position.z);
    }

    /// <summary>
    /// Draws scoreToUpdate into the ten summed-score slots with coin sprites. It uses the same
    /// digit and visibility steps as the map rows and the same right-aligned layout as
    /// ShowScoreMap. It is private and called only from Start, so it shows the sum as it stood
    /// then.
    /// </summary>
    void PrintScore()
    {
        // Example: a sum of 300 gives o3 = 0, o2 = 0 and o = 3. The tens slot is still shown
        // because 300 > 9, so the row reads 300.
        System.Int64 o3 = scoreToUpdate % 10;
        for (int i = 0; i < 10; i++)
        {
            spriteRendererAllDigit[i].gameObject.SetActive(false);
        }
        spriteRendererAllDigit[0].gameObject.SetActive(true);
        spriteRendererAllDigit[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        System.Int64 o2 = (scoreToUpdate % 100 - o3) / 10;
        if (o2 > 0 || scoreToUpdate > 9) { spriteRendererAllDigit[1].gameObject.SetActive(true); }
        spriteRendererAllDigit[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        System.Int64 o = (scoreToUpdate % 1000 - o2 - o3) / 100;
        if (o > 0 || scoreToUpdate > 99) { spriteRendererAllDigit[2].gameObject.SetActive(true); }
        spriteRendererAllDigit[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        System.Int64 d = (scoreToUpdate % 10000 - o - o2 - o3) / 1000;
        if (d > 0 || scoreToUpdate > 999) { spriteRendererAllDigit[3].gameObject.SetActive(true); }
        spriteRendererAllDigit[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        System.Int64 dd = (scoreToUpdate % 100000 - d - o - o2 - o3) / 10000;
        if (dd > 0 || scoreToUpdate > 9999) { spriteRendererAllDigit[4].gameObject.SetActive(true); }
        spriteRendererAllDigit[4].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dd];
        System.Int64 ddd = (scoreToUpdate % 1000000 - dd - d - o - o2 - o3) / 100000;
        if (ddd > 0 || scoreToUpdate > 99999) { spriteRendererAllDigit[5].gameObject.SetActive(true); }
        spriteRendererAllDigit[5].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddd];
        System.Int64 dddd = (scoreToUpdate % 10000000 - ddd - dd - d - o - o2 - o3) / 1000000;
        if (dddd > 0 || scoreToUpdate > 999999) { spriteRendererAllDigit[6].gameObject.SetActive(true); }
        spriteRendererAllDigit[6].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddd];
        System.Int64 ddddd = (scoreToUpdate % 100000000 - dddd - ddd - dd - d - o - o2 - o3) / 10000000;
        if (ddddd > 0 || scoreToUpdate > 9999999) { spriteRendererAllDigit[7].gameObject.SetActive(true); }
        spriteRendererAllDigit[7].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddd];
        System.Int64 dddddd = (scoreToUpdate % 1000000000 - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 100000000;
        if (dddddd > 0 || scoreToUpdate > 99999999) { spriteRendererAllDigit[8].gameObject.SetActive(true); }
        spriteRendererAllDigit[8].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[dddddd];
        System.Int64 ddddddd = (scoreToUpdate % 10000000000 - dddddd - ddddd - dddd - ddd - dd - d - o - o2 - o3) / 1000000000;
        if (ddddddd > 0 || scoreToUpdate > 999999999) { spriteRendererAllDigit[9].gameObject.SetActive(true); }
        spriteRendererAllDigit[9].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[ddddddd];
        // Positions are rebuilt outward from slot 0 on each call, using the widths of the sprites
        // just assigned.
        for (int i = 1; i <= 9; i++)
            spriteRendererAllDigit[i].gameObject.transform.position = new Vector3(
                                                spriteRendererAllDigit[i - 1].gameObject.transform.position.x - spriteRendererAllDigit[i - 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 - spriteRendererAllDigit[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2,
                                                spriteRendererAllDigit[i].gameObject.transform.position.y,
                                                spriteRendererAllDigit[i].gameObject.transform.position.z);
    }

    /// <summary>
    /// Optionally replaces the coin total, then stores a hash of it on the GameManager, calls
    /// SaveCoin and redraws the four coin slots. A positive amount overwrites totalCoin rather than
    /// adding to it; zero or a negative amount leaves it unchanged, which is how Start and Update
    /// refresh. Unlike the other rows, slots are switched on or off one by one instead of all being
    /// cleared first. The row is anchored at slot 3 with a small overlap between digits.
    /// </summary>
    public void updateCoin(int amount = 0)
    {
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Example: updateCoin(500) sets the total to 500 whatever it was before, while
		// updateCoin(-5) has the same effect as updateCoin(0).
		if (amount > 0) 
			gm.DM.totalCoin = amount;
		// The hash is taken over the decimal text of the total and set before SaveCoin runs, so
		// md5Checker corresponds to the same totalCoin value that SaveCoin sees.
		gm.md5Checker = gm.Md5Sum ("" + gm.DM.totalCoin);
        gm.SaveCoin();
        // Digits come straight from totalCoin in int arithmetic. Example: 1250 gives o3 = 0, o2 =
        // (50 - 0) / 10 = 5, o = (250 - 5 - 0) / 100 = 2 and d = (1250 - 2 - 5 - 0) / 1000 = 1.
        int o3 = gm.DM.totalCoin % 10;
        spriteRendererAllDigitCoin[0].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o3];
        // The units slot is switched on only for a non-zero digit and is never switched off in
        // this method. For a total ending in 0 it keeps whatever active state it already had,
        // though its sprite is still set to the 0 digit.
        if (o3>0) spriteRendererAllDigitCoin[0].gameObject.SetActive(true);
        int o2 = (gm.DM.totalCoin % 100 - o3) / 10;
        spriteRendererAllDigitCoin[1].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o2];
        // The higher slots are switched off explicitly when not needed, since nothing earlier in
        // this method clears them.
        if (o2 > 0 || gm.DM.totalCoin > 9) { spriteRendererAllDigitCoin[1].gameObject.SetActive(true); }
        else spriteRendererAllDigitCoin[1].gameObject.SetActive(false);
        int o = (gm.DM.totalCoin % 1000 - o2 - o3) / 100;
        spriteRendererAllDigitCoin[2].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[o];
        if (o > 0 || gm.DM.totalCoin > 99) { spriteRendererAllDigitCoin[2].gameObject.SetActive(true); }
        else spriteRendererAllDigitCoin[2].gameObject.SetActive(false);
        int d = (gm.DM.totalCoin % 10000 - o - o2 - o3) / 1000;
        spriteRendererAllDigitCoin[3].gameObject.GetComponent<SpriteRenderer>().sprite = spriteAllNumberCoin[d];
        if (d > 0 || gm.DM.totalCoin > 999) { spriteRendererAllDigitCoin[3].gameObject.SetActive(true); }
        else spriteRendererAllDigitCoin[3].gameObject.SetActive(false);
        // Places slots 2, 1 and 0 from the top down, with slot 3 as the fixed anchor. Each step
        // reads the neighbour's already updated position and active state.
        for(int i=2;i>=0;i--)
        {
            if(spriteRendererAllDigitCoin[i+1].gameObject.activeSelf)
            {
                // Subtracting 0.06 world units pulls each digit slightly into its neighbour, so
                // coin digits sit closer together than the plain edge-to-edge spacing used by the
                // other rows.
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(
                                                    spriteRendererAllDigitCoin[i + 1].gameObject.transform.position.x + spriteRendererAllDigitCoin[i + 1].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2 + spriteRendererAllDigitCoin[i].gameObject.GetComponent<SpriteRenderer>().bounds.size.x / 2-0.06f,
                                                                                    spriteRendererAllDigitCoin[i].gameObject.transform.position.y
                                                                                    , spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
            }
            else
            {
                // When the slot above is hidden, this slot takes that slot's x, so the leading
                // visible digit lands where slot 3 sits and the row stays left-aligned. Example: a
                // total of 42 hides slots 3 and 2. Slot 2 moves to slot 3's x, slot 1 moves to
                // that same x, and slot 0 is placed to its right.
                spriteRendererAllDigitCoin[i].gameObject.transform.position = new Vector3(spriteRendererAllDigitCoin[i + 1].gameObject.transform.position.x,
                                                                                    spriteRendererAllDigitCoin[i].gameObject.transform.position.y
                                                                                    , spriteRendererAllDigitCoin[i].gameObject.transform.position.z);
            }
        }
    }
}
