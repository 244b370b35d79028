/*
 * Builds a room-change arrow whose next room is "kitchen" and checks the active scene name after
 * touches. With no Unity Ads manager, the room still changes and the log ends with the Vungle
 * not-available line. With one ready, nothing is logged. Locks follow the PlayerPrefs key
 * "isAllUnlocked", doors need a first touch, and found gems are stored in PlayerPrefs under their
 * names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Changing room through the ad, locked rooms and doors, and the gems.
public class RoomTests : Room {
	arrowChangeRoomClass Arrow(bool locked) {
		arrowChangeRoomClass arrow = Add<arrowChangeRoomClass>("arrow", 8, 0);
		// This is the arrow's second AudioSource after Make's. The door test expects it to play on
		// the touch that changes room.
		arrow.gameObject.AddComponent<AudioSource>();
		arrow.nextRoom = "kitchen";
		arrow.isLocked = locked;
		arrow.shopHover = new GameObject("shop");
		arrow.shopHover.SetActive(false);
		// Child 0 is the lock icon, hidden until a locked arrow is touched.
		Make("lock", 8, 0, 5, arrow.gameObject).SetActive(false);
		return arrow;
	}

	static string Scene() { return SceneManager.GetActiveScene().name; }

	[Fact]
	public void ReleasedArrowChangesRoomAfterTheAd() {
		Arrow(false);
		// The room changes on release, not on touch.
		Down(8, 0);
		Assert.NotEqual("kitchen", Scene());
		Up();
		Assert.Equal("kitchen", Scene());
		Assert.EndsWith("Ad not available(Vungle)", log.text);
	}

	[Fact]
	public void WithUnityAdsReadyTheAdIsTheirs() {
		Scene<CyrelinEasyUnityAdsManager>("cyrelinEasyUnityAds", new CyrelinEasyUnityAds { unityAdsGameIDAndroid = "1" });
		Arrow(false);
		Tap(8, 0);
		Assert.Equal("kitchen", Scene());
		// The log stays at its cleared header, because a ready Unity Ads manager logs no line.
		Assert.Equal("Logs: ", log.text);
	}

	[Fact]
	public void LockedArrowOpensTheShopUnlessAllIsUnlocked() {
		arrowChangeRoomClass arrow = Arrow(true);
		Tap(8, 0);
		Assert.True(arrow.shopHover.activeSelf && arrow.transform.GetChild(0).gameObject.activeSelf);
		Assert.NotEqual("kitchen", Scene());
		PlayerPrefs.SetInt("isAllUnlocked", 1);
		arrow = Arrow(true);
		// The second arrow is moved to (-8, 0) so the tap misses the first one.
		arrow.transform.position = new Vector3(-8, 0);
		Tap(-8, 0);
		Assert.False(arrow.shopHover.activeSelf || arrow.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("kitchen", Scene());
	}

	[Fact]
	public void DoorSlidesOpenOnTheFirstTouchAndTheRoomChangesOnTheNext() {
		arrowChangeRoomClass arrow = Arrow(false);
		AudioSource[] sounds = arrow.GetComponents<AudioSource>();
		arrow.door = Make("door", 6, 0, 5, null, 2, 2);
		// The first touch slides the door from x 6 to 8 and plays the first sound only. The room
		// changes on the second touch.
		Tap(8, 0);
		Wait(2);
		Assert.Equal(8, Position(arrow.door.transform).x, 3);
		Assert.True(sounds[0].isPlaying && !sounds[1].isPlaying);
		Assert.NotEqual("kitchen", Scene());
		Tap(8, 0);
		Assert.True(sounds[1].isPlaying);
		Assert.Equal("kitchen", Scene());
	}

	[Fact]
	public void FoundGemsAreKeptAndAllFoundShowTheUnlockable() {
		gemFoundClass gem = Add<gemFoundClass>("ruby", 0, 0);
		gem.gemName = "ruby";
		Tap(0, 0);
		// A found gem is stored as 1 under its name, and its collider goes off so it can't be
		// found twice.
		Assert.Equal(1, PlayerPrefs.GetInt("ruby"));
		Assert.False(gem.GetComponent<BoxCollider2D>().enabled);
		gem = Add<gemFoundClass>("ruby", 2, 0);
		gem.gemName = "ruby";
		GameObject unlockable = new GameObject("unlockable");
		unlockable.SetActive(false);
		gemCheckerClass checker = new GameObject("checker").AddComponent<gemCheckerClass>();
		checker.gemsNames = new[] { "ruby", "opal" };
		checker.gemsObject = new[] { Make("rubyIcon", 0, 4), Make("opalIcon", 1, 4) };
		checker.gemsObject[1].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
		checker.unlockable = unlockable;
		Host.Frame(0.02f);
		// Ruby is already stored, so this second ruby gem is hidden after a frame. Opal is not, so
		// nothing unlocks yet.
		Assert.False(gem.gameObject.activeSelf);
		Assert.False(unlockable.activeSelf);
		PlayerPrefs.SetInt("opal", 1);
		checker.gameObject.SetActive(false);
		// The inactive checker is cloned and activated, so its start-up runs again with opal
		// stored. The clone points to the same icons and unlockable.
		Object.Instantiate(checker.gameObject).SetActive(true);
		Host.Frame(0.02f);
		// The opal icon's alpha goes from 0.3 to 1 once opal is found.
		Assert.Equal(1, checker.gemsObject[1].GetComponent<SpriteRenderer>().color.a);
		Assert.True(unlockable.activeSelf);
	}
}
