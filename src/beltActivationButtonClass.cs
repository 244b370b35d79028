/*
 * Drives a conveyor belt while the button is held. Touching enables the belt Animator, and Update
 * then slides each child item of the belt to the right, detaching and fading out any item that
 * passes one unit beyond the belt's position. Whenever the number of items changes, the weight
 * text shows a new random reading. With no items the text is cleared. Releasing disables the belt
 * again.
 */
using UnityEngine;

public class beltActivationButtonClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }

    public Animator belt;
    public TextMesh weight;
    /// <summary>
    /// Item count at the last weight refresh. A change in count, not in which items are present,
    /// triggers a new reading.
    /// </summary>
    private int lastTotal;

    public bool TouchBegan(Vector2 touchPosition)
    {
       belt.enabled = true;
       GetComponent<AudioSource>().Play();
        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        belt.enabled = false;
        touchController.FocusObject = null;
        return false;//don't want to grab focus
    }

    void Update() {
        if (belt.enabled == true) {
            for(int i = belt.transform.childCount - 1; i >= 0; i--) {//backwards, as a leaving item shifts the rest
                GameObject tempObject = belt.transform.GetChild(i).gameObject;
                Vector2 newPosition = tempObject.transform.localPosition;
                // The step is 0.1 local units per frame and is not scaled by time, so belt speed
                // follows the frame rate.
                newPosition.x += 0.1f;
                tempObject.transform.localPosition = newPosition;
                // Compares world x positions: an item leaves once it is more than one unit to the
                // right of the belt's origin.
                if (tempObject.transform.position.x > belt.transform.position.x + 1) {
                    // Re-parenting removes the item from the belt's children. That stops its
                    // movement and lowers the count that drives the weight display.
                    tempObject.transform.parent = belt.transform.parent;//re-parent
                    tempObject.GetComponent<BoxCollider2D>().enabled = false;//remove collider
                    LeanTween.alpha(tempObject, 0, 0.5f).destroyOnComplete = true;//animate then destroy
                }
            }
        }

        if (belt.transform.childCount > 0) {
            if (lastTotal != belt.transform.childCount) {
                lastTotal = belt.transform.childCount;
                // The integer Random.Range excludes its maximum, so readings run from 30 to 300.
                // For example, 250 shows red and 150 shows green.
                int randomWeight = Random.Range(30,301);
                weight.text = randomWeight.ToString();
                if (randomWeight >= 200)
                    weight.color = new Color(1,0,0);
                else
                    weight.color = new Color(0,1,0);
            }
        }
        else {
            if (weight != null)
                weight.text = System.String.Empty;
            lastTotal = 0;
        }
    }
    private void Start() {
        lastTotal = 0;
    }
}
