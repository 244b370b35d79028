// The start: it does the host's part for one room. It builds the room in code as its scene would
// hold it (placeholder sprites, no art), reads touches from standard input, one a line in world
// units ("down X Y", "move X Y", "up", "wait SECONDS"), runs the frames and prints what the room
// holds at the end.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
	const float frame = 1 / 30f;

	// A sprite with its collider and a sound, as most things in a room have.
	static GameObject Make(string name, Transform parent, float x, float y, float width, float height, int order) {
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y);
		SpriteRenderer rend = o.AddComponent<SpriteRenderer>();
		rend.sprite = new Sprite(width, height) { name = name };
		rend.sortingOrder = order;
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<AudioSource>();
		return o;
	}

	static void Main() {
		SceneManager.LoadScene("room1");
		Host.Frame(frame);
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("touchController").AddComponent<touchController>();
		new GameObject("globalScript").AddComponent<AudioSource>().gameObject.AddComponent<globalScript>();
		Logs logs = new GameObject("Logs").AddComponent<Logs>();
		logs.logText = logs.gameObject.AddComponent<Text>();
		Transform gameGroup = new GameObject("GameGroup").transform;
		Make("floorGroup", gameGroup, 0, -2.5f, 17.8f, 5, 0);
		Transform characterGroup = new GameObject("characterGroup").transform;
		characterGroup.parent = gameGroup;
		Make("platform", characterGroup, -6, -3, 1.5f, 0.3f, 1);
		Make("character", characterGroup, -6, -2, 1, 2, 50).AddComponent<characterClass>().sittingSprite = new Sprite(1, 1.5f) { name = "sitting" };
		Make("chair", gameGroup, -2, -2, 1.2f, 1.2f, 40);
		Make("flower", gameGroup, 2, -1.5f, 0.5f, 0.8f, 45).AddComponent<flowerClass>();
		Make("faceBody", gameGroup, 5, 1, 2, 2, 30);
		Make("light", gameGroup, 0, 3.5f, 1, 1, 20).AddComponent<toggleLightClass>();
		Make("arrow", gameGroup, 8, 0, 1, 1, 60).AddComponent<arrowChangeRoomClass>().nextRoom = "room2";
		Host.Frame(frame);

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float[] numbers = Array.ConvertAll(words, w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0);
			Vector2 at = words.Length > 2 ? Camera.main.WorldToScreenPoint(new Vector3(numbers[1], numbers[2])) : new Vector3(0, 0);
			if (words.Length == 0)
				continue;
			else if (words[0] == "down")
				Host.Press(at);
			else if (words[0] == "move")
				Host.Move(at);
			else if (words[0] == "up")
				Host.Release();
			for (float t = 0; t < (words[0] == "wait" ? numbers[1] : frame); t += frame)
				Host.Frame(frame);
		}

		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
			SpriteRenderer rend = t.GetComponent<SpriteRenderer>();
			AudioSource sound = t.GetComponent<AudioSource>();
			Console.WriteLine(t.name + ": parent " + (t.parent == null ? "none" : t.parent.name) + ", position " + t.position
				+ (rend == null ? "" : ", sprite " + rend.sprite?.name + ", order " + rend.sortingOrder + ", alpha " + rend.color.a.ToString("F2", CultureInfo.InvariantCulture))
				+ (sound == null ? "" : sound.isPlaying ? ", sound played" : ", no sound"));
		}
		Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		Console.WriteLine("logs: " + logs.logText.text);
	}
}
