// Stand-in for Unity Ads (UnityEngine.Advertisements): no network and no ad shown. An ad "plays" at
// once, and resultCallback gets the viewer's outcome, Host.adResult (Finished unless set).
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		internal static string gameId;
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId, bool testMode) { Advertisement.gameId = gameId; }
		public static bool IsReady() { return !string.IsNullOrEmpty(gameId); }
		public static void Show(string placementId) { }
		public static void Show(string placementId, ShowOptions showOptions) { showOptions.resultCallback?.Invoke(Host.adResult); }
	}
}
