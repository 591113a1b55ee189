/*
 * Holds process-wide static state shared across scenes: profile, progress, boost levels, flags,
 * and screen size. It also has small helpers for attack scaling, random chance, and angle
 * conversion.
 */
using UnityEngine;

public class static_number : MonoBehaviour {

	public static float dangeon_floor;
	/// <summary>
	/// These are defaults until screen_size_write copies the real Screen size.
	/// </summary>
	public static float screen_size_x = 1024f;
	public static float screen_size_y = 768f;
	public static string name=string.Empty;
	public static string id = string.Empty;

	public static int toutatu_floor;
	public static int score;
	public static int high_score;
	public static int coin_got;
	public static int gold;
	public static int atk_boost;
	public static int maxhp_boost;
	public static int atkdelay_boost;
	public static int map_kaisuu;
	public static int tpup_boost;
	public static bool endingmita;
	public static bool tuginokai;
	public static bool maphyouji;
	public static float timer;
	public static bool tut1;
	

	public static void screen_size_write(){
		screen_size_x = Screen.width;
		screen_size_y = Screen.height;
	}

	public static float screen_size_width(){
		return screen_size_x;
	}

	public static float screen_size_height(){
		return screen_size_y;
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static int atkkyoukago(){
		// The attack multiplier grows by 20 per boost level, so atk_boost 3 gives 160.
		return 100 + 20 * atk_boost;
	}

	/// <summary>
	/// Random.value lies in [0,1] inclusive, so chance 1 always returns true and chance 0.3 returns
	/// true about 30% of the time.
	/// </summary>
	public static bool kakuritu(float chance){
		
		float random = Random.value;
		if (random <= chance) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Converts radians to degrees, so PI becomes 180. kak_raji does the reverse.
	/// </summary>
	public static float raj_kak(float rajian){
		return rajian * 180 / Mathf.PI;
	}

	public static float kak_raji(float kakudo){
		return kakudo * Mathf.PI / 180;
	}
}
