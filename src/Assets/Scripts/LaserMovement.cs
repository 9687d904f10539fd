/*
 * Runs a boss fight in which a head object bobs up and down while three child units move near it.
 * In Rotate mode the children circle four waypoints that stay relative to the head; in Random mode
 * they hop between random points near it. Each frame Update moves the head, then moves the
 * children for the chosen mode, then advances a timed phase cycle. That cycle's bollLaserOn flag
 * decides whether the children's Laser components aim at XEltaro or at None. Because the movement
 * code reads the flag before the cycle updates it, a phase change reaches the lasers one frame
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LaserMovement : MonoBehaviour {
    public enum BossLaserMovement {
        Rotate,
        Random,
    }
    /// <summary>
    /// Read in Start and again every Update, so changing it at runtime skips the Start setup for
    /// the new mode.
    /// </summary>
    public BossLaserMovement laserMovement;
    public GameObject mainBoss;
    /// <summary>
    /// Indices 0 to 2 are used, and each of those objects needs a Laser component for the shooting
    /// steps.
    /// </summary>
    public GameObject[] childBoss;
    /// <summary>
    /// Rotate mode writes indices 0 to 3, so it needs at least four entries; Random mode uses 0 to
    /// 2 as one destination per child.
    /// </summary>
    public Vector3[] pointTargetChild;
    /// <summary>
    /// Per child, the index 0 to 3 of the waypoint it is heading for; any other value leaves that
    /// child still.
    /// </summary>
    public int[] stepMovement;
    public float speedRotateMovement;
    public float[] mainRandomX;
    public float[] mainRandomY;
    float maxRandomX;
    float minRandomX;
    float maxRandomY;
    float minRandomY;
    /// <summary>
    /// Per-child dwell countdown in Random mode, refilled from setupTMovement whenever the child is
    /// away from its point.
    /// </summary>
    public float[] tMovement;
    public float[] setupTMovement;
    int i;
    public bool bollLaserOn;
    /// <summary>
    /// Current phase: 0, 1 and 2 are firing phases with their own timers, and 3 is the pause
    /// between them.
    /// </summary>
    public int stepChangeShot;
    /// <summary>
    /// Countdowns indexed by phase; the pause refills entries 0 to 2 from setupTimer, so both
    /// arrays need four entries.
    /// </summary>
    public float[] timer;
    public float[] setupTimer;
    /// <summary>
    /// Last firing phase, kept so the pause knows which phase comes next.
    /// </summary>
    public int X;
    /// <summary>
    /// 0 while the head rises toward y 1.2, 1 while it sinks toward y -4.38.
    /// </summary>
    int stepMoveHeadBoss;
    Laser doLaser;

	// Use this for initialization
	void Start () {
		// Rotate builds the waypoints and snaps the children onto the first three; Random only
		// draws the first random points.
		switch(laserMovement) {
            case BossLaserMovement.Rotate:
                SetTarget();
                SetTargetChild();
            break;
            case BossLaserMovement.Random:
                CalculateMinMaxRandom();
            break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The head moves first so the Rotate waypoints rebuilt in GroupRotateMovement follow its
        // new position in the same frame.
        StepMovingHeadBoss();
		switch(laserMovement) {
            case BossLaserMovement.Rotate:
                GroupRotateMovement();
                if(bollLaserOn)
                    GroupShotLaser();
                else
                    GroupStopLaser();
            break;
            case BossLaserMovement.Random:
                RandomMovingChildBoss();
            break;
        }
        // Phase cycle example with setupTimer {3,2,4,1}: phase 0 runs 3 s, pause 1 s, phase 1 runs
        // 2 s, pause 1 s, phase 2 runs 4 s, pause 1 s, then phase 0 again.
        switch(stepChangeShot) {
            case 0:
                // Only phase 0 sets the flag true; phases 1 and 2 keep the false left by the
                // pause, so the children's lasers stay at None during them.
                bollLaserOn = true;
                if(timer[0]>0) {
                    timer[0]-=Time.deltaTime;
                }
                else {
                    // Entering the pause refills its timer here, so every pause lasts the full
                    // setupTimer[3].
                    stepChangeShot=3;
                    timer[3]=setupTimer[3];
                }
                X=0;
                print("Funnel");
            break;
            case 1:
                if(timer[1]>0) {
                    timer[1]-=Time.deltaTime;
                }
                else {
                    stepChangeShot=3;
                    timer[3]=setupTimer[3];
                }
                X=1;
                print("Gun");
            break;
            case 2:
                if(timer[2]>0) {
                    timer[2]-=Time.deltaTime;
                }
                else {
                    stepChangeShot=3;
                    timer[3]=setupTimer[3];
                }
                X=2;
                print("Big Laser");
            break;
            case 3:
                bollLaserOn = false;
                if(timer[3]>0) {
                    timer[3]-=Time.deltaTime;
                }
                else {
                    // The firing timers are refilled before the next phase is chosen, so each
                    // firing phase starts from its full setup time.
                    timer[0] = setupTimer[0];
                    timer[1] = setupTimer[1];
                    timer[2] = setupTimer[2];
                    // Maps the finished phase to the next one: 0 to 1, 1 to 2, and 2 back to 0.
                    switch(X) {
                        case 0:
                            stepChangeShot=1;
                        break;
                        case 1:
                            stepChangeShot=2;
                        break;
                        case 2:
                            stepChangeShot=0;
                        break;
                    }
                }
                print("Delay");
            break;
        }
	}

    /// <summary>
    /// With the head at (0,0,0) the waypoints are (-1,1.5,-0.1), (-2,4.1,-0.1), (-3,1.5,0.2) and
    /// (-2,-0.5,0.2), a loop to the head's left that the children follow in index order.
    /// </summary>
    void SetTarget() {
        pointTargetChild[0]=new Vector3(mainBoss.transform.localPosition.x-1,mainBoss.transform.localPosition.y+1.5f,mainBoss.transform.localPosition.z-0.1f);
        pointTargetChild[1]=new Vector3(mainBoss.transform.localPosition.x-2,mainBoss.transform.localPosition.y+4.1f,mainBoss.transform.localPosition.z-0.1f);
        pointTargetChild[2]=new Vector3(mainBoss.transform.localPosition.x-3,mainBoss.transform.localPosition.y+1.5f,mainBoss.transform.localPosition.z+0.2f);
        pointTargetChild[3]=new Vector3(mainBoss.transform.localPosition.x-2,mainBoss.transform.localPosition.y-0.5f,mainBoss.transform.localPosition.z+0.2f);
    }

    /// <summary>
    /// Places the three children on waypoints 0 to 2 so they start spread around the loop rather
    /// than stacked.
    /// </summary>
    void SetTargetChild() {
        childBoss[0].transform.localPosition=pointTargetChild[0];
        childBoss[1].transform.localPosition=pointTargetChild[1];
        childBoss[2].transform.localPosition=pointTargetChild[2];
    }

    /// <summary>
    /// Moves the first child toward its current waypoint at speedRotateMovement units per second
    /// and then takes the next index. MoveTowards lands exactly on the target when it is within one
    /// step, which is what makes the equality test fire. The next two methods do the same for
    /// children 1 and 2.
    /// </summary>
    void MovingChildBoss1() {
        switch(stepMovement[0]) {
            case 0:
                childBoss[0].transform.position = Vector3.MoveTowards(childBoss[0].transform.position,pointTargetChild[0], speedRotateMovement*Time.deltaTime);
                if(childBoss[0].transform.position==pointTargetChild[0])
                    stepMovement[0]=1;
            break;
            case 1:
                childBoss[0].transform.position = Vector3.MoveTowards(childBoss[0].transform.position,pointTargetChild[1], speedRotateMovement*Time.deltaTime);
                if(childBoss[0].transform.position==pointTargetChild[1])
                    stepMovement[0]=2;
            break;
            case 2:
                childBoss[0].transform.position = Vector3.MoveTowards(childBoss[0].transform.position,pointTargetChild[2], speedRotateMovement*Time.deltaTime);
                if(childBoss[0].transform.position==pointTargetChild[2])
                    stepMovement[0]=3;
            break;
            case 3:
                childBoss[0].transform.position = Vector3.MoveTowards(childBoss[0].transform.position,pointTargetChild[3], speedRotateMovement*Time.deltaTime);
                if(childBoss[0].transform.position==pointTargetChild[3])
                    stepMovement[0]=0;
            break;
        }
    }
    void MovingChildBoss2() {
        switch(stepMovement[1]) {
            case 0:
                childBoss[1].transform.position = Vector3.MoveTowards(childBoss[1].transform.position,pointTargetChild[0], speedRotateMovement*Time.deltaTime);
                if(childBoss[1].transform.position==pointTargetChild[0])
                    stepMovement[1]=1;
            break;
            case 1:
                childBoss[1].transform.position = Vector3.MoveTowards(childBoss[1].transform.position,pointTargetChild[1], speedRotateMovement*Time.deltaTime);
                if(childBoss[1].transform.position==pointTargetChild[1])
                    stepMovement[1]=2;
            break;
            case 2:
                childBoss[1].transform.position = Vector3.MoveTowards(childBoss[1].transform.position,pointTargetChild[2], speedRotateMovement*Time.deltaTime);
                if(childBoss[1].transform.position==pointTargetChild[2])
                    stepMovement[1]=3;
            break;
            case 3:
                childBoss[1].transform.position = Vector3.MoveTowards(childBoss[1].transform.position,pointTargetChild[3], speedRotateMovement*Time.deltaTime);
                if(childBoss[1].transform.position==pointTargetChild[3])
                    stepMovement[1]=0;
            break;
        }
    }
    void MovingChildBoss3() {
        switch(stepMovement[2]) {
            case 0:
                childBoss[2].transform.position = Vector3.MoveTowards(childBoss[2].transform.position,pointTargetChild[0], speedRotateMovement*Time.deltaTime);
                if(childBoss[2].transform.position==pointTargetChild[0])
                    stepMovement[2]=1;
            break;
            case 1:
                childBoss[2].transform.position = Vector3.MoveTowards(childBoss[2].transform.position,pointTargetChild[1], speedRotateMovement*Time.deltaTime);
                if(childBoss[2].transform.position==pointTargetChild[1])
                    stepMovement[2]=2;
            break;
            case 2:
                childBoss[2].transform.position = Vector3.MoveTowards(childBoss[2].transform.position,pointTargetChild[2], speedRotateMovement*Time.deltaTime);
                if(childBoss[2].transform.position==pointTargetChild[2])
                    stepMovement[2]=3;
            break;
            case 3:
                childBoss[2].transform.position = Vector3.MoveTowards(childBoss[2].transform.position,pointTargetChild[3], speedRotateMovement*Time.deltaTime);
                if(childBoss[2].transform.position==pointTargetChild[3])
                    stepMovement[2]=0;
            break;
        }
    }

    /// <summary>
    /// The waypoints are rebuilt before any child moves, so the loop travels with the bobbing head.
    /// </summary>
    void GroupRotateMovement() {
        SetTarget();
        MovingChildBoss1();
        MovingChildBoss2();
        MovingChildBoss3();
    }
    /// <summary>
    /// Looks up each child's Laser again on every call, so each of the three children needs that
    /// component.
    /// </summary>
    void GroupShotLaser() {
        for(i=0;i<3;i++) {
            doLaser = childBoss[i].GetComponent<Laser>();
            doLaser.target = Laser.Target.XEltaro;
        }
    }
    void GroupStopLaser() {
        for(i=0;i<3;i++) {
            doLaser = childBoss[i].GetComponent<Laser>();
            doLaser.target = Laser.Target.None;
        }
    }

    /// <summary>
    /// The head moves at a tenth of the children's speed, between y 1.2 and y -4.38, with x and z
    /// unchanged. Each leg ends only when the head's local y equals the end value exactly.
    /// </summary>
    void StepMovingHeadBoss() {
        switch(stepMoveHeadBoss) {
            case 0:
                mainBoss.transform.position = Vector3.MoveTowards(mainBoss.transform.position,
             new Vector3(mainBoss.transform.position.x,1.2f,mainBoss.transform.position.z), speedRotateMovement/10 * Time.deltaTime);
                if(mainBoss.transform.localPosition.y==1.2f) {
                    stepMoveHeadBoss=1;
                }
            break;
            case 1:
                mainBoss.transform.position = Vector3.MoveTowards(mainBoss.transform.position,
             new Vector3(mainBoss.transform.position.x,-4.38f,mainBoss.transform.position.z), speedRotateMovement/10 * Time.deltaTime);
                if(mainBoss.transform.localPosition.y==-4.38f) {
                    stepMoveHeadBoss=0;
                }
            break;
        }
    }

    /// <summary>
    /// Per child, Y is drawn from head y-3 to y+4, and X comes from Random.Range with bounds head
    /// x+1 and x-7.
    /// </summary>
    void CalculateMinMaxRandom() {
        for(i=0;i<3;i++) {
            mainRandomY[i] = Random.Range(mainBoss.transform.localPosition.y-3, mainBoss.transform.localPosition.y+4);
            mainRandomX[i] = Random.Range(mainBoss.transform.localPosition.x+1, mainBoss.transform.localPosition.x-7);
        }
    }

    /// <summary>
    /// While a child sits on its point, it counts down tMovement and fires according to
    /// bollLaserOn; when the countdown ends, a new point is drawn. While travelling, the countdown
    /// is refilled and the laser is at None. Example with setupTMovement 2: the child arrives,
    /// fires for 2 s, then flies to a newly drawn point.
    /// </summary>
    void RandomMovingChildBoss() {
        for(i=0;i<3;i++) {
            doLaser = childBoss[i].GetComponent<Laser>();
            if(childBoss[i].transform.localPosition==pointTargetChild[i]) {
                if(tMovement[i]>0) {
                    tMovement[i]-=Time.deltaTime;
                    if(bollLaserOn) {
                        doLaser.target = Laser.Target.XEltaro;
                    }
                    else
                        doLaser.target = Laser.Target.None;
                }
                else {
                    mainRandomY[i] = Random.Range(mainBoss.transform.localPosition.y-3, mainBoss.transform.localPosition.y+4);
                    mainRandomX[i] = Random.Range(mainBoss.transform.localPosition.x+1, mainBoss.transform.localPosition.x-7);
                }
            }
            else {
                tMovement[i]=setupTMovement[i];
                doLaser.target = Laser.Target.None;
            }
            // The destination is rebuilt each frame from the stored X and Y, placed 0.1 in front
            // of the head in z, and next frame's arrival check compares against it.
            pointTargetChild[i] = new Vector3(mainRandomX[i],mainRandomY[i],mainBoss.transform.localPosition.z - 0.1f);
            childBoss[i].transform.localPosition = Vector3.MoveTowards(childBoss[i].transform.localPosition,
             pointTargetChild[i], speedRotateMovement*Time.deltaTime);
        }
    }
}
