/*
 * Flies a bullet in a straight line toward a target. Init sets the course, and Update moves it on
 * each unpaused frame, at a quarter of its speed for the first 0.4 seconds.
 */
using UnityEngine;

public class RocketBullet : MonoBehaviour {
	private Vector3 target;
	private float opposite;
	private float adjacent;
	public bool inited = false;
	private float moveSpeed;
	private GameManager GM;
	private float delay;

	void Start() {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Aims half the sprite's width left of the target, at the Y of the target's lane plus half its
	/// height. Velocity is that offset times speed: with adjacent 4, opposite 1 and speed 2 the
	/// bullet moves (8,2) units per second. GM is fetched here as well because Init can run before
	/// Start.
	/// </summary>
	public void Init(GameObject sasaran, float speedBullet = 2.0f) {
		target = new Vector3(sasaran.transform.position.x-sasaran.GetComponent<SpriteRenderer>().bounds.size.x/2,
		 sasaran.transform.position.y+sasaran.GetComponent<SpriteRenderer>().bounds.size.y/2, sasaran.transform.position.z);
		moveSpeed = speedBullet;
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		var targetLineY = GM.DM.eltaroLineY[sasaran.GetComponent<EltaroController>().currentLine];
		opposite = targetLineY-transform.position.y + sasaran.GetComponent<SpriteRenderer>().bounds.size.y/2;
		adjacent = target.x - transform.position.x;
		inited = true;
		delay = 0.4f;
	}

	void Update() {
		if(inited) {
			if(!GM.pauseGame) {
				delay-=Time.deltaTime;
				if(delay<=0) {
					transform.Translate(adjacent * (moveSpeed) * Time.deltaTime, opposite * (moveSpeed) * Time.deltaTime,0);
				}
				else {
					transform.Translate(adjacent * (moveSpeed/4) * Time.deltaTime, opposite * (moveSpeed/4) * Time.deltaTime,0);
				}
			}
		}
	}
}
