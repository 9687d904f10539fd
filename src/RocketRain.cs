/*
 * Flies a rocket up off screen and drops it back onto a lane, where it explodes. Init must run
 * before Update does anything. Normal mode climbs to y 9.5, waits a random moment, then falls onto
 * the player (aimed) or onto a random lane near the player. Skip mode starts falling at once from
 * where it was placed. Both modes end in the same one-shot impact check.
 */
using UnityEngine;

public class RocketRain : MonoBehaviour{

    public bool inited;
    public bool goUp;
    public bool aimed;
    public bool skip;
    public float moveSpeed;

    private GameManager GM;
    private float accSpd;
    private float dist;
    private int line;
    private float delay;
    private float delayShoot;

    // Use this for initialization
    void Start(){

    }

    /// <summary>
    /// Normal mode turns 270 degrees so that local -x travel points world up. Its dist margin is
    /// the rotated sprite's height. Skip mode keeps its rotation, shrinks the collider and uses no
    /// margin. The local Translate(Vector3.up) moves a normal rocket one unit world right and a
    /// skip rocket one unit up.
    /// </summary>
    public void Init(bool hit = false, float speedBullet = 2.5f, bool skiped = false)
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        line = GameObject.Find("ELTARO").GetComponent<EltaroController>().currentLine;
        skip = skiped;
        inited = true;
        if (!skip)
        {
            goUp = true;
            accSpd = 0.0f;
        }else {
            goUp = false;
            accSpd = 3.0f;
        }
        aimed = hit;
        moveSpeed = speedBullet;
        delay = 0.0f;
        delayShoot = 0.0f;
        if (!skip)
        {
            gameObject.transform.Rotate(0, 0, 270);
            GetComponent<BoxCollider2D>().offset = new Vector2(-0.29f, -0.03f);
            dist = GetComponent<SpriteRenderer>().bounds.size.y;
        }
        else {
            GetComponent<BoxCollider2D>().offset = new Vector2(-0.05f, -0.04f);
            GetComponent<BoxCollider2D>().size = new Vector2(0.21f, 0.21f);
            dist = 0.0f;
        }
        transform.Translate(Vector3.up);
    }

    // Update is called once per frame
    void Update(){
        if (inited && !GM.pauseGame)
        {
            if (goUp)
            {
                // During the climb, accSpd stays 0 for 0.2 s, then grows 15 per second, reaching
                // about 4.5 at 0.5 s. From 0.5 s it is set to 6 before each move, so the climb
                // settles at moveSpeed times 6.
                delay += Time.deltaTime;
                if (delay >= 0.5f)
                {
                    accSpd = 6;
                }
                transform.Translate(-(moveSpeed * accSpd) * (Time.deltaTime), 0, 0);
                if (delay >= 0.2f)
                {
                    accSpd += Time.deltaTime * 15;
                }
                if (transform.position.y>=9.5f)
                {
                    moveSpeed = 0;
                    delayShoot += Time.deltaTime;
                    // A fresh threshold is drawn each frame, so the pause at the top is random.
                    // Once delayShoot reaches 0.6, any draw passes.
                    if (delayShoot>=Random.Range(0.0f,0.6f))
                    {
                        goUp = false;
                        moveSpeed = 2.5f;
                        // Resetting the rotation and turning +90 degrees makes local -x point
                        // world down for the fall.
                        gameObject.transform.rotation = Quaternion.identity;
                        gameObject.transform.Rotate(0, 0, 90);
                        accSpd = 4.0f;
                        delay = 0.0f;
                        if (aimed)
                        {
                            // An aimed rocket reuses the lane captured in Init and is placed at
                            // ELTARO's x, 0.1 in front in z.
                            this.GetComponent<ObjectScript>().currentLine = line;
                            transform.position = new Vector3(GameObject.Find("ELTARO").transform.position.x, transform.position.y, GameObject.Find("ELTARO").transform.position.z - 0.1f);
                        }
                        else
                        {
                            // Lane 0 to 4. Draws of 0 to 50 out of 0 to 99 (51 in 100) land it 0.5
                            // to 1.5 right of the player; other draws land it 0.75 to 1.5 left.
                            line = Random.Range(0, 5);
                            if (Random.Range(0, 100) <= 50)
                            {
                                transform.position = new Vector3(GameObject.Find("ELTARO").transform.position.x + Random.Range(0.5f, 1.5f), transform.position.y, GM.DM.zCharacter - line - 0.1f);
                            }
                            else
                            {
                                transform.position = new Vector3(GameObject.Find("ELTARO").transform.position.x - Random.Range(0.75f, 1.5f), transform.position.y, GM.DM.zCharacter - line - 0.1f);
                            }

                        }
                    }
                }
            }
            else{
                if (!skip)
                {
                    transform.Translate(-(moveSpeed * accSpd) * (Time.deltaTime), 0, 0);
                }
                else
                {
                    // A skip rocket falls along world -y. Its factor starts at 3 and rises by 0.1
                    // per frame rather than per second.
                    accSpd += 0.1f;
                    transform.Translate(0, -(moveSpeed * accSpd) * (Time.deltaTime), 0);
                }
                // The alpha check makes this one-shot. Skip rockets pass false instead of true as
                // Explosion's second argument. A child named Smoke must exist.
                if (transform.position.y <= GM.DM.eltaroLineY[line] + dist)
                {
                    if (GetComponent<SpriteRenderer>().color.a > 0)
                    {
                        moveSpeed = 1.0f;
                        GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
                        GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                        if (!skip)
                        {
                            gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.eltaroLineY[line] - 0.2f, transform.position.z - 0.5f), true, false);
                        }
                        else {
                            gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x, GM.DM.eltaroLineY[line] - 0.2f, transform.position.z - 0.5f), false, false);
                        }
                        gameObject.transform.Find("Smoke").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
