/*
 * Opens share pages for a score on Twitter and Facebook in the system browser. Each share method
 * reads the latest score from the ScoringController on the object named "Controller". It adds an
 * area label that GetMapName picks from the current map. It then builds the share URL with escaped
 * query values and passes it to Application.OpenURL.
 */
using UnityEngine;

public class SocialMedia : MonoBehaviour {
    private const string Address = "http://twitter.com/intent/tweet";
    private string Caption;

    private string AppID = "YOUR_FACEBOOK_APP_ID";
    private string Link = "https://play.google.com/store/search?q=Eltaro&c=apps";
    private string Picture = "http://images.example/uploads/eltaro-game.jpg";
    private string Name = "ELTARO Game";
    private string Description = "Unleash the beast within!";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    string GetMapName()
    {
        GameManager GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        string mapName = "Puspitara Area";
        // Each listed map value has its own area label; any other value falls back to the same
        // label as PUSPITARA.
        switch (GM.DM.map)
        {
            case DataManager.MapName.PUSPITARA:
                mapName = "Puspitara Area";
                break;
            case DataManager.MapName.JAPAN:
                mapName = "Zipang Area";
                break;
            case DataManager.MapName.BRAZIL:
                mapName = "Paraiso Area";
                break;
            case DataManager.MapName.AMERICA:
                mapName = "Freedomia Area";
                break;
            case DataManager.MapName.ARAB:
                mapName = "Burai Area";
                break;
            case DataManager.MapName.RUSSIA:
                mapName = "Bruskovia Area";
                break;
            default:
                mapName = "Puspitara Area";
                break;
        }

        return mapName;
    }

    public void Sharetweet()
    {
        ScoringController scoringC = GameObject.Find("Controller").GetComponent<ScoringController>();

        Application.OpenURL(Address +
		            "?text=" + WWW.EscapeURL("I just got score "+scoringC.newScoreGO+" in #kadekgame, " + GetMapName() + ", can you beat me? "+Link+"" +
                    "" +
                    "" +
                    "" +
                    "" +
                    "") +
		            "&url=" + WWW.EscapeURL("https://appsto.re/id/91GYab.i") +
		            "&related=" + WWW.EscapeURL("Eltaro Game") +
		            "&lang=" + WWW.EscapeURL("en"));
    }

    public void FacebookShare()
    {
        ScoringController scoringC = GameObject.Find("Controller").GetComponent<ScoringController>();
        Caption = "I just got score " + scoringC.newScoreGO + " in Eltaro Game, " + GetMapName() + ", beat me if you can!";
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppID + "&link=" + WWW.EscapeURL(Link) + "&picture=" + Picture + "&caption=" + EscapeSpaces(Description) + "&description=" + EscapeSpaces(Caption) + "&redirect_uri=http://www.facebook.com");
    }

    string EscapeSpaces(string val)
    {
        // Only spaces are encoded: "got score 12" becomes "got%20score%2012".
        return val.Replace(" ", "%20");
    }
}
