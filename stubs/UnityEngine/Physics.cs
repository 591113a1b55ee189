// Stand-in for the game engine (UnityEngine): plain physics. Bodies move by their velocity with
// drag and gravity and rest on a ground plane at y = 0; colliders are axis-aligned boxes; overlaps
// send the trigger and collision messages. Nothing is pushed apart. Each body is checked against every collider.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force, ForceMode mode) {
			if (mode == ForceMode.Force) velocity += force / mass * Time.deltaTime;
			else if (mode == ForceMode.Acceleration) velocity += force * Time.deltaTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) {}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 half { get { return Vector3.one * 0.5f; } }
		internal Vector3 Extents() {
			Vector3 s = transform.lossyScale;
			Vector3 h = half;
			return new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		internal override Vector3 half { get { return size * 0.5f; } }
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 half { get { return new Vector3(radius, height / 2f, radius); } }
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

		internal static void Reset() { touching.Clear(); }

		struct Box { public Collider col; public Vector3 min, max; public bool body; }

		internal static void Step() {
			float dt = Time.deltaTime;
			List<Box> boxes = new List<Box>();
			foreach (GameObject go in Runtime.objects) {
				if (!go.activeInHierarchy) continue;
				Rigidbody rb = null;
				Collider first = null;
				foreach (Component c in go.components) {
					if (c is Rigidbody r) rb = r;
					if (c is Collider cl && first == null) first = cl;
				}
				if (rb != null && !rb.isKinematic) Ugokasu(rb, first, dt);
				foreach (Component c in go.components) {
					if (c is Collider col && col.enabled) {
						Vector3 p = go.transform.position, e = col.Extents();
						boxes.Add(new Box { col = col, min = p - e, max = p + e, body = rb != null });
					}
				}
			}
			List<int> bodies = new List<int>();
			for (int i = 0; i < boxes.Count; i++) if (boxes[i].body) bodies.Add(i);
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			foreach (int i in bodies) {
				Box a = boxes[i];
				for (int j = 0; j < boxes.Count; j++) {
					Box b = boxes[j];
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.z < b.min.z || b.max.z < a.min.z || a.max.y < b.min.y || b.max.y < a.min.y) continue;
					if (j == i || (b.body && j < i) || a.col.gameObject == b.col.gameObject) continue;
					Collider p = a.col.id < b.col.id ? a.col : b.col, q = p == a.col ? b.col : a.col;
					now[((long)p.id << 32) | (uint)q.id] = new[] { p, q };
				}
			}
			foreach (KeyValuePair<long, Collider[]> kv in now) {
				Collider p = kv.Value[0], q = kv.Value[1];
				bool trigger = p.isTrigger || q.isTrigger;
				if (touching.ContainsKey(kv.Key)) {
					if (trigger) Okuru(p, q, "OnTriggerStay");
				} else {
					Okuru(p, q, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				}
			}
			foreach (KeyValuePair<long, Collider[]> kv in touching) {
				Collider p = kv.Value[0], q = kv.Value[1];
				if (now.ContainsKey(kv.Key) || p.destroyed || q.destroyed) continue;
				if (p.isTrigger || q.isTrigger) Okuru(p, q, "OnTriggerExit");
			}
			touching = now;
		}

		static void Ugokasu(Rigidbody rb, Collider col, float dt) {
			if (rb.useGravity) rb.velocity += gravity * dt;
			rb.velocity = rb.velocity * Mathf.Clamp01(1f - rb.drag * dt);
			Vector3 p = rb.transform.position + rb.velocity * dt;
			if (rb.useGravity) {
				float h = col != null ? col.Extents().y : 0f;
				if (p.y < h) {
					p.y = h;
					if (rb.velocity.y < 0) rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
				}
			}
			rb.transform.position = p;
		}

		static void Okuru(Collider p, Collider q, string message) {
			if (message == "OnCollisionEnter") {
				Hanei(p.gameObject, message, new Collision { gameObject = q.gameObject, collider = q });
				Hanei(q.gameObject, message, new Collision { gameObject = p.gameObject, collider = p });
			} else {
				Hanei(p.gameObject, message, q);
				Hanei(q.gameObject, message, p);
			}
		}

		static void Hanei(GameObject go, string message, object arg) {
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Runtime.Call(mb, message, arg);
		}
	}
}
