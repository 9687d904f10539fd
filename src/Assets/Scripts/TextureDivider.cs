/*
 * Cuts a texture into two sprite halves laid over a source object, then pushes them apart while
 * they fade. Init builds the halves, each with a FadeSprite, offsets them by splitSpace, and sets
 * inited. Update waits 0.2 s, moves the halves in one of two patterns chosen at random, and starts
 * both FadeSprites once. Update stops moving the halves when the first half's alpha reaches 0.2.
 */
using System;
using UnityEngine;

public class TextureDivider : MonoBehaviour
{

    public bool inited;
    float timer;

    GameObject[] halves;

    float coordinateX, coodinateY;
    float splitSpace;
    float speedFade;

    int random;
    bool splitH;

    public void Init(Texture2D source, GameObject sourceObj, int splitHorizontal = 0, float SpeedFade = 1)
    {
        // A splitHorizontal of 0 cuts the texture into left and right halves; any other value cuts
        // it into top and bottom halves.
        if (splitHorizontal == 0)
        {
            splitH = true;
        }
        else
        {
            splitH = false;
        }

        coordinateX = 1f;
        coodinateY = 1f;
        // The integer overload excludes its upper bound, so the pattern is 0 or 1.
        random = UnityEngine.Random.Range(0, 2);
        splitSpace = 0.1f;

        speedFade = SpeedFade;
        halves = new GameObject[2];

        int textWidth;
        int textHeight;

        if (splitH)
        {
            // Integer halving drops an odd last column or row; for example, a width of 65 gives
            // two halves 32 pixels wide.
            textWidth = source.width / 2;
            textHeight = source.height;
        }
        else
        {
            textWidth = source.width;
            textHeight = source.height / 2;
        }


        Sprite smallerImage;

        for (int i = 0; i < 2; ++i)
        {
            if (splitH)
            {
                smallerImage = Sprite.Create(source, new Rect(0 + (textWidth * i), 0, textWidth, textHeight), new Vector2(0.25f, 0));
            }
            else
            {
                // Half 0 takes the upper rect and half 1 the lower. For a 64x64 texture these are
                // (0,32,64,32) and (0,0,64,32).
                smallerImage = Sprite.Create(source, new Rect(0, 0 + (textHeight - (textHeight * i)), textWidth, textHeight), new Vector2(0, 0));
            }


            halves[i] = new GameObject("OBJECT SPLIT");
            halves[i].AddComponent<SpriteRenderer>().sprite = smallerImage;

            halves[i].transform.localScale = new Vector3(6, 6, 1);
            if (splitH)
            {
                // The right half is placed one scaled sprite width to the right of the left half.
                // The source's local position is used here as a world position.
                halves[i].transform.position = new Vector3(sourceObj.transform.localPosition.x + (halves[i].GetComponent<SpriteRenderer>().bounds.size.x * i), sourceObj.transform.localPosition.y, 0);
            }
            else
            {
                // Vertical halves are shifted one width left, and the top half is raised one
                // height above the bottom one.
                halves[i].transform.position = new Vector3(sourceObj.transform.localPosition.x - halves[i].GetComponent<SpriteRenderer>().bounds.size.x, sourceObj.transform.localPosition.y + (halves[i].GetComponent<SpriteRenderer>().bounds.size.y * (1 - i)), 0);
            }

            // The half is parented only after it has been placed, so its world position stays as
            // set.
            halves[i].transform.SetParent(sourceObj.transform);

            halves[i].AddComponent<FadeSprite>();
        }

        // A 0.1 unit gap opens between the halves along the cut before any movement.
        if (splitH)
        {
            halves[0].transform.position = new Vector2(halves[0].transform.position.x - splitSpace, halves[0].transform.position.y);
            halves[1].transform.position = new Vector2(halves[1].transform.position.x + splitSpace, halves[1].transform.position.y);
        }
        else
        {
            halves[0].transform.position = new Vector2(halves[0].transform.position.x, halves[0].transform.position.y + splitSpace);
            halves[1].transform.position = new Vector2(halves[1].transform.position.x, halves[1].transform.position.y - splitSpace);
        }


        inited = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (inited)
        {
            timer += Time.deltaTime;

            switch (random)
            {
                case 0:
                    // In pattern 0 both split directions use the same diagonal moves, at 1 unit
                    // per second on each axis. The halves always separate across the cut: left
                    // from right, or top from bottom.
                    if (timer > 0.2f)
                    {
                        halves[0].transform.Translate(-coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                        halves[1].transform.Translate(coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);

                        // The first half's flag decides for both halves, so each FadeSprite is
                        // started once.
                        if (!halves[0].GetComponent<FadeSprite>().inited)
                        {
                            halves[0].GetComponent<FadeSprite>().Init(speedFade, false, false);
                            halves[1].GetComponent<FadeSprite>().Init(speedFade, false, false);
                        }
                    }
                    break;
                case 1:
                    if (timer > 0.2f)
                    {
                        if (splitH)
                        {
                            halves[0].transform.Translate(-coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);
                            halves[1].transform.Translate(coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                        }
                        else
                        {
                            halves[0].transform.Translate(coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                            halves[1].transform.Translate(-coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);
                        }

                        if (!halves[0].GetComponent<FadeSprite>().inited)
                        {
                            halves[0].GetComponent<FadeSprite>().Init(speedFade, false, false);
                            halves[1].GetComponent<FadeSprite>().Init(speedFade, false, false);
                        }
                    }
                    break;
            }

            // Only the first half is checked. Clearing inited stops the movement, but the halves
            // stay parented to the source object.
            if (halves[0].GetComponent<SpriteRenderer>().color.a <= 0.2f)
            {
                inited = false;
            }
        }
    }

}
