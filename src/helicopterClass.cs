/*
 * Runs one flight per touch: a touch while waiting sets state to prepare, and the next Update
 * queues a fixed tween timeline on the parent helicopter, then marks state done. The tween that
 * stops the small rotor calls doneAnimation when it finishes, which stops the sound and returns to
 * waiting so another flight can start.
 */
using UnityEngine;

public class helicopterClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public GameObject animatedElica;
	public GameObject smallElica;

	private GameObject helicopter;
	
	private string state;
	
	private Vector2 basePosition;
	private Vector3 baseScale;

	
	private bool mustFocus = true;

	private float scale = 0.8f;

	public bool MustFocus {get { return mustFocus;} set { ;}}
	
	public bool TouchBegan (Vector2 touchPosition)
	{
		// Update queues all the tweens on the next frame and then moves to done, so they are
		// queued once per flight: a touch while flying queues nothing more.
		if (state == "waiting")
			state = "prepare";

		// The sound plays on every touch, even during a flight; doneAnimation stops it when the
		// flight ends.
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
		helicopter = transform.parent.gameObject;
		state = "waiting";

		// This is the parent's world position, and the return leg flies back to its y.
		basePosition = helicopter.transform.position;
	}

	void Update()
	{
		if (state == "prepare") {

			LeanTween.alpha (gameObject, 0.0f, 0.1f);
			LeanTween.alpha (animatedElica, 1.0f, 0.1f);

			// The small rotor spins 40000 degrees over 20 seconds, roughly 2000 degrees a second.
			LeanTween.rotateZ (smallElica, 40000, 20.0f);
			
			// The timeline climbs to y 20 and halves in scale from 1 s to 11 s, descends from 11 s
			// to 21 s, and regains full scale by 16 s.
			LeanTween.moveY (helicopter, 20.0f, 10.0f).setDelay(1.0f);
			LeanTween.scale (helicopter, new Vector2(0.5f, 0.5f), 1.0f).setDelay(1.0f);
			LeanTween.moveY (helicopter, basePosition.y, 10.0f).setDelay(11.0f);
			LeanTween.scale (helicopter, new Vector2(1.0f, 1.0f), 5.0f).setDelay(11.0f);

			LeanTween.alpha (gameObject, 1.0f, 0.1f).setDelay(21.0f);
			// The animated rotor fades at 23 s, after doneAnimation has already fired at about
			// 21.1 s.
			LeanTween.alpha (animatedElica, 0.0f, 0.1f).setDelay(23.0f);
			LeanTween.rotateZ (smallElica, 0, 0.1f).setDelay(21.0f).setOnComplete(doneAnimation);

			state = "done";
		}
	}
	
	void doneAnimation()
	{
		GetComponent<AudioSource> ().Stop ();
		state = "waiting";
	}

}
