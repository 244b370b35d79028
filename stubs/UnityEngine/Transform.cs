// Stand-in for the Unity engine's Transform: a world position is the parent's position plus the
// local position times the parent's world scale; rotation is kept but not composed.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);
		// The turn about z alone, in degrees from 0 to 360, as nothing here turns about x or y.
		public Vector3 eulerAngles { get { float z = (float)(System.Math.Atan2(rotation.z, rotation.w) * 360 / System.Math.PI); return new Vector3(0, 0, z < 0 ? z + 360 : z); } }

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Times(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Times(localPosition, parentTransform.lossyScale); }
			set { localPosition = parentTransform == null ? value : Over(value - parentTransform.position, parentTransform.lossyScale); }
		}

		// A new parent keeps the world position and the world scale.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position, worldScale = lossyScale;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				localScale = value == null ? worldScale : Over(worldScale, value.lossyScale);
				position = worldPosition;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		internal static Vector3 Times(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static Vector3 Over(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
