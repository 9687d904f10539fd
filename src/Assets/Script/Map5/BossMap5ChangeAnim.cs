/*
 * Starts the boss head animation and enables two big lasers. Shoot fires both and raises shoot,
 * which the lasers and DroneController later clear. Boss4Laser needs at least two entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossMap5ChangeAnim : MonoBehaviour {

    Animator anim;

    public GameObject[] Boss4Laser;

    public bool shoot;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        anim.Play("Lv1Boss4Head");
        for (int i = 0; i < 2; i++)
        {
            Boss4Laser[i].SetActive(true);
        }
    }

    public void Shoot()
    {
        for (int i = 0; i < 2; i++)
        {
            Boss4Laser[i].GetComponent<BossMap5BigLaser>().Shoot();
        }
        shoot = true;
    }
    // Update is called once per frame
    void Update () {
	
	}
}
