/*
 * Builds the dungeon scene: a gamecontroler object carrying the game's controller scripts, a
 * camera with the BGM script, a canvas of named texts and images, the player under mikatafolder,
 * and then the templates. Templates other than HP_moto are placed through moto. moto advances the
 * counter basho before each placement, so templates land 10 units apart along x at z = -20, in
 * call order. Reordering or inserting a moto call shifts every later template. Empty sound and
 * sprite fields of the scripts that go through bamen.sozai get blank placeholders.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dungeon. The scripts build each floor from the templates ("..._moto", hako, kabe1, yuka1,
/// ken, ...), which sit parked at negative x and z, apart from each other.
/// </summary>
public static class bamen_a {
	/// <summary>
	/// Number of templates placed so far in the current build of the scene.
	/// </summary>
	static int basho;

	/// <summary>The next parking spot for a template.</summary>
	static GameObject moto(string name, float y = 0.5f) {
		// Incremented before use, so the first call gives x = -30, the second -40, and so on.
		basho++;
		return bamen.ob(name, -20 - 10 * basho, y, -20);
	}

	public static void tsukuru() {
		// Reset so that a reload of the scene puts every template at the same spot as the first
		// load did, instead of continuing the count.
		basho = 0;
		GameObject gc = new GameObject("gamecontroler");
		bamen.sozai(gc.AddComponent<gamecontroler>());
		bamen.sozai(gc.AddComponent<map_creator>());
		gc.AddComponent<gameobject_find>();
		gc.AddComponent<AudioSource>();

		GameObject camera = bamen.ob("camera", 0, 4, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		bamen.sozai(camera.AddComponent<BGMcontroler>());

		GameObject canvas = bamen.ui("Canvas");
		canvas.AddComponent<AudioSource>();

		GameObject folder = bamen.ob("mikatafolder", 0, 0, 0);
		GameObject mikata = bamen.ob("mikata", 0, 0, 0, folder);
		// Reads mikata.controller from the application's base directory while the scene is built,
		// so a missing file stops the build.
		mikata.AddComponent<Animator>().runtimeAnimatorController = RuntimeAnimatorController.Load(AppContext.BaseDirectory + "mikata.controller");
		for (int i = 0; i < 3; i++) mikata.AddComponent<MMD4MecanimMorphHelper>();
		// The physics body is a sibling of mikata under mikatafolder, not its child.
		bamen.mikata_rigid(0, 0.8f, 0, folder);

		bamen.ob("start", 0, 0.05f, 0);
		GameObject goal = bamen.ob("goal", 0, 0.05f, 0);
		goal.AddComponent<goal>();
		bamen.hako(goal, 2, 1, 2, true);
		bamen.ob("etc", 0, 0, 0);
		bamen.ob("tekicopy_folder", 0, 0, 0);
		bamen.ob("mapcopy_folder", 0, 0, 0);
		bamen.ob("teki_HP_folder", 0, 0, 0, bamen.ob("teki_HP_folder_folder", 0, 0, 0));

		foreach (string name in new[] { "FPS", "jouhou_kuro", "jouhou_siro", "status_maxhp", "status_atk", "status_delay",
				"status_mapkaisuu", "status_tpup", "status_hangen", "floor_kuro", "floor_siro", "score_kuro", "score_siro",
				"floor_hyouji_txt" }) {
			bamen.moji(name, canvas);
		}
		bamen.moji("gameover_txt", canvas).text = "GAME OVER";
		bamen.gazou("kaogura", canvas).sprite = bamen.sprite("kaogura1_1");
		bamen.gazou("hukidasi", canvas);
		bamen.gazou("mapgazou", canvas).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 1000);
		bamen.gazou("mikata_TP_aka", canvas);
		foreach (string name in new[] { "houi", "mikata_HP_midori", "mikata_stamina_kiiro", "status_folder", "canvas_kuro", "floor_hyouji" }) {
			bamen.ui(name, canvas);
		}
		bamen.ui("tuginokai", canvas).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000);

		GameObject kougeki = moto("kougeki_moto", 0.8f);
		bamen.sozai(kougeki.AddComponent<kougeki>());
		bamen.hako(kougeki, 1, 1, 1, true);
		moto("hit_moto").AddComponent<hitcontroler>();
		string[] teki = { "teki_moto", "teki_moto2", "teki_moto3", "teki_moto4", "teki_moto5", "teki_moto6", "teki_moto7", "teki_moto8" };
		for (int i = 0; i < teki.Length; i++) {
			GameObject t = moto(teki[i]);
			t.tag = "teki";
			// teki_shurui follows the array order, so teki_moto is 1 and teki_moto8 is 8. These
			// eight take the 3rd through 10th spots, x = -50 to -120.
			t.AddComponent<tekicontroler>().teki_shurui = i + 1;
			t.AddComponent<Rigidbody>().drag = 5f;
			bamen.hako(t, 1, 1, 1, false);
			t.AddComponent<AudioSource>();
		}
		foreach (string name in new[] { "ken", "ken2", "ken3" }) {
			GameObject k = moto(name, 0.8f);
			k.AddComponent<ken>();
			k.AddComponent<TrailRenderer>().enabled = false;
		}
		moto("frame_enchant_moto", 0.1f);
		moto("yuka1", 0);
		GameObject kabe = moto("kabe1", 1);
		kabe.tag = "kabe";
		bamen.hako(kabe, 2, 2, 2, false);
		moto("taimatu_moto", 0.9f);
		GameObject hako = moto("hako", 0.2f);
		hako.AddComponent<item>();
		bamen.hako(hako, 1, 0.4f, 1, true);
		// HP_moto is a canvas child moved to x = -2000 rather than a moto template, so it takes no
		// spot from basho.
		GameObject hp = bamen.ui("HP_moto", canvas);
		hp.transform.position = new Vector3(-2000, 0, 0);
		bamen.ui("HP_midori", hp);

		GameObject tama = moto("tama_moto", 0.4f);
		bamen.sozai(tama.AddComponent<tamacontroler>());
		tama.AddComponent<Rigidbody>().useGravity = false;
		bamen.hako(tama, 0.3f, 0.3f, 0.3f, false);
		tama.AddComponent<AudioSource>();
		// Counting the moto calls, tama_moto is the 19th, at x = -210, so Fire sits exactly at its
		// parent's place, (-210, 0.4, -20).
		bamen.ob("Fire", tama.transform.position.x, 0.4f, -20, tama);

		GameObject hantei = moto("hantei_moto");
		hantei.AddComponent<teki_kougeki>();
		hantei.AddComponent<easy_shori>();
		bamen.hako(hantei, 1, 1, 1, true);
		// These five get easy_shori, while the four in the next loop get no component at all.
		foreach (string name in new[] { "explosion_moto", "Lightning Spark_moto", "Lightning_mini_moto", "holy_blast", "explosion_b_moto" }) {
			moto(name).AddComponent<easy_shori>();
		}
		foreach (string name in new[] { "explosion_mini_moto", "fire_spray_moto", "darkmist_b_moto", "holy_shine_moto" }) {
			moto(name);
		}
	}
}
