/*
 * Keeps one persistent game object that runs scene changes, audio, Google Play Games sign-in and
 * achievements, OpenIAB coin purchases, and PlayerPrefs save data. Start begins a web download and
 * calls Init, which activates Play Games, starts sign-in and configures the store. The sign-in
 * callback calls InitLocalData whether sign-in succeeds or fails, and that method creates or loads
 * settings, scores, coins and missions into DM. The coin total is paired with an MD5 string in
 * md5Checker, and the sum of map scores with a spelled-out total in jumlah_score; save paths
 * compare these first, and a mismatch leads to PenaltyHack. Update runs a scene state machine
 * driven by changeScene and nextState.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using GooglePlayGames;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// The four store product IDs. PurchaseCoin, QueryInventory and OnConsumePurchaseSucceeded must
	/// use the same strings, because the consume handler switches on the SKU to decide how many
	/// coins to credit.
	/// </summary>
	private const string SKU_GOOGLE_IAP_30 = "eltaro_coin_30";
	private const string SKU_GOOGLE_IAP_150 = "eltaro_coin_150";
	private const string SKU_GOOGLE_IAP_300 = "eltaro_coin_300";
	private const string SKU_GOOGLE_IAP_600 = "eltaro_coin_600";
	/// <summary>
	/// Passed to OpenIAB in Init as the key for the Google store entry.
	/// </summary>
	private string GOOGLE_PK = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public AssetsManager AM;
	public DataManager DM;
	/// <summary>
	/// Update casts these values to int for SceneManager.LoadScene, so their order must match the
	/// scene build indices. NONE has no case in Update, so no transition runs from it.
	/// </summary>
	public enum SceneState{SPLASH, TUTORIAL, MAIN_MENU, MAP_SELECT, COSTUME_SELECT, INGAME, OPENING_SCENE, NONE};
	/// <summary>
	/// playMusic and getMusicName index musicList by this enum, so musicList must hold its clips in
	/// exactly this order.
	/// </summary>
	public enum NameMusic { GameOver, Ingame1, IngameBoss1, MainTittle, Ingame2, Ingame3, Ingame4, Ingame5, Ingame6 }
	/// <summary>
	/// playSFX indexes sfx by this enum's int value, so any new member needs a matching clip at the
	/// same position in sfx.
	/// </summary>
	public enum NameAudio { ArmoredCar, BigExplosion, ButtonPush, Dash, Hack, HitBullet, HitCone, HitDrum, MedExplosion, MissileLaunch, MissileLoad, MobilMissile, PoliceCar, HitPolice, RageLvl1Hack, RageLvl2Hack, Roll, SmallExplosion, ThrowGrenade, TransformRage1, TransformRage2, HitPolice2, Dash2, KADEKSIAH, WARNING, PowerUP, Jetpack, Sandstorm, Drone, ROBOTMOVE, Rainstorm, BossJap4, LaserDrone,RunningGrenade,Motor,LaserBig,SnowStorm,SHOCK }
	/// <summary>
	/// Records which coin pack PurchaseCoin last requested.
	/// </summary>
	private enum Pstate { COIN_30, COIN_150, COIN_300, COIN_600};
	
	/// <summary>
	/// Each member has a case in DoAchievementUnlock, which maps it to a PlayerPrefs flag and a
	/// Social achievement ID.
	/// </summary>
	public enum Achievement
	{
		achievement_10_cones, 
		achievement_100_victims, 
		achievement_50_victims, 
		achievement_first_blood, 
		achievement_first_boss, 
		achievement_10_barrels, 
		achievement_25_bosses, 
		achievement_endless_running,
		achievement_unleash_the_beast,
		achievement_50_bosses,
		achievement_eltaro_forever,
		achievement_300_victims,
		achievement_500_victims,
		achievement_1000_victims,
		achievement_5000_victims,
		achievement_10000_victims,
		achievement_50000_victims,
		achievement_100000_victims,
		achievement_500000_victims,
		achievement_1000000_victims,
		achievement_100_bosses,
		achievement_500_bosses,
		achievement_1000_bosses
	}
	
	/// <summary>
	/// gameState is the scene currently loaded. Other scripts set nextState and then raise
	/// changeScene; Update loads the target on the next frame and clears changeScene.
	/// </summary>
	public SceneState gameState;
	public SceneState nextState;
	public bool changeScene;
	public bool pauseGame;
	/// <summary>
	/// InitLocalData only ever sets these flags to true, and SaveLocalSetting writes them back.
	/// Update applies muteMusic to the music volume each frame, and muteSFX blocks all output from
	/// playSFX.
	/// </summary>
	public bool muteMusic;
	public bool muteSFX;
	public bool muteVibration;
	public CostumeController.CostumeAnim costume;
	
    /// <summary>
    /// True from the moment SignIn starts authentication until its callback runs.
    /// </summary>
    public bool  mWaitingForAuth = false;
    /// <summary>
    /// playSFX routes some sounds to these shared sources: slash sounds go to audioSlash, Roll and
    /// Dash to their own sources, explosions to audioExplosion, and missile, grenade and police
    /// hits to audioShot. Every other sound plays on the emitter.
    /// </summary>
    public AudioSource audioSlash;
    public AudioSource audioDash;
    public AudioSource audioRoll;
    public AudioSource audioExplosion;
    public AudioSource audioShot;
	
	public AudioClip[] sfx;
	public AudioClip[] musicList;
	public AudioSource music;
	
	private GameObject popQuit;
	/// <summary>
	/// The spelled-out form, from NumberToWords, of the expected sum of all map scores.
	/// SaveLocalDataMap and PostToLeaderBoard act normally only when it equals the words for the
	/// value they are given.
	/// </summary>
	private string jumlah_score;
	
	private Pstate Purchase_State;
	
	/// <summary>
	/// The pieces of the text fetched by getTime, split on '='.
	/// </summary>
	public string[] strArr;
	
	/// <summary>
	/// OnConsumePurchaseSucceeded sets this to true after any consumption, whether the SKU is known
	/// or not; nothing in this class resets it.
	/// </summary>
	public bool finished_purchase;
	
	/// <summary>
	/// Md5Sum of the coin total that DM.totalCoin is expected to hold. PurchaseCoin sets it to the
	/// total after the pack is credited, InitLocalData loads it from "SC_COIN", and SaveCoin writes
	/// coins only while it matches. Any code that changes DM.totalCoin must refresh it, or the next
	/// check calls PenaltyHack.
	/// </summary>
	public string md5Checker;
	
	/// <summary>
	/// Holds the Md5Sum of each map's score string. Init allocates six slots, so the map loops that
	/// index it assume at most six maps.
	/// </summary>
	public string[] scoreChecker;
	
	private GameObject popUpConfirm;
	private GameObject popUpIM;
	public int buy_rage;
	
    /// <summary>
    /// Downloads a short text, splits it on '=' into strArr, and trims the first part and, when
    /// there are more than two parts, the third. The second part is left as received. If the text
    /// contains no '=', strArr has a single element.
    /// </summary>
    private IEnumerator getTime()
    {
        WWW www = new WWW("http://studio.example/checktime.php");   
        yield return www;
        strArr=www.text.Split('=');
        strArr[0] = strArr[0].Trim();
        if (strArr.Length > 2)
            strArr[2] = strArr[2].Trim();
    }

    /// <summary>
    /// getTime runs as a coroutine, so Init runs in the same frame without waiting for the
    /// download.
    /// </summary>
    void Start () 
	{
		StartCoroutine("getTime");
		Init ();

	}
	/// <summary>
	/// Subscribes the six store handlers before Start calls OpenIAB.init, so the first store
	/// callbacks find them. OnDestroy removes the same six.
	/// </summary>
	void Awake()
	{

        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
        
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		
	}
	
	/// <summary>
	/// Allocates scoreChecker, which InitLocalData writes into from the sign-in callback, so Init
	/// must run before any local data is loaded. If the user is already authenticated, SignIn does
	/// nothing, and InitLocalData is not called on this path. DontDestroyOnLoad keeps this object
	/// and its DM and AM references alive across the scene loads done in Update.
	/// </summary>
	public void Init()
	{
		DM.newGamePlus=false;
		scoreChecker = new string[6];
		
		// Forces a fullscreen 854 by 480 resolution on every launch.
		Screen.SetResolution(854, 480, true);
		////SIGN ANDROID
		PlayGamesPlatform.Activate();
		SignIn();
		
		// The store skips the inventory check at setup and verifies SKUs. Discovery times out
		// after 10 s and inventory checks after 20 s. Only the Google store is offered and
		// preferred, with GOOGLE_PK as its key.
		OnePF.Options options = new OnePF.Options ();
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKUS;
		options.prefferedStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE,};
		options.availableStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE,};
		options.storeKeys = new Dictionary<string, string>
		{ 
			{ OnePF.OpenIAB_Android.STORE_GOOGLE	, GOOGLE_PK },
		};
		options.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
		
		OnePF.OpenIAB.init(options);
		DontDestroyOnLoad(transform.gameObject);
	
	}
	////PURCHASE ANDROID///////////////////////////////
	public void PurchaseCoin(int amount=30)
	{
		
		// Only the amounts 30, 150, 300 and 600 start a purchase; any other amount does nothing.
		// Each branch stores the hash of the total after crediting the pack, including its bonus:
		// 150 gives 165 coins, 300 gives 345 and 600 gives 720. Example: with 100 coins, buying
		// 150 stores Md5Sum("265"). OnConsumePurchaseSucceeded later adds 165 and hashes "265" to
		// compare.
		if(amount == 30)
		{
			OnePF.OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_30, string.Empty);
			Purchase_State = Pstate.COIN_30;
			md5Checker=Md5Sum(""+(DM.totalCoin+30));
		}
		else if(amount == 150)
		{
			OnePF.OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_150, string.Empty);
			Purchase_State = Pstate.COIN_150;
			md5Checker=Md5Sum(""+(DM.totalCoin+(150+15)));
		}
		else if(amount == 300)
		{
			OnePF.OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_300, string.Empty);
			Purchase_State = Pstate.COIN_300;
			md5Checker=Md5Sum(""+(DM.totalCoin+(300+45)));
		}
		else if(amount == 600)
		{
			OnePF.OpenIAB.purchaseProduct (SKU_GOOGLE_IAP_600, string.Empty);
			Purchase_State = Pstate.COIN_600;
			md5Checker=Md5Sum(""+(DM.totalCoin+(600+120)));
		}
	}
	
	/// <summary>
	/// Asks the store which of the four coin products the user still owns;
	/// OnQueryInventorySucceeded then consumes each one it finds.
	/// </summary>
	public void QueryInventory()
	{
		OnePF.OpenIAB.queryInventory (new string[]{ SKU_GOOGLE_IAP_30, SKU_GOOGLE_IAP_150, SKU_GOOGLE_IAP_300, SKU_GOOGLE_IAP_600});
	}
	
	/// <summary>
	/// Starts consumption for each owned coin product. Each consumption then reaches
	/// OnConsumePurchaseSucceeded, which credits the coins and compares against whatever md5Checker
	/// holds at that moment.
	/// </summary>
	void OnQueryInventorySucceeded (OnePF.Inventory inventory)
	{
        OnePF.Purchase sampleSkuPurchase = inventory.GetPurchase(SKU_GOOGLE_IAP_30);
        bool isValidPurchase = (sampleSkuPurchase != null && VerifyDeveloperPayload(sampleSkuPurchase.DeveloperPayload));
        if (isValidPurchase)
        {
            OnePF.OpenIAB.consumeProduct(inventory.GetPurchase(SKU_GOOGLE_IAP_30));
        }
        
        OnePF.Purchase sampleSkuPurchase2 = inventory.GetPurchase(SKU_GOOGLE_IAP_150);
        bool isValidPurchase2 = (sampleSkuPurchase2 != null && VerifyDeveloperPayload(sampleSkuPurchase2.DeveloperPayload));
        if (isValidPurchase2)
        {
            OnePF.OpenIAB.consumeProduct(inventory.GetPurchase(SKU_GOOGLE_IAP_150));
        }
        
        OnePF.Purchase sampleSkuPurchase3 = inventory.GetPurchase(SKU_GOOGLE_IAP_300);
        bool isValidPurchase3 = (sampleSkuPurchase3 != null && VerifyDeveloperPayload(sampleSkuPurchase3.DeveloperPayload));
        if (isValidPurchase3)
        {
            OnePF.OpenIAB.consumeProduct(inventory.GetPurchase(SKU_GOOGLE_IAP_300));
        }
        
        OnePF.Purchase sampleSkuPurchase4 = inventory.GetPurchase(SKU_GOOGLE_IAP_600);
        bool isValidPurchase4 = (sampleSkuPurchase4 != null && VerifyDeveloperPayload(sampleSkuPurchase4.DeveloperPayload));
        if (isValidPurchase4)
        {
            OnePF.OpenIAB.consumeProduct(inventory.GetPurchase(SKU_GOOGLE_IAP_600));
        }
    }
    /// <summary>
    /// Returns true for every payload, so every purchase that reaches these checks is consumed.
    /// </summary>
    bool VerifyDeveloperPayload (string developerPayload)
    {
        return true;
    }
	
	/// <summary>
	/// Errors from the inventory query are ignored.
	/// </summary>
	void OnQueryInventoryFailed (string error)
	{
	}
	
	/// <summary>
	/// A successful purchase is consumed at once; the coins are credited only later, in
	/// OnConsumePurchaseSucceeded.
	/// </summary>
	void OnPurchaseSucceded (OnePF.Purchase purchase)
	{
		if (VerifyDeveloperPayload(purchase.DeveloperPayload)) 
		{
            OnePF.OpenIAB.consumeProduct(purchase);
		}
	}
	/// <summary>
	/// Purchase failures are ignored, so finished_purchase stays as it was.
	/// </summary>
	void OnPurchaseFailed (int errorCode, string error)
	{
	}
	
	/// <summary>
	/// Adds the pack's coins to DM.totalCoin in memory and checks the new total against md5Checker;
	/// a mismatch calls PenaltyHack. Coins are not written to PlayerPrefs here, since SaveCoin does
	/// that. An unknown SKU only logs a warning but still sets finished_purchase.
	/// </summary>
	void OnConsumePurchaseSucceeded (OnePF.Purchase purchase)
	{
		switch (purchase.Sku) 
		{
		case SKU_GOOGLE_IAP_30:
			DM.totalCoin+=30;
                if(md5Checker!=Md5Sum(""+DM.totalCoin))
                    PenaltyHack();
			break;			
		case SKU_GOOGLE_IAP_150:
			DM.totalCoin+=165;
                if(md5Checker!=Md5Sum(""+DM.totalCoin))
                    PenaltyHack();
			break;			
		case SKU_GOOGLE_IAP_300:
			DM.totalCoin+=345;
                if(md5Checker!=Md5Sum(""+DM.totalCoin))
                    PenaltyHack();
			break;			
		case SKU_GOOGLE_IAP_600:
			DM.totalCoin+=720;
                if(md5Checker!=Md5Sum(""+DM.totalCoin))
                    PenaltyHack();
			break;			
		default:
			Debug.LogWarning ("Unknown SKU: " + purchase.Sku);
			break;
		}
		finished_purchase=true;
	}
	
	void OnConsumePurchaseFailed (string error)
	{
	}
	
	/// <summary>
	/// Unsubscribes exactly the handlers that Awake added.
	/// </summary>
	void OnDestroy()
	{
		OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
		
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		
		OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
	}
	
	/// <summary>
	/// Writes each hash byte in base 16 without a leading zero and then right-pads it with '*'. So
	/// byte 10 becomes "a*" rather than "0a", while byte 255 becomes "ff". The 16 bytes always give
	/// 32 characters, so the final PadRight changes nothing. The stored checks in "SC_COIN" and
	/// "ScMap{i}Ck" match only strings made by this method.
	/// </summary>
	public string Md5Sum(string strToEncrypt)
	{
			UTF8Encoding ue = new UTF8Encoding();
			byte[] bytes = ue.GetBytes(strToEncrypt);
			
			// hash bytes
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] hashBytes = md5.ComputeHash(bytes);
			
			// Convert the hash bytes to a string (base 16)
			string hashString = "";
			
			for (int i = 0; i < hashBytes.Length; i++)
			{
				hashString += System.Convert.ToString(hashBytes[i], 16).PadRight(2, '*');
			}
			
			return hashString.PadRight(32, '*');
	}
	
	/// <summary>
	/// If the "EltaRoSecond" key is missing, this is treated as a first run: every default is
	/// written and then read back into DM. Otherwise everything is loaded from PlayerPrefs. The
	/// method runs from the sign-in callback, and runs again whenever a later SignIn call
	/// completes.
	/// </summary>
	public void InitLocalData()
	{
		if(!PlayerPrefs.HasKey("EltaRoSecond"))
		{
			PlayerPrefs.SetString("EltaRoSecond", "Second Release");
			PlayerPrefs.SetInt("Vibrate", 1);
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.SetInt("SFX", 1);
			
			PlayerPrefs.SetInt("Map0" , 1);
			PlayerPrefs.SetString("ScoreMap0" , "0");
			// Each map starts with score "0" and the matching hash, and only Map0 starts unlocked.
			scoreChecker[0]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap0Ck", scoreChecker[0]);
			
			PlayerPrefs.SetInt("Map1" , 0);
			PlayerPrefs.SetString("ScoreMap1" , "0");
			scoreChecker[1]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap1Ck", scoreChecker[1]);
			
			PlayerPrefs.SetInt("Map2" , 0);
			PlayerPrefs.SetString("ScoreMap2" , "0");
			scoreChecker[2]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap2Ck", scoreChecker[2]);
			
			PlayerPrefs.SetInt("Map3" , 0);
			PlayerPrefs.SetString("ScoreMap3" , "0");
			scoreChecker[3]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap3Ck", scoreChecker[3]);
			
			PlayerPrefs.SetInt("Map4" , 0);
			PlayerPrefs.SetString("ScoreMap4" , "0");
			scoreChecker[4]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap4Ck", scoreChecker[4]);
			
			PlayerPrefs.SetInt("Map5" , 0);
			PlayerPrefs.SetString("ScoreMap5" , "0");
			scoreChecker[5]=Md5Sum("0");
			PlayerPrefs.SetString("ScMap5Ck", scoreChecker[5]);
			
			PlayerPrefs.SetInt("Once0" , 0);
			PlayerPrefs.SetInt("Once1" , 0);
			PlayerPrefs.SetInt("Once2" , 0);
			PlayerPrefs.SetInt("Once3" , 0);
			PlayerPrefs.SetInt("Once4" , 0);
			PlayerPrefs.SetInt("Once5" , 0);
			
			PlayerPrefs.SetInt("Tutor", 0);
			
			PlayerPrefs.SetInt("DK_Complete", 0);
			PlayerPrefs.SetInt("DK_Miss1", 0);
			PlayerPrefs.SetInt("DK_Miss2", 0);
			PlayerPrefs.SetInt("DK_Miss3", 0);
			PlayerPrefs.SetInt("DK_Miss4", 0);
			PlayerPrefs.SetInt("DK_Miss5", 0);
			
			PlayerPrefs.SetInt("DK_MiID1", 0);
			PlayerPrefs.SetInt("DK_MiID2", 0);
			PlayerPrefs.SetInt("DK_MiID3", 0);
			PlayerPrefs.SetInt("DK_MiID4", 0);
			PlayerPrefs.SetInt("DK_MiID5", 0);

			// The counters are seeded from whatever values DM holds at this point, not from zero.
			PlayerPrefs.SetInt("countVic", DM.count_victim);
			PlayerPrefs.SetInt("countBoss", DM.count_boss);
			PlayerPrefs.SetInt("countAchi", DM.count_achievement);

			// In memory, loginDate becomes "first", while PlayerPrefs stores today's date as
			// dd/MM/yyyy.
			PlayerPrefs.SetString("LoginDate", "" + System.DateTime.Now.ToString("dd/MM/yyyy"));
			DM.loginDate = "first";
			PlayerPrefs.SetInt("LoginStreak", 0);
			DM.loginStreak = 0;
				
			PlayerPrefs.Save();
			
			// These keys were just written as 1, so the mute flags keep their current values.
			int isVibrate = PlayerPrefs.GetInt("Vibrate",1);
			int isMusic = PlayerPrefs.GetInt("Music",1);
			int isSFX = PlayerPrefs.GetInt("SFX",1);

			if(isVibrate == 0)
				muteVibration = true;
			if(isMusic == 0)
				muteMusic = true;
			if(isSFX == 0)
				muteSFX = true;

			// Coins start at 0 with a matching hash. jumlah_score "zero" equals NumberToWords(0),
			// so the first SaveLocalDataMap accepts all-zero scores.
			PlayerPrefs.SetInt("Coin", 0);
			md5Checker=Md5Sum("" + 0);
			PlayerPrefs.SetString("SC_COIN", md5Checker);
			jumlah_score="zero";
			DM.totalCoin=0;
				
			// Loads the scores just written and compares each one with its stored hash; a mismatch
			// calls PenaltyHack. The loop runs over DM.mapStat.name.Length, while keys were
			// written only for maps 0 to 5.
			for(int i = 0; i<DM.mapStat.name.Length;i++)
			{
				DM.mapStat.score[i]= System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap" + i, "0"));
				scoreChecker[i]=PlayerPrefs.GetString("ScMap"+i+"Ck", "0");
				if(Md5Sum(PlayerPrefs.GetString("ScoreMap" + i, "0"))!=scoreChecker[i])
					PenaltyHack();
				int isUnlocked = PlayerPrefs.GetInt("Map" + i, 0);
				if(isUnlocked == 1)
					DM.mapStat.locked[i] = false;
				else
					DM.mapStat.locked[i] = true;
					
				// A stored "Once" value of 0 means once is true and 1 means false;
				// SaveLocalDataMap writes the values back with the same mapping.
				int isOnceMove = PlayerPrefs.GetInt("Once" + i, 0);
				if(isOnceMove == 0)
					DM.mapStat.once[i] = true;
				else
					DM.mapStat.once[i] = false;
			}
			DM.skipTutor=false;
		}
		else
		{
			// Falls back to today's date if "LoginDate" is missing.
			DM.loginDate = PlayerPrefs.GetString("LoginDate", "" + System.DateTime.Now.ToString("dd/MM/yyyy"));
			DM.loginStreak = PlayerPrefs.GetInt("LoginStreak", 0);

			DM.count_victim = PlayerPrefs.GetInt("countVic", 0);
			DM.count_boss = PlayerPrefs.GetInt("countBoss", 0);
			DM.count_achievement = PlayerPrefs.GetInt("countAchi", 0);
			int isVibrate = PlayerPrefs.GetInt("Vibrate",1);
			int isMusic = PlayerPrefs.GetInt("Music",1);
			int isSFX = PlayerPrefs.GetInt("SFX",1);
			if(isVibrate == 0)
				muteVibration = true;
			if(isMusic == 0)
				muteMusic = true;
			if(isSFX == 0)
				muteSFX = true;
			
			// Sums the stored map scores; the words for this sum become jumlah_score, which later
			// saves compare against. Convert.ToInt64 throws on a score string that is not a
			// number.
			long scoreStack = 0;
			for(int i = 0; i<DM.mapStat.name.Length;i++)
			{
				DM.mapStat.score[i]= System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap" + i, "0"));
				scoreStack += System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap" + i, "0"));
				int isUnlocked = PlayerPrefs.GetInt("Map" + i, 0);
				if(isUnlocked == 1)
					DM.mapStat.locked[i] = false;
				else
					DM.mapStat.locked[i] = true;
					
				int isOnceMove = PlayerPrefs.GetInt("Once" + i, 0);
				if(isOnceMove == 0)
					DM.mapStat.once[i] = true;
				else
					DM.mapStat.once[i] = false;
			}
			jumlah_score=NumberToWords(scoreStack);
			
			int isTutor = PlayerPrefs.GetInt("Tutor", 0);
			if(isTutor==0)
				DM.skipTutor=false;
			else
				DM.skipTutor=true;
			// The stored coin count is accepted only if its Md5Sum equals "SC_COIN". Otherwise
			// PenaltyHack saves map data and quits, and DM.totalCoin keeps its previous value. A
			// negative total is clamped to 0 and md5Checker is rehashed, so SaveCoin will accept
			// it.
			md5Checker = PlayerPrefs.GetString("SC_COIN");
			int tempCoin = PlayerPrefs.GetInt("Coin", 0);
			if(Md5Sum(""+tempCoin)==md5Checker)
			{
				DM.totalCoin=tempCoin;
			}
			else
			{
				PenaltyHack();
			}
			if(DM.totalCoin<0)
			{
				DM.totalCoin=0;
				md5Checker=Md5Sum(""+DM.totalCoin);
			}
				
			// DK_Complete set to 1 means mis_complete is true. The five counters and IDs fill
			// DM.count_mission and DM.idx_mission from the same keys that DKillSave writes.
			int isMiss_Complete = PlayerPrefs.GetInt("DK_Complete", 0);
			if(isMiss_Complete==1)
				DM.mis_complete = true;
			else
				DM.mis_complete = false;
				
			DM.count_mission[0] = PlayerPrefs.GetInt("DK_Miss1", 0);
			DM.count_mission[1] = PlayerPrefs.GetInt("DK_Miss2", 0);
			DM.count_mission[2] = PlayerPrefs.GetInt("DK_Miss3", 0);
			DM.count_mission[3] = PlayerPrefs.GetInt("DK_Miss4", 0);
			DM.count_mission[4] = PlayerPrefs.GetInt("DK_Miss5", 0);
			
			DM.idx_mission[0] = PlayerPrefs.GetInt("DK_MiID1", 0);
			DM.idx_mission[1] = PlayerPrefs.GetInt("DK_MiID2", 0);
			DM.idx_mission[2] = PlayerPrefs.GetInt("DK_MiID3", 0);
			DM.idx_mission[3] = PlayerPrefs.GetInt("DK_MiID4", 0);
			DM.idx_mission[4] = PlayerPrefs.GetInt("DK_MiID5", 0);
		}
	}

	/// <summary>
	/// Writes the completion flag and the five mission counters and IDs under the keys
	/// InitLocalData reads, but calls no PlayerPrefs.Save. They reach disk on a later Save in this
	/// class, or when Unity saves prefs on quit.
	/// </summary>
	public void DKillSave()
	{
		int bool_mis_complete = 0;
				
			if(DM.mis_complete)
				bool_mis_complete = 1;
				
				PlayerPrefs.SetInt("DK_Complete", bool_mis_complete);
				
				PlayerPrefs.SetInt("DK_Miss1", DM.count_mission[0]);
				PlayerPrefs.SetInt("DK_Miss2", DM.count_mission[1]);
				PlayerPrefs.SetInt("DK_Miss3", DM.count_mission[2]);
				PlayerPrefs.SetInt("DK_Miss4", DM.count_mission[3]);
				PlayerPrefs.SetInt("DK_Miss5", DM.count_mission[4]);
				
				PlayerPrefs.SetInt("DK_MiID1", DM.idx_mission[0]);
				PlayerPrefs.SetInt("DK_MiID2", DM.idx_mission[1]);
				PlayerPrefs.SetInt("DK_MiID3", DM.idx_mission[2]);
				PlayerPrefs.SetInt("DK_MiID4", DM.idx_mission[3]);
				PlayerPrefs.SetInt("DK_MiID5", DM.idx_mission[4]);
	}
    /// <summary>
    /// Calls SaveLocalDataMap first, which itself resets every map if jumlah_score does not match,
    /// then quits. Application.Quit has no effect in the Unity editor, so execution continues
    /// there.
    /// </summary>
    public void PenaltyHack()
    {
		SaveLocalDataMap();
        Application.Quit();
    }
	/// <summary>
	/// Writes the coin total and a fresh hash only when md5Checker equals Md5Sum of the current
	/// total; a mismatch calls PenaltyHack instead. This method does not call PlayerPrefs.Save.
	/// </summary>
	public void SaveCoin()
	{
		if(Md5Sum(""+DM.totalCoin)==md5Checker)
		{
			PlayerPrefs.SetInt("Coin", DM.totalCoin);
			string tempmd5Checker=Md5Sum(""+DM.totalCoin);
			PlayerPrefs.SetString("SC_COIN", tempmd5Checker);
			md5Checker="";
		}
		else
			PenaltyHack();
	}
	
	
	/// <summary>
	/// Stores each setting as 1 when it is on and 0 when muted, then saves at once.
	/// </summary>
	public void SaveLocalSetting()
	{
		if(!muteVibration)
			PlayerPrefs.SetInt("Vibrate", 1);
		else
			PlayerPrefs.SetInt("Vibrate", 0);
		
		if(!muteMusic)
			PlayerPrefs.SetInt("Music", 1);
		else
			PlayerPrefs.SetInt("Music", 0);
		
		if(!muteSFX)
			PlayerPrefs.SetInt("SFX", 1);
		else
			PlayerPrefs.SetInt("SFX", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Called at the start of DoAchievementUnlock, so counter changes in DM are persisted on the
	/// next unlock attempt.
	/// </summary>
	public void SaveDataAchievement()
	{
	    PlayerPrefs.SetInt("countVic", DM.count_victim);
	    PlayerPrefs.SetInt("countBoss", DM.count_boss);
	    PlayerPrefs.SetInt("countAchi", DM.count_achievement);
	}
	
    /// <summary>
    /// Callers must pass the new sum of all map scores, for example 350 when the maps hold 100 and
    /// 250. Any other value makes SaveLocalDataMap see a mismatch and reset every map.
    /// </summary>
    public void changeLocalScoreData(long amount)
    {
        jumlah_score=NumberToWords(amount);
        SaveLocalDataMap();
    }
    
    /// <summary>
    /// Sums DM's map scores and compares their words with jumlah_score. On a match it writes each
    /// map's score, hash, unlock flag and once flag. On a mismatch it takes the reset path below
    /// instead.
    /// </summary>
    public void SaveLocalDataMap()
    {
    	long scoreStack = 0;
    	for(int i = 0; i<DM.mapStat.name.Length;i++)
		{
			scoreStack += DM.mapStat.score[i];
		}
		if(jumlah_score==NumberToWords(scoreStack))
    	{
			for(int i = 0; i<DM.mapStat.name.Length;i++)
			{
				PlayerPrefs.SetString("ScoreMap" + i, ""+DM.mapStat.score[i]);
				scoreChecker[i]=Md5Sum(""+DM.mapStat.score[i]);
				PlayerPrefs.SetString("ScMap" + i + "Ck", scoreChecker[i]);
				if(DM.mapStat.locked[i])
					PlayerPrefs.SetInt("Map"+i, 0);
				else
					PlayerPrefs.SetInt("Map"+i, 1);
		
				if(DM.mapStat.once[i])
					PlayerPrefs.SetInt("Once"+i, 0);
				else
					PlayerPrefs.SetInt("Once"+i, 1);
			}
		PlayerPrefs.Save();
		}
		else
		{
			// Every map is stored with score 0, locked (map 0 included), and with Once set to 0.
			for(int i = 0; i<DM.mapStat.name.Length;i++)
			{
			PlayerPrefs.SetString("ScoreMap" + i, ""+0);
				scoreChecker[i]=Md5Sum(""+0);
				PlayerPrefs.SetString("ScMap" + i + "Ck", "0");
			PlayerPrefs.SetInt("Map"+i, 0);
			PlayerPrefs.SetInt("Once"+i, 0);
			}
			PlayerPrefs.Save();
		}
    }
	
	/// <summary>
	/// Finds the index of the current clip in musicList. If no clip matches, i ends at
	/// musicList.Length, and that number is cast to NameMusic.
	/// </summary>
	public NameMusic getMusicName()
	{
		int i = 0;
		for(; i < musicList.Length; i++)
		{
			if(music.clip == musicList[i])
				break;
		}
		return (NameMusic)i;
	}
	/// <summary>
	/// Restarts the clip from the beginning, even if the same music is already playing.
	/// </summary>
	public void playMusic(NameMusic audioName)
	{
		music.clip = musicList[(int)audioName];
		if(music.isPlaying)
			music.Stop();
			
		music.Play();
	}
	
	/// <summary>
	/// Silences all audio through the global listener volume; nothing in this class sets it back.
	/// </summary>
	public void stopSound()
	{
	AudioListener.volume = 0;
	}
	
	/// <summary>
	/// The emitter always gets an AudioSource, even while SFX are muted. Only the missile, grenade
	/// and police-hit branch uses the soundVolume argument. The other branches override it: 0.4 for
	/// slash, roll and dash, 1.0 for explosions, and 0.6 for other one-shots.
	/// </summary>
	public void playSFX(GameObject emitter, NameAudio audioName, bool loop = false, float soundVolume = 0.7f)
	{
		if(emitter.GetComponent<AudioSource>() == null)
			emitter.AddComponent<AudioSource>();
		
		if(!muteSFX)
		{
			if(audioName == NameAudio.Hack 
			   || audioName == NameAudio.RageLvl1Hack 
			   || audioName == NameAudio.RageLvl2Hack
				||  audioName == NameAudio.Roll
			||  audioName == NameAudio.Dash)
			{
			    soundVolume = 0.4f;

			    if(audioName == NameAudio.Hack 
				 || audioName == NameAudio.RageLvl1Hack 
				 || audioName == NameAudio.RageLvl2Hack)
			        audioSlash.PlayOneShot(sfx[(int)audioName],soundVolume);
			    else if(audioName == NameAudio.Roll)
			        audioRoll.PlayOneShot(sfx[(int)audioName],soundVolume);
			    else if(audioName == NameAudio.Dash)
			        audioDash.PlayOneShot(sfx[(int)audioName],soundVolume);
			}
			else if(audioName == NameAudio.BigExplosion
				|| audioName == NameAudio.MedExplosion
			    || audioName == NameAudio.MissileLaunch
				|| audioName == NameAudio.ThrowGrenade
				|| audioName == NameAudio.HitPolice
				|| audioName == NameAudio.HitPolice2)
			{

			    if(audioName == NameAudio.BigExplosion
				 || audioName == NameAudio.MedExplosion)
			    {
			        soundVolume = 1.0f;
			        audioExplosion.PlayOneShot(sfx[(int)audioName],soundVolume);
			    }
			    else if(audioName == NameAudio.MissileLaunch
				 		|| audioName == NameAudio.ThrowGrenade
					   	|| audioName == NameAudio.HitPolice
					 	|| audioName == NameAudio.HitPolice2)
				{
						audioShot.PlayOneShot(sfx[(int)audioName],soundVolume);
				}
			}
			else
			{
				// Any sound outside the shared-source groups plays on the emitter: as a one-shot,
				// or, when loop is true, as the emitter's looping clip.
				int idx = (int)audioName;
				if(!loop)
				{
			    soundVolume = 0.6f;
					emitter.GetComponent<AudioSource>().PlayOneShot(sfx[idx],soundVolume);
				}
				else
				{
					// Looping uses the emitter's single AudioSource, so a second looping call on
					// the same emitter replaces the first clip. Motor, ROBOTMOVE, BossJap4 and
					// Jetpack loop at volume 1.0; other loops play at 0.4.
					emitter.GetComponent<AudioSource>().loop = true;
					emitter.GetComponent<AudioSource>().clip = sfx[idx];
					if(audioName == NameAudio.Motor
						|| audioName == NameAudio.ROBOTMOVE
						|| audioName == NameAudio.BossJap4
						|| audioName == NameAudio.Jetpack)
						emitter.GetComponent<AudioSource>().volume = 1.0f;
					else
						emitter.GetComponent<AudioSource>().volume = 0.4f;
					emitter.GetComponent<AudioSource>().Play();
				}

			}
		}
	}

	/// <summary>
	/// When the user is not authenticated, both UI methods start sign-in instead of showing
	/// anything. The user has to call again once sign-in finishes.
	/// </summary>
	public void ShowLeaderBoard()
	{
			if(!Social.localUser.authenticated)
				SignIn();
			else
			{
				Social.ShowLeaderboardUI();
			}
	}
	
	public void ShowAchievement()
	{
			if(!Social.localUser.authenticated)
				SignIn();
			else
			{
				Social.ShowAchievementsUI();
			}
	}
	
	/// <summary>
	/// Reports the score only when hiscore, spelled out, equals jumlah_score. Callers therefore set
	/// it first through changeLocalScoreData with the same value. The report's result is ignored.
	/// </summary>
	public void PostToLeaderBoard(long hiscore)
	{
		if(jumlah_score==NumberToWords(hiscore))
		{
			if(!Social.localUser.authenticated)
				SignIn();
			else
			{
				Social.ReportScore (hiscore, "LEADERBOARD_ID", (bool success) => {
				});
			}
		}
	}
	/// <summary>
	/// Does nothing when the user is already authenticated. Otherwise the callback runs
	/// InitLocalData whether sign-in succeeds or fails, so saved data loads either way. On success
	/// it also stores the Play Games user ID and email in DM and sets the default leaderboard.
	/// </summary>
	public void SignIn()
	{
        if (!Social.localUser.authenticated)
		{	
            mWaitingForAuth = true;
			Social.localUser.Authenticate( (bool success) => {
				mWaitingForAuth = false;
				if (success)
				{
					////SIGN ANDROID
					DM.GoogleID=GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
					DM.GoogleEmail=GooglePlayGames.PlayGamesPlatform.Instance.GetUserEmail();
					GooglePlayGames.PlayGamesPlatform.Instance.SetDefaultLeaderboardForUI("LEADERBOARD_ID");
					InitLocalData();
				} 
				else 
				{
					InitLocalData();
				}
			});
        }
	}
	
	/// <summary>
	/// Destroys any confirmation popup found by its clone name. It then parents the shop popup to
	/// "Main Camera" at local z 0.4, so the popup moves with the camera.
	/// </summary>
	public void ShowIMShop()
	{
		Destroy(GameObject.Find("ConfirmationPop(Clone)"));
		popUpIM = Instantiate(AM.PopIMShop, new Vector3(0f,0f,0f),  Quaternion.identity) as GameObject;
		popUpIM.transform.parent = GameObject.Find("Main Camera").transform;
		popUpIM.transform.localPosition = new Vector3(0f,0f,0.4f);
	}
	
	/// <summary>
	/// idx is forwarded to ConfirmController.SetState before the popup is placed at the same camera
	/// offset as the shop.
	/// </summary>
	public void ShowConfirmDialog(int idx = 0)
	{
		popUpConfirm = Instantiate(AM.PopConfirm, new Vector3(0f,0f,0f),  Quaternion.identity) as GameObject;
		popUpConfirm.GetComponent<ConfirmController>().SetState(idx);
		popUpConfirm.transform.parent = GameObject.Find("Main Camera").transform;
		popUpConfirm.transform.localPosition = new Vector3(0f,0f,0.4f);
	}
	
	/// <summary>
	/// Outside the tutorial, Update changes the music volume only when it is exactly 1 or exactly
	/// 0, switching between those two values.
	/// </summary>
	void Update()
	{
		if(gameState != SceneState.TUTORIAL)
		{
			if(music.volume == 1 && muteMusic)
				music.volume = 0;
			else if(music.volume == 0 && !muteMusic)
				music.volume = 1;
		}
		// Escape opens the quit popup only outside gameplay. Setting timeScale to 0 stops further
		// Escape presses from opening another one while it is shown. The popup sits at z 0.31,
		// nearer the camera than the 0.4 used by other popups.
		if(Input.GetKeyUp (KeyCode.Escape) && Time.timeScale == 1 && gameState != SceneState.INGAME)
		{
			popQuit = Instantiate(AM.PopQuit, new Vector3(0f,0f,0f),  Quaternion.identity) as GameObject;
			popQuit.transform.parent = GameObject.Find("Main Camera").transform;
			popQuit.transform.localPosition = new Vector3(0f,0f,0.31f);
			Time.timeScale = 0;
		}	
		// Each case acts only when changeScene is set. It clears the flag first, then loads the
		// scene whose build index equals the target's enum value.
		switch(gameState)
		{
			// OPENING_SCENE always targets INGAME and overwrites nextState every frame.
			case SceneState.OPENING_SCENE:
			{
					nextState = SceneState.INGAME;
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)SceneState.INGAME);
						gameState = SceneState.INGAME;
					}
			}
			break;
			// SPLASH goes to the tutorial while DM.skipTutor is false, which happens when the
			// "Tutor" key is 0; otherwise it goes straight to the main menu.
			case SceneState.SPLASH:
				{
					if(!DM.skipTutor)
					{
						if(changeScene)
						{
							changeScene = false;
							SceneManager.LoadScene((int)SceneState.TUTORIAL);
							gameState = SceneState.TUTORIAL;
						}
					}
					else
					{
						if(changeScene)
						{
							changeScene = false;
							SceneManager.LoadScene((int)SceneState.MAIN_MENU);
							gameState = SceneState.MAIN_MENU;
						}
					}
						
				}
			break;
			case SceneState.TUTORIAL:
				{
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)SceneState.MAIN_MENU);
						gameState = SceneState.MAIN_MENU;
					}
				}
			break;
			// These four states load whatever nextState holds, so setting nextState to SPLASH or
			// OPENING_SCENE sends control back through those cases.
			case SceneState.MAIN_MENU:
				{
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)nextState);
						gameState = nextState;
					}
				}
			break;
			case SceneState.MAP_SELECT:
				{
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)nextState);
						gameState = nextState;
					}
				}
			break;
			case SceneState.COSTUME_SELECT:
				{
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)nextState);
						gameState = nextState;
					}
				}
			break;
			case SceneState.INGAME:
				{
					if(changeScene)
					{
						changeScene = false;
						SceneManager.LoadScene((int)nextState);
						gameState = nextState;
						
					}
				}
			break;
		}
	}
	
	/// <summary>
	/// Builds English words recursively by billions, millions, thousands and hundreds, inserting
	/// "and" before any final part under 100. Example with 1234: "one thousand " leaves 234, "two
	/// hundred " leaves 34, then "and thirty-four" gives "one thousand two hundred and
	/// thirty-four". Round numbers keep a trailing space, so 2000 gives "two thousand ". Zero gives
	/// "zero", and negative numbers give an empty string.
	/// </summary>
	public static string NumberToWords(long number)
    {
        if (number == 0)
            return "zero";
       string words = "";

        if ((number / 1000000000) > 0)
        {
            words += NumberToWords(number / 1000000000) + " billion ";
            number %= 1000000000;
        }
        if ((number / 1000000) > 0)
        {
            words += NumberToWords(number / 1000000) + " million ";
            number %= 1000000;
        }
        if ((number / 1000) > 0)
        {
            words += NumberToWords(number / 1000) + " thousand ";
            number %= 1000;
        }
        if ((number / 100) > 0)
        {
            words += NumberToWords(number / 100) + " hundred ";
            number %= 100;
        }
        if (number > 0)
        {
            if (words != "")
                words += "and ";
            var unitsMap = new[] { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
            var tensMap = new[] { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

            if (number < 20)
                words += unitsMap[number];
            else
            {
                words += tensMap[number / 10];
                if ((number % 10) > 0)
                    words += "-" + unitsMap[number % 10];
            }
        }
        return words;
    }
/// <summary>
/// Saves the counters first. Then, only for an authenticated user, it reports 100% progress unless
/// the achievement's PlayerPrefs flag is already 1. The flag is set and count_achievement raised
/// only in the success callback, so a second call made before the callback returns reports again.
/// For an unauthenticated user it reports nothing and does not start sign-in.
/// </summary>
public void DoAchievementUnlock(Achievement ac)
{
	SaveDataAchievement();
	int isAchieved = 0;
	if(Social.localUser.authenticated)
	{
		switch(ac)
		{
			case Achievement.achievement_10_barrels :
				isAchieved = PlayerPrefs.GetInt("Achi_10_barrels", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_10_BARRELS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_10_barrels", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_10_cones :
				isAchieved = PlayerPrefs.GetInt("Achi_10_cones", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_10_CONES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_10_cones", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_first_blood :
				isAchieved = PlayerPrefs.GetInt("Achi_first_blood", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_FIRST_BLOOD", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_first_blood", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_50_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_50_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_50_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_50_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_100_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_100_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_100_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_100_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_300_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_300_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_300_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_300_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_500_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_500_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_500_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_500_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_1000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_1000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_1000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_1000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_5000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_5000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_5000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_5000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_10000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_10000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_10000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_10000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_50000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_50000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_50000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_50000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_100000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_100000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_100000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_100000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_500000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_500000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_500000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_500000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_1000000_victims :
				isAchieved = PlayerPrefs.GetInt("Achi_1000000_victims", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_1000000_VICTIMS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_1000000_victims", 1);
                        DM.count_achievement++;
					});
				}
			break;
			
			
			// The boss achievements follow the same flag-then-report pattern. Their
			// count_achievement increments are persisted the next time this method calls
			// SaveDataAchievement.
			case Achievement.achievement_first_boss :
				isAchieved = PlayerPrefs.GetInt("Achi_first_boss", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_FIRST_BOSS", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_first_boss", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_25_bosses :
				isAchieved = PlayerPrefs.GetInt("Achi_25_bosses", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_25_BOSSES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_25_bosses", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_50_bosses :
				isAchieved = PlayerPrefs.GetInt("Achi_50_bosses", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_50_BOSSES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_50_bosses", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_100_bosses :
				isAchieved = PlayerPrefs.GetInt("Achi_100_bosses", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_100_BOSSES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_100_bosses", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_500_bosses :
				isAchieved = PlayerPrefs.GetInt("Achi_500_bosses", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_500_BOSSES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_500_bosses", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_1000_bosses :
				isAchieved = PlayerPrefs.GetInt("Achi_1000_bosses", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_1000_BOSSES", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_1000_bosses", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_unleash_the_beast :
				isAchieved = PlayerPrefs.GetInt("Achi_unleash_the_beast", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_UNLEASH_THE_BEAST", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_unleash_the_beast", 1);
                        DM.count_achievement++;
					});
				}
			break;
			
			// endless_running and eltaro_forever use the same pattern, each with its own
			// PlayerPrefs flag and achievement ID.
			case Achievement.achievement_endless_running :
				isAchieved = PlayerPrefs.GetInt("Achi_endless_running", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_ENDLESS_RUNNING", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_endless_running", 1);
                        DM.count_achievement++;
					});
				}
			break;
			case Achievement.achievement_eltaro_forever :
				isAchieved = PlayerPrefs.GetInt("Achi_eltaro_forever", 0);
				if(isAchieved == 0)
				{
					Social.ReportProgress ("ACHIEVEMENT_ID_ELTARO_FOREVER", 100.0f, (bool success) => {
						if (!success) return;
						PlayerPrefs.SetInt("Achi_eltaro_forever", 1);
                        DM.count_achievement++;
					});
				}
			break;
		}
	}
}
}
