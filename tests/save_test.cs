/*
 * Round-trips the game's static state through the save file and checks the helper math on
 * static_number. The first test writes every saved field, clears the fields by hand, reloads them
 * and compares. It then calls shokisettei and reloads to see the fields come back blank. The
 * second test routes Debug.log into a list to capture what loaddebug prints. The tests share the
 * static fields and the save file, so they depend on tests not running in parallel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class save_test {
	[Fact]
	public void savefile_then_loadfile_brings_back_every_field_and_shokisettei_blanks_them() {
		static_number.high_score = 123456;
		static_number.gold = 789;
		static_number.name = "neko";
		static_number.id = "id42";
		static_number.tut1 = true;
		static_number.toutatu_floor = 7;
		static_number.timer = 3725.5f;
		static_number.endingmita = true;
		save.savefile();
		// The save file is named double and sits in AppContext.BaseDirectory without its trailing
		// slash. The next assert ties that directory to Application.dataPath, which the other
		// tests use to find the file.
		Assert.True(File.Exists(AppContext.BaseDirectory.TrimEnd('/') + "/double"));
		Assert.Equal(AppContext.BaseDirectory.TrimEnd('/'), Application.dataPath);

		// Each field is reset by hand, so only loadfile can bring the values back.
		static_number.high_score = 0; static_number.gold = 0; static_number.name = ""; static_number.id = "";
		static_number.tut1 = false; static_number.toutatu_floor = 0; static_number.timer = 0; static_number.endingmita = false;
		save.loadfile();
		Assert.Equal(123456, static_number.high_score);
		Assert.Equal(789, static_number.gold);
		Assert.Equal("neko", static_number.name);
		Assert.Equal("id42", static_number.id);
		Assert.True(static_number.tut1);
		Assert.Equal(7, static_number.toutatu_floor);
		Assert.Equal(3725.5f, static_number.timer);
		Assert.True(static_number.endingmita);

		// shokisettei overwrites the file with blank values, so the next loadfile yields zeros,
		// empty strings and false rather than what was just loaded.
		save.shokisettei();
		save.loadfile();
		Assert.Equal(0, static_number.high_score);
		Assert.Equal(0, static_number.gold);
		Assert.Equal("", static_number.name);
		Assert.Equal("", static_number.id);
		Assert.False(static_number.tut1);
		Assert.Equal(0, static_number.toutatu_floor);
		Assert.Equal(0f, static_number.timer);
		Assert.False(static_number.endingmita);
	}

	[Fact]
	public void loaddebug_logs_the_loaded_high_score_gold_name_and_id() {
		System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
		// The previous logger is kept and put back after loaddebug so later tests log normally.
		// The expected order is high score, gold, name, id.
		Action<string> mae = Debug.log;
		Debug.log = log.Add;
		static_number.high_score = 5; static_number.gold = 6; static_number.name = "a"; static_number.id = "b";
		save.savefile();
		save.loaddebug();
		Debug.log = mae;
		Assert.Equal(new[] { "5", "6", "a", "b" }, log);
	}

	[Fact]
	public void static_number_helpers() {
		static_number.atk_boost = 2;
		// At atk_boost 2 the result is 140, the same figure the boost panel shows as the next
		// level up from 1.
		Assert.Equal(140, static_number.atkkyoukago());
		static_number.atk_boost = 0;
		// A chance of 1 is expected to succeed and a negative one to fail, so these two asserts do
		// not depend on the random draw.
		Assert.True(static_number.kakuritu(1f));
		Assert.False(static_number.kakuritu(-0.1f));
		Assert.Equal(180f, static_number.raj_kak(Mathf.PI), 3);
		Assert.Equal(1.5708f, static_number.kak_raji(90f), 3);
		// screen_size_write stores the width at the moment it runs. Changing Screen.width
		// afterwards shows that screen_size_width returns the stored 800, not the live 1024.
		Screen.width = 800;
		static_number.screen_size_write();
		Screen.width = 1024;
		Assert.Equal(800f, static_number.screen_size_width());
		Assert.Equal(768f, static_number.screen_size_height());
	}
}
