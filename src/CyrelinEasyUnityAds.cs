/*
 * Holds Unity Ads settings as an asset: a test-mode flag, per-platform enable flags and game IDs,
 * the last two read at ad startup.
 */
using UnityEngine;

public class CyrelinEasyUnityAds : ScriptableObject {
    [SerializeField]
    public bool enableTestAds = false;
    [SerializeField]
    public bool unityAdsAvailableForAndroid = false;
    [SerializeField]
    public string unityAdsGameIDAndroid;
    [SerializeField]
    public bool unityAdsAvailableForIos = false;
    [SerializeField]
    public string unityAdsGameIDIos;
}
