/*
 * Acts as a step button for radioMachineClass: a touch darkens it, plays a sound, adds direction
 * to the machine's slot clamped to 1 to 3, and requests a move; releasing it restores the colour
 * and drops focus.
 */
using UnityEngine;

public class radioMovingClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public GameObject screenTarget;
	public radioMachineClass radioMachineScript;
	
	public int direction;

	private Vector3 baseScale;

	private bool mustFocus = true;

	private float scale = 0.8f;

	public bool MustFocus {get { return mustFocus;} set { ;}}

	public bool TouchBegan (Vector2 touchPosition)
	{
		GetComponent<Renderer>().material.color = new Color(0.7f, 0.7f, 0.7f);
		GetComponent<AudioSource> ().Play ();

		radioMachineScript.screenTargetPosition += direction;
		
		// At slot 3 with direction +1, the slot becomes 4 and is clamped back to 3; startMoving is
		// still set, so the tween reruns to the same height.
		if (radioMachineScript.screenTargetPosition > 3) 
			radioMachineScript.screenTargetPosition = 3;
		
		if (radioMachineScript.screenTargetPosition < 1) 
			radioMachineScript.screenTargetPosition = 1;

		radioMachineScript.startMoving = true;

		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		return false;
	}

	public bool TouchEnded (Vector2 touchPosition)
	{
		GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f);
		touchController.FocusObject = null;

		return false;
	}

	#endregion
}
