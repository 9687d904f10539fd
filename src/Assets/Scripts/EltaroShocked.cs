/*
 * Shows a shocked sprite picked by the current costume and plays the shock sound. It then flashes
 * the sprite and destroys itself. Every 0.1 seconds the alpha toggles between 0 and 1, and after
 * 0.8 seconds the audio is silenced and the object is removed. These timers keep running during
 * pause.
 */
using UnityEngine;

public class EltaroShocked : MonoBehaviour {

    public Sprite[] spr;

    GameManager GM;
    float countTimer;
    float countElec;

    // Use this for initialization
    void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Oyabun uses sprite 1, TheMan sprite 0 and every other costume sprite 2, so spr needs at
        // least three entries.
        switch (GM.costume)
        {
            default:
                GetComponent<SpriteRenderer>().sprite = spr[2];
                break;
            case CostumeController.CostumeAnim.Oyabun:
                GetComponent<SpriteRenderer>().sprite = spr[1];
                break;
            case CostumeController.CostumeAnim.TheMan:
                GetComponent<SpriteRenderer>().sprite = spr[0];
                break;
        }

        GM.playSFX(gameObject, GameManager.NameAudio.SHOCK, true, 1.0f);

        countTimer = 0.0f;
    }
	
	// Update is called once per frame
	void Update () {

        countTimer += Time.deltaTime;
        countElec += Time.deltaTime;

        if (countElec >= 0.1f)
        {
            countElec = 0.0f;
            if (gameObject.GetComponent<SpriteRenderer>().color.a > 0.0f)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
        }

        if (countTimer >= 0.8f)
        {
            countTimer = 0.0f;
            gameObject.GetComponent<AudioSource>().volume = 0.0f;
            Destroy(gameObject);
        }
	}
}
