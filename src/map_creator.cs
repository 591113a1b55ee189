/*
 * Generates a random floor of grid cells at run time and rebuilds it when Return is pressed.
 * creat_map_matome picks a grid of 3 to 5 by 3 to 5 blocks, each map_ookisa cells square, and
 * gives each block a type. creat_map writes each block's rectangle, edge strips and start and goal
 * cells into the shared string grid w_map_data, and the tunnel methods join strips that do not
 * line up. creat_map2 then turns each cell string into scene objects under mapcopy_folder. Update
 * runs the cycle: a cleared maploaded flag causes generation on the next frame, and a 60-frame
 * countdown then hides the loading UI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every name passed to GameObject.Find in Start must exist in the scene; otherwise that field
/// stays null and the GetComponent or transform call right after it throws.
/// </summary>
public class map_creator : MonoBehaviour
{
	GameObject yuka_ob;
	GameObject kabe_ob;
	GameObject mikatafolder_ob;
	GameObject mikata_ri_ob;
	GameObject start_ob;
	GameObject goal_ob;
	GameObject taimatu_ob;
	GameObject teki_ob;
	GameObject teki_ob2;
	GameObject teki_ob3;
	GameObject teki_ob4;
	GameObject teki_ob5;
	GameObject teki_ob6;
	GameObject teki_ob7;
	GameObject teki_ob8;
	GameObject teki_ob_kari;
	GameObject tekicopy_folder;
	GameObject hako_ob;
	GameObject canvas_kuro_ob;
	/// <summary>
	/// Parent of the copies made by every generator except creat_kabe; destroying it on Return
	/// clears the floor in one step, so new copies must be parented to mapcopy_folder_tr.
	/// </summary>
	GameObject mapcopy_folder_ob;
	GameObject teki_HP_folder_folder_ob;
	/// <summary>
	/// Destroyed and recreated with the map; the new one is parented under
	/// teki_HP_folder_folder_tr.
	/// </summary>
	GameObject teki_HP_folder_ob;
	GameObject floor_kuro_ob;
	GameObject floor_siro_ob;
	GameObject score_kuro_ob;
	GameObject score_siro_ob;
	GameObject floor_hyouji_ob;
	GameObject floor_hyouji_txt_ob;
	GameObject tuginokai_ob;

	Transform mikatafolder_ob_tr;
	Transform mikata_ri_tr;
	Transform start_ob_tr;
	Transform goal_ob_tr;
	Transform mapcopy_folder_tr;
	Transform teki_HP_folder_folder_tr;

	RectTransform tuginokai_retr;
	RectTransform canvas_kuro_retr;
	RectTransform floor_hyouji_retr;

	Rigidbody mikata_ri_ri;

	Text floor_kuro_txt;
	Text floor_siro_txt;
	Text score_kuro_txt;
	Text score_siro_txt;
	Text floor_hyouji_txt;

	/// <summary>
	/// Whole-floor cell grid indexed [x, z]. Cells hold "heya", "tuuro", "taimatu", "start" or
	/// "goal", the literal string "null" for dropped blocks, or a null reference where nothing was
	/// written, which creat_map2 turns into a wall.
	/// </summary>
	public string[,] w_map_data;
	/// <summary>
	/// Per-block type: 1, 2 or 3 for kept blocks (2 forces a 2×2 rectangle, 3 forces 16×16), and -1
	/// for a dropped block.
	/// </summary>
	int[,] w_box;
	/// <summary>
	/// For each block and each edge (0: +x, 1: +z, 2: -x, 3: -z), holds the global cell x (tonnelx)
	/// and z (tonnelz) where that edge's two-wide strip leaves the block; the tunnel methods
	/// compare these values between neighbours.
	/// </summary>
	int[,,] tonnelx;
	int[,,] tonnelz;
	int kaku;

	/// <summary>
	/// Cells per block side; world positions use 2 units per cell, so one block spans 40 units.
	/// </summary>
	int map_ookisa = 20;

	/// <summary>
	/// Frames left in the post-generation countdown, which Update runs while floor_idou_wait is
	/// set.
	/// </summary>
	int floor_idou_count;

	/// <summary>
	/// Reset for each floor; creat_map uses these to make sure the first eligible block receives a
	/// start and a goal.
	/// </summary>
	bool start_kettei;
	bool goal_kettei;
	/// <summary>
	/// When false, Update builds a new floor on its next run; it starts false, so the first frame
	/// builds a floor.
	/// </summary>
	bool maploaded;

	bool floor_idou_wait;
	/// <summary>
	/// Set from the Return press until the countdown ends, so a second press cannot destroy the
	/// folders again in mid-cycle.
	/// </summary>
	bool maploading;

	AudioSource this_audio;
	public AudioClip step_ac;

	/// <summary>
	/// Caches scene objects and components by name, then puts floor_hyouji and canvas_kuro at the
	/// origin so they are showing before the first floor is built.
	/// </summary>
	void Start ()
	{
		yuka_ob = GameObject.Find ("yuka1");
		kabe_ob = GameObject.Find ("kabe1");
		mikatafolder_ob = GameObject.Find ("mikatafolder");
		mikatafolder_ob_tr= mikatafolder_ob.GetComponent<Transform>();
		mikata_ri_ob = GameObject.Find ("mikata_rigid");
		mikata_ri_tr = mikata_ri_ob.transform;
		mikata_ri_ri = mikata_ri_ob.rigidbody;
		start_ob = GameObject.Find ("start");
		start_ob_tr= start_ob.GetComponent<Transform>();
		goal_ob = GameObject.Find ("goal");
		goal_ob_tr= goal_ob.GetComponent<Transform>();
		taimatu_ob = GameObject.Find ("taimatu_moto");
		teki_ob = GameObject.Find ("teki_moto");
		teki_ob2 = GameObject.Find ("teki_moto2");
		teki_ob3 = GameObject.Find ("teki_moto3");
		teki_ob4 = GameObject.Find ("teki_moto4");
		teki_ob5 = GameObject.Find ("teki_moto5");
		teki_ob6 = GameObject.Find ("teki_moto6");
		teki_ob7 = GameObject.Find ("teki_moto7");
		teki_ob8 = GameObject.Find ("teki_moto8");
		tekicopy_folder = GameObject.Find ("tekicopy_folder");
		hako_ob = GameObject.Find ("hako");

		//Canvas	
		canvas_kuro_ob = GameObject.Find ("canvas_kuro");
		canvas_kuro_retr = canvas_kuro_ob.GetComponent<RectTransform> ();

		mapcopy_folder_ob = GameObject.Find ("mapcopy_folder");
		mapcopy_folder_tr=mapcopy_folder_ob.transform;
		teki_HP_folder_folder_ob=GameObject.Find ("teki_HP_folder_folder");
		teki_HP_folder_folder_tr=teki_HP_folder_folder_ob.transform;
		teki_HP_folder_ob=GameObject.Find ("teki_HP_folder");

		floor_kuro_ob = GameObject.Find ("floor_kuro");
		floor_siro_ob = GameObject.Find ("floor_siro");
		floor_kuro_txt = floor_kuro_ob.GetComponent<Text> ();
		floor_siro_txt = floor_siro_ob.GetComponent<Text> ();

		score_kuro_ob = GameObject.Find ("score_kuro");
		score_siro_ob = GameObject.Find ("score_siro");
		score_kuro_txt = score_kuro_ob.GetComponent<Text> ();
		score_siro_txt = score_siro_ob.GetComponent<Text> ();

		floor_hyouji_ob = GameObject.Find ("floor_hyouji");
		floor_hyouji_retr = floor_hyouji_ob.GetComponent<RectTransform> ();

		floor_hyouji_txt_ob = GameObject.Find ("floor_hyouji_txt");
		floor_hyouji_txt = floor_hyouji_txt_ob.GetComponent<Text> ();

		tuginokai_ob = GameObject.Find ("tuginokai");
		tuginokai_retr = tuginokai_ob.GetComponent<RectTransform> ();

		this_audio = audio;

		floor_hyouji_retr.localPosition=new Vector3(0,0,0);
		canvas_kuro_retr.localPosition=new Vector3(0,0,0);

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Score text is refreshed every frame from the shared static_number.score.
		score_kuro_txt.text = "Score:"+static_number.score;
		score_siro_txt.text = "Score:"+static_number.score;

		// Countdown started after generation. With two frames left, the BGM restarts, tuginokai
		// moves off screen and stamina is refilled; with one left, floor_hyouji leaves; at zero,
		// Return is accepted again. Starting from 60, these steps fall on the 58th, 59th and 60th
		// frames after generation.
		if (floor_idou_wait) {
			if (floor_idou_count > 0) {
				floor_idou_count--;
			}

			if (floor_idou_count == 2) {
				gameobject_find.BGMcontroler_sc.BGMstart ();
				tuginokai_retr.anchoredPosition=new Vector2(0,-10000);
				static_number.tuginokai=false;
				gameobject_find.gamecontroler_sc.mikata_stamina=gameobject_find.gamecontroler_sc.mikata_maxstamina;
			}
			if(floor_idou_count == 1){
				floor_hyouji_retr.localPosition=new Vector3(0,-10000,0);
			}
			if (floor_idou_count == 0) {
				maploading=false;
				floor_idou_wait = false;
			}
		}
		// Bumps the floor number, builds the cell grid (creat_map_matome) before instantiating
		// from it (creat_map2), hides canvas_kuro and starts the countdown.
		if (!maploaded) {
				
				static_number.dangeon_floor+=1;
				floor_hyouji_txt.text = static_number.dangeon_floor.ToString()+"F";
				floor_kuro_txt.text = static_number.dangeon_floor.ToString()+"F";
				floor_siro_txt.text = static_number.dangeon_floor.ToString()+"F";


				creat_map_matome();
				creat_map2 ();

				maploaded = true;

			canvas_kuro_retr.localPosition=new Vector3(0,-10000,0);

			floor_idou_count=60;
			floor_idou_wait=true;
				
		}
		// Return only counts while mikata_HP is above zero and static_number.tuginokai is set; the
		// maploading check lets one press through per cycle.
		if(gameobject_find.gamecontroler_sc.mikata_HP>0&&static_number.tuginokai){
		if (Input.GetKeyDown("return")) {
			if(!maploading){
				maploading=true;
				canvas_kuro_retr.localPosition=new Vector3(0,0,0);
				floor_hyouji_retr.localPosition=new Vector3(0,0,0);
				// Generation happens on the next frame rather than this one, because the maploaded
				// check earlier in this Update has already run.
				maploaded=false;
				// Destroy takes effect at the end of the frame; fresh empty folders replace the
				// old ones so the next floor's copies have a parent.
				Destroy (mapcopy_folder_ob);
				Destroy(teki_HP_folder_ob);

				mapcopy_folder_ob=new GameObject ("mapcopy_folder");
				mapcopy_folder_tr=mapcopy_folder_ob.transform;
				teki_HP_folder_ob=new GameObject("teki_HP_folder");
				teki_HP_folder_ob.transform.SetParent(teki_HP_folder_folder_tr);

				// The step sound plays here and the BGM fade-out begins; BGMstart is called later,
				// in the countdown.
				this_audio.volume=0.3f;
				this_audio.PlayOneShot(step_ac);
				gameobject_find.BGMcontroler_sc.fade_out=true;
				
			}
		}
		}

	}
	
	/// <summary>
	/// Fills block (ichi_x, ichi_z) in a local grid, copies it into w_map_data at an offset of
	/// map_ookisa times the block index, and records its four strip exits. tenkey_ichi is not read.
	/// </summary>
	void creat_map (int ichi_x, int ichi_z,int tenkey_ichi)
	{
		string[,] map_data = new string[map_ookisa, map_ookisa];

		// Rectangle side is 2 to 16, because the upper bound of Range is exclusive; w_box types 2
		// and 3 override it with 2 and 16.
		int w_ookisa_x = UnityEngine.Random.Range (2,map_ookisa-4+1);
		int w_ookisa_z = UnityEngine.Random.Range (2,map_ookisa-4+1);
		if (w_box [ichi_x, ichi_z] == 2) {
			w_ookisa_x = 2;
			w_ookisa_z = 2;
		} else if (w_box [ichi_x, ichi_z] == 3) {
			w_ookisa_x = 16;
			w_ookisa_z = 16;
		}
		// The lower corner runs from 2 up to map_ookisa-3-size, which keeps the rectangle within
		// cells 2 to 17. Size 5 gives a corner in 2 to 12 and a far edge of at most 16; size 16
		// gives Range(2,2), which returns 2, so the rectangle covers cells 2 to 17.
		int[] w_saisyou = { UnityEngine.Random.Range (2,map_ookisa-3-w_ookisa_x+1), UnityEngine.Random.Range (2,map_ookisa-3-w_ookisa_z+1) };
		int[] w_saidai = { w_saisyou [0] + w_ookisa_x-1, w_saisyou [1] + w_ookisa_z-1 };
		// Position of the last taimatu placed; the distant starting value lets the first cell
		// qualify.
		int[] taimatu = {-1000, -1000};

		if (w_box [ichi_x, ichi_z] > 0) {
			for (int i = w_saisyou[0]; i < w_saidai[0]+1; i++) {
				for (int j = w_saisyou[1]; j < w_saidai[1]+1; j++) {
					// A cell becomes "taimatu" with 10% chance only when it is at least 5 cells
					// away (squared distance 25) from the most recent one and more than 2 cells
					// away in z. Only the latest one is compared, so earlier ones can be closer.
					if (Mathf.Pow (taimatu [0] - i, 2) + Mathf.Pow (taimatu [1] - j, 2) >= 25.0f && Mathf.Abs (taimatu [1] - j) > 2) {
						if (kakuritu (0.1f)) {
							map_data [i, j] = "taimatu";
							taimatu =new int[ 2] {i, j };
						} else {
							map_data [i, j] = "heya";
						}
					} else {
						map_data [i, j] = "heya";
					}
				}
			}
		}

		// The exclusive upper bound keeps both the chosen index and index+1 inside the rectangle.
		// This strip runs in +x from the rectangle's far column, which it overwrites, to the block
		// edge, and only when the +x neighbour is kept.
		int tuuro_ue_x = UnityEngine.Random.Range (w_saisyou[1], w_saidai[1]);
		if (ichi_x + 1 < w_box.GetLength (0) && w_box [ichi_x, ichi_z] > 0 && w_box [ichi_x + 1, ichi_z] > 0) {
			for (int i = w_saidai[0]; i < map_ookisa; i++) {
				map_data [i, tuuro_ue_x] = "tuuro";
				map_data [i, tuuro_ue_x + 1] = "tuuro";

			}
		}

		// Same rule for +z: two cells wide, from the rectangle's far z edge to the block edge.
		int tuuro_migi_x = UnityEngine.Random.Range (w_saisyou[0], w_saidai[0]);
		if (ichi_z + 1 < w_box.GetLength (1) && w_box [ichi_x, ichi_z] > 0 && w_box [ichi_x, ichi_z + 1] > 0) {
			for (int j = w_saidai[1]; j < map_ookisa; j++) {
				map_data [tuuro_migi_x, j] = "tuuro";
				map_data [tuuro_migi_x + 1, j] = "tuuro";

			}

		}

		// The -x strip runs from the block's first column to the column just before the rectangle,
		// when the -x neighbour is kept.
		int tuuro_sita_x = UnityEngine.Random.Range (w_saisyou[1], w_saidai[1]);
		if (0 <= ichi_x - 1 && w_box [ichi_x, ichi_z] > 0 && w_box [ichi_x - 1, ichi_z] > 0) {
			for (int i = 0; i < w_saisyou[0]; i++) {
				map_data [i, tuuro_sita_x] = "tuuro";
				map_data [i, tuuro_sita_x + 1] = "tuuro";

			}

		}

		// The -z strip follows the same pattern.
		int tuuro_hidari_x = UnityEngine.Random.Range (w_saisyou[0], w_saidai[0]);
		if (0 <= ichi_z - 1 && w_box [ichi_x, ichi_z] > 0 && w_box [ichi_x, ichi_z - 1] > 0) {
			for (int j = 0; j < w_saisyou[1]; j++) {
				map_data [tuuro_hidari_x, j] = "tuuro";
				map_data [tuuro_hidari_x + 1, j] = "tuuro";

			}

		}

		// A dropped block is filled with the literal string "null", which creat_map2 skips; a null
		// reference would become a wall instead.
		if (w_box [ichi_x, ichi_z] == -1) {
			for (int i = 0; i < map_ookisa; i++) {
				for (int j = 0; j < map_ookisa; j++) {
					map_data [i, j] = "null";
				}
			}
		}
		// Start is written in block (0,0), or in the first later kept block if none has one yet;
		// after that, each kept block adds another start with 20% chance. When several exist,
		// creat_map2 moves the objects for each in turn, so the last one scanned (highest z, then
		// highest x) wins.
		int start_x = UnityEngine.Random.Range (w_saisyou[0], w_saidai[0] + 1);
		int start_z = UnityEngine.Random.Range (w_saisyou[1], w_saidai[1] + 1);

		if (w_box [ichi_x, ichi_z] != -1) {
			if (ichi_x == 0 && ichi_z == 0) {
				if (w_saisyou[0]<= w_saidai[0] && w_saisyou[1] <= w_saidai[1]) {
					map_data [start_x, start_z] = "start";
					start_kettei = true;
				}
			} else {
				if (!start_kettei) {
					if (w_saisyou[0]<= w_saidai[0] && w_saisyou[1] <= w_saidai[1]) {
						map_data [start_x, start_z] = "start";
						start_kettei = true;
					}
				}
				else if (kakuritu (0.2f) && w_saisyou[0]<= w_saidai[0] && w_saisyou[1] <= w_saidai[1]) {
					map_data [start_x, start_z] = "start";
					start_kettei = true;
				}
			}
		}

		int goal_x = UnityEngine.Random.Range (w_saisyou[0], w_saidai[0] + 1);
		int goal_z = UnityEngine.Random.Range (w_saisyou[1], w_saidai[1] + 1);
		// No goal is placed here in w_box 2 blocks. The loops keep the goal off the start's column
		// and row, and they end because every rectangle is at least 2 cells wide in each
		// direction.
		if (w_box [ichi_x, ichi_z] > 0 && w_box [ichi_x, ichi_z] != 2) {
			while (start_x == goal_x) {
				goal_x = UnityEngine.Random.Range (w_saisyou[0], w_saidai[0] + 1);
			}
			while (start_z == goal_z) {
				goal_z = UnityEngine.Random.Range (w_saisyou[1], w_saidai[1] + 1);
			}
			// Block (0,0) receives the goal only half the time; otherwise the first later eligible
			// block takes it.
			if (ichi_x == 0 && ichi_z == 0) {
				if (kakuritu (0.5f) && w_saisyou[0]<= w_saidai[0] && w_saisyou[1] <= w_saidai[1]) {
					map_data [goal_x, goal_z] = "goal";
					goal_kettei = true;
				}
			} else {
				if(!goal_kettei && w_saisyou[0]<= w_saidai[0] && w_saisyou[1] <= w_saidai[1]){
					map_data [goal_x, goal_z] = "goal";
					goal_kettei = true;
				}
			}


		}

		// Fallback: a kept block in the last z row takes the goal if none has been placed yet,
		// including a w_box 2 block.
		if (w_box [ichi_x, ichi_z] > 0 && ichi_z == (w_box.GetLength (1) - 1) && !goal_kettei) {
			map_data [goal_x, goal_z] = "goal";
			goal_kettei = true;
		}

		// With map_ookisa 20, cell (3,4) of block (1,2) lands at [23, 44].
		for (int j = 0; j < map_ookisa; j++) {
			for (int i = 0; i < map_ookisa; i++) {
				w_map_data [i + map_ookisa * ichi_x, j + map_ookisa * ichi_z] = map_data [i, j];

			}
		}

		// Edge 0 is the block's last x column at the lower z of the +x strip, edge 1 is the last z
		// row at the lower x of the +z strip, and edges 2 and 3 are the first column and first
		// row. Values are recorded for dropped blocks too, but they are only read for kept
		// neighbours.
		tonnelx [ichi_x, ichi_z, 0] = map_ookisa - 1 + map_ookisa * ichi_x;
		tonnelz [ichi_x, ichi_z, 0] = tuuro_ue_x + map_ookisa * ichi_z;

		tonnelx [ichi_x, ichi_z, 1] = tuuro_migi_x + map_ookisa * ichi_x;
		tonnelz [ichi_x, ichi_z, 1] = map_ookisa - 1 + map_ookisa * ichi_z;

		tonnelx [ichi_x, ichi_z, 2] = 0 + map_ookisa * ichi_x;
		tonnelz [ichi_x, ichi_z, 2] = tuuro_sita_x + map_ookisa * ichi_z;

		tonnelx [ichi_x, ichi_z, 3] = tuuro_hidari_x + map_ookisa * ichi_x;
		tonnelz [ichi_x, ichi_z, 3] = 0 + map_ookisa * ichi_z;

		//床を作る
		if (w_box [ichi_x, ichi_z] > 0) {
			creat_yuka (ichi_x, ichi_z);
		}

	}

	/// <summary>
	/// Joins this block's +x strip to the +x neighbour's -x strip when their z positions differ.
	/// With B = tonnelx (this block's last column), it paints "tuuro" along columns B+1 and B,
	/// stepping in z until column B+1 meets an existing "tuuro", after 30 steps, or at the grid
	/// edge. Example: own strip at z 5–6 and neighbour's at 9–10 marks (B+1, 5..8) and (B, 7..10),
	/// then stops at (B+1, 9).
	/// </summary>
	void creat_tonnel_migi(int ichi_x,int ichi_z){
		int tenkey_ichi=0;

			int kaburi_motomoto = tonnelz[ichi_x,ichi_z,tenkey_ichi];
			int kaburi_sakisaki = tonnelz[ichi_x+1,ichi_z,2];

			if(kaburi_motomoto<kaburi_sakisaki){
				int kyoyou=0;
				while(w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+1,tonnelz [ichi_x, ichi_z, tenkey_ichi] + kyoyou] != "tuuro"&&kyoyou<30&&tonnelz [ichi_x, ichi_z, tenkey_ichi]+kyoyou+2<w_map_data.GetLength (1)){
				w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+1,tonnelz [ichi_x, ichi_z, tenkey_ichi] + kyoyou] = "tuuro";
				w_map_data [tonnelx [ichi_x, ichi_z, tenkey_ichi], tonnelz [ichi_x, ichi_z, tenkey_ichi] + kyoyou+2] = "tuuro";
				kyoyou++;
				}
			}else if(kaburi_motomoto>kaburi_sakisaki){
				int kyoyou=0;
				while(w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+1,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1 - kyoyou] != "tuuro"&&kyoyou<30&&tonnelz [ichi_x, ichi_z, tenkey_ichi]-1-kyoyou>=0){
				w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+1,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1 - kyoyou] = "tuuro";
				w_map_data [tonnelx [ichi_x, ichi_z, tenkey_ichi], tonnelz [ichi_x, ichi_z, tenkey_ichi]-1 - kyoyou] = "tuuro";
				kyoyou++;
				}
			}
	}
	/// <summary>
	/// Does the same joining for the +z edge: it compares the x of this block's +z strip with the
	/// +z neighbour's -z strip and paints along rows tonnelz+1 and tonnelz, stepping in x.
	/// </summary>
	void creat_tonnel_ue(int ichi_x,int ichi_z){
	int tenkey_ichi=1;

		int kaburi_motomoto = tonnelx[ichi_x,ichi_z,tenkey_ichi];
		int kaburi_sakisaki = tonnelx[ichi_x,ichi_z+1,3];

		if(kaburi_motomoto<kaburi_sakisaki){
			int kyoyou=0;
			while(w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+kyoyou,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1] != "tuuro"&&kyoyou<30&&tonnelx [ichi_x, ichi_z, tenkey_ichi]+2+kyoyou<w_map_data.GetLength (0)){
				w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]+kyoyou,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1] = "tuuro";
				w_map_data [tonnelx [ichi_x, ichi_z, tenkey_ichi]+2+kyoyou, tonnelz [ichi_x, ichi_z, tenkey_ichi]] = "tuuro";
				kyoyou++;
			}
		}else if(kaburi_motomoto>kaburi_sakisaki){
			int kyoyou=0;
			while(w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]-kyoyou+1,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1] != "tuuro"&&kyoyou<30&&tonnelx [ichi_x, ichi_z, tenkey_ichi]-1-kyoyou>=0){
			w_map_data[tonnelx [ichi_x, ichi_z, tenkey_ichi]-kyoyou+1,tonnelz [ichi_x, ichi_z, tenkey_ichi]+1] = "tuuro";
			w_map_data [tonnelx [ichi_x, ichi_z, tenkey_ichi]-1-kyoyou , tonnelz [ichi_x, ichi_z, tenkey_ichi]] = "tuuro";
				kyoyou++;
			}
		}
	}

	/// <summary>
	/// Walks w_map_data and turns each cell into scene objects at world (1+2x, y, 1+2z), so cell
	/// (3,4) is centred at (7, 8). "tuuro" and "null" cells get nothing, and "taimatu" cells get no
	/// teki or item rolls.
	/// </summary>
	void creat_map2 ()
	{
		for (int z = 0; z < w_map_data.GetLength(1); z++) {
			for (int x = 0; x < w_map_data.GetLength (0); x++) {
				if (w_map_data [x, z] == "tuuro") {

				} else if (w_map_data [x, z] == "heya") {

					creat_teki_heya (x, z);

					creat_item_heya (x, z);

				} else if (w_map_data [x, z] == "taimatu") {
					GameObject copy_ob;
					copy_ob = Instantiate (taimatu_ob, new Vector3 (1+2*x, 0.9f, 1+2*z), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);
				} else if (w_map_data [x, z] == "null") {
				} else if (w_map_data [x, z] == "start") {
					
					// mikata_rigid is moved straight to the "start" cell.
					mikata_ri_tr.position = new Vector3 (1+2*x, 0.8f, 1+2*z);
					start_ob_tr.position = new Vector3 (1+2*x, 0.05f, 1+2*z);

				} else if (w_map_data [x, z] == "goal") {

					goal_ob_tr.position = new Vector3 (1+2*x, 0.05f, 1+2*z);

					// With 50% chance, a tokushuteki_creat copy is placed on the goal cell.
					if (kakuritu (0.5f)) {
						
						tokushuteki_creat (x, z);
					}

				} else {
					// Any other value, including a cell that was never written, becomes a kabe
					// copy at height 1.
					GameObject copy_ob = Instantiate (kabe_ob, new Vector3 (1 + 2 * x, 1.0f, 1 + 2 * z), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);
				}
			}
		}
	}

	/// <summary>
	/// Picks one of the eight teki_moto prototypes uniformly (Range(1, 9) returns 1 to 8) and
	/// places it at height 1. It is scaled by 1.5, or by 3 for picks 6 and 7, and teki_shurui is
	/// set to 100 plus the pick, so pick 6 gives 106.
	/// </summary>
	void tokushuteki_creat (int dx, int dz)
	{
		int tekikaku;
		tekikaku = UnityEngine.Random.Range(1,8+1);

		if (tekikaku == 1) {
			GameObject copy_ob = Instantiate (teki_ob, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 101;

		} else if (tekikaku == 2) {
			GameObject copy_ob = Instantiate (teki_ob2, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 102;
		} else if (tekikaku == 3) {
			GameObject copy_ob = Instantiate (teki_ob3, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 103;
		} else if (tekikaku == 4) {
			GameObject copy_ob = Instantiate (teki_ob4, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 104;
		} else if (tekikaku == 5) {
			GameObject copy_ob = Instantiate (teki_ob5, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 105;
		} else if (tekikaku == 6) {
			GameObject copy_ob = Instantiate (teki_ob6, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (3f, 3f, 3f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 106;
		} else if (tekikaku == 7) {
			GameObject copy_ob = Instantiate (teki_ob7, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (3f, 3f, 3f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 107;
		} else if (tekikaku == 8) {
			GameObject copy_ob = Instantiate (teki_ob8, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			copy_ob.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			copy_ob.GetComponent<tekicontroler> ().teki_shurui = 108;
		}
	}

	/// <summary>
	/// Rolls a chain of independent chances for each "heya" cell; the first success makes one hako
	/// copy with that shurui and stops. Later entries are reached only when all earlier ones fail,
	/// so their real share is a little below the listed value. Type 4's chance grows with the
	/// square of kouchoku_jikan_moto: a value of 10 gives 0.00001 × 100 = 0.001.
	/// </summary>
	void creat_item_heya (int dx, int dz)
	{
		if (kakuritu (0.002f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 0;
		} else if (kakuritu (0.004f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 1;
		} else if (kakuritu (1f / 1000f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 2;

		} else if (kakuritu (1f / 1000f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 3;
		} else if (kakuritu (0.00001f * Mathf.Pow (gameobject_find.gamecontroler_sc.kouchoku_jikan_moto, 2))) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 4;
		} else if (kakuritu (1f / 1000f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 5;
		} else if (kakuritu (0.002f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui = 6;
		} else if (kakuritu (0.004f)) {
			//アイテムの創設
			GameObject copy_ob = Instantiate (hako_ob, new Vector3 (1 + 2 * dx, 0.2f, 1 + 2 * dz), Quaternion.identity) as GameObject;
			copy_ob.transform.SetParent (mapcopy_folder_tr);
			item item_sc = copy_ob.GetComponent<item> ();
			item_sc.shurui =99;
		}
	}

	/// <summary>
	/// Builds kabe copies from a text layout: rows split on ':' map to z, characters map to x, and
	/// each '0' becomes a copy at (1+2x, 1, 1+2z). int.Parse throws on any non-digit character.
	/// These copies are not parented to mapcopy_folder_tr, so the Return-key Destroy does not
	/// remove them.
	/// </summary>
	void creat_kabe (string map)
	{
		string[] map_retu = map.Split (':');
		for (int dz = 0; dz < map_retu.Length; dz++) {
			string map_gyo = map_retu [dz];
			for (int dx = 0; dx < map_gyo.Length; dx++) {
				int map_ab = int.Parse (map_gyo.Substring (dx, 1));
				if (map_ab == 0) {
					Instantiate (kabe_ob, new Vector3 (1 + 2 * dx, 1f, 1 + 2 * dz), Quaternion.identity);
				}

			}

		}

	}

	/// <summary>
	/// Places one yuka copy per kept block (both loops run once) at the block centre. Half of 40
	/// units is 20, so block (1,2) gets (60, 0, 100).
	/// </summary>
	void creat_yuka(int ichi_x,int ichi_z){
		for (int x = 0; x < 1; x++) {
			for (int z = 0; z < 1; z++) {
				GameObject copy_ob = Instantiate (yuka_ob, new Vector3 (20 + 10 * x + 40 * ichi_x, 0, 20 + 10 * z + 40 * ichi_z), Quaternion.identity) as GameObject;
				copy_ob.transform.SetParent (mapcopy_folder_tr);
			}
		}
	}

	/// <summary>
	/// Clears the start and goal flags, sizes w_map_data and the exit tables to the block grid,
	/// assigns types and drops some blocks. It fills every block before building any tunnel,
	/// because the tunnel methods read both neighbours' exits and cells.
	/// </summary>
	void creat_map_matome(){
		goal_kettei = false;
		start_kettei = false;

		int w_box_x = UnityEngine.Random.Range (3, 5 + 1);
		int w_box_z = UnityEngine.Random.Range (3, 5 + 1);
		w_box=new int[w_box_x,w_box_z];
		w_map_data = new string[w_box.GetLength(0)*map_ookisa,w_box.GetLength(1)*map_ookisa];
		tonnelx=new int[w_box.GetLength(0),w_box.GetLength(1),4];
		tonnelz=new int[w_box.GetLength(0),w_box.GetLength(1),4];
		for (int z = 0; z < w_box.GetLength(1); z++) {
			for (int x = 0; x < w_box.GetLength(0); x++) {
				// kaku in 1 to 10000: up to 6000 gives type 1 (60%), up to 9000 gives type 2
				// (30%), and the rest give type 3 (10%).
				kaku = UnityEngine.Random.Range (1, 10001);
				if (kaku <= 6000) {
					w_box [x, z] = 1;
				} else if (kaku <= 9000) {
					w_box [x, z] = 2;
				} else {
					w_box [x, z] = 3;
				}
			}
		}
		// Base drop chance of 0.2, divided by powers of 0.8. In row 0, (0,0) drops at 0.2, inner x
		// at 0.25, and the last x at 0.2/0.8^(x-1) if (0,0) or (1,0) is kept; x = 4 gives about
		// 0.39. In later rows, a block drops only if the blocks that exist at x-1, x and x+1 in
		// the previous row are all kept, at 0.3125 for x = 0 and about 0.39 for inner x.
		float chance = 0.2f;

		for (int z = 0; z < w_box.GetLength (1); z++) {
			for (int x = 0; x < w_box.GetLength (0); x++) {
				if (z == 0) {
					if (x == 0) {
						if (kakuritu (chance)) {
							w_box [x, 0] = -1;
						}
					} else if (x < (w_box.GetLength (0) - 1)) {
						if (kakuritu (chance / (1.0f - chance))) {
							w_box [x, 0] = -1;
						}
					} else {
						if (w_box [0, 0] != -1 || w_box [1, 0] != -1) {
							if (kakuritu (chance / Mathf.Pow (1.0f - chance, x - 1))) {
								w_box [x, 0] = -1;
							}
						}
					}
				}
				if (z != 0) {
					if (x == 0) {
						if (w_box [0, z - 1] != -1 && w_box [1, z - 1] != -1 && kakuritu (chance / Mathf.Pow (1.0f - chance, 2))) {
							w_box [x, z] = -1;
						}
					} else if (x < (w_box.GetLength (0) - 1)) {
						if (w_box [x - 1, z - 1] != -1 && w_box [x, z - 1] != -1 && w_box [x + 1, z - 1] != -1 && kakuritu (chance / Mathf.Pow (1.0f - chance, 3))) {
							w_box [x, z] = -1;
						}
					} else {
						// The last column of later rows also needs (0,z) or (1,z) kept; its chance
						// is 0.2/0.8^(x+1), so x = 4 gives about 0.61.
						if (w_box [x - 1, z - 1] != -1 && w_box [x, z - 1] != -1) {
							if (w_box [0, z] != -1 || w_box [1, z] != -1) {
								if (kakuritu (chance / Mathf.Pow (1.0f - chance, 2 + (x - 1)))) {
									w_box [x, z] = -1;
								}
							}
						}
					}
				}
			}
		}

		for (int dz = 0; dz < w_box.GetLength(1); dz++) {
			for (int dx = 0; dx < w_box.GetLength(0); dx++) {
				creat_map (dx, dz, 1);
			}
		}

		// Tunnels are tried only toward +x and +z, so each adjacent pair of kept blocks is joined
		// once.
		for (int ichi_z = 0; ichi_z < w_box.GetLength(1); ichi_z++) {
			for (int ichi_x = 0; ichi_x < w_box.GetLength(0); ichi_x++) {
				if (w_box [ichi_x, ichi_z] > 0) {
					if(ichi_x + 1 < w_box.GetLength(0) && w_box[ichi_x+1,ichi_z]>0){
						creat_tonnel_migi (ichi_x, ichi_z);
					}
					if(ichi_z + 1 < w_box.GetLength(1) && w_box[ichi_x,ichi_z+1]>0){
						creat_tonnel_ue(ichi_x,ichi_z);
					}
				}
			}

		}

	}

	/// <summary>
	/// First decides whether to spawn at all, with chance min(0.3, 0.05 + 0.0025 × dangeon_floor).
	/// Floor 1 gives 0.0525, and the 0.3 cap is reached at floor 100.
	/// </summary>
	void creat_teki_heya (int dx, int dz)
	{
		bool tekimetuke = false;
		if (kakuritu (Mathf.Min(0.3f,0.05f+0.05f*static_number.dangeon_floor / 20f))) {
			tekimetuke = true;
		}

			if (tekimetuke) {
			float teki_kakuritu1 = 0.2f;
			float teki_kakuritu2 = 0.3f;
			float teki_kakuritu3 = 0.3f;
			float teki_kakuritu4 = 0.1f;
			float teki_kakuritu5 = 0.05f;
			float teki_kakuritu6 = 0.025f;
			float teki_kakuritu7 = 0.02f;
			float teki_kakuritu8 = 0.005f;


			// Each divisor removes the share already taken by earlier branches, so the overall
			// pick rates match the listed values up to float rounding. The second is 0.375 of the
			// remaining 0.8, which is 0.3; the third is 0.6 of 0.5, which is 0.3; the eighth
			// divides 0.005 by 0.005, which is 1. The eight values sum to 1.
			if (kakuritu (teki_kakuritu1)) {
				GameObject copy_ob = Instantiate (teki_ob, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
				copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu2 / ((1.0f - teki_kakuritu1)))) {
					GameObject copy_ob = Instantiate (teki_ob2, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu3 / (1.0f - teki_kakuritu1 - teki_kakuritu2))) {
					GameObject copy_ob = Instantiate (teki_ob3, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu4 / (1.0f - teki_kakuritu3 - teki_kakuritu2 - teki_kakuritu1))) {
					GameObject copy_ob = Instantiate (teki_ob4, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu5 / (1.0f - teki_kakuritu4 - teki_kakuritu3 - teki_kakuritu2 - teki_kakuritu1))) {
					GameObject copy_ob = Instantiate (teki_ob5, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu6 / (1.0f - teki_kakuritu5 - teki_kakuritu4 - teki_kakuritu3 - teki_kakuritu2 - teki_kakuritu1))) {
					GameObject copy_ob = Instantiate (teki_ob6, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu7 / (1.0f - teki_kakuritu6 - teki_kakuritu5 - teki_kakuritu4 - teki_kakuritu3 - teki_kakuritu2 - teki_kakuritu1))) {
					GameObject copy_ob = Instantiate (teki_ob7, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);

			} else if (kakuritu (teki_kakuritu8 / (1.0f - teki_kakuritu7 - teki_kakuritu6 - teki_kakuritu5 - teki_kakuritu4 - teki_kakuritu3 - teki_kakuritu2 - teki_kakuritu1))) {
					GameObject copy_ob = Instantiate (teki_ob8, new Vector3 (1 + 2 * dx, 0.5f, 1 + 2 * dz), Quaternion.identity) as GameObject;
					copy_ob.transform.SetParent (mapcopy_folder_tr);
			}
		}
	}

	/// <summary>
	/// True when Random.value, drawn from 0 to 1 inclusive, is at most chance. A chance of 1 or
	/// more is always true, and 0.3 is true about 30% of the time.
	/// </summary>
	bool kakuritu (float chance)
	{
		bool hantei;
		float rand = UnityEngine.Random.value;
		if (rand <= chance) {
			hantei = true;
		} else {
			hantei = false;
		}
		return hantei;
	}

	/// <summary>
	/// Three-way pick on 1 to 10000: 0 up to chance, 1 up to chance2, otherwise 2. For example,
	/// (3000, 8000) gives 30%, 50% and 20%.
	/// </summary>
	int kakuritu2 (int chance, int chance2)
	{
		int kekka;
		int rand = UnityEngine.Random.Range (1, 10001);
		if (rand <= chance) {
			kekka = 0;
		} else if (rand <= chance2) {
			kekka = 1;
		} else {
			kekka = 2;
		}
		return kekka;
	}

}
