/*
 * Sets up Vungle and shows its ads. The manager keeps its parent alive across scenes and passes
 * the settings asset to VungleAds through a static field. It then adds the component, whose Awake
 * initializes the SDK. VungleAds listens to SDK events while enabled. When an ad finishes with a
 * completed view, it invokes the shared static rewardFunction. Rewarded requests load their
 * callback into that event, and plain video requests clear it.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;

[System.Serializable]
public class MethodOnRewardedVideoVungle : UnityEvent {}

public class CyrelinEasyVungleManager : MonoBehaviour {
    [SerializeField]
    private CyrelinEasyVungle cyrelinEasyVungle;
    public static MethodOnRewardedVideoVungle rewardFunction = new MethodOnRewardedVideoVungle();

    private void Awake() {
        DontDestroyOnLoad(transform.parent.gameObject);

        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);
            
        // This must come before AddComponent, because VungleAds.Awake runs inside that call and
        // reads this field to initialize the SDK.
        VungleAds.cyrelinEasyVungle = cyrelinEasyVungle;
        gameObject.AddComponent<VungleAds>();
    }
}

public class VungleAds : MonoBehaviour {
     public static CyrelinEasyVungle cyrelinEasyVungle;

     void OnEnable() {
         // The handlers stay attached only while the component is enabled. OnDisable removes the
         // same ones, so a disabled or destroyed component gets no SDK callbacks.
         Vungle.onAdStartedEvent += onAdStartedEvent;
         Vungle.onAdFinishedEvent += onAdFinishedEvent;
         Vungle.adPlayableEvent += adPlayableEvent;
     }

     void OnDisable() {
         Vungle.onAdStartedEvent -= onAdStartedEvent;
         Vungle.onAdFinishedEvent -= onAdFinishedEvent;
         Vungle.adPlayableEvent -= adPlayableEvent;
     }

     void Awake() {
         // Both platform IDs go to the SDK at once. Awake runs before OnEnable, so init happens
         // before the handlers are attached.
         Vungle.init(cyrelinEasyVungle.vungleAppIDAndroid, cyrelinEasyVungle.vungleAppIDIos, string.Empty);
     }

     void onAdStartedEvent() {
         Logs.AddLog("onAdStartedEvent(Vungle)");
     }

     void adPlayableEvent(bool playable) {
         Logs.AddLog("adPlayableEvent: " + playable + "(Vungle)");
     }

     public static void ShowRewardedVideo(UnityAction functionToExecute) {
         if (Vungle.isAdvertAvailable()) {
             CyrelinEasyVungleManager.rewardFunction.RemoveAllListeners();
             CyrelinEasyVungleManager.rewardFunction.AddListener(functionToExecute);
             Dictionary<string, object> options = new Dictionary<string, object>();
             // Marks this play as rewarded; the callback itself runs later from onAdFinishedEvent.
             options["incentivized"] = true;
             Vungle.playAdWithOptions(options);
         }
         else {
             Logs.AddLog("Ad not available(Vungle)");
         }
     }

     public static void ShowVideoAd() {
         if (Vungle.isAdvertAvailable()) {
             // Clearing the event means a completed non-incentivized view invokes nothing, so no
             // stale reward is granted.
             CyrelinEasyVungleManager.rewardFunction.RemoveAllListeners();
             Dictionary<string, object> options = new Dictionary<string, object>();
             options["incentivized"] = false;
             Vungle.playAdWithOptions(options);
         }
         else {
             Logs.AddLog("Ad not available(Vungle)");
         }
     }

     public static bool HasVideoAvailable() {
        return Vungle.isAdvertAvailable();
    }

    void onAdFinishedEvent(AdFinishedEventArgs arg) {
         // Only a completed view triggers the reward; an incomplete one just logs.
         if(arg.IsCompletedView) {
             CyrelinEasyVungleManager.rewardFunction.Invoke();
             Logs.AddLog("Video finished and sent reward(Vungle)");
         }
         else {
             Logs.AddLog("Video not completed(Vungle)");
         }
     }
 }
