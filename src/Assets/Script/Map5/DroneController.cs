/*
 * Controls three drones around a boss vessel. Init must run before any Update because it sets GM,
 * which Update reads. Init places this object at the vessel and sets fan-out points, OPEN flies
 * all three out, and IDLE then keeps them hopping between random points near the vessel. Shoot
 * switches to SHOOT: one random drone flies next to ELTARO and fires its BossMap5SmallLaser. Once
 * that laser's active flag drops, the controller returns to IDLE. During a shot the vessel's
 * BossMap5ChangeAnim.shoot flag is true and ObjectController's Eltaro alert is on.
 */
using UnityEngine;

public class DroneController : MonoBehaviour {
    public enum StateDrone
    {
        OPEN,
        SHOOT,
        IDLE
    }

    public GameObject[] drone;
    public GameObject vessel;

    StateDrone state;

    GameManager GM;
    bool inited;

    bool shootOn;

    Vector3[] targetPos;
    Vector3 EltaroPos;
    /// <summary>
    /// Seconds each drone has spent within 0.1 of its target point; compared with setupTimer to
    /// decide when it moves on.
    /// </summary>
    float[] timerPos;
    float[] setupTimer;

    float speed;

    /// <summary>
    /// Index, 0 to 2, of the drone chosen by Shoot.
    /// </summary>
    int activeDrone;

    public void Init(GameObject src, float spd) {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        vessel = src;
        inited = true;
        GM.playSFX(gameObject, GameManager.NameAudio.Drone, false, 0.7f);
        state = StateDrone.OPEN;

        // Starts at the vessel sprite's left half-width and top half-height, 0.1 further in z.
        transform.position = new Vector3(vessel.transform.position.x - (vessel.GetComponent<SpriteRenderer>().bounds.size.x / 2), vessel.transform.position.y + (vessel.GetComponent<SpriteRenderer>().bounds.size.y / 2), vessel.transform.position.z + 0.1f);

        targetPos = new Vector3[3];
        //right
        targetPos[0] = new Vector3(vessel.transform.position.x + .5f, vessel.transform.position.y + (vessel.GetComponent<SpriteRenderer>().bounds.size.y) + 0.5f, vessel.transform.position.z);
        //left
        targetPos[1] = new Vector3(vessel.transform.position.x - (vessel.GetComponent<SpriteRenderer>().bounds.size.x) - .5f, vessel.transform.position.y + (vessel.GetComponent<SpriteRenderer>().bounds.size.y) + 0.5f, vessel.transform.position.z);
        //down
        targetPos[2] = new Vector3(vessel.transform.position.x - (vessel.GetComponent<SpriteRenderer>().bounds.size.x / 2), vessel.transform.position.y - 1.5f, vessel.transform.position.z);

        // OPEN and the shooting drone use speed + 3, the others use speed; spd 2 gives 4 and 1
        // units per second.
        speed = spd - 1f;

        timerPos = new float[3];
        setupTimer = new float[3];
        for(int i = 0; i < 3; i++)
        {
            timerPos[i] = 0;
            setupTimer[i] = 0.75f;
        }
    }

    void RandomizePosition(int i)
    {
        float randX = Random.Range(-0.75f, 0.75f);
        float randY = Random.Range(-0.75f, 0.75f);
        float randZ = Random.Range(-0.5f, 0.5f);

        // When randX is below zero, the point sits left of the vessel by its full width plus
        // randX; otherwise it sits at the vessel x plus randX. With width 2, randX -0.3 gives -2.3
        // and randX 0.4 gives 0.4. When randY is above zero, the full height is added the same
        // way.
        float x = vessel.GetComponent<SpriteRenderer>().bounds.size.x;
        if(randX < 0)
        {
            x *= -1;
        }
        else
        {
            x = 0;
        }
        float y = vessel.GetComponent<SpriteRenderer>().bounds.size.y;
        if(randY <= 0)
        {
            y = 0;
        }

        targetPos[i] = new Vector3(vessel.transform.position.x + x + randX, vessel.transform.position.y + y + randY, vessel.transform.position.z + randZ);
        // Depth jumps straight to the new z, while x and y are approached over later frames.
        drone[i].transform.position = new Vector3(drone[i].transform.position.x, drone[i].transform.position.y, vessel.transform.position.z + randZ);
        // Restores the 0.75 s dwell, undoing the 0.3 s set for a shooting drone.
        setupTimer[i] = 0.75f;
    }

