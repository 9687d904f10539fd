using UnityEngine;

public class ButtonClaimDailyLogin : MonoBehaviour {

	DailyLoginBonus DLB;
	public GameObject btnAnim;
	SpriteRenderer sr;
	public Sprite[] btnOnOff;
	public bool boolTouchButn;
	public bool boolOpenClaim;
	public int claimDaily;

	// Use this for initialization
	void Start () {
		btnAnim = gameObject;
		sr = btnAnim.GetComponent<SpriteRenderer> ();

		GameObject daily = GameObject.Find("DailyLogin");
		DLB = daily.GetComponent<DailyLoginBonus>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (boolOpenClaim)
		{


			PlayerPrefs.SetString("LoginDate", ""+DLB.dateTemporary);
			GameObject.Find("GameManager").GetComponent<GameManager>().DM.loginDate = DLB.dateTemporary;

			PlayerPrefs.SetInt("LoginStreak", DLB.x);

			int j = DLB.x - 1;
			if (j == 0)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=2;
			else if (j==1)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=3;
			else if (j<13)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=5;
			else if (j==13)
				GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin+=30;

			GameObject.Find("ScriptMenuAreaSelect").GetComponent<SystemMenuAreaSelect>().SC.updateCoin(GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin);

			GameObject.Find("GameManager").GetComponent<GameManager>().md5Checker = GameObject.Find("GameManager").GetComponent<GameManager>().Md5Sum(""+GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin);
			GameObject.Find("GameManager").GetComponent<GameManager>().SaveCoin();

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
