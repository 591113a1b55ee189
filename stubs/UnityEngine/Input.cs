// Stand-in for the game engine (UnityEngine): Input (set by the host each frame), Screen, Time,
// Application and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> before = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>The host sets what is held this frame: key names ("w", "left shift"), virtual
		/// button names, "mouse0" / "mouse1", and axis values.</summary>
		public static void SetFrame(IEnumerable<string> names, Dictionary<string, float> axis_values) {
			before = held;
			held = new HashSet<string>(names);
			axes = axis_values ?? new Dictionary<string, float>();
		}

		public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0); } }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
		public static bool GetButtonDown(string name) { return GetKeyDown(name); }
		public static bool GetMouseButton(int button) { return GetKey("mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse" + button); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public static class Application {
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		/// <summary>The level loads at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Runtime.level_machi = name; }
	}

	public static class Debug {
		public static Action<string> log = Console.WriteLine;
		public static void Log(object message) { log(message == null ? "Null" : message.ToString()); }
	}
}
