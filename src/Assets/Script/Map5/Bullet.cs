/*
 * Moves a projectile toward a target object, or straight left, and freezes it while the game is
 * paused. Init aims once at the target's sprite and lane, and Update then translates the
 * projectile every frame.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    Vector3 target;
    float opposite;
    float adjacent;
    public bool inited;
    float moveSpeed;
    bool lockOn;
    float rangeSelisih;

    GameManager GM;
    // Use this for initialization
    void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    public void Init(GameObject sasaran, float speedBullet = 2f, bool homing = true)
    {
        target = new Vector3(sasaran.transform.position.x - (sasaran.GetComponent<SpriteRenderer>().bounds.size.x / 2f), sasaran.transform.position.y + sasaran.GetComponent<SpriteRenderer>().bounds.size.y / 2f, sasaran.transform.position.z);
        moveSpeed = speedBullet;

        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        float targetLineY = GM.DM.eltaroLineY[sasaran.GetComponent<EltaroController>().currentLine];

        // The vertical aim uses the eltaroLineY lane height for the target's currentLine, not the
        // target's own y.
        opposite = targetLineY - transform.position.y + sasaran.GetComponent<SpriteRenderer>().bounds.size.y / 2f;
        adjacent = target.x - transform.position.x;
        
        lockOn = homing;
        inited = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (inited && !GM.pauseGame)
        {
            if(lockOn)
            {
                // Velocity is the initial offset times moveSpeed, so the bullet crosses that
                // offset in 1/moveSpeed seconds and keeps going. For example, adjacent -4 with
                // speed 2 moves 8 units left per second and reaches the target x in 0.5 s.
                transform.Translate(adjacent * moveSpeed * Time.deltaTime, opposite * moveSpeed * Time.deltaTime, 0f);
            }
            else
            {
                transform.Translate(-moveSpeed * Time.deltaTime, 0f, 0f);
            }
        }
    }
}
