/*
 * Runs a timed slash. Init switches the character's animation, lifts this object and reshapes its
 * box collider, Update counts unpaused time, and StopSlash restores the saved animation, position
 * and collider after longSlash seconds.
 */
using UnityEngine;

public class Slash : MonoBehaviour {

	EltaroController eltaroControl;
    Vector3 oriPos;
    float timeSlash;
    float setupTimerSlash;
    public bool boolChecking;
    EltaroController.EltaroAnimationName idxAnimation;

    BoxCollider2D bc;
    
	public void Init(EltaroController.EltaroAnimationName currentAnimation, float longSlash = 0.2f, bool newSlash = false)
    {
        // Calls made while a slash is running are ignored, so the saved animation and position are
        // not overwritten.
        if(!boolChecking){
            eltaroControl = GameObject.Find("ELTARO").GetComponent<EltaroController>();
            boolChecking = true;

            idxAnimation = currentAnimation;
            setupTimerSlash = longSlash;
            timeSlash = 0;

            if (!newSlash)
            {
                eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Slash);
            }
            else
            {
                eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.NEWSLASH);
            }

            oriPos = transform.position;
            // This shift of -0.3 in x and +0.9 in y is undone by StopSlash through oriPos.
            transform.position = new Vector3(transform.position.x - 0.3f, transform.position.y + 0.9f, transform.position.z);

            GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.Hack, false, 0.7f);  

            bc = GetComponent<BoxCollider2D>();
            // The collider moves down to offset y -0.08; StopSlash sets it back to 0.01 at the
            // same size.
            bc.offset = new Vector2(-0.08f, -0.08f);
            bc.size = new Vector2(0.16f, 0.05f);
        }
    }

    public void StopSlash()
    {
        // With no health left, the slash animation and the shifted position remain, but the flag
        // and collider are still reset.
        if(eltaroControl.health > 0){
            eltaroControl.ChangeAnimation(idxAnimation);
            transform.position = oriPos;
        }
        
        boolChecking = false;
        timeSlash = 0;

        bc.offset = new Vector2(-0.08f, 0.01f);
        bc.size = new Vector2(0.16f, 0.05f);
    }

    void Update()
    {
        if (boolChecking && !eltaroControl.GM.pauseGame)
        {
            timeSlash += Time.deltaTime;
            if (timeSlash >= setupTimerSlash)
            {
                StopSlash();
            }
        }
    }
}
