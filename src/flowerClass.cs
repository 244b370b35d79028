/*
 * Makes the object draggable: a touch snaps it to the finger and raises it to sorting order 120,
 * moves follow the finger, and release raycasts from the sprite's bottom edge against the names in
 * validObjects. The name of the hit object decides the outcome: the floor drops it into GameGroup
 * with depth sorting, a hand attaches it, the face shrinks and destroys it, the bin takes it as a
 * child, and any other listed target sends it back to its last base position. If nothing is hit,
 * it stays where it was released.
 */
using UnityEngine;

public class flowerClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	private Vector2 basePosition;
	private SpriteRenderer thisRend;
	private GameObject gameGroup;
	private GameObject initialGroup;

	/// <summary>
	/// Saved when a touch begins; it is restored only when the drop falls back to basePosition.
	/// </summary>
	private int lastSorting;

	private bool mustFocus = true;
	public bool MustFocus {
		get { return mustFocus; }
		set { ; }
	}

	public bool TouchBegan (Vector2 touchPosition)
	{
		GetComponent<AudioSource> ().Play ();

		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		transform.position = touch;

		lastSorting = thisRend.sortingOrder;
		thisRend.sortingOrder = 120;
		
		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		transform.position = touch;

		return false;
	}

	public bool TouchEnded (Vector2 touchPosition)
	{
		touchController.FocusObject = null;

		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		Vector2 origin = touch;
		// The probe point is the bottom edge of the sprite, so the drop is judged by where the
		// object's base lands, not its centre.
		origin.y -= thisRend.bounds.extents.y;

		//Raycast for my targets
		GameObject target = globalScript.getRaycastedObject (origin, gameObject, validObjects);

		if (target != null) 
		{
			if (target.name == "floorGroup") 
			{
				transform.parent = gameGroup.transform;

				Vector2 posOnScreen = Camera.main.WorldToScreenPoint (origin);

				// Lower on screen means higher order, drawn in front: a drop at half the screen
				// height gives 100 - 50 = 50, and one at the very bottom gives 100.
				thisRend.sortingOrder = (int) (100.0f - posOnScreen.y * 100.0f / Screen.height);

				touch.y -= 0.10f;
				LeanTween.moveY (gameObject, touch.y, 0.5f).setEaseOutElastic();

				// The base is recorded in local space after reparenting, 0.1 below the touch,
				// which matches the tween's target, so a later failed drop returns here.
				touch = transform.localPosition;
				touch.y -= 0.10f;
				basePosition = touch;
			}
			else if (target.name == "leftHand" || target.name == "rightHand") 
			{
				transform.parent = target.transform.parent;
				LeanTween.moveLocal (gameObject, target.transform.localPosition, 0.25f);
			}
			else if (target.name == "faceBody") 
			{
				globalScript.audioSFX[0].Play ();
				LeanTween.move (gameObject, target.transform.position, 0.5f);
				// destroyOnComplete removes the object once the shrink finishes.
				LeanTween.scale (gameObject, new Vector3 (0.01f, 0.01f, 1.0f), 0.5f).destroyOnComplete = true;;
			}
			else if (target.name == "bin") 
			{
				transform.parent = gameGroup.transform;
				
				Vector2 posOnScreen = Camera.main.WorldToScreenPoint (origin);
				thisRend.sortingOrder = (int) (100.0f - posOnScreen.y * 100.0f / Screen.height);

				// Sorting is computed while the object is still under GameGroup; it is then
				// parented to the bin, and its new local position becomes the return point.
				transform.parent = target.transform;

				basePosition = transform.localPosition;
			}
			else 
			{
				LeanTween.moveLocal (gameObject, basePosition, 0.5f).setEaseOutQuad();
				thisRend.sortingOrder = lastSorting;
			}
		}

		return false;
	}

	#endregion
	
	void Start()
	{
		initialGroup = transform.parent.gameObject;
		gameGroup = GameObject.Find ("GameGroup");
		thisRend = GetComponent<SpriteRenderer> ();
		basePosition = transform.localPosition;
	}

	/// <summary>
	/// Only floorGroup, faceBody, both hands and bin have their own branches; the other names are
	/// valid hits that return the object to its base.
	/// </summary>
	string[] validObjects = {
		"floorGroup",
		"faceBody",
		"leftHand",
		"rightHand",
		"fridgeDoor",
		"counterBit",
		"counterBelt",
		"bin"
	};

}
