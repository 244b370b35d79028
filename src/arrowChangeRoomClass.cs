/*
 * Acts as a touchable room exit: touching plays a sound and, if a door is assigned, slides that
 * door aside the first time; releasing the touch either shows the shop overlay when the room is
 * locked, or shows a full-screen ad and loads the scene named in nextRoom. Start must run before
 * any touch, since it fills the sound array, the door renderer and the unlock flag that the
 * handlers read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class arrowChangeRoomClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public bool isLocked;
	public GameObject shopHover;
	
	public GameObject door;

	public string nextRoom;

	private Vector3 baseScale;
	private SpriteRenderer doorRend;
	private bool open;

	AudioSource[] audioSFX;

	private bool mustFocus = true;

	public bool MustFocus {
		get { return mustFocus; }
		set { ; }
	}
	
	public bool TouchBegan (Vector2 touchPosition)
	{
		// Move door and open game room
		if (door != null)		
		{
			if (!open) {
				// With a door assigned, the object needs at least two AudioSources: index 0 for
				// the opening slide and index 1 for touches once it is open.
				audioSFX [0].Play ();
				// The door slides right by exactly its own rendered width over 1.5 seconds, so it
				// ends just clear of where it stood.
				LeanTween.moveX (door, door.transform.position.x + doorRend.bounds.size.x, 1.5f).setEaseOutQuad ();
				touchController.FocusObject = null;
			} else
				audioSFX [1].Play ();
		}
		else
		{
			audioSFX [0].Play ();
		}

		open = true;

		
		return false;
	}
	
	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		return false;
	}
	
	public bool TouchEnded (Vector2 touchPosition)
	{
		transform.localScale = baseScale;
		touchController.FocusObject = null;
		changeRoom ();
		return false;
	}

	#endregion

	void changeRoom()
	{
		if (isLocked) 
		{
			shopHover.SetActive(true);
		}
		else
		{
			// Show full screen ad
			globalScript.showFullScreenAd();
			touchController.FocusObject = null;
			SceneManager.LoadScene(nextRoom);
		}
	}

	void Start()
	{
		//If every room is unlocked, just change the locked flag
		if (PlayerPrefs.GetInt ("isAllUnlocked") == 1)
			isLocked = false;
		else if (isLocked)
			transform.GetChild (0).gameObject.SetActive (true);

		audioSFX = GetComponents<AudioSource> ();

		open = false;
		baseScale = transform.localScale;

		if (door != null) 
		{
			doorRend = door.GetComponent<SpriteRenderer> ();
		}
	}
}
