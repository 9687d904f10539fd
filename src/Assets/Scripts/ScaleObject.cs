/*
 * Scales an object linearly to a target size, with no overshoot. Init sets the target and the
 * speed. Each frame Pop grows or shrinks the uniform scale by scaleSpeed per second, steered by
 * the x scale. Once the target is reached it snaps there and clears inited; SkipPop jumps there at
 * once.
 */
using UnityEngine;

public class ScaleObject : MonoBehaviour {

    float scaleTarget;
    float scaleSpeed;
    bool end;
    public bool inited;
    
    // Use this for initialization
    void Start () {
        // This fallback of 5.5 is used only if SkipPop runs before any Init.
        if (!inited)
            scaleTarget = 5.5f;
    }

    public void Init(float ScaleTarget = 6.0f, float ScaleSpeed = 3.0f)
    {
        scaleTarget = ScaleTarget;
        scaleSpeed = ScaleSpeed;
        inited = true;
        end = false;
    }
    // Update is called once per frame
    void Update () {
        if (end == false && inited == true)
        {
            Pop();
        }
    }



    public void SkipPop()
    {
        transform.localScale = new Vector3(scaleTarget, scaleTarget, scaleTarget);
        end = true;
        inited = false;
    }

    void Pop()
    {
        if (transform.localScale.x < scaleTarget)
            {
                // With the defaults, going from scale 0 to 6 at 3 units per second takes 2
                // seconds.
                transform.localScale += new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                if (transform.localScale.x >= scaleTarget)
                {
                    transform.localScale = new Vector3(scaleTarget, scaleTarget, scaleTarget);
                    end = true;
                inited = false;
            }
            }
            else
            {
                transform.localScale -= new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                // Reaching or passing the target from above snaps to the exact value, so a large
                // frame step cannot leave the scale below it.
                if (transform.localScale.x <= scaleTarget)
                {
                    transform.localScale = new Vector3(scaleTarget, scaleTarget, scaleTarget);
                    end = true;
                inited = false;
            }
            }

     }
}
