/*
 * Drags this object horizontally to follow the touch, keeping its y and clamping x between the
 * positions of leftLimit and leftRight. TouchBegan and TouchMoved both convert the screen touch to
 * world space and reposition the object; TouchEnded only releases focus.
 */
using UnityEngine;

public class moveOnXClass : MonoBehaviour, ITouchable
{
	public GameObject		leftLimit;
	public GameObject		leftRight;
	
	private bool mustFocus = true;
	public bool MustFocus{ get{ return mustFocus; } set{} }

	public bool TouchBegan(Vector2 touchPosition)
	{
		GetComponent<AudioSource>().Play();
		Vector2 tPos = Camera.main.ScreenToWorldPoint(touchPosition);
		tPos.y = transform.position.y;
		
		// For example, with limits at x -2 and 3, a touch at world x 4 places the object at 3.
		if(tPos.x < leftLimit.transform.position.x)
			tPos.x = leftLimit.transform.position.x;
		else if(tPos.x > leftRight.transform.position.x)
			tPos.x = leftRight.transform.position.x;

		transform.position = tPos;

		return false;
	}
	
	public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
	{

		Vector2 tPos = Camera.main.ScreenToWorldPoint(touchPosition);
		tPos.y = transform.position.y;
	
		if(tPos.x < leftLimit.transform.position.x)
			tPos.x = leftLimit.transform.position.x;
		else if(tPos.x > leftRight.transform.position.x)
			tPos.x = leftRight.transform.position.x;

		transform.position = tPos;

		return false;
	}
	
	public bool TouchEnded(Vector2 touchPosition)
	{
		touchController.FocusObject = null;
		
		return false;
	}
}
