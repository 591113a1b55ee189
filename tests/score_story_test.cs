/*
 * Drives the score screen, the home room's ranking board and the two story scenes step by step
 * through shiken, and checks the texts, positions, sounds, saves and scene changes they produce.
 * score starts the score scene with a current score, a high score, a name and an id. touroku puts
 * entries straight onto the leaderboard over HTTP. Tests that read the board start it with
 * leaderboard_kidou and stop it at the end, while the error tests stop it first so the game's
 * requests fail. Each step string given to susumu starts with a number and may add an input such
 * as mouse0, a key, or click= a button name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class score_story_test {
	/// <summary>
	/// When Text_folder has no text(Clone) child, rows returns an empty array, so a board that has
	/// not been filled reads as empty. Otherwise it gathers every Text named text(Clone), and the
	/// asserts read these as rank, name, score triples.
	/// </summary>
	static Text[] rows() {
		return GameObject.Find("Text_folder").transform.FindChild("text(Clone)") == null ? new Text[0]
			: UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.gameObject.name == "text(Clone)").ToArray();
	}

	static void score(int kore, int high, string name = "neko") {
		// The lambda runs after shiken resets the statics and before the scene loads, so these are
		// the values the score scene starts with.
		shiken.hajimeru("score", () => {
			static_number.score = kore;
			static_number.high_score = high;
			static_number.name = name;
			static_number.id = "0001";
		});
	}

	static void touroku(string name, int score) {
		// The entry is added directly, so the name must already be in the form the game sends,
		// such as inu@0002. A null error needs the board to be running.
		WWW www = new WWW("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE/add/" + name + "/" + score);
		Assert.Null(www.error);
	}

	[Fact]
	public void a_new_high_score_is_registered_then_the_ranking_shows_with_the_players_row_red() {
		shiken.leaderboard_kidou();
		touroku("inu@0002", 900);
		// A current score of 500 beats the high score of 100, so the screen offers registration
		// and raises high_score to 500.
		score(500, 100);
		shiken.susumu("1");
		Assert.Equal("your score:   500", shiken.moji("konkai_txt"));
		Assert.Equal("your name:   neko@0001", shiken.moji("yourname_txt"));
		Assert.Equal(500, static_number.high_score);
		Assert.Equal("tofu", shiken.hakken<AudioSource>("score").clip.name);
		shiken.susumu("1 click=touroku", "1");
		Assert.Equal("scoreを登録しました。", shiken.moji("message"));
		// The ranking rows are still absent after the 60-step wait and appear only after two more
		// steps, so the empty check in between is part of the timing under test.
		shiken.susumu("60");
		Assert.Empty(rows());
		shiken.susumu("2");
		Assert.Equal("Ranking", shiken.moji("Result"));
		Assert.Equal("", shiken.moji("konkai_txt"));
		Assert.Null(GameObject.Find("touroku"));
		// After registering, the touroku button is gone and touroku_sinai is moved to 410, -330.
		Assert.Equal(new Vector2(410, -330), shiken.hakken<RectTransform>("touroku_sinai").anchoredPosition);
		Text[] r = rows();
		// Rows come sorted by score, 900 then 500. The player's own name cell, neko@0001, is the
		// one coloured red, and the other player's is not.
		Assert.Equal(new[] { "1", "inu@0002", "900", "2", "neko@0001", "500" }, r.Select(t => t.text));
		Assert.Equal(Color.red, r[4].color);
		Assert.NotEqual(Color.red, r[1].color);
		Assert.Equal(new Vector2(100, -40), r[4].GetComponent<RectTransform>().anchoredPosition);
		shiken.leaderboard_teishi();
	}

	[Fact]
	public void past_ten_rows_only_the_players_row_shows_and_the_last_row_sits_at_the_bottom() {
		shiken.leaderboard_kidou();
		// Eleven entries run from 2000 down to 1989, with index 10 skipped. The player's 1990
		// therefore takes 11th place and p11@x at 1989 takes 12th.
		for (int i = 0; i < 12; i++) {
			if (i != 10) touroku("p" + i + "@x", 2000 - i);
		}
		score(1990, 0);
		shiken.susumu("1", "1 click=touroku", "65");
		Text[] r = rows();
		// Twelve rows of three texts give 36. Index 31 is the name cell of row 11 (indices 30–32),
		// which is the player. Index 34 is the name cell of row 12, which is p11@x.
		Assert.Equal(36, r.Length);
		Assert.Equal("neko@0001", r[31].text);
		// The player's row is placed at y -440 and the last row at y -500.
		Assert.Equal(new Vector2(100, -440), r[31].GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal("p11@x", r[34].text);
		Assert.Equal(new Vector2(100, -500), r[34].GetComponent<RectTransform>().anchoredPosition);
		shiken.leaderboard_teishi();
	}

	[Fact]
	public void below_the_high_score_nothing_can_be_registered() {
		// A score of 10 under the high score of 100 creates no touroku, highscore or message
		// objects and leaves high_score unchanged.
		score(10, 100);
		shiken.susumu("1");
		Assert.Null(GameObject.Find("touroku"));
		Assert.Null(GameObject.Find("highscore"));
		Assert.Null(GameObject.Find("message"));
		Assert.Equal(100, static_number.high_score);
	}

	[Fact]
	public void a_name_that_url_escaping_changes_is_refused_and_an_unreachable_leaderboard_shows_the_error() {
		// The board is stopped so that the second registration fails. The first is refused before
		// any request because its kana and space change under URL escaping.
		shiken.leaderboard_teishi();
		score(500, 100, "ね こ");
		shiken.susumu("1 click=touroku", "1");
		Assert.Equal("漢字かな、特殊文字、スペースは使えません", shiken.moji("message"));

		score(500, 100);
		shiken.susumu("1 click=touroku", "1");
		Assert.StartsWith("エラーで登録できませんでした。\n", shiken.moji("message"));
		// After the error message is shown, the title text is back to Result once the 70-step wait
		// has passed.
		shiken.susumu("70");
		Assert.Equal("Result", shiken.moji("Result"));
	}

	[Fact]
	public void back_from_the_score_moves_coins_into_gold_clears_the_run_saves_and_goes_home() {
		// Going back with touroku_sinai adds coin_got 40 to gold 2 for 42. It zeroes the coins,
		// score and floor, clears tuginokai, saves and loads heya. Deleting the file first means
		// the reload can only find 42 if this path wrote it.
		score(500, 1000);
		static_number.coin_got = 40;
		static_number.gold = 2;
		static_number.dangeon_floor = 3;
		static_number.tuginokai = true;
		File.Delete(Application.dataPath + "/double");
		shiken.susumu("1", "1 click=touroku_sinai");
		Assert.Equal("heya", Runtime.loadedLevel);
		Assert.Equal(42, static_number.gold);
		Assert.Equal(0, static_number.coin_got + static_number.score);
		Assert.Equal(0f, static_number.dangeon_floor);
		Assert.False(static_number.tuginokai);
		static_number.gold = 0;
		save.loadfile();
		Assert.Equal(42, static_number.gold);
	}

	[Fact]
	public void the_home_room_pc_shows_the_ranking_board_and_the_next_click_closes_it() {
		shiken.leaderboard_kidou();
		touroku("inu@0002", 900);
		// The name and id make the player inu@0002, matching the entry, so that row turns red.
		// tut1 keeps the tutorial from opening.
		shiken.hajimeru("heya", () => { static_number.tut1 = true; static_number.name = "inu"; static_number.id = "0002"; });
		// Walking back 45 steps faces the ranking PC, and the click opens the board panel at 0, 0.
		shiken.susumu("45 s", "1 mouse0");
		Assert.Equal(Vector2.zero, shiken.hakken<RectTransform>("Image").anchoredPosition);
		Assert.Equal("Ranking", shiken.moji("Ranking"));
		shiken.susumu("1");
		Text[] r = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.gameObject.name == "text(Clone)").ToArray();
		Assert.Equal(new[] { "1", "inu@0002", "900" }, r.Select(t => t.text));
		Assert.Equal(Color.red, r[1].color);
		// With a single row, the score cell sits at 500, 0.
		Assert.Equal(new Vector2(500, 0), r[2].GetComponent<RectTransform>().anchoredPosition);
		// The next click closes the board. The rows are destroyed, the Image panel moves to y
		// -10000, the Ranking label empties and the spot's label returns.
		shiken.susumu("1 mouse0", "1");
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.gameObject.name == "text(Clone)");
		Assert.Equal(new Vector2(0, -10000), shiken.hakken<RectTransform>("Image").anchoredPosition);
		Assert.Equal("", shiken.moji("Ranking"));
		Assert.Equal("ネットランキング", shiken.moji("message"));
		Assert.NotNull(GameObject.Find("Text_folder_moto(Clone)"));
		shiken.leaderboard_teishi();
	}

	[Fact]
	public void the_home_room_pc_shows_the_error_when_the_leaderboard_is_unreachable() {
		shiken.leaderboard_teishi();
		shiken.hajimeru("heya", () => static_number.tut1 = true);
		// With the board stopped, the same path shows the fetch error in message instead of rows.
		shiken.susumu("45 s", "1 mouse0", "1");
		Assert.Equal("Ranking", shiken.moji("Ranking"));
		Assert.StartsWith("情報取得できませんでした。\n", shiken.moji("message"));
	}

	[Fact]
	public void the_intro_flies_the_camera_in_then_turns_it_and_each_click_shows_the_next_line() {
		// The camera flies in along z and reaches -270 after 10 steps. No line is shown until the
		// first click.
		shiken.hajimeru("story");
		Transform camera = GameObject.Find("camera").transform;
		shiken.susumu("10");
		Assert.Equal(-270f, camera.position.z, 1);
		Assert.Equal("", shiken.moji("moji"));
		shiken.susumu("1 mouse0");
		Assert.Equal("ある日、目が覚めたら…", shiken.moji("moji"));
		shiken.susumu("1", "1 mouse0");
		Assert.Equal("何もなかった。", shiken.moji("moji"));
		shiken.susumu("1", "1 mouse0", "1", "1 mouse0");
		Assert.StartsWith("このまま干からびて", shiken.moji("moji"));
		// After the fourth line, step is 500, and 100 more steps bring the camera to z 0.
		Assert.Equal(500, shiken.hakken<story_controler>("story").step);
		shiken.susumu("100");
		Assert.Equal(0f, camera.position.z, 1);
		float y = camera.eulerAngles.y;
		// Once it arrives, 10 more steps add 1 degree of yaw while the pitch stays at 20.
		shiken.susumu("10");
		Assert.Equal(y + 1f, camera.eulerAngles.y, 2);
		Assert.Equal(20f, camera.eulerAngles.x, 2);
	}

	[Fact]
	public void the_ending_rolls_the_staff_and_its_steps_and_the_last_click_saves_endingmita_and_goes_home() {
		// story2 builds walls and floor, scrolls staffroll upward and changes msg at set points,
		// some of which wait for a click.
		shiken.hajimeru("story2");
		RectTransform roll = shiken.hakken<RectTransform>("staffroll");
		Transform mikata = GameObject.Find("mikata").transform;
		shiken.susumu("1");
		Assert.Equal("私は残されたメモの通り、迷宮を探索した。", shiken.moji("msg"));
		Assert.True(GameObject.Find("kabe(Clone)") != null && GameObject.Find("yuka_moto(Clone)") != null);
		shiken.susumu("298");
		Assert.Equal(596f, roll.anchoredPosition.y);
		shiken.susumu("2");
		Assert.StartsWith("どれだけ来たのだろう？", shiken.moji("msg"));
		// After 101 more steps and a click, the roll stands at 1200 and the next line shows.
		shiken.susumu("101 mouse0");
		Assert.Equal(1200f, roll.anchoredPosition.y);
		Assert.StartsWith("長く続く通路", shiken.moji("msg"));
		shiken.susumu("239 mouse0");
		Assert.StartsWith("不思議な光の塊", shiken.moji("msg"));
		// At this line mikata plays the miage state and stands at the origin.
		Assert.True(shiken.hakken<Animator>("mikata").GetBool("miage"));
		Assert.Equal(Vector3.zero, mikata.position);
		shiken.susumu("1", "1 mouse0", "1");
		// hikari appears at 0, 6, 0 and is later moved off to x -10000.
		Assert.Equal(new Vector3(0, 6, 0), GameObject.Find("hikari").transform.position);
		shiken.susumu("1 mouse0", "1");
		Assert.True(shiken.hakken<Animator>("mikata").GetBool("tewo"));
		shiken.susumu("1 mouse0", "1");
		Assert.StartsWith("…帰る必要があるだろうか？", shiken.moji("msg"));
		shiken.susumu("1 mouse0", "1");
		Assert.StartsWith("帰る事はいつでも出来る。", shiken.moji("msg"));
		Assert.Equal(-10000f, GameObject.Find("hikari").transform.position.x);
		// Deleting the save shows that the final click writes endingmita into a new file before
		// heya loads.
		File.Delete(Application.dataPath + "/double");
		shiken.susumu("1 mouse0");
		Assert.Equal("heya", Runtime.loadedLevel);
		Assert.True(static_number.endingmita);
		static_number.endingmita = false;
		save.loadfile();
		Assert.True(static_number.endingmita);
	}

	[Fact]
	public void the_test_scene_logs_the_cubes_screen_position() {
		shiken.hajimeru("test");
		shiken.susumu("1");
		// The test scene writes through hajime.kaku, which shiken collects into deta, so the
		// cube's screen position appears there as text.
		Assert.Contains("(578.5, 384.0, 10.0)", shiken.deta);
	}
}
