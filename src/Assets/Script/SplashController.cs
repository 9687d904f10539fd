/*
 * Once GameManager is neither paused nor waiting for authentication, waits just over 0.2 s and
 * then sets changeScene.
 */
using UnityEngine;

public class SplashController : MonoBehaviour {

	GameObject logo;
	GameManager GM;
	bool inited;
	float timer;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	// Update is called once per frame
	void Update () {
		if (inited && GM.pauseGame == false && GM.mWaitingForAuth == false) {
			timer += Time.deltaTime;
			if (timer > 0.2f)
			{
				timer = 0;
				GM.changeScene = true;
				// Clearing inited makes the scene change fire only once.
				inited = false;
			}
		}
	}

	public void Init(){
		timer = 0;
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		inited = true;
	}
}
