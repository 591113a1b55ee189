/*
 * Controls an enemy projectile. On its first Update it gets a velocity change of (x, 0, z) times
 * speed. Touching the Player or a wall removes the Fire child, plays a sound, and sets death_flag.
 * Update then spawns an explosion, drops the projectile to y = -5 with heavy drag, and destroys
 * both after about 31 frames. A hit on the Player also applies damage to the shared game
 * controller, unless either hissatu flag is set.
 */
using UnityEngine;

public class tamacontroler : MonoBehaviour {

	public float tama_sokudo;
	public float kougeki_Vector_x;
	public float kougeki_Vector_z;
	public float tama_damage;
	public float tama_float;
	float count;
	GameObject this_gameob;

	GameObject explosion_mini;
	GameObject tama_fire;
	GameObject etc_ob;

	Transform this_tr;
	Transform tama_fire_tr;
	Transform etc_tr;

	int death_count;
	bool death_flag;
	public AudioClip es_don1;

	// Use this for initialization
	void Start () {
		this_gameob = this.gameObject;
		this_tr = this.gameObject.transform;
		tama_fire_tr = this_tr.FindChild ("Fire");
		tama_fire = tama_fire_tr.gameObject;
		etc_ob = GameObject.Find ("etc");
		etc_tr = etc_ob.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// count only marks that the launch has already happened, so the force is applied once.
		if (count == 0) {
			rigidbody.AddForce (new Vector3 (kougeki_Vector_x, 0, kougeki_Vector_z) * tama_sokudo, ForceMode.VelocityChange);
			count ++;
		}
		if (death_flag) {
			if(death_count==0){
				explosion_mini = Instantiate (gameobject_find.explosion_mini_ob,this_tr.position,Quaternion.identity) as GameObject;
				// The projectile is hidden and stopped rather than destroyed here. Destruction
				// waits until death_count exceeds 30, so the object and its AudioSource stay alive
				// during that time.
				this_tr.position = new Vector3(this_tr.position.x,-5f,this_tr.position.z);
				this_gameob.rigidbody.drag = 10000;
				explosion_mini.transform.SetParent(etc_tr);
			}

			if(death_count>30){
				Destroy(explosion_mini);
				Destroy(this_gameob);
			}

			death_count++;
		}
	}

	void OnCollisionEnter(Collision aite){
		if (!death_flag) {
			if (aite.gameObject.tag == "Player" || aite.gameObject.tag == "kabe") {
				Destroy (tama_fire);
				death_flag = true;
				audio.PlayOneShot(es_don1);
			}
			
			if (aite.gameObject.tag == "Player" && !gameobject_find.gamecontroler_sc.hissatu_flag && !gameobject_find.gamecontroler_sc.hissatu_flag2) {
				if (!gameobject_find.gamecontroler_sc.damage_hangen) {
					gameobject_find.gamecontroler_sc.mikata_HP -= tama_damage;
				} else {
					gameobject_find.gamecontroler_sc.mikata_HP -= tama_damage / 2;
				}

				gameobject_find.gamecontroler_sc.isdamaged = true;
				gameobject_find.gamecontroler_sc.isdamagedcount = 0;
				// The ratio uses the full damage even when damage_hangen halved it. For example,
				// 15 damage against 100 max HP gives 0.15, which sets damagebig to 1.
				if (tama_damage / gameobject_find.gamecontroler_sc.mikata_maxHP > 0.1f) {
					gameobject_find.gamecontroler_sc.damagebig = 1;
				} else {
					gameobject_find.gamecontroler_sc.damagebig = 0;
				}

			}
		}
	}
}
