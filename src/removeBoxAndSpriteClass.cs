/*
 * Switches the object to its used state on the first touch: it plays the sound, shows newSprite
 * and disables the box collider. Moving out of bounds or ending the touch clears the touch
 * controller's focus.
 */
using UnityEngine;

public class removeBoxAndSpriteClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public Sprite newSprite;

    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().sprite = newSprite;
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
}
