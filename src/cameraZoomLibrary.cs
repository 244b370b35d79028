using UnityEngine;

public class cameraZoomLibrary : MonoBehaviour {

	private Camera thisCamera;

	void Start () 
	{
		thisCamera = Camera.main;
	}
	
	/// <summary>
	/// Shrinks the main camera's orthographic size by amount and moves this object toward
	/// zoomTowards by amount divided by size of the gap; for example, size 5 and amount 1 move it
	/// one fifth of the way.
	/// </summary>
	public void ZoomOrthoCamera(Vector3 zoomTowards, float amount)
	{
		float multiplier = (1 / thisCamera.orthographicSize ) * amount;
		
		transform.position += (zoomTowards - transform.position) * multiplier;
		thisCamera.orthographicSize -= amount;
	}
}
