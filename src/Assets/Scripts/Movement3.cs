/*
 * Flies a missile that chases a hidden target transform around four corner boxes of an area
 * centred on ELTARO, then dives straight at ELTARO and explodes. Init must be called first, since
 * it sizes the area and starts the circling timer. Until then, or while the game is paused, Update
 * does nothing. When the timer runs out or GoHoming is called, the dive starts on the next frame
 * in which step is 2. Target picks a random goal in one box at a time, the target slides toward
 * it, and the missile follows the target.
 */
using System.Collections.Generic;
using UnityEngine;

public class Movement3 : MonoBehaviour
{
    public Transform target;
    public Transform rudal;
    public Transform smoke;
    /// <summary>
    /// Missile speed toward the target; both the target itself and the dive move at this times
    /// speedMove.
    /// </summary>
    public float speedMisiile;
    public float posX;
    public float posY;
    /// <summary>
    /// Box the target is heading for: 0 to 3 map to Box1 to Box4.
    /// </summary>
    public int step;
    public float speedMove;
    public float minSpeedMove;
    public float maxSpeedMove;
    public float mainMinPosX;
    public float mainMaxPosX;
    public float mainMinPosY;
    public float mainMaxPosY;
    public float box1MinPosX;
    public float box1MaxPosX;
    public float box1MinPosY;
    public float box1MaxPosY;
    public float box2MinPosX;
    public float box2MaxPosX;
    public float box2MinPosY;
    public float box2MaxPosY;
    public float box3MinPosX;
    public float box3MaxPosX;
    public float box3MinPosY;
    public float box3MaxPosY;
    public float box4MinPosX;
    public float box4MaxPosX;
    public float box4MinPosY;
    public float box4MaxPosY;
    public float box5MinPosX;
    public float box5MaxPosX;
    public float box5MinPosY;
    public float box5MaxPosY;
    /// <summary>
    /// Side length of each corner box; Init sets it to 1.
    /// </summary>
    public float boxSetting;
    public bool openStep;
    /// <summary>
    /// Set when the target reaches its goal, so that the next Box method draws a new goal exactly
    /// once.
    /// </summary>
    public bool openRandom;
    public Vector3 goPoint;
    public Vector3 targetEltaroPoint;
    public bool gotoEltaro;
    /// <summary>
    /// Dive request, raised by the timer or by GoHoming and consumed while step is 2, where it
    /// turns on gotoEltaro.
    /// </summary>
    public bool gotoEltaro1;
    float countTimer;
    float timeCircling;
    GameManager GM;
    bool explode;
    bool inited;

    // Start is called before the first frame update
    void Start()
    {
        // Detaches the target so that moving the missile does not drag it along, and fixes its z.
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        target.transform.parent = null;
        target.transform.position = new Vector3(target.transform.position.x,target.transform.position.y,2.080421f);
    }

    // Update is called once per frame
    void Update()
    {
        if(!GM.pauseGame && inited) {
            countTimer+=Time.deltaTime;
            // countTimer keeps running after the request is consumed, so every further
            // timeCircling seconds the request is raised again. Because step stays 2 during the
            // dive, each new request refreshes the dive point to ELTARO's current position.
            if(countTimer>=timeCircling && !gotoEltaro1) {
                countTimer=0;
                gotoEltaro1 = true;
            }
            TargetMovement();
        }
    }

    public void GoHoming() {
        gotoEltaro1 = true;
    }

    /// <summary>
    /// The area is ELTARO's local position ±5 in x and ±4 in y; with ELTARO at (0,0) it spans x -5
    /// to 5 and y -4 to 4. The dive waits a random 2 to 5 seconds.
    /// </summary>
    public void Init() {
        inited = true;
        mainMaxPosX = GameObject.Find("ELTARO").transform.localPosition.x+5;
        mainMinPosX = GameObject.Find("ELTARO").transform.localPosition.x-5;
        mainMaxPosY = GameObject.Find("ELTARO").transform.localPosition.y+4;
        mainMinPosY = GameObject.Find("ELTARO").transform.localPosition.y-4;
        boxSetting = 1f;
        timeCircling = Random.Range(2.0f,5.0f);
        countTimer = 0.0f;
        gotoEltaro1 = false;
    }

