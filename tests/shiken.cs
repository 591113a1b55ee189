using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host as a run would, with the game's statics reset.</summary>
public static class shiken {
	public static List<string> deta = new List<string>();

	public static void hajimeru(string scene, System.Action mae = null, int seed = 0) {
		foreach (FieldInfo f in typeof(static_number).GetFields(BindingFlags.Static | BindingFlags.Public)) {
			f.SetValue(null, f.FieldType == typeof(string) ? string.Empty : (f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null));
		}
		static_number.screen_size_x = 1024f;
		static_number.screen_size_y = 768f;
		Screen.lockCursor = false;
		deta.Clear();
		Runtime.errors.Clear();
		hajime.kaku = s => deta.Add(s);
		mae?.Invoke();
		hajime.junbi(seed);
		Runtime.LoadScene(scene);
		gamen.miru();
	}

	public static void susumu(params string[] lines) {
		nyuuryoku.jikkou(lines);
	}

	public static T hakken<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string moji(string name) {
		return hakken<UnityEngine.UI.Text>(name).text;
	}
}
