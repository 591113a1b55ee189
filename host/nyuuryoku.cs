using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The input script: one step a line, "FRAMES [INPUT ...]", '#' starts a comment. INPUT is a key or
/// virtual button name (a space in a key name written '_'), mouse0, mouse1, MouseX=VALUE or
/// click=OBJECT (that Button's onClick on the step's first frame).
/// </summary>
public static class nyuuryoku {
	/// <summary>The virtual buttons of the game's input settings; their names keep '_'.</summary>
	static readonly string[] botan = { "map_hyouji", "hissatu", "cursol_kesu" };

	public static void jikkou(IEnumerable<string> lines) {
		foreach (string raw in lines) {
			string line = raw.Split('#')[0].Trim();
			if (line == "") continue;
			string[] p = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			int frames = int.Parse(p[0]);
			List<string> held = new List<string>();
			List<string> clicks = new List<string>();
			Dictionary<string, float> axes = new Dictionary<string, float>();
			for (int i = 1; i < p.Length; i++) {
				if (p[i].StartsWith("MouseX=")) {
					axes["Mouse X"] = float.Parse(p[i].Substring(7), CultureInfo.InvariantCulture);
				} else if (p[i].StartsWith("click=")) {
					clicks.Add(p[i].Substring(6));
				} else if (System.Array.IndexOf(botan, p[i]) >= 0) {
					held.Add(p[i]);
				} else {
					held.Add(p[i].Replace('_', ' '));
				}
			}
			for (int f = 0; f < frames; f++) {
				susumu(held, axes, f == 0 ? clicks : null);
			}
		}
	}

	/// <summary>Runs one frame with these inputs held, then prints what changed on screen.</summary>
	public static void susumu(List<string> held, Dictionary<string, float> axes, List<string> clicks) {
		Input.SetFrame(held, axes);
		if (clicks != null) {
			foreach (string name in clicks) {
				GameObject ob = GameObject.Find(name);
				Button button = ob == null ? null : ob.GetComponent<Button>();
				if (button != null) button.onClick.Invoke();
			}
		}
		Runtime.Step();
		gamen.miru();
	}
}
