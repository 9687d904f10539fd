/*
 * Runs the game-over screen's buttons. One instance sits on each button object, and the object's
 * name decides what it does. OnMouseDown gives press feedback, and OnMouseUp plays the push sound
 * and raises that button's pending flag. Update then carries out the action once and clears the
 * flag. It does so on the first frame where SFX are muted or this object's AudioSource is not
 * playing. Every action reaches the game through the objects named GameManager and Controller,
 * which are looked up on each use.
 */
using UnityEngine;

public class GOMenuController : MonoBehaviour {

    /// <summary>
    /// Pending-action flags, one per button name. Only the flag matching this object's name is ever
    /// set, because OnMouseUp and Update branch on the same names.
    /// </summary>
    private bool rekill;
    private bool reincarnate;
    private bool leaderboard;
    private bool mainmenu;
    private bool submit;
    private bool fb;
    private bool twitter;
    private bool next;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Muted SFX lets the action run on the next frame. Otherwise it waits until this object's
        // AudioSource stops playing.
        if ((rekill && gameObject.name == "ButtonRekill" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (rekill && gameObject.name == "ButtonRekill" && !GetComponent<AudioSource>().isPlaying))
        {
            rekill = false;
            // Restart goes through GameManager: nextState plus changeScene ask for the INGAME
            // scene. newGamePlus false marks a fresh run, unlike Reincarnate below. The three DM
            // lists are emptied so no entries carry into the new scene.
            GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.INGAME;
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.newGamePlus = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
        }
        else if ((leaderboard && gameObject.name == "ButtonLeaderBoard" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (leaderboard && gameObject.name == "ButtonLeaderBoard" && !GetComponent<AudioSource>().isPlaying))
        {
            leaderboard = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().ShowLeaderBoard();
        }
        else if ((mainmenu && gameObject.name == "ButtonBackMainMenu" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (mainmenu && gameObject.name == "ButtonBackMainMenu" && !GetComponent<AudioSource>().isPlaying))
        {
            mainmenu = false;
            // Same scene switch as Rekill, but to MAIN_MENU, and newGamePlus is left unchanged.
            GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.MAIN_MENU;
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
        }
        else if ((reincarnate && gameObject.name == "ButtonReincarnate" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (reincarnate && gameObject.name == "ButtonReincarnate" && !GetComponent<AudioSource>().isPlaying))
        {
            // Reincarnate needs at least 10 coins. With a totalCoin of 10, it passes 10 to
            // updateCoin and copies the run's score, boss level, boss-loaded state, street index
            // and night flag into DM. It then reloads INGAME with newGamePlus true. With 9 coins,
            // only confirm dialog 1 opens.
            if (GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin >= 10)
            {
                GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(10);
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmp_score = GameObject.Find("Controller").GetComponent<ScoringController>().newScoreGO;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.tmpBossLevel = GameObject.Find("Controller").GetComponent<BossController>().bossLevel;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.inBoss = GameObject.Find("Controller").GetComponent<BossController>().bossLoaded;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.idxSt = GameObject.Find("Controller").GetComponent<ObjectController>().BG.indexStreet;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.night = GameObject.Find("Controller").GetComponent<ObjectController>().BG.night;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.newGamePlus = true;
                GameObject.Find("GameManager").GetComponent<GameManager>().nextState = GameManager.SceneState.INGAME;
                GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listVictim.Clear();
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listPolice.Clear();
                GameObject.Find("GameManager").GetComponent<GameManager>().DM.listBoss.Clear();
                reincarnate = false;
            }
            else {
                // The flag is cleared here too, so a further release is needed to try again.
                GameObject.Find("GameManager").GetComponent<GameManager>().ShowConfirmDialog(1);
                reincarnate = false;
            }
           
        }
        else if ((submit && gameObject.name == "ButtonSubmit" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (submit && gameObject.name == "ButtonSubmit" && !GetComponent<AudioSource>().isPlaying))
        {
            submit = false;
            // Adds up one PlayerPrefs string per index of mapStat.score, and a missing key counts
            // as 0. For example, "120", "30" and an unset third key give 150. Convert.ToInt64
            // throws FormatException on a string that is not a whole number.
            long totalScore = 0;
            for (int i = 0; i < GameObject.Find("GameManager").GetComponent<GameManager>().DM.mapStat.score.Length; i++)
            {
                totalScore += System.Convert.ToInt64(PlayerPrefs.GetString("ScoreMap" + i, "0"));
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().PostToLeaderBoard(totalScore);
            // Deactivating the button stops its Update and mouse events, so the total is posted
            // once while the button stays inactive.
            this.gameObject.SetActive(false);
        }
        else if ((fb && gameObject.name == "ButtonFB" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (fb && gameObject.name == "ButtonFB" && !GetComponent<AudioSource>().isPlaying))
        {
            fb = false;
            // The Facebook and Twitter buttons only forward to SocialMedia and change no scene
            // state.
            GameObject.Find("Controller").GetComponent<SocialMedia>().FacebookShare();
        }
        else if ((twitter && gameObject.name == "ButtonTwitter" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (twitter && gameObject.name == "ButtonTwitter" && !GetComponent<AudioSource>().isPlaying))
        {
            twitter = false;
            GameObject.Find("Controller").GetComponent<SocialMedia>().Sharetweet();
        }
        else if ((next && gameObject.name == "ButtonNext" && GameObject.Find("GameManager").GetComponent<GameManager>().muteSFX) || (next && gameObject.name == "ButtonNext" && !GetComponent<AudioSource>().isPlaying))
        {
            next = false;
            GameObject.Find("Controller").GetComponent<GameOverController>().idxState = 5;
        }
    }

    /// <summary>
    /// Image buttons get the GOButton sprite paired with their name. FB and Twitter keep their
    /// sprite and shrink from a scale of 6 to 5.5. A name matching none of these branches gets no
    /// feedback.
    /// </summary>
    void OnMouseDown()
    {
        if (gameObject.name == "ButtonRekill")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[5];
        }
        else if (gameObject.name == "ButtonLeaderBoard")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[6];
        }
        else if (gameObject.name == "ButtonBackMainMenu")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[1];
        }
        else if (gameObject.name == "ButtonReincarnate")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[3];
        }
        else if (gameObject.name == "ButtonSubmit")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[9];
        }
        else if (gameObject.name == "ButtonNext")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[11];
        }
        else if (gameObject.name == "ButtonFB")
        {
            gameObject.transform.localScale = new Vector3(5.5f, 5.5f, 1.0f);
        }
        else if (gameObject.name == "ButtonTwitter")
        {
            gameObject.transform.localScale = new Vector3(5.5f, 5.5f, 1.0f);
        }
    }

    /// <summary>
    /// The sound plays for any name. After it, the branch restores the sprite or the scale of 6 and
    /// arms the flag. Unity calls OnMouseUp after a press on this collider even when the pointer
    /// has moved off it, so dragging off still triggers the action.
    /// </summary>
    void OnMouseUp()
    {
        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
        if (gameObject.name == "ButtonRekill")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[4];
            rekill = true;
        }
        else if (gameObject.name == "ButtonLeaderBoard")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[7];
            leaderboard = true;
        }
        else if (gameObject.name == "ButtonBackMainMenu")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[0];
            mainmenu = true;
        }
        else if (gameObject.name == "ButtonReincarnate")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[2];
            reincarnate = true;
        }
        else if (gameObject.name == "ButtonSubmit")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[8];
            submit = true;
        }
        else if (gameObject.name == "ButtonNext")
        {
            GetComponent<SpriteRenderer>().sprite = GameObject.Find("GameManager").GetComponent<GameManager>().AM.GOButton[10];
            next = true;
        }
        else if (gameObject.name == "ButtonFB")
        {
            gameObject.transform.localScale = new Vector3(6, 6, 1);
            fb = true;
        }
        else if (gameObject.name == "ButtonTwitter")
        {
            gameObject.transform.localScale = new Vector3(6, 6, 1);
            twitter = true;
        }
    }
}
