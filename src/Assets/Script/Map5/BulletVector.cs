/*
 * Same movement as Bullet but aimed at a fixed point. Init stores the offset from the bullet to
 * that point, and Update translates by it each unpaused frame, or moves straight left when homing
 * is false.
 */
using UnityEngine;

public class BulletVector : MonoBehaviour {
    Vector3 target;
    float opposite;
    float adjacent;
    public bool inited;
    float moveSpeed;
    bool lockOn;
    float rangeSelisih;

    GameManager GM;
    // Use this for initialization
    void Start() {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    public void Init(Vector3 sasaran, float speedBullet = 2f, bool homing = true) {
        target = new Vector3(sasaran.x, sasaran.y, sasaran.z);
        moveSpeed = speedBullet;

        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        opposite = target.y - transform.position.y;
        adjacent = target.x - transform.position.x;

        lockOn = homing;
        inited = true;
    }
    // Update is called once per frame
    void Update() {
        if (inited && !GM.pauseGame)
        {
            if (lockOn)
            {
                // Speed scales with the initial distance, so the point is crossed after
                // 1/moveSpeed seconds (0.5 s at the default 2) and the bullet keeps going.
                transform.Translate(adjacent * moveSpeed * Time.deltaTime, opposite * moveSpeed * Time.deltaTime, 0f);
            }
            else
            {
                transform.Translate(-moveSpeed * Time.deltaTime, 0f, 0f);
            }
        }
    }
}
