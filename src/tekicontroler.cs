/*
 * Runs one enemy on a dungeon floor. Start scales its HP and attack by static_number.dangeon_floor
 * and teki_shurui, looks up the effect templates its type needs, and builds a screen-space HP bar.
 * Each Update then turns the enemy toward the object found as mikata_rigid and runs the behaviour
 * for its type: timed bullet volleys (1, 5, 101, 105), a step machine of approach, wind-up, strike
 * and cooldown (2, 3, 4, 6 and their 1xx forms), or a per-frame change to gamecontroler_sc stats
 * while in range (7, 8, 107, 108). The counter tama_hassha_count and the phase field step are
 * shared by every timer, and isdameged is only ever cleared here. Once dead, the enemy adds score
 * once, grants one random reward if its type is above 100, and 90 frames later leaves an explosion
 * and removes itself and its HP bar.
 */
using UnityEngine;

public class tekicontroler : MonoBehaviour {
	/// <summary>
	/// Scene objects found by name in Start, plus the instances this enemy creates. The *_kari
	/// fields hold the most recent spawned effect or hitbox, so later steps and the death code can
	/// move or destroy it.
	/// </summary>
	private GameObject tama_clone, mikata_ob, HPBar_ob, HPBar_midori_ob, canvas_ob, camera_ob, explosion, HP_ob, teki_HP_folder_ob, etc_ob, Lightning_Spark_ob, Lightning_Spark_kari, hantei_kari, Lightning_mini_ob, Li_spa_mini_kari, fire_spray_kari;
	private Camera camera_camera;
	/// <summary>
	/// Transforms cached once in Start so Update does not call GetComponent every frame.
	/// </summary>
	private Transform mikata_tr,this_tr,camera_tr,HPBar_ob_tr,HPBar_midori_ob_tr,teki_HP_folder_tr,etc_tr,fire_spray_kari_tr,hantei_kari_tr;
	private RectTransform HPBar_ob_retr,HPBar_midori_ob_retr;
	/// <summary>
	/// Working values for each frame: distances to the camera and to mikata_tr, the unit x/z
	/// direction to mikata_tr (cos_kakudo, sin_kakudo), the target angle and current facing
	/// teki_muki in degrees, and the strike and flame points recorded at the end of a wind-up.
	/// Because those points are recorded then, an attack lands where the target stood at that
	/// moment.
	/// </summary>
	private float camera_tono_kyori,mikata_tono_kyori,this_mikata_x,this_mikata_z,
	cos_kakudo,sin_kakudo,teki_mikata_kakudo,teki_muki,teki_mikata_kyori_kari,
	Lightning_x,Lightning_y,Lightning_z,fire_x,fire_y,fire_z,fire_muki,idousokudo;
	/// <summary>
	/// Screen position of the enemy, from WorldToScreenPoint; a z of zero or less means the enemy
	/// is not in front of the camera.
	/// </summary>
	private Vector3 thistoscreen;
	/// <summary>
	/// Selects the behaviour. Values 1–8 and 101–108 are handled, and each 1xx type gets 4× base
	/// HP, 3× score and a reward on death. For any other value, HP falls back to the 300-based
	/// default, attack is still scaled, and no behaviour branch in Update runs.
	/// </summary>
	public int teki_shurui;
	/// <summary>
	/// tama_hassha_count counts Update calls (frames) for whichever timer is active: fire interval,
	/// wind-up, strike delay, flame duration or cooldown. Every step change resets it to 0.
	/// takaitokoro counts consecutive frames spent between heights 2 and 5, and death_count counts
	/// frames since death_flag was set.
	/// </summary>
	int tama_hassha_timing = 120,tama_hassha_count,kasoku,death_count,takaitokoro;
	/// <summary>
	/// Phase of the step machine: 0 turns, approaches and winds up; 1 waits and then strikes; 2 is
	/// the cooldown, or the flame duration for types 3 and 103.
	/// </summary>
	public int step;
	/// <summary>
	/// These defaults are replaced in Start by values derived from the floor number and type.
	/// </summary>
	public float teki_maxHP = 1000f,teki_HP = 1000f,teki_atk = 100f;
	/// <summary>
	/// screen_hosei_x and screen_hosei_y are the screen size relative to 1024×768 and are
	/// recomputed every Update. kaiten_sokudo is the turn step in degrees per frame.
	/// </summary>
	float screen_hosei_x = 1f,screen_hosei_y = 1f,kaiten_sokudo = 2f;
	/// <summary>
	/// death_flag is public, so it can be set from outside as well as by the two death checks in
	/// Update. isdameged is read and cleared by the handlers for types 1–5 and 101–105.
	/// </summary>
	public bool death_flag,isdameged;
	int effect_hyouji_count;
	/// <summary>
	/// Caches scene references, builds the HP bar, and derives HP, attack, timers and speed from
	/// the floor number and type. Update relies on all of these fields being set, so Start must
	/// finish first.
	/// </summary>
	void Start () {
		mikata_ob = GameObject.Find ("mikata_rigid");
		canvas_ob = GameObject.Find ("Canvas");
		camera_ob = GameObject.Find ("camera");
		HP_ob = GameObject.Find ("HP_moto");
		teki_HP_folder_ob = GameObject.Find ("teki_HP_folder");
		etc_ob = GameObject.Find ("etc");
		this_tr = GetComponent <Transform> ();
		mikata_tr = mikata_ob.GetComponent<Transform> ();
		camera_camera = camera_ob.GetComponent<Camera> ();
		camera_tr = camera_ob.GetComponent<Transform> ();
		etc_tr = etc_ob.transform;
		teki_HP_folder_tr = teki_HP_folder_ob.transform;
		// Each enemy gets its own copy of the HP_moto template, parented under teki_HP_folder
		// rather than under the enemy. Its child HP_midori is the fill whose x scale Update sets
		// to the HP ratio.
		HPBar_ob = Instantiate (HP_ob) as GameObject;
		HPBar_ob_tr = HPBar_ob.GetComponent<Transform>();
		HPBar_ob_tr.SetParent(teki_HP_folder_tr);
		HPBar_ob_retr = HPBar_ob.GetComponent<RectTransform> ();
		HPBar_midori_ob_tr = HPBar_ob_tr.FindChild ("HP_midori");
		HPBar_midori_ob = HPBar_midori_ob_tr.gameObject;
		HPBar_midori_ob_retr = HPBar_midori_ob.GetComponent<RectTransform>();

		// Sets a random starting yaw. Types 5 and 105 spin from their current eulerAngles.y, so
		// this fixes the direction of their first volley. Other types replace the yaw once they
		// start turning toward mikata_tr.
		this_tr.eulerAngles = new Vector3(0f,Random.Range(0f,359f),0f);

		// Max HP is a per-type base plus 200 for each floor above 1, and the 1xx types multiply
		// the base by 4. For example, on floor 3, type 2 gets 360 + 400 = 760 and type 102 gets
		// 1440 + 400 = 1840.
		teki_maxHP = 300f + (static_number.dangeon_floor - 1f) * 200f;
		if(teki_shurui == 1){
			teki_maxHP = 300f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 2){
			teki_maxHP = 360f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 3){
			teki_maxHP = 330f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 4){
			teki_maxHP = 240f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 5){
			teki_maxHP = 180f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 6){
			teki_maxHP = 900f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 7){
			teki_maxHP = 900f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 8){
			teki_maxHP = 600f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 101){
			teki_maxHP = 300f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 102){
			teki_maxHP = 360f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 103){
			teki_maxHP = 330f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 104){
			teki_maxHP = 240f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 105){
			teki_maxHP = 180f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 106){
			teki_maxHP = 900f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 107){
			teki_maxHP = 900f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}else if(teki_shurui == 108){
			teki_maxHP = 600f * 4f + (static_number.dangeon_floor - 1f) * 200f;
		}

		// Every enemy starts at full HP; the HP bar ratio is teki_HP / teki_maxHP.
		teki_HP = teki_maxHP;

		// Attack grows linearly up to floor 5 and quadratically after that. Floor 3 gives 140,
		// floor 5 gives 180, floor 6 gives 100 + 25·4 = 200, and floor 7 gives 244.
		if(static_number.dangeon_floor <= 5f){
			teki_atk = 100f + (static_number.dangeon_floor - 1f) * 20f;
		}else{
			teki_atk = 100f + Mathf.Pow(static_number.dangeon_floor - 1f,2f) * 4f;
		}

		// The integer Random.Range excludes its upper bound, so the count starts between 0 and
		// 180. Type 1 enemies spawned together therefore reach their fire threshold at different
		// times.
		if(teki_shurui == 1 || teki_shurui == 101){
			tama_hassha_count = Random.Range(0, 181);
		}

		// Finds the strike effect template and the small wind-up effect by name. Movement speed
		// grows by 1/30 per floor: on floor 6 it is 0.04 × 1.2 = 0.048 units per frame.
		if(teki_shurui == 2 || teki_shurui == 102){
			Lightning_Spark_ob = GameObject.Find ("Lightning Spark_moto");
			Lightning_mini_ob = GameObject.Find ("Lightning_mini_moto");
			idousokudo = 0.04f * (1f + static_number.dangeon_floor / 30f);
		}

		if(teki_shurui == 3 || teki_shurui == 103){
			idousokudo = 0.03f * (1f + static_number.dangeon_floor / 30f);
		}

		if(teki_shurui == 4 || teki_shurui == 104){
			idousokudo = 0.02f * (1f + static_number.dangeon_floor / 30f);
			// Type 4 uses the template found as holy_blast for its strike; it has no wind-up
			// effect.
			Lightning_Spark_ob = GameObject.Find ("holy_blast");
		}

		if(teki_shurui == 6 || teki_shurui == 106){
			Lightning_Spark_ob = GameObject.Find ("explosion_b_moto");
			Lightning_mini_ob = GameObject.Find ("Lightning_mini_moto");
			idousokudo = 0.04f * (1f + static_number.dangeon_floor / 30f);
		}

		// Types 7 and 107 create one darkmist effect at height 2 as a child of the enemy. For type
		// 7, Update puts it back at height 2 every frame the player is in range.
		if(teki_shurui == 7 || teki_shurui == 107){
			Lightning_Spark_ob = GameObject.Find ("darkmist_b_moto");
			fire_spray_kari = Instantiate(Lightning_Spark_ob, new Vector3(this_tr.position.x,2f,this_tr.position.z), Quaternion.identity) as GameObject;
			fire_spray_kari_tr = fire_spray_kari.transform;
			fire_spray_kari_tr.SetParent(this_tr);
		}

		// Types 8 and 108 create one holy_shine effect at height 7, pitched 90° about x and
		// parented to the enemy.
		if(teki_shurui == 8 || teki_shurui == 108){
			Lightning_Spark_ob = GameObject.Find ("holy_shine_moto");
			fire_spray_kari = Instantiate(Lightning_Spark_ob, new Vector3(this_tr.position.x,7f,this_tr.position.z), Quaternion.identity) as GameObject;
			fire_spray_kari_tr = fire_spray_kari.transform;
			fire_spray_kari_tr.eulerAngles = new Vector3(90f,0f,0f);
			fire_spray_kari_tr.SetParent(this_tr);
		}

	}
	/// <summary>
	/// Each frame, in this order: computes camera distance and screen scaling, runs AI and death
	/// handling when the game is not paused, then places the HP bar. The HP bar code sits outside
	/// the pause check, so the bar keeps following the enemy while tuginokai or maphyouji is set.
	/// </summary>
	void Update () {

		// Full 3D distance to the camera; it is used only to size and offset the HP bar.
		camera_tono_kyori = o_distance(camera_tr.position.x - this_tr.position.x,camera_tr.position.y - this_tr.position.y,camera_tr.position.z - this_tr.position.z);

		// Ratios to a 1024×768 reference. A 1920×1080 screen gives 1.875 and 1.40625.
		screen_hosei_x = static_number.screen_size_x / 1024f;
		screen_hosei_y = static_number.screen_size_y / 768f;


		// All enemy logic pauses while tuginokai or maphyouji is true. An enemy at x or z of zero
		// or less skips AI, the height check and death handling entirely.
		if(static_number.tuginokai == false && static_number.maphyouji == false){
			if(0f < this_tr.position.x){
				if(0f < this_tr.position.z){
					// AI runs only while HP is positive. A dead enemy still reaches the death
					// handling below this block.
					if(0f < teki_HP){


						// Vector to mikata_tr on the ground plane; the height difference is
						// ignored.
						this_mikata_x = mikata_tr.position.x - this_tr.position.x;
						this_mikata_z = mikata_tr.position.z - this_tr.position.z;

						mikata_tono_kyori = Mathf.Sqrt(Mathf.Pow(this_mikata_x,2f) + Mathf.Pow(this_mikata_z,2f));

						// Unit direction to the target. With the target 3 along x and 4 along z,
						// the distance is 5, cos_kakudo is 0.6 and sin_kakudo is 0.8.
						cos_kakudo = this_mikata_x / mikata_tono_kyori;
						sin_kakudo = this_mikata_z / mikata_tono_kyori;

						// Behaviour runs only near the ground (y < 2) and within 20 units of the
						// target. Outside that, the enemy stands still and every counter keeps its
						// value.
						if(this_tr.position.y < 2f){
							if(mikata_tono_kyori < 20f){
								// Type 1 turns toward the target and fires one bullet each time
								// its counter reaches the interval. The counter advances whether
								// or not the enemy is facing the target yet.
								if(teki_shurui == 1){
									tama_hassha_count ++;

									// Acos only covers the upper half-circle, so a negative sin
									// flips the sign. The code uses the raj_kak result as degrees
									// in the range -180 to 180. Direction (0.6, 0.8) gives about
									// 53.13; with z = -4 it would be -53.13.
									if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
									}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

									// Snaps to the target if within kaiten_sokudo + 1 (3°) either
									// way round the circle. Otherwise it turns 2° the short way.
									// For target 90 and facing 10, (90 - 10 + 720) % 360 = 80 <
									// 180, so facing becomes 12. For target -90 and facing 10, the
									// value is 260, so facing becomes 8.
									if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
										teki_muki = teki_mikata_kakudo;
									}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
										teki_muki = (teki_muki + kaiten_sokudo) % 360f;
									}else{
										teki_muki = (teki_muki - kaiten_sokudo) % 360f;
									}
									// Yaw is the negated angle. This makes increasing teki_muki,
									// which moves the direction (cos, sin) from +x toward +z, turn
									// the transform the same way under Unity's clockwise-positive
									// y rotation.
									this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);
									// Interval is max(75, 360 - 60·floor): 300 frames on floor 1,
									// 180 on floor 3 and 75 from floor 5 up.
									if(tama_hassha_count >= Mathf.Max(75f,360f - static_number.dangeon_floor * 60f)){
										tama_hassha_count = 0;
										tama_clone = Instantiate(gameobject_find.tama_ob) as GameObject;
										Transform tama_clone_tr = tama_clone.transform;
										tama_clone_tr.SetParent(etc_tr);
										// The bullet spawns half a unit ahead along teki_muki at
										// height 0.4, under etc, and gets the same yaw and the
										// matching direction vector.
										tama_clone_tr.position = new Vector3(this_tr.position.x + Mathf.Cos(static_number.kak_raji(teki_muki))/2f,0.4f,this_tr.position.z + Mathf.Sin (static_number.kak_raji(teki_muki))/2f);
										tama_clone_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);
										tamacontroler tamacontroler_scripts = tama_clone.GetComponent <tamacontroler>();
										tamacontroler_scripts.tama_sokudo = 5f;
										// Damage is 40–60% of teki_atk; with teki_atk 140 that is
										// 56 to 84.
										tamacontroler_scripts.tama_damage = teki_atk * Random.Range(0.4f,0.6f);
										tamacontroler_scripts.kougeki_Vector_x = Mathf.Cos (static_number.kak_raji(teki_muki));
										tamacontroler_scripts.kougeki_Vector_z = Mathf.Sin (static_number.kak_raji(teki_muki));
									}

									// A hit restarts the fire interval, so repeated hits keep
									// delaying the next shot.
									if(isdameged){
										tama_hassha_count = 0;
										step = 0;
										isdameged = false;
									}

								}

								// Type 2 turns toward the target, walks up until within 3 units,
								// winds up, then drops a lightning strike on the recorded spot.
								if(teki_shurui == 2){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										// Only when aligned within 1° does the enemy approach or
										// wind up; otherwise this frame is spent turning.
										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											
											// Inside 3 units the wind-up counts. Outside, the
											// enemy steps forward by idousokudo and the count
											// resets, so a wind-up needs an unbroken stay in
											// range.
											if(mikata_tono_kyori < 3f){
												tama_hassha_count ++;
												// Wind-up is max(30, 90 - 12·floor): 66 frames on
												// floor 2 and 30 from floor 5 up.
												if(tama_hassha_count > Mathf.Max(30f,90 - static_number.dangeon_floor * 12f)){
													tama_hassha_count = 0;

													// The small wind-up effect sits 0.8 ahead and 0.8
													// up. It is handed to easy_shori with destroy_flag
													// set and destroy_timing 300, and this class never
													// destroys it itself.
													Li_spa_mini_kari = Instantiate(Lightning_mini_ob, new Vector3(this_tr.position.x + 0.8f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y + 0.8f,this_tr.position.z +  0.8f * Mathf.Sin(static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													easy_shori easy_shori_scripts = Li_spa_mini_kari.GetComponent<easy_shori>();
													easy_shori_scripts.destroy_flag = true;
													easy_shori_scripts.destroy_timing = 300;
													// Records the strike point at the current target
													// distance along the facing. Since the enemy is
													// aligned within 1°, that is where the target stands
													// now; the strike lands there even if the target
													// later moves.
													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = 0.5f;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));

													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										// Strike delay is max(60, 120 - 24·floor): 96 frames on
										// floor 1 and 60 from floor 3 up.
										if(tama_hassha_count < Mathf.Max(60f,120f - static_number.dangeon_floor * 24f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											// The damage area is a hantei_ob copy scaled 1.5 × 0.5
											// × 1.5 with teki_kougeki shurui 1. Its attack is 1.5
											// × teki_atk × 0.8–1.2, and easy_shori gets
											// destroy_timing 10.
											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											hantei_kari_tr.localScale = new Vector3(1.5f,0.5f,1.5f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 1.5f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 10;

											step = 2;
										}
									}else if(step == 2){
										// 30-frame cooldown, then back to turning and approaching.
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									// A hit during step 0 only restarts the wind-up count. A hit
									// during a strike or cooldown leaves it running. The flag is
									// cleared either way.
									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 3 approaches to 3 units, then shows a flame effect for 60
								// frames before its damage area appears. The area stays for 180
								// frames and follows the enemy.
								if(teki_shurui == 3){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){


											if(mikata_tono_kyori < 3f){
												tama_hassha_count ++;
												if(tama_hassha_count > Mathf.Max(30f,90f - static_number.dangeon_floor * 12f)){
													tama_hassha_count = 0;
													// Removes any flame and hitbox left from a previous
													// cycle before making new ones.
													if(fire_spray_kari != null){Destroy (fire_spray_kari);}
													if(hantei_kari != null){Destroy (hantei_kari);}

													// The flame effect spawns 0.1 ahead at ground level
													// with the enemy's yaw. It is parented so it moves
													// and turns with the enemy.
													fire_spray_kari = Instantiate(gameobject_find.fire_spray_ob, new Vector3(this_tr.position.x + 0.1f * Mathf.Cos(static_number.kak_raji(teki_muki)),0f,this_tr.position.z + 0.1f * Mathf.Sin (static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													fire_spray_kari_tr = fire_spray_kari.transform;
													fire_spray_kari_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y,0f);
													fire_spray_kari_tr.SetParent(this_tr);


													// Fire point 2.5 ahead at height 0.4, with the yaw
													// at this moment; step 1 uses these values when it
													// creates the damage area.
													fire_x = this_tr.position.x + 2.5f * Mathf.Cos(static_number.kak_raji(teki_muki));
													fire_y = 0.4f;
													fire_z = this_tr.position.z + 2.5f * Mathf.Sin (static_number.kak_raji(teki_muki));
													fire_muki = this_tr.eulerAngles.y;
													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										// Fixed 60-frame delay between the flame appearing and the
										// damage area being created.
										if(tama_hassha_count < 60){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(fire_x,fire_y,fire_z), Quaternion.identity) as GameObject;
											hantei_kari_tr = hantei_kari.transform;
											// A long, narrow area (4 on x, 0.7 on z) with
											// teki_kougeki shurui 2. Its attack is teki_atk ×
											// 0.8–1.2 / 100, so with teki_atk 140 it is 1.12 to
											// 1.68.
											hantei_kari_tr.localScale = new Vector3(4f,0.5f,0.7f);
											hantei_kari_tr.eulerAngles = new Vector3(0f,fire_muki,0f);
											hantei_kari_tr.SetParent(this_tr);

											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 2;
											teki_kougeki_scripts.atk = teki_atk * Random.Range(0.8f,1.2f) / 100f;
											step = 2;
										}
									}else if(step == 2){
										// The damage area lasts 180 frames; then the flame and
										// area are destroyed and the cycle restarts at step 0.
										if(tama_hassha_count < 180){
											tama_hassha_count ++;
										}else{
											if(fire_spray_kari != null){Destroy (fire_spray_kari);}
											if(hantei_kari != null){Destroy (hantei_kari);}
											tama_hassha_count = 0;
											step = 0;
										}
									}else if(step == 3){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									if(fire_spray_kari != null){
									}

									// While the area exists, it is placed every frame 2.5 ahead
									// along the current teki_muki, 0.1 below the enemy, with the
									// enemy's current yaw.
									if(hantei_kari != null){
										hantei_kari_tr.position = new Vector3(this_tr.position.x + 2.5f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y - 0.1f,this_tr.position.z + 2.5f * Mathf.Sin(static_number.kak_raji(teki_muki)));
										hantei_kari_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y,0f);
									}


									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 4 attacks from up to 8 units. It has no wind-up effect, and
								// its strike point uses the enemy's own height.
								if(teki_shurui == 4){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){


											if(mikata_tono_kyori < 8f){
												tama_hassha_count ++;
												// Wind-up is max(60, 120 - 12·floor): 84 frames on
												// floor 3 and 60 from floor 5 up. Step 1 waits the
												// same number again.
												if(tama_hassha_count > Mathf.Max(60f,120f - static_number.dangeon_floor * 12f)){
													tama_hassha_count = 0;
													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = this_tr.position.y;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));


													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										if(tama_hassha_count < Mathf.Max(60f,120f - static_number.dangeon_floor * 12f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											// A small area (1 × 0.5 × 1) with attack 0.7 ×
											// teki_atk × 0.8–1.2, and easy_shori gets
											// destroy_timing 4.
											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											hantei_kari_tr.localScale = new Vector3(1f,0.5f,1f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 0.7f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 4;

											step = 2;
										}
									}else if(step == 2){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 5 ignores the target's direction. It spins 1° per frame
								// until 20 frames before its interval, holds still for those 20,
								// then fires a volley.
								if(teki_shurui == 5){
									tama_hassha_count ++;
									// Interval is max(120, 520 - 80·floor). On floor 1 that is
									// 440, so the enemy spins through frame 420 and fires at 440.
									if(tama_hassha_count <= Mathf.Max(120f,520f - static_number.dangeon_floor * 80f) - 20f){
										this_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y + 1f,0f);
									}

									// Derives teki_muki from the yaw (the inverse of the negation
									// used for turning types), so bullets leave along the current
									// facing.
									teki_muki = -this_tr.eulerAngles.y;
									if(tama_hassha_count >= Mathf.Max(120f,520f - static_number.dangeon_floor * 80f)){
										tama_hassha_count = 0;
										// Seven bullets at offsets -135° to +135° in 45° steps,
										// which leaves a 90° gap directly behind the enemy.
										for(int i = -3;i < 4;i++){
											float kaiten_hosei = 45f;

											tama_clone = Instantiate(gameobject_find.tama_ob) as GameObject;
											Transform tama_clone_tr = tama_clone.transform;
											tama_clone_tr.SetParent(etc_tr);
											tama_clone_tr.position = new Vector3(this_tr.position.x + Mathf.Cos(static_number.kak_raji(teki_muki + kaiten_hosei*i))/2f,0.4f,this_tr.position.z + Mathf.Sin (static_number.kak_raji(teki_muki + kaiten_hosei*i))/2f);
											tama_clone_tr.eulerAngles = new Vector3(0f,-teki_muki  -kaiten_hosei*i,0f);
											tamacontroler tamacontroler_scripts = tama_clone.GetComponent <tamacontroler>();
											tamacontroler_scripts.tama_sokudo = 5f;
											tamacontroler_scripts.tama_damage = teki_atk * Random.Range(0.4f,0.6f);
											tamacontroler_scripts.kougeki_Vector_x = Mathf.Cos (static_number.kak_raji(teki_muki + kaiten_hosei*i));
											tamacontroler_scripts.kougeki_Vector_z = Mathf.Sin (static_number.kak_raji(teki_muki  +kaiten_hosei*i));

										}
									}

									if(isdameged){
										tama_hassha_count = 0;
										step = 0;
										isdameged = false;
									}

								}

								// Type 6 turns at half rate (1° per frame), attacks from 5 units,
								// and its strike covers a wider area with more damage.
								if(teki_shurui == 6){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo/2f) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo/2f) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){

											if(mikata_tono_kyori < 5f){
												tama_hassha_count ++;
												// Wind-up is max(30, 90 - 12·floor): 78 frames on
												// floor 1 and 30 from floor 5 up.
												if(tama_hassha_count > Mathf.Max(30f,90f - static_number.dangeon_floor * 12f)){
													tama_hassha_count = 0;

													// The wind-up effect sits 1.5 ahead and 1.5 up,
													// further out than type 2's.
													Li_spa_mini_kari = Instantiate(Lightning_mini_ob, new Vector3(this_tr.position.x + 1.5f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y + 1.5f,this_tr.position.z +  1.5f * Mathf.Sin(static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													easy_shori easy_shori_scripts = Li_spa_mini_kari.GetComponent<easy_shori>();
													easy_shori_scripts.destroy_flag = true;
													easy_shori_scripts.destroy_timing = 300;

													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = 0.5f;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));

													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										// Strike delay is max(90, 180 - 16·floor): 132 frames on
										// floor 3, reaching the floor of 90 from floor 6 up.
										if(tama_hassha_count < Mathf.Max(90f,180f - static_number.dangeon_floor * 16f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											// Area 3.5 × 0.5 × 3.5 with attack 2 × teki_atk ×
											// 0.8–1.2.
											hantei_kari_tr.localScale = new Vector3(3.5f,0.5f,3.5f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 2f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 10;
											step = 2;
										}
									}else if(step == 2){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}
								}

								// Each frame within 20 units, type 7 keeps its effect at height 2
								// and lowers mikata_HP. The loss is linear in the floor up to 5
								// and quadratic after that. On floor 3 it is 0.05 × 1.4 = 0.07 per
								// frame, on floor 7 it is 0.05 × 2.44 = 0.122, and it is halved
								// while damage_hangen is true.
								if(teki_shurui == 7 && mikata_tono_kyori < 20f){
									fire_spray_kari_tr.position = new Vector3(this_tr.position.x,2f,this_tr.position.z);
									if(static_number.dangeon_floor <= 5f){
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.05f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.05f * (1f + 0.2f * (static_number.dangeon_floor - 1f))/2f;
										}
									}else{
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.05f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.05f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f))/2f;
										}
									}
								}

								// Each frame within 10 units, type 8 raises mikata_HP by
								// mikata_maxHP / 1300 × 0.03 × the floor factor and lowers
								// mikata_stamina by 0.03 × the same factor. damage_hangen halves
								// only the stamina loss. On floor 1 with mikata_maxHP 1300, that
								// is +0.03 HP and -0.03 stamina per frame.
								if(teki_shurui == 8 && mikata_tono_kyori < 10f){
									fire_spray_kari_tr.position = new Vector3(this_tr.position.x,7f,this_tr.position.z);
									if(static_number.dangeon_floor <= 5f){
										gameobject_find.gamecontroler_sc.mikata_HP += gameobject_find.gamecontroler_sc.mikata_maxHP/1300f * 0.03f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.03f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.03f * (1f + 0.2f * (static_number.dangeon_floor - 1f))/2f;
										}
									}else{
										gameobject_find.gamecontroler_sc.mikata_HP += gameobject_find.gamecontroler_sc.mikata_maxHP/1300f * 0.03f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.03f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.03f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f))/2f;
										}
									}
								}

								// Type 101 is type 1 with a 4° turn step and interval max(30, 180
								// - 30·floor): 120 frames on floor 2 and 30 from floor 5 up.
								if(teki_shurui == 101){
									tama_hassha_count ++;

									if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
									}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

									if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
										teki_muki = teki_mikata_kakudo;
									}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
										teki_muki = (teki_muki + 2 * kaiten_sokudo) % 360f;
									}else{
										teki_muki = (teki_muki - 2 * kaiten_sokudo) % 360f;
									}
									this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

									if(tama_hassha_count >= Mathf.Max(30f,180f - static_number.dangeon_floor * 30f)){
										tama_hassha_count = 0;
										tama_clone = Instantiate(gameobject_find.tama_ob) as GameObject;
										Transform tama_clone_tr = tama_clone.transform;
										tama_clone_tr.SetParent(etc_tr);
										tama_clone_tr.position = new Vector3(this_tr.position.x + Mathf.Cos(static_number.kak_raji(teki_muki))/2f,0.4f,this_tr.position.z + Mathf.Sin (static_number.kak_raji(teki_muki))/2f);
										tama_clone_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);
										tamacontroler tamacontroler_scripts = tama_clone.GetComponent <tamacontroler>();
										tamacontroler_scripts.tama_sokudo = 5f;
										tamacontroler_scripts.tama_damage = teki_atk * Random.Range(0.4f,0.6f);
										tamacontroler_scripts.kougeki_Vector_x = Mathf.Cos (static_number.kak_raji(teki_muki));
										tamacontroler_scripts.kougeki_Vector_z = Mathf.Sin (static_number.kak_raji(teki_muki));
									}


									if(isdameged){
										tama_hassha_count = 0;
										step = 0;
										isdameged = false;
									}

								}

								// Type 102 is type 2 with a doubled turn step and walking speed
								// and shorter timers.
								if(teki_shurui == 102){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										// The snap window widens to 2·kaiten_sokudo + 1 = 5° to
										// match the 4° turn step.
										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 2 * kaiten_sokudo + 1f || 360f - 2 * kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + 2 * kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - 2 * kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){


											if(mikata_tono_kyori < 3f){
												tama_hassha_count ++;
												// Wind-up is max(15, 45 - 6·floor): 33 frames on
												// floor 2 and 15 from floor 5 up.
												if(tama_hassha_count > Mathf.Max(15f,45f - static_number.dangeon_floor * 6f)){
													tama_hassha_count = 0;

													Li_spa_mini_kari = Instantiate(Lightning_mini_ob, new Vector3(this_tr.position.x + 0.8f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y + 0.8f,this_tr.position.z +  0.8f * Mathf.Sin(static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													easy_shori easy_shori_scripts = Li_spa_mini_kari.GetComponent<easy_shori>();
													easy_shori_scripts.destroy_flag = true;
													easy_shori_scripts.destroy_timing = 300;
													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = 0.5f;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));

													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + 2 * idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + 2 * idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										// Strike delay is max(30, 90 - 12·floor): 66 frames on
										// floor 2 and 30 from floor 5 up.
										if(tama_hassha_count < Mathf.Max(30f,90f - static_number.dangeon_floor * 12f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											hantei_kari_tr.localScale = new Vector3(1.5f,0.5f,1.5f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 1.5f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 10;

											step = 2;
										}
									}else if(step == 2){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 103 is type 3 with a shorter wind-up and double walking
								// speed. During the flame it also keeps turning and creeping
								// toward the target.
								if(teki_shurui == 103){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){


											if(mikata_tono_kyori < 3f){
												tama_hassha_count ++;
												// Wind-up is max(15, 45 - 6·floor): 39 frames on
												// floor 1 and 15 from floor 5 up.
												if(tama_hassha_count > Mathf.Max(15f,45f - static_number.dangeon_floor * 6f)){
													tama_hassha_count = 0;
													if(fire_spray_kari != null){Destroy (fire_spray_kari);}
													if(hantei_kari != null){Destroy (hantei_kari);}

													fire_spray_kari = Instantiate(gameobject_find.fire_spray_ob, new Vector3(this_tr.position.x + 0.1f * Mathf.Cos(static_number.kak_raji(teki_muki)),0f,this_tr.position.z + 0.1f * Mathf.Sin (static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													fire_spray_kari_tr = fire_spray_kari.transform;
													fire_spray_kari_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y,0f);
													fire_spray_kari_tr.SetParent(this_tr);


													fire_x = this_tr.position.x + 2.5f * Mathf.Cos(static_number.kak_raji(teki_muki));
													fire_y = 0.4f;
													fire_z = this_tr.position.z + 2.5f * Mathf.Sin (static_number.kak_raji(teki_muki));
													fire_muki = this_tr.eulerAngles.y;
													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + 2 * idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + 2 * idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										if(tama_hassha_count < 60){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(fire_x,fire_y,fire_z), Quaternion.identity) as GameObject;
											hantei_kari_tr = hantei_kari.transform;
											hantei_kari_tr.localScale = new Vector3(4f,0.5f,0.7f);
											hantei_kari_tr.eulerAngles = new Vector3(0f,fire_muki,0f);
											hantei_kari_tr.SetParent(this_tr);

											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 2;
											teki_kougeki_scripts.atk = teki_atk * Random.Range(0.8f,1.2f) / 100f;
											step = 2;
										}
									}else if(step == 2){

										// While the flame burns, the enemy turns at kaiten_sokudo
										// / 1.7 (about 1.18° per frame). When aligned and 3 or
										// more units away, it advances at half speed. The follow
										// code below then sweeps the damage area with it.
										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo/1.7f) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo/1.7f) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);


										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){


											if(mikata_tono_kyori < 3f){
											}else{
												this_tr.position = new Vector3(this_tr.position.x + 0.5f * idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + 0.5f * idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}



										// Same 180-frame flame duration and cleanup as type 3.
										if(tama_hassha_count < 180){
											tama_hassha_count ++;
										}else{
											if(fire_spray_kari != null){Destroy (fire_spray_kari);}
											if(hantei_kari != null){Destroy (hantei_kari);}
											tama_hassha_count = 0;
											step = 0;
										}
									}else if(step == 3){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									if(fire_spray_kari != null){
									}

									if(hantei_kari != null){
										hantei_kari_tr.position = new Vector3(this_tr.position.x + 2.5f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y - 0.1f,this_tr.position.z + 2.5f * Mathf.Sin(static_number.kak_raji(teki_muki)));
										hantei_kari_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y,0f);
									}


									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 104 keeps type 4's strike: a ground-height area of 1 × 0.5
								// × 1, attack 0.7 × teki_atk, destroy_timing 4. Its strike delay
								// is max(30, 60 - 6·floor), equal to its wind-up.
								if(teki_shurui == 104){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){

											// Range 15. Wind-up is max(30, 60 - 6 * floor), half
											// of type 4's.
											if(mikata_tono_kyori < 15f){
												tama_hassha_count ++;
												if(tama_hassha_count > Mathf.Max(30f,60f - static_number.dangeon_floor * 6f)){
													tama_hassha_count = 0;
													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = this_tr.position.y;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));

													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										if(tama_hassha_count < Mathf.Max(30f,60f - static_number.dangeon_floor * 6f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											hantei_kari_tr.localScale = new Vector3(1f,0.5f,1f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 0.7f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 4;

											step = 2;
										}
									}else if(step == 2){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}

									if(isdameged){
										if(step == 0){
											tama_hassha_count = 0;
											step = 0;
										}
										isdameged = false;
									}

								}

								// Type 105 spins like type 5 with interval max(60, 360 -
								// 60·floor): 300 frames on floor 1 and 60 from floor 5 up. It
								// fires 13 bullets instead of 7.
								if(teki_shurui == 105){
									tama_hassha_count ++;
									if(tama_hassha_count <= Mathf.Max(60f,360f - static_number.dangeon_floor * 60f) - 20f){
										this_tr.eulerAngles = new Vector3(0f,this_tr.eulerAngles.y + 1f,0f);
									}

									teki_muki = -this_tr.eulerAngles.y;
									if(tama_hassha_count >= Mathf.Max(60f,360f - static_number.dangeon_floor * 60f)){
										tama_hassha_count = 0;
										// Offsets run from -135° to +135° in 22.5° steps, again
										// leaving 90° behind. Damage is 0.8–1.2 × teki_atk, twice
										// type 5's range.
										for(int i = -6;i < 7;i++){
											float kaiten_hosei = 22.5f;

											tama_clone = Instantiate(gameobject_find.tama_ob) as GameObject;
											Transform tama_clone_tr = tama_clone.transform;
											tama_clone_tr.SetParent(etc_tr);
											tama_clone_tr.position = new Vector3(this_tr.position.x + Mathf.Cos(static_number.kak_raji(teki_muki + kaiten_hosei*i))/2f,0.4f,this_tr.position.z + Mathf.Sin (static_number.kak_raji(teki_muki + kaiten_hosei*i))/2f);
											tama_clone_tr.eulerAngles = new Vector3(0f,-teki_muki  -kaiten_hosei*i,0f);
											tamacontroler tamacontroler_scripts = tama_clone.GetComponent <tamacontroler>();
											tamacontroler_scripts.tama_sokudo = 5f;
											tamacontroler_scripts.tama_damage = teki_atk * Random.Range(0.8f,1.2f);
											tamacontroler_scripts.kougeki_Vector_x = Mathf.Cos (static_number.kak_raji(teki_muki + kaiten_hosei*i));
											tamacontroler_scripts.kougeki_Vector_z = Mathf.Sin (static_number.kak_raji(teki_muki  +kaiten_hosei*i));

										}
									}

									if(isdameged){
										tama_hassha_count = 0;
										step = 0;
										isdameged = false;
									}

								}

								// Type 106 is type 6 with a faster wind-up and delay and a 7-unit
								// strike area at 3 × teki_atk.
								if(teki_shurui == 106){
									if(step == 0){

										if(sin_kakudo >= 0f){teki_mikata_kakudo = (static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f;
										}else{teki_mikata_kakudo = -((static_number.raj_kak(Mathf.Acos(cos_kakudo)) + 360f) % 360f);}

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < kaiten_sokudo + 1f || 360f - kaiten_sokudo - 1f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){
											teki_muki = teki_mikata_kakudo;
										}else if((teki_mikata_kakudo - teki_muki + 720f) % 360f < 180f){
											teki_muki = (teki_muki + kaiten_sokudo/2f) % 360f;
										}else{
											teki_muki = (teki_muki - kaiten_sokudo/2f) % 360f;
										}
										this_tr.eulerAngles = new Vector3(0f,-teki_muki,0f);

										if(Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f < 1f || 359f < Mathf.Abs(teki_mikata_kakudo - teki_muki)%360f){

											if(mikata_tono_kyori < 5f){
												tama_hassha_count ++;
												// Wind-up is max(30, 90 - 16·floor): 58 frames on
												// floor 2 and 30 from floor 4 up.
												if(tama_hassha_count > Mathf.Max(30f,90f - static_number.dangeon_floor * 16f)){
													tama_hassha_count = 0;

													Li_spa_mini_kari = Instantiate(Lightning_mini_ob, new Vector3(this_tr.position.x + 1.5f * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y + 1.5f,this_tr.position.z +  1.5f * Mathf.Sin(static_number.kak_raji(teki_muki))), Quaternion.identity) as GameObject;
													easy_shori easy_shori_scripts = Li_spa_mini_kari.GetComponent<easy_shori>();
													easy_shori_scripts.destroy_flag = true;
													easy_shori_scripts.destroy_timing = 300;

													teki_mikata_kyori_kari = mikata_tono_kyori;

													Lightning_x = this_tr.position.x +  teki_mikata_kyori_kari * Mathf.Cos(static_number.kak_raji(teki_muki));
													Lightning_y = 0.5f;
													Lightning_z = this_tr.position.z +  teki_mikata_kyori_kari * Mathf.Sin(static_number.kak_raji(teki_muki));

													step = 1;
												}
											}else{
												tama_hassha_count = 0;
												this_tr.position = new Vector3(this_tr.position.x + idousokudo * Mathf.Cos(static_number.kak_raji(teki_muki)),this_tr.position.y,this_tr.position.z + idousokudo * Mathf.Sin(static_number.kak_raji(teki_muki)));
											}
										}

									}else if(step == 1){
										// Strike delay is max(90, 180 - 18·floor): 126 frames on
										// floor 3 and 90 from floor 5 up.
										if(tama_hassha_count < Mathf.Max(90f,180f - static_number.dangeon_floor * 18f)){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											Lightning_Spark_kari = Instantiate(Lightning_Spark_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											easy_shori easy_shori_scripts = Lightning_Spark_kari.GetComponent<easy_shori>();
											easy_shori_scripts.destroy_flag = true;
											easy_shori_scripts.destroy_timing = 300;

											hantei_kari = Instantiate(gameobject_find.hantei_ob, new Vector3(Lightning_x,Lightning_y,Lightning_z), Quaternion.identity) as GameObject;
											Transform hantei_kari_tr = hantei_kari.GetComponent<Transform>();
											hantei_kari_tr.localScale = new Vector3(7f,0.5f,7f);
											teki_kougeki teki_kougeki_scripts = hantei_kari.GetComponent<teki_kougeki>();
											teki_kougeki_scripts.shurui = 1;
											teki_kougeki_scripts.atk = teki_atk * 3f * Random.Range(0.8f,1.2f);
											easy_shori easy_shori_scripts_b = hantei_kari.GetComponent<easy_shori>();
											easy_shori_scripts_b.destroy_flag = true;
											easy_shori_scripts_b.destroy_timing = 10;
											step = 2;
										}
									}else if(step == 2){
										if(tama_hassha_count < 30){
											tama_hassha_count ++;
										}else{
											tama_hassha_count = 0;
											step = 0;
										}
									}
								}

								// Type 107 drains four times type 7's rate (0.2 base); the
								// darkmist effect is not repositioned here.
								if(teki_shurui == 107 && mikata_tono_kyori < 30f){
									if(static_number.dangeon_floor <= 5f){
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.2f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.2f * (1f + 0.2f * (static_number.dangeon_floor - 1f))/2f;
										}
									}else{
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.2f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_HP -= 0.2f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f))/2f;
										}
									}
								}

								// Type 108 heals by mikata_maxHP / 1000 and drains 0.06 stamina
								// per frame, both scaled by the floor factor; damage_hangen halves
								// only the stamina loss.
								if(teki_shurui == 108 && mikata_tono_kyori < 10f){
									if(static_number.dangeon_floor <= 5f){
										gameobject_find.gamecontroler_sc.mikata_HP += gameobject_find.gamecontroler_sc.mikata_maxHP/1000f * 0.03f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.06f * (1f + 0.2f * (static_number.dangeon_floor - 1f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.06f * (1f + 0.2f * (static_number.dangeon_floor - 1f))/2f;
										}
									}else{
										gameobject_find.gamecontroler_sc.mikata_HP += gameobject_find.gamecontroler_sc.mikata_maxHP/1000f * 0.03f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										if(gameobject_find.gamecontroler_sc.damage_hangen == false){
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.06f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f));
										}else{
											gameobject_find.gamecontroler_sc.mikata_stamina -= 0.06f * (1f + 0.04f * Mathf.Pow(static_number.dangeon_floor - 1f,2f))/2f;
										}
									}
								}
							}
						}
					}


					// Counts consecutive frames with the enemy between heights 2 and 5
					// (exclusive); leaving that band resets the count. This runs whether or not HP
					// is positive.
					if(2f < this_tr.position.y){
						if(this_tr.position.y < 5f){
							takaitokoro ++;
						}else{takaitokoro = 0;}
					}else{takaitokoro = 0;}

					// After more than 180 such frames the enemy dies without losing HP. Its flame
					// and latest hitbox are destroyed at once, so they do not outlive it.
					if(takaitokoro > 180){
						death_flag = true;
						if(fire_spray_kari != null){Destroy (fire_spray_kari);}
						if(hantei_kari != null){Destroy (hantei_kari);}
					}

					// Death by HP also clears the flame and latest hitbox right away. The rest of
					// the removal waits for death_count.
					if(teki_HP <= 0f){
						death_flag = true;
						if(fire_spray_kari != null){Destroy (fire_spray_kari);}
						if(hantei_kari != null){Destroy (hantei_kari);}
					}

					// Score and rewards are granted only on the first frame after death_flag is
					// set; death_count then moves off 0.
					if(death_flag == true){
						if(death_count == 0){
							// Integer Random.Range excludes its upper bound: 50–100 and 5–10. On
							// floor 2, rolls of 75, 7 and 6 give 75 + 140 + 48 = 263.
							float dropitem_score_hosei = Random.Range(50,101) + static_number.dangeon_floor * 10 * Random.Range(5,11) + 2 * Mathf.Pow(static_number.dangeon_floor,2f) * Random.Range(5,11);
							// Per-type score multiplier, and the 1xx types multiply by 3 again.
							// From 263, type 4 adds (int)394.5 = 394 and type 104 adds (int)1183.5
							// = 1183.
							if(teki_shurui == 1){
								static_number.score += (int)(dropitem_score_hosei * 1f);
							}else if(teki_shurui == 2){
								static_number.score += (int)(dropitem_score_hosei * 1f);
							}else if(teki_shurui == 3){
								static_number.score += (int)(dropitem_score_hosei * 1f);
							}else if(teki_shurui == 4){
								static_number.score += (int)(dropitem_score_hosei * 1.5f);
							}else if(teki_shurui == 5){
								static_number.score += (int)(dropitem_score_hosei * 1f);
							}else if(teki_shurui == 6){
								static_number.score += (int)(dropitem_score_hosei * 3.5f);
							}else if(teki_shurui == 7){
								static_number.score += (int)(dropitem_score_hosei * 2.5f);
							}else if(teki_shurui == 8){
								static_number.score += (int)(dropitem_score_hosei * 5f);
							}else if(teki_shurui == 101){
								static_number.score += (int)(dropitem_score_hosei * 1f * 3);
							}else if(teki_shurui == 102){
								static_number.score += (int)(dropitem_score_hosei * 1f * 3);
							}else if(teki_shurui == 103){
								static_number.score += (int)(dropitem_score_hosei * 1f * 3);
							}else if(teki_shurui == 104){
								static_number.score += (int)(dropitem_score_hosei * 1.5f * 3);
							}else if(teki_shurui == 105){
								static_number.score += (int)(dropitem_score_hosei * 1f * 3);
							}else if(teki_shurui == 106){
								static_number.score += (int)(dropitem_score_hosei * 3.5f * 3);
							}else if(teki_shurui == 107){
								static_number.score += (int)(dropitem_score_hosei * 2.5f * 3);
							}else if(teki_shurui == 108){
								static_number.score += (int)(dropitem_score_hosei * 5f * 3);
							}

							// Types above 100 also apply one of five outcomes, chosen uniformly by
							// Random.Range(0, 5). Each sets power_up_sound, writes the same
							// message to jouhou_siro_text and jouhou_kuro_text, and sets
							// message_count to 180.
							if(teki_shurui > 100){
								int item_select = Random.Range(0,5);
								if(item_select == 0){
									gameobject_find.gamecontroler_sc.power_up_sound = true;
									// Outcome 0 fills mikata_HP to mikata_maxHP; outcomes 1 and 2
									// add 100 to mikata_atk_moto and 1000 to mikata_maxHP.
									gameobject_find.gamecontroler_sc.mikata_HP = gameobject_find.gamecontroler_sc.mikata_maxHP;
									gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "HPが全快した！";
									gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "HPが全快した！";
									gameobject_find.gamecontroler_sc.message_count = 180;
								}else if(item_select == 1){
									gameobject_find.gamecontroler_sc.power_up_sound = true;
									gameobject_find.gamecontroler_sc.mikata_atk_moto += 100f;
									gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "攻撃力が100上昇！";
									gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "攻撃力が100上昇！";
									gameobject_find.gamecontroler_sc.message_count = 180;
								}else if(item_select == 2){
									gameobject_find.gamecontroler_sc.power_up_sound = true;
									gameobject_find.gamecontroler_sc.mikata_maxHP += 1000f;
									gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "最大HPが1000上昇！";
									gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "最大HPが1000上昇！";
									gameobject_find.gamecontroler_sc.message_count = 180;
								}else if(item_select == 3){
									gameobject_find.gamecontroler_sc.power_up_sound = true;
									// Outcome 3 lowers kouchoku_jikan_moto by 3, clamped so it
									// never drops below 0.
									gameobject_find.gamecontroler_sc.kouchoku_jikan_moto -= 3;
									if(gameobject_find.gamecontroler_sc.kouchoku_jikan_moto < 0){
										gameobject_find.gamecontroler_sc.kouchoku_jikan_moto = 0;
									}
									gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "攻撃ディレイが3減少！";
									gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "攻撃ディレイが3減少！";
									gameobject_find.gamecontroler_sc.message_count = 180;
								}else if(item_select == 4){
									// Outcome 4 changes no stat; it only plays the sound and shows
									// the message.
									gameobject_find.gamecontroler_sc.power_up_sound = true;
									gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "あんたはえらい！";
									gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "あんたはえらい！";
									gameobject_find.gamecontroler_sc.message_count = 180;
								}
							}
						}
						// Counts frames since death; the enemy is removed once this reaches 90.
						death_count++;
					}
					if(death_count == 80){
					}
					if(death_count == 90){
						// Leaves an explosion handed to easy_shori with destroy_timing 300. The HP
						// bar is destroyed on its own because it sits under teki_HP_folder and
						// would survive the enemy.
						explosion = Instantiate(gameobject_find.explosion_ob, this_tr.position, Quaternion.identity) as GameObject;
						easy_shori easy_shori_scripts = explosion.GetComponent<easy_shori>();
						easy_shori_scripts.destroy_flag = true;
						easy_shori_scripts.destroy_timing = 300;
						Destroy(HPBar_ob);
						Destroy(this.gameObject);
						
					}
				}
			}
		}
		// The HP bar is placed every frame, even while logic is paused, and only for enemies at
		// positive x and z.
		if(0f < this_tr.position.x){
			if(0f < this_tr.position.z){
				// The bar shows only within 12 units of the camera; farther enemies have it parked
				// off-screen.
				if(camera_tono_kyori < 12f){
					thistoscreen = camera_camera.WorldToScreenPoint(this_tr.position);
					// Only points in front of the camera (positive z) are placed on screen.
					if(0f < thistoscreen.z){
						// The offset below the enemy and the bar's scale both shrink with camera
						// distance. At distance 8 on a 1024×768 screen, the bar sits 87.5 pixels
						// below the enemy at scale 1.
						HPBar_ob_retr.position = new Vector3(thistoscreen.x,thistoscreen.y - screen_hosei_y * 700f/camera_tono_kyori,0f);
						HPBar_ob_retr.localScale = new Vector3(screen_hosei_x * 8f/camera_tono_kyori,screen_hosei_y * 8f/camera_tono_kyori,0f);
						if(0f < teki_HP){
							// Fill width is the HP ratio: 380 of 760 gives 0.5. The else branch
							// holds it at 0 once HP is gone.
							HPBar_midori_ob_retr.localScale = new Vector3(teki_HP/teki_maxHP, screen_hosei_y * 0.05f,0f);
						}else{
							HPBar_midori_ob_retr.localScale = new Vector3(0f, screen_hosei_y * 0.05f,0f);
						}
					}else{
						// Moving the bar to x = -2000 hides it without deactivating it.
						HPBar_ob_retr.position = new Vector3(-2000f,0f);
					}
				}else{
					HPBar_ob_retr.position = new Vector3(-2000f,0f);
				}
			}
		}
		
	}
	
	float o_distance(float x,float y,float z){
		return Mathf.Sqrt(Mathf.Pow(x,2f) + Mathf.Pow(y,2f) + Mathf.Pow(z,2f));
	}
}
