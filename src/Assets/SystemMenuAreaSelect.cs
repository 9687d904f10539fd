/*
 * Drives the area-select screen for six maps. Start works out which maps are open from the saved
 * lock flags and from the summed score, copies the coin requirements, and, when the player is
 * signed in, may open a daily-login popup and draw new daily kill targets. Every frame, Update
 * picks the background and button set from the cas state and fills the victim preview slots for
 * chooseNextMap. CheckLockUnlockMap and ClickMiniMap then rewrite cas from the swiped or clicked
 * map, so a change made in one frame shows on screen in the next. Map indices are 0 Pupitara, 1
 * Burai, 2 Freedomia, 3 Paraiso, 4 Zipang and 5 Bruskovia, and GM.DM.mapStat and SM.numberOfMap
 * use the same indices.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SystemMenuAreaSelect : MonoBehaviour {

    public GameObject objMapSwipe;
    /// <summary>
    /// Cached in Start from objMapSwipe. Its numberOfMap is both read, to find the map in view, and
    /// written, when a mini map is clicked.
    /// </summary>
    SwipeMenu SM;
    public GameObject bgAllAreaSelect;
    public GameObject scoreMap;
    /// <summary>
    /// Renderer of bgAllAreaSelect, cached in Start. Update swaps its sprite to
    /// bgAreaSelect[numberSelectMenuMap].
    /// </summary>
    SpriteRenderer sr;

    /// <summary>
    /// Indexed by numberSelectMenuMap. The cas block in Update only assigns 0, 1 or 2, so at least
    /// three sprites are needed.
    /// </summary>
    public Sprite[] bgAreaSelect;

    public int numberSelectMenuMap;

    /// <summary>
    /// Screen state. Update reads it to choose buttons and panels, and ClickMiniMap and
    /// CheckLockUnlockMap overwrite it from the selected map's unlock flag.
    /// </summary>
    public ChooseAreaSelect cas;
    public enum ChooseAreaSelect{
        AllAreaSelect, AreaUnlock, AreaLock
    }

    /// <summary>
    /// Start sets these from saved data and the score total. LockAndUnLock, ClickMiniMap and
    /// CheckLockUnlockMap read them every frame. Nothing in this class sets one back to false.
    /// </summary>
    public bool unlockPupitara, unlockParaiso, unlockFreedomia, unlockBurai, unlockZipang, unlockBruskovia;

    /// <summary>
    /// Read each frame by ClickMiniMap and cleared once handled. This class never sets them to
    /// true.
    /// </summary>
    public bool clickPuspitara, clickParaiso, clickFreedomia, clickBurai, clickZipang, clickBruskovia;
    public GameObject allMiniMap;
    public GameObject allScrollMap;
    /// <summary>
    /// Local x positions that ClickMiniMap snaps allScrollMap to. The y and z of the scroll map are
    /// kept as they were.
    /// </summary>
    public float xPosPupitara, xPosParaiso, xPosFreedomia, xPosBurai, xPosZipang, xPosBruskovia;

    public GameObject btnPuspitara, btnParaiso, btnFreedomia, btnBurai, btnZipang, btnBruskovia;

    public GameObject btnBack, btnSetting, btnNext, btnUnlock, ComingSoon;

    public GameObject textRequisitio, textUnlockMiniMap, textUnlockBigMap;


    /// <summary>
    /// Holds a dark overlay per lockable map. LockAndUnLock shows an overlay while its map is
    /// locked.
    /// </summary>
    public BGBlack BB;

    /// <summary>
    /// Marked serializable so the grouped fields can be filled in from the inspector inside this
    /// component.
    /// </summary>
    [System.Serializable]
    public class BGBlack
    {
        public GameObject BBParaiso, BBFredomia, BBBurai, BBZipang, BBBruskovia;
    }

    /// <summary>
    /// Holds a requirement display per lockable map. LockAndUnLock shows each one only while its
    /// map is locked.
    /// </summary>
    public RequisitionMap RM;

    [System.Serializable]
    public class RequisitionMap
    {
        public GameObject ReqParaiso, ReqFreedomia, ReqBurai, ReqZipang, ReqBruskovia;
    }

    /// <summary>
    /// Holds a name label per lockable map. LockAndUnLock shows each one only once its map is
    /// unlocked, which is the opposite of BB and RM.
    /// </summary>
    public NameMap NM;

    [System.Serializable]
    public class NameMap
    {
        public GameObject nameParaiso, nameFreedomia, nameBurai, nameZipang, nameBruskovia;
    }

    /// <summary>
    /// Holds one countdown per lockable map. CheckLockUnlockMap spends a timer while its unlocked
    /// map is in view and keeps textUnlockBigMap visible until that timer reaches zero.
    /// </summary>
    public DetectShowUnlock DSU;

    [System.Serializable]
    public class DetectShowUnlock
    {
        public float timeUnlockBigMapParaiso, 
                     timeUnlockBigMapFreedomia, 
                     timeUnlockBigMapBurai, 
                     timeUnlockBigMapZipang, 
                     timeUnlockBigMapBrukovia;

        /// <summary>
        /// Not read or written in this class.
        /// </summary>
        public float setupTimeUnlock;
    }

    /// <summary>
    /// Start overwrites the five coin amounts from GM.DM.mapStat.coinReq, so values set in the
    /// inspector are replaced when the scene starts.
    /// </summary>
    public CoinToUnlockMap CTUM;

    [System.Serializable]
    public class CoinToUnlockMap
    {
        public int coinUnlockParaiso, coinUnlockFreedomia, coinUnlockBurai, coinUnlockZipang, coinUnlockBruskovia;
        public bool boolCountCoin;
    }

    /// <summary>
    /// Chooses which block of allSprVictim Update shows in sprVictim. The value 0, and any value
    /// other than 1 to 5, falls to the default block.
    /// </summary>
    public int chooseNextMap;

    /// <summary>
    /// Looks the object up by its scene name each time this is called, then destroys it.
    /// </summary>
    public void HideSetting()
    {
        Destroy(GameObject.Find("Setting"));
    }

    /// <summary>
    /// Found by the object name "GameManager" in Start. Every other method dereferences it, so none
    /// of them may run before Start.
    /// </summary>
    GameManager GM;

    public GameObject notifDL;

    /// <summary>
    /// Five slots each for the daily target portrait, its remaining-count digit and a companion
    /// sprite. ShowDailyKillVictim shows all three together or hides them together.
    /// </summary>
    public GameObject[] sprVicDaily;
    public GameObject[] sprCountVic;
    public GameObject[] sprKali;
    /// <summary>
    /// Digit sprites indexed by remaining kills. ShowDailyKillVictim uses indices 0 to 5.
    /// </summary>
    public Sprite[] numberSpr;
    public ShowNumberController SC;
    /// <summary>
    /// The popup instantiated in Start. It is named "DailyLogin" so it can be found by name.
    /// </summary>
    GameObject dailyLogin;
    /// <summary>
    /// Preview slots. Update fills up to 12 of them, so the array needs at least 12 elements.
    /// </summary>
    public GameObject[] sprVictim;
    public Sprite[] allSprVictim;

    void Start() {
        SM = objMapSwipe.gameObject.GetComponent<SwipeMenu>();
        sr = bgAllAreaSelect.GetComponent<SpriteRenderer>();
        unlockPupitara = true;

        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // A stored locked flag of false means unlocked. Index 0 is not read because Pupitara is
        // forced open above.
        unlockBurai = !GM.DM.mapStat.locked[1];
        unlockFreedomia = !GM.DM.mapStat.locked[2];
        unlockParaiso = !GM.DM.mapStat.locked[3];
        unlockZipang = !GM.DM.mapStat.locked[4];
        unlockBruskovia = !GM.DM.mapStat.locked[5];

        CTUM.coinUnlockBurai = GM.DM.mapStat.coinReq[1];
        CTUM.coinUnlockFreedomia = GM.DM.mapStat.coinReq[2];
        CTUM.coinUnlockParaiso = GM.DM.mapStat.coinReq[3];
        CTUM.coinUnlockZipang = GM.DM.mapStat.coinReq[4];
        CTUM.coinUnlockBruskovia = GM.DM.mapStat.coinReq[5];

        // Adds up all six map scores into a long. The total, not any single map's score, is
        // checked against every scoreReq below.
        long score = 0;
        for (int i = 0; i < 6; i++){
            score += GM.DM.mapStat.score[i];
        }


        // This can only unlock, never relock. For example, with scores summing to 150 and
        // scoreReq[1] = 120, Burai opens even if locked[1] is still true.
        for (int i = 0; i < 6; i++){
            if (score >= GM.DM.mapStat.scoreReq[i]){
                switch (i){ 
                    case 0:
                        unlockPupitara = true;
                        break;
                    case 1:
                        unlockBurai = true;
                        break;
                    case 2:
                        unlockFreedomia = true;
                        break;
                    case 3:
                        unlockParaiso = true;
                        break;
                    case 4:
                        unlockZipang = true;
                        break;
                    case 5:
                        unlockBruskovia = true;
                        break;
                }
            }            
        }

        // Both daily-login paths run only after the unlock flags are final. That order matters
        // because GenerateDailyKill sizes its victim pool from those flags.
        if (Social.localUser.authenticated){
            // GM.strArr[0] is compared as a dd/MM/yyyy string. The popup opens if it equals the
            // stored login date or if the stored date is the marker "first".
            if (GM.strArr[0] == GM.DM.loginDate || GM.DM.loginDate == "first"){
                print(GM.strArr[0] + "==" + GM.DM.loginDate);
                dailyLogin = Instantiate(GM.AM.PopDailyLogin, new Vector3(0, 0, -9), Quaternion.identity) as GameObject;
                dailyLogin.name = "DailyLogin";
                // Replaces the "first" marker with today's date before Init, so the popup never
                // receives that marker.
                if (GM.DM.loginDate == "first"){
                    GM.DM.loginDate = DateTime.Now.ToString("dd/MM/yyyy");
                }
                GenerateDailyKill();
                dailyLogin.GetComponent<DailyLoginBonus>().Init(GM.DM.loginDate, GM.DM.loginStreak);
            }
            else if (GM.strArr.Length > 2){
                DateTime currentDate = DateTime.ParseExact(GM.strArr[0], "dd/MM/yyyy", null);
                DateTime lastLoginDate = DateTime.ParseExact(GM.DM.loginDate, "dd/MM/yyyy", null);
                // Only a gap of two or more whole days gets through. A gap of exactly one day ends
                // the path with no popup and no new targets.
                if ((currentDate - lastLoginDate).Days > 1){
                    // Writes straight to PlayerPrefs under the keys "LoginDate" and "LoginStreak",
                    // and passes today's date with a streak of 0 to the popup.
                    PlayerPrefs.SetString("LoginDate", DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
                    PlayerPrefs.SetInt("LoginStreak", 0);
                    dailyLogin = Instantiate(GM.AM.PopDailyLogin, new Vector3(0, 0, -9), Quaternion.identity) as GameObject;
                    dailyLogin.name = "DailyLogin";
                    dailyLogin.GetComponent<DailyLoginBonus>().Init(DateTime.Now.ToString("dd/MM/yyyy"), 0);
                    GenerateDailyKill();
                }
            }
        }

        // Runs after any new targets are drawn, so the slots show the fresh idx_mission and
        // count_mission values.
        ShowDailyKillVictim();

        // ShowNumberController must be on the same GameObject, because GetComponent here only
        // searches this object.
        SC = GetComponent<ShowNumberController>();
        SC.ShowScoreReqMap();
        SC.ShowScoreReqCoinMap();

        // Hidden at start. From then on, Update shows scoreMap only while numberSelectMenuMap is
        // 1.
        scoreMap.SetActive(false);
        ComingSoon.SetActive(false);
    }

    /// <summary>
    /// Signed-in players see five daily targets with their remaining counts. Otherwise, notifDL is
    /// shown and every slot is made fully transparent rather than disabled.
    /// </summary>
    private void ShowDailyKillVictim()
    {
        if (Social.localUser.authenticated)
        {
            for (int i = 0; i < 5; i++)
            {
                notifDL.SetActive(false);
                sprVicDaily[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                sprCountVic[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                sprKali[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // idx_mission[i] picks the portrait directly from allSprVictim, so each stored
                // index must be within that array.
                sprVicDaily[i].GetComponent<SpriteRenderer>().sprite = allSprVictim[GM.DM.idx_mission[i]];

                // Each target needs 5 kills. For example, count_mission[i] = 3 gives 2 and shows
                // numberSpr[2]. Counts above 5 are clamped so the digit stops at 0.
                int remainingKill = 5 - GM.DM.count_mission[i];
                if (remainingKill < 0)
                {
                    remainingKill = 0;
                }
                sprCountVic[i].GetComponent<SpriteRenderer>().sprite = numberSpr[remainingKill];
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                notifDL.SetActive(true);
                sprVicDaily[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                sprCountVic[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                sprKali[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }
    }

    /// <summary>
    /// Draws new daily targets at random from the victim indices allowed by the furthest unlocked
    /// map. It resets every count to 0 and saves through GM.DKillSave.
    /// </summary>
    private void GenerateDailyKill()
    {
        List<int> allVictimLevel = new List<int>();
        // Checked from the furthest map down, so only the highest unlocked map decides the pool
        // size. The limits line up with Update's sprite blocks: Burai (map 1) allows 0 to 19,
        // whose top end is case 1's 8 to 19, and Bruskovia allows 0 to 62.
        if (unlockBruskovia)
        {
            for (int i = 0; i < 63; i++)
            {
                allVictimLevel.Add(i);
            }
        }
        else if (unlockZipang)           
        {
            for (int i = 0; i < 57; i++)
            {
                allVictimLevel.Add(i);
            }
        }
        else if (unlockParaiso)
        {
            for (int i = 0; i < 45; i++)
            {
                allVictimLevel.Add(i);
            }
        }
        else if (unlockFreedomia)
        {
            for (int i = 0; i < 33; i++)
            {
                allVictimLevel.Add(i);
            }
        }
        else if (unlockBurai)
        {
            for (int i = 0; i < 20; i++)
            {
                allVictimLevel.Add(i);
            }
        }
        else
        {
            // With only Pupitara open, the pool is 0 to 7, the same block Update's default case
            // shows.
            for (int i = 0; i < 8; i++)
            {
                allVictimLevel.Add(i);
            }
        }


        // Draws without replacement. Each picked index is removed, so no two targets match.
        // count_mission.Length must not exceed the pool size, because the smallest pool has 8
        // entries.
        for (int i = 0; i < GM.DM.count_mission.Length; i++)
        {
            GM.DM.count_mission[i] = 0;
            GM.DM.idx_mission[i] = allVictimLevel[UnityEngine.Random.Range(0, allVictimLevel.Count)];
            // Remove deletes the matching value. That value is unique in the list, so exactly the
            // drawn entry goes.
            allVictimLevel.Remove(GM.DM.idx_mission[i]);
        }

        // Saves the new targets and zeroed counts, so they persist across scenes.
        GM.DKillSave();
    }

       // Update is called once per frame
    void Update() {
        // Runs before the cas block below assigns numberSelectMenuMap, so the background uses the
        // value set in the previous frame, or the inspector value on the first frame.
        sr.sprite = bgAreaSelect[numberSelectMenuMap];

        if (numberSelectMenuMap == 1){
            scoreMap.SetActive(true);
        }
        else{
            scoreMap.SetActive(false);
        }

        // Rewrites the preview slots every frame from chooseNextMap. Blocks with fewer than 12
        // victims disable the unused trailing slots, so sprites left from a larger block do not
        // stay visible.
        switch (chooseNextMap) { 
            // Eight victims, allSprVictim 0 to 7. Slots 8 to 11 are switched off.
            default:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[0];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[1];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[2];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[3];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[4];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[5];
                sprVictim[6].GetComponent<SpriteRenderer>().sprite = allSprVictim[6];
                sprVictim[7].GetComponent<SpriteRenderer>().sprite = allSprVictim[7];
                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[6].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = true;

                sprVictim[8].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = false;
                break;

            case 1:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[8];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[9];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[10];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[11];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[12];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[13];
                sprVictim[6].GetComponent<SpriteRenderer>().sprite = allSprVictim[14];
                sprVictim[7].GetComponent<SpriteRenderer>().sprite = allSprVictim[15];
                sprVictim[8].GetComponent<SpriteRenderer>().sprite = allSprVictim[16];
                sprVictim[9].GetComponent<SpriteRenderer>().sprite = allSprVictim[17];
                sprVictim[10].GetComponent<SpriteRenderer>().sprite = allSprVictim[18];
                sprVictim[11].GetComponent<SpriteRenderer>().sprite = allSprVictim[19];

                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[6].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[8].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = true;

                break;

            case 2:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[20];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[21];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[22];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[23];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[24];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[25];
                sprVictim[6].GetComponent<SpriteRenderer>().sprite = allSprVictim[26];
                sprVictim[7].GetComponent<SpriteRenderer>().sprite = allSprVictim[27];
                sprVictim[8].GetComponent<SpriteRenderer>().sprite = allSprVictim[28];
                sprVictim[9].GetComponent<SpriteRenderer>().sprite = allSprVictim[29];
                sprVictim[10].GetComponent<SpriteRenderer>().sprite = allSprVictim[30];
                sprVictim[11].GetComponent<SpriteRenderer>().sprite = allSprVictim[31];

                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[6].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[8].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = true;

                break;

            // Starts at allSprVictim 33, so index 32 is not shown by any case.
            case 3:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[33];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[34];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[35];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[36];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[37];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[38];
                sprVictim[6].GetComponent<SpriteRenderer>().sprite = allSprVictim[39];
                sprVictim[7].GetComponent<SpriteRenderer>().sprite = allSprVictim[40];
                sprVictim[8].GetComponent<SpriteRenderer>().sprite = allSprVictim[41];
                sprVictim[9].GetComponent<SpriteRenderer>().sprite = allSprVictim[42];
                sprVictim[10].GetComponent<SpriteRenderer>().sprite = allSprVictim[43];
                sprVictim[11].GetComponent<SpriteRenderer>().sprite = allSprVictim[44];

                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[6].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[8].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = true;

                break;

            case 4:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[45];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[46];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[47];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[48];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[49];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[50];
                sprVictim[6].GetComponent<SpriteRenderer>().sprite = allSprVictim[51];
                sprVictim[7].GetComponent<SpriteRenderer>().sprite = allSprVictim[52];
                sprVictim[8].GetComponent<SpriteRenderer>().sprite = allSprVictim[53];
                sprVictim[9].GetComponent<SpriteRenderer>().sprite = allSprVictim[54];
                sprVictim[10].GetComponent<SpriteRenderer>().sprite = allSprVictim[55];
                sprVictim[11].GetComponent<SpriteRenderer>().sprite = allSprVictim[56];


                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[6].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[8].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = true;

                break;

            // Only six victims, 57 to 62. Slots 6 to 11 are disabled.
            case 5:
                sprVictim[0].GetComponent<SpriteRenderer>().sprite = allSprVictim[57];
                sprVictim[1].GetComponent<SpriteRenderer>().sprite = allSprVictim[58];
                sprVictim[2].GetComponent<SpriteRenderer>().sprite = allSprVictim[59];
                sprVictim[3].GetComponent<SpriteRenderer>().sprite = allSprVictim[60];
                sprVictim[4].GetComponent<SpriteRenderer>().sprite = allSprVictim[61];
                sprVictim[5].GetComponent<SpriteRenderer>().sprite = allSprVictim[62];

                sprVictim[0].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[1].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[2].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[3].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[4].GetComponent<SpriteRenderer>().enabled = true;
                sprVictim[5].GetComponent<SpriteRenderer>().enabled = true;

                sprVictim[6].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[7].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[8].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[9].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[10].GetComponent<SpriteRenderer>().enabled = false;
                sprVictim[11].GetComponent<SpriteRenderer>().enabled = false;

                break;
        }

        // Each state sets the background index, the button set, and whether the mini-map overview
        // or the scrolling map is active. The three indices 0, 1 and 2 match bgAreaSelect.
        if (cas == ChooseAreaSelect.AllAreaSelect){
            numberSelectMenuMap = 0;
            btnBack.SetActive(true);
            btnSetting.SetActive(true);
            btnNext.SetActive(false);
            btnUnlock.SetActive(false);
            ComingSoon.SetActive(false);

            allMiniMap.SetActive(true);
            allScrollMap.SetActive(false);
        }
        else if (cas == ChooseAreaSelect.AreaUnlock){
            numberSelectMenuMap = 1;
            btnBack.SetActive(true);
            btnSetting.SetActive(true);
            btnNext.SetActive(true);
            btnUnlock.SetActive(false);
            ComingSoon.SetActive(false);

            allScrollMap.SetActive(true);
            allMiniMap.SetActive(false);

            // Only the scrolling-map states check the map in view. The overview state keeps its
            // cas until ClickMiniMap changes it.
            CheckLockUnlockMap();
        }

        else if (cas == ChooseAreaSelect.AreaLock){
            numberSelectMenuMap = 2;
            btnBack.SetActive(true);
            btnSetting.SetActive(true);
            btnNext.SetActive(false);
            btnUnlock.SetActive(true);

            allScrollMap.SetActive(true);
            allMiniMap.SetActive(false);

            CheckLockUnlockMap();
        }

            // Both run every frame in all states. Any cas that ClickMiniMap sets here takes effect
            // in the button block on the next frame.
            ClickMiniMap();
            LockAndUnLock();
    }

    /// <summary>
    /// Sets cas from the unlock flag of the map SM currently shows. Case 0 has no locked branch,
    /// because Start always sets unlockPupitara to true.
    /// </summary>
    public void CheckLockUnlockMap(){
        switch (SM.numberOfMap) { 
            case 0:
                if (unlockPupitara) { 
                    cas = ChooseAreaSelect.AreaUnlock;                    
                }
            break;
            case 3:
                if (unlockParaiso){
                    cas = ChooseAreaSelect.AreaUnlock;

                    // Counts down by frame time while this unlocked map is in view. For example, a
                    // timer of 2 keeps textUnlockBigMap shown for about 120 frames at 60 fps. No
                    // code in this class refills it, so after it runs out the text stays hidden
                    // for this map.
                    if (DSU.timeUnlockBigMapParaiso > 0){
                        DSU.timeUnlockBigMapParaiso -= Time.deltaTime;
                        textUnlockBigMap.SetActive(true);
                    }
                    else{
                        textUnlockBigMap.SetActive(false);
                    }
                }
                else{
                    cas = ChooseAreaSelect.AreaLock;
                }
            break;

            case 2:
                if (unlockFreedomia){
                    cas = ChooseAreaSelect.AreaUnlock;

                    if (DSU.timeUnlockBigMapFreedomia > 0){
                        DSU.timeUnlockBigMapFreedomia -= Time.deltaTime;
                        textUnlockBigMap.SetActive(true);
                    }
                    else{
                        textUnlockBigMap.SetActive(false);
                    }
                }
                else{
                    cas = ChooseAreaSelect.AreaLock;
                }
            break;

            case 1:
                if (unlockBurai){
                    cas = ChooseAreaSelect.AreaUnlock;

                    if (DSU.timeUnlockBigMapBurai > 0){
                        DSU.timeUnlockBigMapBurai -= Time.deltaTime;
                        textUnlockBigMap.SetActive(true);
                    }
                    else{
                        textUnlockBigMap.SetActive(false);
                    }
                }
                else{
                    cas = ChooseAreaSelect.AreaLock;
                }
            break;

            case 4:
                if (unlockZipang){
                    cas = ChooseAreaSelect.AreaUnlock;
                    // Also runs ClickMiniMap here, so a pending click can change cas and
                    // SM.numberOfMap partway through this check.
                    ClickMiniMap();

                    if (DSU.timeUnlockBigMapZipang > 0){
                        DSU.timeUnlockBigMapZipang -= Time.deltaTime;
                        textUnlockBigMap.SetActive(true);
                    }
                    else{
                        textUnlockBigMap.SetActive(false);
                    }
                }
                else{
                    cas = ChooseAreaSelect.AreaLock;
                }
            break;

            case 5:
                if (unlockBruskovia){
                    cas = ChooseAreaSelect.AreaUnlock;

                    if (DSU.timeUnlockBigMapBrukovia > 0){
                        DSU.timeUnlockBigMapBrukovia -= Time.deltaTime;
                        textUnlockBigMap.SetActive(true);
                    }
                    else{
                        textUnlockBigMap.SetActive(false);
                    }
                }
                else{
                    cas = ChooseAreaSelect.AreaLock;
                }
            break;
        }
        
    }

    /// <summary>
    /// Runs every frame and mirrors the five lockable maps' flags onto their overlay, requirement
    /// and name objects. A flag that changes during play shows the next time Update runs.
    /// </summary>
    private void LockAndUnLock() {

        if (unlockParaiso){
            BB.BBParaiso.SetActive(false);
            RM.ReqParaiso.SetActive(false);
            NM.nameParaiso.SetActive(true);
        }
        else {
            BB.BBParaiso.SetActive(true);
            RM.ReqParaiso.SetActive(true);
            NM.nameParaiso.SetActive(false);
        }

        if (unlockFreedomia){
            BB.BBFredomia.SetActive(false);
            RM.ReqFreedomia.SetActive(false);
            NM.nameFreedomia.SetActive(true);
        }
        else{
            BB.BBFredomia.SetActive(true);
            RM.ReqFreedomia.SetActive(true);
            NM.nameFreedomia.SetActive(false);
        }

        if (unlockBurai){
            BB.BBBurai.SetActive(false);
            RM.ReqBurai.SetActive(false);
            NM.nameBurai.SetActive(true);
        }
        else{
            BB.BBBurai.SetActive(true);
            RM.ReqBurai.SetActive(true);
            NM.nameBurai.SetActive(false);
        }

        if (unlockZipang){
            BB.BBZipang.SetActive(false);
            RM.ReqZipang.SetActive(false);
            NM.nameZipang.SetActive(true);
        }
        else{
            BB.BBZipang.SetActive(true);
            RM.ReqZipang.SetActive(true);
            NM.nameZipang.SetActive(false);
        }

        if (unlockBruskovia){
            BB.BBBruskovia.SetActive(false);
            RM.ReqBruskovia.SetActive(false);
            NM.nameBruskovia.SetActive(true);
        }
        else{
            BB.BBBruskovia.SetActive(true);
            RM.ReqBruskovia.SetActive(true);
            NM.nameBruskovia.SetActive(false);
        }
    }

    /// <summary>
    /// Handles one-shot clicks on the mini maps. For each raised flag, it sets cas from that map's
    /// unlock state, clears the flag, points SM at the map, refreshes its score display and moves
    /// the scrolling map to its stored x. If several flags are raised in one frame, the later
    /// blocks win, and Bruskovia is checked last.
    /// </summary>
    private void ClickMiniMap() {
        // The flag is cleared only when the map is unlocked. Start always unlocks Pupitara, so in
        // practice it is cleared on the first pass.
        if (clickPuspitara) {
            if (unlockPupitara){
                cas = ChooseAreaSelect.AreaUnlock;
                clickPuspitara = false;
            }
            SM.numberOfMap = 0;
            SC.ShowScoreMap(0);
            allScrollMap.transform.localPosition = new Vector3(xPosPupitara, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
        }

        if (clickParaiso) {
            if (unlockParaiso){
                cas = ChooseAreaSelect.AreaUnlock;
                clickParaiso = false;
            }
            else{
                cas = ChooseAreaSelect.AreaLock;
                clickParaiso = false;
            }
            SC.ShowScoreMap(3);
            SM.numberOfMap = 3;
            // Moves to xPosBurai rather than xPosParaiso. The Burai block below uses xPosParaiso
            // in turn.
            allScrollMap.transform.localPosition = new Vector3(xPosBurai, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
        }

        if (clickFreedomia){
            if (unlockFreedomia){
                cas = ChooseAreaSelect.AreaUnlock;
                clickFreedomia = false;
            }
            else{
                cas = ChooseAreaSelect.AreaLock;
                clickFreedomia = false;
            }
            // SM.numberOfMap uses the same indices as GM.DM.mapStat, so the next
            // CheckLockUnlockMap call reads this map's flag.
            SM.numberOfMap = 2;
            SC.ShowScoreMap(2);
            allScrollMap.transform.localPosition = new Vector3(xPosFreedomia, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
        }
        
        if (clickBurai) {
            if (unlockBurai) {
                cas = ChooseAreaSelect.AreaUnlock;
                clickBurai = false;
            }
            else{
                cas = ChooseAreaSelect.AreaLock;
                clickBurai = false;
            }
            SM.numberOfMap = 1;
            SC.ShowScoreMap(1);
            allScrollMap.transform.localPosition = new Vector3(xPosParaiso, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
        }

        if (clickZipang) {
            if (unlockZipang) {
                cas = ChooseAreaSelect.AreaUnlock;
                clickZipang = false;
            }
            else {
                cas = ChooseAreaSelect.AreaLock;
                clickZipang = false;
            }
            SM.numberOfMap = 4;
            SC.ShowScoreMap(4);
            allScrollMap.transform.localPosition = new Vector3(xPosZipang, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
           
        }

        if (clickBruskovia) {
            if (unlockBruskovia){
                cas = ChooseAreaSelect.AreaUnlock;
                clickBruskovia = false;
            }
            else{
                cas = ChooseAreaSelect.AreaLock;
                clickBruskovia = false;
            }
            SM.numberOfMap = 5;
            SC.ShowScoreMap(5);
            allScrollMap.transform.localPosition = new Vector3(xPosBruskovia, allScrollMap.transform.localPosition.y, allScrollMap.transform.localPosition.z);
        }
    }
}
