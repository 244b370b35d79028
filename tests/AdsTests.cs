/*
 * Builds each ad manager as a loaded scene would, through Room.Scene, then calls its static show
 * methods and checks the reward count in paid and the end of the on-screen log. Host.adResult
 * picks the Unity Ads outcome and Host.vungleCompletedView the Vungle one. Application.platform
 * picks which of the two ids counts. The zoom and logs tests use only the fixtures that Room
 * builds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The camera zoom, the logs window, and the two ad managers as a scene holds them.
public class AdsTests : Room {
	/// <summary>
	/// Counts reward callbacks. xUnit makes a new test-class instance for each test, so it starts
	/// at 0.
	/// </summary>
	int paid;

	/// <summary>
	/// The manager gets one frame after waking. VungleManager leaves that frame to its caller, so a
	/// test can check what that frame logs.
	/// </summary>
	static void UnityAdsManager(string android, string ios) {
		Scene<CyrelinEasyUnityAdsManager>("cyrelinEasyUnityAds", new CyrelinEasyUnityAds { unityAdsGameIDAndroid = android, unityAdsGameIDIos = ios });
		Host.Frame(0.02f);
	}

	static void VungleManager(string android, string ios) {
		Scene<CyrelinEasyVungleManager>("cyrelinEasyVungle", new CyrelinEasyVungle { vungleAppIDAndroid = android, vungleAppIDIos = ios });
	}

	[Fact]
	public void ZoomMovesTowardThePointAndShrinksTheView() {
		cameraZoomLibrary zoom = Camera.main.gameObject.AddComponent<cameraZoomLibrary>();
		Host.Frame(0.02f);
		// Zooming toward (5, 5) by 1 is expected to move the camera to x 1 and shrink the
		// orthographic view to 4.
		zoom.ZoomOrthoCamera(new Vector3(5, 5), 1);
		Assert.Equal(1, Position(zoom).x, 3);
		Assert.Equal(4, Camera.main.orthographicSize);
	}

	[Fact]
	public void LogsShowToggleAndClear() {
		Logs.AddLog("hello");
		// Each entry follows the "Logs: " header after a " | " separator, so one entry reads
		// "Logs:  | hello".
		Assert.Equal("Logs:  | hello", log.text);
		GameObject window = new GameObject("window");
		// A new GameObject starts active, so the first ShowLogs hides the window and the second
		// shows it again.
		logs.ShowLogs(window);
		Assert.False(window.activeSelf);
		logs.ShowLogs(window);
		Assert.True(window.activeSelf);
		logs.ClearLogs();
		Assert.Equal("Logs: ", log.text);
	}

	[Theory]
	[InlineData(ShowResult.Finished, 1, "Video finished and sent reward(UnityAds)")]
	[InlineData(ShowResult.Skipped, 0, "Video was skipped.")]
	[InlineData(ShowResult.Failed, 0, "Video failed to show.")]
	public void UnityAdsPayOnlyAFinishedVideo(ShowResult result, int pay, string logged) {
		UnityAdsManager("1", "");
		// Each row sets the outcome the show call reports, and only Finished pays.
		Host.adResult = result;
		UnityAds.ShowRewardedVideo(() => paid++);
		Assert.Equal(pay, paid);
		Assert.EndsWith(logged, log.text);
	}

	[Fact]
	public void UnityAdsTakeThePlatformsIdAndLogWhenNotReady() {
		// On iPhone the empty iOS id counts, so neither show call finds a video and each logs one
		// line.
		Application.platform = RuntimePlatform.IPhonePlayer;
		UnityAdsManager("1", "");
		UnityAds.ShowVideoAd();
		UnityAds.ShowRewardedVideo(() => paid++);
		Assert.Equal(0, paid);
		Assert.EndsWith("Video not available(UnityAds) | Video not available(UnityAds)", log.text);
	}

	[Theory]
	[InlineData(true, 1, "Video finished and sent reward(Vungle)")]
	[InlineData(false, 0, "Video not completed(Vungle)")]
	public void VunglePaysOnlyACompletedView(bool completed, int pay, string logged) {
		VungleManager("a", "");
		// The first frame after init with a non-empty id raises adPlayableEvent, and the manager
		// logs its value.
		Host.Frame(0.02f);
		Assert.EndsWith("adPlayableEvent: True(Vungle)", log.text);
		Host.vungleCompletedView = completed;
		VungleAds.ShowRewardedVideo(() => paid++);
		Assert.Equal(pay, paid);
		Assert.EndsWith(logged, log.text);
		// A plain video ad takes no callback, so paid stays where the rewarded one left it.
		VungleAds.ShowVideoAd();
		Assert.Equal(pay, paid);
	}

	[Fact]
	public void VungleTakesThePlatformsIdAndLogsWhenNoAdIsAvailable() {
		// iosAppId is empty, so isAdvertAvailable is false on iPhone.
		Application.platform = RuntimePlatform.IPhonePlayer;
		VungleManager("a", "");
		VungleAds.ShowRewardedVideo(() => paid++);
		Assert.Equal(0, paid);
		Assert.EndsWith("Ad not available(Vungle)", log.text);
	}

	[Fact]
	public void SecondManagerIsDestroyedAndTheFirstKeptAcrossRooms() {
		UnityAdsManager("1", "");
		UnityAdsManager("1", "");
		VungleManager("a", "");
		VungleManager("a", "");
		// Each second manager is expected to remove itself, and the first to survive the room
		// change.
		SceneManager.LoadScene("kitchen");
		Host.Frame(0.02f);
		Assert.Single(Object.FindObjectsOfType(typeof(CyrelinEasyUnityAdsManager)));
		Assert.Single(Object.FindObjectsOfType(typeof(CyrelinEasyVungleManager)));
		// The surviving Vungle manager still shows a completed rewarded view after the room
		// change.
		VungleAds.ShowRewardedVideo(() => paid++);
		Assert.Equal(1, paid);
	}
}
