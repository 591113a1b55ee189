/*
 * Saves a fixed record of player fields from static_number to one binary file under
 * Application.dataPath and reads it back. The record layout is int, int, string, string, bool,
 * int, double, bool, and every writer and reader here must keep that same order and those same
 * types. shokisettei writes a default record, savefile writes current values, and loadfile
 * restores them into static_number.
 */
using UnityEngine;
using System.IO;

public class save : MonoBehaviour {

	public static StreamWriter save_sw;
	public static StreamReader save_sr;
	public static BinaryWriter save_bw;
	public static BinaryReader save_br;
	public static FileStream save_fs;

	/// <summary>
	/// Writes zero, empty and false values in the same order and types as savefile, so a later
	/// loadfile call can read a freshly created file.
	/// </summary>
	public static void shokisettei(){
		save_bw = new BinaryWriter (File.OpenWrite (Application.dataPath+"/double"));
		save_bw.Write (0);
		save_bw.Write (0);
		save_bw.Write (string.Empty);
		save_bw.Write (string.Empty);
		save_bw.Write (false);
		save_bw.Write (0);
		save_bw.Write (0.0);
		save_bw.Write (false);
		save_bw.Close ();
	}

	public static void savefile(){
		save_bw = new BinaryWriter (File.OpenWrite (Application.dataPath+"/double"));
		save_bw.Write (static_number.high_score);
		save_bw.Write (static_number.gold);
		save_bw.Write (static_number.name);
		save_bw.Write (static_number.id);
		save_bw.Write (static_number.tut1);
		save_bw.Write (static_number.toutatu_floor);
		// The float timer is widened to double here and narrowed back by loadfile, so the record
		// keeps an 8-byte slot for it.
		save_bw.Write ((double)static_number.timer);
		save_bw.Write (static_number.endingmita);
		save_bw.Close ();

	}

	/// <summary>
	/// Throws if the file is missing or shorter than the fields read here; the file is closed
	/// either way.
	/// </summary>
	public static void loadfile(){
		save_br = new BinaryReader (File.OpenRead (Application.dataPath + "/double"));
		try {
			static_number.high_score = save_br.ReadInt32 ();
			static_number.gold = save_br.ReadInt32 ();
			static_number.name = save_br.ReadString ();
			static_number.id = save_br.ReadString ();
			static_number.tut1 = save_br.ReadBoolean ();
			static_number.toutatu_floor = save_br.ReadInt32 ();
			static_number.timer = (float)save_br.ReadDouble ();
			static_number.endingmita = save_br.ReadBoolean ();
		} finally {
			save_br.Close ();
		}
	}

	/// <summary>
	/// Logs only the first four fields (high score, gold, name, id) and leaves the rest of the file
	/// unread.
	/// </summary>
	public static void loaddebug(){
		save_br = new BinaryReader (File.OpenRead (Application.dataPath + "/double"));
		try {
			Debug.Log (save_br.ReadInt32 ());
			Debug.Log (save_br.ReadInt32 ());
			Debug.Log (save_br.ReadString ());
			Debug.Log (save_br.ReadString ());
		} finally {
			save_br.Close ();
		}
	}
}
