/*
 * Shows a random caption built from one entry each of the time, city and cap arrays, joined by
 * wide runs of spaces, in a random color from colors. Start sets the first caption, and each touch
 * picks a new one and plays a sound. Every array must be non-empty, because an index is drawn from
 * 0 up to its length.
 */
using UnityEngine;

public class changeTextOnTouchClass : MonoBehaviour, ITouchable {

    private bool mustFocus = true;
    public bool MustFocus {
        get { return mustFocus;}
        set {return;}
    }
    
    public string[] timeText;
    public string[] cityText;
    public string[] capText;
    public Color[] colors;
    private TextMesh thisMesh; 
    private Vector3 baseScale;
    private float scale = 0.8f;

    //Touch
    public bool TouchBegan(Vector2 touchPosition)
    {
        changeText();
        GetComponent<AudioSource>().Play();
        return false;//don't want to grab focus
    }
    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (isInBounds == false)
            touchController.FocusObject = null;

        return false;//don't want to grab focus
    }
    public bool TouchEnded(Vector2 touchPosition)
    {
        
        touchController.FocusObject = null;

        return false;//don't want to grab focus
    }

     void Start() {
         thisMesh = GetComponent<TextMesh>();
         changeText();
     }
     void changeText() {
         // Each part is drawn independently, so the same caption can come up twice in a row.
         thisMesh.text = timeText[Random.Range(0,timeText.Length)] + "          " + cityText[Random.Range(0,cityText.Length)] + "          " + capText[Random.Range(0,capText.Length)];
         thisMesh.color = colors[Random.Range(0,colors.Length)];
     }
}
