// Stand-in for the game engine (UnityEngine): Animator with int and bool parameters and a
// controller read from a plain file, one transition a line:
//   FROM -> TO : PARAMETER == VALUE      (FROM may be "any"; VALUE an integer, true or false)
// The first state named is the default one. Transitions are applied once a frame, after Update.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public struct AnimatorStateInfo {
		public int nameHash;
	}

	public class RuntimeAnimatorController : Object {
		internal string default_state;
		internal List<string[]> transitions = new List<string[]>();

		public static RuntimeAnimatorController Load(string path) {
			RuntimeAnimatorController c = new RuntimeAnimatorController { name = Path.GetFileNameWithoutExtension(path) };
			foreach (string raw in File.ReadAllLines(path)) {
				string line = raw.Split('#')[0].Trim();
				if (line == "") continue;
				string[] p = line.Replace("->", " ").Replace(":", " ").Replace("==", " ").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length != 4) throw new FormatException("bad transition: " + raw);
				if (c.default_state == null) c.default_state = p[0] == "any" ? p[1] : p[0];
				c.transitions.Add(p);
			}
			return c;
		}
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] string state;

		public string currentState {
			get { return state ?? (runtimeAnimatorController != null ? runtimeAnimatorController.default_state : "idle"); }
		}

		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + currentState) };
		}

		public static int StringToHash(string name) {
			unchecked {
				int h = (int)2166136261;
				foreach (char ch in name) h = (h ^ ch) * 16777619;
				return h;
			}
		}

		internal void Apply() {
			if (runtimeAnimatorController == null) return;
			string now = currentState;
			foreach (string[] t in runtimeAnimatorController.transitions) {
				if ((t[0] != now && t[0] != "any") || t[1] == now) continue;
				bool hit = t[3] == "true" || t[3] == "false" ? GetBool(t[2]) == (t[3] == "true") : GetInteger(t[2]) == int.Parse(t[3]);
				if (hit) { state = t[1]; return; }
			}
		}
	}
}
