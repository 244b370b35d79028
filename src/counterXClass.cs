using UnityEngine;

/// <summary>
/// Plate turns red while an assigned item's bottom centre lies inside the collider. On leaving, the
/// sprite resets and item clears so a new one can be assigned.
/// </summary>
public class counterXClass : MonoBehaviour {

	public Sprite redSprite;
	
	[HideInInspector]
	public GameObject item;
	[HideInInspector]
	public SpriteRenderer itemRend;
	
	private BoxCollider2D thisCollider;
	private Sprite normalSprite;
	private SpriteRenderer thisRend;
	
	// Use this for initialization
	void Start () 
	{
		thisRend = GetComponent<SpriteRenderer> ();
		thisCollider = GetComponent<BoxCollider2D> ();
		normalSprite = thisRend.sprite;
		item = null;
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
				thisRend.sprite = redSprite;
			}
			else //The item is not inside
			{
				thisRend.sprite = normalSprite;
				
				//Unlock process and delete ref
				item = null;
			}
		}
	}
}
