using UnityEngine;

public class AnimationIcon : MonoBehaviour {

	float countTimer;
	float delayTimer;
	bool activate;


	// Use this for initialization
	void Start () {
		countTimer = 0;
		delayTimer = 32;
		activate = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, not seconds, so each 32-frame visible or hidden phase lasts longer at
		// lower frame rates.
		countTimer++;
		if (countTimer >= delayTimer) {
			countTimer =  0;
			activate = !activate;
			if (activate) {
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			}
			else{
				GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			}
		}
	}
}
