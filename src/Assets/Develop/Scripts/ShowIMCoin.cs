using UnityEngine;

public class ShowIMCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Looks up the object named GameManager on every release, so it must exist in the scene.
	/// </summary>
	void OnMouseUp () {
		GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, .7f);
		GameObject.Find ("GameManager").GetComponent<GameManager>().ShowIMShop();
	}
}
