/*
 * Fades the alpha of either a SpriteRenderer or a CanvasGroup toward fully clear or fully opaque.
 * Init picks the direction, the speed and the component; fading in first sets alpha to 0. Each
 * unpaused frame GoFade lerps alpha part of the way to the target. Once alpha crosses 0.1 or 0.9
 * it snaps to the end value and clears inited, which stops the fade. SkipFade jumps straight to
 * the end value, and GetAlpha reads whichever component is in use.
 */
using UnityEngine;

public class FadeSprite : MonoBehaviour {

    public float stepFade;
    public float speedFade;
    /// <summary>
    /// Target alpha: 1 when fading in, 0 when fading out.
    /// </summary>
    public float transparency;
    public bool fadeIn;

    public bool inited;
    public bool canvasGroup;

    public GameManager GM;

    // Use this for initialization
    void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

    }
	
	// Update is called once per frame
	void Update () {
        if (inited && !GM.pauseGame)
        {
            GoFade();
        }
    }

    /// <summary>
    /// A fade-out starts from whatever alpha the component already has, while a fade-in always
    /// restarts from 0.
    /// </summary>
    public void Init(float speed, bool FadeIn = false, bool CanvasGroup = false)
    {
        fadeIn = FadeIn;
        stepFade = 0.0f;
        speedFade = speed;
        inited = true;
        canvasGroup = CanvasGroup;

        if (fadeIn)
        {
            transparency = 1.0f;
            if (!CanvasGroup)
                gameObject.GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.0f);
            else
                gameObject.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
        else
        {
            transparency = 0.0f;
        }
    }

    /// <summary>
    /// Reads the component chosen by the last Init, so it follows the current fade.
    /// </summary>
    public float GetAlpha()
    {
        if (!canvasGroup)
            return GetComponent<SpriteRenderer>().color.a;
        else
            return GetComponent<CanvasGroup>().alpha;
    }

    /// <summary>
    /// Ends at the value for the current direction and clears inited so GoFade stops running.
    /// </summary>
    public void SkipFade()
    {
        if (!canvasGroup)
        {
            if (!fadeIn)
            {
                inited = false;
                GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.0f);

            }
            else
            {
                inited = false;
                GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1.0f);

            }

        }
        else
        {
            if (!fadeIn)
            {
                inited = false;
                GetComponent<CanvasGroup>().alpha = 0.0f;
            }
            else if(fadeIn)
            {
                inited = false;
                GetComponent<CanvasGroup>().alpha = 1.0f;
            }

        }

    }

    void GoFade()
    {
        // The factor is per frame, not cumulative, so each frame closes that share of the
        // remaining gap: with speedFade 3 at 60 fps it is 0.05, taking alpha from 1 to 0.95 on the
        // first fade-out frame.
        stepFade = speedFade * Time.deltaTime;
        float value;

        if (!canvasGroup)
        {
            value = Mathf.Lerp(GetComponent<SpriteRenderer>().color.a, transparency, stepFade);
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, value);

            //fade out
            if (!fadeIn)
            {
                // A lerp only approaches its target, so this 0.1 threshold is what ends a
                // fade-out; the snap to 0 then hides the last faint trace.
                if (GetComponent<SpriteRenderer>().color.a <= 0.1f)
                {
                    inited = false;
                    GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.0f);

                }
            }

            //fade in
            if (fadeIn)
            {
                // Likewise 0.9 ends a fade-in, after which alpha is set to exactly 1.
                if (GetComponent<SpriteRenderer>().color.a >= 0.9f)
                {
                    inited = false;
                    GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1.0f);
                }
            }
        }
        else
        {

            // Same steps as the sprite branch, applied to the CanvasGroup alpha.
            value = Mathf.Lerp(GetComponent<CanvasGroup>().alpha, transparency, stepFade);
            gameObject.GetComponent<CanvasGroup>().alpha = value;

            //fade out
            if (!fadeIn)
            {
                if (GetComponent<CanvasGroup>().alpha <= 0.1f)
                {
                    inited = false;
                    GetComponent<CanvasGroup>().alpha = 0.0f;
                }
            }

            //fade in
            if (fadeIn)
            {
                if (GetComponent<CanvasGroup>().alpha >= 0.9f)
                {
                    inited = false;
                    GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
        }
    }
}
