/*
 * Sends a player record (ID, coin total, last-login and coin timestamps) to server-side scripts as
 * HTTP form posts through Unity's WWW class. Start fills the fields with fixed values and the
 * current time, then posts them once to the update script. Update watches boolSentData. When it is
 * set and CVDB is Create_UserTb, Update refills the fields and posts them to the create script.
 * Each post method clears the flag, so one raise gives one post. CheckIdUserTb is a coroutine that
 * sends an ID as a query string and prints the reply.
 */
using UnityEngine;
using System.Collections;

public class AccessDB : MonoBehaviour {

    /// <summary>
    /// Chooses which record Update builds when boolSentData is raised; only Create_UserTb has code
    /// behind it.
    /// </summary>
    public enum CreateValueDB
    {
        Create_UserTb,
        Create_TotalCoinTb,
        Create_LastLoginTb,
        Create_CoinTimeStamp

    };

    public CreateValueDB CVDB;

    public string userID_unity3d;
    public int totalCoin_unity3d;
    public string lastLogin_unity3d;
    public string coinTimeStamp_unity3d;

    /// <summary>
    /// Nothing in this class sets it to true; both post methods reset it to false so Update does
    /// not repeat a send every frame.
    /// </summary>
    public bool boolSentData = false;

    WWW getDataUserTb;
    public string idCheck_unity3d;

    WWW CheckUpdateUserTb;

    // Use this for initialization
    void Start () {

        userID_unity3d = "B";
        totalCoin_unity3d = 700;
        // The text is the date followed by hour, minute and second, each padded to two digits and
        // joined by colons; a time of 7:05:09 ends in ":07:05:09".
        lastLogin_unity3d = string.Format("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}", System.DateTime.Now, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        coinTimeStamp_unity3d = string.Format("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}", System.DateTime.Now, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

        UpdateUserTb();

    }
    // Update is called once per frame
    void Update () {

        if (boolSentData == true)
        {
            switch (CVDB)
            {
                case CreateValueDB.Create_UserTb:
                    userID_unity3d = "B";
                    totalCoin_unity3d = 500;
                    lastLogin_unity3d = string.Format("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}", System.DateTime.Now, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
                    coinTimeStamp_unity3d = string.Format("{0:yyyy-MM-dd}:{1:00}:{2:00}:{3:00}", System.DateTime.Now, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
                    CreateUserTb();
                    break;
                case CreateValueDB.Create_TotalCoinTb:
                    break;
                case CreateValueDB.Create_LastLoginTb:
                    break;
                case CreateValueDB.Create_CoinTimeStamp:
                    break;
            }
        }

    }

    public void CreateUserTb()
    {
        WWWForm form = new WWWForm();
        form.AddField("UserID_php", userID_unity3d);
        form.AddField("TotalCoin_php", totalCoin_unity3d);
        form.AddField("LastLogin_php", lastLogin_unity3d.ToString());
        form.AddField("CoinTimeStamp_php", coinTimeStamp_unity3d);


        WWW createUserTb = new WWW("http://localhost/EltaroDB/CreateUserTb.php", form);

        boolSentData = false;
    }
    public IEnumerator CheckIdUserTb()
    {
        idCheck_unity3d = "JANCOK";
        getDataUserTb = new WWW("http://localhost/EltaroDB/CheckIdUserTb.php?id_php=" + idCheck_unity3d);
        // Yielding the request suspends the coroutine until the reply arrives, so text is read
        // only after the download finishes; the method has to be started with StartCoroutine.
        yield return getDataUserTb;
        print(getDataUserTb.text);
    }

    public void UpdateUserTb()
    {
        WWWForm form = new WWWForm();
        form.AddField("UserID_php", userID_unity3d);
        form.AddField("TotalCoin_php", totalCoin_unity3d);
        form.AddField("LastLogin_php", lastLogin_unity3d.ToString());
        form.AddField("CoinTimeStamp_php", coinTimeStamp_unity3d);

        CheckUpdateUserTb = new WWW("http://localhost/EltaroDB/UpdateUserTb.php", form);

        boolSentData = false;
    }
}
