/*
 * While this object has at least one child, swings its parent back and forth about the Z axis, 3
 * degrees each way, with the sine phase advancing three times as fast as real time.
 */
using UnityEngine;

public class altalenaClass : MonoBehaviour {

	private float timer;
	private float soundTimer;

	private AudioSource audioSFX;

	// Called on initialization
	void Start () 
	{
		timer = 0.0f;
		audioSFX = GetComponent<AudioSource> ();
		soundTimer = 2.4f;
	}

	void Update ()
	{
		if (transform.childCount > 0) 
		{
			timer += Time.deltaTime * 3.0f;
			transform.parent.rotation = Quaternion.Euler(0,0,3.0f * Mathf.Sin(timer));

			soundTimer += Time.deltaTime;

			if (soundTimer >= 1.2f) 
			{
				soundTimer = 0;
			}
		}
	}

}
