using UnityEngine;

/// <summary>
/// Bagging machine. Item and itemRend are assigned from outside, and while the item's bottom centre
/// stays in this collider its sprite becomes bagSprite.
/// </summary>
public class bagMachineClass : MonoBehaviour {

	public Sprite bagSprite;

	[HideInInspector]
	public GameObject item;
	[HideInInspector]
	public SpriteRenderer itemRend;

	private GameObject text;
	private TextMesh textMesh;
	
	private BoxCollider2D thisCollider;
	private Sprite normalSprite;
	private SpriteRenderer thisRend;
	
	// Use this for initialization
	void Start () 
	{
		text = transform.GetChild (0).gameObject;
		textMesh = text.GetComponent<TextMesh> ();

		thisRend = GetComponent<SpriteRenderer> ();
		thisCollider = GetComponent<BoxCollider2D> ();
		normalSprite = thisRend.sprite;
		item = null;

		text.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//If we have an object
		if (item) 
		{
			//We work with the bottom center of the image
			Vector2 origin = item.transform.position;
			origin.y -= itemRend.bounds.extents.y;
			
			
			//If we are still inside the machine
			if (thisCollider.bounds.Contains(origin))
			{
				// Text and sound start only on entry, not on every frame.
				if(text.activeSelf == false)
				{
					text.SetActive(true);
					GetComponent<AudioSource>().Play();
				}
					
				
				itemRend.sprite = bagSprite;
			}
			else //The item is not inside
			{
				// The bag sprite is not restored when the item leaves. Only the text hides and the
				// reference clears.
				text.SetActive (false);
				
				//Unlock process and delete ref
				item = null;
			}
		}
	}

}
