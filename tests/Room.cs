using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A room as its scene would hold it, built anew for each test, and the player's finger.
public abstract class Room {
	protected readonly GameObject gameGroup, floor;
	protected readonly AudioSource eating;
	protected readonly Text log;
	protected readonly Logs logs;

	protected Room() {
		Host.Reset();
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("touchController").AddComponent<touchController>();
		eating = new GameObject("globalScript").AddComponent<AudioSource>();
		eating.gameObject.AddComponent<globalScript>();
		logs = new GameObject("Logs").AddComponent<Logs>();
		log = logs.logText = logs.gameObject.AddComponent<Text>();
		gameGroup = new GameObject("GameGroup");
		floor = Make("floorGroup", 0, -2.5f, 0, gameGroup, 17.8f, 5);
		Host.Frame(0.02f);
		logs.ClearLogs();
	}

	// A sprite of width by height with its collider and a sound.
	protected static GameObject Make(string name, float x, float y, int order = 10, GameObject parent = null, float width = 1, float height = 1) {
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y);
		SpriteRenderer rend = o.AddComponent<SpriteRenderer>();
		rend.sprite = new Sprite(width, height);
		rend.sortingOrder = order;
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<AudioSource>();
		return o;
	}

	protected static T Add<T>(string name, float x, float y, int order = 10, GameObject parent = null, float width = 1, float height = 1) where T : Component {
		return Make(name, x, y, order, parent, width, height).AddComponent<T>();
	}

	// A character 2 high standing at x, y in its group, with its platform as child 0.
	protected characterClass Character(float x, float y) {
		var group = new GameObject("characterGroup");
		group.transform.parent = gameGroup.transform;
		Make("platform", x, y - 1, 1, group, 1, 0.2f);
		return Add<characterClass>("character", x, y, 50, group, 1, 2);
	}

	// An object of a scene whose private settings are set before Awake, under a parent.
	protected static T Scene<T>(string field, object settings) where T : MonoBehaviour {
		var o = new GameObject(typeof(T).Name);
		o.transform.parent = new GameObject("parent").transform;
		o.SetActive(false);
		T script = o.AddComponent<T>();
		typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, settings);
		o.SetActive(true);
		return script;
	}

	protected static void Down(float x, float y) { Host.Press(Camera.main.WorldToScreenPoint(new Vector3(x, y))); Host.Frame(0.02f); }
	protected static void Move(float x, float y) { Host.Move(Camera.main.WorldToScreenPoint(new Vector3(x, y))); Host.Frame(0.02f); }
	protected static void Up() { Host.Release(); Host.Frame(0.02f); }
	protected static void Tap(float x, float y) { Down(x, y); Up(); }
	protected static void Drag(float x, float y, float toX, float toY) { Down(x, y); Move(toX, toY); Up(); }

	protected static void Wait(float seconds) {
		for (float t = 0; t < seconds; t += 0.05f)
			Host.Frame(0.05f);
	}

	protected static Vector3 Position(Component c) { return c.transform.position; }
}
