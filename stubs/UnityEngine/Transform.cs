// Stand-in for the game engine (UnityEngine): Transform and RectTransform. Rotations are kept as
// Euler angles in [0,360); a child's angles add to its parent's.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		[NonSerialized] internal Transform parent_tr;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		Vector3 local_position;
		Vector3 local_euler;
		Vector3 local_scale = Vector3.one;

		public Transform parent { get { return parent_tr; } }
		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
		public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
		public Vector3 lossyScale {
			get { return parent_tr == null ? local_scale : Vector3.Scale(parent_tr.lossyScale, local_scale); }
		}
		public Vector3 position {
			get {
				if (parent_tr == null) return local_position;
				Vector3 v = Vector3.Scale(parent_tr.lossyScale, local_position);
				Vector3 e = parent_tr.eulerAngles;
				return parent_tr.position + (e == Vector3.zero ? v : Quaternion.Euler(e) * v);
			}
			set {
				if (parent_tr == null) { local_position = value; return; }
				Vector3 v = Quaternion.Inverse(parent_tr.rotation) * (value - parent_tr.position);
				Vector3 s = parent_tr.lossyScale;
				local_position = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}
		public Vector3 eulerAngles {
			get { return parent_tr == null ? local_euler : Wrap(parent_tr.eulerAngles + local_euler); }
			set { local_euler = Wrap(parent_tr == null ? value : value - parent_tr.eulerAngles); }
		}
		/// <summary>
		/// Read-only in this stub; Unity's Transform.rotation also has a setter.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }

		static Vector3 Wrap(Vector3 v) {
			return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
		}
		static float Wrap(float a) {
			a %= 360f;
			if (a < 0) a += 360f;
			return a >= 360f ? 0 : a;
		}

		/// <summary>Moves this transform under parent (null for the root), keeping its world position and angles.</summary>
		public void SetParent(Transform p) {
			Vector3 pos = position;
			Vector3 euler = eulerAngles;
			if (parent_tr != null) parent_tr.children.Remove(this);
			parent_tr = p;
			if (p != null) p.children.Add(this);
			position = pos;
			eulerAngles = euler;
		}

		/// <summary>
		/// Unity's Transform.Find treats a name containing '/' as a path through descendants; this
		/// stub compares the whole name against direct children only.
		/// </summary>
		public Transform FindChild(string name) {
			foreach (Transform c in children) if (!c.destroyed && c.gameObject.name == name) return c;
			return null;
		}

		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			eulerAngles = new Vector3(pitch, yaw, 0);
		}
	}

	/// <summary>With the anchors at the centre, anchoredPosition is the local position's x and y.</summary>
	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
