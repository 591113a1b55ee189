using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host as a run would, with the game's statics reset.</summary>
public static class shiken {
	public static List<string> deta = new List<string>();
	static string url;
	static Microsoft.AspNetCore.Builder.WebApplication board;

	/// <summary>The game's requests go through the standard http_proxy setting to the leaderboard stand-in on this machine.</summary>
	static shiken() {
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		System.Environment.SetEnvironmentVariable("http_proxy", url);
	}

	/// <summary>Starts the leaderboard stand-in with empty boards, stopping one that runs.</summary>
	public static void leaderboard_kidou() {
		leaderboard_teishi();
		board = leaderboard.tsukuru(new[] { "--urls", url, "--Logging:LogLevel:Default=Warning" });
		board.StartAsync().Wait();
	}

	public static void leaderboard_teishi() {
		if (board != null) board.StopAsync().Wait();
		board = null;
	}

	public static void hajimeru(string scene, System.Action mae = null, int seed = 0) {
		foreach (FieldInfo f in typeof(static_number).GetFields(BindingFlags.Static | BindingFlags.Public)) {
			f.SetValue(null, f.FieldType == typeof(string) ? string.Empty : (f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null));
		}
		static_number.screen_size_x = 1024f;
		static_number.screen_size_y = 768f;
		Screen.lockCursor = false;
		deta.Clear();
		Runtime.errors.Clear();
		hajime.kaku = s => deta.Add(s);
		mae?.Invoke();
		hajime.junbi(seed);
		Runtime.LoadScene(scene);
		gamen.miru();
	}

	public static void susumu(params string[] lines) {
		nyuuryoku.jikkou(lines);
	}

	public static T hakken<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string moji(string name) {
		return hakken<UnityEngine.UI.Text>(name).text;
	}
}
