// Stand-in for the Unity engine (UnityEngine): the scene's objects and components, and the
// messages (Awake, OnEnable, Start, Update, OnDisable) that the engine sends to the scripts.
// Plain: nothing is drawn. Only the members that the project, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// False once destroyed, as in Unity.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Takes only a GameObject: a component fails the cast here, while Unity destroys just that
		/// component.
		/// </summary>
		public static void Destroy(Object obj) { World.pendingDestroy.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static Object[] FindObjectsOfType(Type type) {
			// Only components are searched, so typeof(GameObject) finds nothing here, unlike
			// Unity.
			return World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		// Copies the object, its children and their components field by field; references inside
		// the copied tree point at the copies.
		public static GameObject Instantiate(GameObject original) {
			// Every instance field is copied, private and unserialized ones too, while Unity
			// copies only serialized fields.
			var map = new Dictionary<Object, Object>();
			GameObject copy = original.Clone(null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) {
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue(c);
							f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
						}
					if (pair.Value is MonoBehaviour m)
						m.awoken = m.started = false;
				}
			copy.name = original.name + "(Clone)";
			copy.transform.position = original.transform.position;
			if (copy.activeSelf)
				World.Activate(copy, true);
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			World.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				World.Activate(this, value);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T), true); }

		/// <summary>
		/// Matches the whole name only; Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		internal Component Add(Type type, bool wake) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			c.Added();
			if (wake && activeInHierarchy && c is MonoBehaviour m)
				m.Wake();
			return c;
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components.Skip(1))
				map[c] = copy.Add(c.GetType(), false);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		internal virtual void Added() { }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Messages are found by name, private ones included, as Unity finds them.
		internal void Send(string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Wake() {
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			if (enabled)
				Send("OnEnable");
		}
	}

	public class ScriptableObject : Object { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	// The scene: every live object, the frame's order of messages, end-of-frame destroys and loads.
	static class World {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
		internal static string sceneToLoad;
		internal static string sceneName = "";

		internal static void Activate(GameObject o, bool on) {
			foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>())
				if (on)
					m.Wake();
				else if (m.awoken && m.enabled)
					m.Send("OnDisable");
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, on);
		}

		internal static void Frame() {
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			Func<MonoBehaviour, bool> running = m => m && m.enabled && m.gameObject.activeInHierarchy;
			foreach (MonoBehaviour m in live)
				if (!m.started && running(m)) {
					m.started = true;
					m.Send("Start");
				}
			foreach (MonoBehaviour m in live)
				if (m.started && running(m))
					m.Send("Update");
			LeanTween.update();
			Vungle.update();
			foreach (GameObject o in pendingDestroy.ToArray())
				Remove(o);
			pendingDestroy.Clear();
			if (sceneToLoad != null) {
				foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
					Remove(o);
				sceneName = sceneToLoad;
				sceneToLoad = null;
			}
		}

		/// <summary>
		/// No OnDestroy is sent here, unlike Unity; scripts get at most OnDisable.
		/// </summary>
		internal static void Remove(GameObject o) {
			if (o.destroyed)
				return;
			if (o.activeInHierarchy)
				Activate(o, false);
			o.transform.parent?.children.Remove(o.transform);
			Forget(o);
		}

		static void Forget(GameObject o) {
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
			objects.Remove(o);
			o.transform.children.ForEach(child => Forget(child.gameObject));
		}
	}
}
