/*
 * Takes touches with focus required, but every handler does nothing and returns false, so the
 * object receives input without responding to it.
 */
using UnityEngine;

public class blockTouchClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	private bool mustFocus = true;
	
	public bool MustFocus {get { return mustFocus;} set { ;}}

	public bool TouchBegan (Vector2 touchPosition)
	{
		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		return false;
	}

	public bool TouchEnded (Vector2 touchPosition)
	{
		return false;
	}

	#endregion
}
