using UnityEngine;
using UnityEngine.UI;

public class gamecontroler : MonoBehaviour {

	private GameObject camera_ob,mikatafolder_ob,mikata_ob,mikata_rigid_ob,kougeki_moto_ob,hit_moto_ob,teki_moto_ob,houi_ob,mikata_HP_midori,mikata_stamina_kiiro,mikata_tp_aka_ob,
	FPS_ob,jouhou_kuro_ob,jouhou_siro_ob,status_folder_ob,status_maxHP_ob,status_atk_ob,status_delay_ob,gameover_txt_ob,
	ken_ob,ken2_ob,ken3_ob,kaogura_ob,hukidasi_ob,mapgazou_ob,start_ob,
	status_mapkaisuu_ob,hissatu_enchant_ob,hissatu_enchant_kari,status_tpup_ob,status_hangen_ob;


	private Text status_hangen_txt, status_tpup_txt;

	private map_creator mapcreator_sc;
	private Transform camera_trans,mi_tr,mi_ri_tr,start_tr;
	private RectTransform houi_retrans,mikata_HP_midori_retr,mikata_stamina_kiiro_retr,mikata_tp_aka_retr,status_folder_retr,hukidasi_retr,mapgazou_retr;
	private Image kaogura_img,hukidasi_img,mapgazou_img,mikata_tp_aka_img;
	private Rigidbody mi_ri_ri;
	private float idou_sokudo=0.1f,mikata_idou_kakusokudo=12.0f;
	private Vector3 kari_Vector3,kari_Vector3_2;
	private float mouseidou_x,delta_mouseidou_x,camera_muki;
	private float mikata_muki;

	private int mikata_atk_idou_count;

	private string idou_key;
	private Animator mikata_anime;
	public float test;
	public float screen_size_x=1024.0f,screen_size_z=768.0f;

	private float ichi_plus=0.0f;
	public float ichi_plus2=0.0f;
	public bool atk_flag=false;
	private int kougeki_count;
	public int kouchoku_jikan=20,kouchoku_jikan_moto=20;

	public float mikata_HP=1000.0f,mikata_maxHP=1000.0f;
	public float mikata_stamina=1000.0f,mikata_maxstamina=1000.0f;
	public float mikata_maxtp=1000.0f;

	public float mikata_tp;
	public int mikata_tp_count;
	public float mikata_atk_moto=100.0f,mikata_atk=100.0f;
	public float mikata_kaihuku_moto=10.0f;

	private float camera_muki_kari;
	public bool atk_kyouka;
	public int atk_kyouka_count;
	public bool damage_hangen;
	public int damage_hangen_count;
	public bool HP_kaihuku;
	public int HP_kaihuku_count;
	public int message_count;
	public bool delay_zero;
	public int delay_zero_count;
	public int gold;
	private int map_kaisuu;

	private GameObject canvas_ob;
	private AudioSource canvas_as;
	public AudioClip tuujoukougeki,chakin,swing_long,hako,coin,power_up_sd,voice_yarare,v_1,v_2,v_3,v_4,hissatu_1,hissatu_2;
	private float swing_onryou=0.3f,voice_onryou=0.6f,chakin_onryou=0.1f;
	private AudioSource this_audio;

	public Sprite kaogura1_1,kaogura1_2,kaogura1_3,kaogura1_4,kaogura1_5,kaogura2_1,kaogura2_2,kaogura2_3;
	public Sprite hukidasi1,hukidasi2,hukidasi3,hukidasi4,hukidasi5;
	private Text FPS_text;
	public Text jouhou_kuro_text,jouhou_siro_text;
	public Text status_maxHP_txt,status_atk_txt,status_delay_txt;
	private Text status_mapkaisuu_txt;
	
	private bool ichireset_flag;
	public bool hako_open,coin_get,power_up_sound;
	private bool sibou;
	private int sibou_count;

	public bool isdamaged;
	public int damagebig;
	public bool isfired;
	public int isfiredcount,isdamagedcount;

	public bool hissatu_flag=false,hissatu_flag2=false;
	private int hissatu_count=0,hissatu_count2=0;
	private Camera camera_camera;
	private BGMcontroler camera_BGMcontroler;
	private MMD4MecanimMorphHelper[] morphhelps;
	public AudioClip okotta;

	float nexttime;
	int framecount=0;

	void Awake()
	{
		gameobject_find.start_gameobject_find();
		static_number.screen_size_write();
	}


	private void Start()
	{
		static_number.timer+=Time.deltaTime;
		nexttime = Time.time + 1f;

		FPS_ob=GameObject.Find("FPS");
		FPS_text=FPS_ob.GetComponent<Text>();
		camera_ob=GameObject.Find("camera");
		mikatafolder_ob=GameObject.Find("mikatafolder");
		mikata_ob=GameObject.Find("mikata");
		mikata_rigid_ob=GameObject.Find("mikata_rigid");
		kougeki_moto_ob=GameObject.Find("kougeki_moto");
		hit_moto_ob=GameObject.Find("hit_moto");
		teki_moto_ob=GameObject.Find("teki_moto");
		houi_ob=GameObject.Find("houi");
		mikata_HP_midori=GameObject.Find("mikata_HP_midori");
		mikata_stamina_kiiro=GameObject.Find("mikata_stamina_kiiro");
		jouhou_kuro_ob=GameObject.Find("jouhou_kuro");
		jouhou_siro_ob=GameObject.Find("jouhou_siro");
		status_maxHP_ob=GameObject.Find("status_maxhp");
		status_atk_ob=GameObject.Find("status_atk");
		status_folder_ob=GameObject.Find("status_folder");
		status_delay_ob=GameObject.Find("status_delay");
		gameover_txt_ob=GameObject.Find("gameover_txt");
		ken_ob=GameObject.Find("ken");
		ken2_ob=GameObject.Find("ken2");
		ken3_ob=GameObject.Find("ken3");
		kaogura_ob=GameObject.Find("kaogura");
		hukidasi_ob=GameObject.Find("hukidasi");
		mapgazou_ob=GameObject.Find("mapgazou");
		start_ob=GameObject.Find("start");
		status_mapkaisuu_ob=GameObject.Find("status_mapkaisuu");
		mikata_tp_aka_ob=GameObject.Find("mikata_TP_aka");
		hissatu_enchant_ob=GameObject.Find("frame_enchant_moto");
		status_tpup_ob=GameObject.Find("status_tpup");
		status_hangen_ob=GameObject.Find("status_hangen");


		mapcreator_sc=this.gameObject.GetComponent<map_creator>();
		kaogura_img=kaogura_ob.GetComponent<Image>();
		hukidasi_img=hukidasi_ob.GetComponent<Image>();
		mapgazou_img=mapgazou_ob.GetComponent<Image>();
		mikata_tp_aka_img=mikata_tp_aka_ob.GetComponent<Image>();
		camera_trans=camera_ob.GetComponent<Transform>();
		mi_tr=mikata_ob.GetComponent<Transform>();
		mi_ri_tr=mikata_rigid_ob.GetComponent<Transform>();
		start_tr=start_ob.transform;
		mikata_anime=mikata_ob.GetComponent<Animator>();
		mi_ri_ri=mikata_rigid_ob.GetComponent<Rigidbody>();
		houi_retrans=houi_ob.GetComponent<RectTransform>();
		mikata_HP_midori_retr=mikata_HP_midori.GetComponent<RectTransform>();
		mikata_stamina_kiiro_retr=mikata_stamina_kiiro.GetComponent<RectTransform>();
		status_folder_retr=status_folder_ob.GetComponent<RectTransform>();
		hukidasi_retr=hukidasi_ob.GetComponent<RectTransform>();
		// A y of -3310 hides the speech bubble off screen. -310 shows it.
		hukidasi_retr.anchoredPosition=new Vector3(230,-3310);
		mapgazou_retr=mapgazou_ob.GetComponent<RectTransform>();
		mikata_tp_aka_retr=mikata_tp_aka_ob.GetComponent<RectTransform>();

		jouhou_siro_text=jouhou_siro_ob.GetComponent<Text>();
		jouhou_kuro_text=jouhou_kuro_ob.GetComponent<Text>();
		status_maxHP_txt=status_maxHP_ob.GetComponent<Text>();
		status_atk_txt=status_atk_ob.GetComponent<Text>();
		status_delay_txt=status_delay_ob.GetComponent<Text>();
		status_mapkaisuu_txt=status_mapkaisuu_ob.GetComponent<Text>();

		status_mapkaisuu_txt.text="map:"+(static_number.map_kaisuu).ToString();

		status_hangen_txt=status_hangen_ob.GetComponent<Text>();

		camera_BGMcontroler=camera_ob.GetComponent<BGMcontroler>();
		morphhelps = mikata_ob.GetComponents<MMD4MecanimMorphHelper>();
		camera_camera=camera_ob.GetComponent<Camera>();

		canvas_ob=GameObject.Find("Canvas");
		canvas_as=canvas_ob.audio;
		this_audio=this.audio;

		gameover_txt_ob.SetActive(false);
		status_delay_txt.text="delay:"+kouchoku_jikan.ToString();




		// Each max-HP boost adds 200, so a boost of 3 gives 1600. Each attack boost adds 20, and
		// each delay boost removes 1 frame from the base 20.
		mikata_maxHP=1000.0f+(static_number.maxhp_boost)*200.0f;
		mikata_HP=mikata_maxHP;

		mikata_atk_moto=100.0f+(static_number.atk_boost)*20.0f;
		kouchoku_jikan_moto=20-(static_number.atkdelay_boost*1);

		map_kaisuu=static_number.map_kaisuu;
		// The boosts and the map count are read once and zeroed here, so they apply only to the
		// floor being entered.
		static_number.maxhp_boost=0;
		static_number.atk_boost=0;
		static_number.atkdelay_boost=0;
		static_number.map_kaisuu=0;

		status_tpup_txt=status_tpup_ob.GetComponent<Text>();

		if(static_number.endingmita){
			status_tpup_txt.text="TP回復速度:"+(100+static_number.tpup_boost*20).ToString();
		}
	}



