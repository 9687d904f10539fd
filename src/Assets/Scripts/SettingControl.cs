/*
 * Sets up the settings popup's buttons for the current scene: Quit and Resume in game, and only
 * Back everywhere else. Callers run Init right after instantiating the popup.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour
{
    GameManager GM;

    public GameObject ScreenOverlay;
    public GameObject Btn_Back;
    public GameObject Btn_Quit;
    public GameObject Btn_Resume;

    public void Init()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();

        if (GM.gameState == GameManager.SceneState.INGAME)
        {
            Btn_Back.SetActive(false);
            Btn_Quit.SetActive(true);
            Btn_Resume.SetActive(true);
        }
        else
        {
            Btn_Back.SetActive(true);
            Btn_Quit.SetActive(false);
            Btn_Resume.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
