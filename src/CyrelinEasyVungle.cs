/*
 * Holds Vungle enable flags and app IDs for each platform; VungleAds passes both IDs to the SDK.
 */
using UnityEngine;

public class CyrelinEasyVungle : ScriptableObject {
    [SerializeField]
    public bool vungleAvailableForAndroid = false;
    [SerializeField]
    public string vungleAppIDAndroid;
    [SerializeField]
    public bool vungleAvailableForIOS = false;
    [SerializeField]
    public string vungleAppIDIos;
}
