using UnityEngine;

/// <summary>
/// One per room. Turns the finger, mouse button 0 as Unity gives it, into ITouchable calls: the
/// touchable drawn on top takes the touch, and moves and the release go to FocusObject.
/// </summary>
public class touchController : MonoBehaviour {

	public static Collider2D FocusObject;

	private Vector2 lastPosition;

	void Update ()
	{
		Vector2 touchPosition = Input.mousePosition;

		if (Input.GetMouseButtonDown (0)) 
		{
			Collider2D touched = null;
			foreach (Collider2D hit in Physics2D.OverlapPointAll (Camera.main.ScreenToWorldPoint (touchPosition))) 
			{
				if (hit.GetComponent<ITouchable> () != null && (touched == null || sortingOrder (hit) > sortingOrder (touched)))
					touched = hit;
			}

			FocusObject = null;
			if (touched != null) 
			{
				ITouchable touchable = touched.GetComponent<ITouchable> ();
				if (touchable.MustFocus)
					FocusObject = touched;
				if (touchable.TouchBegan (touchPosition))
					FocusObject = touched;
			}
		}
		else if (Input.GetMouseButton (0) && touchPosition != lastPosition && FocusObject) 
		{
			bool isInBounds = FocusObject.OverlapPoint (Camera.main.ScreenToWorldPoint (touchPosition));
			FocusObject.GetComponent<ITouchable> ().TouchMoved (touchPosition, isInBounds);
		}
		else if (Input.GetMouseButtonUp (0) && FocusObject) 
		{
			FocusObject.GetComponent<ITouchable> ().TouchEnded (touchPosition);
		}

		lastPosition = touchPosition;
	}

	// Objects with no sprite lie under every sprite.
	public static int sortingOrder (Collider2D hit)
	{
		SpriteRenderer rend = hit.GetComponent<SpriteRenderer> ();
		return rend == null ? int.MinValue : rend.sortingOrder;
	}
}
