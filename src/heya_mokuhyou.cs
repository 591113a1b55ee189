/*
 * When this object's trigger meets a zone object with a known name, the script shows that zone's
 * label in the message Text and sets sentaku on Main_Camera's gamecontroler_heya to a code from 1
 * to 6. Leaving the zone clears both. Awake caches every lookup and removes epi_table unless
 * static_number.high_score is at least 1000000. The downloadranking coroutine fetches a
 * leaderboard as text. It splits the text into rows and '|' columns and clones the text template
 * under Text_folder for rank, name and score. The local player's entry is coloured red.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class heya_mokuhyou : MonoBehaviour {

	GameObject message_ob;
	Text message_txt;
	GameObject main_camera_ob;
	gamecontroler_heya mc_gamecontroler_heya;
	GameObject text_ob;
	GameObject Text_folder_ob;
	Transform Text_folder_tr;
	GameObject epi_table_ob;

	public AudioSource this_audio;

	// Use this for initialization
	void Awake () {
		// The public field is overwritten with this object's own AudioSource, so any value
		// assigned in the Inspector is replaced.
		this_audio = GetComponent<AudioSource>();
		message_ob = GameObject.Find ("message");
		message_txt = message_ob.GetComponent<Text> ();
		main_camera_ob = GameObject.Find ("Main_Camera");
		mc_gamecontroler_heya = main_camera_ob.GetComponent<gamecontroler_heya> ();
		text_ob = GameObject.Find ("text");
		Text_folder_ob = GameObject.Find ("Text_folder");
		Text_folder_tr = Text_folder_ob.transform;
		epi_table_ob = GameObject.Find ("epi_table");
		// Below 1000000 the epi_table object is destroyed before any trigger can fire, so code 5
		// is only reachable when the score is 1000000 or more.
		if(static_number.high_score<1000000){
			Destroy(epi_table_ob);
		}
		
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//プレイヤーが近づいているとき

	void OnTriggerEnter(Collider aite){
		GameObject aite_gameObject = aite.gameObject;
		if(aite_gameObject.name == "Table_Big"){
			message_txt.text = "ネットランキング";
			mc_gamecontroler_heya.sentaku=1; //決定すると情報取得画面へ
		}else if(aite_gameObject.name == "door_hantei"){
			message_txt.text = "ゲーム開始";
			mc_gamecontroler_heya.sentaku=2; //決定するとゲーム開始
		}else if(aite_gameObject.name == "door_hantei_escape"){
			message_txt.text = "タイトルに戻る";
			mc_gamecontroler_heya.sentaku=3; //決定するとタイトルへ
		}else if(aite_gameObject.name == "boost_hantei"){
			message_txt.text = "ブースト";
			mc_gamecontroler_heya.sentaku=4; //決定するとブーストシーンへ
		}else if(aite_gameObject.name == "epi_table"){
			message_txt.text = "エピローグ";
			mc_gamecontroler_heya.sentaku=5;
		}else if(aite_gameObject.name == "tokei_hantei"){
			// This zone sets a code but leaves the message text as it is.
			mc_gamecontroler_heya.sentaku=6; //ハイスコアシーンへ
		}

	}

	/// <summary>
	/// Every known zone resets sentaku to 0, so leaving any one of them clears the selection even
	/// if another zone is still overlapped.
	/// </summary>
	void OnTriggerExit(Collider aite){
		GameObject aite_gameObject = aite.gameObject;
		if(aite_gameObject.name == "Table_Big"){
			message_txt.text = string.Empty;
			mc_gamecontroler_heya.sentaku=0;
		}else if(aite_gameObject.name == "door_hantei"){
			message_txt.text = string.Empty;
			mc_gamecontroler_heya.sentaku=0;
		}else if(aite_gameObject.name == "door_hantei_escape"){
			message_txt.text = string.Empty;
			mc_gamecontroler_heya.sentaku=0;
		}else if(aite_gameObject.name == "boost_hantei"){
			message_txt.text = string.Empty;
			mc_gamecontroler_heya.sentaku=0;
		}else if(aite_gameObject.name == "epi_table"){
			message_txt.text = string.Empty;
			mc_gamecontroler_heya.sentaku=0;
		}else if(aite_gameObject.name == "tokei_hantei"){
			mc_gamecontroler_heya.sentaku=0; 
		}
	}

	IEnumerator downloadranking(){
		WWW www = new WWW ("http://dreamlo.com/lb/PRIVATE_CODE_PLACEHOLDER/pipe/");
		
		yield return www;
		
		// A null or empty error means the download succeeded.
		if (string.IsNullOrEmpty (www.error)) {
			
			string loaddata = www.text;
			
			// RemoveEmptyEntries drops blank lines, such as one after a trailing newline. Row
			// index i is therefore the 0-based rank, shown as i+1.
			string[] gyou = loaddata.Split (new char[]{'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i=0; i<gyou.Length; i++){
				// Column 0 is used as the entry name and column 1 as the score.
				string[] retu = gyou[i].Split (new char[]{'|'}, System.StringSplitOptions.RemoveEmptyEntries);
				
				// The top ten rows are stacked 40 units apart, row i at y -40*i, so row 9 sits at
				// -360.
				if(i<10){ //0~9まで
					GameObject text_number = Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
					text_number_retr.anchoredPosition = new Vector3(0, -40*i);
					Text text_number_txt = text_number.GetComponent<Text>();
					text_number_txt.text = (i+1).ToString();
					// The player's entry is recognised by an exact match with name + "@" + id.
					// Rank, name and score go at x 0, 100 and 350.
					if(retu[0] == static_number.name+"@"+static_number.id){
						text_number_txt.color = Color.red;
					}
					
					GameObject text_kari = Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
					text_kari_retr.anchoredPosition = new Vector3(100, -40*i);
					Text text_kari_txt = text_kari.GetComponent<Text>();
					text_kari_txt.text = retu[0];
					if(retu[0] == static_number.name+"@"+static_number.id){
						text_kari_txt.color = Color.red;
					}
					
					GameObject text_score = Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
					text_score_retr.anchoredPosition = new Vector3(350, -40*i);
					Text text_score_txt = text_score.GetComponent<Text>();
					text_score_txt.text = retu[1];
					if(retu[0] == static_number.name+"@"+static_number.id){
						text_score_txt.color = Color.red;
					}
					
				}else if(10<=i && i<gyou.Length-1){
					if(retu[0] == static_number.name+"@"+static_number.id){
						GameObject text_number = Instantiate(text_ob) as GameObject;
						text_number.transform.SetParent(Text_folder_tr);
						RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
						text_number_retr.anchoredPosition = new Vector3(0, -440);
						Text text_number_txt = text_number.GetComponent<Text>();
						text_number_txt.text = (i+1).ToString();
						text_number_txt.color = Color.red;
						
						GameObject text_kari = Instantiate(text_ob) as GameObject;
						text_kari.transform.SetParent(Text_folder_tr);
						RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
						text_kari_retr.anchoredPosition = new Vector3(100, -440);
						Text text_kari_txt = text_kari.GetComponent<Text>();
						text_kari_txt.text = retu[0];
						text_kari_txt.color = Color.red;
						
						GameObject text_score = Instantiate(text_ob) as GameObject;
						text_score.transform.SetParent(Text_folder_tr);
						RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
						text_score_retr.anchoredPosition = new Vector3(350, -440);
						Text text_score_txt = text_score.GetComponent<Text>();
						text_score_txt.text = retu[1];
						text_score_txt.color = Color.red;
					}
				}else if(i == gyou.Length-1){
					GameObject text_number = Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
					text_number_retr.anchoredPosition = new Vector3(0, -500);
					Text text_number_txt = text_number.GetComponent<Text>();
					text_number_txt.text = (i+1).ToString();
					if(retu[0] == static_number.name+"@"+static_number.id){
						text_number_txt.color = Color.red;
					}
					
					GameObject text_kari = Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
					text_kari_retr.anchoredPosition = new Vector3(100, -500);
					Text text_kari_txt = text_kari.GetComponent<Text>();
					text_kari_txt.text = retu[0];
					if(retu[0] == static_number.name+"@"+static_number.id){
						text_kari_txt.color = Color.red;
					}
					
					GameObject text_score = Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
					text_score_retr.anchoredPosition = new Vector3(350, -500);
					Text text_score_txt = text_score.GetComponent<Text>();
					text_score_txt.text = retu[1];
					if(retu[0] == static_number.name+"@"+static_number.id){
						Debug.Log ("test");
						text_score_txt.color = Color.red;
					}
					
				}
			}
		} else {
			// On failure the error text is appended on a new line after the message.
			message_txt.text = "情報取得できませんでした。\n"+ www.error;
		}

	}






}
