/*
 * Hands the gesture to a freshly spawned copy. Each touch instantiates the prefab at this object's
 * local position under the same parent, gives it newSprite, scale one and order 120, and plays the
 * sound. It then points the touch controller's focus at the copy's collider. The prefab needs a
 * SpriteRenderer and a Collider2D.
 */
using UnityEngine;

public class fillCupClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    
    private SpriteRenderer thisRend;
    public Sprite newSprite;
    public GameObject prefab;

    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        GameObject newObject = GameObject.Instantiate(prefab);
        newObject.GetComponent<SpriteRenderer>().sprite = newSprite;
        newObject.transform.parent = this.transform.parent;
        newObject.transform.localPosition = this.transform.localPosition;
        newObject.transform.localScale = new Vector2(1,1);
        GetComponent<AudioSource>().Play();
        newObject.GetComponent<SpriteRenderer>().sortingOrder = 120;

        touchController.FocusObject = newObject.GetComponent<Collider2D>();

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
}
