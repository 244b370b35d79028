/*
 * Each tap toggles the door between its closed sprite and newSprite, switches which of its two box
 * colliders is active, and renames the object between fridgeDoor and fridgeDoorOpen. Name-based
 * lookups, such as the one in flowerClass, see the open door under the second name.
 */
using UnityEngine;

public class fridgeDoorClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public Sprite newSprite;

	private Sprite oldSprite;
	private SpriteRenderer thisRend;
	private BoxCollider2D firstBox;
	private BoxCollider2D secondBox;

	private bool mustFocus = true;

	public bool MustFocus {
	get { return mustFocus; }
	set { ; }
	}

	public bool TouchBegan (Vector2 touchPosition)
	{
		if (thisRend.sprite == newSprite) 
		{
			thisRend.sprite = oldSprite;
			firstBox.enabled = true;
			secondBox.enabled = false;
			
			transform.name = "fridgeDoor";
		}
		else
		{
			thisRend.sprite = newSprite;
			firstBox.enabled = false;
			secondBox.enabled = true;

			transform.name = "fridgeDoorOpen";
		}

		// Focus is dropped as soon as the touch begins, so one tap toggles once and drags do
		// nothing.
		touchController.FocusObject = null;
		GetComponent<AudioSource> ().Play ();

		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		return false;
	}

	public bool TouchEnded (Vector2 touchPosition)
	{
		touchController.FocusObject = null;

		return false;
	}

	#endregion

	void Start()
	{
		thisRend = GetComponent<SpriteRenderer> ();
		oldSprite = thisRend.sprite;

		BoxCollider2D[] boxes = GetComponents<BoxCollider2D> ();
		// At least two BoxCollider2D components are required: the first is used while closed, the
		// second while open.
		firstBox = boxes[0];
		secondBox = boxes[1];
		secondBox.enabled = false;
	}
}
