/*
 * Spawns an explosion animation prefab with a matching sound at a point, and removes it once the
 * animation has played through. Init chooses the small or the large prefab. While the game is
 * unpaused, Update destroys the spawned object and, if destroySelf was asked for, this host too.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

    private GameObject exp;
    GameManager GM;
    bool jibaku;

    public void Init(Vector3 pos, bool smallExplode = true, bool destroySelf = false)
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (smallExplode == true)
        {
            exp = Instantiate(GM.AM.miniExplosion, pos, Quaternion.identity) as GameObject;
            exp.GetComponent<Animator>().Play("Explosion");
            GM.playSFX(this.gameObject, GameManager.NameAudio.MedExplosion, false, 0.7f);
        }
        else
        {
            exp = Instantiate(GM.AM.largeExplosion, pos, Quaternion.identity) as GameObject;
            exp.GetComponent<Animator>().Play("ExplosionBig");
            GM.playSFX(this.gameObject, GameManager.NameAudio.BigExplosion, false, 0.7f);
        }

        exp.name = "Explosion";

        jibaku = destroySelf;

    }

    // Update is called once per frame
    void Update () {
        if (exp != null)
        {
            // normalizedTime counts completed plays of the state, so a value above 1 means the
            // first run has finished.
            if (exp.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && GM.pauseGame == false)
            {
                Destroy(exp);
                if (jibaku == true)
                {
                    Destroy(gameObject);
                }
            }
        }
	}
}
