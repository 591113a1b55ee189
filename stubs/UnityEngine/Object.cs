// Stand-in for the game engine (UnityEngine): Object, GameObject, Component and the behaviours.
// Not the engine; it holds only what the game's scripts and the host program call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public class Object {
		static int saigo_id;
		[NonSerialized] internal int id = ++saigo_id;
		[NonSerialized] internal bool destroyed;
		public string name { get; set; }

		public static bool operator ==(Object a, Object b) {
			bool a_null = ReferenceEquals(a, null) || a.destroyed;
			bool b_null = ReferenceEquals(b, null) || b.destroyed;
			if (a_null || b_null) return a_null && b_null;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return id; }

		public static Object Instantiate(Object original) {
			return Runtime.Clone((GameObject)original, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Runtime.Clone((GameObject)original, position);
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
		/// <summary>The components of type T on active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in Runtime.objects)
				if (go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
			return list.ToArray();
		}
		public static void Destroy(Object obj) {
			if (obj != null) Runtime.destroy_machi.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		[NonSerialized] internal bool activeSelf = true;
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] Transform tr;

		public GameObject(string name) : this(name, false) {}
		/// <summary>With typeof(RectTransform) among the types the object gets a RectTransform, as UI objects do.</summary>
		public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0) {
			foreach (Type t in components) if (t != typeof(RectTransform)) AddComponent(t);
		}
		internal GameObject(string name, bool rect) {
			this.name = name;
			tr = rect ? new RectTransform() : new Transform();
			Attach(tr);
			Runtime.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public T[] GetComponents<T>() where T : class {
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Runtime.Added(c);
			return c;
		}
		internal void Attach(Component c) {
			c.go = this;
			components.Add(c);
		}

		/// <summary>Calls the named method, of any access, on every behaviour of this object.</summary>
		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb) Runtime.Call(mb, methodName);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Runtime.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int start_frame;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Runtime.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines() {
			Runtime.StopAllCoroutines(this);
		}
	}
}
