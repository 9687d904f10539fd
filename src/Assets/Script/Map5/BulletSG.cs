/*
 * One pellet of a spread shot. Init aims it at an offset from the target chosen by its index, and
 * ShootSG releases it, so a whole spread can be prepared first and launched together.
 */
using UnityEngine;

public class BulletSG : MonoBehaviour {

    Vector3 target;
    Vector3 sel;
    float opposite;
    float adjacent;
    public bool inited;
    float moveSpeed;
    bool lockOn;

    GameManager GM;
    // Use this for initialization
    void Start() {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    public void Init(GameObject sasaran, int index, float speedBullet = 2f, float bulletDistance = 0.2f)
    {
        target = new Vector3(sasaran.transform.position.x - (sasaran.GetComponent<SpriteRenderer>().bounds.size.x / 2f), 
            sasaran.transform.position.y + (sasaran.GetComponent<SpriteRenderer>().bounds.size.y / 2f), sasaran.transform.position.z);

        // Index 0 aims at the centre, even indexes go up and odd ones go down. With bulletDistance
        // 0.2: index 1 goes down 0.2, 2 up 0.2, 3 down 0.4, 4 up 0.4.
        if(index % 2 == 0 && index > 0)
        {
            target = new Vector3(target.x, target.y + (index / 2) * bulletDistance, target.z);
        }
        else if(index > 0)
        {
            target = new Vector3(target.x, target.y - (index - Mathf.FloorToInt(index / 2)) * bulletDistance, target.z);
        }
        
        sel = new Vector3(target.x - transform.position.x,
            target.y - transform.position.y, transform.position.z);
        
        moveSpeed = speedBullet;
    }
    public void ShootSG()
    {
        inited = true;
    }

    // Update is called once per frame
    void Update() {

        if (inited && !GM.pauseGame)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
            // Pushing the target ahead by sel each frame means the pellet never arrives and keeps
            // flying in the same direction at moveSpeed units per second.
            target = new Vector3(gameObject.transform.position.x + sel.x, gameObject.transform.position.y + sel.y, target.z);
        }
    }
}
