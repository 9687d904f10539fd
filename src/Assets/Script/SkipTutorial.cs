using UnityEngine;

public class SkipTutorial : MonoBehaviour
{
    public Sprite[] skipSpr;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = skipSpr[1];
        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = skipSpr[0];
        // Releasing restores the normal sprite and sets the GameManager's changeScene flag;
        // pressing only shows skipSpr[1] and plays a sound.
        GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
    }
}
