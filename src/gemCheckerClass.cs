/*
 * At scene start, reads a saved flag for each gem name and makes the matching gem object fully
 * opaque white when it is set. gemsObject is indexed in parallel, so it must be at least as long
 * as gemsNames. Once every gem is found the unlockable is shown, and an empty name list counts as
 * complete.
 */
using UnityEngine;

public class gemCheckerClass : MonoBehaviour {
    public string[] gemsNames;
    public GameObject[] gemsObject;
    public GameObject unlockable;

    // Use this for initialization
    void Start () {
        int totalFound = 0;
        for (int i = 0; i < gemsNames.Length; i++) {
            if (PlayerPrefs.GetInt(gemsNames[i]) == 1) {
                gemsObject[i].GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                totalFound++;
            }
        }
        if (totalFound >= gemsNames.Length) {
            unlockable.SetActive(true);
        }
	}
}
