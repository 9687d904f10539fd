using UnityEngine;

public class MoveDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, new Vector3 (12, transform.localPosition.y,transform.localPosition.z), 3.5f*Time.deltaTime);
		// MoveTowards returns the target exactly on arrival, so this exact comparison is reached.
		if (transform.localPosition.x == 12) {
			Destroy(transform.gameObject);		
		}
	}
}
