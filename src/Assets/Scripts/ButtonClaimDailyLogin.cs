/*
 * Handles the claim button of the daily login popup. Pressing and releasing the button while the
 * pointer is over it raises a flag. On the next Update the script saves the login date and streak
 * from DailyLoginBonus, adds that day's coins, refreshes the coin display and checksum, saves the
 * coins and destroys the popup.
 */
using UnityEngine;

public class ButtonClaimDailyLogin : MonoBehaviour {

	DailyLoginBonus DLB;
	public GameObject btnAnim;
	SpriteRenderer sr;
	public Sprite[] btnOnOff;
	/// <summary>
	/// OnMouseEnter sets this and OnMouseExit clears it, so a press or release only counts while
	/// the pointer stays over the button.
	/// </summary>
	public bool boolTouchButn;
	public bool boolOpenClaim;
	public int claimDaily;

	// Use this for initialization
	void Start () {
		btnAnim = gameObject;
		sr = btnAnim.GetComponent<SpriteRenderer> ();

		DLB = GameObject.Find("DailyLogin").GetComponent<DailyLoginBonus>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (boolOpenClaim)
		{


			PlayerPrefs.SetString("LoginDate", ""+DLB.dateTemporary);
			GameObject.Find("GameManager").GetComponent<GameManager>().DM.loginDate = DLB.dateTemporary;

			PlayerPrefs.SetInt("LoginStreak", DLB.x);

			// OpenDailyQuest has already incremented DLB.x, so x-1 is the zero-based day slot. For
			// example, x = 3 gives streakDay 2 and 5 coins, and x = 14 gives 30. Any value below
			// 13, negatives included, gives 5, and values above 13 add nothing.
			int streakDay = DLB.x - 1;
			if (streakDay == 0)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=2;
			else if (streakDay==1)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=3;
			else if (streakDay<13)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=5;
			else if (streakDay==13)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=30;

			GameObject.Find("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect>().SC.updateCoin(GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin);

			// The checksum is computed after the coins are added and before SaveCoin, so it is
			// taken from the new total being saved.
			GameObject.Find("GameManager").GetComponent<GameManager>().md5Checker = GameObject.Find("GameManager").GetComponent<GameManager>().Md5Sum(""+GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin);
			GameObject.Find("GameManager").GetComponent<GameManager>().SaveCoin();

			// Clearing the flag before destroying the popup keeps the claim from being paid more
			// than once.
			boolOpenClaim = false;
			Destroy (GameObject.Find("DailyLogin"));
		}
		}
	
	void OnMouseEnter()
	{
		boolTouchButn = true;
	}
	
	void OnMouseExit()
	{
		boolTouchButn = false;
		sr.sprite = btnOnOff[0];
	}

	void OnMouseUp()
	{
		if (boolTouchButn)
		{
			sr.sprite = btnOnOff[0];
			boolOpenClaim = true;
		}
	}
	
	void OnMouseDown()
	{
		if (boolTouchButn)
		{
			sr.sprite = btnOnOff[1];
		}
		}





}
