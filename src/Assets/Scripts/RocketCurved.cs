/*
 * Flies a rocket along a curve by chasing an invisible target object that Init spawns, through
 * three waypoints. The first waypoint is ahead and slightly up, the second is above or below the
 * start, and the third is at ELTARO. Each frame the rocket turns toward the target and moves to
 * it. Then the target moves toward the current waypoint while also drifting in a direction whose
 * speed fades, which bends the path. Reaching the last waypoint ends the flight and spawns an
 * explosion.
 */
using System.Collections.Generic;
using UnityEngine;

public class RocketCurved : MonoBehaviour
{
    public enum DirectionState {UP,DOWN,LEFT,RIGHT};
    GameObject target;
    GameObject Eltaro;
    GameManager GM;
    Vector3[] targetPos;
    public DirectionState state;
    public DirectionState currentState;
    
    float randX;
    float randY;
    float spd;
    int idx;
    float spdMissile;
    float accSpd;
    bool goUp;
    bool inited;

    /// <summary>
    /// Update does nothing until this has run. UP chooses whether the middle waypoint is 2 to 3.15
    /// units above or below the start.
    /// </summary>
    public void Init(bool UP=true) {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        Eltaro = GameObject.Find("ELTARO");
        state = DirectionState.RIGHT;
        currentState = DirectionState.RIGHT;
        targetPos = new Vector3[3];
        target = Instantiate(GM.AM.bulletObjects[0], new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
		target.name = "Target";
        target.GetComponent<SpriteRenderer>().color = new Color(0.0f,0.0f,0.0f,0.0f);
        idx=0;
        // spd is the drift speed, starting at 2 and losing 1 per second. The chase speed is
        // spdMissile plus accSpd, which gains 7 per second, so after one second it is 1 + 7.1 =
        // 8.1 units per second.
        spd=2;
        spdMissile=1;
        accSpd=0.1f;
        goUp=UP;

        targetPos[0] = new Vector3(transform.position.x+Random.Range(3.0f,6.0f),transform.position.y+Random.Range(0.5f,1.5f),transform.position.z);
        if(goUp)
            targetPos[1] = new Vector3(transform.position.x+Random.Range(-0.5f,0.5f),transform.position.y+Random.Range(2.0f,3.15f),
                transform.position.z);
        else
            targetPos[1] = new Vector3(transform.position.x+Random.Range(-0.5f,0.5f),transform.position.y-Random.Range(2.0f,3.15f),
                transform.position.z);
        // The final waypoint is half ELTARO's sprite width left of it and half its height above
        // it, fixed at launch.
        targetPos[2] = new Vector3(Eltaro.transform.position.x-Eltaro.GetComponent<SpriteRenderer>().bounds.size.x/2,
         Eltaro.transform.position.y+Eltaro.GetComponent<SpriteRenderer>().bounds.size.y/2,transform.position.z);
        inited=true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!GM.pauseGame && inited) {
            // The rocket first moves toward where the target was left last frame, then the target
            // moves.
            MissileMovement();
            TargetMovement();
        }
    }

    void TargetMovement() {
        target.transform.localPosition = Vector3.MoveTowards(target.transform.localPosition,targetPos[idx],(spdMissile+accSpd) * Time.deltaTime);
        
        spd -=Time.deltaTime;
        accSpd += Time.deltaTime*7;
        if(spd<=0)
            spd=0;
        switch(state) {
            case DirectionState.DOWN:
                target.transform.Translate(Vector3.down*spd*Time.deltaTime);
            break;
            case DirectionState.UP:
                target.transform.Translate(Vector3.up*spd*Time.deltaTime);
            break;
            case DirectionState.RIGHT:
                target.transform.Translate(Vector3.right*spd*Time.deltaTime);
            break;
            case DirectionState.LEFT:
                target.transform.Translate(Vector3.left*spd*Time.deltaTime);
            break;
        }
        // A waypoint counts as reached within 0.1 units, since the drift can keep the target from
        // landing on it exactly.
        if(Vector3.Distance(target.transform.position,targetPos[idx])<0.1f) {
            if(idx<2) {
                // Drift restarts at 2: upward or downward toward the second waypoint, leftward
                // toward the third.
                state=currentState;
                spd=2;
                idx++;
                if(idx == 1) {
                    if(goUp) 
                        state = DirectionState.UP;
                    else
                        state = DirectionState.DOWN;
                }
                else if(idx ==2)
                    state = DirectionState.LEFT;

                // On the last leg the Sharpnel child takes ELTARO's current line, and the drift
                // stops.
                if(idx>=2) {
                    transform.Find("Sharpnel").gameObject.GetComponent<ObjectScript>().currentLine = Eltaro.GetComponent<EltaroController>().currentLine;
                    idx=2;
                    spd=0;
                }
            }
            else {
                // Flight finished: removes Sharpnel from the obstacle list and, if present, the
                // command list, and puts it on line -1. It then clears rocketLaunched, stops
                // updates, destroys the target, hides Sharpnel and spawns an explosion one unit
                // below.
                if(GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList!=null) {
                    int obstaclesCount = GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Count;
                    if(obstaclesCount>0) {
                        for(int i=0;i<obstaclesCount;i++) {
                            if(GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList[i].gameObject==transform.Find("Sharpnel").gameObject) {
                                GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Remove(transform.Find("Sharpnel").gameObject);
                                if(GameObject.Find("Controller").GetComponent<ObjectController>().objectInCommand.Contains(transform.Find("Sharpnel").gameObject)) {
                                    GameObject.Find("Controller").GetComponent<ObjectController>().objectInCommand.Remove(transform.Find("Sharpnel").gameObject);
                                }
                                transform.Find("Sharpnel").gameObject.GetComponent<ObjectScript>().currentLine = -1;
                                break;
                            }
                        }
                    }
                }

                GameObject.Find("Controller").GetComponent<BossController>().rocketLaunched = false;
                inited = false;
                Destroy(target);
                transform.Find("Sharpnel").gameObject.GetComponent<SpriteRenderer>().color = new Color(0.0f,0.0f,0.0f,0.0f);
                gameObject.AddComponent<Explosion>().Init(new Vector3(transform.position.x,transform.position.y-1,transform.position.z),true,true);
            }
        }
    }

    void MissileMovement() {
        transform.LookAt(new Vector3(target.transform.localPosition.x,target.transform.localPosition.y,target.transform.localPosition.z));
        transform.localPosition = Vector3.MoveTowards(transform.localPosition,target.transform.localPosition,(spdMissile+accSpd) * Time.deltaTime);
    }
}
