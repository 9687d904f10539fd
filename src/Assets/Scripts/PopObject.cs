/*
 * Scales an object to a target size with a small overshoot bounce. Init sets the target, the speed
 * and the overshoot margin, and can start from zero scale. Pop is a two-state machine. State 0
 * grows past the target by difScale, or shrinks below it by difScale if the scale starts at or
 * above target plus difScale. State 1 then returns to the exact target and sets end. SkipPop jumps
 * to the target size at once.
 */
using UnityEngine;

public class PopObject : MonoBehaviour {

    float scaleTarget;
    float scaleSpeed;
    int state;
    bool end;
    float difScale;
    public bool inited;

    // Use this for initialization
    void Start () {
        // Without Init this target is never animated toward, since Update waits for inited; it
        // only matters if SkipPop is called.
        if (!inited)
            scaleTarget = 6.0f;
    }

    public void Init(bool PopOut = false, float ScaleTarget = 6.0f, float ScaleSpeed = 25.0f, float DifScale = 0.05f)
    {
        if(PopOut == true)
            gameObject.transform.localScale = new Vector3(0, 0, 0);

        scaleTarget = ScaleTarget;
        scaleSpeed = ScaleSpeed;
        inited = true;
        end = false;
        difScale = DifScale;
        state = 0;
    }
    // Update is called once per frame
    void Update () {
        if(end == false && inited == true)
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
        switch(state)
        {
            case 0:
                // With the defaults from zero scale, the object grows 25 units per second until it
                // reaches 6.05; state 1 then shrinks it back to exactly 6.
                if (transform.localScale.x < scaleTarget + difScale)
                {
                    transform.localScale += new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                    if (transform.localScale.x >= scaleTarget + difScale)
                    {
                        state++;
                        // The return swing in state 1 runs 0.5 faster than the first.
                        scaleSpeed += 0.5f;
                    }
                }
                else
                {
                    transform.localScale -= new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                    if (transform.localScale.x <= scaleTarget - difScale)
                    {
                        state++;
                        scaleSpeed += 0.5f;
                    }
                }
                break;
            case 1:

                if (transform.localScale.x < scaleTarget)
                {
                    transform.localScale += new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                    if (transform.localScale.x >= scaleTarget)
                    {
                        transform.localScale = new Vector3(scaleTarget, scaleTarget, scaleTarget);
                        end = true;
                    }
                }
                else
                {
                    transform.localScale -= new Vector3(scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime, scaleSpeed * Time.deltaTime);
                    if (transform.localScale.x <= scaleTarget)
                    {
                        transform.localScale = new Vector3(scaleTarget, scaleTarget, scaleTarget);
                        end = true;
                    }
                }

                break;
        }

    }
}
