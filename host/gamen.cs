using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen print: "FRAME OBJECT: TEXT" when an active Text's text changes and
/// "FRAME OBJECT: SPRITE" when an active Image's sprite changes.
/// </summary>
public static class gamen {
	static Dictionary<Component, string> mae = new Dictionary<Component, string>();
	static bool yomikomi;

	/// <summary>A scene was loaded: the next look, before Start runs, prints nothing.</summary>
	public static void wasureru() {
		mae.Clear();
		yomikomi = true;
	}

	public static void miru() {
		if (yomikomi) {
			yomikomi = false;
			return;
		}
		foreach (Text t in Object.FindObjectsOfType<Text>()) {
			kuraberu(t, t.text ?? "");
		}
		foreach (Image img in Object.FindObjectsOfType<Image>()) {
			string name = img.sprite == null ? "" : (img.sprite.name != "" ? img.sprite.name : "sprite " + img.sprite.texture.width + "x" + img.sprite.texture.height);
			kuraberu(img, name);
		}
	}

	static void kuraberu(Component c, string now) {
		string old;
		if (mae.TryGetValue(c, out old) ? old != now : now != "") {
			hajime.kaku(Runtime.frame + " " + c.gameObject.name + ": " + now.Replace("\n", "\\n"));
		}
		mae[c] = now;
	}
}
