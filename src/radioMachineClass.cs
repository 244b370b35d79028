using UnityEngine;

/// <summary>
/// Holds the selected screen slot, 1 to 3, which radioMovingClass changes. A startMoving request
/// makes Update tween screenTarget to that slot's height once. While this object has more than one
/// child, it shows the radiography for the slot and gives its spawnOnTouchClass the smaller
/// matching sprite; otherwise it hides the radiography. Both sprite arrays need at least three
/// entries.
/// </summary>
public class radioMachineClass : MonoBehaviour {

	[HideInInspector]
	public int screenTargetPosition;
	[HideInInspector]
	public bool startMoving;
	
	public GameObject screenTarget;
	public Sprite[] possibleSprites;
	public Sprite[] smallerSprites;
	
	private SpriteRenderer radiography;
	private spawnOnTouchClass radiographyScript;
	

	void Start ()
	{
		screenTargetPosition = 1;
		startMoving = false;
		
		radiography = screenTarget.transform.GetChild (0).GetComponent<SpriteRenderer> ();
		radiographyScript = radiography.GetComponent<spawnOnTouchClass> ();
	}

	void Update () 
	{
		if (startMoving) 
		{
			// The flag is cleared first, so each request produces exactly one tween.
			startMoving = false;
			
			if (screenTargetPosition == 1) 
			{
				// Any running tween is cancelled so rapid presses end at the latest slot instead
				// of fighting.
				LeanTween.cancel(screenTarget);
				LeanTween.moveLocalY (screenTarget, 0.0f, 0.25f);
			}
			else if (screenTargetPosition == 2)
			{
				LeanTween.cancel(screenTarget);
				LeanTween.moveLocalY (screenTarget, 1.34f, 0.25f);
			}
			else if (screenTargetPosition == 3)
			{
				LeanTween.cancel(screenTarget);
				LeanTween.moveLocalY (screenTarget, 2.62f, 0.25f);
			}
		}

		// This check runs every frame, so the radiography follows slot changes made while an item
		// stays placed.
		if (transform.childCount > 1) 
		{
			if (screenTargetPosition == 1) 
			{
				radiography.sprite = possibleSprites[0];
				radiographyScript.imageToUse = smallerSprites[0];
			}
			else if (screenTargetPosition == 2)
			{
				radiography.sprite = possibleSprites[1];
				radiographyScript.imageToUse = smallerSprites[1];
			}
			else if (screenTargetPosition == 3)
			{
				radiography.sprite = possibleSprites[2];
				radiographyScript.imageToUse = smallerSprites[2];
			}
			
			radiography.gameObject.SetActive(true);
		}
		else
		{
			radiography.gameObject.SetActive(false);
		}
	}

}
