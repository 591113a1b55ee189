/*
 * Drives the result screen and an online leaderboard. Awake looks up UI objects by name. Start
 * decides whether the run's score is a new high score, and hides the register controls when it is
 * not. The register button uploads the entry, and a successful upload sets touroku_end to 1.
 * Update then waits 60 more frames before it downloads the ranking and rebuilds the screen as a
 * ranking list. The back button folds earned coins into gold, resets run state, saves, and loads
 * the "heya" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class score_gamen_control : MonoBehaviour {

	GameObject result_ob;
	Text result_txt;
	GameObject konkai_txt_ob;
	Text konkai_txt_txt;
	GameObject touroku_ob;
	Button touroku_button;
	GameObject modoru_ob;
	Button modoru_button;
	RectTransform modoru_retr;
	GameObject message_ob;
	RectTransform message_retr;
	Text message_txt;

	/// <summary>
	/// touroku_end_count counts frames while touroku_end is 1. touroku_end is 0 while waiting for
	/// registration, 1 after a successful upload, and 2 once the ranking is requested.
	/// </summary>
	int touroku_end_count;
	int touroku_end;

	const string privatecode = "YOUR_DREAMLO_PRIVATE_CODE";
	const string publiccode = "YOUR_DREAMLO_PUBLIC_CODE";
	const string dreamloURL = "http://dreamlo.com/lb/";

	GameObject yourname_ob;
	RectTransform yourname_retr;
	Text yourname_txt;

	GameObject highscore_ob;

	GameObject Text_folder_ob;
	Transform Text_folder_tr;

	GameObject text_ob;
	Transform text_tr;
	Text text_txt;

	public AudioClip tofu;

	/// <summary>
	/// The lookups run in Awake, before Start deactivates some of these objects, because
	/// GameObject.Find does not find inactive objects.
	/// </summary>
	void Awake(){
		result_ob = GameObject.Find ("Result");
		result_txt = result_ob.GetComponent<Text> ();
		konkai_txt_ob = GameObject.Find ("konkai_txt");
		konkai_txt_txt = konkai_txt_ob.GetComponent<Text> ();
		touroku_ob = GameObject.Find ("touroku");
		touroku_button = touroku_ob.GetComponent<Button> ();
		modoru_ob = GameObject.Find ("touroku_sinai");
		modoru_button = modoru_ob.GetComponent<Button> ();
		modoru_retr = modoru_ob.GetComponent<RectTransform> ();
		message_ob = GameObject.Find ("message");
		message_retr = message_ob.GetComponent<RectTransform> ();
		message_txt = message_ob.GetComponent<Text> ();

		yourname_ob = GameObject.Find ("yourname_txt");
		yourname_retr = yourname_ob.GetComponent<RectTransform> ();
		yourname_txt = yourname_ob.GetComponent<Text> ();

		highscore_ob = GameObject.Find ("highscore");

		Text_folder_ob = GameObject.Find("Text_folder");
		Text_folder_tr = Text_folder_ob.transform;

		text_ob = GameObject.Find ("text");
		text_tr = text_ob.transform;
		text_txt = text_ob.GetComponent<Text> ();

	}
	// Use this for initialization
	void Start () {
		// A score equal to the stored high score counts as a new high score and keeps the register
		// controls visible.
		if(static_number.score<static_number.high_score){
			highscore_ob.SetActive (false);
			touroku_ob.SetActive (false);
			message_ob.SetActive (false);
		}else{
			// The raised value stays in memory only until modoru_click calls save.savefile.
			static_number.high_score = static_number.score;
		}
		konkai_txt_txt.text = "your score:   " + static_number.score.ToString ();
		yourname_txt.text = "your name:   "+static_number.name +"@"+static_number.id;
		audio.clip = tofu;
		audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if (touroku_end == 0) {
		
		} else if (touroku_end == 1) {
			touroku_end_count ++;
			// The switch happens on the 61st frame after the upload succeeds, so the success
			// message stays up for that long. At 60 fps that is about one second.
			if(touroku_end_count>60){
				StartCoroutine(downloadranking());
				result_txt.text = "Ranking";
				konkai_txt_txt.text = string.Empty;
				yourname_txt.text = string.Empty;
				highscore_ob.SetActive (false);
				touroku_ob.SetActive (false);
				message_txt.text = string.Empty;
				// Moves the back button to a new spot for the ranking layout, because the other
				// controls are hidden or cleared.
				modoru_retr.anchoredPosition = new Vector2(410f,-330f);
				touroku_end = 2;
				touroku_end_count = 0;
			}
		} else if (touroku_end == 2) {
		}
	}

	/// <summary>
	/// The name is rejected when URL escaping would change it, which means it contains spaces,
	/// non-ASCII or special characters. The id is added after that check and escaped together with
	/// the "@", so the leaderboard entry is name@id. On failure touroku_end stays 0, so the player
	/// can press register again.
	/// </summary>
	IEnumerator uploadhighscore(string username,int score){
		if (username != WWW.EscapeURL (username)) {
			message_txt.text = "漢字かな、特殊文字、スペースは使えません";
		} else {
			WWW www = new WWW (dreamloURL + privatecode + "/add/" + WWW.EscapeURL (username+"@" + static_number.id) + "/" + score);
			yield return (www);
			if (string.IsNullOrEmpty (www.error)) {
				message_txt.text = "scoreを登録しました。";
				touroku_end =  1;
			} else {
				message_txt.text = "エラーで登録できませんでした。\n" + www.error;
			}
		}
			
	}

	/// <summary>
	/// Each response line is one entry with '|'-separated columns: column 0 is the entry name and
	/// column 1 is the score. Line order is taken as rank. Rows 0 to 9 each get three copies of
	/// text_ob, at x = 0, 100 and 500, stepping 40 units down from y = 0 to y = -360. For example,
	/// with 15 lines and the player at index 12, ranks 1 to 10 appear, then rank 13 in red at y =
	/// -440, then rank 15 at y = -500. With 10 or fewer lines, the last line falls into the first
	/// branch.
	/// </summary>
	IEnumerator downloadranking(){
		WWW www = new WWW (dreamloURL + privatecode + "/pipe/");
		yield return (www);
		if (string.IsNullOrEmpty (www.error)) {
			string loaddata = www.text;
			// RemoveEmptyEntries drops the empty piece that a trailing newline would leave, so the
			// last element is a real entry and the last-row branch sees it.
			string[] gyou = loaddata.Split (new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < gyou.Length; i++) {
				string[] retu = gyou [i].Split (new char[]{ '|' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (i < 10) {
					GameObject text_number = Instantiate (text_ob) as GameObject;
					text_number.transform.SetParent (Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform> ();
					text_number_retr.anchoredPosition = new Vector3 (0, 0 - i * 40);
					Text text_number_txt = text_number.GetComponent<Text> ();
					text_number_txt.text = (i + 1).ToString ();
					if (retu [0] == static_number.name + "@" + static_number.id) {
						text_number_txt.color = Color.red;
					}

					GameObject text_kari = Instantiate (text_ob) as GameObject;
					text_kari.transform.SetParent (Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform> ();
					text_kari_retr.anchoredPosition = new Vector3 (100, 0 - i * 40);
					Text text_kari_txt = text_kari.GetComponent<Text> ();
					text_kari_txt.text = retu [0];
					if (retu [0] == static_number.name+"@"+static_number.id) {
						text_kari_txt.color = Color.red;
					}

					GameObject text_score = Instantiate (text_ob) as GameObject;
					text_score.transform.SetParent (Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform> ();
					text_score_retr.anchoredPosition = new Vector3 (500, 0 - i * 40);
					Text text_score_txt = text_score.GetComponent<Text> ();
					text_score_txt.text = retu [1];
					if (retu [0] == static_number.name+"@"+static_number.id) {
						text_score_txt.color = Color.red;
					}
			
				} else if (10 <= i && i < gyou.Length - 1) {
					if (retu [0] == static_number.name+"@"+static_number.id) {
						GameObject text_number = Instantiate (text_ob) as GameObject;
						text_number.transform.SetParent (Text_folder_tr);
						RectTransform text_number_retr = text_number.GetComponent<RectTransform> ();
						text_number_retr.anchoredPosition = new Vector3 (0, -440);
						Text text_number_txt = text_number.GetComponent<Text> ();
						text_number_txt.text = (i + 1).ToString ();
						text_number_txt.color = Color.red;

						GameObject text_kari = Instantiate (text_ob) as GameObject;
						text_kari.transform.SetParent (Text_folder_tr);
						RectTransform text_kari_retr = text_kari.GetComponent<RectTransform> ();
						text_kari_retr.anchoredPosition = new Vector3 (100, -440);
						Text text_kari_txt = text_kari.GetComponent<Text> ();
						text_kari_txt.text = retu [0];
						text_kari_txt.color = Color.red;

						GameObject text_score = Instantiate (text_ob) as GameObject;
						text_score.transform.SetParent (Text_folder_tr);
						RectTransform text_score_retr = text_score.GetComponent<RectTransform> ();
						text_score_retr.anchoredPosition = new Vector3 (500, -440);
						Text text_score_txt = text_score.GetComponent<Text> ();
						text_score_txt.text = retu [1];
						text_score_txt.color = Color.red;
					}
				}else if (i == gyou.Length - 1) {
					GameObject text_number = Instantiate (text_ob) as GameObject;
					text_number.transform.SetParent (Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform> ();
					text_number_retr.anchoredPosition = new Vector3 (0, -500);
					Text text_number_txt = text_number.GetComponent<Text> ();
					text_number_txt.text = (i + 1).ToString ();
					if (retu [0] == static_number.name+"@"+static_number.id) {
						text_number_txt.color = Color.red;
					}

					GameObject text_kari = Instantiate (text_ob) as GameObject;
					text_kari.transform.SetParent (Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform> ();
					text_kari_retr.anchoredPosition = new Vector3 (100, -500);
					Text text_kari_txt = text_kari.GetComponent<Text> ();
					text_kari_txt.text = retu [0];
					if (retu [0] == static_number.name+"@"+static_number.id) {
						text_kari_txt.color = Color.red;
					}

					GameObject text_score = Instantiate (text_ob) as GameObject;
					text_score.transform.SetParent (Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform> ();
					text_score_retr.anchoredPosition = new Vector3 (500, -500);
					Text text_score_txt = text_score.GetComponent<Text> ();
					text_score_txt.text = retu [1];
					if (retu [0] == static_number.name+"@"+static_number.id) {
						Debug.Log ("test");
						text_score_txt.color = Color.red;
					}
				}
				
			}
		} else {
			
			message_txt.text = "情報取得できませんでした。\n" + www.error;
		}
	}

	/// <summary>
	/// high_score equals score whenever this button is visible, because Start hides it when the
	/// score is lower.
	/// </summary>
	void touroku_click(){
		StartCoroutine (uploadhighscore (static_number.name, static_number.high_score));
	}

	/// <summary>
	/// Coins from this run are added to gold before savefile, so the saved record includes them.
	/// Score and floor are reset before the next run.
	/// </summary>
	void modoru_click(){
		static_number.tuginokai = false;
		static_number.score = 0;
		static_number.gold += static_number.coin_got;
		static_number.coin_got = 0;
		static_number.dangeon_floor = 0;
		save.savefile ();
		Application.LoadLevel ("heya");
	}
}
