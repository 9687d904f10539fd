/*
 * Moves a weather effect to the left in arcing hops of 15 units, each taking 1.5 seconds, and
 * keeps it parented to the camera. Each hop lerps toward a point 15 units left and adds a sine arc
 * of height moveY. The arc's sign flips after every hop, and "rainstorm(Clone)" objects move flat.
 * The object destroys itself once it is 110 units left of where it began.
 */
using UnityEngine;

public class SandStorm : MonoBehaviour {

    float speed;
    float timer;
    float moveY;
    Vector3 startPos, dest;
    float destroyX;

    // Use this for initialization
    void Start () {
        speed = 1.5f;
        timer = 0.0f;
        moveY = 1.0f;
        if (this.name == "rainstorm(Clone)")
        {
            moveY = 0.0f;
        }
        startPos = transform.position;
        destroyX = transform.position.x - 110.0f;
        dest = new Vector3(transform.position.x - 15.0f, transform.position.y, transform.position.z);
        transform.parent = GameObject.Find("Main Camera").transform;
    }
	
	// Update is called once per frame
	void Update () {
        if(!GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame)
        { 
            Hop();
            if (transform.position.x <= destroyX)
            {
                gameObject.GetComponent<AudioSource>().volume = 0.0f;
                Destroy(transform.gameObject);
            }
        }
	}

    public void Hop()
    {
        // timer runs from 0 to 1 over speed seconds, so speed is the hop's length in time, not a
        // velocity.
        timer += Time.deltaTime / speed;

        if (timer <= 1f)
        {
            float height = Mathf.Sin(Mathf.PI * timer) * moveY;
            transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
        }
        else
        {
            moveY = moveY * -1.0f;
            timer = 0.0f;

            startPos = transform.position;
            dest = new Vector3(transform.position.x - 15.0f, transform.position.y, transform.position.z);
        }
    }
}
