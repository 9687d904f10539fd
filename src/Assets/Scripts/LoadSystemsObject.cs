/*
 * Spawns victims and obstacles in lanes ahead of the scene object named "ELTARO" and, on each
 * unpaused frame, moves them, switches their state and removes those left behind. LoadVictim and
 * LoadObstacle instantiate prefabs chosen by the current map. createObs then files each new object
 * into victimList or obstacleList, and for the Police1–Police3 prefabs it also spawns bullet
 * objects into obstacleList. Update walks both lists using x thresholds measured from how far
 * ELTARO has moved from its initial position. Start must run before Update or the spawn methods,
 * since every one of them reads GM and OC.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadSystemsObject : MonoBehaviour
{

	GameManager GM;
	ObjectController OC;
	GameObject ELTARO;
	public bool goLoad;
	public float timer;

	/// <summary>
	/// Holds spawned victims and also Police1–Police4 obstacle instances, which createObs registers
	/// here so they get the victim movement, escape and destroy checks in Update.
	/// </summary>
	public List<GameObject> victimList;
	/// <summary>
	/// Holds ordinary obstacles plus every bullet spawned by createObs; Update removes entries by
	/// index, so external code should not hold positions into this list.
	/// </summary>
	public List<GameObject> obstacleList;

	// Use this for initialization
	void Start ()
	{
		// Scene lookups by exact object name; GameObject.Find returns null when no object has that
		// name, and every later use of GM, OC or ELTARO would then fail.
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		OC = GameObject.Find ("Controller").GetComponent<ObjectController> ();
		ELTARO = GameObject.Find ("ELTARO");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While paused nothing is translated, flagged or destroyed, so all spawned objects freeze
		// in place.
		if (!GM.pauseGame) {
			//systems for victims 
			if (victimList.Count > 0) {
				for (int i = 0; i < victimList.Count; i++) {

					// Moves the victim only while its x is at or below a cap: startPosx + ELTARO's
					// travel since start + obsDistance × lane. Example: startPosx 10, ELTARO moved
					// 3, obsDistance 0.5, lane 2 gives a cap of 14. Past the cap the victim is not
					// translated until the cap grows as ELTARO advances.
					if (victimList [i].transform.position.x <= victimList [i].GetComponent<ObjectScript> ().startPosx + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x) + GM.DM.obsDistance * victimList [i].GetComponent<ObjectScript> ().currentLine)
						victimList [i].transform.Translate (victimList [i].GetComponent<ObjectScript> ().moveSpeed * Time.deltaTime, 0, 0);

					// Fires once per victim, because the switch is only made from NORMAL, when the
					// victim falls within xVictimEscape of ELTARO's travel offset.
					if (victimList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + GM.DM.xVictimEscape && victimList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.NORMAL) {
						victimList [i].GetComponent<ObjectScript> ().state = ObjectScript.StateVictim.ESCAPE;
						// Police instances keep their "(Clone)" names, so only plain victims are
						// mirrored and sped up; police just change state.
						if (victimList [i].name == "Victim") {
							victimList [i].transform.localScale = new Vector3 (victimList [i].transform.localScale.x * -1, victimList [i].transform.localScale.y, victimList [i].transform.localScale.z);
							// Mirroring by negating scale x is paired with shifting left by the
							// rendered sprite width, then the escape speed replaces the walking
							// speed.
							victimList [i].transform.localPosition = new Vector3 (victimList [i].transform.localPosition.x - victimList [i].GetComponent<SpriteRenderer> ().bounds.size.x, victimList [i].transform.localPosition.y, victimList [i].transform.localPosition.z);
							victimList [i].GetComponent<ObjectScript> ().moveSpeed = GM.DM.speedVictimEsc;
						}
					}

					if (victimList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + GM.DM.xVictimDestroy) {
						Destroy (victimList [i]);
						// Destroy is deferred to the end of the frame, so the reference is still
						// valid for Remove. i-- runs after the index is read, so the element that
						// slides into slot i is not skipped.
						victimList.Remove (victimList [i--]);
					}
				}
			}

			//systems for obstacles	
			if (obstacleList.Count > 0) {
				for (int i = 0; i < obstacleList.Count; i++) {

					// Bullets from Police1/Police2 are only started while no boss is loaded, and
					// this reads a BossController on this same GameObject.
					if (obstacleList [i].name == "Bullet" && !GetComponent<BossController> ().bossLoaded) {
						// Starts the bullet toward ELTARO once it is within shootPoint of ELTARO's
						// travel offset and still not inited.
						if (obstacleList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + GM.DM.shootPoint && obstacleList [i].GetComponent<Bullet> ().inited == false) {
							obstacleList [i].GetComponent<Bullet> ().Init (OC.ELTARO, GM.DM.speedBulletObs, false);
						}	
					} else if (obstacleList [i].name == "BulletSG") {
						if (obstacleList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + GM.DM.shootPoint && obstacleList [i].GetComponent<BulletSG> ().inited == false) {
							obstacleList [i].GetComponent<BulletSG> ().ShootSG ();
						}	
						SetLineBulletSG (obstacleList [i]);
					}

					// Unlike the other checks, this uses ELTARO's absolute x minus 0.5 rather than
					// the travel offset; Rocket, Bike, RocketAndroid and Sharpnel are never
					// switched to ESCAPE here.
					if (obstacleList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - 0.5f && obstacleList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.NORMAL 
						&& obstacleList [i].name != "Rocket" && obstacleList [i].name != "Bike" && obstacleList [i].name != "RocketAndroid" && obstacleList [i].name != "Sharpnel") {
						obstacleList [i].GetComponent<ObjectScript> ().state = ObjectScript.StateVictim.ESCAPE;
					}	

					// A Grenade in ESCAPE qualifies at once, so it leaves the list right after
					// passing ELTARO instead of waiting for xVictimDestroy.
					if (obstacleList [i].transform.localPosition.x <= OC.ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + GM.DM.xVictimDestroy || 
						(obstacleList [i].name == "Grenade" && obstacleList [i].GetComponent<ObjectScript> ().state == ObjectScript.StateVictim.ESCAPE)) {
						// Grenade, Bike and Sharpnel objects are taken out of the list without
						// being destroyed here.
						if (obstacleList [i].name != "Grenade" && obstacleList [i].name != "Bike" && obstacleList [i].name != "Sharpnel")
							Destroy (obstacleList [i]);
						// Objects held in OC.objectInCommand, and every Sharpnel, stay in the
						// list. i is only decremented when an element is actually removed, which
						// keeps the loop aligned.
						if (!OC.objectInCommand.Contains (obstacleList [i]) && obstacleList [i].name != "Sharpnel")
							obstacleList.Remove (obstacleList [i--]);
					}

				}
			}
		}
	}

	/// <summary>
	/// Assigns a lane by testing eltaroLineY from index 0 downward, so the array must be descending
	/// and have at least five entries. For example, y between eltaroLineY[1] and eltaroLineY[0]
	/// gives lane 1. Outside the band (-4, 2.5) the lane becomes -1. Inside the band but below
	/// eltaroLineY[4], currentLine is left unchanged.
	/// </summary>
	void SetLineBulletSG (GameObject bullet)
	{
		if (bullet.transform.localPosition.y > -4 && bullet.transform.localPosition.y < 2.5f) {
			if (bullet.transform.localPosition.y >= GM.DM.eltaroLineY [0])
				bullet.GetComponent<ObjectScript> ().currentLine = 0;
			else if (bullet.transform.localPosition.y >= GM.DM.eltaroLineY [1])
				bullet.GetComponent<ObjectScript> ().currentLine = 1;
			else if (bullet.transform.localPosition.y >= GM.DM.eltaroLineY [2])
				bullet.GetComponent<ObjectScript> ().currentLine = 2;
			else if (bullet.transform.localPosition.y >= GM.DM.eltaroLineY [3])
				bullet.GetComponent<ObjectScript> ().currentLine = 3;
			else if (bullet.transform.localPosition.y >= GM.DM.eltaroLineY [4])
				bullet.GetComponent<ObjectScript> ().currentLine = 4;
		} else
			bullet.GetComponent<ObjectScript> ().currentLine = -1;
	}

	public void LoadVictim (int line, float posX)
	{
		// kind picks the animation clip "AnimVictim" + kind. Integer Random.Range excludes its
		// max, so INDONESIA gives 0–7 and BRAZIL gives 33–38, or 39–44 while OC.transit is set.
		// Each map draws from its own block up to RUSSIA's 57–62, and any unlisted map keeps 0.
		int kind = 0;
		switch (GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			kind = UnityEngine.Random.Range (0, 8);
			break;
		case DataManager.MapName.BRAZIL:
			if (!OC.transit) {
				kind = UnityEngine.Random.Range (33, 39);
			} else {
				kind = UnityEngine.Random.Range (39, 45);
			}
			break;
		case DataManager.MapName.AMERICA:
			if (!OC.transit) {
				kind = UnityEngine.Random.Range (20, 26);
			} else {
				kind = UnityEngine.Random.Range (26, 33);
			}
			break;
		case DataManager.MapName.ARAB:
			if (!OC.transit) {
				kind = UnityEngine.Random.Range (8, 14);
			} else {
				kind = UnityEngine.Random.Range (14, 20);
			}
			break;
		case DataManager.MapName.JAPAN:
			if (!OC.transit) {
				kind = UnityEngine.Random.Range (45, 51);
			} else {
				kind = UnityEngine.Random.Range (51, 57);
			}
			break;
		case DataManager.MapName.RUSSIA:
			kind = UnityEngine.Random.Range (57, 63);
			break;
		}

		// Spawn x is xVictimSpawn + posX + obsDistance × line, y is the lane's height, and z is
		// zVictim − line, so each lane has its own depth. line must index eltaroLineY.
		GameObject newObj = Instantiate (
			                    GM.AM.victim, 
			                    new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line), 
			                    Quaternion.identity) as GameObject;
		newObj.GetComponent<Animator> ().Play ("AnimVictim" + kind);
		newObj.name = "Victim";
		newObj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
		newObj.GetComponent<ObjectScript> ().currentLine = line;
		newObj.GetComponent<ObjectScript> ().moveSpeed = GM.DM.speedVictim;
		newObj.GetComponent<ObjectScript> ().index = kind;
		// Recorded after spawning, this is the base of the movement cap Update applies to victims.
		newObj.GetComponent<ObjectScript> ().startPosx = newObj.transform.position.x;
		victimList.Add (newObj);
	}


	/// <summary>
	/// The prefab array depends on the map: INDONESIA uses 1st, ARAB 2nd, AMERICA 3rd, BRAZIL 4th,
	/// JAPAN 5th and RUSSIA 6th. indexObs must be valid for that array, and z sits 0.1 below a
	/// victim's z in the same lane.
	/// </summary>
	public void LoadObstacle (int line, float posX = 0, int indexObs = 0)
	{
		switch (GM.DM.map) {
		case DataManager.MapName.INDONESIA:
			GameObject newObj1st = Instantiate (
				                    GM.AM.obstacle1st [indexObs], 
				                    new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                    Quaternion.identity) as GameObject;
			createObs (newObj1st, line, posX, indexObs);
			break;
		case DataManager.MapName.BRAZIL:
			GameObject newObj4th = Instantiate (
				                   GM.AM.obstacle4th [indexObs], 
				                   new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                   Quaternion.identity) as GameObject;
			createObs (newObj4th, line, posX, indexObs);
			break;
		case DataManager.MapName.AMERICA:
			GameObject newObj3rd = Instantiate (
				                   GM.AM.obstacle3rd [indexObs], 
				                   new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                   Quaternion.identity) as GameObject;
			createObs (newObj3rd, line, posX, indexObs);
			break;
		case DataManager.MapName.ARAB:
			GameObject newObj2nd = Instantiate (
				                   GM.AM.obstacle2nd [indexObs], 
				                   new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                   Quaternion.identity) as GameObject;
			createObs (newObj2nd, line, posX, indexObs);
			break;
		case DataManager.MapName.JAPAN:
			GameObject newObj5 = Instantiate (
				                   GM.AM.obstacle5th [indexObs], 
				                   new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                   Quaternion.identity) as GameObject;
			createObs (newObj5, line, posX, indexObs);
			break;
		case DataManager.MapName.RUSSIA:
			GameObject newObj6th = Instantiate (
				                   GM.AM.obstacle6th [indexObs], 
				                   new Vector3 (GM.DM.xVictimSpawn + posX + GM.DM.obsDistance * line, GM.DM.eltaroLineY [line], GM.DM.zVictim - line - 0.1f), 
				                   Quaternion.identity) as GameObject;
			createObs (newObj6th, line, posX, indexObs);
			break;
		}
	}

	/// <summary>
	/// Unity names instances "&lt;prefab&gt;(Clone)", so these string checks identify the police
	/// prefabs. Their bullets spawn at the sprite's left edge and top: x − width/2, y + height/2.
	/// </summary>
	void createObs (GameObject obj, int line, float posX = 0, int indexObs = 0)
	{
		if (obj.name == "Police1(Clone)") {
			GameObject newBullet = Instantiate (
				                   GM.AM.bulletObjects [1], 
				                   new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2, obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line), 
				                   Quaternion.identity) as GameObject;
			newBullet.name = "Bullet";
			newBullet.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
			newBullet.GetComponent<ObjectScript> ().currentLine = line;
			newBullet.GetComponent<ObjectScript> ().moveSpeed = 0;
			newBullet.AddComponent<Bullet> ();
			obstacleList.Add (newBullet);

			// Police1 spawns a single bullet, and the police unit itself is then handled as a
			// victim.
			obj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
			victimList.Add (obj);
			GM.playSFX (gameObject, GameManager.NameAudio.HitPolice, false, 0.7f);
		} else if (obj.name == "Police2(Clone)") {
			// Police2 spawns numberBulletRF bullets spaced distanceBulletRF apart along x. For
			// example, 3 bullets at 0.4 sit at offsets 0, 0.4 and 0.8, and the sound plays once
			// per bullet.
			for (int i = 0; i < GM.DM.numberBulletRF; i++) {
				GameObject newBullet = Instantiate (
					                       GM.AM.bulletObjects [1], 
					                       new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2 + i * GM.DM.distanceBulletRF, obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line), 
					                       Quaternion.identity) as GameObject;
				newBullet.name = "Bullet";
				newBullet.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
				newBullet.GetComponent<ObjectScript> ().currentLine = line;
				newBullet.GetComponent<ObjectScript> ().moveSpeed = 0;
				newBullet.AddComponent<Bullet> ();
				obstacleList.Add (newBullet);
				GM.playSFX (gameObject, GameManager.NameAudio.HitPolice, false, 0.7f);
			}
			obj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else if (obj.name == "Police3(Clone)") {
			// Police3 spawns numberBulletSG bullets at the same point; each gets its index i and
			// distanceBulletSG through BulletSG.Init, and the sound plays once after the loop.
			for (int i = 0; i < GM.DM.numberBulletSG; i++) {
				GameObject newBullet = Instantiate (
					                       GM.AM.bulletObjects [1], 
					                       new Vector3 (obj.transform.localPosition.x - obj.GetComponent<SpriteRenderer> ().bounds.size.x / 2, obj.transform.localPosition.y + obj.GetComponent<SpriteRenderer> ().bounds.size.y / 2, GM.DM.zVictim - line), 
					                       Quaternion.identity) as GameObject;
				newBullet.name = "BulletSG";
				newBullet.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
				newBullet.GetComponent<ObjectScript> ().currentLine = line;
				newBullet.GetComponent<ObjectScript> ().moveSpeed = 0;
				newBullet.AddComponent<BulletSG> ().Init (OC.ELTARO, i, GM.DM.speedBulletObs, GM.DM.distanceBulletSG);
				obstacleList.Add (newBullet);
			}
			GM.playSFX (gameObject, GameManager.NameAudio.HitPolice2, false, 0.7f);
			obj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else if (obj.name == "Police4(Clone)") {

			// Police4 spawns no bullets but still joins victimList.
			obj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Victim);
			victimList.Add (obj);
		} else {
			obj.AddComponent<ObjectScript> ().Init (ObjectController.ObjectType.Obstacle);
			obstacleList.Add (obj);
		}
		// Every branch above added an ObjectScript, so this lookup finds it. Police units in
		// victimList also get speed 0, so the Translate in Update moves them by nothing unless
		// something else changes moveSpeed.
		obj.GetComponent<ObjectScript> ().currentLine = line;
		obj.GetComponent<ObjectScript> ().moveSpeed = 0;
	}
}