	private void Update()
	{
		static_number.timer+=Time.deltaTime;

		hissatu_shori();

		// The map opens only when map uses remain. The else branch also runs with zero uses left,
		// so an open map can still be closed.
		if(!static_number.maphyouji && map_kaisuu>0){
				if(Input.GetButtonDown("map_hyouji")==true && static_number.tuginokai==false){
					map_kaisuu-=1;
					status_mapkaisuu_txt.text="map:"+(map_kaisuu).ToString();
					static_number.maphyouji=true;
					mikata_anime.SetInteger("run",0);
					mapgazou_retr.anchoredPosition=new Vector2(0,0);
					Texture2D mapgazou_tex=new Texture2D(500,500);
					Color map_koushin=Color.blue;
					Color map_koushin2=Color.black;
					// The whole 500x500 texture is filled black first, so any pixel that is not a
					// floor tile or a marker shows black.
					for(int x1=0;x1<500;x1++){
						for(int z1=0;z1<500;z1++){
							mapgazou_tex.SetPixel(x1,z1,map_koushin2);
						}
					}
					for(int w=0;w<mapcreator_sc.w_map_data.GetLength(1);w++){
						for(int kr=0;kr<mapcreator_sc.w_map_data.GetLength(0);kr++){
							switch(mapcreator_sc.w_map_data[kr,w]){
								case "heya":case "taimatu":case "start":case "goal":case "tuuro":
									for(int i=0;i<5;i++){
										for(int p=0;p<5;p++){
											mapgazou_tex.SetPixel(5*kr+i,5*w+p,map_koushin);
										}
									}
								break;
								default:
								break;
						}
					}
					}
					// This second pass runs after all the blue tiles are drawn, so the goal stays
					// red and is never painted over by the first pass.
					for(int w=0;w<mapcreator_sc.w_map_data.GetLength(1);w++){
						for(int kr=0;kr<mapcreator_sc.w_map_data.GetLength(0);kr++){
							switch(mapcreator_sc.w_map_data[kr,w]){
								case "goal":
									for(int i=0;i<5;i++){
										for(int p=0;p<5;p++){
											mapgazou_tex.SetPixel(5*kr+i,5*w+p,Color.red);
										}
									}
								break;
								default:
								break;
							}
						}
					}

					for(int kr=0;kr<5;kr++){
						for(int w=0;w<5;w++){
							// A tile kr covers pixels 5*kr to 5*kr+4, and world x maps to 5*x/2,
							// so one tile spans 2 world units. The multiply comes before the
							// integer division: x=10 gives 50/2-1 = 24, and the marker fills
							// pixels 24 to 28.
							mapgazou_tex.SetPixel(5*(int)(start_tr.position.x)/2-1+kr,5*(int)(start_tr.position.z)/2-1+w,Color.cyan);
						}
					}

					// The player marker is drawn last, so it sits on top of the start and goal
					// colours when they overlap.
					for(int kr=0;kr<5;kr++){
						for(int w=0;w<5;w++){
							mapgazou_tex.SetPixel(5*(int)(mi_tr.position.x)/2-1+kr,5*(int)(mi_tr.position.z)/2-1+w,Color.yellow);
						}
					}

					mapgazou_tex.Apply();
					Sprite mapgazou_sprite=Sprite.Create(mapgazou_tex,new Rect(0,0,mapgazou_tex.width,mapgazou_tex.height),Vector2.zero);
					mapgazou_img.sprite=mapgazou_sprite;

				}
		}else{
			if(Input.GetButtonDown("map_hyouji")==true || Input.GetMouseButtonDown(0) == true){
				// During the first special phase the map overlay cannot be closed, so maphyouji
				// stays set for the cutscene.
				if(!hissatu_flag){
					static_number.maphyouji=false;
					// A y position of 1000 puts the map image off screen. (0,0) shows it.
					mapgazou_retr.anchoredPosition=new Vector2(0,1000);
				}
			}
		}




		FPS_count();
		joutai_henka();

		if(hako_open==true){
			this_audio.volume=0.3f;
			this_audio.PlayOneShot(hako);
			hako_open=false;

		}

		if(coin_get==true){
			this_audio.volume=0.3f;
			this_audio.PlayOneShot(coin);
			coin_get=false;
		}

		if(power_up_sound==true){
			this_audio.volume=0.3f;
			this_audio.PlayOneShot(power_up_sd);
			power_up_sound=false;
		}

		// Movement, the camera and attacks are frozen while the floor is changing or the map or
		// special is active.
		if(static_number.tuginokai==false && static_number.maphyouji==false){
			// This is a one-shot snap of the model onto the rigid body, requested when a combo
			// step chains.
			if(ichireset_flag){
				mi_tr.position=new Vector3(mi_ri_tr.position.x,0.0f,mi_ri_tr.position.z);
				ichireset_flag=false;
			}

			if(Input.GetButtonDown("cursol_kesu")){
				if(Screen.lockCursor == false){
					Screen.lockCursor = true;
				} else {
					Screen.lockCursor = false;
				}
			}


			animesetinteger_reset();
			camera_kaiten();




			//攻撃(ここから)
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk1")){//1段目

				// atk_flag makes the reset and the turn toward the held keys run only on the first
				// frame of each attack state. ichi_plus_reset clears it for the next state.
				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=10){
					// The lunge step grows every frame. For atk1, 11 frames at +0.008 give steps
					// 0.008 to 0.088, about 0.53 units in total.
					ichi_plus2+=0.008f;
					kougeki_ichisettei();
				}



				if(kougeki_count==10){
					ken_effect(0,false,-30f,0.5f,1f,1f);
					ken_effect(1,false,-30f,0.5f,1f,1f);
					ken_effect(2,false,-30f,0.5f,1f,1f);
					ken_effect(3,false,-30f,0.5f,1f,1f);
					ken_effect(4,false,-30f,0.5f,1f,1f);
					ken_effect(5,false,-30f,0.5f,1f,1f);
				}
				if(kougeki_count==12){
					// The hitbox spawns 2 frames after the slash trails, at count 12, so the trail
					// leads the damage.
					kougeki_hanteisakusei(2f,0.5f,1.5f,30f,0.8f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}

			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk2")){//2段目

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=10){
					ichi_plus2+=0.015f;
					kougeki_ichisettei();
				}

				if(kougeki_count==10){
					ken_effect(0,true,30f,0.5f,1f,1f);
					ken_effect(1,true,30f,0.5f,1f,1f);
					ken_effect(2,true,30f,0.5f,1f,1f);
					ken_effect(3,true,30f,0.5f,1f,1f);
					ken_effect(4,true,30f,0.5f,1f,1f);
					ken_effect(5,true,30f,0.5f,1f,1f);
				}
				if(kougeki_count==12){
					kougeki_hanteisakusei(2f,0.5f,1.5f,30f,0.8f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk3")){//3段目

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=8){
					ichi_plus2+=0.020f;
					kougeki_ichisettei();
				}

				if(kougeki_count==10){
					ken_effect(0,false,30f,0.35f,1f,1f);
					ken_effect(1,false,30f,0.35f,1f,1f);
					ken_effect(2,false,30f,0.35f,1f,1f);
					ken_effect(3,false,30f,0.35f,1f,1f);
					ken_effect(4,false,30f,0.35f,1f,1f);
					ken_effect(5,false,30f,0.35f,1f,1f);
				}
				if(kougeki_count==12){
					kougeki_hanteisakusei(2f,0.5f,1.5f,-30f,0.7f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk4")){//4段目

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=8){
					ichi_plus2+=0.020f;
					kougeki_ichisettei();
				}

				if(kougeki_count==10){
					ken_effect(0,true,30f,0.5f,1f,1f);
					ken_effect(1,true,30f,0.5f,1f,1f);
					ken_effect(2,true,30f,0.5f,1f,1f);
					ken_effect(3,true,30f,0.5f,1f,1f);
					ken_effect(4,true,30f,0.5f,1f,1f);
					ken_effect(5,true,30f,0.5f,1f,1f);
				}
				if(kougeki_count==12){
					kougeki_hanteisakusei(2f,0.5f,1.5f,30f,0.8f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk5")){//5段目

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=8){
					ichi_plus2+=0.020f;
					kougeki_ichisettei();
				}

				if(kougeki_count==10){
					ken_effect(0,false,0f,0.7f,1f,1f);
					ken_effect(1,false,0f,0.7f,1f,1f);
					ken_effect(2,false,0f,0.7f,1f,1f);
					ken_effect(3,false,0f,0.7f,1f,1f);
					ken_effect(4,false,0f,0.7f,1f,1f);
					ken_effect(5,false,0f,0.7f,1f,1f);
				}
				if(kougeki_count==12){
					kougeki_hanteisakusei(2f,0.5f,1.5f,0f,1f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk6")){//6段目

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count<=8){
					ichi_plus2+=0.030f;
					kougeki_ichisettei();
				}

				if(kougeki_count==10){
					ken_effect(0,false,30f,0.7f,1.4f,1.4f);
					ken_effect(1,false,30f,0.7f,1.4f,1.4f);
					ken_effect(2,false,30f,0.7f,1.4f,1.4f);
					ken_effect(3,false,30f,0.7f,1.4f,1.4f);
					ken_effect(4,false,30f,0.7f,1.4f,1.4f);
					ken_effect(5,false,30f,0.7f,1.4f,1.4f);
				}
				if(kougeki_count==12){
					kougeki_hanteisakusei(3f,0.5f,3.5f,-25f,0.5f,2f,0,mikata_atk);
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(tuujoukougeki);
				}
				kougeki_count+=1;
			}

			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C2")){//必殺技2　vサパーブロウ

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count==0){
					this_audio.volume=chakin_onryou;
					this_audio.PlayOneShot(chakin);
				}
				if(kougeki_count<=20){
					ichi_plus2+=0.002f;
					kougeki_ichisettei();
				}

				if(kougeki_count==20){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
					canvas_as.volume=voice_onryou;
					canvas_as.PlayOneShot(v_1);
				}
				if(kougeki_count==20){
					ken_effect2(0,false,-70f,0.7f,1f,0.5f);
					ken_effect2(1,false,-70f,0.7f,1f,0.5f);
					ken_effect2(2,false,-70f,0.7f,1f,0.5f);
					ken_effect2(3,false,-70f,0.7f,1f,0.5f);
					ken_effect2(4,false,-70f,0.7f,1f,0.5f);
					ken_effect2(5,false,-70f,0.7f,1f,0.5f);
				}

				if(kougeki_count==24){
					kougeki_hanteisakusei(1f,2f,1f,0f,1f,8f,12f,mikata_atk*1.5f);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C3")){//必殺技3　リーサルウエポン

				if(atk_flag==false){kougeki_reset();atk_kaiten();}


				if(kougeki_count==0){
					this_audio.volume=chakin_onryou;
					this_audio.PlayOneShot(chakin);
				}


				if(kougeki_count==20){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
					canvas_as.volume=voice_onryou;
					canvas_as.PlayOneShot(v_2);
				}

				if(kougeki_count==20){
					ken_effect_c3(0);
					ken_effect_c3(1);
					ken_effect_c3(2);
					ken_effect_c3(3);
					ken_effect_c3(4);
					ken_effect_c3(5);
				}

				if(kougeki_count<=20){
					ichi_plus2+=0.0025f;
					kougeki_ichisettei();
				}

				if(20<kougeki_count && kougeki_count<=26){
					ichi_plus2+=0.030f;
					kougeki_ichisettei();
				}

				if(kougeki_count==26){
					kougeki_hanteisakusei(1.5f,0.5f,6f,0f,1f,40f,3f,mikata_atk*1.6f);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C4")){//必殺技4　ケイオスムーバー

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count==0){
					this_audio.volume=chakin_onryou;
					this_audio.PlayOneShot(chakin);
				}


				if(kougeki_count==20){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
					canvas_as.volume=voice_onryou;
					canvas_as.PlayOneShot(v_3);
				}

				if(kougeki_count<=20){
					ichi_plus2+=0.0025f;
					kougeki_ichisettei();
				}
				if(kougeki_count==20){
					ken_effect3(2,0,false,0f,1f,1f,2.3f,0.5f,0.2f);
					ken_effect3(2,1,false,0f,1f,1f,2.3f,0.5f,0.2f);
					ken_effect3(2,2,false,0f,1f,1f,2.3f,0.5f,0.2f);
					ken_effect3(2,3,false,0f,1f,1f,2.3f,0.5f,0.2f);
					ken_effect3(2,4,false,0f,1f,1f,2.3f,0.5f,0.2f);
					ken_effect3(2,5,false,0f,1f,1f,2.3f,0.5f,0.2f);

					// C4 also spawns one wide trail 1 unit ahead at a height of 0.5, on top of the
					// six ken_effect3 trails above.
					GameObject ken2_ob_tmp=(GameObject)Instantiate(ken2_ob,new Vector3(mi_ri_tr.position.x+1f*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.5f,
						mi_ri_tr.position.z+1f*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
					ken ken_sc=ken2_ob_tmp.GetComponent<ken>();

					ken_sc.destroy_flag=true;
					ken_sc.migikara=false;
					if(ken_sc.migikara==false){
						ken_sc.kakudo=-mikata_muki;
					}else{
						ken_sc.kakudo=mikata_muki;
					}
					ken_sc.hankei_yoko=2.5f;
					ken_sc.kakudo2=0f;
					ken_sc.shurui=2;

					TrailRenderer ken_trail=ken2_ob_tmp.GetComponent<TrailRenderer>();
					ken_trail.startWidth=0.5f;
					ken_trail.endWidth=0.2f;
				}

				if(kougeki_count==26){
					kougeki_hanteisakusei(5f,0.5f,5f,0f,1f,10f,5f,mikata_atk*1.6f);
				}
				kougeki_count+=1;
			}
			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C5")){//必殺技5　グランダーアタック

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count==0){
					this_audio.volume=chakin_onryou;
					this_audio.PlayOneShot(chakin);
				}


				if(kougeki_count==14){
					canvas_as.volume=voice_onryou;
					canvas_as.PlayOneShot(v_3);
				}


				if(kougeki_count==20){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
				}

				if(kougeki_count<=20){
					ichi_plus2+=0.0025f;
					kougeki_ichisettei();
				}

				if(kougeki_count==20){
					ken_effect_c5(0);
					ken_effect_c5(1);
					ken_effect_c5(2);
					ken_effect_c5(3);
					ken_effect_c5(4);
					ken_effect_c5(5);
				}

				if(kougeki_count==26){
					// This damage is rolled once per use between 3x and 5x attack.
					// kougeki_hanteisakusei then applies another ±10%.
					kougeki_hanteisakusei(2.5f,0.3f,2.5f,0f,1f,20f,9f,mikata_atk*Random.Range(3.0f,5.0f));
				}
				kougeki_count+=1;
			}

			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C6")){//必殺技6　0-歌舞伎-

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				if(kougeki_count==0){
					this_audio.volume=chakin_onryou;
					this_audio.PlayOneShot(chakin);
				}
				if(kougeki_count==0){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
				}

				if(kougeki_count==14){
					canvas_as.volume=voice_onryou;
					canvas_as.PlayOneShot(v_4);
				}
				if(kougeki_count==14){
					ken_effect3(2,0,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,1,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,2,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,3,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,4,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,5,false,-15f,2f,1.8f,1.8f,0.5f,0.2f);
				}


				if(kougeki_count==20){
					this_audio.volume=swing_onryou;
					this_audio.PlayOneShot(swing_long);
				}
				if(kougeki_count==20){
					ken_effect3(2,0,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,1,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,2,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,3,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,4,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
					ken_effect3(2,5,true,-15f,2f,1.8f,1.8f,0.5f,0.2f);
				}


				if(kougeki_count==20){
					kougeki_hanteisakusei(4f,0.5f,4f,15f,2f,2f,0f,mikata_atk*1.8f);
				}

				if(kougeki_count==26){
					kougeki_hanteisakusei(4f,0.5f,4f,-15f,2f,5f,3f,mikata_atk*1.8f);
				}
				kougeki_count+=1;
			}

			if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.taimatu")){//たいまつ

				if(atk_flag==false){kougeki_reset();atk_kaiten();}

				kougeki_count+=1;
			}
			// Once the recovery frames (14 plus the delay, 34 by default) have passed, the value
			// queued in atk2 picks the next step. A value of 2 branches to a special (atk 12-16),
			// 1 to the next combo step, and 0 ends the combo.
			if(kougeki_count>=14+kouchoku_jikan){
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk1")){
					if(mikata_anime.GetInteger("atk2")==2){
						mikata_anime.SetInteger("atk",12);
						mikata_anime.SetInteger("atk2",0);
						// A value of 2 resets the lunge offset and sets ichireset_flag, so the
						// next state starts from the rigid body's position.
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==1){
						mikata_anime.SetInteger("atk",2);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==0){
						mikata_anime.SetInteger("atk",-1);
						mikata_atk_idou_count=1;
					}
				}else if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk2")){
					if(mikata_anime.GetInteger("atk2")==2){
						mikata_anime.SetInteger("atk",13);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==1){
						mikata_anime.SetInteger("atk",3);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==0){
						mikata_anime.SetInteger("atk",-1);
						mikata_atk_idou_count=1;
					}
				}else if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk3")){
					if(mikata_anime.GetInteger("atk2")==2){
						mikata_anime.SetInteger("atk",14);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==1){
						mikata_anime.SetInteger("atk",4);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==0){
						mikata_anime.SetInteger("atk",-1);
						mikata_atk_idou_count=1;
					}
				}else if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk4")){
					if(mikata_anime.GetInteger("atk2")==2){
						mikata_anime.SetInteger("atk",15);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==1){
						mikata_anime.SetInteger("atk",5);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==0){
						mikata_anime.SetInteger("atk",-1);
						mikata_atk_idou_count=1;
					}
				}else if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk5")){
					if(mikata_anime.GetInteger("atk2")==2){
						mikata_anime.SetInteger("atk",16);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==1){
						mikata_anime.SetInteger("atk",6);
						mikata_anime.SetInteger("atk2",0);
						mikata_atk_idou_count=2;
						ichireset_flag=true;
					}else if(mikata_anime.GetInteger("atk2")==0){
						mikata_anime.SetInteger("atk",-1);
						mikata_atk_idou_count=1;
					}
				}
			}
			// The sixth hit has no follow-up and gets a longer window of 29 plus the delay.
			if(kougeki_count>=29+kouchoku_jikan){
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk6")){
					mikata_anime.SetInteger("atk",-1);
					mikata_atk_idou_count=1;

				}
			}

			// C2, C3, C5 and C6 end at 37 plus the delay. C4 adds its extra trail and ends later,
			// at 42 plus the delay.
			if(kougeki_count>=37+kouchoku_jikan){
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C2")
					||mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C3")
					||mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C5")
					||mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C6"))
				{
					mikata_anime.SetInteger("atk",-1);
					mikata_atk_idou_count=1;
				}
			}
			if(kougeki_count>=42+kouchoku_jikan){
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.C4")){
					mikata_anime.SetInteger("atk",-1);
					mikata_atk_idou_count=1;
				}
			}
			// The torch action scales its recovery twice by the delay: 17+2*20 = 57 frames by
			// default.
			if(kougeki_count>=17+2*kouchoku_jikan){
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.taimatu")){
					mikata_anime.SetInteger("taimatu",-1);
					mikata_atk_idou_count=1;
				}
			}

			// Both the end-of-combo value and the chain value trigger exactly one reset. The count
			// is then cleared, so the reset never repeats.
			if(mikata_atk_idou_count==1 || mikata_atk_idou_count==2){
				mikata_atk_idou_count=0;
				ichi_plus_reset();
			}
			//攻撃(ここまで)



			if(Input.GetMouseButtonDown(1)){//右クリック
				if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk1") ||
					mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk2") ||
					mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk3") ||
					mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk4") ||
					mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.atk5"))
				{
					mikata_anime.SetInteger("atk2",2);
				}

			}else if(Input.GetMouseButtonDown(0)){//左クリック

				if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.idle") ||
					mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.run")) {
					
					mikata_anime.SetInteger ("atk", 1);
					
				} else if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.atk1")) {
					
					mikata_anime.SetInteger ("atk2", 1);
					
				} else if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.atk2")) {
					
					mikata_anime.SetInteger ("atk2", 1);
					
				} else if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.atk3")) {
					
					mikata_anime.SetInteger ("atk2", 1);
					
				} else if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.atk4")) {
					
					mikata_anime.SetInteger ("atk2", 1);
					
				} else if (mikata_anime.GetCurrentAnimatorStateInfo (0).nameHash == Animator.StringToHash ("Base Layer.atk5")) {
					
					mikata_anime.SetInteger ("atk2", 1);
					
				}

			}

			if(mikata_kougekichuu()==false){



				// Only single keys and adjacent diagonal pairs move the player. Three keys or
				// opposite keys give no movement.
				if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
					mikata_idou(0.0f);
				}else if(Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
					mikata_idou(45.0f);
				}else if(!Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
					mikata_idou(90.0f);
				}else if(!Input.GetKey("d") && Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s")){
					mikata_idou(135.0f);
				}else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s")){
					mikata_idou(180.0f);
				}else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("s")){
					mikata_idou(225.0f);
				}else if(!Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s")){
					mikata_idou(270.0f);
				}else if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s")){
					mikata_idou(315.0f);
				}
			}






		}



		if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.idle")){
			// The visible model follows the rigid body every frame. While running it trails 0.2
			// units behind along the facing.
			mi_tr.position=new Vector3(mi_ri_tr.position.x,0.0f,mi_ri_tr.position.z);
		}else if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash("Base Layer.run")){
			mi_tr.position=new Vector3(mi_ri_tr.position.x-0.2f*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.0f,
				mi_ri_tr.position.z-0.2f*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f));

		}



		if(sibou==false){

			if(isdamaged){


				// The face and bubble are chosen only on the first frame of a hit. Below 40% HP a
				// light hit uses a different face, and a heavy hit uses the same one either way.
				if(isdamagedcount==0){
					if(mikata_HP/mikata_maxHP<0.4f){
						if(damagebig==0){
							hukidasi_img.sprite=hukidasi3;
							kaogura_img.sprite=kaogura2_2;
						}else if(damagebig==1){
							hukidasi_img.sprite=hukidasi2;
							kaogura_img.sprite=kaogura2_3;
						}
					}else{
						if(damagebig==0){
							hukidasi_img.sprite=hukidasi1;
							kaogura_img.sprite=kaogura2_1;
						}else if(damagebig==1){
							hukidasi_img.sprite=hukidasi2;
							kaogura_img.sprite=kaogura2_3;
						}
					}
					hukidasi_retr.anchoredPosition=new Vector3(230,-310);
				}

				isdamagedcount+=1;

				// The damage reaction lasts 91 frames. After it the face returns to one of four HP
				// bands: above 75%, above 50%, above 25%, or lower.
				if(isdamagedcount>90){
					isdamagedcount=0;
					isdamaged=false;
					damagebig=0;
					if(mikata_HP/mikata_maxHP>0.75f){
						kaogura_img.sprite=kaogura1_1;
					}else if(mikata_HP/mikata_maxHP>0.5f){
						kaogura_img.sprite=kaogura1_2;
					}else if(mikata_HP/mikata_maxHP>0.25f){
						kaogura_img.sprite=kaogura1_3;
					}else{
						kaogura_img.sprite=kaogura1_4;
					}
					hukidasi_retr.anchoredPosition=new Vector3(230,-3310);
				}

				// A fire counter that overlaps a damage reaction still runs out, so the fire face
				// does not play after the hit face.
				if(isfired){
					isfiredcount+=1;
					if(isfiredcount>30){
						isfiredcount=0;
						isfired=false;
					}
				}

			}else if(isfired){

				if(kaogura_img.sprite!=kaogura2_1){
					kaogura_img.sprite=kaogura2_1;
				}
				if(hukidasi_img.sprite!=hukidasi5){
					hukidasi_img.sprite=hukidasi5;
				}
				if(hukidasi_retr.anchoredPosition!=new Vector2(230,-310)){
					hukidasi_retr.anchoredPosition=new Vector3(230,-310);
				}

				isfiredcount+=1;
				if(isfiredcount>30){
					isfiredcount=0;
					isfired=false;

					if(mikata_HP/mikata_maxHP>0.75f){
						kaogura_img.sprite=kaogura1_1;
					}else if(mikata_HP/mikata_maxHP>0.5f){
						kaogura_img.sprite=kaogura1_2;
					}else if(mikata_HP/mikata_maxHP>0.25f){
						kaogura_img.sprite=kaogura1_3;
					}else{
						kaogura_img.sprite=kaogura1_4;
					}
					hukidasi_retr.anchoredPosition=new Vector3(230,-3310);
				}

			}
		}

		if(sibou){
			if(sibou_count==0){
				kaogura_img.sprite=kaogura1_5;
				hukidasi_img.sprite=hukidasi4;
				hukidasi_retr.anchoredPosition=new Vector3(230,-310);
			}
			sibou_count+=1;
			// The game-over screen appears after 180 frames. A click moves on to the score scene
			// only after that.
			if(sibou_count==180){
				camera_BGMcontroler.GameoverBGMstart();
				gameover_txt_ob.SetActive(true);
				Screen.lockCursor = false;

				// This keeps the deepest floor reached as the record.
				if((int)static_number.dangeon_floor>static_number.toutatu_floor){
					static_number.toutatu_floor=(int)static_number.dangeon_floor;
				}

				static_number.tpup_boost=0;
			}

			if(sibou_count>180 && Input.GetMouseButtonDown(0)){
				Application.LoadLevel("score");
			}
		}

