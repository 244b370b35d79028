// Stand-in for the Unity engine's player loop and services: Screen, Time, Input, PlayerPrefs (in
// memory), Application.platform, and Host, which is no Unity member: it does the player's part
// for the example and the tests (the finger and the frames).
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	// Unity turns a touch into mouse button 0.
	public static class Input {
		internal static bool down, held, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		// Android unless the host sets another.
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public static class Host {
		static bool finger, wasDown;

		// What the viewer of an ad does: Unity Ads' outcome, and whether a Vungle view completes.
		public static ShowResult adResult = ShowResult.Finished;
		public static bool vungleCompletedView = true;

		// The finger for the next frame, at a screen point.
		public static void Press(Vector2 screenPoint) { finger = true; Input.mousePosition = screenPoint; }
		public static void Move(Vector2 screenPoint) { Input.mousePosition = screenPoint; }
		public static void Release() { finger = false; }

		// One frame: the input edges, pending Starts, Updates, tweens, Vungle's report, then destroys
		// and scene loads.
		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			Input.down = finger && !wasDown;
			Input.up = !finger && wasDown;
			Input.held = finger;
			wasDown = finger;
			World.Frame();
		}

		// An empty world, as when the player starts again.
		public static void Reset() {
			foreach (GameObject o in World.objects.FindAll(o => o.transform.parent == null))
				World.Remove(o);
			World.pendingDestroy.Clear();
			World.sceneToLoad = null;
			World.sceneName = "";
			LeanTween.tweens.Clear();
			PlayerPrefs.ints.Clear();
			Application.platform = RuntimePlatform.Android;
			Advertisement.gameId = null;
			Vungle.init(null, null, null);
			adResult = ShowResult.Finished;
			vungleCompletedView = true;
			finger = wasDown = false;
			Input.mousePosition = new Vector3(0, 0);
		}
	}
}
