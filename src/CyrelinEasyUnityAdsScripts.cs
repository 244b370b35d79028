/*
 * Sets up Unity Ads and shows its video ads. The manager sits on a child object and keeps its
 * parent alive across scenes. It adds the UnityAds component and hands it the settings asset
 * through a static field. UnityAds.Start then initializes the SDK with the platform's game ID. A
 * rewarded request stores its callback in the shared static rewardFunction event, and
 * HandleShowResult invokes that event only when the ad finishes.
 */
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine;

[System.Serializable]
public class MethodOnRewardedVideoUnityAds : UnityEvent {}

public class CyrelinEasyUnityAdsManager : MonoBehaviour {
    [SerializeField]
    private CyrelinEasyUnityAds cyrelinEasyUnityAds;
    /// <summary>
    /// ShowRewardedVideo clears this event and adds one callback before each rewarded show, so only
    /// the latest request's callback is invoked.
    /// </summary>
    public static MethodOnRewardedVideoUnityAds rewardFunction = new MethodOnRewardedVideoUnityAds();

    private void Awake() {
        // Keeps the parent, and this child with it, alive across scene loads; the manager must
        // have a parent, since transform.parent is dereferenced.
        DontDestroyOnLoad(transform.parent.gameObject);

        // Any extra copy of this manager type removes its own object.
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);

        gameObject.AddComponent<UnityAds>();
        // Setting this after AddComponent still works because UnityAds reads it in Start, which
        // runs later than this Awake.
        UnityAds.cyrelinEasyUnityAds = cyrelinEasyUnityAds;
    }
}

public class UnityAds : MonoBehaviour {
    public static CyrelinEasyUnityAds cyrelinEasyUnityAds;
    // Intialize Unity Ads so ad can be served to users
    void Start() {
        if (Advertisement.isSupported) {
            // Every platform other than the iPhone player, including the editor, falls back to the
            // Android game ID.
            string gameId = Application.platform == RuntimePlatform.IPhonePlayer
                ? cyrelinEasyUnityAds.unityAdsGameIDIos
                : cyrelinEasyUnityAds.unityAdsGameIDAndroid;
            Advertisement.Initialize(gameId, cyrelinEasyUnityAds.enableTestAds);
        }
    }
    // Serve a reward video
    public static void ShowRewardedVideo(UnityAction functionToExecute) {
        // HandleShowResult receives the outcome after the ad closes and decides whether to reward.
        var options = new ShowOptions { resultCallback = HandleShowResult };
        if (Advertisement.IsReady()) {
            // Drops any earlier request's callback so that callback is not also run when this ad
            // finishes.
            CyrelinEasyUnityAdsManager.rewardFunction.RemoveAllListeners();
            CyrelinEasyUnityAdsManager.rewardFunction.AddListener(functionToExecute);
            Advertisement.Show("rewardedVideo", options);
        }
        else {
            Logs.AddLog("Video not available(UnityAds)");
        }
    }

    // Serve a video ad
    public static void ShowVideoAd() {
        if (Advertisement.IsReady()) {
            // Plays with no result callback, so rewardFunction is never invoked for this ad.
            Advertisement.Show("video");
        }
        else {
            Logs.AddLog("Video not available(UnityAds)");
        }
    }

    public static bool HasVideoAvailable() {
        return Advertisement.IsReady();
    }

    private static void HandleShowResult(ShowResult result) {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished view grants the reward; skipped or failed views just log.
                CyrelinEasyUnityAdsManager.rewardFunction.Invoke();
                Logs.AddLog("Video finished and sent reward(UnityAds)");
                break;
            case ShowResult.Skipped:
                Logs.AddLog("Video was skipped.");
                break;
            case ShowResult.Failed:
                Logs.AddLog("Video failed to show.");
                break;
        }
    }
}
