/*
 * Drifts an afterimage left at a fixed speed and fades it through a FadeSprite that Init adds,
 * starting the fade after an optional delay, then destroys it once it is mostly transparent.
 */
using UnityEngine;

public class ShadowScript : MonoBehaviour 
{
    float speed;
    float countDelay;
    float delayFade;
    float speedFade;

    public void Init(float moveSpeed, float delay = 0, float speedFde = 4)
    {
        gameObject.AddComponent<FadeSprite>();

        delayFade = delay;
        speed = moveSpeed;
        speedFade = speedFde;
    }
    
    void Update()
    {
        if(!GameObject.Find("GameManager").GetComponent<GameManager>().pauseGame){
            transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
            // A delay of zero or less skips the countdown and starts the fade on the first
            // unpaused frame; the inited check keeps the fade from restarting.
            if (delayFade > 0 && !GetComponent<FadeSprite>().inited)
            {
                countDelay += Time.deltaTime;
                if (countDelay >= delayFade)
                {
                    countDelay = 0;
                    GetComponent<FadeSprite>().Init(speedFade, false, false);
                }
            }
            else if (!GetComponent<FadeSprite>().inited)
            {
                GetComponent<FadeSprite>().Init(speedFade, false, false);
            }

            if (GetComponent<SpriteRenderer>().color.a < 0.1f)
            {
                Destroy(this.gameObject);
            }
        }
        
    }
}
