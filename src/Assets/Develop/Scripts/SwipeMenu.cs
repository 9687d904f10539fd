/*
 * Lets the player drag a horizontal strip of map panels and snaps it to one of six slots on
 * release. OnMouseDown stores the cursor's offset, OnMouseDrag moves the strip along x only, and
 * Update, once the mouse is up, slides it toward the neighbouring slot on whichever side of the
 * current slot it was left. On arrival it updates numberOfMap, shows that map's score through
 * ShowNumberController and writes the slot into SAS.chooseNextMap, which the map buttons' Unlock
 * and Next handlers read.
 */
using UnityEngine;

public class SwipeMenu : MonoBehaviour {

	public GameObject objSystemAreaSelect;
	SystemMenuAreaSelect SAS;
	ShowNumberController SC;

	public Vector3 point;
	float posX, posY;

	public bool touchMap;
	public bool touchMapActive;

	/// <summary>
	/// Current slot, 0 to 5; slot n sits at local x = -0.324 - 1.478 n, so slot 2 is at -3.28 and
	/// slot 5 at -7.714.
	/// </summary>
	public int numberOfMap;

	public float speed;

	public float oriPosX;
	
	// Use this for initialization
	void Start () {
		SAS = objSystemAreaSelect.gameObject.GetComponent<SystemMenuAreaSelect>();
		SC = objSystemAreaSelect.gameObject.GetComponent<ShowNumberController> ();
	}

	void OnMouseEnter () {
		touchMapActive = true;
	}

	void OnMouseDown () {
		// The screen-space offset keeps the strip from jumping to the cursor when dragging starts,
		// and point.z keeps its depth for the conversion back.
		point = Camera.main.WorldToScreenPoint (this.transform.position);

		posX = Input.mousePosition.x - point.x;
		posY = Input.mousePosition.y - point.y;

		oriPosX = Input.mousePosition.x;

		touchMap = true;
	}

	void OnMouseUp () {
		oriPosX = 0;

		touchMap = false;
	}

	void OnMouseDrag () {
		// A 30-pixel dead zone around the press point keeps taps from nudging the strip; only x
		// follows the cursor.
		if (Mathf.Abs (Input.mousePosition.x - oriPosX) >= 30) {
			Vector3 newScreenPos = new Vector3 (Input.mousePosition.x - posX, Input.mousePosition.y - posY, point.z);

			Vector3 newWorldPos = Camera.main.ScreenToWorldPoint (newScreenPos);

			transform.position = new Vector3 (newWorldPos.x, transform.position.y, transform.position.z);
		}
	}

	// Update is called once per frame
	void Update () {
		// Snapping runs only after release, and only once the cursor has entered the strip.
		// MoveTowards lands exactly on its target when within one step, so the == tests do fire.
		// For example, a release at x = -2.0 in slot 1 lies left of -1.802, so the strip slides to
		// -3.28 and becomes slot 2; any drag past a slot commits to that neighbour.
		if (touchMap == false && touchMapActive == true) {
			switch (numberOfMap) {
				// Slot 0 has nothing to its right, so anything not left of -0.324, including a
				// strip dragged further right, is pulled back to -0.324.
				case 0: // position 1 current
					if (transform.localPosition.x < -.324f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-1.802f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						if (transform.localPosition.x == -1.802f) {
							numberOfMap = 1;
							SC.ShowScoreMap(1);
							SAS.chooseNextMap = 1;
						}
					} else {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-.324f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						if (transform.localPosition.x == -.324f) {
							numberOfMap = 0;
							SC.ShowScoreMap(0);
							SAS.chooseNextMap = 0;
						}
					}
						
					break;

				case 1: // position 2 current
					if (transform.localPosition.x < -1.802f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-3.28f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						// While the strip moves off this slot, the unlock text is hidden and the
						// DSU timer named in this case is held at zero.
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapParaiso = 0;
						if (transform.localPosition.x == -3.28f) {
							numberOfMap = 2;
							SC.ShowScoreMap(2);
							SAS.chooseNextMap = 2;
						}
					} 

					if (transform.localPosition.x > -1.802f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-.324f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapParaiso = 0;
						if (transform.localPosition.x == -.324f) {
							numberOfMap = 0;
							SC.ShowScoreMap(0);
							SAS.chooseNextMap = 0;
						}
					}
					break;

				case 2: // position 3 current
					if (transform.localPosition.x < -3.28f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-4.758f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapFreedomia = 0;
						if (transform.localPosition.x == -4.758f) {
							numberOfMap = 3;
							SC.ShowScoreMap(3);
							SAS.chooseNextMap = 3;
						}
					} 

					if (transform.localPosition.x > -3.28f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-1.802f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapFreedomia = 0;
						if (transform.localPosition.x == -1.802f) {
							numberOfMap = 1;
							SC.ShowScoreMap(1);
							SAS.chooseNextMap = 1;
						}
					}
					break;

				case 3: // position 4 current
					if (transform.localPosition.x < -4.758f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-6.236f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapBurai = 0;
						if (transform.localPosition.x == -6.236f) {
							numberOfMap = 4;
							SC.ShowScoreMap(4);
							SAS.chooseNextMap = 4;
						}
					} 

					if (transform.localPosition.x > -4.758f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-3.28f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapBurai = 0;
						if (transform.localPosition.x == -3.28f) {
							numberOfMap = 2;
							SC.ShowScoreMap(2);
							SAS.chooseNextMap = 2;
						}
					}
					break;

				case 4: // position 5 current
					if (transform.localPosition.x < -6.236f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-7.714f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapZipang = 0;
						if (transform.localPosition.x == -7.714f) {
							numberOfMap = 5;
							SC.ShowScoreMap(5);
							SAS.chooseNextMap = 5;
						}
					} 

					if (transform.localPosition.x > -6.236f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-4.758f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapZipang = 0;
						if (transform.localPosition.x == -4.758f) {
							numberOfMap = 3;
							SC.ShowScoreMap(3);
							SAS.chooseNextMap = 3;
						}
					}
					break;
				// At the last slot, a strip dragged past -7.714 is pulled back to it, and one left
				// to its right goes to slot 4.
				case 5: // position 6 current
					if (transform.localPosition.x < -7.714f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-7.714f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapBrukovia = 0;
						if (transform.localPosition.x == -7.714f) {
							numberOfMap = 5;
							SC.ShowScoreMap(5);
							SAS.chooseNextMap = 5;
						}
					} 

					if (transform.localPosition.x > -7.714f) {
						transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-6.236f, transform.localPosition.y, transform.localPosition.z), speed * Time.deltaTime);
						SAS.textUnlockBigMap.SetActive(false);
						SAS.DSU.timeUnlockBigMapBrukovia = 0;
						if (transform.localPosition.x == -6.236f) {
							numberOfMap = 4;
							SC.ShowScoreMap(4);
							SAS.chooseNextMap = 4;
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// Hides the unlock text and zeroes the Brukovia timer, the same two steps slot 5 takes while
	/// moving.
	/// </summary>
	void DisableTextunlockBigMap () {
		SAS.textUnlockBigMap.SetActive(false);
		SAS.DSU.timeUnlockBigMapBrukovia = 0;
	}
}
