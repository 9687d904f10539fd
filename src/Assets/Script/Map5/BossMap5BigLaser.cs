/*
 * Runs one big boss beam through a charge, fire and reset cycle. BossMap5ChangeAnim calls Shoot,
 * which starts the charge clip. Update waits for that clip to finish, then shows the beam, grows
 * the laser sprite's x scale and flickers both sprites for setupTimer seconds. It then freezes the
 * off clip, hides and zeroes the beam, clears the boss's shoot flag and drops inited so the next
 * Shoot can start another cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossMap5BigLaser : MonoBehaviour {

    Animator anim;

    public enum LaserBeam 
    {
        LB_off,
        LB_anim,
        LB_on,
        LB_none,
    }

    public LaserBeam laserbeam;
    //Laser Bosss
    float timer;
    public float setupTimer;

    public GameObject beam;
    public GameObject laser;
    public GameObject Boss;
    public float speedLaser;

    //Laser Sprite
    public Sprite[] laserSprite;
    float timerLaser;
    float timerLaser2;
    public float seupTimerLaser;
    public float seupTimerLaser2;

    bool inited;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        anim.Play("Lv1Boss4BigBeamOff");
        anim.speed = 0f;
        NetralLaserShot();
        beam.SetActive(false);
        // Start overrides any inspector value, so each firing stays on for one second.
        setupTimer = 1f;
        timer = setupTimer;
    }

    public void Shoot()
    {
        // inited doubles as a busy flag, so calls made while a cycle is running are ignored.
        if (!inited)
        {
            anim.Play("Lv1Boss4BigBeam");
            anim.speed = 1f;
            inited = true;
            laserbeam = LaserBeam.LB_anim;
        }
    }
    // Update is called once per frame
    void Update () {
        if (inited)
        {
            switch (laserbeam)
            {
                case LaserBeam.LB_anim:
                    // normalizedTime passes 1 once the charge clip has played through once.
                    if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
                    {
                        anim.Play("Lv1Boss4BigBeamOn");
                        beam.SetActive(true);
                        laserbeam = LaserBeam.LB_on;
                    }
                    break;
                case LaserBeam.LB_on:
                    LaserShot();
                    ChangeLaserSprite();

                    timer -= Time.deltaTime;
                    if (timer < 0)
                    {
                        timer = setupTimer;
                        anim.Play("Lv1Boss4BigBeamOff");
                        anim.speed = 0f;
                        NetralLaserShot();
                        beam.SetActive(false);
                        // Sets the shared shoot flag back to false, undoing the true set by
                        // BossMap5ChangeAnim.Shoot.
                        Boss.GetComponent<BossMap5ChangeAnim>().shoot = false;
                        laserbeam = LaserBeam.LB_off;
                        inited = false;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    void LaserShot()
    {
        // Grows by speedLaser per second and caps at 300. The check runs before the add, so one
        // frame can overshoot: 290 plus 20 gives 310, clamped to 300 on the next frame.
        if (laser.transform.localScale.x < 300)
        {
            laser.transform.localScale = new Vector3(laser.transform.localScale.x + speedLaser * Time.deltaTime, laser.transform.localScale.y, laser.transform.localScale.z);
        }
        else
        {
            laser.transform.localScale = new Vector3(300, laser.transform.localScale.y, laser.transform.localScale.z);
        }
    }

    void NetralLaserShot()
    {
        laser.transform.localScale = new Vector3(0f, laser.transform.localScale.y, laser.transform.localScale.z);
    }

    void ChangeLaserSprite()
    {
        // Two-phase flicker: sprites 0 and 1 for seupTimerLaser seconds, then 2 and 3 for
        // seupTimerLaser2 seconds, then one reload frame with no sprite change. laserSprite needs
        // at least four entries. The timers are not reset between shots, so a new shot resumes the
        // cycle where the last one stopped.
        if (timerLaser > 0)
        {
            timerLaser -= Time.deltaTime;
            beam.GetComponent<SpriteRenderer>().sprite = laserSprite[0];
            laser.GetComponent<SpriteRenderer>().sprite = laserSprite[1];
            timerLaser2 = seupTimerLaser2;
        }
        else if (timerLaser2 > 0)
        {
            timerLaser2 -= Time.deltaTime;
            beam.GetComponent<SpriteRenderer>().sprite = laserSprite[2];
            laser.GetComponent<SpriteRenderer>().sprite = laserSprite[3];
        }
        else
        {
            timerLaser = seupTimerLaser;
        }
    }
}
