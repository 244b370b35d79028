/*
 * Plays this object's sound and sets a named Animator bool to true on touch, and can disable its
 * box collider so it fires only once. Leaving the bounds or ending the touch clears the touch
 * controller's focus. Start must cache the Animator before any touch arrives.
 */
using UnityEngine;

public class activateAnimationOnTouchClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public string animActivation;
    public bool deactivateOnDone;
    private Animator thisAnimator;

    
    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        // This class never sets the bool back to false, so the animation stays triggered.
        thisAnimator.SetBool(animActivation,true);
        if (deactivateOnDone == true)
            GetComponent<BoxCollider2D>().enabled = false;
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
        thisAnimator = GetComponent<Animator>();
    }
}
