/*
 * Moves the camera after the player object and slides two black panels open at the start. Init
 * must be called first: it looks up the game manager, stores the player and turns following on.
 * Each unpaused frame moves the panels toward their YstartPos heights until the first is within
 * 0.01 units, then destroys both. The camera targets an x that keeps its offset from the player's
 * start x, and a y chosen by the player's current lane.
 */
using UnityEngine;

public class CameraSmooth : MonoBehaviour {

    public GameObject ELTARO;
    public float speedSmooth;
    public float setupSpeedSmooth;
    public float setupFastSmooth;
    Vector3 posXYkadek;

    public Vector3 cameraStartPos;
    GameManager GM;
    bool inited;
    public bool boolCameraFollow;

    public GameObject[] blackscreen;
    public float[] YstartPos;
    bool blackDestroy;
// Use this for initialization
void Start () {
	
	}

    public void BlackScreenOpen()
    {
        // Each panel moves only vertically, at up to 4.5 units per second, keeping its own x and
        // z.
        blackscreen[0].transform.localPosition = Vector3.MoveTowards(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YstartPos[0], blackscreen[0].transform.localPosition.z), 4.5f * Time.deltaTime);
        blackscreen[1].transform.localPosition = Vector3.MoveTowards(blackscreen[1].transform.localPosition, new Vector3(blackscreen[1].transform.localPosition.x, YstartPos[1], blackscreen[1].transform.localPosition.z), 4.5f * Time.deltaTime);

        // Completion is judged by the first panel; blackDestroy then keeps Update from calling
        // this again on the destroyed objects.
        if (Vector3.Distance(blackscreen[0].transform.localPosition, new Vector3(blackscreen[0].transform.localPosition.x, YstartPos[0], blackscreen[0].transform.localPosition.z)) <= 0.01f)
        {
            blackDestroy = true;
            Destroy(blackscreen[0]);
            Destroy(blackscreen[1]);
        }

    }
    public void Init(GameObject eltaro)
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        speedSmooth = setupSpeedSmooth;
        // Base for the target x: with the player 5 units right of its start x, the camera aims at
        // 8.9 + 5 = 13.9.
        cameraStartPos = new Vector3(8.9f, -0.4f, -10.0f);
        ELTARO = eltaro;

        inited = true;
        boolCameraFollow = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (inited
            && GM.pauseGame == false)
        {
            if (blackDestroy == false)
            {
                BlackScreenOpen();
            }

            // Lanes 0 to 4 map to target y 0.4, 0.2, 0.0, -0.2 and -0.4; any other lane leaves the
            // previous target unchanged.
            if (ELTARO.GetComponent<EltaroController>().currentLine == 1)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x), 0.2f, transform.position.z);
            }
            else if (ELTARO.GetComponent<EltaroController>().currentLine == 0)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x), 0.4f, transform.position.z);
            }
            else if (ELTARO.GetComponent<EltaroController>().currentLine == 2)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x), 0.0f, transform.position.z);
            }
            else if (ELTARO.GetComponent<EltaroController>().currentLine == 3)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x), -0.2f, transform.position.z);
            }
            else if (ELTARO.GetComponent<EltaroController>().currentLine == 4)
            {
                posXYkadek = new Vector3(cameraStartPos.x + (ELTARO.transform.position.x - GM.DM.eltaroInitPos.x), -0.4f, transform.position.z);
            }


            float dist = Vector3.Distance(transform.position, posXYkadek);
            if (boolCameraFollow == true)
            {

                // Step size is speed times remaining distance, so the camera eases in: with
                // speedSmooth 2 and 3 units to go at 60 fps it moves 0.1 units this frame.
                transform.position = Vector3.MoveTowards(transform.position, posXYkadek, speedSmooth * dist * Time.deltaTime);

            }

        }
	}
}
