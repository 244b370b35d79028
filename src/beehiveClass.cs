/*
 * Shakes the object briefly after each touch. TouchBegan plays the sound and restarts a timer, and
 * Update then rocks the z rotation along a sine wave until the timer passes its limit. A touch
 * during a shake restarts it from zero.
 */
using UnityEngine;

public class beehiveClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    
    private float timer;
    private bool shake;

    public bool TouchBegan(Vector2 touchPosition)
    {
       GetComponent<AudioSource>().Play();
       shake = true;
       timer = 0;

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

    void Start () {
        timer = 0;
        shake = false;
    }
    
    void Update () {
        if (shake == true) {
            // The timer gains 10 units per second, so a shake lasts about one second. It sweeps
            // ±10 degrees over about 1.6 sine periods (10 / 2π).
            timer += Time.deltaTime*10;
            transform.rotation = Quaternion.Euler(0,0,10*Mathf.Sin(timer));
            if (timer > 10) {
                timer = 0;
                shake = false;
            }
        }
    }
}
