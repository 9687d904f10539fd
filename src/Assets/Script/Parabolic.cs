/*
 * Moves the object along a sine-shaped arc toward a point a set distance along x, in one of two
 * modes chosen from EltaroController.onRage when Init runs. Outside rage, Update starts the Hop
 * coroutine once; it plays a single tumbling arc, then restores pose, position and state. In rage,
 * Update calls HopRage every frame to chain arcs until StopHopRage clears inited. Init must run
 * first, since it fills the fields both paths read.
 */
using UnityEngine;
using System.Collections;

public class Parabolic : MonoBehaviour
{
    public float hopHeight;
    public bool hopping = false;
    
    private bool inited;
    private Vector3 pos;
    private EltaroController eltaroControl;
    private Vector3 initPos;
    private float delayRotate;
    public bool isPlaying;
    private bool goRotate;
    bool inRage;
    float speedMultiplier;
    Vector3 posAwalEltaro;
    float distance;
    bool startedCo;
    Vector3 startPosR;
    float timer = 0.0f;
    public bool stopHop = false;

    public void Init(float xDest = 3, float maxHeight = 0.5f, bool rotate = true)
    {
        inited = true;
        eltaroControl = GetComponent<EltaroController>();
        distance = xDest;
        // A running Stumble is stopped first, so its Stop puts the object back at Stumble.startPos
        // before initPos is read below.
        if (eltaroControl.anim == EltaroController.EltaroAnimationName.Stumble && GetComponent<Stumble>().boolChecking)
        {
            GetComponent<Stumble>().Stop();
        }
        initPos = transform.position;
        inRage = GetComponent<EltaroController>().onRage;
        if(!inRage){
            posAwalEltaro = transform.position;
            eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Stumble);
            initPos = transform.position;
            // Shifts left by half the sprite width and up by half its height, as Stumble.Init
            // does; the end of Hop shifts x back and restores initPos.y.
            transform.position = new Vector3(transform.position.x - GetComponent<SpriteRenderer>().bounds.size.x/2, transform.position.y + GetComponent<SpriteRenderer>().bounds.size.y/2, transform.position.z);
            speedMultiplier = 1;
        }
        else{
            // A multiplier of 2 makes sin(PI * timer * 2) run a full wave per segment: at timer
            // 0.25 the offset is +hopHeight, at 0.5 it is zero, and at 0.75 it is -hopHeight.
            speedMultiplier = 2;
        }
        
        pos = new Vector3(transform.position.x + xDest, transform.position.y, transform.position.z);
        delayRotate = 0;

        hopHeight = maxHeight;
        isPlaying = true;
        goRotate = rotate;
        hopping = false;
        stopHop = false;
        startPosR = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    void Update()
    {
        if (inited && !inRage && !startedCo)
        {
            StartCoroutine(Hop(pos, 0.75f));
            inited = false;
        }
        else if (inited && inRage && !stopHop){
            HopRage(pos, 0.75f);
        }

        if(eltaroControl != null){
            if (eltaroControl.anim == EltaroController.EltaroAnimationName.GetUp)
            {
                // normalizedTime above 1 means the GetUp clip has played through once.
                if(this.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
                {
                    eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.Walk);
                }
            }
        }

        
    }

    public void StopHopRage(){
        stopHop = false;
        isPlaying = false;
        inited = false;
        inRage = false;
    }

    public void HopRage(Vector3 dest, float time){
        if(!eltaroControl.GM.pauseGame){
            float height = Mathf.Sin(Mathf.PI * timer * speedMultiplier) * hopHeight;
            // timer here is the field, so progress carries over between frames; with time 0.75,
            // one segment lasts 0.75 seconds.
            transform.position = Vector3.Lerp(startPosR, dest, timer) + Vector3.up * height;
            timer += Time.deltaTime/time;

             if(timer >= 1.0f){            
                timer = 0.0f;
                startPosR = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                // Negating both hopHeight and speedMultiplier makes sin(-PI*t*s)*(-h) equal
                // sin(PI*t*s)*h, so each new segment repeats the same wave shape.
                hopHeight = hopHeight * -1;
                speedMultiplier = speedMultiplier * -1;
                // The next target is measured from where this segment ended; Update passes this
                // field back in as dest on the next frame.
                pos = new Vector3(transform.position.x + distance, transform.position.y, transform.position.z);
            }
        }
    }

    IEnumerator Hop(Vector3 dest, float time)
    {
        if (hopping) yield break;
        hopping = true;
        Vector3 startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        startedCo = true;
        float timer = 0.0f;
        while (timer <= 1.0f)
        {
            if(goRotate)
            {
                delayRotate += Time.deltaTime;
                // Every 0.03 seconds the object turns another 45 degrees clockwise, which gives
                // the tumble.
                if (delayRotate >= 0.03f)
                {
                    transform.Rotate(0, 0, -45);
                    delayRotate = 0.0f;
                }
            }

            // With speedMultiplier 1, the offset rises from 0 to hopHeight at timer 0.5 and
            // returns to 0 at timer 1, making one arc.
            float height = Mathf.Sin(Mathf.PI * timer * speedMultiplier) * hopHeight;
            transform.position = Vector3.Lerp(startPos, dest, timer) + Vector3.up * height;
            timer += Time.deltaTime / time;
            
            // If rage starts mid-hop, timer resets each time it reaches 1, so the clean-up below
            // waits until rage ends.
            if(GetComponent<EltaroController>().onRage && timer >= 1.0f){
                timer = 0.0f;
                startPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                hopHeight = hopHeight * -1;
                speedMultiplier = speedMultiplier * -1;
            }
             yield return null;
        }
        startedCo = false;
        hopping = false;
        
        if(!inRage){
            GetComponent<BlinkingObject>().Init(0.5f, 0.05f, true);
            eltaroControl.ChangeAnimation(EltaroController.EltaroAnimationName.GetUp);

            transform.position = new Vector3(transform.position.x + GetComponent<SpriteRenderer>().bounds.size.x / 2, initPos.y, transform.position.z);
        }
        
        if (eltaroControl.stateEltaro == EltaroController.EltaroState.HIT)
            eltaroControl.stateEltaro = EltaroController.EltaroState.IDLE;

        transform.rotation = Quaternion.identity;
        if(distance == 0){
            transform.position = new Vector3(posAwalEltaro.x, initPos.y, transform.position.z);
        }

        isPlaying = false;
    }
}
