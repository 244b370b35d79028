using UnityEngine;

/// <summary>
/// Item made by spawnOnTouchClass or poured by fillCupClass, dragged as flowerClass is. It also
/// lands on the counter belts and on additionalObjects, and hands itself to the bag machine or the
/// counter plate that it stands in.
/// </summary>
public class randomObjectClass : MonoBehaviour, ITouchable {
	#region ITouchable implementation

	public string[] additionalObjects = new string[0];
	public Sprite[] coffeeSprites = new Sprite[0];

	private Vector2 basePosition;
	private SpriteRenderer thisRend;
	private GameObject gameGroup;

	private int lastSorting = 120; // a poured cup is taken at 120 with no TouchBegan

	private bool mustFocus = true;
	public bool MustFocus {
		get { return mustFocus; }
		set { ; }
	}

	public bool TouchBegan (Vector2 touchPosition)
	{
		GetComponent<AudioSource> ().Play ();

		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		transform.position = touch;

		lastSorting = thisRend.sortingOrder;
		thisRend.sortingOrder = 120;

		return false;
	}

	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		transform.position = touch;

		return false;
	}

	public bool TouchEnded (Vector2 touchPosition)
	{
		touchController.FocusObject = null;

		Vector2 touch = Camera.main.ScreenToWorldPoint (touchPosition);
		Vector2 origin = touch;
		origin.y -= thisRend.bounds.extents.y;

		string[] targets = new string[validObjects.Length + additionalObjects.Length];
		validObjects.CopyTo (targets, 0);
		additionalObjects.CopyTo (targets, validObjects.Length);
		GameObject target = globalScript.getRaycastedObject (origin, gameObject, targets);

		// With no hit at all, the item stays where it was released.
		if (target != null) 
		{
			int additional = System.Array.IndexOf (additionalObjects, target.name);

			if (target.name == "floorGroup" || target.name == "counterBelt" || target.name == "counterBit" || additional >= 0) 
			{
				transform.parent = gameGroup.transform;

				Vector2 posOnScreen = Camera.main.WorldToScreenPoint (origin);
				thisRend.sortingOrder = (int) (100.0f - posOnScreen.y * 100.0f / Screen.height);

				touch.y -= 0.10f;
				LeanTween.moveY (gameObject, touch.y, 0.5f).setEaseOutElastic();

				// Belts and cups carry what is set on them.
				if (target.name != "floorGroup")
					transform.parent = target.transform;
				if (additional >= 0)
					thisRend.sprite = coffeeSprites[additional];

				counterBeltClass belt = target.GetComponent<counterBeltClass> ();
				if (belt != null)
					belt.animate = 1.0f;

				touch = transform.localPosition;
				touch.y -= 0.10f;
				basePosition = touch;
			}
			else if (target.name == "leftHand" || target.name == "rightHand") 
			{
				transform.parent = target.transform.parent;
				LeanTween.moveLocal (gameObject, target.transform.localPosition, 0.25f);
			}
			else if (target.name == "faceBody" && GetComponent<juiceClass> () == null) 
			{
				globalScript.audioSFX[0].Play ();
				LeanTween.move (gameObject, target.transform.position, 0.5f);
				LeanTween.scale (gameObject, new Vector3 (0.01f, 0.01f, 1.0f), 0.5f).destroyOnComplete = true;
			}
			else if (target.name == "bin") 
			{
				transform.parent = gameGroup.transform;

				Vector2 posOnScreen = Camera.main.WorldToScreenPoint (origin);
				thisRend.sortingOrder = (int) (100.0f - posOnScreen.y * 100.0f / Screen.height);

				transform.parent = target.transform;

				basePosition = transform.localPosition;
			}
			else 
			{
				// A juice is drunk: the cup empties and goes back like any other hit.
				if (target.name == "faceBody") 
				{
					globalScript.audioSFX[0].Play ();
					thisRend.sprite = GetComponent<juiceClass> ().replaceSprite;
				}

				LeanTween.moveLocal (gameObject, basePosition, 0.5f).setEaseOutQuad();
				thisRend.sortingOrder = lastSorting;
			}
		}

		return false;
	}

	#endregion

	// TouchBegan can come before Start, so the references are taken here.
	void Awake()
	{
		gameGroup = GameObject.Find ("GameGroup");
		thisRend = GetComponent<SpriteRenderer> ();
	}

	void Start()
	{
		basePosition = transform.localPosition;
	}

	/// <summary>
	/// Hands itself to a free bag machine or counter plate while its bottom centre lies in it; the
	/// machine lets it go when it leaves.
	/// </summary>
	void Update()
	{
		Vector2 origin = transform.position;
		origin.y -= thisRend.bounds.extents.y;

		foreach (Collider2D hit in Physics2D.OverlapPointAll (origin)) 
		{
			bagMachineClass bag = hit.GetComponent<bagMachineClass> ();
			if (bag != null && !bag.item) 
			{
				bag.item = gameObject;
				bag.itemRend = thisRend;
			}

			counterXClass counter = hit.GetComponent<counterXClass> ();
			if (counter != null && !counter.item) 
			{
				counter.item = gameObject;
				counter.itemRend = thisRend;
			}
		}
	}

	string[] validObjects = { "floorGroup", "faceBody", "leftHand", "rightHand", "fridgeDoor", "counterBit", "counterBelt", "bin" };

}
