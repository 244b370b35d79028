/*
 * Spawns a new item on touch and passes the gesture to it. The item is built with the given sprite
 * at order 150, an AudioSource, a box collider and a randomObjectClass. When this object is named
 * createPotato, the item also gets one extra name and sprite. Focus is pointed at the new
 * collider, and the item's TouchBegan is called directly with the same position.
 */
using UnityEngine;

public class spawnOnTouchClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    public Sprite imageToUse;
    public Sprite additionalSpriteToPass;

    public bool TouchBegan(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        GetComponent<AudioSource>().Play();
        GameObject newObject = new GameObject();
        SpriteRenderer newRend = newObject.AddComponent<SpriteRenderer>();
        AudioSource newAS = newObject.AddComponent<AudioSource>();
        newRend.sprite = imageToUse;
        newRend.sortingOrder = 150;
        newObject.transform.parent = this.transform.parent;
        newObject.AddComponent<BoxCollider2D>();
        newObject.transform.localPosition = this.transform.localPosition;
        
        randomObjectClass tempRand = newObject.AddComponent<randomObjectClass>();//adjustments ahead
        if (transform.name == "createPotato") {
            tempRand.additionalObjects = new string[1];
            tempRand.additionalObjects[0] = "potatoCup";
            tempRand.coffeeSprites = new Sprite[1];
            tempRand.coffeeSprites[0] = additionalSpriteToPass;
        }

        touchController.FocusObject = newObject.GetComponent<Collider2D>();
        tempRand.TouchBegan(touchPosition);
        // The clip is assigned after the item's TouchBegan has already run. This object must carry
        // at least two AudioSources.
        newAS.clip = GetComponents<AudioSource>()[1].clip;
        return false;//don't want to grab focus again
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
