/*
 * Runs a scan sequence as a state machine driven by the child count. When a second child appears,
 * that child is taken as the character. After half a second the loop sound starts, the character
 * rises and two beam lights fade in. The beams then pulse while indicator lights switch on one per
 * second, and after six seconds everything stops, the character moves to a fixed spot and its
 * collider is enabled. The machine waits until the character is gone before accepting another.
 */
using UnityEngine;

public class mriAnimClass : MonoBehaviour {

	private bool isMring;

	private string state;
	private float timer;
	private float sinTimer;

	private GameObject character;

	private GameObject lights;
	private GameObject light1;
	private GameObject light2;

	// Initialization
	void Start () 
	{
		timer = 0.0f;
		state = "waiting";
		isMring = false;

		lights = transform.GetChild (0).gameObject;
		light1 = lights.transform.GetChild (0).gameObject;
		light2 = lights.transform.GetChild (1).gameObject;
	}

	// Called on each frame
	void Update () 
	{
		//Waiting for a character to place
		if (state == "waiting") 
		{
			// Child 0 is the lights group, so a second child means something has been placed, and
			// index 1 is treated as the character.
			if (transform.childCount >= 2) 
			{
				timer = 0.0f;
				isMring = true;
				state = "prepare";

				character = transform.GetChild (1).gameObject;

				// The lights group needs at least seven children; indicators 2 to 6 are hidden so
				// each scan counts up from none.
				for (int i = 2; i <= 6; i++)
					lights.transform.GetChild (i).gameObject.SetActive (false);
			}
		} 
		else if (state == "prepare") 
		{
			timer += Time.deltaTime;

			if (timer > 0.5f) 
			{
				GetComponent<AudioSource> ().loop = true;
				GetComponent<AudioSource> ().Play ();

				LeanTween.moveLocalY (character, character.transform.localPosition.y + 0.25f, 0.5f);

				state = "lights";
				timer = 0.0f;
				sinTimer = 0.0f;

				LeanTween.alpha (light1, 1.0f, 0.1f);
				LeanTween.alpha (light2, 1.0f, 0.1f);
			}
		} 
		else if (state == "lights") 
		{
			// sinTimer grows by 0.1 per frame, not per second, so the pulse speed depends on frame
			// rate.
			sinTimer += 0.1f;
			Vector2 lightScale = light1.transform.localScale;
			lightScale.y = 1.0f + Mathf.Sin(sinTimer) * 0.3f;
			light1.transform.localScale = lightScale;

			// light2 takes light1's new scale with its y replaced by the cosine, so the two beams
			// pulse a quarter cycle apart between 0.7 and 1.3.
			lightScale = light1.transform.localScale;
			lightScale.y = 1.0f + Mathf.Cos(sinTimer) * 0.3f;
			light2.transform.localScale = lightScale;

			timer += Time.deltaTime;

			if (timer > 6.0f) 
			{
				GetComponent<AudioSource> ().Stop ();

				LeanTween.alpha (light1, 0.0f, 0.1f);
				LeanTween.alpha (light2, 0.0f, 0.1f);

				// Here the character's collider is enabled and state waits until it is no longer a
				// child.
				LeanTween.moveLocal (character, new Vector2 (0.53f, -3.4f), 0.25f).setEaseOutQuad ();

				character.GetComponent<BoxCollider2D> ().enabled = true;

				state = "waitingToRemove";
			}
			else if (timer >= 5.0f)
				lights.transform.GetChild (6).gameObject.SetActive (true);
			else if (timer >= 4.0f)
				lights.transform.GetChild (5).gameObject.SetActive (true);
			else if (timer >= 3.0f)
				lights.transform.GetChild (4).gameObject.SetActive (true);
			else if (timer >= 2.0f)
				lights.transform.GetChild (3).gameObject.SetActive (true);
			else if (timer >= 1.0f)
				lights.transform.GetChild (2).gameObject.SetActive (true);

		}
		else if (state == "waitingToRemove") 
		{
			if (transform.childCount <= 1) 
			{
				state = "waiting";
			}
		}

	}

}
