/*
 * Loops a floating note: each frame it rises one unit per second while its alpha drops by 1.5 per
 * second. Once alpha reaches 0.2 it returns to its starting local position at full opacity and
 * swaps to the other of its two sprites.
 */
using UnityEngine;

public class MusicNoteAnimation : MonoBehaviour
{
    public GameObject note;

    public Sprite notespr1;
    public Sprite notespr2;

    Vector3 oriPos;

    int state;

    // Start is called before the first frame update
    void Start()
    {
        note.GetComponent<SpriteRenderer>().sprite = notespr1;
        oriPos = note.transform.localPosition;
        state = 0;
    }

    // Update is called once per frame
    void Update()
    {
        note.transform.Translate(Vector3.up * Time.deltaTime);
        note.GetComponent<SpriteRenderer>().color = new Color(note.GetComponent<SpriteRenderer>().color.r, note.GetComponent<SpriteRenderer>().color.g,
                                                                note.GetComponent<SpriteRenderer>().color.b, note.GetComponent<SpriteRenderer>().color.a - 1.5f * Time.deltaTime);
        // Starting from alpha 1, one cycle lasts about (1 - 0.2) / 1.5 ≈ 0.53 s.
        if (note.GetComponent<SpriteRenderer>().color.a <= 0.2f)
        {
            note.transform.localPosition = oriPos;
            note.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

            if (state == 0)
            {
                note.GetComponent<SpriteRenderer>().sprite = notespr2;
                state = 1;
            }
            else
            {
                note.GetComponent<SpriteRenderer>().sprite = notespr1;
                state = 0;
            }
        }
    }
}
