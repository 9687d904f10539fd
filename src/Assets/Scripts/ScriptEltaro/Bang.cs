using UnityEngine;

/// <summary>
/// Plays a short hop on the Eltaro object: up, down to one side, then back to where it started.
/// </summary>
public class Bang : MonoBehaviour {
    private EltaroController eltaroControl; //akses ke GameObject eltaro
    private GameObject ELTARO;
    public bool boolChecking; // apabila true, maka ELTARO akan bergerak; sebaliknya apabila false, maka ELTARO berhenti bergerak

    private float yPos;
    private float speed; // kecepatan gerak vertikal dan horizontal ELTARO
    private float distanceX;// jarak dari startPos ke misFinalPos secara horizontal
    private float distanceY;// jarak dari startPos ke misFinalPos secara vertikal

    public Vector3 startPos;
    public bool reach;
    public bool inited;

    /// <summary>
    /// Records the start position, enters the BANG state and docks rage, before Update starts
    /// moving anything.
    /// </summary>
    public void Init()
    {
        ELTARO = gameObject;

        eltaroControl = GameObject.Find("ELTARO").GetComponent<EltaroController>();

        eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Push);

        boolChecking = true;

        startPos = ELTARO.transform.position;

        speed = 4f;

        distanceY = 0.5f;
        distanceX = -0.75f;

        reach = false;
        eltaroControl.stateEltaro = EltaroController.EltaroState.BANG;

        inited = true;

        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(this.gameObject, GameManager.NameAudio.HitDrum, false, 0.7f);

        eltaroControl.ragePoint -= GameObject.Find("GameManager").GetComponent<GameManager>().DM.eltaroRageIncPoint * 5f; //the point must be penaltied at least this much
        // The floor keeps ragePoint at or above 0 before the bar is redrawn.
        if (eltaroControl.ragePoint <= 0f)
        {
            eltaroControl.ragePoint = 0f;
        }
        eltaroControl.UpdateRageBar();
    }

    /// <summary>
    /// There are three phases keyed on the animation. Push rises to startPos + (-0.375, 0.5) at
    /// speed 8/3, then drops to startPos + (-0.75, 0) at speed 4. RunSlow returns to startPos at
    /// speed 3. Any other animation halts the movement.
    /// </summary>
    void Update()
    {
        if (inited && !eltaroControl.GM.pauseGame)
        {
            if (boolChecking && eltaroControl.anim == EltaroController.EltaroAnimationName.Push)
            {
                //ke atas kanan
                if (!reach)
                {
                    ELTARO.transform.position = Vector3.MoveTowards(ELTARO.transform.position, new Vector3(startPos.x + distanceX / 2, startPos.y + distanceY, ELTARO.transform.position.z), speed * 2 / 3 * Time.deltaTime);

                    // The 0.01 tolerance ends the rise without needing exact float equality.
                    if (ELTARO.transform.position.y >= startPos.y + distanceY - 0.01f)
                    {
                        reach = true;
                    }
                }
                else
                { //ke bawah kiri
                    ELTARO.transform.position = Vector3.MoveTowards(ELTARO.transform.position, new Vector3(startPos.x + distanceX, startPos.y, ELTARO.transform.position.z), speed * Time.deltaTime);

                    // Exact equality holds because MoveTowards returns the target itself once it
                    // is within one step.
                    if (ELTARO.transform.position.x == startPos.x + distanceX && ELTARO.transform.position.y == startPos.y) //deteksi kondisi reset ELTARO ke keadaan semula
                    {
                        eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.RunSlow);
                    }
                }
            }
            else if (boolChecking && eltaroControl.anim == EltaroController.EltaroAnimationName.RunSlow)
            {
                ELTARO.transform.position = Vector3.MoveTowards(ELTARO.transform.position, new Vector3(startPos.x, startPos.y, ELTARO.transform.position.z), speed * 3 / 4 * Time.deltaTime);

                if (ELTARO.transform.position.x == startPos.x && ELTARO.transform.position.y == startPos.y) //deteksi kondisi reset ELTARO ke keadaan semula
                {
                    boolChecking = false;
                }
            }
        }
    }

    /// <summary>
    /// Stops the hop wherever it is. Only Init starts it again.
    /// </summary>
    public void stopBang()
    {
        boolChecking = false;
    }
}
