/*
 * Slides a pop-up 7 local units left, holds it there for one second, adds 10 coins and refreshes
 * the coin display, then slides it back and deactivates it.
 */
using UnityEngine;

public class DailyKillPop : MonoBehaviour
{
    Vector3 oriPos;
    float targetX;
    float speed;
    float timer;
    bool inited;
    bool goBack;

    // Use this for initialization
    void Start()
    {
    }

    public void Init()
    {
        // Calls made while a slide is running do nothing. After it finishes, the next call records
        // the current position again as the return point.
        if (!inited)
        {
            oriPos = transform.localPosition;
            targetX = transform.localPosition.x - 7;
            speed = 1f;
            timer = 0;
            inited = true;
            goBack = false;
        }
    }

    void Update()
    {
        if (inited)
        {
            if (!goBack)
            {
                if (transform.localPosition.x <= targetX)
                {
                    timer += Time.deltaTime;
                    if (timer >= 1f)
                    {
                        goBack = true;
                        GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin += 10;
                        GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(0);
                    }
                }
                else
                {
                    // The speed is scaled by the world x divided by the local target x, so the
                    // pace changes as the pop-up moves.
                    transform.Translate((Vector3.left * (speed * transform.position.x / targetX)) * Time.deltaTime);
                }
            }
            else
            {
                transform.Translate((Vector3.right * (speed * transform.position.x / targetX)) * Time.deltaTime);
                // The object turns itself off only after reaching or passing its recorded x.
                if(transform.localPosition.x >= oriPos.x)
                {
                    inited = false;
                    timer = 0;
                    gameObject.SetActive(false);
                }
            }
        }
    }

}
