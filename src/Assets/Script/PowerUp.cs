/*
 * Floats a spawned pickup sprite upward until it is 2 units above the object passed to Init, then
 * fades and destroys it; nothing moves before Init or while the game is paused.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour 
{
    bool inited;
    public float moveSpeed;
    public float fadeSpeed;
    GameObject origin;
    GameManager GM;
    float distanceY;
	
    void Start()
    {
        
    }

    void Update()
    {
        if(inited && !GM.pauseGame){
            if(transform.position.y >= distanceY){
                // Each frame, alpha moves a fadeSpeed*deltaTime fraction toward 0; with fadeSpeed
                // 2 and 0.02 s frames it keeps 96%, so from 1 it falls to 0.2 in about 40 frames.
                float alpha = Mathf.Lerp(GetComponent<SpriteRenderer>().color.a, 0.0f, fadeSpeed * Time.deltaTime);
                GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, alpha);
            }
            else{
                transform.position = new Vector3(transform.position.x, transform.position.y + moveSpeed * Time.deltaTime, transform.position.z);
            }
            

            if(GetComponent<SpriteRenderer>().color.a <= 0.2f) {
                Destroy(this.gameObject);
            }
        }
    }

    public void Init(GameObject go, int indexImage = 0)
    {
        origin = go;
        distanceY = origin.transform.position.y + 2;
        inited = true;

        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        GM.playSFX(gameObject, GameManager.NameAudio.PowerUP, false, 0.7f);
    }
}
