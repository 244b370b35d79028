/*
 * Scrolls a background sprite horizontally while this arrow button is held. Start snaps the
 * background's left edge to the screen's left edge, or its right edge to the screen's right edge
 * when fitOnRight is set. TouchBegan shrinks and greys the button and sets pressed. Leaving bounds
 * or ending the touch restores the button and clears pressed and focus. Update shifts BG by speed
 * each frame while pressed.
 */
using UnityEngine;

public class moveBackgroundArrowsClass : MonoBehaviour, ITouchable
{
	public GameObject		BG;
	public float			speed;
	public bool				fitOnRight = false;
	
	SpriteRenderer			bgRend;
	
	Vector2					screenLimitLeftTop;
	Vector2					screenLimitRightDown;
	
	private Vector3 baseScale;
	private bool pressed;
	private float scale = 0.8f;
	
	private bool			mustFocus = true; 
	public bool 			MustFocus{ 
		get { return mustFocus; } 
		set {} 
	}
	
	// Use this for initialization
	void Start ()
	{	
		bgRend = BG.GetComponent<SpriteRenderer>();
		
		screenLimitLeftTop = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));
		screenLimitRightDown = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
		
		Vector2 newPos = BG.transform.position;

		newPos.x = screenLimitLeftTop.x + bgRend.bounds.extents.x;
		
		if(fitOnRight)
			newPos.x = screenLimitRightDown.x - bgRend.bounds.extents.x;
		
		BG.transform.position = newPos;
		pressed = false;
	}
	
	public bool TouchBegan(Vector2 touchPosition)
	{
		// baseScale is captured so TouchMoved and TouchEnded can restore it; scale 0.8 shrinks x
		// and y to 80%.
		baseScale = transform.localScale;
		transform.localScale = new Vector3( baseScale.x*scale, baseScale.y*scale, baseScale.z); 
		GetComponent<Renderer> ().material.color = new Color (0.7f, 0.7f, 0.7f);
		GetComponent<AudioSource> ().Play ();
		pressed = true;
		return false;
	}
	
	public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
	{

		if(!isInBounds)
		{
			transform.localScale = baseScale;
			GetComponent<Renderer>().material.color = new Color(1, 1, 1);
			touchController.FocusObject = null;
			pressed = false;
		}
		return false;
	}
	
	public bool TouchEnded(Vector2 touchPosition)
	{
		transform.localScale = baseScale;
		GetComponent<Renderer>().material.color = new Color(1, 1, 1);

		touchController.FocusObject = null;
		pressed = false;
		return false;
	}
	
	void Update () 
	{
		if (pressed)
		{
			Vector2 pos = BG.transform.position;
			pos.x += speed;
			
			// Negative speed stops once the background's right edge reaches the screen's right
			// edge, and positive speed once its left edge reaches the screen's left edge. The
			// check uses the position before this frame's step, and the clamp then pins that edge
			// exactly to the limit.
			if(speed < 0)
			{
				if(BG.transform.position.x + bgRend.bounds.extents.x <= screenLimitRightDown.x)
					pos.x = screenLimitRightDown.x - bgRend.bounds.extents.x;
			}
			else
			{
				if(BG.transform.position.x - bgRend.bounds.extents.x >= screenLimitLeftTop.x)
					pos.x = screenLimitLeftTop.x + bgRend.bounds.extents.x;
			}
			
			BG.transform.position = pos;
		}
	}
}
