/*
 * Runs the home room between dungeon runs. The player walks the character with WASD relative to a
 * camera that orbits it, and clicking while an object is selected opens the ranking, dungeon,
 * title, boost or story scene. Update branches on mode each frame: 0 is walking, 1 is the ranking
 * panel, 2 is the boost shop and 99 is the first-run tutorial. Start finds every scene object by
 * name and enters mode 99 when static_number.tut1 is false. Gold, boost levels, play time and the
 * tutorial and ending flags live in static_number, which this class reads and writes directly.
 * Each purchase method charges exactly the cost formula that mode 2 displays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gamecontroler_heya : MonoBehaviour {
	//GameObjectの宣言
	private GameObject camera_ob;
	/// <summary>
	/// The character is split in two: mikata_rigid carries the Rigidbody that physics moves, while
	/// mikata is the visible model that Update snaps onto the rigid body's x and z each frame and
	/// that mikata_idou turns.
	/// </summary>
	private GameObject mikata_ob;
	private GameObject mikata_ri_ob;
	/// <summary>
	/// The Animator on this object is driven only through the integer parameters run and idle, set
	/// to 1/0 while moving and 0/1 while standing.
	/// </summary>
	private GameObject hati_ob;
	
	//AnimatorObjectの宣言
	private Animator hati_anime;
	
	//Transformの宣言
	private Transform camera_tr;
	private Transform mikata_tr;
	private Transform mi_ri_tr;
	
	//Rigidbodyの宣言
	private Rigidbody mi_ri_ri;
	
	//移動速度の宣言
	private float idou_sokudo = 0.1f;
	
	//味方キャラの角度の宣言
	private float mikata_muki;
	//カメラの角度の宣言
	private float camera_muki;
	//味方キャラの振り向き速度の宣言
	float mikata_idou_kakusokudo = 12f;
	//カメラの回転速度の宣言
	float camera_kaitensokudo = 5f;
	//カメラの回転用変数の宣言
	float delta_mouseidou_x;
	/// <summary>
	/// Holds the previous frame's mouse x scaled so the full screen width maps to 10000;
	/// camera_kaiten subtracts it from the current value before overwriting it.
	/// </summary>
	float mouseidou_x;
	//テキストオブジェクトの宣言
	GameObject text_ob;
	GameObject Text_folder_ob;
	Transform Text_folder_tr;
	GameObject Text_folder2_ob;
	Transform Text_folder2_tr;
	GameObject Image_ob;
	RectTransform Image_retr;
	GameObject ranking_ob;
	Text ranking_txt;
	GameObject Text_folder_moto;
	GameObject message_ob;
	Text message_txt;
	GameObject kuro_ob;
	RectTransform kuro_retr;
	GameObject highscore_ob;
	Text highscore_txt;
	GameObject gold_ob;
	Text gold_txt; 
	GameObject toutatu_ob;
	Text toutatu_txt;
	GameObject boost_folder_ob;
	RectTransform boost_folder_retr;
	GameObject atk_now_ob;
	Text atk_now_txt;
	GameObject atk_tugi_ob;
	Text atk_tugi_txt;
	GameObject atk_shouhi_ob;
	Text atk_shouhi_txt;
	GameObject maxhp_now_ob;
	Text maxhp_now_txt;
	GameObject maxhp_tugi_ob;
	Text maxhp_tugi_txt;
	GameObject maxhp_shouhi_ob;
	Text maxhp_shouhi_txt;
	GameObject atkdelay_now_ob;
	Text atkdelay_now_txt;
	GameObject atkdelay_tugi_ob;
	Text atkdelay_tugi_txt;
	GameObject atkdelay_shouhi_ob;
	Text atkdelay_shouhi_txt;
	GameObject shojikin_ob;
	Text shojikin_txt;
	GameObject mokuhyou_ob;
	heya_mokuhyou mokuhyou_sc;
	GameObject tut_text_ob;
	Text tut_text_txt;
	GameObject tut_win_ob;
	RectTransform tut_win_retr;
	GameObject map_now_ob;
    Text map_now_txt;
    GameObject map_tugi_ob;
    Text map_tugi_txt;
    GameObject map_shouhi_ob;
    Text map_shouhi_txt;
    /// <summary>
    /// Tutorial step counter: even values show a page and advance at once, odd values wait for a
    /// left click, and 8 closes the tutorial.
    /// </summary>
    int tut_count;
    GameObject timer_ob;
    Text timer_txt;
    int byou;
    int hunn;
    /// <summary>
    /// Hours are not wrapped, so play time past 24 hours still shows as a growing hour count.
    /// </summary>
    int jikann;
    string byou2 = "";
    string hunn2 = "";
    GameObject tpup_now_ob;
    Text tpup_now_txt;
    GameObject tpup_tugi_ob;
    Text tpup_tugi_txt;
    GameObject tpup_shouhi_ob;
    Text tpup_shouhi_txt;
    GameObject tpup_f_ob;
    /// <summary>
    /// Frames left before the black cover is lifted; it moves away when the count reaches 1, which
    /// is the third Update call (4→3, 3→2, 2→1).
    /// </summary>
    int saishocount = 4;
	
	//sentakuが何番か
	public int sentaku;
	
	//サウンド
	public AudioClip kettei;
	/// <summary>
	/// cancel plays on a failed purchase; kettei plays on a successful one and on the first
	/// tutorial page.
	/// </summary>
	public AudioClip cancel;
	public AudioClip BGM;
	
	//モードの宣言
	int mode;
	//0がダンジョンにいるやつ
	//1がランキング見てるやつ
	//2がブーストしてるやつ
	
	// Use this for initialization
	void Start () {
	
		//オブジェクト探し
		camera_ob = GameObject.Find("Main_Camera");
		mikata_ob = GameObject.Find("mikata");
		mikata_ri_ob = GameObject.Find("mikata_rigid");
		hati_ob = GameObject.Find("8");
		//Transformを探して格納
		camera_tr = camera_ob.transform;
		mikata_tr = mikata_ob.transform;
		mi_ri_tr = mikata_ri_ob.transform;
		//Rigidbodyを探して格納
		mi_ri_ri = mikata_ri_ob.GetComponent<Rigidbody>();
		//Animatorを探して格納
		hati_anime = hati_ob.GetComponent<Animator>();
		//テキストオブジェクトさがし
		text_ob = GameObject.Find("text");
		Text_folder_ob = GameObject.Find("Text_folder");
		Text_folder_tr = Text_folder_ob.transform;
		Text_folder2_ob = GameObject.Find("Text_folder2");
		Text_folder2_tr = Text_folder2_ob.transform;
		Image_ob = GameObject.Find("Image");
		Image_retr = Image_ob.GetComponent<RectTransform>();
		ranking_ob = GameObject.Find("Ranking");
		ranking_txt = ranking_ob.GetComponent<Text>();
		Text_folder_moto = GameObject.Find("Text_folder_moto");
		message_ob = GameObject.Find("message");
		message_txt = message_ob.GetComponent<Text>();
		kuro_ob = GameObject.Find("kuro");
		kuro_retr = kuro_ob.GetComponent<RectTransform>();
		highscore_ob = GameObject.Find("highscore");
		highscore_txt = highscore_ob.GetComponent<Text>();
		// High score and best floor are written only here, while the gold text is refreshed every
		// frame in mode 0.
		highscore_txt.text = "HighScore:  " + static_number.high_score;
		gold_ob = GameObject.Find("gold");
		gold_txt = gold_ob.GetComponent<Text>();
		gold_txt.text = "Gold:  " + static_number.gold;
		toutatu_ob = GameObject.Find("toutatu");
		toutatu_txt = toutatu_ob.GetComponent<Text>();
		toutatu_txt.text = "最高到達階数: " + static_number.toutatu_floor + "F";
        timer_ob = GameObject.Find("timer");
        timer_txt = timer_ob.GetComponent<Text>();
		boost_folder_ob = GameObject.Find("boost_folder");
		boost_folder_retr = boost_folder_ob.GetComponent<RectTransform>();
		atk_now_ob = GameObject.Find("atk_now");
		atk_now_txt = atk_now_ob.GetComponent<Text>();
		shojikin_ob = GameObject.Find("shojikin");
		shojikin_txt = shojikin_ob.GetComponent<Text>();
		atk_shouhi_ob = GameObject.Find("atk_shouhi");
        atk_shouhi_txt = atk_shouhi_ob.GetComponent<Text>();
		atk_tugi_ob = GameObject.Find("atk_tugi");
		atk_tugi_txt = atk_tugi_ob.GetComponent<Text>();
		maxhp_now_ob = GameObject.Find("maxhp_now");
		maxhp_now_txt = maxhp_now_ob.GetComponent<Text>();
		maxhp_tugi_ob = GameObject.Find("maxhp_tugi");
		maxhp_tugi_txt = maxhp_tugi_ob.GetComponent<Text>();
		maxhp_shouhi_ob = GameObject.Find("maxhp_shouhi");
		maxhp_shouhi_txt = maxhp_shouhi_ob.GetComponent<Text>();
		atkdelay_now_ob = GameObject.Find("atkdelay_now");
		atkdelay_now_txt = atkdelay_now_ob.GetComponent<Text>();
		atkdelay_tugi_ob = GameObject.Find("atkdelay_tugi");
		atkdelay_tugi_txt = atkdelay_tugi_ob.GetComponent<Text>();
		atkdelay_shouhi_ob = GameObject.Find("atkdelay_shouhi");
		atkdelay_shouhi_txt = atkdelay_shouhi_ob.GetComponent<Text>();
		map_now_ob = GameObject.Find("map_now");
		map_now_txt = map_now_ob.GetComponent<Text>();
		map_tugi_ob = GameObject.Find("map_tugi");
		map_tugi_txt = map_tugi_ob.GetComponent<Text>();
		map_shouhi_ob = GameObject.Find("map_shouhi");
		map_shouhi_txt = map_shouhi_ob.GetComponent<Text>();
		tpup_now_ob = GameObject.Find("tpup_now");
		tpup_now_txt = tpup_now_ob.GetComponent<Text>();
		tpup_tugi_ob = GameObject.Find("tpup_tugi");
		tpup_tugi_txt = tpup_tugi_ob.GetComponent<Text>();
		tpup_shouhi_ob = GameObject.Find("tpup_shouhi");
		tpup_shouhi_txt = tpup_shouhi_ob.GetComponent<Text>();
		tpup_f_ob = GameObject.Find("tpup_f");
		mokuhyou_ob = GameObject.Find("mokuhyou");
		mokuhyou_sc = mokuhyou_ob.GetComponent<heya_mokuhyou>();
		tut_text_ob = GameObject.Find("tut_text");
		tut_text_txt = tut_text_ob.GetComponent<Text>();
		tut_win_ob = GameObject.Find("tutorial_window");
		tut_win_retr = tut_win_ob.GetComponent<RectTransform>();
		
		
		
		//位置を初期化
		mi_ri_tr.position = new Vector3 (5f, 1f, 3f);
		mikata_tr.eulerAngles = new Vector3(0f,90f,0f);
		// With the body at (5,1,3) and camera_muki at -90, camera_kaiten puts the camera at x = 5
		// - cos(0)*4 = 1, z = 3, height 4, with yaw 90, the same facing as the model.
		camera_muki = -90f;
		
		// Mode 99 never calls camera_kaiten, so the camera is placed here once before the tutorial
		// window is shown.
		if(!static_number.tut1)
		{
			tut_win_retr.anchoredPosition = new Vector2(0f,0f);
			
			mikata_muki = mikata_tr.eulerAngles.y;
			camera_kaiten();
			
			mode = 99;
		}
		
		
		// Mode 2 also fills the tpup texts only when endingmita is set, so that row stays hidden
		// and unused until the ending has been seen.
		if(!static_number.endingmita)
		{
			Destroy(tpup_f_ob);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//タイマー表示
		if(sentaku == 6)
        {
        	// The cast binds before %, so with timer 3725.4: seconds 3725 % 60 = 5 → "05", minutes
        	// (int)62.09 % 60 = 2 → "02", hours 1, shown as 1時間02分05秒.
        	byou = (int)static_number.timer % 60;
        	
        	if(byou < 10)
        	{
        		byou2 = "0" + byou;
        	}
        	else
        	{
        		byou2 = byou.ToString();
        	}
        	
        	hunn =(int)(static_number.timer / 60) % 60;
        	
        	if(hunn< 10)
        	{
        		hunn2 = "0" + hunn;	
        	}
        	else
        	{
        		hunn2 = hunn.ToString();
        	}
        	
        	jikann = (int)(static_number.timer / 3600);
        	
            timer_txt.text = byou.ToString();
            timer_txt.text = "ゲームプレイ時間：\n" + jikann + "時間" + hunn2 + "分" + byou2 + "秒";
        }
        else
        {
        	timer_txt.text = "";
        }
		
		//黒布消去
		if(saishocount > 0)
		{
			saishocount--;
			if(saishocount == 1)
			{
				kuro_retr.anchoredPosition = new Vector2(0f,3000f);
			}
		}
		
		if(mode == 0)
		{
			//マウスカーソル消去
			if(Input.GetButtonDown("cursol_kesu"))
			{
				if(!Screen.lockCursor)
				{
					Screen.lockCursor = true;
				}
				else
				{
					Screen.lockCursor = false;
				}
			}
			
			// sentaku is public and is not assigned in this class, so whatever sets it decides
			// which action a left click triggers.
			if(Input.GetMouseButtonDown(0))
			{
				if(sentaku == 1)//ランキング表示
				{
					// The coroutine sets mode to 1 before its first yield, so mode 0 input stops
					// on the same frame.
					StartCoroutine(downloadranking());
				}
				else if(sentaku == 2)//ダンジョン
				{
					
					// The black cover is placed over the screen before the scene change so the
					// load happens behind it.
					kuro_retr.anchoredPosition = new Vector2(0f,0f);
					Application.LoadLevel("a");
				}
				else if(sentaku == 3)//タイトル
				{
					Screen.lockCursor = false;
					
					// Leaving for the title resets all five boost levels to 0; gold is left as it
					// is.
					static_number.atk_boost = 0;
					static_number.atkdelay_boost = 0;
					static_number.maxhp_boost = 0;
					static_number.map_kaisuu = 0;
					static_number.tpup_boost = 0;
					
					kuro_retr.anchoredPosition = new Vector2(0f,0f);
					Application.LoadLevel("title");
				}
				else if(sentaku == 4)//ブースト
				{
					// Opening the shop only moves the panel on screen; mode 2 then rewrites all
					// its texts every frame.
					boost_folder_retr.anchoredPosition = new Vector2(0f,0f);
					mode = 2;
				}
				else if(sentaku == 5)
				{
					kuro_retr.anchoredPosition = new Vector2(0f,0f);
					Application.LoadLevel("story2");
				}
			}
			// Camera placement runs every frame in mode 0, after click handling and before
			// movement, so mikata_idou sees this frame's camera_muki.
			mikata_muki = mikata_tr.eulerAngles.y;
			camera_kaiten();
			
			//移動関連
			if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s") )
			{
				// Movement angles are in degrees relative to the camera: d=0, w=90, a=180, s=270,
				// with diagonals halfway between; any other combination, including no key,
				// opposing keys or three keys, falls to idle.
				mikata_idou(0);
			}
			else if(Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s") )
			{
				mikata_idou(45);
			}
			else if(!Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s") )
			{
				mikata_idou(90);
			}
			else if(!Input.GetKey("d") && Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s") )
			{
				mikata_idou(135);
			}
			else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s") )
			{
				mikata_idou(180);
			}
			else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("s") )
			{
				mikata_idou(225);
			}
			else if(!Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s") )
			{
				mikata_idou(270);
			}
			else if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s") )
			{
				mikata_idou(315);
			}
			else
			{
				hati_anime.SetInteger("run",0);
				hati_anime.SetInteger("idle",1);
			}
		
			// The model is kept on the floor at y=0 while following the rigid body in x and z.
			mikata_tr.position = new Vector3(mi_ri_tr.position.x,0,mi_ri_tr.position.z);
			gold_txt.text = "Gold:  " + static_number.gold;
		}
		else if(mode == 1)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Closing the ranking hides the panel, stops a download still pending and replaces
				// the whole row folder with a fresh copy of Text_folder_moto. This removes every row
				// the download created, so the next download starts from an empty list.
				Image_retr.anchoredPosition = new Vector2(0f,-10000f);
				ranking_txt.text = "";
				StopAllCoroutines();
				Destroy(Text_folder_ob);
				
				Text_folder_ob = Instantiate(Text_folder_moto) as GameObject;
				Text_folder_tr = Text_folder_ob.transform;
				Text_folder_tr.SetParent(Text_folder2_tr);
				RectTransform Text_folder_retr = Text_folder_ob.GetComponent<RectTransform>();
				Text_folder_retr.anchoredPosition = new Vector2(0f,0f);	
				
				message_txt.text = "ネットランキング";
				
				mode = 0;
			}
		}
		else if(mode == 2)
		{
			// The cursor is unlocked every frame in the shop so the panel's buttons can be
			// clicked.
			Screen.lockCursor = false;
			
			// Example for atk_boost 2: now 140, next 160, cost 100*(int)(3^1.5) = 100*(int)5.196 =
			// 500; the power is truncated before the multiply.
			atk_now_txt.text = (100+(static_number.atk_boost * 20)).ToString();
			atk_tugi_txt.text = (100+((static_number.atk_boost+1) * 20)).ToString();
			atk_shouhi_txt.text = (100*(int)Mathf.Pow((static_number.atk_boost + 1),1.5f)).ToString();
		
			maxhp_now_txt.text = (1000+(static_number.maxhp_boost * 200)).ToString();
			maxhp_tugi_txt.text = (1000+((static_number.maxhp_boost+1) * 200)).ToString();
			maxhp_shouhi_txt.text = (100*(int)Mathf.Pow((static_number.maxhp_boost + 1),1.5f)).ToString();
		
			// Delay shows as 20 minus the level; at level 20 it reads 0 and the next value is
			// blank, matching the ≤19 limit in atkdelayup.
			atkdelay_now_txt.text = (20-static_number.atkdelay_boost).ToString();
			
			if(static_number.atkdelay_boost <= 19)
			{
				atkdelay_tugi_txt.text = (20-(static_number.atkdelay_boost+1)).ToString();
			}
			else
			{
				atkdelay_tugi_txt.text = "";
			}
			
			atkdelay_shouhi_txt.text =(100*(int)Mathf.Pow((static_number.atkdelay_boost + 1),1.5f)).ToString();
			
			map_now_txt.text = static_number.map_kaisuu.ToString();
			map_tugi_txt.text = (static_number.map_kaisuu+1).ToString();
			// Map cost uses exponent 1.2: level 0 → 50, level 1 → 50*(int)2.297 = 100, level 2 →
			// 50*(int)3.737 = 150.
			map_shouhi_txt.text = (50*(int)Mathf.Pow((static_number.map_kaisuu + 1),1.2f)).ToString();
			
			if(static_number.endingmita)
			{
				tpup_now_txt.text = (100+(static_number.tpup_boost * 20)).ToString();
				tpup_tugi_txt.text = (100+((static_number.tpup_boost+1) * 20)).ToString();
				tpup_shouhi_txt.text = (300*(int)Mathf.Pow((static_number.tpup_boost + 1),1.5f)).ToString();
			}
			shojikin_txt.text = "所持金:"+static_number.gold+"G";
		}
		else if(mode == 99)//チュートリアル
		{
			// Four pages, four clicks: 0 shows page 1 → 1, click → 2 shows page 2 → 3, click → 4 →
			// 5, click → 6 → 7, click → 8 closes.
			if(tut_count == 0)
			{
				tut_text_txt.text = "この度はこのゲームを気に留めて頂いて\n誠にありがとうございます。\n\nこのゲームは主人公の女の子が\nダンジョンに潜ると言うだけのゲームです。\n基本的にやられるまでのスコアを競うもので、\nラスボスとかそういうのはありません。";
				
				// The sound uses the AudioSource held by the heya_mokuhyou component, and plays
				// only for the first page.
				mokuhyou_sc.this_audio.clip = kettei;
				mokuhyou_sc.this_audio.Play();
				tut_count++;
			}
			else if(tut_count == 2)
			{
				tut_text_txt.text = "基本的な操作方法は\nWASDで移動、マウスを左右移動で振り向き。\nAltキーでマウスをon/off\n部屋にあるものを調べるには、\nその方向に向かった状態で\nマウスの左クリックをします。\n\n部屋には、ダンジョンへの入り口、\nタイトルへ戻る出口があり、\nその他、能力値のブースト、\nランキングの確認等が出来ます。\n";
				tut_count++;
			}
			else if(tut_count == 4)
			{
				tut_text_txt.text = "正面の扉：\nダンジョンへの入り口\n\n正面扉側の本：\n能力ブースト（ダンジョンで手に入る\nゴールドが必要です）\n\n左手の扉：\nタイトルへの出口\n\n後ろのPC：\nランキング確認";
				tut_count++;
			}
			else if(tut_count == 6)
			{
				tut_text_txt.text = "ダンジョン内ではWASD移動に加え、\nマウス左クリック、\nあるいは何回か左クリックした後の\nマウス右クリックで攻撃します。\n\n詳しい操作は付属の文書等を見るのを\nお勧めします。\n";
				tut_count++;
			}
			else if(tut_count == 8)
			{
				// Setting tut1 makes Start skip the tutorial on later loads of this scene for as
				// long as static_number keeps the flag.
				tut_win_retr.anchoredPosition = new Vector2(0f,-3000f);
				static_number.tut1 = true;
				mode = 0;
			}
			else
			{
				if(Input.GetMouseButtonDown(0))
				{
					tut_count++;
				}
			}
		}
	}
	
	/// <summary>
	/// Turns the camera with horizontal mouse motion and places it on a circle of radius up to 4
	/// behind the character at height 4. The radius shrinks so the camera's x and z stay inside 0.2
	/// to 9.8.
	/// </summary>
	void camera_kaiten()
	{
		//カメラとキャラクター角度変数
		delta_mouseidou_x = (10000*Input.mousePosition.x/Screen.width)-mouseidou_x;
		mouseidou_x = (10000*Input.mousePosition.x/Screen.width);
		delta_mouseidou_x = (int)delta_mouseidou_x / 100; //100単位カットメソッド
		// C# % keeps the sign, so camera_muki stays within (-360, 360) but can be negative.
		camera_muki = camera_muki - (camera_kaitensokudo * Input.GetAxis ("Mouse X"));
		camera_muki =camera_muki % 360;
		// Replaces the raw yaw the caller stored with its negation in 0..360, e.g. yaw 90 → 270;
		// mikata_idou compares its target angle against this value.
		mikata_muki = (3600-mikata_tr.eulerAngles.y) % 360;
		
		//カメラ稼働範囲決定メソッド
		float sa = 4.0f;
		// Example: body x=1, camera_muki=-90, cos(0)=1, so x would be 1-4=-3 < 0; sa becomes
		// (1-0.2)/1 = 0.8 and the camera lands at x=0.2.
		float minamex = mi_ri_tr.position.x - Mathf.Cos((camera_muki+90) * Mathf.PI/180)*4;
		
		if(minamex < 0)
		{
			sa = (mi_ri_tr.position.x-0.2f) / Mathf.Cos((camera_muki+90) * Mathf.PI/180);
		}
		if(minamex > 10)
		{
			sa = (mi_ri_tr.position.x-9.8f) / Mathf.Cos((camera_muki+90) * Mathf.PI/180);
		}
		
		// The z check uses sa after any x adjustment, and when it fires it sets sa from z alone.
		float minamez = mi_ri_tr.position.z - Mathf.Sin((camera_muki+90) * Mathf.PI/180)*sa;
		
		if(minamez < 0)
		{
			sa = (mi_ri_tr.position.z-0.2f) / Mathf.Sin((camera_muki+90) * Mathf.PI/180);
		}
		if(minamez > 10)
		{
			sa = (mi_ri_tr.position.z-9.8f) / Mathf.Sin((camera_muki+90) * Mathf.PI/180);
		}	
		
		//カメラの位置と振り向き
		minamex = mi_ri_tr.position.x - Mathf.Cos((camera_muki+90) * Mathf.PI/180)*sa;
		minamez = mi_ri_tr.position.z - Mathf.Sin((camera_muki+90) * Mathf.PI/180)*sa;

		// The camera is always at height 4; pitch 30 tilts it down, and yaw -camera_muki turns it
		// the same way the circle rotates.
		camera_tr.position = new Vector3(mi_ri_tr.position.x - Mathf.Cos((camera_muki+90) * Mathf.PI/180)  * sa,4,
		                                 mi_ri_tr.position.z - Mathf.Sin((camera_muki+90) * Mathf.PI/180)  * sa);
		camera_tr.eulerAngles = new Vector3(30,-camera_muki,0);
		
	}
	
	/// <summary>
	/// Adds one unit of velocity per call toward camera_muki+idou_kakudo, measured from +x toward
	/// +z. VelocityChange ignores mass, and the call repeats every frame a key is held. The model
	/// then turns toward that heading by at most 12 degrees per call.
	/// </summary>
	void mikata_idou(float idou_kakudo)
	{
		hati_anime.SetInteger("run",1);
		hati_anime.SetInteger("idle",0);
		mi_ri_ri.AddForce(new Vector3( Mathf.Cos((camera_muki+idou_kakudo) * Mathf.PI/180),
		                               0,
		                               Mathf.Sin((camera_muki+idou_kakudo) * Mathf.PI/180))*1f,ForceMode.VelocityChange);
		
		//方向転換メソッド
		if( (720 + camera_muki - 90 + idou_kakudo - mikata_muki) % 360 <= mikata_idou_kakusokudo || 
		    360-mikata_idou_kakusokudo <= (720+camera_muki-90+idou_kakudo-mikata_muki) % 360)
		{
			// Target yaw for w at camera_muki -90 is -(-90-90+90) = 90, which matches Start's
			// facing, so w alone gives gap 0 and no turn.
			mikata_tr.eulerAngles = new Vector3(0,-(camera_muki-90+idou_kakudo),0);
		}
		else if(180-1 < (720+camera_muki-90+idou_kakudo-mikata_muki) % 360)
		{
			mikata_tr.eulerAngles = new Vector3 (0,mikata_tr.eulerAngles.y + mikata_idou_kakusokudo,0);
		}
		else
		{
			mikata_tr.eulerAngles = new Vector3 (0,mikata_tr.eulerAngles.y - mikata_idou_kakusokudo,0);
		}
	}
	
	IEnumerator downloadranking()
	{
		// Switching to mode 1 first means the click that started the download is not handled
		// again, and the next click in mode 1 can close the panel.
		mode = 1;
		Image_retr.anchoredPosition = new Vector2(0f,0f);
		ranking_txt.text = "Ranking";
		message_txt.text = "";
		
		WWW www = new WWW("http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE/pipe/");
		
		// The coroutine pauses here until the request finishes or fails; Update keeps running in
		// mode 1 meanwhile, so a close click can stop it.
		yield return www;
		
		// On an error the panel shows the error on message_txt.
		if(string.IsNullOrEmpty(www.error))
		{
			string loaddata = www.text;
			// Each line is one entry; within it, '|' splits fields, with the name in field 0 and
			// the score in field 1. Empty entries are dropped on both splits.
			string[] gyou = loaddata.Split(new char[] {'\n'},System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i = 0;i<gyou.Length;i++)
			{
				string[] retu = gyou[i].Split(new char[] {'|'},System.StringSplitOptions.RemoveEmptyEntries);	
				
				// Rows 0 to 9 are stacked 40 apart (row 9 at y=-360), in columns at x 0, 100 and
				// 500. Each row clones text_ob three times into the current row folder.
				if(i < 10)
				{
					//順位textの作成
					GameObject text_number = Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
					text_number_retr.anchoredPosition = new Vector3(0,0-(i*40),0);	
					Text text_number_txt = text_number.GetComponent<Text>();
					text_number_txt.text = (i+1).ToString();
					
					// The player's own entry is matched as name@id and drawn in red.
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						text_number_txt.color = Color.red;
					}
					
					//名前textの作成
					GameObject text_kari = Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
					text_kari_retr.anchoredPosition = new Vector3(100,0-(i*40),0);	
					Text text_kari_txt = text_kari.GetComponent<Text>();
					text_kari_txt.text = retu[0];
					
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						text_kari_txt.color = Color.red;
					}
					
					//スコアtextの作成
					GameObject text_score = Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
					text_score_retr.anchoredPosition = new Vector3(500,0-(i*40),0);	
					Text text_score_txt = text_score.GetComponent<Text>();
					text_score_txt.text = retu[1];	
					
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						text_score_txt.color = Color.red;
					}
				}
				else if(10 <= i && i < gyou.Length-1)
				{
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						GameObject text_number = Instantiate(text_ob) as GameObject;
						text_number.transform.SetParent(Text_folder_tr);
						RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
						text_number_retr.anchoredPosition = new Vector3(0,-440,0);	
						Text text_number_txt = text_number.GetComponent<Text>();
						text_number_txt.text = (i+1).ToString();
						text_number_txt.color = Color.red;	
						
						GameObject text_kari = Instantiate(text_ob) as GameObject;
						text_kari.transform.SetParent(Text_folder_tr);
						RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
						text_kari_retr.anchoredPosition = new Vector3(100,-440,0);	
						Text text_kari_txt = text_kari.GetComponent<Text>();
						text_kari_txt.text = retu[0];
						text_kari_txt.color = Color.red;	
						
						GameObject text_score = Instantiate(text_ob) as GameObject;
						text_score.transform.SetParent(Text_folder_tr);
						RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
						text_score_retr.anchoredPosition = new Vector3(500,-440,0);	
						Text text_score_txt = text_score.GetComponent<Text>();
						text_score_txt.text = retu[1];	
						text_score_txt.color = Color.red;	
					}
				}
				else if(i == gyou.Length-1)
				{
					//順位textの作成
					GameObject text_number = Instantiate(text_ob) as GameObject;
					text_number.transform.SetParent(Text_folder_tr);
					RectTransform text_number_retr = text_number.GetComponent<RectTransform>();
					text_number_retr.anchoredPosition = new Vector3(0,-500,0);	
					Text text_number_txt = text_number.GetComponent<Text>();
					text_number_txt.text = (i+1).ToString();
					
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						text_number_txt.color = Color.red;
					}
					
					//名前textの作成
					GameObject text_kari = Instantiate(text_ob) as GameObject;
					text_kari.transform.SetParent(Text_folder_tr);
					RectTransform text_kari_retr = text_kari.GetComponent<RectTransform>();
					text_kari_retr.anchoredPosition = new Vector3(100,-500,0);	
					Text text_kari_txt = text_kari.GetComponent<Text>();
					text_kari_txt.text = retu[0];
					
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						text_kari_txt.color = Color.red;
					}
					
					//スコアtextの作成
					GameObject text_score = Instantiate(text_ob) as GameObject;
					text_score.transform.SetParent(Text_folder_tr);
					RectTransform text_score_retr = text_score.GetComponent<RectTransform>();
					text_score_retr.anchoredPosition = new Vector3(500,-500,0);	
					Text text_score_txt = text_score.GetComponent<Text>();
					text_score_txt.text = retu[1];	
					
					if(retu[0] == static_number.name+"@"+static_number.id)
					{
						Debug.Log("test");
						text_score_txt.color = Color.red;
					}
				}
			}
		}
		else
		{
			// The panel stays open in mode 1 with the error text, so a click still closes it
			// through the mode 1 handler.
			message_txt.text = "情報取得できませんでした。\n" + www.error;
		}
	}
	
	void atkup()
	{
		if(static_number.gold >= (100*(int)Mathf.Pow((static_number.atk_boost+1),1.5f)))
		{
			mokuhyou_sc.this_audio.clip = kettei;
			mokuhyou_sc.this_audio.Play();
			
			static_number.gold = static_number.gold - (100*(int)Mathf.Pow((static_number.atk_boost+1),1.5f));
			static_number.atk_boost ++;
		}
		else
		{
			mokuhyou_sc.this_audio.clip = cancel;
			mokuhyou_sc.this_audio.Play();
		}
	}
	void maxhpup()
	{
		if(static_number.gold >= (100*(int)Mathf.Pow((static_number.maxhp_boost+1),1.5f)))
		{
			mokuhyou_sc.this_audio.clip = kettei;
			mokuhyou_sc.this_audio.Play();
			
			static_number.gold = static_number.gold - (100*(int)Mathf.Pow((static_number.maxhp_boost+1),1.5f));
			static_number.maxhp_boost ++;
		}					
		else
		{
			mokuhyou_sc.this_audio.clip = cancel;
			mokuhyou_sc.this_audio.Play();
		}
	}
	void atkdelayup()
	{
		// Besides gold, the delay level must be at most 19, so it tops out at 20, where the
		// displayed delay is 0.
		if(static_number.gold >= (100*(int)Mathf.Pow((static_number.atkdelay_boost+1),1.5f)) 
		   && static_number.atkdelay_boost <= 19)
		{
			mokuhyou_sc.this_audio.clip = kettei;
			mokuhyou_sc.this_audio.Play();
			
			static_number.gold = static_number.gold - (100*(int)Mathf.Pow((static_number.atkdelay_boost+1),1.5f));
			static_number.atkdelay_boost ++;
		}
		else
		{
			mokuhyou_sc.this_audio.clip = cancel;
			mokuhyou_sc.this_audio.Play();
		}
	}
	void mapup()
	{
		// Uses the 50 * (int)(level+1)^1.2 price from the map row, e.g. 100 gold at level 1.
		if(static_number.gold >= (50*(int)Mathf.Pow((static_number.map_kaisuu+1),1.2f)))
		{
			mokuhyou_sc.this_audio.clip = kettei;
			mokuhyou_sc.this_audio.Play();
			
			static_number.gold -= (50*(int)Mathf.Pow((static_number.map_kaisuu+1),1.2f));
            static_number.map_kaisuu++;
		}
		else
		{
			mokuhyou_sc.this_audio.clip = cancel;
			mokuhyou_sc.this_audio.Play();
		}
	}
	void tpupup()
	{
		// Priced from base 300: level 0 costs 300, level 1 costs 300*(int)2.83 = 600.
		if(static_number.gold >= (300*(int)Mathf.Pow((static_number.tpup_boost+1),1.5f)))
		{
			mokuhyou_sc.this_audio.clip = kettei;
			mokuhyou_sc.this_audio.Play();
			
			static_number.gold = static_number.gold - (300*(int)Mathf.Pow((static_number.tpup_boost+1),1.5f));
			static_number.tpup_boost ++;
		}
		else
		{
			mokuhyou_sc.this_audio.clip = cancel;
			mokuhyou_sc.this_audio.Play();
		}
	}
	
	/// <summary>
	/// Hides the shop and returns to walking mode; the cursor stays unlocked until the player
	/// toggles it in mode 0.
	/// </summary>
	void boostmodoru()
	{
		boost_folder_retr.anchoredPosition = new Vector2(0f,-3000f);
		mode = 0;
	}
}
