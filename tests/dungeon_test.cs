/*
 * Drives the dungeon scene frame by frame through the shiken helpers and checks what the game
 * controller, enemies and UI do. shiken.hajimeru starts level "a" with an optional setup action
 * and a map seed. susumu advances frames from strings such as "20 d", a frame count followed by
 * the inputs for those frames. hakken and moji fetch a component or a text by object name. Most
 * tests call dungeon, place enemies, strikes or boxes, set fields on gamecontroler or
 * static_number, then step frames and assert on positions, animator states, HP, gauges, sprite
 * names and texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class dungeon_test {
	/// <summary>
	/// Looked up on every access rather than cached, so they reach the objects of whichever scene
	/// hajimeru last started; one test calls dungeon twice.
	/// </summary>
	static gamecontroler gc { get { return shiken.hakken<gamecontroler>("gamecontroler"); } }
	static map_creator mc { get { return shiken.hakken<map_creator>("gamecontroler"); } }
	static Animator anime { get { return shiken.hakken<Animator>("mikata"); } }
	static Transform rigid { get { return GameObject.Find("mikata_rigid").transform; } }

	/// <summary>Enters the dungeon and clears the floor's enemies, so each test places its own. With
	/// seed 2 the player starts in an open room.</summary>
	static void dungeon(Action mae = null, int seed = 2) {
		shiken.hajimeru("a", mae, seed);
		shiken.susumu("1");
		// Only enemies at x > 0 are removed, the same test the floor test uses when it counts the
		// enemies a floor placed.
		foreach (tekicontroler t in UnityEngine.Object.FindObjectsOfType<tekicontroler>()) {
			if (t.transform.position.x > 0) UnityEngine.Object.Destroy(t.gameObject);
		}
		// Brings the count to 70 frames, beyond the 60 after which the floor test sees the floor
		// banner moved to y -10000.
		shiken.susumu("69");
	}

	/// <summary>An enemy copied from its template to (dx, dz) from the player, as map_creator copies them.</summary>
	static tekicontroler teki(int shurui, float dx, float dz) {
		// The last two digits pick the template while teki_shurui keeps the full number: 104
		// copies teki_moto4 and is stored as 104, and 1 copies the unnumbered teki_moto.
		int kind = shurui % 100;
		GameObject t = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find(kind == 1 ? "teki_moto" : "teki_moto" + kind),
			new Vector3(rigid.position.x + dx, 0.5f, rigid.position.z + dz), Quaternion.identity);
		t.transform.SetParent(GameObject.Find("mapcopy_folder").transform);
		tekicontroler tc = t.GetComponent<tekicontroler>();
		tc.teki_shurui = shurui;
		return tc;
	}

	/// <summary>An enemy strike (teki_kougeki, shurui 1) copied onto the player.</summary>
	static void kougeki_wo_ukeru(float atk) {
		// Both fields are set right after the copy, before any further frame runs.
		GameObject hantei = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("hantei_moto"), rigid.position, Quaternion.identity);
		hantei.GetComponent<teki_kougeki>().shurui = 1;
		hantei.GetComponent<teki_kougeki>().atk = atk;
	}

	/// <summary>Runs frames until the condition holds, at most max of them.</summary>
	static void matsu(Func<bool> joutai, int max) {
		// The condition is checked before each frame, so one that already holds costs no frames;
		// the assert after the loop turns a timeout into a failure.
		for (int i = 0; i < max && !joutai(); i++) shiken.susumu("1");
		Assert.True(joutai());
	}

	static int kazu(string name) {
		// Matches the exact name, so copies are counted by their (Clone) suffix and the templates
		// are not.
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	}

	[Fact]
	public void a_floor_has_rooms_walls_torches_enemies_and_boxes_with_the_player_on_the_start_and_the_goal_on_the_goal() {
		// Seed 3 and no dungeon call, so the floor keeps the enemies it placed.
		shiken.hajimeru("a", null, 3);
		shiken.susumu("1");
		string[,] map = mc.w_map_data;
		int walls = 0, torches = 0, start_x = -1, start_z = -1;
		// Cells are indexed [x, z]; the test expects one kabe1 copy per null cell and one torch
		// copy per taimatu cell.
		for (int z = 0; z < map.GetLength(1); z++) {
			for (int x = 0; x < map.GetLength(0); x++) {
				if (map[x, z] == null) walls++;
				if (map[x, z] == "taimatu") torches++;
				if (map[x, z] == "start") { start_x = x; start_z = z; }
			}
		}
		Assert.True(walls > 0 && torches > 0);
		Assert.Equal(walls, kazu("kabe1(Clone)"));
		Assert.Equal(torches, kazu("taimatu_moto(Clone)"));
		Assert.True(UnityEngine.Object.FindObjectsOfType<tekicontroler>().Count(t => t.transform.position.x > 0) > 0);
		Assert.True(kazu("hako(Clone)") > 0);
		// Cell (x, z) sits at world (1 + 2x, 1 + 2z): a start cell at (3, 5) puts the player's
		// body at (7, 0.8, 11).
		Assert.Equal(new Vector3(1 + 2 * start_x, 0.8f, 1 + 2 * start_z), rigid.position);
		Vector3 goal = GameObject.Find("goal").transform.position;
		// The inverse mapping: a goal at world x 7 gives cell (7 - 1) / 2 = 3.
		Assert.Equal("goal", map[(int)(goal.x - 1) / 2, (int)(goal.z - 1) / 2]);
		Assert.Equal("1F", shiken.moji("floor_hyouji_txt"));
		Assert.Equal("1F", shiken.moji("floor_siro"));
		Assert.Equal("Score:0", shiken.moji("score_kuro"));
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("floor_hyouji").transform.localPosition);

		// After 1 + 58 frames the banner is still at y 0; the 60th frame moves it and the black
		// canvas to y -10000.
		shiken.susumu("58");
		Assert.Equal(0f, GameObject.Find("floor_hyouji").transform.localPosition.y);
		shiken.susumu("1");
		Assert.Equal(-10000f, GameObject.Find("floor_hyouji").transform.localPosition.y);
		Assert.Equal(-10000f, GameObject.Find("canvas_kuro").transform.localPosition.y);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void wasd_moves_relative_to_the_camera_turning_at_most_12_degrees_a_frame_and_mouse_x_turns_the_camera() {
		dungeon();
		Transform mikata = GameObject.Find("mikata").transform;
		Transform camera = GameObject.Find("camera").transform;
		Vector3 before = rigid.position;
		// Each frame of d turns the model 12 degrees, 12 then 24; the next 20 frames stop at 90
		// instead of reaching 264, and the body moves along +x only.
		shiken.susumu("1 d");
		Assert.Equal(12f, mikata.eulerAngles.y, 2);
		shiken.susumu("1 d");
		Assert.Equal(24f, mikata.eulerAngles.y, 2);
		shiken.susumu("20 d");
		Assert.Equal(90f, mikata.eulerAngles.y, 2);
		Assert.True(rigid.position.x - before.x > 1f);
		Assert.Equal(before.z, rigid.position.z, 2);
		Assert.Equal("run", anime.currentState);
		// 30 frames without input return the animator to idle.
		shiken.susumu("30");
		Assert.Equal("idle", anime.currentState);

		// MouseX -1 for 9 frames leaves the camera yaw at 270, so w now moves toward -x and the
		// camera sits 4 units on the +x side of the body.
		shiken.susumu("9 MouseX=-1");
		Assert.Equal(270f, camera.eulerAngles.y, 1);
		before = rigid.position;
		shiken.susumu("20 w");
		Assert.True(before.x - rigid.position.x > 1f);
		Assert.Equal(before.z, rigid.position.z, 2);
		Assert.Equal(rigid.position.x + 4f, camera.position.x, 1);
	}

	[Fact]
	public void cursol_kesu_toggles_the_cursor_lock() {
		dungeon();
		// Each frame carrying cursol_kesu flips Screen.lockCursor; a frame without it separates
		// the two presses.
		shiken.susumu("1 cursol_kesu");
		Assert.True(Screen.lockCursor);
		shiken.susumu("1", "1 cursol_kesu");
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void left_clicks_chain_the_six_step_combo_with_trails_and_hitboxes_that_hurt_knock_back_and_add_tp() {
		dungeon();
		// A type 8 enemy 1.5 ahead along +z; its HP is read one frame later.
		tekicontroler t = teki(8, 0, 1.5f);
		shiken.susumu("1");
		float hp = t.teki_HP;
		List<string> states = new List<string>();
		int trails = 0;
		for (int i = 0; i < 260; i++) {
			// Clicks on every tenth of the first 200 frames, 20 in all, yet the recorded states
			// show the combo stopping after six steps.
			shiken.susumu(i % 10 == 0 && i < 200 ? "1 mouse0" : "1");
			// A state is recorded only when it changes, giving the step sequence without repeats.
			if (states.Count == 0 || states[states.Count - 1] != anime.currentState) states.Add(anime.currentState);
			trails = Math.Max(trails, kazu("ken(Clone)"));
			// By frame 15 the first step has hit once: at most 110 damage, a push along +z away
			// from the player, 4 to 6 TP and one hit effect.
			if (i == 15) {
				Assert.True(t.teki_HP < hp && t.teki_HP >= hp - 110f);
				Assert.True(t.rigidbody.velocity.z > 0);
				Assert.InRange(gc.mikata_tp, 4f, 6f);
				Assert.Equal(1, kazu("hit_moto(Clone)"));
			}
		}
		Assert.Equal(new[] { "atk1", "atk2", "atk3", "atk4", "atk5", "atk6", "idle" }, states);
		// trails is the most ken copies alive at once, so six exist together at some frame; by the
		// end all trails and hitboxes are gone.
		Assert.Equal(6, trails);
		Assert.Equal(0, kazu("ken(Clone)") + kazu("kougeki_moto(Clone)"));
	}

	[Fact]
	public void the_tp_recovery_boost_adds_20_percent_a_level_to_the_tp_of_a_hit() {
		float[] tp = new float[2];
		for (int i = 0; i < 2; i++) {
			// The lambda captures the loop's single i, so the boost it sets is whatever i holds
			// when hajimeru runs it.
			dungeon(() => static_number.tpup_boost = i);
			teki(8, 0, 1.5f);
			shiken.susumu("1", "1 mouse0", "15");
			tp[i] = gc.mikata_tp;
		}
		Assert.InRange(tp[0], 4f, 6f);
		// Level 1 adds 20 percent: a hit worth 5 TP at level 0 gives 6.
		Assert.Equal(tp[0] * 1.2f, tp[1], 3);
	}

	[Fact]
	public void a_combo_ends_without_a_further_click() {
		dungeon();
		// One click with no follow-up holds atk1 for 34 frames; the next frame returns to idle.
		shiken.susumu("1 mouse0", "33");
		Assert.Equal("atk1", anime.currentState);
		shiken.susumu("1");
		Assert.Equal("idle", anime.currentState);
	}

	[Fact]
	public void a_right_click_in_a_combo_step_branches_to_its_special() {
		dungeon();
		tekicontroler t = teki(8, 0, 2f);
		shiken.susumu("1");
		float hp = t.teki_HP;
		// Click, 10 frames, click, 30 frames: the second click has moved the combo to atk2.
		shiken.susumu("1 mouse0", "10", "1 mouse0", "30");
		Assert.Equal("atk2", anime.currentState);
		// A right click 10 frames into atk2 switches to its special, C3, which has six ken2 trails
		// alive at once and deals over 250 damage before idle.
		shiken.susumu("10", "1 mouse1");
		List<string> states = new List<string>();
		int trails = 0;
		for (int i = 0; i < 100; i++) {
			shiken.susumu("1");
			if (states.Count == 0 || states[states.Count - 1] != anime.currentState) states.Add(anime.currentState);
			trails = Math.Max(trails, kazu("ken2(Clone)"));
		}
		Assert.Equal(new[] { "atk2", "C3", "idle" }, states);
		Assert.Equal(6, trails);
		Assert.True(hp - t.teki_HP > 250f);
	}

	[Fact]
	public void a_full_tp_gauge_and_hissatu_run_the_cutscene_then_the_strikes_and_empty_the_gauge() {
		dungeon();
		tekicontroler t = teki(8, 0, 2f);
		Camera camera = shiken.hakken<Camera>("camera");
		MMD4MecanimMorphHelper[] morphs = GameObject.Find("mikata").GetComponents<MMD4MecanimMorphHelper>();
		// 999 TP does not start hissatu, while exactly mikata_maxtp does.
		gc.mikata_tp = 999f;
		shiken.susumu("1 hissatu", "1");
		Assert.False(gc.hissatu_flag);
		gc.mikata_tp = gc.mikata_maxtp;
		shiken.susumu("1 hissatu");
		Assert.True(gc.hissatu_flag);
		Assert.True(static_number.maphyouji);
		Assert.Equal("hissatu", anime.currentState);
		float hp = t.teki_HP;
		// During the first 21 frames the camera narrows to 39 degrees, face morphs are set and the
		// enemy takes no damage.
		shiken.susumu("20");
		Assert.Equal(39f, camera.fieldOfView);
		Assert.Equal("お", morphs[0].morphName);
		Assert.Equal("怒り", morphs[2].morphName);
		Assert.Equal(1f, morphs[2].morphWeight);
		Assert.Equal(hp, t.teki_HP);

		// By frame 141 the cutscene flag hands over to hissatu_flag2, the map flag clears and the
		// view returns to 60 degrees; damage begins by frame 151 with the gauge still full.
		shiken.susumu("120");
		Assert.False(gc.hissatu_flag);
		Assert.True(gc.hissatu_flag2);
		Assert.False(static_number.maphyouji);
		Assert.Equal(60f, camera.fieldOfView);
		shiken.susumu("10");
		Assert.Equal("hissatu2", anime.currentState);
		Assert.True(t.teki_HP < hp);
		Assert.Equal(gc.mikata_maxtp, gc.mikata_tp);
		// The gauge empties by frame 261, in hissatu3, and the animator is idle again by frame
		// 278.
		shiken.susumu("110");
		Assert.Equal(0f, gc.mikata_tp);
		Assert.Equal("hissatu3", anime.currentState);
		shiken.susumu("17");
		Assert.False(gc.hissatu_flag2);
		Assert.Equal("idle", anime.currentState);
		Assert.Empty(Runtime.errors);
	}

	[Fact]
	public void shots_and_strikes_do_no_damage_during_hissatu() {
		dungeon();
		gc.mikata_tp = gc.mikata_maxtp;
		shiken.susumu("1 hissatu");
		// A 300 strike during hissatu leaves HP at 1000 and the strike object stays, while outside
		// hissatu a strike is removed once it hits.
		kougeki_wo_ukeru(300f);
		shiken.susumu("2");
		Assert.Equal(1000f, gc.mikata_HP);
		Assert.NotNull(GameObject.Find("hantei_moto(Clone)"));
	}

	[Fact]
	public void the_map_shows_floor_blue_goal_red_start_cyan_and_player_yellow_while_uses_remain() {
		// One map use; 30 frames of d then 30 still frames move the player off the start before
		// the map opens.
		dungeon(() => static_number.map_kaisuu = 1);
		Assert.Equal("map:1", shiken.moji("status_mapkaisuu"));
		shiken.susumu("30 d", "30");
		shiken.susumu("1 map_hyouji");
		Assert.True(static_number.maphyouji);
		Assert.Equal("map:0", shiken.moji("status_mapkaisuu"));
		Texture2D map = shiken.hakken<Image>("mapgazou").sprite.texture;
		string[,] data = mc.w_map_data;
		// Each cell takes a 5 by 5 pixel block; world x 7 (cell 3) maps to 5 * 7 / 2 + 1 = 18 with
		// integer division, inside that cell's block 15 to 19.
		Func<Vector3, Color> iro = p => map.GetPixel(5 * (int)p.x / 2 + 1, 5 * (int)p.z / 2 + 1);
		Assert.Equal(Color.cyan, iro(GameObject.Find("start").transform.position));
		Assert.Equal(Color.yellow, iro(GameObject.Find("mikata").transform.position));
		Assert.Equal(Color.red, iro(GameObject.Find("goal").transform.position));
		// Every seventh cell is sampled at its block's pixel 5x + 2: corridor and room cells must
		// be blue, walls black.
		for (int z = 0; z < data.GetLength(1); z += 7) {
			for (int x = 0; x < data.GetLength(0); x += 7) {
				Color c = map.GetPixel(5 * x + 2, 5 * z + 2);
				if (data[x, z] == "tuuro" || data[x, z] == "heya") Assert.Equal(Color.blue, c);
				if (data[x, z] == null) Assert.Equal(Color.black, c);
			}
		}
		// While the map shows, 20 frames of w move the body less than 0.05.
		Vector3 before = rigid.position;
		shiken.susumu("20 w");
		Assert.True(Math.Abs(rigid.position.x - before.x) + Math.Abs(rigid.position.z - before.z) < 0.05f);
		// A left click closes the map and moves its image to y 1000; with no uses left, map_hyouji
		// then does nothing.
		shiken.susumu("1 mouse0");
		Assert.False(static_number.maphyouji);
		Assert.Equal(1000f, GameObject.Find("mapgazou").transform.localPosition.y);
		shiken.susumu("1", "1 map_hyouji");
		Assert.False(static_number.maphyouji);
	}

	[Fact]
	public void type_1_turns_to_the_player_and_shoots_a_shot_that_hurts_and_changes_the_face() {
		dungeon();
		// Placed 4 units along +x; after 100 frames it faces yaw 180.
		tekicontroler t = teki(1, 4f, 0);
		shiken.susumu("100");
		Assert.Equal(180f, t.transform.eulerAngles.y, 1);
		matsu(() => GameObject.Find("tama_moto(Clone)") != null, 300);
		// One shot takes 40 to 60 HP and shows the hurt face and the bubble at y -310; the shot is
		// gone 32 frames on, and face and bubble reset 60 frames after that.
		matsu(() => gc.mikata_HP < 1000f, 80);
		Assert.InRange(gc.mikata_HP, 940f, 960f);
		Assert.Equal("kaogura2_1", shiken.hakken<Image>("kaogura").sprite.name);
		Assert.Equal("hukidasi1", shiken.hakken<Image>("hukidasi").sprite.name);
		Assert.Equal(-310f, GameObject.Find("hukidasi").transform.localPosition.y);
		shiken.susumu("32");
		Assert.Null(GameObject.Find("tama_moto(Clone)"));
		shiken.susumu("60");
		Assert.Equal("kaogura1_1", shiken.hakken<Image>("kaogura").sprite.name);
		Assert.Equal(-3310f, GameObject.Find("hukidasi").transform.localPosition.y);
	}

	[Fact]
	public void a_shot_stops_at_a_wall() {
		dungeon();
		// A wall copy 3 units along +x stands between the player and the type 1 enemy 6 units out,
		// so the shot never reaches the player.
		GameObject wall = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("kabe1"), rigid.position + new Vector3(3, 0.2f, 0), Quaternion.identity);
		tekicontroler t = teki(1, 6f, 0);
		matsu(() => GameObject.Find("tama_moto(Clone)") != null, 300);
		shiken.susumu("80");
		Assert.Equal(1000f, gc.mikata_HP);
		Assert.Null(GameObject.Find("tama_moto(Clone)"));
	}

	[Fact]
	public void type_2_closes_in_winds_up_and_strikes_the_spot_it_marked_for_a_big_hit() {
		dungeon();
		// Starting 6 units out, it stops within 3.1 units and shows the small lightning at its
		// step 1.
		tekicontroler t = teki(2, 0, 6f);
		matsu(() => t.step == 1, 200);
		Assert.True(t.transform.position.z - rigid.position.z < 3.1f);
		Assert.NotNull(GameObject.Find("Lightning_mini_moto(Clone)"));
		matsu(() => gc.mikata_HP < 1000f, 110);
		// The strike costs 120 to 180 HP and counts as a big hit, with its own face, bubble and
		// spark.
		Assert.InRange(gc.mikata_HP, 820f, 880f);
		Assert.Equal(1, gc.damagebig);
		Assert.Equal("kaogura2_3", shiken.hakken<Image>("kaogura").sprite.name);
		Assert.Equal("hukidasi2", shiken.hakken<Image>("hukidasi").sprite.name);
		Assert.NotNull(GameObject.Find("Lightning Spark_moto(Clone)"));
	}

	[Fact]
	public void type_104_winds_up_shorter_on_deeper_floors() {
		int[] frames = new int[2];
		for (int i = 0; i < 2; i++) {
			// Floors 0 and 4, through the same captured loop variable as the TP boost test.
			dungeon(() => static_number.dangeon_floor = i * 4);
			tekicontroler t = teki(104, 0, 8f);
			// Counts frames until step leaves 0; floor 4 must be 24 (54 - 30) frames shorter.
			for (; t.step == 0 && frames[i] < 200; frames[i]++) shiken.susumu("1");
		}
		Assert.Equal(54 - 30, frames[0] - frames[1]);
	}

	[Fact]
	public void type_3_sprays_fire_that_burns_while_the_player_stays_in_it() {
		dungeon();
		// Its steps run 1 then 2 and back to 0; by the return to 0 the spray and its hitbox are
		// gone.
		tekicontroler t = teki(3, 0, 2.5f);
		matsu(() => t.step == 1, 200);
		Assert.NotNull(GameObject.Find("fire_spray_moto(Clone)"));
		matsu(() => t.step == 2, 70);
		// 30 frames after step 2 the player has lost under 40 HP and is marked burning; 30 more
		// frames take more.
		shiken.susumu("30");
		Assert.True(gc.mikata_HP < 1000f && gc.mikata_HP > 960f);
		Assert.True(gc.isfired);
		Assert.Equal("hukidasi5", shiken.hakken<Image>("hukidasi").sprite.name);
		float hp = gc.mikata_HP;
		shiken.susumu("30");
		Assert.True(gc.mikata_HP < hp);
		matsu(() => t.step == 0, 160);
		Assert.Null(GameObject.Find("fire_spray_moto(Clone)"));
		Assert.Null(GameObject.Find("hantei_moto(Clone)"));
	}

	[Fact]
	public void type_5_spins_and_fires_a_volley_of_seven() {
		dungeon();
		tekicontroler t = teki(5, 0, 6f);
		shiken.susumu("1");
		// Turns one degree a frame: 10 frames add 10 degrees, wrapped so 355 becomes 5.
		float y = t.transform.eulerAngles.y;
		shiken.susumu("10");
		Assert.Equal((y + 10f) % 360f, t.transform.eulerAngles.y, 1);
		matsu(() => GameObject.Find("tama_moto(Clone)") != null, 450);
		Assert.Equal(7, kazu("tama_moto(Clone)"));
	}

	[Fact]
	public void type_7_drains_hp_and_type_8_heals_hp_and_drains_stamina() {
		dungeon();
		teki(7, 0, 10f);
		float hp = gc.mikata_HP;
		// Type 7, even 10 units away, drains 5 HP over 100 frames, 0.05 a frame.
		shiken.susumu("100");
		Assert.Equal(hp - 5f, gc.mikata_HP, 1);

		// A second dungeon call starts a fresh scene for type 8.
		dungeon();
		teki(8, 0, 5f);
		gc.mikata_HP = 500f;
		float stamina = gc.mikata_stamina;
		shiken.susumu("100");
		// Type 8 heals 0.03 * 1000 / 1300 a frame, about 2.31 over 100 frames, and takes 0.06
		// stamina a frame, twice the 0.03 the stamina test sees with no enemy.
		Assert.Equal(500f + 100 * 0.03f * 1000f / 1300f, gc.mikata_HP, 1);
		Assert.Equal(stamina - 100 * 0.06f, gc.mikata_stamina, 1);
	}

	[Fact]
	public void a_death_adds_score_a_variant_drops_a_power_up_and_the_body_goes_after_90_frames() {
		dungeon();
		tekicontroler t = teki(104, 0, 8f);
		shiken.susumu("1");
		t.teki_HP = 0;
		shiken.susumu("1");
		Assert.True(t.death_flag);
		// A 104 kill scores between (50 + 50 + 10) * 4.5 = 495 and (100 + 100 + 20) * 4.5 = 990.
		Assert.InRange(static_number.score, (int)((50 + 50 + 10) * 4.5f), (int)((100 + 100 + 20) * 4.5f));
		Assert.NotEqual("", shiken.moji("jouhou_siro"));
		// Counting the death frame, the body lasts 89 frames and is gone on the 90th, with an
		// explosion in its place.
		shiken.susumu("88");
		Assert.NotNull(GameObject.Find("teki_moto4(Clone)"));
		shiken.susumu("1");
		Assert.Null(GameObject.Find("teki_moto4(Clone)"));
		Assert.NotNull(GameObject.Find("explosion_moto(Clone)"));
		Assert.Equal("Score:" + static_number.score, shiken.moji("score_siro"));
	}

	[Fact]
	public void hp_bars_follow_enemies_near_the_camera_and_park_off_screen_otherwise() {
		dungeon();
		tekicontroler near = teki(8, 0, 3f);
		tekicontroler far = teki(8, 0, 14f);
		// Two frames let both bars appear; halving the near enemy's HP shows on the next frame.
		shiken.susumu("2");
		near.teki_HP = near.teki_maxHP / 2;
		shiken.susumu("1");
		Transform[] bars = UnityEngine.Object.FindObjectsOfType<Transform>().Where(b => b.gameObject.name == "HP_moto(Clone)" && b.parent != null && b.parent.gameObject.name == "teki_HP_folder").ToArray();
		// The far enemy's bar parks at x -2000; the near one's lies between 500 and 524, its green
		// part scaled to the HP fraction 0.5.
		Assert.Contains(bars, b => b.position.x == -2000f);
		Transform bar = bars.Single(b => b.position.x != -2000f);
		Assert.InRange(bar.position.x, 500f, 524f);
		Assert.Equal(0.5f, bar.FindChild("HP_midori").localScale.x, 2);
	}

	[Fact]
	public void at_hp_0_the_player_goes_down_then_game_over_shows_the_deepest_floor_is_kept_and_a_click_goes_to_score() {
		// tpup_boost 2 lets the test see game over reset it to 0.
		dungeon(() => static_number.tpup_boost = 2);
		shiken.susumu("1 1");
		Assert.Equal(1000f, gc.mikata_HP);
		gc.mikata_HP = 0f;
		shiken.susumu("1");
		Assert.Equal(0f, gc.mikata_HP);
		Assert.Equal("down", anime.currentState);
		Assert.False(rigid.GetComponent<CapsuleCollider>().enabled);
		Assert.True(static_number.tuginokai);
		shiken.susumu("1");
		Assert.Equal("kaogura1_5", shiken.hakken<Image>("kaogura").sprite.name);
		Assert.Equal("hukidasi4", shiken.hakken<Image>("hukidasi").sprite.name);
		// 100 frames, a click and 77 more leave level a without the game over text; the next frame
		// shows it, records floor 1 as deepest, resets the boost and plays the Gameover clip at
		// 0.2.
		shiken.susumu("100", "1 mouse0", "77");
		Assert.Equal("a", Runtime.loadedLevel);
		Assert.Null(GameObject.Find("gameover_txt"));
		Assert.Equal(0, static_number.toutatu_floor);
		shiken.susumu("1");
		Assert.Equal("GAME OVER", shiken.moji("gameover_txt"));
		Assert.Equal(1, static_number.toutatu_floor);
		Assert.Equal(0, static_number.tpup_boost);
		AudioSource bgm = shiken.hakken<AudioSource>("camera");
		Assert.Equal("Gameover", bgm.clip.name);
		Assert.Equal(0.2f, bgm.volume);
		shiken.susumu("1 mouse0");
		Assert.Equal("score", Runtime.loadedLevel);
	}

	[Fact]
	public void the_deepest_floor_is_kept_when_a_shallower_run_ends() {
		// A deepest floor of 5 outlives a run that ends on floor 1.
		dungeon(() => static_number.toutatu_floor = 5);
		shiken.susumu("1 1", "180");
		Assert.Equal(5, static_number.toutatu_floor);
	}

	[Fact]
	public void hits_are_halved_under_damage_hangen_and_a_light_hit_at_low_hp_shows_its_own_face() {
		dungeon();
		// Halving turns an 80 strike into 40, 300 to 260; at that HP the hit shows kaogura2_2, and
		// the strike is removed once it lands.
		gc.damage_hangen = true;
		gc.damage_hangen_count = 600;
		gc.mikata_HP = 300f;
		kougeki_wo_ukeru(80f);
		shiken.susumu("2");
		Assert.Equal(260f, gc.mikata_HP, 2);
		Assert.Equal("kaogura2_2", shiken.hakken<Image>("kaogura").sprite.name);
		Assert.Equal("hukidasi3", shiken.hakken<Image>("hukidasi").sprite.name);
		Assert.Null(GameObject.Find("hantei_moto(Clone)"));
		shiken.susumu("90");
		Assert.Equal("kaogura1_3", shiken.hakken<Image>("kaogura").sprite.name);
	}

	[Fact]
	public void touching_a_box_applies_its_kind_shows_its_message_and_removes_it() {
		string[] messages = { "30秒間、攻撃力が2倍！", "30秒間、HPが回復！", "攻撃力が", "最大HPが", "攻撃ディレイが", "10秒間、攻撃ディレイが0！", "30秒間、ダメージが半減！", "G獲得！" };
		int[] kinds = { 0, 1, 2, 3, 4, 5, 6, 99 };
		for (int i = 0; i < kinds.Length; i++) {
			dungeon();
			// The box starts 3 units away, so nothing is picked up and the info text stays empty
			// until it is moved under the body.
			GameObject box = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("hako"), rigid.position + new Vector3(3, -0.6f, 0), Quaternion.identity);
			box.GetComponent<item>().shurui = kinds[i];
			shiken.susumu("1");
			Assert.Empty(gc.jouhou_siro_text.text);
			box.transform.position = rigid.position + new Vector3(0, -0.6f, 0);
			shiken.susumu("2");
			Assert.Contains(messages[i], shiken.moji("jouhou_siro"));
			// The message count starts at 180 and drops one a frame, 178 after these 2 frames; a
			// destroyed box compares equal to null.
			Assert.Equal(180 - 2, gc.message_count);
			Assert.True(box == null);
			if (kinds[i] == 0) Assert.True(gc.atk_kyouka);
			if (kinds[i] == 1) Assert.True(gc.HP_kaihuku);
			if (kinds[i] == 2) Assert.InRange(gc.mikata_atk_moto, 112f, 274f);
			if (kinds[i] == 3) Assert.InRange(gc.mikata_maxHP, 1075f, 2260f);
			if (kinds[i] == 4) Assert.InRange(gc.kouchoku_jikan_moto, 18, 19);
			if (kinds[i] == 5) Assert.True(gc.delay_zero);
			if (kinds[i] == 6) Assert.True(gc.damage_hangen);
			if (kinds[i] == 99) Assert.InRange(static_number.coin_got, 2, 410);
		}
	}

	[Fact]
	public void timed_buffs_show_on_the_status_texts_and_end_when_their_count_runs_out() {
		dungeon();
		// Every count is 3; after one frame each buff shows, doubling atk to 200 and zeroing the
		// delay.
		gc.atk_kyouka = true; gc.atk_kyouka_count = 3;
		gc.HP_kaihuku = true; gc.HP_kaihuku_count = 3;
		gc.delay_zero = true; gc.delay_zero_count = 3;
		gc.damage_hangen = true; gc.damage_hangen_count = 3;
		gc.mikata_HP = 500f;
		gc.jouhou_siro_text.text = "x";
		gc.message_count = 3;
		shiken.susumu("1");
		Assert.Equal("atk:100 ×2", shiken.moji("status_atk"));
		Assert.Equal(200f, gc.mikata_atk);
		Assert.Equal("maxHP:1000 R", shiken.moji("status_maxhp"));
		Assert.Equal("delay:zero!", shiken.moji("status_delay"));
		Assert.Equal(0, gc.kouchoku_jikan);
		Assert.Equal("ダメージ半減！", shiken.moji("status_hangen"));
		Assert.True(gc.mikata_HP > 500f);
		Assert.Equal("x", shiken.moji("jouhou_siro"));
		// The message clears by the third frame, the buffs only on the fourth, returning atk to
		// 100 and the delay to 20.
		shiken.susumu("2");
		Assert.Equal("", shiken.moji("jouhou_siro"));
		shiken.susumu("1");
		Assert.Equal("atk:100", shiken.moji("status_atk"));
		Assert.Equal(100f, gc.mikata_atk);
		Assert.Equal("maxHP:1000", shiken.moji("status_maxhp"));
		Assert.Equal("delay:20", shiken.moji("status_delay"));
		Assert.Equal(20, gc.kouchoku_jikan);
		Assert.Equal("", shiken.moji("status_hangen"));
	}

	[Fact]
	public void stamina_drains_every_frame_and_once_empty_hp_drains_instead() {
		dungeon();
		float stamina = gc.mikata_stamina;
		shiken.susumu("10");
		// Stamina drains 0.03 a frame, 0.3 over 10, and HP holds.
		Assert.Equal(stamina - 0.3f, gc.mikata_stamina, 2);
		Assert.Equal(1000f, gc.mikata_HP);
		// 0.01 empties within the first frame, after which HP drains instead, 1 over the ten
		// frames.
		gc.mikata_stamina = 0.01f;
		shiken.susumu("10");
		Assert.Equal(0f, gc.mikata_stamina);
		Assert.Equal(1000f - 1f, gc.mikata_HP, 2);
	}

	[Fact]
	public void the_goal_shows_the_next_floor_prompt_and_return_builds_the_next_floor() {
		dungeon();
		GameObject wall = GameObject.Find("kabe1(Clone)");
		// With the body just above the goal cell, two frames later the prompt shows and walking
		// stops.
		rigid.position = GameObject.Find("goal").transform.position + new Vector3(0, 0.75f, 0);
		shiken.susumu("2");
		Assert.True(static_number.tuginokai);
		Assert.Equal(Vector3.zero, GameObject.Find("tuginokai").transform.localPosition);
		Vector3 before = rigid.position;
		shiken.susumu("10 w");
		Assert.True(Math.Abs(rigid.position.x - before.x) + Math.Abs(rigid.position.z - before.z) < 0.05f);

		// return starts the BGM fade and destroys the old floor's walls that same frame; the next
		// frame builds floor 2 with one wall copy per null cell of its new map.
		shiken.susumu("1 return");
		Assert.True(shiken.hakken<BGMcontroler>("camera").fade_out);
		Assert.True(wall == null);
		shiken.susumu("1");
		Assert.Equal("2F", shiken.moji("floor_hyouji_txt"));
		Assert.Equal(2f, static_number.dangeon_floor);
		Assert.Equal(Vector3.zero, GameObject.Find("floor_hyouji").transform.localPosition);
		string[,] map = mc.w_map_data;
		int walls = 0;
		foreach (string cell in map) if (cell == null) walls++;
		Assert.Equal(walls, kazu("kabe1(Clone)"));
		// The prompt flag holds 57 frames and clears on the 58th, when one of seven BGM clips
		// starts at 0.2 and the prompt moves to y -10000.
		shiken.susumu("57");
		Assert.True(static_number.tuginokai);
		shiken.susumu("1");
		Assert.False(static_number.tuginokai);
		AudioSource bgm = shiken.hakken<AudioSource>("camera");
		Assert.Contains(bgm.clip.name, new[] { "BGM1", "BGM2", "BGM3", "BGM4", "BGM5", "BGM6", "BGM7" });
		Assert.Equal(0.2f, bgm.volume);
		Assert.Equal(-10000f, GameObject.Find("tuginokai").transform.localPosition.y);
	}

	[Fact]
	public void shift_hides_the_prompt_and_return_then_does_nothing() {
		dungeon();
		rigid.position = GameObject.Find("goal").transform.position + new Vector3(0, 0.75f, 0);
		// left_shift moves the prompt to y -1000 and clears the flag, so the later return stays on
		// 1F.
		shiken.susumu("2", "1 left_shift");
		Assert.False(static_number.tuginokai);
		Assert.Equal(-1000f, GameObject.Find("tuginokai").transform.localPosition.y);
		shiken.susumu("1 return", "1");
		Assert.Equal("1F", shiken.moji("floor_hyouji_txt"));
	}

	[Fact]
	public void the_bgm_fades_out_one_step_a_frame() {
		dungeon();
		BGMcontroler bgm = shiken.hakken<BGMcontroler>("camera");
		Assert.Equal(0.2f, bgm.this_audio.volume);
		bgm.fade_out = true;
		// Volume falls 0.005 a frame, 0.2 to 0.15 in 10 frames; within the next 40 it reaches 0
		// and fade_out clears.
		shiken.susumu("10");
		Assert.Equal(0.15f, bgm.this_audio.volume, 3);
		shiken.susumu("40");
		Assert.Equal(0f, bgm.this_audio.volume);
		Assert.False(bgm.fade_out);
	}
}
