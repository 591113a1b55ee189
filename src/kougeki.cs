/*
 * Attack hitbox. On touching a teki-tagged object it subtracts damage from the object's
 * tekicontroler HP, flags it as damaged and adds TP. A surviving enemy is pushed horizontally away
 * from mikata_x/z. A fatal hit doubles the push, lowers drag and adds spin. A hit effect is
 * spawned halfway between the two objects.
 */
using UnityEngine;

public class kougeki : MonoBehaviour {

	public bool destroy_flag;
	int destroycount;
	public float kougeki_muki;
	public float mikata_x;
	public float mikata_z;
	float houkou_x;
	float houkou_z;
	float shahen;
	public float addforce_yoko = 2.0f;
	public float addforce_tate;
	public float damage = 100;
	public GameObject k_hit_moto_ob;
	Transform this_tr;

	public AudioClip AC_hit_s06;
	public AudioClip AC_hit_s01_b;
	// Use this for initialization
	void Start () {
		this_tr = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		destroycount++;
		// The counter runs every frame whether or not the flag is set, so a flag set after 30
		// frames destroys the object on the next frame.
		if(destroy_flag&&destroycount>30){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider aite){
		GameObject aite_gameObject = aite.gameObject;
		if(aite_gameObject.tag == "teki"){
			Transform aite_tr = aite_gameObject.GetComponent<Transform>();
			houkou_x = aite_tr.position.x - mikata_x;
			houkou_z = aite_tr.position.z - mikata_z;
			// shahen is the horizontal distance, and dividing by it makes the push direction unit
			// length. For example, with offsets (3, 4), shahen is 5 and the push is (1.2,
			// addforce_tate, 1.6) when addforce_yoko is 2.
			shahen = Mathf.Sqrt(Mathf.Pow(houkou_x, 2)+Mathf.Pow(houkou_z, 2));
			tekicontroler aite_tekicontroler = aite_gameObject.GetComponent<tekicontroler>();
			aite_tekicontroler.teki_HP-=damage;
			aite_tekicontroler.isdameged=true;
			// Every hit on an enemy adds 4 to 6 TP, scaled by the TP recovery boost, even on one
			// already dead.
			gameobject_find.gamecontroler_sc.mikata_tp+=Random.Range(4.0f,6.0f)*(100+static_number.tpup_boost*20)/100f;
			if(aite_tekicontroler.teki_HP>0){
				aite_gameObject.rigidbody.AddForce(
					new Vector3(
						addforce_yoko * houkou_x /shahen,addforce_tate,addforce_yoko * houkou_z /shahen
					),ForceMode.VelocityChange);
				aite_gameObject.audio.PlayOneShot(AC_hit_s06);
			}else{
				// The extra death push and sound are applied only while death_flag is false.
				if(!aite_tekicontroler.death_flag){ //死亡時フォースを加える
					aite_gameObject.rigidbody.drag=0.3f;
					aite_gameObject.rigidbody.angularDrag=0.3f;
					aite_gameObject.rigidbody.AddForce(
						new Vector3(
							addforce_yoko * 2 * houkou_x /shahen,addforce_tate * 2,addforce_yoko * 2 * houkou_z /shahen
						),ForceMode.VelocityChange);
					aite_gameObject.rigidbody.AddRelativeTorque(new Vector3(0,Random.Range(-100.0f,100.0f),-500),ForceMode.VelocityChange);
					aite_gameObject.audio.PlayOneShot(AC_hit_s01_b);
				}
			}
			// The spawned effect has its flag set, so hitcontroler removes it once that
			// component's 60-frame counter runs out.
			if(!aite_tekicontroler.death_flag){ //ダメージエフェクトだす
				GameObject k_hit = Instantiate(k_hit_moto_ob,new Vector3(
					(aite_tr.position.x+this_tr.position.x)/2,
					(aite_tr.position.y+this_tr.position.y)/2,
					(aite_tr.position.z+this_tr.position.z)/2),
				                               Quaternion.identity) as GameObject;
				hitcontroler hitcontroler_sc = k_hit.GetComponent<hitcontroler>();
				hitcontroler_sc.destroy_flag=true;
			}
		}
	}
	/// <summary>
	/// Converts degrees to radians. For example, 180 becomes PI.
	/// </summary>
	float kak_raji(float kakudo){
		return kakudo * Mathf.PI / 180;
	}
}
