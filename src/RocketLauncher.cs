/*
 * Moves a rocket to the player's lane and then along it, or in vertical mode drops it onto a lane
 * and explodes it on arrival. Init must run first: it captures ELTARO's lane and the starting
 * speed factor. Update does nothing until then or while the game is paused.
 */
using UnityEngine;

public class RocketLauncher : MonoBehaviour{

    public bool inited;
    public bool goUp;
    public float moveSpeed;

    private GameManager GM;
    private float accSpd;
    private float posY;
    private float height;
    private bool boss;
    private bool vDrop;
    private int line;
    private float delay;

    // Use this for initialization
    void Start(){

    }

    /// <summary>
    /// The lane-up offset is half of ELTARO's sprite height minus 0.2. In vertical mode, the +90
    /// degree z rotation turns local -x travel into world down. The local Translate(Vector3.up)
    /// then becomes a one-unit shift to world left, and bossLine replaces the captured lane.
    /// </summary>
    public void Init(float speedBullet = 2.5f, bool bossRocket = false, bool vertical = false, int bossLine = 0)
    {
        posY = transform.position.y;
        moveSpeed = speedBullet;
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        line = GameObject.Find("ELTARO").GetComponent<EltaroController>().currentLine;
        height = (GameObject.Find("ELTARO").GetComponent<SpriteRenderer>().bounds.size.y / 2) - 0.2f;
        inited = true;
        goUp = true;
        if (!bossRocket)
        {
            accSpd = 1.0f;
        }
        else
        {
            accSpd = 0.0f;
        }
        boss = bossRocket;
        delay = 0;
        vDrop = vertical;
        if (vDrop)
        {
            gameObject.transform.Rotate(0, 0, 90);
            transform.Translate(Vector3.up);
            line = bossLine;
            GetComponent<BoxCollider2D>().offset = new Vector2(-0.29f, -0.03f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (inited && !GM.pauseGame)
        {
            // The speed factor of a normal rocket starts at 1 and gains 3 per second, so it
            // reaches 4 after one second. A boss rocket's factor holds at 0 for half a second,
            // then jumps to 6.
            if (!boss)
            {
                accSpd += Time.deltaTime*3;
            }
            else
            {
                delay += Time.deltaTime;
                if (delay >= 0.5f)
                {
                    accSpd = 6;
                }
            }
            if (!vDrop)
            {
                // On the captured lane, the rocket first glides vertically at 7 units per second
                // to the lane height plus offset. It travels along local -x only once it is within
                // 0.3 of that height. On other lanes it travels at once.
                if (this.GetComponent<ObjectScript>().currentLine == line)
                {
                    if (Vector3.Distance(this.transform.position, new Vector3(this.transform.position.x, GM.DM.eltaroLineY[line] + height, this.transform.position.z)) <= 0.3f)
                    {
                        transform.Translate(-(moveSpeed * accSpd) * (Time.deltaTime), 0, 0);
                    }
                    else
                    {
                       transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.transform.position.x, GM.DM.eltaroLineY[line] + height, this.transform.position.z), 7 * Time.deltaTime);
                    }
                }
                else
                {
                    transform.Translate(-(moveSpeed * accSpd) * (Time.deltaTime), 0, 0);
                }

            }
            else
            {
                transform.Translate(-(moveSpeed * accSpd) * (Time.deltaTime), 0, 0);
                delay += Time.deltaTime;
                // For boss rockets, delay is also raised in the boss branch above, so here it
                // grows twice per frame. accSpd is reset to 6 before each of these increases.
                if (delay >= 0.5f)
                {
                    accSpd += Time.deltaTime * 15;
                }
                // Impact comes at the lane height plus the sprite height. The alpha check makes
                // this one-shot, because the sprite is then made transparent. A child named Smoke
                // must exist.
                if (transform.position.y <= GM.DM.eltaroLineY[line]+GetComponent<SpriteRenderer>().bounds.size.y)
                {
                    if (GetComponent<SpriteRenderer>().color.a > 0)
                    {
                        moveSpeed = 0.2f;
                        GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
                        GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                        gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.eltaroLineY[line] - 0.2f, transform.position.z - 0.5f), true, false);
                        gameObject.transform.Find("Smoke").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
