// Stand-in for LeanTween, the tweening library: a small working tween engine with the members that
// the project calls. A tween starts from the object's value when its delay ends, runs over its
// time with its ease, then calls onComplete and, when asked, destroys the object. Host.Frame
// advances the tweens once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr {
	internal GameObject target;
	internal float time, delay, passed;
	internal bool started;
	internal Vector3 from, to;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Func<float, float> ease = t => t;
	internal Action onComplete;
	public bool destroyOnComplete;

	public LTDescr setEaseOutQuad() { ease = t => 1 - (1 - t) * (1 - t); return this; }
	public LTDescr setEaseOutElastic() { ease = t => t >= 1 ? 1 : (float)(1 + Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3)); return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween {
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return place(gameObject, false, to, time, true, true); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return place(gameObject, false, new Vector3(to, 0), time, true, false); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return place(gameObject, false, new Vector3(0, to), time, false, true); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return place(gameObject, true, to, time, true, true); }
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return place(gameObject, true, new Vector3(to, 0), time, true, false); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return place(gameObject, true, new Vector3(0, to), time, false, true); }

	// Degrees about z.
	public static LTDescr rotateZ(GameObject gameObject, float to, float time) {
		Transform t = gameObject.transform;
		return add(gameObject, new Vector3(to, 0), time, () => new Vector3(t.eulerAngles.z, 0),
			v => t.rotation = Quaternion.Euler(0, 0, v.x));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		Transform t = gameObject.transform;
		return add(gameObject, to, time, () => t.localScale, v => t.localScale = v);
	}

	// The alpha of the object's SpriteRenderer.
	public static LTDescr alpha(GameObject gameObject, float to, float time) {
		SpriteRenderer r = gameObject.GetComponent<SpriteRenderer>();
		return add(gameObject, new Vector3(to, 0), time, () => new Vector3(r.color.a, 0), v => r.color = new Color(r.color.r, r.color.g, r.color.b, v.x));
	}

	// Drops the object's tweens without completing them.
	public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.target == gameObject); }

	internal static void update() {
		foreach (LTDescr d in tweens.ToArray()) {
			if (!d.target) {
				tweens.Remove(d);
				continue;
			}
			d.passed += Time.deltaTime;
			if (d.passed < d.delay)
				continue;
			if (!d.started) {
				d.started = true;
				d.from = d.get();
			}
			float k = d.time <= 0 ? 1 : Math.Min(1, (d.passed - d.delay) / d.time);
			d.set(d.from + (d.to - d.from) * d.ease(k));
			if (k < 1)
				continue;
			tweens.Remove(d);
			d.onComplete?.Invoke();
			if (d.destroyOnComplete)
				UnityEngine.Object.Destroy(d.target);
		}
	}

	// Moves on the axes asked for, in world or local space; the other axes stay free.
	static LTDescr place(GameObject gameObject, bool local, Vector3 to, float time, bool x, bool y) {
		Transform t = gameObject.transform;
		return add(gameObject, to, time, () => local ? t.localPosition : t.position, v => {
			Vector3 p = local ? t.localPosition : t.position;
			if (x) p.x = v.x;
			if (y) p.y = v.y;
			if (local) t.localPosition = p; else t.position = p;
		});
	}

	static LTDescr add(GameObject gameObject, Vector3 to, float time, Func<Vector3> get, Action<Vector3> set) {
		var d = new LTDescr { target = gameObject, to = to, time = time, get = get, set = set };
		tweens.Add(d);
		return d;
	}
}
