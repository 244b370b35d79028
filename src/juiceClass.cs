/*
 * Carries a single inspector-set sprite and has no behavior of its own.
 */
using UnityEngine;

public class juiceClass : MonoBehaviour {
    public Sprite replaceSprite;
}
