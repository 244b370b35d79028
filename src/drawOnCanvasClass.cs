/*
 * Paints on this sprite by stamping brush sprites. Each touch start and each in-bounds move
 * creates a new child object showing the brush at the touched world point, scaled by scaleBrush
 * and drawn one order above the canvas. Leaving the bounds clears focus. Nothing here removes
 * stamps.
 */
using UnityEngine;

public class drawOnCanvasClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }

    public Sprite brush;
    public Vector2 scaleBrush;
    private SpriteRenderer thisRend;

    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        drawBrush(touchPosition);

        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (isInBounds == false)
            touchController.FocusObject = null;
        else
            drawBrush(touchPosition);

        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        return false;//don't want to grab focus
    }

    void Start () {
        thisRend = GetComponent<SpriteRenderer>();
    }
    private void drawBrush(Vector2 touchPosition) {
        Vector2 touchLocation = Camera.main.ScreenToWorldPoint(touchPosition);
        // Stamps are separate objects rather than pixels, so a long stroke leaves one object per
        // touch event.
        GameObject newObject = new GameObject();
        SpriteRenderer newRend = newObject.AddComponent<SpriteRenderer>();
        newRend.sprite = brush;
        newObject.transform.localScale = scaleBrush;
        // Unity keeps world values when reparenting, so the stamp's world scale stays scaleBrush
        // whatever the canvas scale.
        newObject.transform.parent = this.transform;
        newRend.sortingOrder = thisRend.sortingOrder+1;
        newObject.transform.position = touchLocation;
    }
}
