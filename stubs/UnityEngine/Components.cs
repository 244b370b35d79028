// Stand-in for the Unity engine's built-in components: sprites, renderers, sound, animator, text,
// 2D colliders and the orthographic camera. Nothing is drawn and no sound is made; each keeps the
// state that the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// A blank placeholder with a size in world units.
	public class Sprite : Object {
		internal readonly Vector2 size;
		public Sprite(float width = 1, float height = 1) { size = new Vector2(width, height); }
	}

	public class Material {
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component {
		Material instance;
		public Material material { get { return instance ?? (instance = new Material()); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public int sortingOrder;
		public Color color = new Color(1, 1, 1);
		public Bounds bounds { get { return new Bounds(transform.position, sprite == null ? new Vector3(0, 0) : Transform.Times(sprite.size, transform.lossyScale)); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class TextMesh : Component {
		public string text;
		public Color color;
	}

	public abstract class Collider2D : Behaviour {
		public abstract Bounds bounds { get; }
		public bool OverlapPoint(Vector2 point) { return enabled && bounds.Contains(point); }
	}

	// Sized to its object's sprite when added, else 1x1.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position, Transform.Times(size, transform.lossyScale)); } }
		internal override void Added() {
			Sprite sprite = GetComponent<SpriteRenderer>()?.sprite;
			if (sprite != null)
				size = sprite.size;
		}
	}

	public static class Physics2D {
		// The enabled colliders of active objects at the point.
		public static Collider2D[] OverlapPointAll(Vector2 point) {
			return World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.OverlapPoint(point)).ToArray();
		}
	}

	// Orthographic, centred on its position; the screen is Screen.width by Screen.height pixels.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get { return World.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - Screen.width / 2f) * unitsPerPixel, at.y + (position.y - Screen.height / 2f) * unitsPerPixel, at.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 at = transform.position;
			return new Vector3((position.x - at.x) / unitsPerPixel + Screen.width / 2f, (position.y - at.y) / unitsPerPixel + Screen.height / 2f, position.z - at.z);
		}
	}
}
