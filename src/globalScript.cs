using UnityEngine;

/// <summary>
/// One per room, on the object that holds the room's shared sounds; audioSFX[0] is the eating
/// sound. It also finds where things are dropped and shows the full-screen ad.
/// </summary>
public class globalScript : MonoBehaviour {

	public static AudioSource[] audioSFX;

	void Awake ()
	{
		audioSFX = GetComponents<AudioSource> ();
	}

	/// <summary>
	/// Of the objects at origin whose name is in validObjects, leaving out self, the one drawn on
	/// top; null when there is none.
	/// </summary>
	public static GameObject getRaycastedObject (Vector2 origin, GameObject self, string[] validObjects)
	{
		Collider2D found = null;
		foreach (Collider2D hit in Physics2D.OverlapPointAll (origin)) 
		{
			if (hit.gameObject != self && System.Array.IndexOf (validObjects, hit.name) >= 0
				&& (found == null || touchController.sortingOrder (hit) > touchController.sortingOrder (found)))
				found = hit;
		}
		return found == null ? null : found.gameObject;
	}

	public static void showFullScreenAd ()
	{
		if (UnityAds.HasVideoAvailable ())
			UnityAds.ShowVideoAd ();
		else
			VungleAds.ShowVideoAd ();
	}
}
