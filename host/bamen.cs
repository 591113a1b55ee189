using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene builders share these helpers. Each builder creates only the objects and components
/// that the scripts look up or need; art and sound are blank placeholders named after the script
/// field they fill.
/// </summary>
public static class bamen {
	static Dictionary<string, UnityEngine.Object> sozai_list = new Dictionary<string, UnityEngine.Object>();

	public static void touroku() {
		Runtime.AddScene("title", bamen_title.tsukuru);
		Runtime.AddScene("heya", bamen_heya.tsukuru);
		Runtime.AddScene("a", bamen_a.tsukuru);
		Runtime.AddScene("score", bamen_score.tsukuru);
		Runtime.AddScene("story", bamen_story.story);
		Runtime.AddScene("story2", bamen_story.story2);
		Runtime.AddScene("test", bamen_story.test);
	}

	/// <summary>An object at (x, y, z), under oya when one is given.</summary>
	public static GameObject ob(string name, float x, float y, float z, GameObject oya = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (oya != null) o.transform.SetParent(oya.transform);
		return o;
	}

	/// <summary>The player's body, mikata_rigid: tag Player, a Rigidbody whose drag settles a walk, a capsule.</summary>
	public static GameObject mikata_rigid(float x, float y, float z, GameObject oya = null) {
		GameObject rigid = ob("mikata_rigid", x, y, z, oya);
		rigid.tag = "Player";
		rigid.AddComponent<Rigidbody>().drag = 10f;
		CapsuleCollider capsule = rigid.AddComponent<CapsuleCollider>();
		capsule.radius = 0.3f;
		capsule.height = 1.6f;
		return rigid;
	}

	/// <summary>A UI object with a RectTransform, under oya when one is given.</summary>
	public static GameObject ui(string name, GameObject oya = null) {
		GameObject o = new GameObject(name, typeof(RectTransform));
		if (oya != null) o.transform.SetParent(oya.transform);
		return o;
	}

	public static Text moji(string name, GameObject oya = null) {
		return ui(name, oya).AddComponent<Text>();
	}

	public static Image gazou(string name, GameObject oya = null) {
		return ui(name, oya).AddComponent<Image>();
	}

	/// <summary>A Button whose onClick sends method to target, as the scene's button would.</summary>
	public static Button botan(string name, GameObject oya, GameObject target, string method) {
		Button b = ui(name, oya).AddComponent<Button>();
		b.onClick.AddListener(() => target.SendMessage(method));
		return b;
	}

	/// <summary>A box collider of the given size, a trigger when trigger is set.</summary>
	public static BoxCollider hako(GameObject o, float sx, float sy, float sz, bool trigger) {
		BoxCollider b = o.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>Fills every empty public AudioClip and Sprite field of c with a blank placeholder named after the field.</summary>
	public static T sozai<T>(T c) where T : Component {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(AudioClip)) f.SetValue(c, clip(f.Name));
			else if (f.FieldType == typeof(Sprite)) f.SetValue(c, sprite(f.Name));
		}
		return c;
	}

	public static AudioClip clip(string name) {
		if (!sozai_list.ContainsKey("clip " + name)) sozai_list["clip " + name] = AudioClip.Create(name, 1, 1, 44100, false);
		return (AudioClip)sozai_list["clip " + name];
	}

	public static Sprite sprite(string name) {
		if (!sozai_list.ContainsKey("sprite " + name)) {
			Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
			s.name = name;
			sozai_list["sprite " + name] = s;
		}
		return (Sprite)sozai_list["sprite " + name];
	}
}
