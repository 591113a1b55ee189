/*
 * Tests the title scene and the home room heya: creating and loading the save, the first-run
 * tutorial, walking and camera control, what each spot the player faces shows, and the boost shop.
 * heya starts the room with tut1 set so the tutorial stays closed, optionally running more setup
 * first. The properties look up the room's controller, the player body and the sound source on
 * every read, because each test loads a fresh scene. Movement steps such as 45 w bring the player
 * to face a spot, whose number gc.sentaku reports: 1 ranking, 2 start, 3 title, 4 boost, 6 clock,
 * 0 none.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class title_heya_test {
	/// <summary>
	/// This is the same file save_test checks: double under Application.dataPath.
	/// </summary>
	static string save_path = Application.dataPath + "/double";
	static gamecontroler_heya gc { get { return shiken.hakken<gamecontroler_heya>("Main_Camera"); } }
	static Transform rigid { get { return GameObject.Find("mikata_rigid").transform; } }
	static AudioSource oto { get { return shiken.hakken<AudioSource>("mokuhyou"); } }

	static void heya(Action mae = null) {
		shiken.hajimeru("heya", () => { static_number.tut1 = true; mae?.Invoke(); });
	}

	[Fact]
	public void title_makes_a_blank_save_when_there_is_none_and_a_click_goes_to_heya() {
		File.Delete(save_path);
		// gold is set to 55 beforehand so that reading 0 afterwards shows the newly written blank
		// save was loaded.
		shiken.hajimeru("title", () => static_number.gold = 55);
		shiken.susumu("1");
		Assert.True(File.Exists(save_path));
		Assert.Equal(0, static_number.gold);
		shiken.susumu("1 mouse0");
		Assert.Equal("heya", Runtime.loadedLevel);
		// The scene change is also logged to deta as a line ending in scene heya.
		Assert.Contains(shiken.deta, l => l.EndsWith(" scene heya"));
	}

	[Fact]
	public void title_loads_an_existing_save() {
		// The save is written before hajimeru resets the statics, so only loading from the file
		// can restore 77 and tut1.
		static_number.gold = 77;
		static_number.tut1 = true;
		save.savefile();
		shiken.hajimeru("title");
		shiken.susumu("1");
		Assert.Equal(77, static_number.gold);
		Assert.True(static_number.tut1);
	}

	[Fact]
	public void first_run_tutorial_shows_four_pages_then_closes_and_sets_tut1() {
		// Without tut1 the tutorial window comes to 0, 0. Each page advances on a click followed
		// by a step, and tut1 stays false until the last page closes.
		shiken.hajimeru("heya");
		RectTransform window = shiken.hakken<RectTransform>("tutorial_window");
		shiken.susumu("2");
		Assert.StartsWith("この度は", shiken.moji("tut_text"));
		Assert.Equal(new Vector2(0, 0), window.anchoredPosition);
		shiken.susumu("1 mouse0", "1");
		Assert.StartsWith("基本的な操作方法は", shiken.moji("tut_text"));
		shiken.susumu("1 mouse0", "1", "1 mouse0", "1");
		Assert.StartsWith("ダンジョン内では", shiken.moji("tut_text"));
		Assert.False(static_number.tut1);
		// The player can still walk while the tutorial is open: 20 steps of w move the player to x
		// 5.
		shiken.susumu("20 w");
		Assert.Equal(5f, rigid.position.x, 1);
		// Closing the last page sets tut1 and moves the window to y -3000.
		shiken.susumu("1 mouse0", "1");
		Assert.True(static_number.tut1);
		Assert.Equal(new Vector2(0, -3000), window.anchoredPosition);
	}

	[Fact]
	public void wasd_walks_relative_to_the_camera_and_mouse_x_turns_it() {
		heya();
		// The player starts facing +x. Thirty steps of w move x past 6.5 with z held at 3, and
		// both the model and the camera turn to 90 degrees, with the camera behind the player.
		shiken.susumu("30 w");
		Assert.True(rigid.position.x > 6.5f);
		Assert.Equal(3f, rigid.position.z, 2);
		Assert.Equal(90f, GameObject.Find("mikata").transform.eulerAngles.y, 1);
		Transform camera = GameObject.Find("Main_Camera").transform;
		Assert.Equal(90f, camera.eulerAngles.y, 1);
		Assert.True(camera.position.x < rigid.position.x);

		// MouseX 1 for 10 steps turns the camera by 50 degrees, to 140. At that heading w moves
		// toward +x and more strongly toward -z, and the model turns to match.
		shiken.susumu("10 MouseX=1");
		Assert.Equal(140f, camera.eulerAngles.y, 1);
		Vector3 before = rigid.position;
		shiken.susumu("40 w");
		Vector3 moved = rigid.position - before;
		Assert.True(moved.x > 0 && moved.z < 0 && moved.z < -moved.x);
		Assert.Equal(140f, GameObject.Find("mikata").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void the_camera_stays_inside_the_room_when_the_player_backs_into_a_wall() {
		heya();
		Transform camera = GameObject.Find("Main_Camera").transform;
		// Backing up in 12 chunks of 5 steps checks after each chunk that the camera is still
		// inside the 0–10 square. It ends held at x 0.2.
		for (int i = 0; i < 12; i++) {
			shiken.susumu("5 s");
			Assert.InRange(camera.position.x, 0f, 10f);
			Assert.InRange(camera.position.z, 0f, 10f);
		}
		Assert.Equal(0.2f, camera.position.x, 2);
	}

	[Fact]
	public void cursol_kesu_toggles_the_cursor_lock() {
		heya();
		// Each cursol_kesu input flips Screen.lockCursor.
		shiken.susumu("1 cursol_kesu");
		Assert.True(Screen.lockCursor);
		shiken.susumu("1", "1 cursol_kesu");
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void facing_a_spot_shows_its_label_and_walking_away_clears_it() {
		heya();
		// Each heya call restarts from the same place. From there, 45 w reaches the front door, 45
		// s the PC, 70 a the left door, and 35 a then 45 w the book. Walking 20 more steps past
		// the door clears the label and resets sentaku to 0.
		shiken.susumu("45 w");
		Assert.Equal("ゲーム開始", shiken.moji("message"));
		Assert.Equal(2, gc.sentaku);
		shiken.susumu("20 w");
		Assert.Equal("", shiken.moji("message"));
		Assert.Equal(0, gc.sentaku);

		heya();
		shiken.susumu("45 s");
		Assert.Equal("ネットランキング", shiken.moji("message"));
		Assert.Equal(1, gc.sentaku);

		heya();
		shiken.susumu("70 a");
		Assert.Equal("タイトルに戻る", shiken.moji("message"));
		Assert.Equal(3, gc.sentaku);

		heya();
		shiken.susumu("35 a", "45 w");
		Assert.Equal("ブースト", shiken.moji("message"));
		Assert.Equal(4, gc.sentaku);
	}

	[Fact]
	public void the_clock_shows_the_play_time_only_while_faced() {
		// 3725 seconds prints as 1時間02分05秒 because 3725 = 3600 + 2·60 + 5. The clock writes to
		// timer and leaves message empty, and 15 more steps of d clear it.
		heya(() => static_number.timer = 3725f);
		shiken.susumu("25 d");
		Assert.Equal(6, gc.sentaku);
		Assert.Equal("ゲームプレイ時間：\n1時間02分05秒", shiken.moji("timer"));
		Assert.Equal("", shiken.moji("message"));
		shiken.susumu("15 d");
		Assert.Equal("", shiken.moji("timer"));
	}

	[Fact]
	public void the_epilogue_table_is_there_only_from_a_high_score_of_1000000_and_loads_story2() {
		// 999999 is one below the threshold, so epi_table is absent and facing its place selects
		// nothing. At 1000000 the table appears and a click loads story2.
		heya(() => static_number.high_score = 999999);
		shiken.susumu("25 s");
		Assert.Null(GameObject.Find("epi_table"));
		Assert.Equal(0, gc.sentaku);

		heya(() => static_number.high_score = 1000000);
		shiken.susumu("25 s");
		Assert.Equal("エピローグ", shiken.moji("message"));
		shiken.susumu("1 mouse0");
		Assert.Equal("story2", Runtime.loadedLevel);
	}

	[Fact]
	public void the_front_door_goes_into_the_dungeon_and_the_book_opens_the_boost_panel() {
		heya();
		// Clicking at the front door loads the dungeon scene named a.
		shiken.susumu("45 w", "1 mouse0");
		Assert.Equal("a", Runtime.loadedLevel);

		heya();
		// Clicking the book opens boost_folder at 0, 0. The scene stays heya and the player still
		// moves during the 40 s steps after.
		shiken.susumu("35 a", "45 w", "1 mouse0", "40 s");
		Assert.Equal(new Vector2(0, 0), shiken.hakken<RectTransform>("boost_folder").anchoredPosition);
		Assert.Equal("heya", Runtime.loadedLevel);
		Assert.True(rigid.position.x > 8f);
	}

	[Fact]
	public void the_left_door_clears_the_bought_boosts_and_goes_to_the_title() {
		heya(() => {
			// Every bought boost is nonzero here, so the zero sum afterwards shows that each was
			// cleared by the left door.
			static_number.atk_boost = 2; static_number.maxhp_boost = 1; static_number.atkdelay_boost = 3;
			static_number.map_kaisuu = 4; static_number.tpup_boost = 1;
		});
		// The cursor is locked by hand to check that leaving for the title unlocks it.
		Screen.lockCursor = true;
		shiken.susumu("70 a", "1 mouse0");
		Assert.Equal("title", Runtime.loadedLevel);
		Assert.False(Screen.lockCursor);
		Assert.Equal(0, static_number.atk_boost + static_number.maxhp_boost + static_number.atkdelay_boost + static_number.map_kaisuu + static_number.tpup_boost);
	}

	static void boost_wo_hiraku(Action mae) {
		heya(mae);
		// The book sequence above, plus one step, leaves the panel open for the asserts.
		shiken.susumu("35 a", "45 w", "1 mouse0", "1");
	}

	[Fact]
	public void the_boost_panel_shows_levels_and_prices_and_buys_with_gold() {
		boost_wo_hiraku(() => { static_number.gold = 1000; static_number.atk_boost = 1; });
		// At atk_boost 1 the panel shows 120 now, 140 next and a price of 200. The level-0 lines
		// show max HP 1000 for 100, attack delay 20 going to 19, and the map for 50.
		Assert.Equal("120", shiken.moji("atk_now"));
		Assert.Equal("140", shiken.moji("atk_tugi"));
		Assert.Equal("200", shiken.moji("atk_shouhi"));
		Assert.Equal("1000", shiken.moji("maxhp_now"));
		Assert.Equal("100", shiken.moji("maxhp_shouhi"));
		Assert.Equal("20", shiken.moji("atkdelay_now"));
		Assert.Equal("19", shiken.moji("atkdelay_tugi"));
		Assert.Equal("50", shiken.moji("map_shouhi"));
		Assert.Equal("所持金:1000G", shiken.moji("shojikin"));

		// Buying atk costs the shown 200, taking gold from 1000 to 800, plays kettei and refreshes
		// the texts. maxhp 100 and map 50 then leave 650, and ending at 550 means atkdelay costs
		// 100 at level 0.
		shiken.susumu("1 click=atkup");
		Assert.Equal(2, static_number.atk_boost);
		Assert.Equal(800, static_number.gold);
		Assert.Equal("kettei", oto.clip.name);
		Assert.Equal("140", shiken.moji("atk_now"));
		Assert.Equal("所持金:800G", shiken.moji("shojikin"));
		shiken.susumu("1 click=maxhpup", "1 click=mapup", "1 click=atkdelayup");
		Assert.Equal(1, static_number.maxhp_boost);
		Assert.Equal(1, static_number.map_kaisuu);
		Assert.Equal(1, static_number.atkdelay_boost);
		Assert.Equal(550, static_number.gold);
	}

	[Fact]
	public void a_buy_without_enough_gold_plays_cancel_and_changes_nothing() {
		boost_wo_hiraku(() => static_number.gold = 99);
		// With 99 gold, atk, maxhp and atkdelay each cost more, so nothing changes and cancel
		// plays. The map costs 50, so it sells once and leaves 49, and the second try is refused.
		shiken.susumu("1 click=atkup", "1 click=maxhpup", "1 click=atkdelayup");
		Assert.Equal(99, static_number.gold);
		Assert.Equal(0, static_number.atk_boost + static_number.maxhp_boost + static_number.atkdelay_boost);
		Assert.Equal("cancel", oto.clip.name);
		shiken.susumu("1 click=mapup");
		Assert.Equal(1, static_number.map_kaisuu);
		Assert.Equal(49, static_number.gold);
		shiken.susumu("1 click=mapup");
		Assert.Equal("cancel", oto.clip.name);
		Assert.Equal(1, static_number.map_kaisuu);
	}

	[Fact]
	public void attack_delay_stops_at_its_cap() {
		// At atkdelay_boost 20 the delay shows 0 with no next value, and buying is refused even
		// with plenty of gold.
		boost_wo_hiraku(() => { static_number.gold = 100000; static_number.atkdelay_boost = 20; });
		Assert.Equal("0", shiken.moji("atkdelay_now"));
		Assert.Equal("", shiken.moji("atkdelay_tugi"));
		shiken.susumu("1 click=atkdelayup");
		Assert.Equal(20, static_number.atkdelay_boost);
		Assert.Equal(100000, static_number.gold);
		Assert.Equal("cancel", oto.clip.name);
	}

	[Fact]
	public void tpup_is_sold_only_after_the_ending_and_boostmodoru_closes_the_panel() {
		boost_wo_hiraku(() => static_number.gold = 1000);
		// Without endingmita, tpup_now does not exist and clicking tpupup costs nothing. With
		// endingmita the panel shows 100 for a price of 300, and buying leaves 700.
		Assert.Null(GameObject.Find("tpup_now"));
		shiken.susumu("1 click=tpupup");
		Assert.Equal(1000, static_number.gold);

		boost_wo_hiraku(() => { static_number.gold = 1000; static_number.endingmita = true; });
		Assert.Equal("100", shiken.moji("tpup_now"));
		Assert.Equal("300", shiken.moji("tpup_shouhi"));
		shiken.susumu("1 click=tpupup");
		Assert.Equal(1, static_number.tpup_boost);
		Assert.Equal(700, static_number.gold);
		// boostmodoru moves the panel back to y -3000, and walking s afterwards takes the player
		// back below x 8.
		shiken.susumu("1 click=boostmodoru", "30 s");
		Assert.Equal(new Vector2(0, -3000), shiken.hakken<RectTransform>("boost_folder").anchoredPosition);
		Assert.True(rigid.position.x < 8f);
	}
}
