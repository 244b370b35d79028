/*
 * Cycles a tappable object through a list of sprites. Each touch start plays its sound and moves
 * to the next sprite, wrapping back to the first. Ending the touch, or dragging outside the
 * object, releases the controller's focus.
 */
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class changeSpriteInSequenceOnTapClass : MonoBehaviour, ITouchable{

    public Sprite[] sequenceSprites;
    private int currentSprite = 0;
    private SpriteRenderer thisRend;
    private bool mustFocus = true;
    /// <summary>
    /// The getter always returns true and the setter discards any assignment.
    /// </summary>
    public bool MustFocus
    {
        get {return mustFocus;}
        set{}
    }

    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        // The index starts at 0, so the first tap shows the second sprite.
        currentSprite += 1;
        // This wraps past the last sprite; with 3 sprites, successive taps show index 1, 2, 0, 1.
        if (currentSprite >= sequenceSprites.Length) {
            currentSprite = 0;  
        }
        thisRend.sprite = sequenceSprites[currentSprite];
        return false;
    }
    
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (!isInBounds)
        {
            // Dragging off the object releases focus before the touch ends.
            touchController.FocusObject = null;
        }

        return false;
    }
    
    public bool TouchEnded(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        return false;
    }

    private void Start() {
        thisRend = GetComponent<SpriteRenderer>();
        currentSprite = 0;
    }
}
