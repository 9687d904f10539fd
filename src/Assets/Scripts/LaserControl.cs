/*
 * Drives two kinds of laser object, told apart by the GameObject name. An object named
 * "TargetLaser" places itself in Start below the player's current lane. It then moves left toward
 * x -32 with a speed that grows every frame, and on arrival calls resetLaser on the object named
 * "LaserPoint(Clone)". Any other object needs Init, which takes its LineRenderer. Each frame it
 * grows the drawn line from its own position toward destination. Both kinds run only while
 * initialized, unpaused and isShowingLaser is set; resetLaser clears that flag.
 */
using UnityEngine;

public class LaserControl : MonoBehaviour {
    public bool isShowingLaser;
    LineRenderer lineRenderer;
    float counter;
    float dist;

    public Transform origin;
    public Transform destination;

    public int idx;

    public float laserSpeed = 6f;
    private float angle, speed, radius;

    private Vector2 centerPoint;
    private float distance;
    
    bool inited;
    GameManager GM;
    Vector3 targetPos;
    // Use this for initialization
    void Start () {
        if (gameObject.name == "TargetLaser")
        {
            GM = GameObject.Find("GameManager").GetComponent<GameManager>();

            // The y comes from the player's lane height minus 3, so the marker starts level with
            // whichever lane the player is on at spawn.
            transform.localPosition = new Vector3(3.18f, GM.DM.eltaroLineY[GameObject.Find("ELTARO").GetComponent<EltaroController>().currentLine] - 3f, transform.localPosition.z);
            targetPos = new Vector3(-32.0f, transform.localPosition.y, transform.localPosition.z);
            inited = true;
            isShowingLaser = true;
        }
        angle = 0f;
        speed = 1.5f;
        radius = 1f;


    }
    public void Init()
    {

        isShowingLaser = true;
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (gameObject.name != "TargetLaser")
        {
            lineRenderer = GetComponent<LineRenderer>();
            lineRenderer.SetPosition(0, Vector3.zero);
            origin = transform;
        }
        inited = true;

    }

    // Update is called once per frame
    void Update () {
	    if(inited && GM.pauseGame == false && isShowingLaser == true)
        {
            if (gameObject.name == "TargetLaser")
            {
                
                // The step uses speed + radius, and radius grows by angle times frame time while
                // angle rises by 10 each frame; after 3 frames at 60 fps radius is 1 +
                // (10+20+30)/60 = 2.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetPos, (speed + radius) * Time.deltaTime);
                angle += 10f;
                radius += (Time.deltaTime * angle);

                // Exact equality is reached because MoveTowards lands on the target once it is
                // within one step.
                if (transform.localPosition.x == targetPos.x)
                {
                    GameObject.Find("LaserPoint(Clone)").GetComponent<LaserControl>().resetLaser();

                }

            }
            else
            {
                
                lineRenderer.enabled = true;

                dist = Vector3.Distance(origin.position, destination.position);
                // counter keeps the drawn length between frames and eases toward the current
                // distance, so the line extends smoothly and shortens if the destination comes
                // closer.
                float dist2 = counter = Mathf.Lerp(counter, dist, laserSpeed * Time.deltaTime);
                Vector3 start_pos = origin.position;
                Vector3 end_pos = destination.position;

                Vector3 sub = dist2 * Vector3.Normalize(end_pos - start_pos);

                lineRenderer.SetPosition(0, Vector3.zero);
                lineRenderer.SetPosition(1, sub);
            }

        }

	}

    public void resetLaser()
    {
        if (gameObject.name != "TargetLaser")
        {
            GetComponent<LineRenderer>().enabled = false;
        }
        isShowingLaser = false;
    }
}
