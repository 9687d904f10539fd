/*
 * Paces a figure back and forth between its starting local position and posX, at a speed drawn at
 * random each frame between speed and maxSpeed. It follows the state of the TutorialControl found
 * at Start: at state 6 it stands still, and at state 2 it moves and animates much faster. The
 * sprite is mirrored by setting scale x to -6 when heading right and 6 when heading left.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour
{
    /// <summary>
    /// posX is a full target position; the figure moves on all three axes, but arrival is tested on
    /// x only.
    /// </summary>
    public Vector3 posX;
    Vector3 startPos;

    int state;

    bool flip;

    public TutorialControl TC;

    float speed;
    float maxSpeed;

    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.localPosition;

        state = 0;

        flip = false;

        // The default pace is 0.2 to 1 unit per second.
        speed = 0.2f;
        maxSpeed = 1f;

        TC = GameObject.Find("TutorialController").GetComponent<TutorialControl>();

        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (TC.state != 6)
        {
            if (TC.state == 2)
            {
                // These values are written every frame while the tutorial is at state 2, and
                // nothing here restores them afterwards.
                speed = 2f;
                maxSpeed = 2.1f;
                animator.speed = 16;
            }
            switch (state)
            {
                case 0:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, posX, Random.Range(speed, maxSpeed) * Time.deltaTime);

                    if (posX.x > transform.localPosition.x)
                    {
                        if (transform.localScale.x > 0)
                        {
                            transform.localScale = new Vector3(-6, 6, 1);
                        }
                    }
                    if (posX.x < transform.localPosition.x)
                    {
                        if (transform.localScale.x < 0)
                        {
                            transform.localScale = new Vector3(6, 6, 1);
                        }
                    }

                    // MoveTowards returns the target exactly once it is within one step, so this
                    // exact comparison ends the outbound leg.
                    if (transform.localPosition.x == posX.x)
                    {
                        state = 1;
                    }
                    break;

                case 1:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, startPos, Random.Range(speed, maxSpeed) * Time.deltaTime);

                    if (startPos.x > transform.localPosition.x)
                    {
                        if (transform.localScale.x > 0)
                        {
                            transform.localScale = new Vector3(-6, 6, 1);
                        }
                    }
                    if (startPos.x < transform.localPosition.x)
                    {
                        if (transform.localScale.x < 0)
                        {
                            transform.localScale = new Vector3(6, 6, 1);
                        }
                    }

                    // Reaching the start x turns the figure around for the next outbound leg.
                    if (transform.localPosition.x == startPos.x)
                    {
                        state = 0;
                    }
                    break;
            }
        }
    }
}
