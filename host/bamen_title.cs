using UnityEngine;

/// <summary>The title scene: one object, "title", with the title script.</summary>
public static class bamen_title {
	public static void tsukuru() {
		new GameObject("title").AddComponent<title_controler>();
	}
}
