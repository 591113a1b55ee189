using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home room, 10 x 10 with its floor at y = 0. The player starts at (5,1,3) facing +x: the
/// front door (door_hantei) ahead, the book by it (boost_hantei), the left door
/// (door_hantei_escape) at +z, the PC (Table_Big) behind with the epilogue table (epi_table) before
/// it, and the clock (tokei_hantei) at -z. mokuhyou rides 1 unit ahead of the character.
/// </summary>
public static class bamen_heya {
	public static void tsukuru() {
		GameObject gc = bamen.ob("Main_Camera", 1, 4, 3);
		bamen.sozai(gc.AddComponent<gamecontroler_heya>());

		GameObject mikata = bamen.ob("mikata", 5, 0, 3);
		bamen.ob("8", 5, 0, 3, mikata).AddComponent<Animator>();
		GameObject mokuhyou = bamen.ob("mokuhyou", 5, 1, 4, mikata);
		mokuhyou.AddComponent<heya_mokuhyou>();
		mokuhyou.AddComponent<AudioSource>();
		bamen.hako(mokuhyou, 0.5f, 0.5f, 0.5f, true);
		mokuhyou.AddComponent<Rigidbody>().isKinematic = true;

		bamen.mikata_rigid(5, 1, 3);

		bamen.hako(bamen.ob("Table_Big", 0.5f, 1, 3), 1, 2, 2, true);
		bamen.hako(bamen.ob("door_hantei", 9.5f, 1, 3), 1, 2, 2, true);
		bamen.hako(bamen.ob("boost_hantei", 9.5f, 1, 6), 1, 2, 1.5f, true);
		bamen.hako(bamen.ob("door_hantei_escape", 5, 1, 9.5f), 2, 2, 1, true);
		bamen.hako(bamen.ob("epi_table", 2.5f, 1, 3), 1, 2, 1, true);
		bamen.hako(bamen.ob("tokei_hantei", 5, 1, 0.5f), 2, 2, 1, true);

		bamen.moji("text");
		GameObject folder2 = bamen.ui("Text_folder2");
		bamen.ui("Text_folder", folder2);
		bamen.ui("Text_folder_moto", folder2);
		bamen.ui("Image").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000);
		bamen.moji("Ranking");
		bamen.moji("message");
		bamen.ui("kuro");
		bamen.moji("highscore");
		bamen.moji("gold");
		bamen.moji("toutatu");
		bamen.moji("timer");

		GameObject boost = bamen.ui("boost_folder");
		boost.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -3000);
		foreach (string kind in new[] { "atk", "maxhp", "atkdelay", "map" }) {
			bamen.moji(kind + "_now", boost);
			bamen.moji(kind + "_tugi", boost);
			bamen.moji(kind + "_shouhi", boost);
		}
		bamen.moji("shojikin", boost);
		GameObject tpup = bamen.ui("tpup_f", boost);
		bamen.moji("tpup_now", tpup);
		bamen.moji("tpup_tugi", tpup);
		bamen.moji("tpup_shouhi", tpup);
		bamen.botan("atkup", boost, gc, "atkup");
		bamen.botan("maxhpup", boost, gc, "maxhpup");
		bamen.botan("atkdelayup", boost, gc, "atkdelayup");
		bamen.botan("mapup", boost, gc, "mapup");
		bamen.botan("tpupup", tpup, gc, "tpupup");
		bamen.botan("boostmodoru", boost, gc, "boostmodoru");

		bamen.moji("tut_text");
		bamen.ui("tutorial_window").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -3000);
	}
}
