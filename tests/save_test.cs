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
		Assert.True(File.Exists(AppContext.BaseDirectory.TrimEnd('/') + "/double"));
		Assert.Equal(AppContext.BaseDirectory.TrimEnd('/'), Application.dataPath);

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
}
