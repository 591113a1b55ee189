using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// dotnet run --project host -- SCENE [--seed N] [SCRIPT]
/// Builds SCENE, runs the script's frames (standard input when no file is named) and prints what
/// the screen shows.
/// </summary>
public static class hajime {
	/// <summary>Where every printed line goes.</summary>
	public static Action<string> kaku = Console.WriteLine;

	public static int Main(string[] args) {
		string scene = null;
		string script = null;
		int seed = 0;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--seed" && i + 1 < args.Length) {
				seed = int.Parse(args[++i]);
			} else if (scene == null) {
				scene = args[i];
			} else {
				script = args[i];
			}
		}
		if (scene == null) {
			Console.Error.WriteLine("usage: host SCENE [--seed N] [SCRIPT]");
			return 2;
		}
		List<string> lines = new List<string>(script == null ? ReadAll(Console.In) : File.ReadAllLines(script));
		junbi(seed);
		Runtime.LoadScene(scene);
		gamen.miru();
		nyuuryoku.jikkou(lines);
		return 0;
	}

	/// <summary>Registers the scenes and the printing; each run and each test starts here.</summary>
	public static void junbi(int seed) {
		bamen.touroku();
		Debug.log = s => kaku(s);
		Runtime.onLoad = name => {
			gamen.wasureru();
			kaku(Runtime.frame + " scene " + name);
		};
		UnityEngine.Random.seed = seed;
	}

	static IEnumerable<string> ReadAll(TextReader reader) {
		string line;
		while ((line = reader.ReadLine()) != null) yield return line;
	}
}
