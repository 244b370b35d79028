// Stand-in for the Vungle SDK's Unity plug-in (global namespace): no network and no ad shown. An ad
// "plays" at once: it starts, then finishes, completed as Host.vungleCompletedView says. On the
// frame after an init with an id, it says whether an ad can play.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs {
	public bool IsCompletedView { get; set; }
}

public static class Vungle {
	static string androidAppId, iosAppId;
	static bool playablePending;

	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<bool> adPlayableEvent;

	public static void init(string androidAppId, string iosAppId, string winAppId) {
		Vungle.androidAppId = androidAppId;
		Vungle.iosAppId = iosAppId;
		playablePending = !string.IsNullOrEmpty(androidAppId) || !string.IsNullOrEmpty(iosAppId);
	}

	// Host.Frame calls this.
	internal static void update() {
		if (playablePending) {
			playablePending = false;
			adPlayableEvent?.Invoke(isAdvertAvailable());
		}
	}

	// True once the id of the current platform is set.
	public static bool isAdvertAvailable() {
		return !string.IsNullOrEmpty(Application.platform == RuntimePlatform.IPhonePlayer ? iosAppId : androidAppId);
	}

	public static void playAdWithOptions(Dictionary<string, object> options) {
		onAdStartedEvent?.Invoke();
		onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = Host.vungleCompletedView });
	}
}