    void TargetMovement() {
        if(gotoEltaro1 && step==2) {
            gotoEltaro = true;
            gotoEltaro1 = false;
            // Copies ELTARO's current line onto this object's ObjectScript, and onto a child named
            // Rocket if there is one, then freezes the dive point at ELTARO's position.
            gameObject.GetComponent<ObjectScript>().currentLine = GameObject.Find("ELTARO").GetComponent<EltaroController>().currentLine;
            targetEltaroPoint = GameObject.Find("ELTARO").transform.position;
            if(gameObject.transform.Find("Rocket")!=null) {
                gameObject.transform.Find("Rocket").GetComponent<ObjectScript>().currentLine = GameObject.Find("ELTARO").GetComponent<EltaroController>().currentLine;
            }
        }
        
        // Smoke whose local z angle lies between 180 and 275 degrees is turned a further 175
        // degrees about z.
        if(smoke!=null) {
            if(smoke.transform.localRotation.eulerAngles.z>=180) {
                if(smoke.transform.localRotation.eulerAngles.z<=275) {
                    smoke.transform.Rotate(smoke.transform.localRotation.x,smoke.transform.localRotation.y,175);
                }
            }
        }
        if(gotoEltaro) {
            // Detonates on reaching the dive point, or as soon as boss health is zero or below;
            // the explode flag makes this happen once.
            if(transform.localPosition == targetEltaroPoint || GameObject.Find("Controller").GetComponent<BossController>().health<=0) {
                if(!explode) {
                    if(gameObject.GetComponent<SpriteRenderer>().color.a>0 ||
                     GameObject.Find("Controller").GetComponent<BossController>().health<=0) {
                        // Hides the sprite, clears the boss's rocketLaunched flag, puts the object
                        // on line -1 in ESCAPE state, destroys rudal and smoke, removes it from
                        // the command and obstacle lists and clears the ELTARO alert, all before
                        // the explosion is spawned.
                        gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
                        GameObject.Find("Controller").GetComponent<BossController>().rocketLaunched = false;
                        gameObject.GetComponent<ObjectScript>().currentLine = -1;
                        gameObject.GetComponent<ObjectScript>().state = ObjectScript.StateVictim.ESCAPE;
                        if(rudal!=null) {
                            Destroy(rudal.gameObject);
                        }
                        if(smoke!=null) {
                            Destroy(smoke.gameObject);
                        }
                        GameObject.Find("Controller").GetComponent<ObjectController>().objectInCommand.Remove(gameObject);
                        GameObject.Find("Controller").GetComponent<ObjectController>().SetAlertEltaro(false);
                        GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Remove(gameObject);
                        gameObject.AddComponent<Explosion>().Init(new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z),true,true);
                        explode=true;
                    }
                }
            }
            // Movement continues after detonation, toward the same point.
            transform.LookAt(new Vector3(targetEltaroPoint.x,targetEltaroPoint.y,0));
            transform.localPosition = Vector3.MoveTowards(transform.localPosition,targetEltaroPoint,(speedMisiile*speedMove) * Time.deltaTime);
        }
        else {
            // Target updates goPoint first. The missile then chases the target's current position,
            // while the target slides toward goPoint at speedMove times the missile speed.
            Target();
            transform.LookAt(new Vector3(target.localPosition.x,target.localPosition.y,0));
            transform.localPosition = Vector3.MoveTowards(transform.localPosition,target.transform.localPosition, speedMisiile * Time.deltaTime);
            target.localPosition = Vector3.MoveTowards(target.localPosition,goPoint,(speedMisiile*speedMove) * Time.deltaTime);
        }
    }
    
    /// <summary>
    /// Steps run 0, 1, 2, 3 and back to 0; a step ends when the target sits exactly on goPoint,
    /// which MoveTowards can reach exactly.
    /// </summary>
    void Target() {
        switch(step) {
            case 0:
                Box1();
                if(target.localPosition==goPoint) {
                    openRandom = true;
                    step=1;
                }
            break;
            case 1:
                Box2();
                if(target.localPosition==goPoint) {
                    openRandom = true;
                    step=2;
                }
            break;
            case 2:
                Box3();
                if(target.localPosition==goPoint) {
                    openRandom = true;
                    step=3;
                }
            break;
            case 3:
                Box4();
                if(target.localPosition==goPoint) {
                    openRandom = true;
                    step=0;
                }
            break;
        }
    }

    /// <summary>
    /// Bottom-right box: for the example area with boxSetting 1, x runs 4 to 5 and y runs -4 to -3.
    /// It also draws a new speedMove between minSpeedMove and maxSpeedMove, as Box2 to Box5 do.
    /// </summary>
    void Box1() {
        if(openRandom) {
            box1MinPosX = mainMaxPosX - boxSetting;
            box1MaxPosX = mainMaxPosX;
            box1MinPosY = mainMinPosY;
            box1MaxPosY = mainMinPosY+boxSetting;
            posX = Random.Range(box1MinPosX,box1MaxPosX);
            posY = Random.Range(box1MinPosY,box1MaxPosY);
            goPoint = new Vector3(posX,posY,target.localPosition.z);
            speedMove = Random.Range(minSpeedMove,maxSpeedMove);
            openRandom = false;
        }
    }

    /// <summary>
    /// Bottom-left box, x -5 to -4 and y -4 to -3 for the example area.
    /// </summary>
    void Box2() {
        if(openRandom) {
            box2MinPosX = mainMinPosX;
            box2MaxPosX = mainMinPosX+boxSetting;
            box2MinPosY = mainMinPosY;
            box2MaxPosY = mainMinPosY+boxSetting;
            posX = Random.Range(box2MinPosX,box2MaxPosX);
            posY = Random.Range(box2MinPosY,box2MaxPosY);
            goPoint = new Vector3(posX,posY,target.localPosition.z);
            speedMove = Random.Range(minSpeedMove,maxSpeedMove);
            openRandom = false;
        }
    }

    /// <summary>
    /// Top-left box, x -5 to -4 and y 3 to 4 for the example area.
    /// </summary>
    void Box3() {
        if(openRandom) {
            box3MinPosX = mainMinPosX;
            box3MaxPosX = mainMinPosX+boxSetting;
            box3MinPosY = mainMaxPosY - boxSetting;
            box3MaxPosY = mainMaxPosY;
            posX = Random.Range(box3MinPosX,box3MaxPosX);
            posY = Random.Range(box3MinPosY,box3MaxPosY);
            goPoint = new Vector3(posX,posY,target.localPosition.z);
            speedMove = Random.Range(minSpeedMove,maxSpeedMove);
            openRandom = false;
        }
    }

    /// <summary>
    /// Top-right box, x 4 to 5 and y 3 to 4 for the example area.
    /// </summary>
    void Box4() {
        if(openRandom) {
            box4MinPosX = mainMaxPosX - boxSetting;
            box4MaxPosX = mainMaxPosX;
            box4MinPosY = mainMaxPosY - boxSetting;
            box4MaxPosY = mainMaxPosY;
            posX = Random.Range(box4MinPosX,box4MaxPosX);
            posY = Random.Range(box4MinPosY,box4MaxPosY);
            goPoint = new Vector3(posX,posY,target.localPosition.z);
            speedMove = Random.Range(minSpeedMove,maxSpeedMove);
            openRandom = false;
        }
    }

    /// <summary>
    /// The area shrunk by boxSetting on each side: x -4 to 4 and y -3 to 3 for the example area.
    /// </summary>
    void Box5() {
        if(openRandom) {
            box5MinPosX = mainMinPosX+boxSetting;
            box5MaxPosX = mainMaxPosX-boxSetting;
            box5MinPosY = mainMinPosY+boxSetting;
            box5MaxPosY = mainMaxPosY-boxSetting;
            posX = Random.Range(box5MinPosX,box5MaxPosX);
            posY = Random.Range(box5MinPosY,box5MaxPosY);
            goPoint = new Vector3(posX,posY,target.localPosition.z);
            speedMove = Random.Range(minSpeedMove,maxSpeedMove);
            openRandom = false;
        }
    }

    /// <summary>
    /// One missile step toward the target, the same as the chasing part of TargetMovement.
    /// </summary>
    void MissileMovement() {
        transform.LookAt(new Vector3(target.localPosition.x,target.localPosition.y,0));
        transform.localPosition = Vector3.MoveTowards(transform.localPosition,target.transform.localPosition,speedMisiile * Time.deltaTime);
    }
}
