/*
 * Each tap fades the sprite fully in or out, over 0.25 seconds or instantly with skipFade. Turning
 * on plays the sound, and turning off stops or plays it depending on stopSound. The starting on or
 * off state is read from the sprite's alpha at Start.
 */
using UnityEngine;

public class toggleLightClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public bool skipFade;
	public bool stopSound;

	private SpriteRenderer thisRend;
	private bool isOn;

	private float timeToFade;

	private bool mustFocus = true;

	public bool MustFocus {get { return mustFocus;} set { ;}}
	
	public bool TouchBegan (Vector2 touchPosition)
	{
		// Cancelling first means the new fade starts from the current alpha if a tap lands
		// mid-fade.
		LeanTween.cancel (gameObject);

		if (isOn) 
		{
			isOn = false;
			LeanTween.alpha(gameObject, 0.0f, timeToFade);

			if (stopSound)
				GetComponent<AudioSource> ().Stop();
			else
				GetComponent<AudioSource> ().Play();
		} 
		else 
		{
			isOn = true;
			LeanTween.alpha(gameObject, 1.0f, timeToFade);
			GetComponent<AudioSource> ().Play();
		}

		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		// Dragging off the object drops focus, so the touch ends there for this object.
		if (!isInBounds )
			touchController.FocusObject = null;
		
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
		timeToFade = 0.25f;
		if (skipFade)
			timeToFade = 0.00f;

		thisRend = GetComponent<SpriteRenderer> ();

		if (thisRend.color.a >= 1.0f)
			isOn = true;
		else
			isOn = false;
	}
}
