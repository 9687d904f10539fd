/*
 * Runs a short drone laser. Shoot, called by DroneController, plays a sound and switches to
 * laserOn. Update then grows and flickers the laser every frame while active counts down 0.4
 * seconds. After that the state returns to laserOff and the laser collapses to zero width.
 * DroneController polls active to learn when the shot is over.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossMap5SmallLaser : MonoBehaviour
{

    Animator anim;


    public enum LaserBeam
    {
        laserOn,
        laserOff,
    }

    public LaserBeam laserbeam;

    public GameObject laser;
    public float speedLaser;
    //Laser Sprite
    public Sprite[] laserSprite;
    float timerLaser;
    float timerLaser2;
    /// <summary>
    /// Seconds left in the current shot; reloaded to 0.4 whenever it expires.
    /// </summary>
    float timeAttack;
    public float seupTimerLaser;
    public float seupTimerLaser2;
    public bool active;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        timeAttack = 0.4f;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs before the timeout check, so the frame that switches to laserOff still draws the
        // laser on; the collapse happens on the next frame.
        ChangeLAser();
        if (active)
        {
            timeAttack -= Time.deltaTime;
            if (timeAttack < 0)
            {
                timeAttack = 0.4f;
                active = false;
                laserbeam = LaserBeam.laserOff;
            }
        }
    }

    public void Shoot()
    {
        // Repeated calls during a shot are ignored, so the sound plays once per shot.
        if (laserbeam != LaserBeam.laserOn)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.LaserDrone, false, 0.7f);
            laserbeam = LaserBeam.laserOn;
            active = true;
        }
    }
    void ChangeLAser()
    {
        anim.Play("Lv1Boss4LittleBeam");
        switch (laserbeam)
        {

            case LaserBeam.laserOff:
                NetralLaserShot();
                // Reloading here makes every new shot open with sprite 0 for seupTimerLaser
                // seconds.
                timerLaser = seupTimerLaser;
                break;
            case LaserBeam.laserOn:
                LaserShot();
                ChangeLaserSprite();
                break;
        }
    }
    void LaserShot()
    {
            // Same growth as the big laser but capped at 350; speedLaser is in x-scale units per
            // second.
            if (laser.transform.localScale.x < 350)
            {
                laser.transform.localScale = new Vector3(laser.transform.localScale.x + speedLaser * Time.deltaTime, laser.transform.localScale.y, laser.transform.localScale.z);
            }
            else
            {
                laser.transform.localScale = new Vector3(350, laser.transform.localScale.y, laser.transform.localScale.z);
            }
    }

    void NetralLaserShot()
    {
        laser.transform.localScale = new Vector3(0f, laser.transform.localScale.y, laser.transform.localScale.z);
    }

    void ChangeLaserSprite()
    {
        if (timerLaser > 0)
        {
            timerLaser -= Time.deltaTime;
            laser.GetComponent<SpriteRenderer>().sprite = laserSprite[0];
            timerLaser2 = seupTimerLaser2;
        }
        else if (timerLaser2 > 0)
        {
            timerLaser2 -= Time.deltaTime;
            laser.GetComponent<SpriteRenderer>().sprite = laserSprite[1];
        }
        else
        {
            timerLaser = seupTimerLaser;
        }
    }
}
