using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class dungeon_test {
	static gamecontroler gc { get { return shiken.hakken<gamecontroler>("gamecontroler"); } }
	static map_creator mc { get { return shiken.hakken<map_creator>("gamecontroler"); } }
	static Animator anime { get { return shiken.hakken<Animator>("mikata"); } }
	static Transform rigid { get { return GameObject.Find("mikata_rigid").transform; } }

	/// <summary>Enters the dungeon and clears the floor's enemies, so each test places its own.</summary>
	static void dungeon(Action mae = null, int seed = 1) {
		shiken.hajimeru("a", mae, seed);
		shiken.susumu("1");
		foreach (tekicontroler t in UnityEngine.Object.FindObjectsOfType<tekicontroler>()) {
			if (t.transform.position.x > 0) UnityEngine.Object.Destroy(t.gameObject);
		}
		shiken.susumu("69");
	}

	/// <summary>An enemy copied from its template to (dx, dz) from the player, as map_creator copies them.</summary>
	static tekicontroler teki(int shurui, float dx, float dz) {
		int kind = shurui % 100;
		GameObject t = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find(kind == 1 ? "teki_moto" : "teki_moto" + kind),
			new Vector3(rigid.position.x + dx, 0.5f, rigid.position.z + dz), Quaternion.identity);
		t.transform.SetParent(GameObject.Find("mapcopy_folder").transform);
		tekicontroler tc = t.GetComponent<tekicontroler>();
		tc.teki_shurui = shurui;
		return tc;
	}

	static int kazu(string name) {
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	}

	[Fact]
	public void a_floor_has_rooms_walls_torches_enemies_and_boxes_with_the_player_on_the_start_and_the_goal_on_the_goal() {
		shiken.hajimeru("a", null, 3);
		shiken.susumu("1");
		string[,] map = mc.w_map_data;
		int walls = 0, torches = 0, start_x = -1, start_z = -1;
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
		Assert.Equal(new Vector3(1 + 2 * start_x, 0.8f, 1 + 2 * start_z), rigid.position);
		Vector3 goal = GameObject.Find("goal").transform.position;
		Assert.Equal("goal", map[(int)(goal.x - 1) / 2, (int)(goal.z - 1) / 2]);
		Assert.Equal("1F", shiken.moji("floor_hyouji_txt"));
		Assert.Equal("1F", shiken.moji("floor_siro"));
		Assert.Equal("Score:0", shiken.moji("score_kuro"));
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("floor_hyouji").transform.localPosition);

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
		shiken.susumu("1 d");
		Assert.Equal(12f, mikata.eulerAngles.y, 2);
		shiken.susumu("1 d");
		Assert.Equal(24f, mikata.eulerAngles.y, 2);
		shiken.susumu("20 d");
		Assert.Equal(90f, mikata.eulerAngles.y, 2);
		Assert.True(rigid.position.x - before.x > 1f);
		Assert.Equal(before.z, rigid.position.z, 2);
		Assert.Equal("run", anime.currentState);
		shiken.susumu("30");
		Assert.Equal("idle", anime.currentState);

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
		shiken.susumu("1 cursol_kesu");
		Assert.True(Screen.lockCursor);
		shiken.susumu("1", "1 cursol_kesu");
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void left_clicks_chain_the_six_step_combo_with_trails_and_hitboxes_that_hurt_knock_back_and_add_tp() {
		dungeon();
		tekicontroler t = teki(8, 0, 1.5f);
		shiken.susumu("1");
		float hp = t.teki_HP;
		List<string> states = new List<string>();
		int trails = 0;
		for (int i = 0; i < 260; i++) {
			shiken.susumu(i % 10 == 0 && i < 200 ? "1 mouse0" : "1");
			if (states.Count == 0 || states[states.Count - 1] != anime.currentState) states.Add(anime.currentState);
			trails = Math.Max(trails, kazu("ken(Clone)"));
			if (i == 15) {
				Assert.True(t.teki_HP < hp && t.teki_HP >= hp - 110f);
				Assert.True(t.rigidbody.velocity.z > 0);
				Assert.InRange(gc.mikata_tp, 4f, 6f);
				Assert.Equal(1, kazu("hit_moto(Clone)"));
			}
		}
		Assert.Equal(new[] { "atk1", "atk2", "atk3", "atk4", "atk5", "atk6", "idle" }, states);
		Assert.Equal(6, trails);
		Assert.Equal(0, kazu("ken(Clone)") + kazu("kougeki_moto(Clone)"));
	}

	[Fact]
	public void a_combo_ends_without_a_further_click() {
		dungeon();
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
		shiken.susumu("1 mouse0", "10", "1 mouse0", "30");
		Assert.Equal("atk2", anime.currentState);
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
}