#if UNITY_EDITOR
		// A debug key for the editor only: 1 sets HP to 0.
		if(Input.GetKeyDown("1")){
			mikata_HP=0;
		}
#endif

		if(mikata_HP>mikata_maxHP){
			mikata_HP=mikata_maxHP;
		}
		// The sibou check makes the death sequence run only once. tuginokai=true then freezes
		// control input.
		if(mikata_HP<=0.0f && sibou==false){
			mikata_HP=0.0f;
			CapsuleCollider mi_col=mikata_rigid_ob.GetComponent<CapsuleCollider>();
			// The collider is turned off so nothing else hits the downed player.
			mi_col.enabled=false;
			mikata_anime.SetBool("down",true);
			camera_BGMcontroler.this_audio.volume=0.0f;

			this_audio.volume=swing_onryou*0.7f;
			this_audio.PlayOneShot(voice_yarare);

			static_number.tuginokai=true;

			sibou=true;
		}

		if(sibou==false){
			// Full HP draws the bar at an x scale of 5.
			mikata_HP_midori_retr.localScale=new Vector3(5.0f*mikata_HP/mikata_maxHP,0.25f,1.0f);
		}else{
			mikata_HP_midori_retr.localScale=new Vector3(0.0f,0.25f,1.0f);
		}

		// Stamina drains 0.03 per frame, so a full 1000 lasts about 33,000 frames.
		mikata_stamina-=0.03f;

		// If stamina goes above its max, it is pulled back down to the max.
		if(mikata_stamina>mikata_maxstamina){
			mikata_stamina=mikata_maxstamina;
		}
		if(mikata_stamina<=0.0f){
			mikata_stamina=0.0f;
			// With no stamina left, HP loses maxHP/10000 per frame. A full bar empties in 10,000
			// frames.
			mikata_HP-=mikata_maxHP/10000.0f;
		}

		mikata_stamina_kiiro_retr.localScale=new Vector3(5.0f*mikata_stamina/mikata_maxstamina,0.16f,1.0f);



		if(mikata_tp>=mikata_maxtp){
			mikata_tp=mikata_maxtp;
		}

		// The exact equality works because the line above clamps the gauge to the max. While full,
		// it flashes red at count 0 and pale at 25, on a 32-frame cycle.
		if(mikata_tp==mikata_maxtp){
			if(mikata_tp_count==0){
				mikata_tp_aka_img.color = new Color32(232,0,0,255);
			}
			if(mikata_tp_count==25){
				mikata_tp_aka_img.color = new Color32(255,200,200,255);
			}
			if(mikata_tp_count<=30){
				mikata_tp_count++;
			}else if(mikata_tp_count>30){
				mikata_tp_count=0;
			}
		}
		if(mikata_tp<=0.0f){
			mikata_tp=0.0f;
		}
		mikata_tp_aka_retr.localScale=new Vector3(5.0f*mikata_tp/mikata_maxtp,0.16f,1.0f);


	}





	private void joutai_henka()
	{

		if(atk_kyouka==false){
			if(mikata_atk!=mikata_atk_moto){
				mikata_atk=mikata_atk_moto;
			}
			status_atk_txt.text="atk:"+((int)(mikata_atk_moto)).ToString();





		}
		if(atk_kyouka){

			mikata_atk=mikata_atk_moto*2.0f;
			status_atk_txt.text="atk:"+((int)(mikata_atk_moto)).ToString()+" ×2";

			// A buff set with a count of 0 lasts one frame. With a positive count it ends on the
			// frame the count reaches 0.
			if(atk_kyouka_count>0){
				atk_kyouka_count--;
			}
			if(atk_kyouka_count==0){
				atk_kyouka=false;
			}
		}

		if(damage_hangen==false){
			status_hangen_txt.text="";
		}
		if(damage_hangen){
			status_hangen_txt.text="ダメージ半減！";

			if(damage_hangen_count>0){
				damage_hangen_count--;
			}
			if(damage_hangen_count==0){
				damage_hangen=false;
			}
		}

		if(HP_kaihuku==false){
			status_maxHP_txt.text="maxHP:"+((int)(mikata_maxHP)).ToString();
		}
		if(HP_kaihuku){

			// Regeneration is maxHP/6000 per frame, about 0.167 for 1000 max HP.
			mikata_HP+=0.001f*mikata_maxHP/6f;
			if(mikata_HP>mikata_maxHP){
				mikata_HP=mikata_maxHP;
			}

			status_maxHP_txt.text="maxHP:"+((int)(mikata_maxHP)).ToString()+" R";


			if(HP_kaihuku_count>0){
				HP_kaihuku_count--;
			}
			if(HP_kaihuku_count==0){
				HP_kaihuku=false;
			}
		}

		if(delay_zero==false){
			if(kouchoku_jikan!=kouchoku_jikan_moto){
				kouchoku_jikan=kouchoku_jikan_moto;
			}

			status_delay_txt.text="delay:"+(kouchoku_jikan_moto).ToString();
		}
		if(delay_zero){
			// kouchoku_jikan 0 removes the recovery delay from every window above, so atk1 can
			// chain after 14 frames.
			kouchoku_jikan=0;
			status_delay_txt.text="delay:zero!";

			if(delay_zero_count>0){
				delay_zero_count--;
			}
			if(delay_zero_count==0){
				delay_zero=false;
			}
		}

		if(message_count>0){
			message_count--;
		}
		// The info texts are cleared every frame while message_count is 0, so new text needs a
		// positive count to stay visible.
		if(message_count==0){
			jouhou_kuro_text.text="";
			jouhou_siro_text.text="";
		}

	}
	/// <summary>
	/// Call this once per Update. Extra calls would inflate the count.
	/// </summary>
	void FPS_count(){
		framecount++;
		// framecount counts Update calls within one second of real time, which gives frames per
		// second.
		if(Time.time>=nexttime){
			FPS_text.text="FPS:"+(framecount).ToString();
			framecount=0;
			nexttime = Time.time + 1f;
		}
	}

	/// <summary>
	/// The idle and run flags are cleared every frame. mikata_idou sets them again only while a key
	/// is held.
	/// </summary>
	private void animesetinteger_reset(){
		mikata_anime.SetInteger("idle",0);
		mikata_anime.SetInteger("run",0);
	}

	private void camera_kaiten(){


		//マウス操作で回転


		delta_mouseidou_x=10000f*Input.mousePosition.x/Screen.width-mouseidou_x;

		mouseidou_x=10000f*Input.mousePosition.x/Screen.width;


		delta_mouseidou_x=(int)delta_mouseidou_x/100;







		camera_muki-=10f*Input.GetAxis ("Mouse X");//カメラの向き計算
		// % keeps the sign, so camera_muki stays in (-360,360) rather than [0,360). Every use goes
		// through cos/sin or another %, so both ranges work.
		camera_muki=camera_muki%360;//カメラの向き360未満計算
		// eulerAngles.y is in [0,360), so 3600 minus it is always positive. y=90 gives mikata_muki
		// 270, which turns Unity's clockwise yaw into the counter-clockwise angle used by the
		// cos/sin positioning.
		mikata_muki=(3600f-mi_tr.eulerAngles.y)%360;//味方の向き360未満計算
		// The camera sits 4 units behind the player on the camera_muki heading and 4 units up.
		// The eulerAngles line below pitches it down 30 degrees.
		camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*4.0f,4.0f,
			mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*4.0f);
		camera_trans.eulerAngles=new Vector3(30f,-camera_muki,0);//カメラに向き代入

		houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算

	}
	/// <summary>
	/// At the start of an attack the player turns to face the held direction, relative to the
	/// camera, with no gradual turn.
	/// </summary>
	private void atk_kaiten(){

		if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f),0.0f);
		}else if(Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+45.0f),0.0f);
		}else if(!Input.GetKey("d") && Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+90.0f),0.0f);
		}else if(!Input.GetKey("d") && Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+135.0f),0.0f);
		}else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && !Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+180.0f),0.0f);
		}else if(!Input.GetKey("d") && !Input.GetKey("w") && Input.GetKey("a") && Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+225.0f),0.0f);
		}else if(!Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+270.0f),0.0f);
		}else if(Input.GetKey("d") && !Input.GetKey("w") && !Input.GetKey("a") && Input.GetKey("s")){
			mi_tr.eulerAngles=new Vector3(0.0f,-(camera_muki-90.0f+315.0f),0.0f);
		}
	}
	private void kougeki_reset(){
		kougeki_count=0;
		// A drag of 100 stops sliding while attacking. ichi_plus_reset puts it back to 10.
		mi_ri_ri.drag=100f;
		// The visible model is snapped onto the rigid body at ground level before the lunge
		// starts.
		mi_tr.position=new Vector3(mi_ri_tr.position.x,0.0f,mi_ri_tr.position.z);




		atk_flag=true;
	}
	private void kougeki_ichisettei(){
		// The rigid body moves forward along the facing by ichi_plus2 each call, and its height is
		// forced to 0.8 during the lunge.
		mi_ri_tr.position=new Vector3(mi_ri_tr.position.x+ichi_plus2*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+ichi_plus2*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f));
	}
	private void kougeki_hanteisakusei(float k_h_scalex,float k_h_scaley,float k_h_scalez,float kakudo,float kyori,
		float addforce_yoko,float addfoce_tate,float damage){
		GameObject kougeki_ob_tmp=(GameObject)Instantiate(kougeki_moto_ob,new Vector3(mi_ri_tr.position.x+kyori*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+kyori*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		Transform kougeki_tr=kougeki_ob_tmp.GetComponent<Transform>();
		kougeki_tr.eulerAngles=new Vector3(mi_ri_tr.rotation.x,-mikata_muki,mi_ri_tr.rotation.z+kakudo);
		kougeki_tr.localScale=new Vector3(k_h_scalex,k_h_scaley,k_h_scalez);

		kougeki kougeki_sc=kougeki_ob_tmp.GetComponent<kougeki>();
		kougeki_sc.destroy_flag=true;
		kougeki_sc.mikata_x=mi_ri_tr.position.x;
		kougeki_sc.mikata_z=mi_ri_tr.position.z;
		kougeki_sc.k_hit_moto_ob=hit_moto_ob;
		kougeki_sc.addforce_yoko=addforce_yoko;
		kougeki_sc.addforce_tate=addfoce_tate;
		// Every hitbox gets ±10% damage. With an attack of 100 this gives 90 to 110.
		kougeki_sc.damage=damage*Random.Range(0.9f,1.1f);

	}
	private void mikata_idou(float idou_kakudo){
		mikata_anime.SetInteger("idle",1);
		mikata_anime.SetInteger("run",1);
		// With VelocityChange the speed change is 0.1*15 = 1.5 per frame, ignoring mass.
		mi_ri_ri.AddForce(new Vector3(idou_sokudo*Mathf.Cos((camera_muki+idou_kakudo)*Mathf.PI/180.0f),0.0f,
			idou_sokudo*Mathf.Sin((camera_muki+idou_kakudo)*Mathf.PI/180.0f))*15f,ForceMode.VelocityChange);


		// The 720 offset keeps the left operand positive, because C# % keeps the sign of the
		// dividend. The result is the turn still needed, from 0 to 360. For example, camera_muki
		// 0, idou_kakudo 90 and mikata_muki 10 give (720-90+90-10)%360 = 350, which is within 12
		// of 360, so the facing snaps straight to the target.
		if((720.0f+camera_muki-90.0f+idou_kakudo-mikata_muki)%360.0f<=mikata_idou_kakusokudo ||
			360.0f-mikata_idou_kakusokudo<=(720.0f+camera_muki-90.0f+idou_kakudo-mikata_muki)%360.0f){
			

			mi_tr.eulerAngles=new Vector3(0f,-(camera_muki-90f+idou_kakudo),0f);
		}else if((720.0f+camera_muki-90.0f+idou_kakudo-mikata_muki)%360.0f>179){
			
			// Past 179 degrees the shorter way round is to raise eulerAngles.y. The turn is capped
			// at mikata_idou_kakusokudo (12) degrees per frame.
			mi_tr.eulerAngles=new Vector3(0f,mi_tr.eulerAngles.y+mikata_idou_kakusokudo,0f);
		}else{
			
			mi_tr.eulerAngles=new Vector3(0f,mi_tr.eulerAngles.y-mikata_idou_kakusokudo,0f);
		}
	}
	/// <summary>
	/// Any animation state other than idle or run counts as busy, and movement input is ignored.
	/// </summary>
	private bool mikata_kougekichuu(){
		if(mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash ("Base Layer.run") ||
			mikata_anime.GetCurrentAnimatorStateInfo(0).nameHash==Animator.StringToHash ("Base Layer.idle")){
			return false;
		}else{
			return true;
		}
	}

	private void ichi_plus_reset(){
		ichi_plus=0;
		ichi_plus2=0;
		mi_ri_ri.drag=10f;

		atk_flag=false;
	}


	private void ken_effect(int id,bool migikara,float kakudo2,float kyori,float hankei_tate,float hankei_yoko){
		GameObject ken_ob_tmp=(GameObject)Instantiate(ken_ob,new Vector3(mi_ri_tr.position.x+kyori*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+kyori*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);

		ken ken_sc=ken_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.migikara=migikara;
		if(ken_sc.migikara==false){
			ken_sc.kakudo=-mikata_muki;
		}else{
			ken_sc.kakudo=mikata_muki;
		}
		ken_sc.kakudo2=kakudo2;
		ken_sc.id=id;
		ken_sc.hankei_tate=hankei_tate;
		ken_sc.hankei_yoko=hankei_yoko;


	}
	/// <summary>
	/// This is the same as ken_effect but uses the ken2 prefab.
	/// </summary>
	private void ken_effect2(int id,bool migikara,float kakudo2,float kyori,float hankei_tate,float hankei_yoko){
		GameObject ken2_ob_tmp=(GameObject)Instantiate(ken2_ob,new Vector3(mi_ri_tr.position.x+kyori*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+kyori*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		ken ken_sc=ken2_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.migikara=migikara;
		if(ken_sc.migikara==false){
			ken_sc.kakudo=-mikata_muki;
		}else{
			ken_sc.kakudo=mikata_muki;
		}
		ken_sc.kakudo2=kakudo2;
		ken_sc.id=id;
		ken_sc.hankei_tate=hankei_tate;
		ken_sc.hankei_yoko=hankei_yoko;


	}

	private void ken_effect3(int shurui,int id,bool migikara,float kakudo2,float kyori,float hankei_tate,
		float hankei_yoko,float startwidth,float endwidth){
		GameObject ken2_ob_tmp=(GameObject)Instantiate(ken2_ob,new Vector3(mi_ri_tr.position.x+kyori*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+kyori*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		ken ken_sc=ken2_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.migikara=migikara;
		if(ken_sc.migikara==false){
			ken_sc.kakudo=-mikata_muki;
		}else{
			ken_sc.kakudo=mikata_muki;
		}
		ken_sc.kakudo2=kakudo2;
		ken_sc.id=id;
		ken_sc.hankei_tate=hankei_tate;
		ken_sc.hankei_yoko=hankei_yoko;
		ken_sc.shurui=shurui;

		TrailRenderer ken_trail=ken2_ob_tmp.GetComponent<TrailRenderer>();
		ken_trail.startWidth=startwidth;
		ken_trail.endWidth=endwidth;
	}

	/// <summary>
	/// This is the same as ken_effect3 but uses the ken prefab, so the two trail kinds can
	/// alternate at count 86.
	/// </summary>
	private void ken_effect4(int shurui,int id,bool migikara,float kakudo2,float kyori,float hankei_tate,
		float hankei_yoko,float startwidth,float endwidth){
		GameObject ken_ob_tmp=(GameObject)Instantiate(ken_ob,new Vector3(mi_ri_tr.position.x+kyori*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.8f,
			mi_ri_tr.position.z+kyori*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		ken ken_sc=ken_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.migikara=migikara;
		if(ken_sc.migikara==false){
			ken_sc.kakudo=-mikata_muki;
		}else{
			ken_sc.kakudo=mikata_muki;
		}
		ken_sc.kakudo2=kakudo2;
		ken_sc.id=id;
		ken_sc.hankei_tate=hankei_tate;
		ken_sc.hankei_yoko=hankei_yoko;
		ken_sc.shurui=shurui;

		TrailRenderer ken_trail=ken_ob_tmp.GetComponent<TrailRenderer>();
		ken_trail.startWidth=startwidth;
		ken_trail.endWidth=endwidth;
	}

	/// <summary>
	/// The C3 trails start 1.5 units behind the player, at a height of 0.5.
	/// </summary>
	private void ken_effect_c3(int id){
		GameObject ken2_ob_tmp=(GameObject)Instantiate(ken2_ob,new Vector3(mi_ri_tr.position.x-1.5f*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.5f,
			mi_ri_tr.position.z-1.5f*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		ken ken_sc=ken2_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.hankei_tate=1f;
		ken_sc.hankei_yoko=1f;
		ken_sc.shurui=1;
		ken_sc.kakudo=mikata_muki+90.0f;
		ken_sc.id=id;

		TrailRenderer ken_trail=ken2_ob_tmp.GetComponent<TrailRenderer>();
		ken_trail.startWidth=1f;
		ken_trail.endWidth=0.3f;
	}

	private void ken_effect_c5(int id){
		GameObject ken2_ob_tmp=(GameObject)Instantiate(ken2_ob,new Vector3(mi_ri_tr.position.x+1f*Mathf.Cos((mikata_muki+90.0f)*Mathf.PI/180.0f),0.5f,
			mi_ri_tr.position.z+1f*Mathf.Sin((mikata_muki+90.0f)*Mathf.PI/180.0f)),Quaternion.identity);
		ken ken_sc=ken2_ob_tmp.GetComponent<ken>();
		ken_sc.destroy_flag=true;
		ken_sc.migikara=false;
		if(ken_sc.migikara==false){
			ken_sc.kakudo=-mikata_muki;
		}else{
			ken_sc.kakudo=mikata_muki;
		}
		ken_sc.hankei_yoko=2.5f;
		ken_sc.kakudo2=0f;
		ken_sc.shurui=3;
		ken_sc.id=id;

		TrailRenderer ken_trail=ken2_ob_tmp.GetComponent<TrailRenderer>();
		ken_trail.startWidth=0.6f;
		ken_trail.endWidth=0.2f;
	}


	private void hissatu_shori(){
		// The special needs a full gauge, a living player and no special already running. The two
		// flags make sure the phases never overlap.
		if(Input.GetButtonDown("hissatu")==true && sibou==false
			&& hissatu_flag==false && hissatu_flag2==false
			&& mikata_tp>=mikata_maxtp){
			this_audio.volume=swing_onryou;
			this_audio.PlayOneShot(hissatu_1);
			mikata_anime.SetBool("hissatu",true);
			// maphyouji=true stops the movement and attack block in Update and keeps the map from
			// opening during the cutscene. Count 140 clears it and hides the map image.
			static_number.maphyouji=true;
			hissatu_flag=true;
			hissatu_count=0;

			// A mass and drag of 1000 pin the rigid body during the cutscene. Count 120 of the
			// second phase restores 1 and 10. If this is changed, both places must change together.
			mi_ri_ri.mass=1000f;
			mi_ri_ri.drag=1000f;

		}



		if(hissatu_flag){
			if(hissatu_count==0){
				// This is the per-frame step that swings the camera to mikata_muki+225 over 20
				// frames. With mikata_muki 0 and camera_muki 0 it is 225/20 = 11.25. The 3600
				// keeps the sum positive before %.
				camera_muki_kari=((3600f+mikata_muki+225f-(camera_muki))%360)/20f;

				hissatu_enchant_kari=(GameObject)Instantiate(hissatu_enchant_ob,new Vector3(mi_ri_ri.position.x,0.1f,mi_ri_ri.position.z),Quaternion.identity);
				hissatu_enchant_kari.transform.eulerAngles=new Vector3(-90f,0,0);
			}


			if(hissatu_count<=19){
				// Counts 0 to 19 add the step 20 times, reaching the target. Count 20 then snaps
				// to the exact value to absorb float drift.
				camera_muki+=camera_muki_kari;
				mi_tr.position=new Vector3(mi_ri_tr.position.x,0.0f,mi_ri_tr.position.z);
			}
			if(hissatu_count==20){
				camera_muki=mikata_muki+225f;
			}

			if(hissatu_count<=20){
				// The field of view drops by 1 per frame for 21 frames here, rises for 19 frames
				// from count 121, and is set back to 60 at count 140.
				camera_camera.fieldOfView-=1;
				// Over counts 0 to 20 the camera distance goes from 4 to 3 and the height from 4
				// to 1.4. At count 10 they are 3.5 and 2.7.
				camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*(4.0f-1f*hissatu_count/20f),
					4.0f-2.6f*hissatu_count/20f,
					mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*(4.0f-1f*hissatu_count/20f));
				camera_trans.eulerAngles=new Vector3(30f-hissatu_count,-camera_muki,0);//カメラに向き代入
				houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算
			}

			if(hissatu_count==20){
				canvas_as.volume=voice_onryou;
				canvas_as.PlayOneShot(okotta);

				// This indexes morphhelps[0] and [2], so the mikata object needs at least three
				// MMD4MecanimMorphHelper components.
				morphhelps[0].morphName="お";
				morphhelps[0].morphWeight=1.0f;
				morphhelps[2].morphName="怒り";
				morphhelps[2].morphWeight=1.0f;
			}
			if(hissatu_count==70){
				morphhelps[0].morphName="お";
				morphhelps[0].morphWeight=0.8f;
			}
			if(hissatu_count==80){
				morphhelps[0].morphName="お";
				morphhelps[0].morphWeight=1.0f;
			}
			if(hissatu_count==95){
				morphhelps[0].morphName="あ";
				morphhelps[0].morphWeight=1.0f;
			}


			if(20<hissatu_count && hissatu_count<120){
				camera_muki+=0.3f;
				camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*3.0f,
					4.0f-2.6f,
					mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*3.0f);
				camera_trans.eulerAngles=new Vector3(10f,-camera_muki,0);//カメラに向き代入
				houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算
			}

			if(hissatu_count==120){
				camera_muki=mikata_muki+255f;
				camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*3.0f,
					4.0f-2.6f,
					mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*3.0f);
				camera_trans.eulerAngles=new Vector3(10f,-camera_muki,0);//カメラに向き代入
				houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算
			}

			if(120<hissatu_count && hissatu_count<140){
				camera_camera.fieldOfView+=1;
				// 19 frames of 5.25 make about 100 degrees of orbit before the count-140 reset
				// puts the camera back behind the player.
				camera_muki+=5.25f;
				camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*(3.0f+1f*(hissatu_count-120)/20f),
					1.4f+2.6f*(hissatu_count-120)/20f,
					mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*(3.0f+1f*(hissatu_count-120)/20f));
				camera_trans.eulerAngles=new Vector3(10f+(hissatu_count-120),-camera_muki,0);//カメラに向き代入
				houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算
			}

			if(hissatu_count==140){
				camera_camera.fieldOfView=60;
				camera_muki=mikata_muki;

				camera_trans.position=new Vector3(mi_ri_tr.position.x-Mathf.Cos((camera_muki+90.0f)*Mathf.PI/180.0f)*4.0f,4.0f,
					mi_ri_tr.position.z-Mathf.Sin((camera_muki+90.0f)*Mathf.PI/180.0f)*4.0f);
				camera_trans.eulerAngles=new Vector3(30f,-camera_muki,0);//カメラに向き代入
				houi_retrans.eulerAngles=new Vector3(0f,0f,-camera_muki);//方位の向き計算
				hissatu_flag=false;
				hissatu_flag2=true;
				static_number.maphyouji=false;
				mapgazou_retr.anchoredPosition=new Vector2(0,1000);
				hissatu_count=0;
				mikata_anime.SetBool("hissatu",false);
			}
			if(hissatu_count<140){
				hissatu_count++;
			}

			// When the player dies mid-cutscene, the first phase stops without handing over to
			// hissatu_flag2, so the follow-up strikes never play.
			if(mikata_HP<=0f){
				hissatu_flag=false;
				hissatu_count=0;
			}

		}else if(hissatu_flag2){
			// The hissatu2 animation flag is raised 4 frames into the second phase, while the
			// first strike at count 0 fires at once.
			if(hissatu_count2==4){
				mikata_anime.SetBool("hissatu2",true);
			}


			if(hissatu_count2==0){
				ken_effect3(2,0,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,1,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,2,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,3,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,4,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,5,false,-15f,1f,3f,3f,1.0f,0.3f);
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);

				kougeki_hanteisakusei(7f,0.5f,7f,15f,2f,1.5f,2.0f,mikata_atk*2.0f);
			}
			if(hissatu_count2==20){
				ken_effect3(2,0,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,1,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,2,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,3,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,4,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,5,true,-15f,1f,3f,3f,1.0f,0.3f);
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);

				kougeki_hanteisakusei(7f,0.5f,7f,-15f,2f,1.5f,2.0f,mikata_atk*2.0f);
			}
			if(hissatu_count2==40){
				ken_effect3(2,0,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,1,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,2,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,3,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,4,false,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,5,false,-15f,1f,3f,3f,1.0f,0.3f);
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);

				kougeki_hanteisakusei(7f,0.5f,7f,15f,2f,1.5f,2.0f,mikata_atk*2.0f);
			}
			if(hissatu_count2==60){
				ken_effect3(2,0,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,1,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,2,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,3,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,4,true,-15f,1f,3f,3f,1.0f,0.3f);
				ken_effect3(2,5,true,-15f,1f,3f,3f,1.0f,0.3f);
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);

				kougeki_hanteisakusei(7f,0.5f,7f,-15f,2f,1.5f,2.0f,mikata_atk*2.0f);
			}

			if(hissatu_count2==72){
				ken_effect4(2,0,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,1,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,2,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,3,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,4,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,5,false,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);

				kougeki_hanteisakusei(5.5f,0.5f,5.5f,15f,2f,1f,2.0f,mikata_atk*1.5f);
			}
			if(hissatu_count2==78){
				ken_effect4(2,0,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,1,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,2,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,3,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,4,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);
				ken_effect4(2,5,true,-15f,1f,2.3f,2.3f,0.8f,0.2f);

				kougeki_hanteisakusei(5.5f,0.5f,5.5f,-15f,2f,1f,2.0f,mikata_atk*1.5f);
			}

			if(hissatu_count2==85){
				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(hissatu_2);
			}

			if(hissatu_count2==86){
				ken_effect3(2,0,false,0f,2f,4f,4f,1.5f,0.5f);
				ken_effect4(2,1,false,0f,2f,4f,4f,1.5f,0.5f);
				ken_effect3(2,2,false,0f,2f,4f,4f,1.5f,0.5f);
				ken_effect4(2,3,false,0f,2f,4f,4f,1.5f,0.5f);
				ken_effect3(2,4,false,0f,2f,4f,4f,1.5f,0.5f);
				ken_effect4(2,5,false,0f,2f,4f,4f,1.5f,0.5f);

				kougeki_hanteisakusei(9f,0.5f,9f,0f,2f,20f,5.0f,mikata_atk*3.0f);

				this_audio.volume=swing_onryou;
				this_audio.PlayOneShot(swing_long);
			}






			hissatu_count2++;

			if(hissatu_count2==120){
				mikata_anime.SetBool("hissatu3",true);

				mi_ri_ri.mass=1f;
				mi_ri_ri.drag=10f;

				// The gauge is emptied only at count 120, near the end of the follow-up. It stays
				// full and flashing for the whole special.
				mikata_tp=0;
				mikata_tp_aka_img.color = new Color32(232,0,0,255);
			}

			// The enchant effect spawned at hissatu_count 0 is destroyed here, after 136 frames of
			// the second phase.
			if(hissatu_count2>135){
				Destroy(hissatu_enchant_kari);
				hissatu_flag2=false;
				mikata_anime.SetBool("hissatu3",false);
				mikata_anime.SetBool("hissatu2",false);
				hissatu_count2=0;
			}
		}

	}

}
