// Stand-in for the Unity engine's smaller namespaces: UI.Text, UnityEvent and UnityAction,
// SceneManager (scenes are not written: a loaded room is empty), and EventSystems, which logs.cs
// names but does not use.
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() {
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get { return World.sceneName; } }
	}

	public static class SceneManager {
		// At the end of the frame every root object not kept by DontDestroyOnLoad is destroyed.
		public static void LoadScene(string sceneName) { World.sceneToLoad = sceneName; }
		public static Scene GetActiveScene() { return new Scene(); }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem { }
}
