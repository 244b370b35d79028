/*
 * Plays its AudioSource once when a touch begins and gives up touch focus at both the start and
 * the end of the touch.
 */
using UnityEngine;

public class playSoundClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	private bool mustFocus = true;
	
	public bool MustFocus {get { return mustFocus;} set { ;}}

	public bool TouchBegan (Vector2 touchPosition)
	{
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
}
