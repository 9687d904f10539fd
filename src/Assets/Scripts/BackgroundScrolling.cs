/*
 * Scrolls a chain of street sprites and fades a night filter over the camera. Init sets the
 * prefabs, the start position and the starting slot. Each unpaused Update spawns a segment when
 * goLoad is set, moves the first segment in listStreet, and lines the others up behind it.
 * DestroyLoad then drops the first segment once it falls behind ELTARO and schedules the next
 * spawn by setting goLoad again. changeDay and the 180 second timer start fades of the filter, and
 * Update runs them through countNight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundScrolling : MonoBehaviour
{

    public GameObject[] street;
    public int indexStreet;
    public List<GameObject> listStreet;
    private Vector3 posLoad;
    /// <summary>
    /// goLoad asks the next Update to run LoadStreet once. goNextLoad lets DestroyLoad pick the
    /// next slot and is set again each time a segment is destroyed.
    /// </summary>
    public bool goLoad, goNextLoad, transit;
    /// <summary>
    /// Pending slot sequence: 0 and 2 repeat, 1 always moves on to 2, and 3 always moves on to 0,
    /// so slots 1 and 3 are each used once as transitions.
    /// </summary>
    public int changeStreet;
    public float moveSpeed;
    GameManager GM;

    SpriteRenderer bg_night;
    public bool night;
    public bool startDayTransition;

    /// <summary>
    /// countNight is the filter alpha during a fade, from 0 to 1; timerNight counts seconds until
    /// the next automatic day/night switch.
    /// </summary>
    float countNight, timerNight;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Must run before the first Update, because Update reads GM and bg_night without a null check.
    /// The filter always starts fully transparent, whatever the night argument.
    /// </summary>
    public void Init(GameObject[] prefabStreets, Vector3 posisi, int idxStreet = 0, bool night = false)
    {
        street = prefabStreets;
        posLoad = posisi;

        goNextLoad = true;
        goLoad = true;
        transit = false;

        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        bg_night = GameObject.Find("Main Camera/night_filter").GetComponent<SpriteRenderer>();
        bg_night.color = new Color(1f, 1f, 1f, 0);

        countNight = 0;
        startDayTransition = false;

        indexStreet = idxStreet;
        changeStreet = idxStreet;

        // This tests the parameter, not the field. The field is toggled by changeDay, so a true
        // argument starts a fade towards night.
        if (night) changeDay();
        
    }

    public void changeDay()
    {
        night = !night;
        // Switching to day starts the fade from full alpha so that it can count down to clear.
        if (!night) countNight = 1f;
        startDayTransition = true;
    }

    public void Transisi()
    {
        // Only slots 0 and 2 queue a transition; in slot 1 or 3 just the transit flag is set.
        if (indexStreet == 0) changeStreet = 1;
        if (indexStreet == 2) changeStreet = 3;
        transit = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GM.pauseGame == false)
        {
            if (goLoad)
            {
                LoadStreet();
                goLoad = false;
            }

            timerNight += Time.deltaTime;
            // The timer keeps counting while the BossController reports a loaded boss, so the
            // switch happens on the first frame after the boss is gone, and it is skipped while a
            // fade is still running.
            if(timerNight >= 180f && !startDayTransition && !GetComponent<BossController>().bossLoaded)
            {
                changeDay();
                timerNight = 0f;
            }

            if (night && startDayTransition)
            {
                // At 0.1 alpha per second, a fade from 0 passes 0.95 after about 9.5 s and then
                // snaps to 1. The fade to day mirrors this, going from 1 down to 0.
                countNight += Time.deltaTime * 0.1f;
                if (countNight > 0.95f)
                {
                    bg_night.color = new Color(1f, 1f, 1f, 1f);
                    startDayTransition = false;
                    countNight = 0f;
                }
                else
                {
                    bg_night.color = new Color(1f, 1f, 1f, countNight);
                }
                
            }
            else if (!night && startDayTransition)
            {
                countNight -= Time.deltaTime * 0.1f;
                if (countNight < 0.05f)
                {
                    bg_night.color = new Color(1f, 1f, 1f, 0f);
                    startDayTransition = false;
                    countNight = 0f;
                }
                else
                {
                    bg_night.color = new Color(1f, 1f, 1f, countNight);
                }
            }

            if (listStreet.Count > 0)
            {
                for (int i = 0; i < listStreet.Count; ++i)
                {
                    // Only the first segment is moved. Each later one is placed at the previous
                    // segment's x plus its sprite width, with the first segment's y and z, so it
                    // also overrides the position it was spawned at.
                    if (i == 0)
                    {
                        listStreet[i].transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
                    }
                    else
                    {
                        listStreet[i].transform.position = new Vector3(listStreet[i - 1].transform.position.x + listStreet[i - 1].GetComponent<SpriteRenderer>().bounds.size.x, listStreet[0].transform.position.y, listStreet[0].transform.position.z);
                    }
                }

                DestroyLoad();
            }
        
        }
    }

    void DestroyLoad()
    {
        // A segment is destroyed when it lies one and a half of its widths behind ELTARO's offset
        // from eltaroInitPos on the DM of GameManager.
        if (listStreet[0].transform.position.x <= GetComponent<ObjectController>().ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - listStreet[0].GetComponent<SpriteRenderer>().bounds.size.x * 1.5)
        {
            Destroy(listStreet[0]);
            listStreet.Remove(listStreet[0]);
            goNextLoad = true;

            if(indexStreet == 2)
            {
                GameObject.Find("Controller").GetComponent<ObjectController>().transit = true;
            }
        }

        if (goNextLoad)
        {
            // This threshold sits 50 units ahead of one width back, so the next segment is queued
            // before the current one is removed.
            if (listStreet[0].transform.position.x <= GetComponent<ObjectController>().ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - listStreet[0].GetComponent<SpriteRenderer>().bounds.size.x + 50)
            {
                switch (changeStreet)
                {
                    case 0:
                        indexStreet = 0;
                        break;
                    case 1:
                        indexStreet = 1;
                        changeStreet = 2;
                        break;
                    case 2:
                        indexStreet = 2;
                        break;
                    case 3:
                        indexStreet = 3;
                        changeStreet = 0;
                        break;
                    default:
                        break;
                }

                goLoad = true;
                goNextLoad = false;
            }
        }
    }

    void LoadStreet()
    {
        if (listStreet.Count > 0)
        {
            // With segments already present, the spawn x is based on the first segment's right
            // edge. The chaining loop in Update replaces this position in the same frame for any
            // segment that is not first.
            posLoad.x = GetComponent<ObjectController>().ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + listStreet[0].transform.position.x + listStreet[0].GetComponent<SpriteRenderer>().bounds.size.x;
        }
        listStreet.Add(Instantiate(street[indexStreet], posLoad, Quaternion.identity) as GameObject);

        // Regular slots 0 and 2 get a second copy while fewer than three segments exist;
        // transitional slots 1 and 3 get only one.
        if (indexStreet != 1 && indexStreet != 3 && listStreet.Count < 3)
        {
            listStreet.Add(Instantiate(street[indexStreet], new Vector3(posLoad.x * 2, posLoad.y, posLoad.z), Quaternion.identity) as GameObject);
        }
    }
}
