/*
 * Slides the character to a target position at GM.DM.eltaroRollSpeed, holding DODGE state during
 * the roll; Init starts the roll and StopRoll ends it once the target is reached.
 */
using UnityEngine;

public class Roll : MonoBehaviour 
{
    EltaroController eltaroControl;
    GameManager GM;
    Vector3 targetPos;
    public bool boolChecking;
    int tLine;
    
	public void Init(Vector3 targetPosition, int targetLine)
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        
        targetPos = targetPosition;
        tLine = targetLine;
        
        eltaroControl = GetComponent<EltaroController>();
        boolChecking = true;
        
        eltaroControl.stateEltaro = EltaroController.EltaroState.DODGE;

        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.Roll, false, 0.7f);
    }

    public void StopRoll()
    {
        boolChecking = false;
        // With no health left, only the flag is cleared; otherwise the change to line tLine and a
        // short blink finish the dodge.
        if(eltaroControl.health > 0){
            eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Walk);
            eltaroControl.stateEltaro = EltaroController.EltaroState.IDLE;
            eltaroControl.ChangeLine(tLine);

            eltaroControl.gameObject.GetComponent<BlinkingObject>().Init(0.15f, 0.1f, false);
        }        
    }

    void Update()
    {
        if (boolChecking && !eltaroControl.GM.pauseGame)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPos, GM.DM.eltaroRollSpeed * Time.deltaTime);
            // Exact equality works here because MoveTowards returns the target itself once it is
            // within one step.
            if (transform.position == targetPos)
            {
                StopRoll();
            }
        }
    }
}
