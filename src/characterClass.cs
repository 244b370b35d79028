/*
 * Lets a character sprite be dragged and dropped onto scene objects. On touch it is lifted under
 * GameGroup, drawn at order 120 with its base sprite, and follows the finger. On release, a
 * raycast just below the sprite's bottom edge finds a target, and the branch matching the target's
 * name reparents the character, tweens it into place, sets its sorting order and, on seats, shows
 * the sitting sprite. A hit that no branch accepts sends the character back to its previous
 * parent, position, order and sprite. If nothing is hit, it stays where it was dropped. While the
 * character is marked as riding, Update moves it in a bobbing loop.
 */
using UnityEngine;

public class characterClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public Sprite sittingSprite;
    private int previousOrder;
    /// <summary>
    /// Names handed to the raycast helper. fridgeDoor and doorBlock have no branch of their own, so
    /// a hit on them falls into the return-to-previous-place case.
    /// </summary>
    private string[] validObjects = {"floorGroup","platform","fridgeDoor","chair","chairMusic","slide","rocketMachine","chairPlank","altalenaSit","metalDetector","doorBlock","salvagente","floorGroupTop","mriMachine","radioMachine","walker"};
    /// <summary>
    /// First child of the character's starting parent, captured in Start. The platform branch
    /// reparents the character to this object's parent, not to the object that was hit.
    /// </summary>
    private GameObject platform;
    private GameObject gameGroup;
    /// <summary>
    /// Local position used when a drop is refused. Most accepting branches reset it to the landing
    /// point.
    /// </summary>
    private Vector2 basePosition;
    /// <summary>
    /// The starting local position, which is never updated, so every drop on the platform returns
    /// the character to its scene placement.
    /// </summary>
    private Vector2 platformPosition;
    private SpriteRenderer thisRend;
    private Sprite baseSprite;
    /// <summary>
    /// The chairMusic source played last. It is stopped on the next pickup so the music does not
    /// keep playing.
    /// </summary>
    private AudioSource lastSound;
    /// <summary>
    /// While true, Update overwrites the local position every frame.
    /// </summary>
    private bool inRocket;
    private bool inSeeSaw;
    private float timerRocket;
    private AudioSource rocketSound;
    private float rocketSoundTimer;
    private Sprite previousSprite;
    /// <summary>
    /// Parent at the moment of pickup, restored when a drop is refused.
    /// </summary>
    private Transform lastParent;


    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        // The parent must be saved before the move that follows, or a refused drop could not
        // restore it.
        lastParent = transform.parent;
        transform.parent = gameGroup.transform;
        // Cancelling stops any landing, slide or seat tween still running, which would otherwise
        // fight the drag. It also drops a pending finishedSlide callback.
        LeanTween.cancel(this.gameObject);//stop leantweens
        GetComponent<AudioSource>().Play();

        Vector2 touchLocation = Camera.main.ScreenToWorldPoint(touchPosition);
        transform.position = touchLocation;
        // The resting order and sprite are recorded before the drag forces order 120 and the base
        // sprite, so a refused drop can restore them.
        previousOrder = thisRend.sortingOrder;
        setSortingOrder(120);
        previousSprite = thisRend.sprite;
        thisRend.sprite = baseSprite;

        if (lastSound)
            lastSound.Stop();

        // The parent is already GameGroup by this point. What matters is clearing the flag so
        // Update stops pinning the position.
        if (inRocket == true) {
            transform.parent = gameGroup.transform;
            inRocket = false;
        }

        if (inSeeSaw == true) {
            transform.parent = gameGroup.transform;
            inSeeSaw = false;
        }
        
        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        Vector2 touchLocation = Camera.main.ScreenToWorldPoint(touchPosition);
        transform.position = touchLocation;
       
        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        
        Vector2 touchLocation = Camera.main.ScreenToWorldPoint(touchPosition);
        Vector2 offSetTouchLocation = touchLocation;
        // Lowering the probe by half the sprite's height tests under the feet instead of the
        // centre. For example, a sprite 2 units tall released at y = 1 probes y = 0.
        offSetTouchLocation.y -= thisRend.bounds.extents.y;
        GameObject tempObject = globalScript.getRaycastedObject(offSetTouchLocation,this.gameObject,validObjects);
        
        if (tempObject != null) {
            if (tempObject.name == "floorGroup") {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                transform.parent = tempObject.transform;//reparent
                // The tween lowers the world y by 0.1. The stored base is read after reparenting,
                // so it is in the new parent's space and matches the tween's end when that parent
                // is unscaled.
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                basePosition = touchLocation;//new base for going back
            }
            else if (tempObject.name == "floorGroupTop") {
                transform.parent = tempObject.transform;//reparent
                setSortingOrder(offSetTouchLocation);//sortingOrder
                // Keeps the character in front of the top floor even when its screen-height order
                // would put it behind.
                if (GetComponent<SpriteRenderer>().sortingOrder < tempObject.GetComponent<SpriteRenderer>().sortingOrder)
                    setSortingOrder(tempObject.GetComponent<SpriteRenderer>().sortingOrder+1);
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                
                basePosition = touchLocation;//new base for going back

            }
            else if (tempObject.name == "metalDetector") {
               setSortingOrder(offSetTouchLocation);//sortingOrder
                transform.parent = gameGroup.transform.parent;//reparent
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                basePosition = touchLocation;//new base for going back

                // Looks among the character's own children for one named danger. If found, the
                // detector shows its second child and plays its first AudioSource; if not, it
                // shows its first child and plays its second source. The detector needs at least
                // two children and two sources.
                bool hasDanger = false;
                for (int i = 0; i < transform.childCount;i++) {
                    if (transform.GetChild(i).name == "danger") {
                        hasDanger = true;
                        break;
                    }
                }

                AudioSource[] sources = tempObject.GetComponents<AudioSource>();

                if (hasDanger == true) {
                    tempObject.transform.GetChild(0).gameObject.SetActive(false);
                    tempObject.transform.GetChild(1).gameObject.SetActive(true);
                    sources[0].Play();
                }
                else {
                    tempObject.transform.GetChild(0).gameObject.SetActive(true);
                    tempObject.transform.GetChild(1).gameObject.SetActive(false);
                    sources[1].Play();
                }
            }
            else if (tempObject.name == "platform") {
                // Returns to the spawn spot with a fixed order of 102. basePosition is left
                // unchanged here.
                transform.parent = platform.transform.parent;//reparent
                LeanTween.moveLocal(this.gameObject,platformPosition,0.5f).setEaseOutQuad();
                thisRend.sortingOrder = 102;//sortingOrder
            }
            else if (tempObject.name == "slide") {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = gameGroup.transform.parent;
                // The slide takes 2.5 s. finishedSlide then restores the base sprite and computes
                // the new base and order at the landing spot.
                LeanTween.move(this.gameObject,tempObject.transform.position,2.5f).setEaseOutQuad().setOnComplete(finishedSlide);//move to position
            }
            else if (tempObject.name == "chair" && tempObject.transform.childCount <= 0) {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                // This overrides the height-based order set just above, placing the character one
                // above the chair.
                setSortingOrder(tempObject.GetComponent<SpriteRenderer>().sortingOrder + 1);
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                basePosition = touchLocation;//new base for going back
            }
            else if (tempObject.name == "salvagente") {
                setSortingOrder(tempObject.GetComponent<SpriteRenderer>().sortingOrder + 1);
                // The target's second child is raised to two above the target, so it draws over
                // the character, which sits at one above.
                tempObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = tempObject.GetComponent<SpriteRenderer>().sortingOrder + 2;
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = gameGroup.transform.parent;
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                basePosition = touchLocation;//new base for going back
            }
            else if (tempObject.name == "rocketMachine" && tempObject.transform.childCount <= 0) {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                // The machine is raised one above the character so it draws in front. inRocket
                // starts Update's bobbing, and the timer reset restarts its phase.
                tempObject.GetComponent<SpriteRenderer>().sortingOrder = thisRend.sortingOrder + 1;
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                inRocket = true;
                timerRocket = 0;
            }
            else if (tempObject.name == "mriMachine" && tempObject.transform.childCount <= 1) {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                tempObject.GetComponent<SpriteRenderer>().sortingOrder = thisRend.sortingOrder + 1;
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                LeanTween.moveLocal(this.gameObject, new Vector2(0.53f,-2.88f),0.25f).setEaseOutQuad();
                // Nothing in this class enables the character's box collider again.
                GetComponent<BoxCollider2D>().enabled = false;
            }
            else if (tempObject.name == "radioMachine" && tempObject.transform.childCount <= 1) {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                tempObject.GetComponent<SpriteRenderer>().sortingOrder = thisRend.sortingOrder + 1;
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                 LeanTween.moveLocal(this.gameObject, new Vector2(0f,0.85f),0.25f).setEaseOutQuad();
            }
            else if (tempObject.name == "chairPlank" && tempObject.transform.childCount <= 0) {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                LeanTween.moveLocal(this.gameObject,new Vector2(0f,1f),0.25f).setEaseOutQuad();
                // Setting inSeeSaw does not start Update's motion, since only inRocket drives it.
                inSeeSaw = true;
            }
            else if (tempObject.name == "altalenaSit" && tempObject.transform.childCount <= 0) {
                setSortingOrder(tempObject.GetComponent<SpriteRenderer>().sortingOrder + 1);
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = tempObject.transform;
                LeanTween.moveLocalX(this.gameObject,0,0.25f).setEaseOutQuad();
                timerRocket = 0;
                rocketSoundTimer = 0;
                inSeeSaw = true;
            }
            else if (tempObject.name == "walker" && tempObject.transform.childCount <= 1) {
                // One below the walker's first child, so that child draws over the character.
                setSortingOrder(tempObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder-1);
                transform.parent = tempObject.transform;
                LeanTween.moveLocal(this.gameObject,new Vector2(0f,1.21f),0.25f).setEaseOutQuad();
                timerRocket = 0;
                rocketSoundTimer = 0;
                inRocket = true;
            }
            else if (tempObject.name == "chairMusic") {
                setSortingOrder(offSetTouchLocation);//sortingOrder
                if (sittingSprite != null)
                    thisRend.sprite = sittingSprite;
                transform.parent = gameGroup.transform.parent;
                touchLocation.y -= 0.1f;
                LeanTween.moveY(this.gameObject,touchLocation.y,0.5f).setEaseOutElastic();
                touchLocation = transform.localPosition;
                touchLocation.y -= 0.1f;
                basePosition = touchLocation;//new base for going back

                AudioSource[] sources = tempObject.GetComponents<AudioSource>();
                // The integer Random.Range excludes its maximum, so any of the chair's sources can
                // be chosen.
                lastSound = sources[Random.Range(0,sources.Length)];//randomized sounds
                lastSound.Play();
            }
            else {
                transform.parent = lastParent;
                LeanTween.moveLocal(this.gameObject,basePosition,0.5f).setEaseOutQuad();
                setSortingOrder(previousOrder);
                thisRend.sprite = previousSprite;
            }
        }
        
        // Focus is cleared whether or not a target was hit.
        touchController.FocusObject = null;

        return false;//don't want to grab focus
    }
    /// <summary>
    /// Runs when the slide tween completes. It derives the sorting order from the feet position,
    /// the same way a drop does.
    /// </summary>
    private void finishedSlide() {
        thisRend.sprite = baseSprite;
        Vector2 newBase = transform.localPosition;
        newBase.y -= 0.1f;
        basePosition = newBase;
        Vector2 touchLocation = transform.position;
        touchLocation.y -= thisRend.bounds.extents.y;
        setSortingOrder(touchLocation);//sortingOrder
    }

    void Update() {
        if (inRocket == true) {
            timerRocket += Time.deltaTime*3;
            // x swings between 0 and 0.5 as |cos| of a phase that advances 3 radians per second,
            // so one swing takes π/3 ≈ 1.05 s. y is held at 1.21, including inside rocketMachine.
            transform.localPosition = new Vector2(0.0f + Mathf.Abs(Mathf.Cos(timerRocket))*0.5f,1.21f);
            if (rocketSoundTimer > 2) {
                rocketSoundTimer = 0;
               
            }
        }
    }

    /// <summary>
    /// Puts every child one above the character. Each child needs a SpriteRenderer, or reading it
    /// gives null and setting its order throws.
    /// </summary>
    void setSortingOrder(int position) {
        thisRend.sortingOrder = position;
        for(int i = 0; i < transform.childCount;i++) {
            transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = position + 1;
        }
    }

    void setSortingOrder(Vector2 position){
        Vector2 screenPosition = Camera.main.WorldToScreenPoint(position);
        // Maps screen height to order, from 100 at the bottom to 0 at the top, so lower characters
        // draw in front. For example, feet at y = 300 on an 800-pixel screen give 100 − 37.5 =
        // 62.5, truncated to 62.
        thisRend.sortingOrder = (int)(100 - ((screenPosition.y*100) / Screen.height));
        for(int i = 0; i < transform.childCount;i++) {
            transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = thisRend.sortingOrder + 1;
        }
    }

    void Start() {
        // Requires a parent whose first child is the platform and a scene object named GameGroup.
        platform = transform.parent.GetChild(0).gameObject;
        gameGroup = GameObject.Find("GameGroup");
        thisRend = GetComponent<SpriteRenderer>();
        basePosition = transform.localPosition;
        platformPosition = transform.localPosition;
        baseSprite = thisRend.sprite;
        rocketSoundTimer = 3;
    }
}
