using UnityEngine;

/// <summary>
/// animate holds the seconds left to run. It is set from outside and counts down each frame.
/// </summary>
public class counterBeltClass : MonoBehaviour {

	public Sprite anim1;
	public GameObject cross;

	[HideInInspector]
	public float animate;

	private Sprite norm;
	private SpriteRenderer thisRend;
	private int timer;

	// Use this for initialization
	void Start () 
	{
		animate = 0.0f;
		
		thisRend = GetComponent<SpriteRenderer> ();
		norm = thisRend.sprite;
	}

	// Update is called once per frame
	void Update () 
	{
		if (animate > 0.0f) 
		{
			animate -= Time.deltaTime;
			timer ++;

			// The sprite flips every second frame, so the flicker speed follows the frame rate.
			if (timer % 2 == 0)
			{
				if(thisRend.sprite == anim1)
				{
					thisRend.sprite = norm;
				}
				else
				{
					thisRend.sprite = anim1;
				}
			}
			
			// The belt ends on its normal sprite whichever way the last flip went.
			if (animate <= 0.0f)
				thisRend.sprite = norm;
		}
	}

}
