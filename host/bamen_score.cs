/*
 * Builds the score scene: one object holding score_gamen_control with placeholder sounds and
 * sprites and an AudioSource, plus root-level texts, some of them given starting text.
 */
using UnityEngine;

/// <summary>The score screen, with its register and back buttons wired to score_gamen_control.</summary>
public static class bamen_score {
	public static void tsukuru() {
		GameObject score = new GameObject("score");
		bamen.sozai(score.AddComponent<score_gamen_control>());
		score.AddComponent<AudioSource>();
		bamen.moji("Result").text = "Result";
		bamen.moji("konkai_txt");
		bamen.moji("message").text = "ハイスコア更新！";
		bamen.moji("yourname_txt");
		bamen.moji("highscore").text = "HighScore!";
		bamen.moji("text");
		bamen.ui("Text_folder");
		// With oya null, both buttons sit at the root.
		bamen.botan("touroku", null, score, "touroku_click");
		bamen.botan("touroku_sinai", null, score, "modoru_click");
	}
}
