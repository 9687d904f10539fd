/*
 * Makes a sprite flicker for a set time while the player is marked invincible on the game's data
 * manager. Init turns the flag on and starts the timers. Update toggles the renderer every
 * delayBlink seconds and, once longBlink seconds pass, shows the sprite and clears the flag; Stop
 * does the same at once. Timers freeze while the game is paused.
 */
using UnityEngine;

public class BlinkingObject : MonoBehaviour {
    private float longBlink;
    private float countTimer;
    private float delayTimer;
    private float delayBlink;

    public bool inited;
    public bool blinking;
    GameManager GM;

    void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

    }

    /// <summary>
    /// GM is looked up in Start, so Init must be called after Start has run; with blink false the
    /// sprite stays visible but invincibility still lasts setupTime.
    /// </summary>
    public void Init(float setupTime = 0.5f, float delay = 0.05f, bool blink = true)
    {
        blinking = blink;
        GM.DM.invicible = true;
        longBlink = setupTime;
        delayBlink = delay;
        inited = true;
        countTimer = 0.0f;
        delayTimer = 0.0f;
        GetComponent<SpriteRenderer>().enabled = true;
    }

    public void Stop()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        inited = false;
        countTimer = 0.0f;
        delayTimer = 0.0f;
        GM.DM.invicible = false;

    }

    // Update is called once per frame
    void Update () {
        if (inited
            && GM.pauseGame == false)
        {
            countTimer += Time.deltaTime;
            delayTimer += Time.deltaTime;

            if (delayTimer >= delayBlink
                && blinking)
            {
                GetComponent<SpriteRenderer>().enabled = !GetComponent<SpriteRenderer>().enabled;
                delayTimer = 0.0f;

            }
            if (countTimer >= longBlink)
            {
                // Forcing the renderer on keeps the sprite from ending hidden when time runs out
                // on an odd toggle.
                GetComponent<SpriteRenderer>().enabled = true;
                inited = false;
                countTimer = 0.0f;
                delayTimer = 0.0f;
                GM.DM.invicible = false;


            }

        }

	}
}
