/*
 * Shows the fourteen-day login bonus board. Init caches the 14 day slots, found by name, and arms
 * boolCheckLogin. From then on Update runs three flag-driven steps in a fixed order each frame. On
 * the first frame CheckLogin stamps dateTemporary and arms boolOpenDailyQuest. On the next frame
 * OpenDailyQuest greys out the days already claimed, animates the current day's question mark and
 * advances x, which ButtonClaimDailyLogin reads to save the streak and pay coins.
 */
using UnityEngine;

public class DailyLoginBonus : MonoBehaviour {

	ButtonClaimDailyLogin BCDL;
	
	public bool boolOpenDailyQuest;

	public GameObject[] number;

	public Sprite[] numberOff;
	public Sprite[] numberOn;
	public SpriteRenderer[] srNumber;
	
	public GameObject[] textDay;
	
	public Sprite[] textDayOff;
	public Sprite[] textDayOn;
	public SpriteRenderer[] srTextDay;
	
	public GameObject[] coin;
	
	public Sprite coinOff;
	public SpriteRenderer[] srCoin;

	public GameObject[] qustionMark;

	public Sprite questionMarkFull;
	public SpriteRenderer[] srQuestionMark;


	/// <summary>
	/// A loop counter shared by Init and RefreshDailyLogin.
	/// </summary>
	public int i;


	/// <summary>
	/// Before OpenDailyQuest runs, x is the number of days already claimed and the index of today's
	/// slot. Afterwards it is one higher.
	/// </summary>
	public int x;

	public bool refresh;

	public string dateTemporary;
	public string dateTemporary2;

	public bool boolCheckLogin;

	bool inited;

	/// <summary>
	/// The slot arrays must already hold at least 14 entries, because Init only fills them by
	/// index.
	/// </summary>
	public void Init(string dateLog, int countStreak = 0)
	{
		x = countStreak;
		dateTemporary = dateLog;

		BCDL = GameObject.Find("ButtonClaim").GetComponent<ButtonClaimDailyLogin>();

		boolCheckLogin = true;

		i = 0;

		while(i<14)
		{
			qustionMark[i] = GameObject.Find("QustionMark"+(i+1));
			coin[i] = GameObject.Find("Coin"+(i+1));
			number[i] = GameObject.Find("score"+(i+1));
			textDay[i] = GameObject.Find("Text_Day"+(i+1));


			srNumber[i] = number[i].GetComponent<SpriteRenderer>();
			srTextDay[i] = textDay[i].GetComponent<SpriteRenderer>();
			srCoin[i] = coin[i].GetComponent<SpriteRenderer>();
			srQuestionMark[i] = qustionMark[i].GetComponent<SpriteRenderer>();

			
			i++;
		}

		inited = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Nothing runs until Init has cached the slots and the claim button.
		if (inited)
		{
			OpenDailyQuest();
			RefreshDaily();
			CheckLogin();
		}
	}

	public void OpenDailyQuest()
	{
		if (boolOpenDailyQuest)
		{
			
			// A streak past the last slot starts over. With countStreak 14, x resets to 0, no day
			// is greyed, slot 0 animates and x becomes 1, which pays 2 coins on claim.
			if (x>13)
				x=0;
			
			EnableHistory();
			
			qustionMark[x].GetComponent<Animator>().enabled = true;
			
			x++;
			
			boolOpenDailyQuest = false;
		}
	}

	public void CheckLogin()
	{
		if (boolCheckLogin)
		{
			
			boolOpenDailyQuest = true;
			
			// This replaces the date passed to Init, so the date saved on claim is tomorrow's,
			// formatted "dd/MM/yyyy".
			dateTemporary = System.DateTime.Now.AddDays(1).ToString("dd/MM/yyyy");
			
			boolCheckLogin = false;
		}
	}
	
	private void EnableHistory()
	{
		for (int j = 0; j<x; j++)
		{
			coin[j].GetComponent<Animator>().enabled = false;
			srCoin[j].sprite = coinOff;
			
			qustionMark[j].GetComponent<SpriteRenderer>().enabled = false;
			
			// The number sprite tiers follow the coin grouping in ButtonClaimDailyLogin: day 1,
			// day 2, days 3 to 13, and day 14.
			srTextDay[j].sprite = textDayOff[j];
			if (j==0)
				srNumber[j].sprite = numberOff[0];
			else if (j==1)
				srNumber[j].sprite = numberOff[1];
			else if (j<13)
				srNumber[j].sprite = numberOff[2];
			else
				srNumber[j].sprite = numberOff[3];
			
			
			
		}
	}

	public void RefreshDaily()
	{
		
		if (refresh)
		{
			RefreshDailyLogin();
			BCDL.claimDaily = 0;
			refresh = false;
			// RefreshDaily runs after OpenDailyQuest in Update, so the reset board is reopened on
			// the following frame.
			boolOpenDailyQuest = true;
		}
	}
	
	private void RefreshDailyLogin()
	{
		i = 0;		
		while(i<14)
		{
			qustionMark[i].GetComponent<Animator>().enabled = false;
			srQuestionMark[i].sprite = questionMarkFull;
			srQuestionMark[i].enabled = true;
			
			coin[i].GetComponent<Animator>().enabled = true;
			
			srTextDay[i].sprite = textDayOn[i];
			// Every slot returns to its unclaimed look and the streak restarts at day one.
			x=0;
			
			switch (i)
			{
			case 0: srNumber[i].sprite = numberOn[0];
				break;
			case 1:srNumber[i].sprite = numberOn[1];
				break;
			case 2:srNumber[i].sprite = numberOn[2];
				break;
			case 3:srNumber[i].sprite = numberOn[2];
				break;
			case 4:srNumber[i].sprite = numberOn[2];
				break;
			case 5:srNumber[i].sprite = numberOn[2];
				break;
			case 6:srNumber[i].sprite = numberOn[2];
				break;
			case 7:srNumber[i].sprite = numberOn[2];
				break;
			case 8:srNumber[i].sprite = numberOn[2];
				break;
			case 9:srNumber[i].sprite = numberOn[2];
				break;
			case 10:srNumber[i].sprite = numberOn[2];
				break;
			case 11:srNumber[i].sprite = numberOn[2];
				break;
			case 12:srNumber[i].sprite = numberOn[2];
				break;
			case 13:srNumber[i].sprite = numberOn[3];
				break;
				
				
			}
			
			i++;
		}
		

	}
}
