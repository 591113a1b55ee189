using UnityEngine;

/// <summary>The story scenes: the intro (story) and the ending (story2).</summary>
public static class bamen_story {
	/// <summary>The intro: the camera starts behind z = 0 and flies in.</summary>
	public static void story() {
		new GameObject("story").AddComponent<story_controler>();
		bamen.ob("camera", 0, 700, -300).AddComponent<Camera>();
		bamen.moji("moji");
	}

	/// <summary>The ending: the corridor pieces the script copies, the camera, the character, the staff roll and the light.</summary>
	public static void story2() {
		new GameObject("story2").AddComponent<story2>();
		bamen.ob("cube", 0, 0, 0);
		bamen.ob("kabe", -100, 1, -100);
		bamen.ob("yuka_moto", -100, 0, -100);
		bamen.ob("camera", 0, 2, -63).AddComponent<Camera>();
		bamen.ob("mikata", 0, 0, -60).AddComponent<Animator>();
		bamen.ui("staffroll");
		bamen.moji("msg");
		bamen.ob("hikari", -10000, 0, 0);
	}

	/// <summary>The test scene: a camera with the test script, looking at a cube.</summary>
	public static void test() {
		GameObject camera = bamen.ob("camera", 0, 1, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<test>();
		bamen.ob("Cube", 1, 1, 0);
	}
}
