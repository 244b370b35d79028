/*
 * Flips between two Animator bools on each touch and plays the sound every time. If the first bool
 * is false, it becomes true and the second false; otherwise the reverse. Start must cache the
 * Animator before the first touch arrives.
 */
using UnityEngine;

public class toggleBetweenAnimationsClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public string firstAnim;
    public string secondAnim;
    
    private SpriteRenderer thisRend;
    private Animator thisAnimator;
    private float timeToFade;



    
    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        // Only the first bool is read, so a state where both are true flips to only the second.
        if (thisAnimator.GetBool(firstAnim) == false) {
            thisAnimator.SetBool(firstAnim,true);
            thisAnimator.SetBool(secondAnim,false);
        }
        else {
            thisAnimator.SetBool(firstAnim,false);
            thisAnimator.SetBool(secondAnim,true);
        }

        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (isInBounds == false)
            touchController.FocusObject = null;

        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        return false;//don't want to grab focus
    }

    void Start () {
        thisRend = GetComponent<SpriteRenderer>();
        thisAnimator = GetComponent<Animator>();
    }
}
