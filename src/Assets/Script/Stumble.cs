/*
 * Plays a knock-back when the character stumbles. Init sets the STUMBLE state and animation,
 * offsets the sprite, reshapes the collider, stops camera follow and removes rage points. Update
 * then bobs the object up and back over longStumble seconds before restoring everything. Stop ends
 * it early with the same restore, but it does not switch the animation to Walk.
 */
using UnityEngine;

public class Stumble : MonoBehaviour 
{
	EltaroController eltaroControl;
    public bool boolChecking;
    bool rotateImage;
    public Vector3 startPos;
    float timerStumble;
    float countTimer;
    CameraSmooth mc;
    BoxCollider2D bc;

    public void Init(float longStumble = 0.6f)
    {
        eltaroControl = GetComponent<EltaroController>();
        mc = GameObject.Find("Main Camera").GetComponent<CameraSmooth>();
        startPos = transform.position;
        eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Stumble);
        eltaroControl.stateEltaro = EltaroController.EltaroState.STUMBLE;

        transform.position = new Vector3(transform.position.x - GetComponent<SpriteRenderer>().bounds.size.x/2, transform.position.y + GetComponent<SpriteRenderer>().bounds.size.y/2, transform.position.z);

        timerStumble = longStumble;
        boolChecking = true;
        // Camera following is paused while stumbling and turned back on in both end paths.
        mc.boolCameraFollow = false;

        bc = GetComponent<BoxCollider2D>();
        bc.offset = new Vector2(0.01f, -0.09f);
        bc.size = new Vector2(0.16f, 0.14f);

        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.HitCone, false, 0.7f);
        // Each stumble costs five rage increments; the clamp keeps the total from going below
        // zero.
        eltaroControl.ragePoint -= GameObject.Find("GameManager").GetComponent<GameManager>().DM.eltaroRageIncPoint * 5;
        if(eltaroControl.ragePoint <= 0f){
            eltaroControl.ragePoint = 0;
        }
        eltaroControl.UpdateRageBar();
    }

    public void Stop()
    {
        boolChecking = false;
        countTimer = 0;
        if(eltaroControl.health > 0){
            eltaroControl.stateEltaro = EltaroController.EltaroState.IDLE;
        }         
        transform.position = startPos;
        mc.boolCameraFollow = true;

        bc.offset = new Vector2(-0.08f, 0.01f);
        bc.size = new Vector2(0.16f, 0.05f);
    }

    void Update()
    {
        if (boolChecking && !eltaroControl.GM.pauseGame)
        {
            countTimer += Time.deltaTime;

            // At 1 unit per second, the default 0.6 seconds gives 0.3 seconds of rise, so the
            // object climbs at most 0.3 toward the point 1.5 above startPos before heading back.
            if (countTimer <= timerStumble / 2)
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(startPos.x, startPos.y + 1.5f, startPos.z), 1 * Time.deltaTime);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(startPos.x, startPos.y, startPos.z), 1 * Time.deltaTime);
            }

            if (countTimer >= timerStumble)
            {
                boolChecking = false;
                countTimer = 0;
                if(eltaroControl.health > 0){
                    eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Walk);
                    eltaroControl.stateEltaro = EltaroController.EltaroState.IDLE;
                } 
                // Snapping to startPos removes both the half-sprite offset from Init and any
                // distance MoveTowards did not cover.
                transform.position = startPos;
                mc.boolCameraFollow = true;

                bc.offset = new Vector2(-0.08f, 0.01f);
                bc.size = new Vector2(0.16f, 0.05f);
            }
        }
    }
}
