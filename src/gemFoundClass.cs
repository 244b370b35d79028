/*
 * Collects a gem once. Touching it plays the sound, disables its collider, flies it to the world
 * origin, grows it, fades it out, and stores 1 under its name in PlayerPrefs. On later loads,
 * Start hides any gem already stored.
 */
using UnityEngine;

public class gemFoundClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public string gemName;
    

    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        GetComponent<BoxCollider2D>().enabled = false;
        LeanTween.move(this.gameObject, new Vector2(0,0),1).setEaseOutQuad();
        // The delays chain the tweens: the move runs from 0 to 1 s, the scale from 1 to 1.5 s, and
        // the fade from 1.5 to 1.75 s.
        LeanTween.scale(this.gameObject, new Vector2(2,2), 0.5f).setDelay(1);
        LeanTween.alpha(this.gameObject,0,0.25f).setDelay(1.5f);

        PlayerPrefs.SetInt(gemName,1);
        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        return false;//don't want to grab focus
    }
    void Start() {
        if (PlayerPrefs.GetInt(gemName) == 1)
            this.gameObject.SetActive(false);
    }
}
