/*
 * Throws one grenade shell in an arc over a target, then bursts it into eight fragments that fall
 * onto lanes around the target. Init spawns the shell, and Update calls Hop each frame while
 * inited is set. When the arc ends, Hop destroys the shell, flashes the screen and fills the
 * parallel lists granad and targetPos. After that, Update moves each fragment to its point.
 * Fragments on the target's current lane become obstacles, and the others explode on landing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThrowMultiGrenade : MonoBehaviour {

    public GameObject targetObj;
    public List<GameObject> granad;

    private int ammo;
    private Vector3 dest;
    /// <summary>
    /// Landing points for the fragments, matched index for index with granad, and always removed
    /// together with them.
    /// </summary>
    private List<Vector3> targetPos;
    private float speed;

    private bool inited;
    private GameManager GM;
    private Vector3 startPos;
    private float timer;
    private GameObject pelor;
    private bool doblitz;
    private float delayBlitz;

    // Use this for initialization
    void Start(){
        // Init reads GM and granad, so it works only after this Start has run.
        granad = new List<GameObject>();
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update(){
        if (!GM.pauseGame)
        {
            if (doblitz)
            {
                // This timer blocks a new flash until GM.DM.delayBlitzEffect seconds have passed.
                // Like the rest of Update, it is frozen while the game is paused.
                delayBlitz += Time.deltaTime;
                if (delayBlitz > GM.DM.delayBlitzEffect)
                {
                    delayBlitz = 0;
                    doblitz = false;
                }
            }
            if (inited)
            {
                Hop(pelor);
            }
            else if (granad.Count > 0)
            {
                // MoveTowards lands exactly on the point, which lets the equality test on y below
                // succeed.
                for (int i = 0; i < granad.Count; i++){
                    if (granad[i] != null)
                    {
                        granad[i].transform.Rotate(0, 0, 4000 * Time.deltaTime);
                        granad[i].transform.position = Vector3.MoveTowards(granad[i].transform.position, targetPos[i], 9 * Time.deltaTime);
                        if (granad[i].transform.position.y == targetPos[i].y)
                        {
                            // The Explosion check limits each fragment to one explosion. Fragments
                            // named Grenade are only hidden.
                            if (granad[i].GetComponent<Explosion>() == null)
                            {
                                if (granad[i].GetComponent<Animator>() != null)
                                {
                                    granad[i].GetComponent<Animator>().enabled = false;
                                }
                                if (granad[i].name != "Grenade")
                                {
                                    granad[i].AddComponent<Explosion>().Init(new Vector3(granad[i].transform.position.x, granad[i].transform.position.y - 0.2f, granad[i].transform.position.z), true, true);
                                }
                                granad[i].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        // Unity's null comparison is true for destroyed fragments. Stepping i back
                        // keeps the next fragment from being skipped.
                        granad.RemoveAt(i);
                        targetPos.RemoveAt(i--);
                    }
                }
            }
        }
    }

    public void Init(GameObject target, float posX, float posY, GameObject source)
    {
        // Only one throw runs at a time. A new one starts once the destroyed shell compares as
        // null and every fragment has been cleared from granad.
        if (pelor == null && granad.Count == 0)
        {
            pelor = Instantiate(GM.AM.bulletObjects[2], new Vector3(source.transform.position.x+posX, source.transform.position.y+posY, target.transform.position.z-0.1f), Quaternion.identity) as GameObject;
            targetObj = target;
            // The arc ends 1 right of the target and 2 above whichever is higher, this object or
            // the target. For example, an own y of 0 and a target y of -3 give a dest y of 2. The
            // two-argument Vector3 leaves dest z at 0.
            if (target.transform.position.y <= transform.position.y)
            {
                dest = new Vector3(targetObj.transform.position.x + 1, transform.position.y + 2);
            }
            else
            {
                dest = new Vector3(targetObj.transform.position.x + 1, targetObj.transform.position.y + 2);
            }
            inited = true;
            ammo = 8;
            granad = new List<GameObject>();
            targetPos = new List<Vector3>();
            startPos = new Vector3(pelor.transform.position.x, pelor.transform.position.y, pelor.transform.position.z);
            timer = 0;
            speed = 0.7f;
        }
      
    }

    public void Hop(GameObject obj)
    {
        // With speed 0.7, timer reaches 1 at the end of the arc after 0.7 s, and the burst comes
        // when it reaches 1.1, at about 0.77 s.
        timer += Time.deltaTime / speed;
        obj.transform.Rotate(0, 0, 1500 * Time.deltaTime);
        if (timer <= 1f)
        {
            // The arc height is sin(pi*t)*2.5 added to the straight Lerp: 0 at both ends and 2.5
            // at t 0.5.
            float height = Mathf.Sin(Mathf.PI*timer)*2.5f;
            obj.transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up*height;
        }
        else
        {
            // Red has green 0, so the colour change happens once.
            if (obj.GetComponent<SpriteRenderer>().color.g > 0)
            {
                obj.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                obj.transform.Rotate(0, 0, 3000 * Time.deltaTime);
            }
            if (timer >= 1.1f){
                if (obj.GetComponent<SpriteRenderer>().color.a > 0)
                {
                    obj.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    // Destroy takes effect at the end of the frame, so the spawn loop below can
                    // still read obj's position.
                    Destroy(obj);
                    CreateBlitzEffect();

                    for (int j = 0; j < ammo; j++)
                    {
                        GameObject gr = Instantiate(GM.AM.bulletObjects[2], obj.transform.position, Quaternion.identity) as GameObject;
                        int ran = Random.Range(0, 5);
                        // The first fragment always goes to the target's lane, so each burst makes
                        // at least one obstacle. granad was emptied by Init, so granad[j] is the
                        // fragment just added.
                        if (j==0){
                            ran = targetObj.GetComponent<EltaroController>().currentLine;
                        }
                        granad.Add(gr);
                        if (ran == targetObj.GetComponent<EltaroController>().currentLine)
                        {
                            targetPos.Add(new Vector3(targetObj.transform.position.x, GM.DM.eltaroLineY[ran]));
                            granad[j].AddComponent<ObjectScript>().Init(ObjectController.ObjectType.Obstacle);
                            granad[j].GetComponent<ObjectScript>().currentLine = ran;
                            granad[j].GetComponent<ObjectScript>().moveSpeed = 0;
                            granad[j].AddComponent<Grenade>().Init(0);
                            granad[j].name = "Grenade";
                            GameObject.Find("Controller").GetComponent<LoadSystemsObject>().obstacleList.Add(granad[j]);
                        }
                        else{
                            // Off-lane fragments land up to 3 units to either side of the target.
                            targetPos.Add(new Vector3(targetObj.transform.position.x+Random.Range(-3.0f,3.0f), GM.DM.eltaroLineY[ran]));
                        }
                    }
                }
                timer = 0;
                inited = false;
            }
        }
    }

    public void CreateBlitzEffect()
    {
        if (!doblitz)
        {
            // The flash is placed at the main camera's position, then moved one unit along world
            // z.
            GameObject flash = Instantiate(GM.AM.whiteScreen, GameObject.Find("Main Camera").transform.position, Quaternion.identity) as GameObject;
            flash.name = "White Flash";
            flash.transform.position = flash.transform.position + Vector3.forward;
            flash.AddComponent<ShadowScript>().Init(0.0f, 0.0f, 6.0f);
            doblitz = true;
            delayBlitz = 0;
        }
    }
}
