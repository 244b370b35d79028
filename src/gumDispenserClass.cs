/*
 * Plays a sound, spins the dispenser two full turns, then spawns a gumball with a random sprite
 * that drops and grows just below it. Every touch handler clears touchController.FocusObject and
 * returns false.
 */
using UnityEngine;

public class gumDispenserClass : MonoBehaviour, ITouchable
{
	public GameObject 		gumBall;
	public Sprite[]			gumSprite;

	private bool			mustFocus = true;
	public bool 			MustFocus {
		get { return mustFocus; } 
		set {} 
	}


	public bool TouchBegan(Vector2 touchPosition)
	{
		GetComponent<AudioSource>().Play();

		// Cancelling any running tween on the dispenser first keeps spins from stacking on
		// repeated taps.
		LeanTween.cancel(gameObject);
		LeanTween.rotateZ(gameObject, transform.eulerAngles.z + 720, 1f).setOnComplete(dropGumball);
		touchController.FocusObject = null;
		
		return false;
	}
	public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
	{
		if(!isInBounds)
			touchController.FocusObject = null;

		return false;
	}
	public bool TouchEnded(Vector2 touchPosition)
	{
		touchController.FocusObject = null;

		return false;
	}

	void dropGumball()
	{
		GameObject gb = Instantiate(gumBall);

		gb.transform.parent = transform.parent;

		gb.GetComponent<SpriteRenderer>().sprite = gumSprite[Random.Range(0, gumSprite.Length)];

		Vector2 newPos = transform.position;
		gb.transform.position = newPos;

		newPos.y -= .5f;

		LeanTween.moveY(gb, newPos.y, 0.5f);

		// The ball starts at 1% size and grows to full size over the same half second as its
		// 0.5-unit drop.
		gb.transform.localScale = new Vector2(0.01f, 0.01f);
		LeanTween.scale(gb, new Vector3(1, 1, 1), 0.5f);
	}
}
