/*
 * Defines an enemy attack hitbox that damages the Player through the shared game controller. Type
 * 1 hits once on entering and destroys itself. Type 2 damages on every physics step of overlap,
 * unless tuginokai or maphyouji is set. No damage is dealt while either hissatu flag is set, and
 * damage_hangen halves it.
 */
using UnityEngine;

public class teki_kougeki : MonoBehaviour {
	public int shurui;
	public float atk;

	void Awake(){

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider aite){
		GameObject kotti = aite.gameObject;
		if (kotti.tag == "Player" && shurui == 1 && !gameobject_find.gamecontroler_sc.hissatu_flag && !gameobject_find.gamecontroler_sc.hissatu_flag2) {
			if(!gameobject_find.gamecontroler_sc.damage_hangen){
				gameobject_find.gamecontroler_sc.mikata_HP -= atk;
			}else{
				gameobject_find.gamecontroler_sc.mikata_HP -= atk/2;
			}
			gameobject_find.gamecontroler_sc.isdamaged = true;
			gameobject_find.gamecontroler_sc.isdamagedcount = 0;
			// The ratio uses the full atk even when the damage was halved. For example, atk 20
			// against 150 max HP gives 0.133, which sets damagebig to 1.
			if(atk/gameobject_find.gamecontroler_sc.mikata_maxHP>0.1f){
				gameobject_find.gamecontroler_sc.damagebig = 1;
			}else{
				gameobject_find.gamecontroler_sc.damagebig = 0;
			}
			Destroy(this.gameObject);
		}
	}

	void OnTriggerStay(Collider aite){
		GameObject kotti = aite.gameObject;
		if (kotti.tag == "Player" && shurui == 2 && !static_number.tuginokai && !static_number.maphyouji && !gameobject_find.gamecontroler_sc.hissatu_flag && !gameobject_find.gamecontroler_sc.hissatu_flag2) {
			// This runs once per physics step while overlapping, so atk 0.5 at 50 steps per second
			// removes 25 HP each second.
			if(!gameobject_find.gamecontroler_sc.damage_hangen){
				gameobject_find.gamecontroler_sc.mikata_HP -= atk;
			}else{
				gameobject_find.gamecontroler_sc.mikata_HP -= atk/2;
			}
			gameobject_find.gamecontroler_sc.isfired = true;
			gameobject_find.gamecontroler_sc.isfiredcount = 0;
		}
	}
}
