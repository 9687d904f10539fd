/*
 * Drives the player character every frame. It reads taps, rolls to a neighbouring line to dodge
 * obstacles, dashes to slash victims or the boss, fills a rage meter that starts a timed rage
 * mode, and handles death and revival. Update switches on stateEltaro. ProcessInputPlayer chooses
 * between rolling and slashing from the first entry of OC.objectInCommand, StartSlash picks a
 * target and an intercept point, and the SLASH or RAGE case moves toward that point until it is
 * within slash distance. GoRage and StopRage move the sprite and resize the collider in
 * mirror-image steps, so the two must be changed together. Several timers share fields, so their
 * resets interact.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;


public class EltaroController : MonoBehaviour
{
    //Eltaro reference
    public GameManager GM;
    /// <summary>
    /// Supplies the queue of objects awaiting a tap (objectInCommand), the world scroll speed
    /// globalSpeed, the occupied lines, the alert, screen shake and the game-over object GO. Init
    /// finds it by the object name Controller.
    /// </summary>
    private ObjectController OC;
    /// <summary>
    /// Boss state read and driven here: whether a boss is loaded, targeted and finished loading,
    /// plus its health, line and level, and the hit and shot calls made on it.
    /// </summary>
    private BossController BC;

    //Animation
    private Animator animator;
    /// <summary>
    /// Animator state names taken from DataManager. ChangeAnimation indexes them by the ordinal of
    /// EltaroAnimationName, from Walk at 0 through NEWSLASH at 15.
    /// </summary>
    private string[] nameOfAnimationEltaro;
    /// <summary>
    /// Last speed chosen by ChangeAnimation, copied into animator.speed at the end of each call.
    /// </summary>
    private float speedAnimation;
    /// <summary>
    /// Per-animation playback speeds, parallel to nameOfAnimationEltaro. NEWSLASH ignores this
    /// array and uses 0, so only indices 0 to 14 are read.
    /// </summary>
    private float[] setupSpeedAnimation;

    //public EltaroAnimationName animation name
    public EltaroAnimationName anim;
    /// <summary>
    /// ChangeAnimation maps each member to the array index equal to its ordinal. Reordering or
    /// inserting members changes which animator state and speed are used unless the DataManager
    /// arrays change with them.
    /// </summary>
    public enum EltaroAnimationName
    {
        Walk,
        Idle,
        RunSlow,
        RunFast,
        Dash,
        Slash,
        Rage1,
        Rage2,
        Roll,
        Jump,
        Pull,
        Push,
        Stumble,
        Die,
        GetUp,
        NEWSLASH
    };

    //public eltaro state
    public bool startSlash;
    /// <summary>
    /// Drives the switch in Update. HIT and STUMBLE only clear combo each frame, and BANG clears
    /// the alert and is set back to IDLE in the same frame.
    /// </summary>
    public EltaroState stateEltaro;
    public enum EltaroState
    {
        IDLE,
        SLASH,
        STUMBLE,
        HIT,
        RAGE,
        DODGE,
        DIE,
        BANG
    };

    //vector position
    private Vector3 endPosEltaro;

    //game object
    private GameObject targetObject;

    //combo system
    public bool combo;
    /// <summary>
    /// Seconds since the last Slash animation call. It grows in Update only while combo is true,
    /// and ChangeAnimation compares it with 1 second and zeroes it.
    /// </summary>
    private float comboTimer;
    /// <summary>
    /// Number of Slash calls chained within 1 second. Its parity picks a start point of 0 or 0.5 in
    /// the slash clip.
    /// </summary>
    private int hitCount;
    /// <summary>
    /// Zeroed by Update on every frame that combo is false, and by Init.
    /// </summary>
    public int comboCount;

    //eltaro rage
    private BoxCollider2D bc;
    /// <summary>
    /// Seconds since the last rage shadow. GoRage zeroes it so the first shadow comes a full
    /// GM.DM.eltaroDelayShadow after rage starts.
    /// </summary>
    private float timerShadow;
    /// <summary>
    /// Shared timer: counts the blitz cooldown while doBlitz is set, and also times the 0.25-second
    /// get-up during revival.
    /// </summary>
    private float delayBlitz;
    /// <summary>
    /// While true, CreateBlitzEffect creates no new flash. It is cleared once delayBlitz passes
    /// GM.DM.delayBlitzEffect.
    /// </summary>
    private bool doBlitz;

    //Line to place eltaro
    public int currentLine;

    //rage mode
    public int rageLevel;
    /// <summary>
    /// Filled from 0 to 100 by slashes. During rage it is overwritten each frame with the remaining
    /// rage time as a percentage.
    /// </summary>
    public float ragePoint;
    /// <summary>
    /// Seconds of rage left. GoRage sets it from the level's duration and the RAGE case counts it
    /// down.
    /// </summary>
    public float timerRage;
    /// <summary>
    /// True from GoRage until the RAGE case ends rage. While it is set, taps in IDLE and DODGE are
    /// ignored and obstacles in the queue are not dodged.
    /// </summary>
    public bool onRage;

    //health bar
    public float health;
    /// <summary>
    /// Both bars are scaled on x by their value out of 100, times 6.
    /// </summary>
    GameObject healthBar;
    GameObject rageBar;

    //RAGE BOS
    float delayHitRageBos;

    //power up
    float chanceSpawnPU;

    //Face update
    GameObject EltaroFace;

    //button pause click
    public bool buttonClick;

    //init
    public bool inited;

    //get hit effect
    GameObject RedOverlay;
    /// <summary>
    /// Seconds the red hit overlay has been visible. It is reset on each new hit, so repeated hits
    /// extend the flash.
    /// </summary>
    float countOverlay;
    /// <summary>
    /// Enables power-up drops on victim kills. It switches on at 30 health or less and off only at
    /// 85 or more.
    /// </summary>
    bool onPu;

    //Stumble count
    public float countStumble;

    /// <summary>
    /// Daily-kill popup. Init hides it and ShowDailyKill reveals it.
    /// </summary>
    GameObject dailyKill;

    /// <summary>
    /// Runs Init when the component starts. Init is public and can also be called directly.
    /// </summary>
    void Start()
    {
        Init();

    }

    //init
    public void Init()
    {
        // countStumble is cleared here and when a tap is acted on, so stumbling needs repeated
        // empty taps.
        countStumble = 0;
        // GameObject.Find returns only active objects, so every lookup here needs its target
        // active when Init runs. RedEffect and DailyKillPop are found first and only then hidden.
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        OC = GameObject.Find("Controller").GetComponent<ObjectController>();
        BC = GameObject.Find("Controller").GetComponent<BossController>();

        RedOverlay = GameObject.Find("RedEffect");
        RedOverlay.SetActive(false);

        healthBar = GameObject.Find("Main Camera/Health_Bar");
        rageBar = GameObject.Find("Main Camera/Rage_Bar");

        dailyKill = GameObject.Find("Main Camera/DailyKillPop");
        dailyKill.SetActive(false);

        // These arrays are read by index in ChangeAnimation. The names array needs at least 16
        // entries and the speeds array at least 15.
        nameOfAnimationEltaro = GM.DM.EltaroAnimations;
        setupSpeedAnimation = GM.DM.EltaroSpeedAnimations;
        animator = GetComponent<Animator>();

        //state init

        startSlash = false;
        // Starts in IDLE, the only state that turns taps into commands outside a roll.
        stateEltaro = EltaroState.IDLE;

        //combo init
        combo = false;
        hitCount = 0;
        comboCount = 0;
        comboTimer = 0;

        //rage level init
        rageLevel = 1;

        //collider init
        bc = GetComponent<BoxCollider2D>();
        // Collider for the normal form. StopRage writes the same offset and size back, so change
        // both places together.
        bc.offset = new Vector2(-0.08f, 0.01f);
        bc.size = new Vector2(0.16f, 0.05f);

        // Drop chance starts at the DataManager maximum and falls to 5 right after a power-up
        // spawns.
        chanceSpawnPU = GM.DM.chanceSpawnPU;
        EltaroFace = GameObject.Find("Main Camera/Menu_EltaroFace");
        // Face sprite 0 is the normal form. GoRage shows 1 for level 1 and 2 for the other level.
        EltaroFace.GetComponent<SpriteRenderer>().sprite = GM.AM.EltaroFace[0];

        #region health bar
        // Health and rage both use a 0 to 100 scale, and the bars are drawn straight from them.
        health = 100;
        ragePoint = 0;
        UpdateHealthBar();
        UpdateRageBar();
        #endregion

        // Lines run from 0 to 4, and 2 is the middle line that rage level 2 also returns to.
        currentLine = 2;

        // Set last, after every reference has been looked up.
        inited = true;

    
    }

    /// <summary>
    /// Shows and initialises the popup only when Social.localUser reports an authenticated user.
    /// Otherwise nothing happens.
    /// </summary>
    public void ShowDailyKill()
    {
        if (Social.localUser.authenticated)
        {
            dailyKill.SetActive(true);

            dailyKill.GetComponent<DailyKillPop>().Init();
        }
    }

    void UpdateHealthBar()
    {
        // Health as a fraction of 100 times the full x scale of 6. For example, health 50 gives an
        // x scale of 3 and health 0 gives a zero-width bar.
        healthBar.transform.localScale = new Vector3(health / 100 * (6), 6, 1);
    }

    /// <summary>
    /// Positive damage is reduced by 10% for each point of OC.healthMultiplier: damage 20 with
    /// multiplier 2 removes 20 − 4 = 16. Negative damage heals by its full amount, which is how a
    /// power-up spawn restores 15, and it skips the red flash.
    /// </summary>
    public void EltaroHit(float damage)
    {
        if (damage > 0)
        {
            health -= damage - (damage * OC.healthMultiplier * 0.1f);
        }
        else
        {
            health -= damage;
        }

        // Between 30 and 85 the previous setting is kept. Falling to 25 and then healing to 60
        // leaves drops on, while healing to 90 turns them off.
        if (health <= 30)
        {
            onPu = true;
        }
        else if (health >= 85)
        {
            onPu = false;
        }

        // Health is clamped to 0..100. Reaching 0 enables the game-over component and sets DIE,
        // and Update's DIE case does the rest.
        if (health <= 0)
        {
            health = 0;
            OC.GO.enabled = true;

            stateEltaro = EltaroState.DIE;
        }
        if (health >= 100)
        {
            health = 100;
        }
        // Only real damage shows the overlay. Zeroing countOverlay restarts the 0.1-second window
        // for each hit.
        if (damage > 0)
        {
            RedOverlay.SetActive(true);
            countOverlay = 0;
        }

        UpdateHealthBar();
    }

    public void UpdateRageBar()
    {
        // Same scaling as the health bar. The RAGE case calls this every frame so the bar drains
        // with the timer.
        rageBar.transform.localScale = new Vector3(ragePoint / 100 * (6), 6, 1);
    }

    /// <summary>
    /// Does nothing while GM.pauseGame is true. Otherwise it ticks the hit-flash, combo and blitz
    /// timers, then acts on stateEltaro. Input.GetMouseButtonDown is true only on the frame of the
    /// tap, so each tap is handled by at most one state branch.
    /// </summary>
    private void Update()
    {
        //Update if the game not paused
        if (GM.pauseGame == false)
        {
            //If eltaro get hit screen is red
            if (RedOverlay.activeSelf == true)
            {
                // Counts real time since the overlay appeared and hides it after 0.1 seconds.
                countOverlay += Time.deltaTime;

                //the red will be shown for 0.1 seconds
                if (countOverlay >= 0.1f)
                {
                    RedOverlay.SetActive(false);
                    countOverlay = 0;
                }
            }

            //if player press combo
            if (combo == true)
            {
                // When combo is false, comboCount is zeroed but hitCount is left for
                // ChangeAnimation to manage.
                comboTimer += Time.deltaTime;
            }
            else
            {
                comboCount = 0;
            }

            //Red effect when got attack BOSS
            if (BC.bossLoaded == true)
            {
                // CreateBlitzEffect makes a flash only while doBlitz is false. This cooldown runs
                // here while a boss is loaded, and the RAGE case runs its own copy.
                if(doBlitz == true)
                {
                    delayBlitz += Time.deltaTime;
                    if(delayBlitz > GM.DM.delayBlitzEffect)
                    {
                        delayBlitz = 0;
                        doBlitz = false;
                    }
                }
            }

            // Each branch acts on the current state only. State changes made inside a branch take
            // effect on the next frame.
            switch (stateEltaro)
            {
                #region ELTARO STATE

                case EltaroState.STUMBLE:
                    // While stumbling, combo is held off and taps are not read.
                    combo = false;
           
                    break;

                case EltaroState.BANG:
                    // Clears combo and the alert, then returns to IDLE, so BANG lasts one frame in
                    // this class.
                    combo = false;
                    OC.SetAlertEltaro(false);
                    stateEltaro = EltaroState.IDLE;
                    break;

                case EltaroController.EltaroState.IDLE:
                    #region if eltaro hitbox is collided
                    // Rage also starts here, so a meter that reached 100 outside a slash triggers
                    // as soon as the character is in IDLE.
                    if (ragePoint >= 100 && onRage == false)
                    {
                        GoRage(rageLevel);
                    }

                    //transition

                    if (buttonClick == false)
                    {
                        // Without a boss, a tap either acts on the front of the queue or, with
                        // nothing queued, counts toward a stumble.
                        if(BC.bossLoaded == false) //gak ada boss
                        {
                            // Taps during rage are ignored, because the RAGE case attacks on its
                            // own.
                            if (Input.GetMouseButtonDown(0) && onRage == false)
                            {
                                //if the object list command is empty
                                if (OC.objectInCommand.Count == 0)
                                {
                                    //only while walking or running
                                    if (anim == EltaroAnimationName.Walk || anim == EltaroAnimationName.RunSlow || anim == EltaroAnimationName.RunFast)
                                    {
                                        //jika klik 3 kali muncul animasi stumble
                                        countStumble++;
                                        // countStumble rises on each tap that has nothing to act
                                        // on while walking or running. From the fourth such tap,
                                        // every further one plays a 0.6 stumble and drops
                                        // OC.globalSpeed to a quarter of GM.DM.speedAll, so 8
                                        // becomes 2. Only a tap that processes a command, or a
                                        // revival, resets the count.
                                        if(countStumble > 3)
                                        {
                                            OC.SetAlertEltaro(false);
                                            GetComponent<Stumble>().Init(0.6f);
                                            OC.globalSpeed = GM.DM.speedAll / 4;
                                        }
                                        
                                    }
                                }
                                //if the command not empty and the stumble animation not running when click
                                else if (OC.objectInCommand.Count > 0 && anim != EltaroAnimationName.Stumble)
                                {
                                    // Queued taps are ignored while the Stumble animation is
                                    // showing.
                                    countStumble = 0;
                                    ProcessInputPlayer();
                                }

                            }
                        }
                        else if (BC.bossLoaded == true) //kalo bosnya ada
                        {
                            if (Input.GetMouseButtonDown(0) && onRage == false)
                            {
                                //if the object list command is empty
                                if (OC.objectInCommand.Count == 0 && BC.bossTargeted == false)
                                {
                                    //only while walking or running
                                    if (anim == EltaroAnimationName.Walk || anim == EltaroAnimationName.RunSlow || anim == EltaroAnimationName.RunFast)
                                    {
                                        //jika klik 3 kali muncul animasi stumble
                                        countStumble++;
                                        if (countStumble > 3)
                                        {
                                            // On the JAPAN map, the stumble and the boss shot are
                                            // skipped while OC.alert is visible. On other maps the
                                            // alert does not matter here.
                                            if(GM.DM.map != DataManager.MapName.JAPAN || OC.alert.activeSelf == false)
                                            {
                                                GetComponent<Stumble>().Init(0.6f);
                                                OC.globalSpeed = GM.DM.speedAll / 4;

                                                // With a boss present, a stumble also makes the boss
                                                // fire at the character.
                                                BC.ShootBossHit();
                                            }
                                        }
                           
                                    }
                                }
                                //if the command not empty and the stumble animation not running when click
                                else if (OC.objectInCommand.Count > 0 && anim != EltaroAnimationName.Stumble)
                                {
                                    // The count is reset after processing here, and before
                                    // processing in the boss-free branch. Neither order changes
                                    // the outcome.
                                    ProcessInputPlayer();

                                    countStumble = 0;
                                }
                                else if(BC.bossTargeted == true)
                                {
                                    // Reached when the boss is targeted and the queued-object
                                    // branch did not apply. StartSlash aims at the boss only if
                                    // the queue is empty, otherwise at its first entry.
                                    countStumble = 0;

                                    StartSlash();
                                }
                            }
                        }
                    }
                    #endregion

                break;

                case EltaroController.EltaroState.DODGE:

                    #region if eltaro dodge and click
                    //transition
                    if (buttonClick == false)
                    {
                        // During a roll, a tap acts only when a Victim is at the front of the
                        // queue. Obstacle taps are ignored until the roll ends.
                        if (Input.GetMouseButtonDown(0) && onRage == false)
                        {
                                //if object is a victim
                                if (OC.objectInCommand.Count > 0 && OC.objectInCommand[0].GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                                {
                                    // The roll is stopped before ProcessInputPlayer, which then
                                    // dashes toward the victim.
                                    GetComponent<Roll>().StopRoll();

                                    ProcessInputPlayer();
                                }
                        }
                    }
    
                #endregion
                break;

                case EltaroController.EltaroState.HIT:
                    // Being hit breaks any combo in progress.
                    combo = false;

           
                break;

                case EltaroController.EltaroState.SLASH:
                  
                    // startSlash is set by StartSlash and cleared when the target is reached.
                    // While it is set, the character moves toward endPosEltaro at
                    // GM.DM.eltaroMoveSpeed units per second and keeps its own z.
                    if (startSlash == true)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, new Vector3(endPosEltaro.x, endPosEltaro.y, transform.position.z), GM.DM.eltaroMoveSpeed * Time.deltaTime);

                        if(targetObject != null)
                        {
                            //jika jarak eltaro sudah cukup mendekati target
                            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(endPosEltaro.x, endPosEltaro.y)) <= GM.DM.eltaroSlashDistance)
                            {
                                // The kill path runs when no boss is loaded, or when the front of
                                // the queue is something other than an object named Rocket. The
                                // boss path runs when a boss is loaded and the queue is empty or
                                // has Rocket first.
                                if (BC.bossLoaded == false || ( OC.objectInCommand.Count > 0 && OC.objectInCommand[0].name != "Rocket"))
                                {
                                    #region kalo ga ada boss

                                    // A target without an ObjectScript is not marked dead and
                                    // earns no rage.
                                    if (targetObject.GetComponent<ObjectScript>() != null)
                                    {
                                        targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.DIE;
                                    }

                                    startSlash = false;
                                    // Snaps the character onto the exact y of its line, with depth
                                    // set from the line index.
                                    ChangeLine(currentLine);

                                    //if Object is not boss
                                    if (targetObject.GetComponent<ObjectScript>() != null && targetObject.GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                                    {
                                        // Rage gain is increased by 10% for each point of
                                        // OC.rageMultiplier. For example, eltaroRageIncPoint 10
                                        // with multiplier 3 adds 10 + 3 = 13, so eight such kills
                                        // from 0 reach 104 and trigger rage.
                                        ragePoint += GM.DM.eltaroRageIncPoint + (GM.DM.eltaroRageIncPoint * OC.rageMultiplier * 0.1f);
                                    }

                                    UpdateRageBar();

                                    // GoRage switches the state to RAGE. Otherwise the Slash
                                    // helper plays RunFast for GM.DM.eltaroSlashTime and the state
                                    // returns to IDLE.
                                    if (ragePoint >= 100 && onRage == false)
                                    {
                                        GoRage(rageLevel);
                                    }
                                    else if (onRage == false)
                                    {
                                        GetComponent<Slash>().Init(EltaroAnimationName.RunFast, GM.DM.eltaroSlashTime, false);
                                        stateEltaro = EltaroController.EltaroState.IDLE;
                                    }

                                    GM.playSFX(this.gameObject, GameManager.NameAudio.Hack, false, 0.7f);

                                    // Drops are rolled only for Victim kills while onPu is on,
                                    // meaning health fell to 30 or less and has not yet recovered
                                    // to 85.
                                    if (onPu == true && targetObject.GetComponent<ObjectScript>() != null && targetObject.GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
                                    {
                                        // With integer arguments, Random.Range(0, 100) returns 0
                                        // to 99, so chanceSpawnPU works as a percentage: 20
                                        // matches 20 of 100 outcomes. A miss raises it by 5 up to
                                        // GM.DM.chanceSpawnPU, and a drop resets it to 5.
                                        if (Random.Range(0, 100) < chanceSpawnPU)
                                        {
                                            //create power up object
                                            GameObject powerUp;

                                            // Integer range 0 to 2 picks one of the first three
                                            // PowerUp sprites.
                                            int rnd = Random.Range(0, 3);

                                            // Spawned 0.3 units behind and 1 unit above the
                                            // character.
                                            powerUp = Instantiate(GM.AM.PU, new Vector3(this.transform.position.x - 0.3f, this.transform.position.y + 1f, this.transform.position.z), Quaternion.identity) as GameObject;

                                            powerUp.GetComponent<SpriteRenderer>().sprite = GM.AM.PowerUp[rnd];

                                            powerUp.GetComponent<PowerUp>().Init(gameObject, 0);

                                            powerUp.name = "PowerUP";

                                            // Heals 15 through EltaroHit's negative-damage path,
                                            // which also clamps at 100.
                                            EltaroHit(-15);

                                            chanceSpawnPU = 5;

                                        }
                                        else
                                        {
                                            chanceSpawnPU += 5;

                                            if (chanceSpawnPU >= GM.DM.chanceSpawnPU)
                                            {
                                                chanceSpawnPU = GM.DM.chanceSpawnPU;
                                            }
                                        }
                                    }
                                    
                                    #endregion
                                }
                                else
                                {
                                    #region KALO ADA BOSS

                                    // A boss arrival always adds rage and a flash, with no Victim
                                    // check.
                                    startSlash = false;
                                    GM.playSFX(this.gameObject, GameManager.NameAudio.Hack, false, 0.7f);
                                    ChangeLine(currentLine);

                                    ragePoint += GM.DM.eltaroRageIncPoint + (GM.DM.eltaroRageIncPoint * OC.rageMultiplier * 0.1f);

                                    UpdateRageBar();

                                    CreateBlitzEffect();

                                    if (ragePoint >= 100 && onRage == false)
                                    {
                                        GoRage(rageLevel);
                                    }
                                    else if (onRage == false)
                                    {
                                        // The boss is hit only while its health is above 0. Either
                                        // way the state returns to IDLE.
                                        if(BC.health > 0)
                                        {
                                             GetComponent<Slash>().Init(EltaroAnimationName.RunFast, GM.DM.eltaroSlashTime, true);
                                            BC.BossHit();

                                        }
                                        stateEltaro = EltaroController.EltaroState.IDLE;
                                    }

                                 
                                    #endregion
                                }
                            }
                        }
                    }

                break;

                case EltaroController.EltaroState.DIE:

                    #region go die
                    // GO.reinkar chooses between dying, when false, and getting back up, when
                    // true.
                    if (OC.GO.reinkar == false)
                    {
                        // On the first DIE frame, anim is not yet Die. The death clip starts,
                        // every running helper stops and the world slows to 0.5. Later frames wait
                        // for the clip to finish.
                        if (anim != EltaroAnimationName.Die)
                        {
                            ChangeAnimation(EltaroAnimationName.Die);

                            //stop all animation

                            if (GetComponent<BlinkingObject>().inited == true)
                            {
                                GetComponent<BlinkingObject>().Stop();
                            }

                            if (GetComponent<Roll>().boolChecking == true)
                            {
                                GetComponent<Roll>().StopRoll();
                            }

                            if (GetComponent<Slash>().boolChecking == true)
                            {
                                GetComponent<Slash>().StopSlash();
                            }


                            if (GetComponent<Stumble>().boolChecking == true)
                            {
                                GetComponent<Stumble>().Stop();
                            }

                            GetComponent<Bang>().stopBang();

                            OC.globalSpeed = 0.5f;
                        }
                        else if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && OC.GO.inited == false)
                        {
                            // World speed 0 and the pause flag both hold the scene still. Once
                            // pauseGame is set, this Update stops running.
                            health = 0;
                            OC.globalSpeed = 0;

                            GM.pauseGame = true;

                            //instantiate game over
                            
                            OC.GO.Init();
                        }
                    }
                    else
                    {
                        // Revival switches to GetUp once, then waits on the shared delayBlitz
                        // timer.
                        if (anim != EltaroAnimationName.GetUp)
                        {
                            ChangeAnimation(EltaroAnimationName.GetUp);
                        }

                        if (anim == EltaroAnimationName.GetUp)
                        {
                            // After 0.25 seconds in GetUp, every gameplay field goes back to its
                            // Init value. delayBlitz is zeroed on completion, so the blitz
                            // cooldown also starts fresh.
                            delayBlitz += Time.deltaTime;

                            if (delayBlitz >= 0.25f)
                            {
                                // Empties the three DataManager lists before play resumes.
                                GM.DM.listVictim.Clear();
                                GM.DM.listPolice.Clear();
                                GM.DM.listBoss.Clear();

                                countStumble = 0;

                                delayBlitz = 0;

                                ChangeAnimation(EltaroAnimationName.Walk);

                                stateEltaro = EltaroState.IDLE;

                                health = 100;
                                ragePoint = 0;

                                UpdateHealthBar();
                                UpdateRageBar();

                                RedOverlay.SetActive(false);

                                startSlash = false;
                                combo = false;
                                hitCount = 0;
                                comboCount = 0;
                                comboTimer = 0;

                                rageLevel = 1;

                                // Clearing reinkar means the next death goes through the dying
                                // branch instead of reviving again.
                                OC.GO.reinkar = false;

                                // Starts the BlinkingObject helper. With a boss loaded, its inited
                                // flag later decides whether ProcessInputPlayer makes the boss
                                // fire a miss.
                                GetComponent<BlinkingObject>().Init(1f, 0.05f, true);

                                GM.music.loop = true;

                                // Disables the game-over component that EltaroHit enabled at zero
                                // health.
                                OC.GO.enabled = false;

                                // Each listed map restarts its own track when no boss is loaded,
                                // and IngameBoss1 when one is. A map not listed here keeps
                                // whatever music is playing.
                                switch (GM.DM.map)
                                {
                                    case DataManager.MapName.INDONESIA:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame1); //custom audio
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;

                                    case DataManager.MapName.JAPAN:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame5); //custom audio
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;

                                    case DataManager.MapName.BRAZIL:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame4); //custom audio
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;

                                    case DataManager.MapName.AMERICA:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame3); //custom audio
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;

                                    case DataManager.MapName.ARAB:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame2); //custom audio
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;
									
									case DataManager.MapName.RUSSIA:
                                        if (BC.bossLoaded == false)
                                            GM.playMusic(GameManager.NameMusic.Ingame6);
                                        else
                                            GM.playMusic(GameManager.NameMusic.IngameBoss1);
                                        break;
                                }
                            }
                        }
                       
                    }
                    
                    #endregion
                break;

                // RAGE runs every frame until timerRage reaches 0 while no dash is under way.
                case EltaroController.EltaroState.RAGE:

                    //STATE WAJIB INI BIAR GA BUG
                    stateEltaro = EltaroState.RAGE;

                    #region RAGE_STATE

                    #region rage transform event
                    //set animation
                    if (rageLevel == 1)
                    {
                        // Chosen every frame from rageLevel. Any level other than 1 uses Rage2.
                        ChangeAnimation(EltaroAnimationName.Rage1);
                    }
                    else
                    {
                        ChangeAnimation(EltaroAnimationName.Rage2);
                    }

                    // Runs the blitz cooldown during rage even without a boss, matching the
                    // boss-only copy earlier in Update.
                    if (doBlitz == true)
                    {
                        delayBlitz += Time.deltaTime;
                        if (delayBlitz > GM.DM.delayBlitzEffect)
                        {
                            delayBlitz = 0;
                            doBlitz = false;
                        }
                    }


                    //create shadow ghost effect
                    timerShadow += Time.deltaTime;
                    // Every GM.DM.eltaroDelayShadow seconds, a shadow appears 0.5 units behind and
                    // 0.25 further along z. It copies the current clip position and is frozen with
                    // speed 0, so it holds the pose from the moment it spawned.
                    if (timerShadow >= GM.DM.eltaroDelayShadow)
                    {
                        GameObject shadow;
                       
                        if(rageLevel == 1)
                        {
                            shadow = Instantiate(GM.AM.ELTARO_SHADOW[0], new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z + 0.25f), Quaternion.identity) as GameObject;

                            shadow.GetComponent<Animator>().Play("Rage_Shadow_Animation", -1, gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime); //true, kasih start time baru      
                     
                        }
                        else
                        {
                            // Besides its shadow, level 2 spawns a slash sprite 10 units ahead at
                            // a random height within ±2, vibrates unless muted, and plays its own
                            // sound.
                            shadow = Instantiate(GM.AM.ELTARO_SHADOW[1], new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z + 0.25f), Quaternion.identity) as GameObject;

                            shadow.GetComponent<Animator>().Play("Rage_Shadow_Animation2", -1, gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime); //true, kasih start time baru      
                           
                            //Spawn NEW SLASH
                            SpawnSlashRage(new Vector3(transform.position.x + 10, transform.position.y + Random.Range(-2.0f, 2.0f), transform.position.z - 1));

                            // Vibration is skipped when GM.muteVibration is true.
                            if (!GM.muteVibration == true)
                            {
                                Handheld.Vibrate();
                            }

                            GM.playSFX(this.gameObject, GameManager.NameAudio.RageLvl2Hack, false, 0.7f);

                            // At level 2 the boss is hit once per shadow interval rather than on
                            // contact. The JAPAN level-5 boss is hit through AndroidHit and any
                            // other loaded, targeted, fully loaded boss through BossHit, each only
                            // while its health is above 0.
                            if (BC.bossLoaded == true && BC.bossLevel == 5 && BC.bossTargeted == true && GM.DM.map == DataManager.MapName.JAPAN && BC.loadFinish == true)
                            {
                                startSlash = false;

                                if (BC.health > 0)
                                {
                                    CreateBlitzEffect();
                                    BC.AndroidHit();
                                }
                            }
                            else if (BC.bossLoaded == true && BC.bossTargeted == true && BC.loadFinish == true)
                            {
                                startSlash = false;

                                if (BC.health > 0)
                                {
                                    CreateBlitzEffect();
                                    BC.BossHit();
                                }
                            }
                        }

                        //apply speed
                        shadow.GetComponent<Animator>().speed = 0;
                        // Handing the shadow the current world speed lets ShadowScript move it
                        // with the scene.
                        shadow.AddComponent<ShadowScript>().Init(OC.globalSpeed, 0, 4);


                        timerShadow = 0;
                    }

                    //Delay Hit Rage Boss
                    delayHitRageBos += Time.deltaTime;

                    //untuk rage lvl 1 selalu bergerak lompat nabrak tiap musuh
                    if (rageLevel == 1)
                    {
                        // Level 1 attacks without taps: whenever no dash is under way, it picks
                        // the next target itself.
                        if (startSlash == false)
                        {
                            // With no boss, or with objects queued, ProcessInputPlayer is called
                            // every frame. In rage it ignores obstacles and dashes at a Victim at
                            // the front. With an empty queue and a targeted, loaded boss, the
                            // character dashes at the boss.
                            if(BC.bossLoaded == false || OC.objectInCommand.Count > 0)
                            {
                                ProcessInputPlayer();
                            }
                            else if(BC.bossTargeted == true && BC.loadFinish == true)
                            {
                                StartSlash();
                            }
                        }

                        if (startSlash == true)
                        {
                            // Hopping pauses during the dash. The else branch below restarts it
                            // once the dash ends.
                            GetComponent<Parabolic>().stopHop = true;

                            // Rage dashes are 10 units per second faster than normal, so
                            // eltaroMoveSpeed 15 becomes 25.
                            transform.position = Vector3.MoveTowards(transform.position, new Vector3(endPosEltaro.x, endPosEltaro.y, transform.position.z), (GM.DM.eltaroMoveSpeed+10) * Time.deltaTime);

                            if (targetObject != null)
                            {
                                //jika jarak eltaro sudah cukup mendekati target
                                if (Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(endPosEltaro.x, endPosEltaro.y)) <= GM.DM.eltaroSlashDistance)
                                {
                                    // Without a boss, each arrival kills the target and places the
                                    // effect 1.2 units left of and above it.
                                    if (BC.bossLoaded == false) //KALO GA ADA BOSS
                                    {
                                        startSlash = false;

                                        GM.playSFX(gameObject, GameManager.NameAudio.RageLvl1Hack, false, 0.7f); //suara tebasan

                                        //create rage effect
                                        SpawnSlashRage(new Vector3(targetObject.transform.position.x - 1.2f, targetObject.transform.position.y + 1.2f, targetObject.transform.position.z));

                                        //Jika terkena slash bakal mati
                                        targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.DIE;
                                        ChangeLine(currentLine);
                                    }
                                    else //kalo ada boss
                                    {
                                        startSlash = false;
                                        ChangeLine(currentLine);

                                        // Level-1 boss hits are limited by delayHitRageBos, which
                                        // grows every RAGE frame. A hit lands only after 0.2
                                        // seconds since the last one, but each arrival still ends
                                        // the dash and snaps the character to its line.
                                        if (delayHitRageBos >= 0.2f)
                                        {
                                            delayHitRageBos = 0;

                                            if (BC.health > 0)
                                            {
                                                GM.playSFX(gameObject, GameManager.NameAudio.RageLvl1Hack, false, 0.7f); //suara tebasan

                                                CreateBlitzEffect();
                                                BC.BossHit();

                                                //create rage effect
                                                SpawnSlashRage(new Vector3(targetObject.transform.position.x - 1.2f, targetObject.transform.position.y + 1.2f, targetObject.transform.position.z));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            if (rageLevel == 1)
                            {
                                if (GetComponent<Parabolic>().stopHop == true)
                                {
                                    // Restarts hopping with the same arguments GoRage uses for
                                    // level 1.
                                    GetComponent<Parabolic>().Init(5f, 0.15f, false);
                                    GetComponent<Parabolic>().stopHop = false;
                                }
                            }
                        }
                    }

                    // Counts down real time left in rage.
                    timerRage -= Time.deltaTime;

                    //update rage bar
                    if (rageLevel == 1)
                    {
                        // Shows the remaining time as a percentage. For example, eltaroRage1Time
                        // 10 with 4 seconds left gives 40.
                        ragePoint = (100 / GM.DM.eltaroRage1Time) * timerRage;
                    }
                    else
                    {
                        ragePoint = (100 / GM.DM.eltaroRage2Time) * timerRage;
                    }
                    UpdateRageBar();


                    //if timer has pass
                    if (timerRage <= 0 && startSlash == false)
                    {
                        // Rage ends only when time is up and no dash is under way, so a dash
                        // started at the last moment finishes first.
                        ragePoint = 0;

                        onRage = false;
                        StopRage();
                    }

                    #endregion

                    #endregion

                    break;

                #endregion
            }
        }
    }

    /// <summary>
    /// Acts on the first queued object. Any running helper is stopped, then the character rolls to
    /// a free neighbouring line, rolls in place, or dashes to slash. Obstacles are handled only
    /// outside rage and a Victim leads to StartSlash. Other types and an empty queue change nothing
    /// beyond the stopped helpers.
    /// </summary>
    private void ProcessInputPlayer()
    {
        //check if a first act in list are a obstacle
        if (OC.objectInCommand.Count > 0)
        {
            // Each helper that reports itself running is stopped before the new action starts.
            if (GetComponent<BlinkingObject>().inited == true)
            {
                GetComponent<BlinkingObject>().Stop();
            }

            if (GetComponent<Roll>().boolChecking == true)
            {
                GetComponent<Roll>().StopRoll();
            }

            if (GetComponent<Slash>().boolChecking == true)
            {
                GetComponent<Slash>().StopSlash();
            }


            if (GetComponent<Stumble>().boolChecking == true)
            {
                GetComponent<Stumble>().Stop();
            }


            GetComponent<Bang>().stopBang();





            //if the object in action is a obstacle
            if (OC.objectInCommand[0].GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Obstacle &&
                onRage == false)
            {
                // Hides the alert as soon as an obstacle is being answered.
                OC.SetAlertEltaro(false);

                bool lineAboveFree = true;
                bool lineBelowFree = true;

                if (currentLine == 0)
                {
                    lineAboveFree = false;
                }
                else if (currentLine == 4)
                {
                    lineBelowFree = false;
                }

                for (int i = 0; i < OC.lineObsActive.Count; i++)
                {
                    if (OC.lineObsActive[i] == currentLine - 1)
                    {
                        lineAboveFree = false;
                    }
                    if (OC.lineObsActive[i] == currentLine + 1)
                    {
                        lineBelowFree = false;
                    }
                }

                int targetLine = Random.Range(0, 5);
                // Fallback point 1.5 units ahead on the current line, used only by the roll in
                // place below.
                Vector3 target = new Vector3(transform.position.x + 1.5f, GM.DM.eltaroLineY[currentLine], transform.position.z);
                // When both neighbours are free, Random.Range(0, 2) returns 0 or 1 and picks the
                // line above or below with equal odds.
                if (lineAboveFree == true && lineBelowFree == true)
                {
                    int rndLine = Random.Range(0, 2);

                    if (rndLine == 0)
                    {
                        targetLine = currentLine - 1;
                    }
                    else
                    {
                        targetLine = currentLine + 1;
                    }

                    target = new Vector3(transform.position.x, GM.DM.eltaroLineY[targetLine], transform.position.z);

                    if (GetComponent<Slash>().boolChecking == true)
                    {
                        GetComponent<Slash>().StopSlash();
                    }

                    ChangeAnimation(EltaroAnimationName.Roll);

                    GetComponent<Roll>().Init(target, targetLine);
                }
                else if (lineAboveFree == true)
                {
                    targetLine = currentLine - 1;
                    target = new Vector3(transform.position.x, GM.DM.eltaroLineY[targetLine], transform.position.z);

                    if (GetComponent<Slash>().boolChecking == true)
                    {
                        GetComponent<Slash>().StopSlash();
                    }

                    ChangeAnimation(EltaroAnimationName.Roll);

                    GetComponent<Roll>().Init(target, targetLine);
                }
                else if (lineBelowFree == true)
                {
                    targetLine = currentLine + 1;
                    target = new Vector3(transform.position.x, GM.DM.eltaroLineY[targetLine], transform.position.z);

                    if (GetComponent<Slash>().boolChecking == true)
                    {
                        GetComponent<Slash>().StopSlash();
                    }

                        ChangeAnimation(EltaroAnimationName.Roll);

                    GetComponent<Roll>().Init(target, targetLine);
                }
                else
                {
                    // With no free neighbour, objects named exactly Landmine(Clone), Bullet or
                    // BulletSG are rolled through on the same line. Any other obstacle is slashed
                    // instead.
                    if (OC.objectInCommand[0].name == "Landmine(Clone)"
                        || OC.objectInCommand[0].name == "Bullet"
                        || OC.objectInCommand[0].name == "BulletSG")
                    {
                        if (GetComponent<Slash>().boolChecking == true)
                        {
                            GetComponent<Slash>().StopSlash();
                        }

                        ChangeAnimation(EltaroAnimationName.Roll);

                        GetComponent<Roll>().Init(target, currentLine);
                    }

                    else
                    {
                        StartSlash();
                    }


                }



                // With a boss loaded, answering an obstacle makes the boss fire a miss, unless the
                // blinking helper reports itself initialised.
                if (BC.bossLoaded == true)
                {
                    if (GetComponent<BlinkingObject>().inited == false)
                    {
                        BC.ShootBossMiss();
                    }
                }
            }
            else if (OC.objectInCommand[0].GetComponent<ObjectScript>().tipe == ObjectController.ObjectType.Victim)
            {
                // A Victim at the front always leads to a dash, both in and out of rage.
                StartSlash();


            }
        }

    }

    /// <summary>
    /// Picks a target and the point to dash to. The startSlash guard makes repeat calls during a
    /// dash do nothing. Outside rage it also enters SLASH and plays Dash, while in rage the state
    /// stays RAGE and the RAGE case does the moving.
    /// </summary>
    public void StartSlash()
    {
        if (startSlash == false)
        {
            startSlash = true;

            OC.SetAlertEltaro(false);

            if (onRage == false)
            {
                //ganti jadi dash
                stateEltaro = EltaroState.SLASH;
                if (GetComponent<Slash>().boolChecking == true)
                {
                    // If the Slash helper is still running, the position is nudged by +0.3 on x
                    // and −0.9 on y before it is stopped.
                    this.transform.position = new Vector3(this.transform.position.x + 0.3f, this.transform.position.y - 0.9f, this.transform.position.z);
                    GetComponent<Slash>().StopSlash();
                }

                ChangeAnimation(EltaroAnimationName.Dash);
                GM.playSFX(gameObject, GameManager.NameAudio.Dash, false, 0.7f);
            }



            // The rage form stands 0.87 higher, the same offset GoRage level 1 and ChangeLine
            // apply.
            float offsetRage = 0;

            if (onRage == true)
            {
                offsetRage = 0.87f; //get rage height
            }

            // A queued object takes priority over the boss. The boss is aimed at only when one is
            // loaded and the queue is empty.
            if (BC.bossLoaded == false || OC.objectInCommand.Count > 0)
            {
                targetObject = OC.objectInCommand[0].gameObject;
                targetObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.INTARGET;
                currentLine = targetObject.GetComponent<ObjectScript>().currentLine;

                // Aims at the target's left edge, its x minus half its sprite width. Intercept
                // receives per-frame displacements: the target's speed relative to the scrolling
                // world, and the character's reach, both multiplied by deltaTime. The result is
                // where the two paths meet.
                endPosEltaro = Intercept(new Vector2(transform.position.x, transform.position.y), new Vector2(targetObject.transform.position.x - (targetObject.GetComponent<SpriteRenderer>().bounds.size.x / 2), targetObject.transform.position.y + offsetRage), new Vector2((targetObject.GetComponent<ObjectScript>().moveSpeed - OC.globalSpeed) * Time.deltaTime, 0), (OC.globalSpeed + GM.DM.eltaroMoveSpeed) * Time.deltaTime);
            }
            else
            {
                targetObject = BC.Boss;
                currentLine = BC.currentLine;

                // The boss aim point is its x minus its full sprite width plus 0.2, at the y of
                // the boss's line. On the BRAZIL map, the level-1 boss uses its own x instead.
                if (GM.DM.map == DataManager.MapName.BRAZIL)
                {
                    if (BC.bossLevel == 1)
                    {
                        endPosEltaro = new Vector3(BC.Boss.transform.position.x, GM.DM.eltaroLineY[BC.currentLine] + offsetRage , transform.position.z);
                    }
                    else
                    {
                        endPosEltaro = new Vector3(BC.Boss.transform.position.x - BC.Boss.GetComponent<SpriteRenderer>().bounds.size.x + 0.2f, GM.DM.eltaroLineY[BC.currentLine] + offsetRage, transform.position.z);
                    }
                }
                else
                {
                    endPosEltaro = new Vector3(BC.Boss.transform.position.x - BC.Boss.GetComponent<SpriteRenderer>().bounds.size.x + 0.2f, GM.DM.eltaroLineY[BC.currentLine] + offsetRage, transform.position.z);
                }
            }
        }
    }

    /// <summary>
    /// Enters rage. It cancels any dash, sets the world speed to speedAll + 8, stops the helpers
    /// and any shake, then sets up level 1, or level 2 for any other value. StopRage undoes the
    /// position offsets made here.
    /// </summary>
    public void GoRage(int level = 1)
    {
        if (OC.alert.activeSelf == true)
        {
            OC.SetAlertEltaro(false);
        }

        if(startSlash == true)
        {
            startSlash = false;
        }

        // For example, speedAll 6 becomes 14 during rage. StopRage sets it back to speedAll.
        OC.globalSpeed = GM.DM.speedAll + 8;

        timerShadow = 0;

        stateEltaro = EltaroState.RAGE;
        onRage = true;

        if (GetComponent<BlinkingObject>().inited == true)
        {
            GetComponent<BlinkingObject>().Stop();
        }

        if (GetComponent<Roll>().boolChecking == true)
        {
            GetComponent<Roll>().StopRoll();
        }

        if (GetComponent<Slash>().boolChecking == true)
        {
            GetComponent<Slash>().StopSlash();
        }

        if (GetComponent<Stumble>().boolChecking == true)
        {
            GetComponent<Stumble>().Stop();
        }

        GetComponent<Bang>().stopBang();

        delayBlitz = 0;
        doBlitz = false;

        if (OC.shake == true)
        {
            OC.StopShake();
        }

        if (level == 1)
        {
            // The sprite is raised only when not already in a rage animation, so a repeated call
            // does not raise it twice.
            if (anim != EltaroAnimationName.Rage1 && anim != EltaroAnimationName.Rage2)
            {
                transform.position = new Vector3(transform.position.x - 0.36f, transform.position.y + 0.87f ,transform.position.z);
            }


            ChangeAnimation(EltaroAnimationName.Rage1);
            timerRage = GM.DM.eltaroRage1Time;

            // Level 1 uses a larger collider than the normal form, and level 2 below uses a much
            // larger one.
            bc.offset = new Vector2(-0.04f, 0);
            bc.size = new Vector2(0.3f, 0.25f);

            EltaroFace.GetComponent<SpriteRenderer>().sprite = GM.AM.EltaroFace[1];

            GM.playSFX(gameObject, GameManager.NameAudio.TransformRage1, false, 0.7f);


            //Ganti Parabolic
            GetComponent<Parabolic>().Init(5f, 0.15f, false);
            // Starts the level-1 hop. The RAGE case pauses it during dashes and restarts it
            // between them.
            GetComponent<Parabolic>().stopHop = false;
        }
        else
        {
            GetComponent<Parabolic>().stopHop = true;

            if (anim != EltaroAnimationName.Rage2)
            {
                transform.position = new Vector3(transform.position.x - 0.33f, GM.DM.eltaroLineY[2] + 1.01f, GM.DM.eltaroInitPos.z);
            }

            ChangeAnimation(EltaroAnimationName.Rage2);

            timerRage = GM.DM.eltaroRage2Time;

            bc.offset = new Vector2(0, 0);
            bc.size = new Vector2(2.1f, 3f);

            // The shake lasts as long as the rage timer.
            OC.InitShake(0.3f, -0.15f, 0.15f, timerRage);

            EltaroFace.GetComponent<SpriteRenderer>().sprite = GM.AM.EltaroFace[2];

            GM.playSFX(gameObject, GameManager.NameAudio.TransformRage2, false, 0.7f);
        }
    }


    /// <summary>
    /// Leaves rage. It restores world speed, state, animation, position, level, collider and face,
    /// and with a boss present it hands the fight back to the boss's attack cycle.
    /// </summary>
    public void StopRage()
    {
        OC.globalSpeed = GM.DM.speedAll;
        stateEltaro = EltaroState.IDLE;
        ChangeAnimation(EltaroAnimationName.RunFast);

        if (rageLevel == 1)
        {
            // Reverses GoRage's offsets: +0.36 and −0.87 for level 1, and +0.33 and −1.01 for
            // level 2, where the line also returns to 2.
            transform.position = new Vector3(transform.position.x + 0.36f, transform.position.y - 0.87f, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x + 0.33f, transform.position.y - 1.01f, transform.position.z);
            currentLine = 2;
        }

        // The level always drops back to 1, and the collider returns to the same values Init sets.
        rageLevel = 1;
        bc.offset = new Vector2(-0.08f, 0.01f);
        bc.size = new Vector2(0.16f, 0.05f);

        delayBlitz = 0;
        doBlitz = false;

        if (BC.bossLoaded == true)
        {
            BC.finishedRage = true;

            // Every boss except the JAPAN level-5 boss gets SVB set to 3 and its attack countdown
            // loaded with timerDoAttack.
            if (GM.DM.map == DataManager.MapName.JAPAN && BC.bossLevel != 5)
            {
                BC.SVB = 3;
                BC.countTimerAtk = BC.timerDoAttack;
            }
            else if (GM.DM.map != DataManager.MapName.JAPAN)
            {
                BC.SVB = 3;
                BC.countTimerAtk = BC.timerDoAttack;
            }

            // Clears the boss target, so the next boss dash needs it to be targeted again.
            BC.bossTargeted = false;
        }

        if (startSlash == true)
        {
            startSlash = false;
        }

        EltaroFace.GetComponent<SpriteRenderer>().sprite = GM.AM.EltaroFace[0];
     
        GetComponent<Parabolic>().StopHopRage();
        // Starts the blinking helper after rage ends.
        GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);

        if(OC.shake == true)
        {
            OC.StopShake();
        }
    }


    public void ChangeLine(int idx)
    {
        float offsetRage = 0;

        if (onRage == true)
        {
            offsetRage = 0.87f; //get rage height
        }

        transform.localPosition = new Vector3(transform.localPosition.x, GM.DM.eltaroLineY[idx] + offsetRage, GM.DM.zCharacter - idx);

        currentLine = idx;
    }

    /// <summary>
    /// Plays the animator state for index, applies its speed, and records it in anim, which Update,
    /// GoRage and the DIE case compare against.
    /// </summary>
    public void ChangeAnimation(EltaroAnimationName index)
    {
        switch (index)
        {
            case EltaroAnimationName.Walk:

                animator.Play(nameOfAnimationEltaro[0]);
                speedAnimation = setupSpeedAnimation[0];
                break;

            case EltaroAnimationName.Idle:

                animator.Play(nameOfAnimationEltaro[1]);
                speedAnimation = setupSpeedAnimation[1];
                break;

            case EltaroAnimationName.RunSlow:
                animator.Play(nameOfAnimationEltaro[2]);
                speedAnimation = setupSpeedAnimation[2];
                break;

            case EltaroAnimationName.RunFast:
                animator.Play(nameOfAnimationEltaro[3]);
                speedAnimation = setupSpeedAnimation[3];
                break;

            case EltaroAnimationName.Dash:
                animator.Play(nameOfAnimationEltaro[4]);
                speedAnimation = setupSpeedAnimation[4];
                break;

            case EltaroAnimationName.Slash:

                // Slash sets its speed from index 5, but its start point depends on the combo
                // logic below.
                speedAnimation = setupSpeedAnimation[5];

                //normal slash
                if (combo == true)
                {
                    // The first call starts at 0 and sets combo. Later calls within 1 second of
                    // the previous one increment hitCount and start at 0 for even counts and 0.5
                    // for odd ones, so hits 1, 2 and 3 start at 0.5, 0 and 0.5. A gap of 1 second
                    // or more restarts at 0 and zeroes hitCount.
                    if (comboTimer < 1)
                    {
                        hitCount++;

                        if (hitCount % 2 == 0)
                        {
                            animator.Play(nameOfAnimationEltaro[5], -1, 0);
                        }
                        else
                        {
                            animator.Play(nameOfAnimationEltaro[5], -1, 0.5f);
                        }

                        comboTimer = 0;
                    }
                    else
                    {
                        animator.Play(nameOfAnimationEltaro[5], -1, 0);

                        comboTimer = 0;
                        hitCount = 0;
                    }
                }
                else
                {
                    animator.Play(nameOfAnimationEltaro[5], -1, 0);

                    combo = true;
                }

                break;

            case EltaroAnimationName.Rage1:
                animator.Play(nameOfAnimationEltaro[6]);
                speedAnimation = setupSpeedAnimation[6];
                break;

            case EltaroAnimationName.Rage2:
                animator.Play(nameOfAnimationEltaro[7]);
                speedAnimation = setupSpeedAnimation[7];
                break;

            case EltaroAnimationName.Roll:
                animator.Play(nameOfAnimationEltaro[8]);
                speedAnimation = setupSpeedAnimation[8];
                break;

            case EltaroAnimationName.Jump:
                animator.Play(nameOfAnimationEltaro[9]);
                speedAnimation = setupSpeedAnimation[9];
                break;

            case EltaroAnimationName.Pull:
                animator.Play(nameOfAnimationEltaro[10]);
                speedAnimation = setupSpeedAnimation[10];
                break;

            case EltaroAnimationName.Push:
                animator.Play(nameOfAnimationEltaro[11]);
                speedAnimation = setupSpeedAnimation[11];
                break;

            case EltaroAnimationName.Stumble:
                animator.Play(nameOfAnimationEltaro[12]);
                speedAnimation = setupSpeedAnimation[12];
                break;

            case EltaroAnimationName.Die:
                animator.Play(nameOfAnimationEltaro[13]);
                speedAnimation = setupSpeedAnimation[13];
                break;

            case EltaroAnimationName.GetUp:
                animator.Play(nameOfAnimationEltaro[14]);
                speedAnimation = setupSpeedAnimation[14];
                break;

            case EltaroAnimationName.NEWSLASH:
                // Each call starts one quarter further into the clip (0, 0.25, 0.5, …), and speed
                // 0 holds that frame.
                animator.Play(nameOfAnimationEltaro[15], -1, animCount);
                animCount += 0.25f;
                speedAnimation = 0f;
                break;
        }

        anim = index;
        // Applied after the switch, so every case's speed, including NEWSLASH's 0, takes effect.
        animator.speed = speedAnimation;
    }

    /// <summary>
    /// Start point for the next NEWSLASH call. Only that case reads or changes it.
    /// </summary>
    float animCount;

    /// <summary>
    /// Alternates between the two slash sprites on consecutive SpawnSlashRage calls.
    /// </summary>
    bool flipRageSlash;

    //void Spawn NEW SLASH
    void SpawnSlashRage(Vector3 posisi)
    {
        // Builds a sprite object at posisi. Levels 1 and 2 each alternate between their two
        // sprites, and any other level gets no SpriteRenderer.
        GameObject tmpSprite = new GameObject();
        tmpSprite.transform.position = posisi;

        if(rageLevel == 1)
        {
            if(flipRageSlash == false)
            {
                tmpSprite.AddComponent<SpriteRenderer>().sprite = GM.AM.ELTARO_RAGE1_SLASH[0];
            }
            else
            {
                tmpSprite.AddComponent<SpriteRenderer>().sprite = GM.AM.ELTARO_RAGE1_SLASH[1];
            }

            flipRageSlash = !flipRageSlash;
        }
        else if(rageLevel == 2)
        {
            if (flipRageSlash == false)
            {
                tmpSprite.AddComponent<SpriteRenderer>().sprite = GM.AM.ELTARO_RAGE2_SLASH[0];
            }
            else
            {
                tmpSprite.AddComponent<SpriteRenderer>().sprite = GM.AM.ELTARO_RAGE2_SLASH[1];
            }

            flipRageSlash = !flipRageSlash;
        }

      

        // Scaled 6 on x and y, the same factor the bars use.
        tmpSprite.transform.localScale = new Vector3(6f, 6f, 1);

        tmpSprite.name = "Slash";

        // Handing ShadowScript the current world speed lets the effect move with the scene.
        tmpSprite.AddComponent<ShadowScript>().Init(OC.globalSpeed, 0.2f, 4);

    
    }

    /// <summary>
    /// Finds the time t at which a target starting at dst and moving dstSpd per step is exactly v·t
    /// from src. This is the quadratic (s·s − v²)t² + 2(s·a)t + a·a = 0 with a = dst − src, whose
    /// coefficients are b, c and d. Example: src (0,0), dst (3,0), dstSpd (−1,0) and v 2 give b −3,
    /// c −6, d 9, p −1 and q −2, so t1 is 1, t2 is −3, t is 1 and the aim is (2,0).
    /// </summary>
    private Vector2 Intercept(Vector2 src, Vector2 dst, Vector2 dstSpd, float v)
    {
        Vector2 a = dst - src;
        float b = Vector2.Dot(dstSpd, dstSpd) - (v*v);
        float c = 2 * Vector2.Dot(dstSpd, a);
        float d = Vector2.Dot(a, a);

        // solve quadratic
        float p = -c / (2 * b);
        float q = Mathf.Sqrt((c * c) - 4 * b * d) / (2 * b);
        float t1 = p - q;
        float t2 = p + q;
        float t;
        // t2 is used only when it is positive and smaller than t1, otherwise t1. When v exceeds
        // the target's speed, b is negative, q takes the opposite sign and t1 is the positive
        // root, as in the example.
        if (t1 > t2 && t2 > 0)
        {
            t = t2;
        }
        else
        {
            t = t1;
        }

        // compute aim position
        Vector2 aim = dst + dstSpd * t;

        // Returns a 2D point. The caller stores it in a Vector3 with z 0, but the dash takes z
        // from the transform.
        return aim;
    }

    /// <summary>
    /// Creates a white flash at the camera position, moved one unit along +z, with ShadowScript
    /// given zero speed. In rage level 1, doBlitz stays false so every hit flashes. Otherwise
    /// doBlitz blocks further flashes until the cooldown in Update clears it.
    /// </summary>
    public void CreateBlitzEffect()
    {
        if(doBlitz == false)
        {
            GameObject flash = Instantiate(GM.AM.whiteScreen, GameObject.Find("Main Camera").transform.position, Quaternion.identity) as GameObject;
            flash.name = "White Flash";
            flash.transform.position += Vector3.forward;

            flash.AddComponent<ShadowScript>().Init(0, 0, 6);

            if (onRage == true && rageLevel == 1)
            {
                doBlitz = false;
            }
            else
            {
                doBlitz = true;
            }

            delayBlitz = 0;
        }

        
    }
}
