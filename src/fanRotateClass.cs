/*
 * Spins the fan two full turns over one second with easing on each touch, plays its sound, and
 * stops the sound when the spin completes. A touch during a spin cancels the running tween, which
 * also drops that tween's completion callback, and starts a fresh 720-degree spin from the current
 * angle.
 */
using UnityEngine;

public class fanRotateClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }

    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        LeanTween.cancel(this.gameObject);
        LeanTween.rotateZ(this.gameObject, transform.eulerAngles.z + 720,1).setEaseOutQuad().setOnComplete(fanEnded);
        GetComponent<AudioSource>().Play();
        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        touchController.FocusObject = null;
        return false;//don't want to grab focus
    }

     void fanEnded() {
         GetComponent<AudioSource>().Stop();
     }
}
