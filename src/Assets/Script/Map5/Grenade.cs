/*
 * Throws a spinning grenade in an arc onto ELTARO's lane and explodes it on landing. Init records
 * the target and starts Hop, which moves the grenade over 0.75 s of unpaused time. On landing, Hop
 * plays an Explosion, hides the sprite and sets the ObjectScript state to ESCAPE.
 */
using UnityEngine;
using System.Collections;

public class Grenade : MonoBehaviour {
	public GameObject objEltaro;
	public float EndPointX;
	public float EndPointY;
	public float speedRoration;

	private float hopHeight;
	private bool hopping;

	private GameManager GM;

	// Update is called once per frame
	void Update () {

	}

	public void Init(float height = 4.0f) {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		objEltaro = GameObject.Find ("ELTARO");

		speedRoration = 1500.0f;

		EndPointY = objEltaro.transform.position.y;
		EndPointX = objEltaro.transform.position.x;

		hopping = false;
		hopHeight = height;
		float targetLineY = GM.DM.eltaroLineY [objEltaro.GetComponent<EltaroController> ().currentLine];
		StartCoroutine (Hop (new Vector3 (EndPointX, targetLineY, transform.position.z), 0.75f));
	}

	IEnumerator Hop(Vector3 dest, float time) {
		// hopping stops a second arc from starting while one is running.
		if (hopping) {
			yield break;
		}

		hopping = true;

		Vector3 startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		float timer = 0F;

		while (timer <= 1.0) {
			// Sine arc: zero at both ends and hopHeight at timer 0.5, which is 4 units with the
			// default.
			float height = Mathf.Sin(Mathf.PI * timer) * hopHeight;
			if (!GM.pauseGame)
			{
				transform.Rotate (0.0f, 0.0f, speedRoration * Time.deltaTime);
				transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
				// Pause freezes timer and position, but the coroutine still yields each frame.
				timer += Time.deltaTime / time;
			}
			yield return null;
		}

		gameObject.GetComponent<Animator> ().enabled = false;

		gameObject.AddComponent<Explosion> ().Init (new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.2f, gameObject.transform.position.z), true, true);
		gameObject.GetComponent<SpriteRenderer> ().color = new Color(0f, 0f, 0f, 0f);
		gameObject.GetComponent<ObjectScript> ().state = ObjectScript.StateVictim.ESCAPE;
		hopping = false;
	}
}