    public void Shoot()
    {
		// The target is 2 units right of and 0.5 above ELTARO, 0.1 lower in z. It is captured
		// once, so the drone does not follow ELTARO's later moves.
		EltaroPos = new Vector3(GameObject.Find ("ELTARO").transform.position.x + 2f, GameObject.Find("ELTARO").transform.position.y + 0.5f, GameObject.Find("ELTARO").transform.position.z - 0.1f);
        GameObject.Find("Controller").GetComponent<ObjectController>().SetAlertEltaro(true);
        // Integer Range excludes the maximum, so this picks 0, 1 or 2.
        activeDrone = Random.Range(0, 3);
        state = StateDrone.SHOOT;
        timerPos[activeDrone] = 0;
        setupTimer[activeDrone] = 0.3f;

		vessel.GetComponent<BossMap5ChangeAnim> ().shoot = true;
    }

	// Update is called once per frame
	void Update () {
        if(!GM.pauseGame && inited)
        {
            switch(state)
            {
                case StateDrone.OPEN:
                    for (int i = 0; i < 3; i++)
                    {
                        drone[i].transform.position = Vector3.MoveTowards(drone[i].transform.position, targetPos[i], (speed + 3) * Time.deltaTime);
                    }
                    // Only drone 0 is checked, so the others may not have arrived when all three
                    // get new points.
                    if (Vector3.Distance(drone[0].transform.position, targetPos[0]) <= 0.1f)
                    {
                        state = StateDrone.IDLE;
                        for (int i = 0; i < 3; i++)
                        {
                            RandomizePosition(i);
                        }
                    }
                    break;
                case StateDrone.IDLE:
                    for(int i = 0; i < 3; i++)
                    {
                        drone[i].transform.position = Vector3.MoveTowards(drone[i].transform.position, targetPos[i], speed * Time.deltaTime);
                        if(Vector3.Distance(drone[i].transform.position, targetPos[i]) <= 0.1f)
                        {
                            timerPos[i] += Time.deltaTime;
                            if(timerPos[i] >= setupTimer[i])
                            {
                                timerPos[i] = 0;
                                GM.playSFX(gameObject, GameManager.NameAudio.Drone, false, 0.7f);
                                RandomizePosition(i);
                            }
                        }
                    }
                    break;
                case StateDrone.SHOOT:
                    for(int i = 0; i < 3; i++)
                    {
                        if(i != activeDrone)
                        {
                            drone[i].transform.position = Vector3.MoveTowards(drone[i].transform.position, targetPos[i], speed * Time.deltaTime);
                            if (Vector3.Distance(drone[i].transform.position, targetPos[i]) <= 0.1f)
                            {
                                timerPos[i] += Time.deltaTime;
                                if (timerPos[i] >= setupTimer[i])
                                {
                                    timerPos[i] = 0;
                                    RandomizePosition(i);
                                }
                            }
                        }
                    }

                    drone[activeDrone].transform.position = Vector3.MoveTowards(drone[activeDrone].transform.position, EltaroPos, (speed + 3) * Time.deltaTime);
                    // After hovering at the spot for the 0.3 s set by Shoot, the drone fires once;
                    // shootOn stops it firing again while the laser runs.
                    if(Vector3.Distance(drone[activeDrone].transform.position, EltaroPos) <= 0.1f && !shootOn)
                    {
                        timerPos[activeDrone] += Time.deltaTime;
                        if (timerPos[activeDrone] >= setupTimer[activeDrone])
                        {
                            timerPos[activeDrone] = 0;
                            drone[activeDrone].GetComponent<BossMap5SmallLaser>().Shoot();
                            shootOn = true;
                        }
                    }

                    // SmallLaser.Shoot sets active immediately, so this does not end the shot on
                    // the frame it fires. It ends about 0.4 s later, when the laser times out.
                    if(shootOn && !drone[activeDrone].GetComponent<BossMap5SmallLaser>().active)
                    {
                        shootOn = false;
                        state = StateDrone.IDLE;
                        vessel.GetComponent<BossMap5ChangeAnim>().shoot = false;
                        RandomizePosition(activeDrone);
                        GameObject.Find("Controller").GetComponent<ObjectController>().SetAlertEltaro(false);
                    }
                    break;
            }
        }
	}
}
