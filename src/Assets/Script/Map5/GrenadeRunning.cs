/*
 * Lobs a grenade onto a random lane in front of ELTARO, then rolls it left. Init picks the lane
 * and starts Hop. When the arc ends, roll is set, and Update spins the Cannon child and moves the
 * object left at 3.5 units per second while unpaused.
 */
using UnityEngine;
using System.Collections;

public class GrenadeRunning : MonoBehaviour {
	public GameObject objEltaro;
	public float EndPointX;
	public float EndPointY;
	public float speedRoration;

	private float hopHeight;
	private bool hopping;

	private GameManager GM;
	private bool roll;
	private Transform cannon;

	// Use this for initialization
	public void Init(float height = 1.5f) {
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		cannon = transform.Find ("Cannon");
		objEltaro = GameObject.Find ("ELTARO");

		speedRoration = 500.0f;

		EndPointY = objEltaro.transform.position.y;
		EndPointX = objEltaro.transform.position.x + 2.5f;

		hopping = false;
		hopHeight = height;
		roll = false;

		// Lanes are 0 to 4, so eltaroLineY needs at least five entries.
		int randLine = Random.Range (0, 5);
		float halfSizeY = cannon.gameObject.GetComponent<SpriteRenderer> ().bounds.size.y / 2.0f;
		// The landing y is the lane line plus half the Cannon sprite's height, minus 0.23.
		float targetLineY = GM.DM.eltaroLineY[randLine] + halfSizeY - 0.23f;
		GetComponent<ObjectScript> ().currentLine = randLine;
		// z is zCharacter minus the lane, so each lane gets its own depth.
		StartCoroutine (Hop (new Vector3 (EndPointX, targetLineY, GM.DM.zCharacter - randLine), 0.75f));
	}

	// Update is called once per frame
	void Update () {
		if (roll && !GM.pauseGame) {
			cannon.Rotate (0.0f, 0.0f, speedRoration * Time.deltaTime);
			// Translate moves in local space, so the direction follows any rotation of this
			// object.
			transform.Translate (Vector3.left * 3.5f * Time.deltaTime);
		}
	}

	IEnumerator Hop(Vector3 dest, float time) {
		if (hopping) {
			yield break;
		}
		
		hopping = true;
		
		Vector3 startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		float timer = 0F;
		
		while (timer <= 1.0) {
			float height = Mathf.Sin(Mathf.PI * timer) * hopHeight;
			if (!GM.pauseGame)
			{
				transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
				timer += Time.deltaTime / time;
			}
			yield return null;
		}
		roll = true;
		hopping = false;
	}
}
