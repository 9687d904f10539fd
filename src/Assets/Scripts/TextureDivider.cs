using System;
using UnityEngine;

public class TextureDivider : MonoBehaviour
{

    public bool inited;
    float timer;

    GameObject[] n;

    float coordinateX, coodinateY;
    float splitSpace;
    float speedFade;

    int random;
    bool splitH;

    public void Init(Texture2D source, GameObject sourceObj, int splitHorizontal = 0, float SpeedFade = 1)
    {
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
        random = UnityEngine.Random.Range(0, 2);
        splitSpace = 0.1f;

        speedFade = SpeedFade;
        n = new GameObject[2];

        int textWidth;
        int textHeight;

        if (splitH)
        {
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
                smallerImage = Sprite.Create(source, new Rect(0, 0 + (textHeight - (textHeight * i)), textWidth, textHeight), new Vector2(0, 0));
            }


            n[i] = new GameObject("OBJECT SPLIT");
            SpriteRenderer rend = n[i].AddComponent<SpriteRenderer>() as SpriteRenderer;
            rend.sprite = smallerImage;

            n[i].transform.localScale = new Vector3(6, 6, 1);
            if (splitH)
            {
                n[i].transform.position = new Vector3(sourceObj.transform.localPosition.x + (n[i].GetComponent<SpriteRenderer>().bounds.size.x * i), sourceObj.transform.localPosition.y, 0);
            }
            else
            {
                n[i].transform.position = new Vector3(sourceObj.transform.localPosition.x - n[i].GetComponent<SpriteRenderer>().bounds.size.x, sourceObj.transform.localPosition.y + (n[i].GetComponent<SpriteRenderer>().bounds.size.y * (1 - i)), 0);
            }

            n[i].transform.SetParent(sourceObj.transform);

            n[i].AddComponent<FadeSprite>();
        }

        if (splitH)
        {
            n[0].transform.position = new Vector2(n[0].transform.position.x - splitSpace, n[0].transform.position.y);
            n[1].transform.position = new Vector2(n[1].transform.position.x + splitSpace, n[1].transform.position.y);
        }
        else
        {
            n[0].transform.position = new Vector2(n[0].transform.position.x, n[0].transform.position.y + splitSpace);
            n[1].transform.position = new Vector2(n[1].transform.position.x, n[1].transform.position.y - splitSpace);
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
                    if (timer > 0.2f)
                    {
                        n[0].transform.Translate(-coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                        n[1].transform.Translate(coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);

                        if (!n[0].GetComponent<FadeSprite>().inited)
                        {
                            n[0].GetComponent<FadeSprite>().Init(speedFade, false, false);
                            n[1].GetComponent<FadeSprite>().Init(speedFade, false, false);
                        }
                    }
                    break;
                case 1:
                    if (timer > 0.2f)
                    {
                        if (splitH)
                        {
                            n[0].transform.Translate(-coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);
                            n[1].transform.Translate(coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                        }
                        else
                        {
                            n[0].transform.Translate(coordinateX * Time.deltaTime, coodinateY * Time.deltaTime, 0f);
                            n[1].transform.Translate(-coordinateX * Time.deltaTime, -coodinateY * Time.deltaTime, 0f);
                        }

                        if (!n[0].GetComponent<FadeSprite>().inited)
                        {
                            n[0].GetComponent<FadeSprite>().Init(speedFade, false, false);
                            n[1].GetComponent<FadeSprite>().Init(speedFade, false, false);
                        }
                    }
                    break;
            }

            if (n[0].GetComponent<SpriteRenderer>().color.a <= 0.2f)
            {
                inited = false;
            }
        }
    }

}
