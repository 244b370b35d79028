/*
 * While both chairs have a child, tilts the seesaw up to 15 degrees each way on a sine of elapsed
 * time and plays its sound every 2.4 seconds.
 */
using UnityEngine;

public class seesawClass : MonoBehaviour {

	private GameObject chair1;
	private GameObject chair2;

	private float timer;
	private float soundTimer;

	private AudioSource audioSFX;

	void Start () 
	{
		timer = 0.0f;

		chair1 = transform.GetChild (0).gameObject;
		chair2 = transform.GetChild (1).gameObject;

		audioSFX = GetComponent<AudioSource> ();
		// Starting at 2.4 makes the sound play on the first frame both seats are filled; timer is
		// never reset, so the swing resumes its phase.
		soundTimer = 2.4f;
	}

	void Update ()
	{
		if (chair1.transform.childCount > 0 && chair2.transform.childCount > 0) 
		{
			timer += Time.deltaTime;
			soundTimer += Time.deltaTime;
			transform.rotation = Quaternion.Euler(0,0,15.0f * Mathf.Sin(timer));

			if (soundTimer >= 2.4f) 
			{
				soundTimer = 0;
				audioSFX.Play();
			}
		}
		else
		{

		}
	}

}
