/*
 * Once destroy_flag is set, the object moves along a scripted path for a fixed number of frames
 * and then destroys itself. Start records the position it began at as the path's centre and shifts
 * the starting angle by shurui. Types 0 and 2 sweep an arc whose angles grow by 36 degrees per
 * frame, type 1 moves outward along kakudo, and type 3 descends in y. id staggers instances by
 * angle or distance. The trail is enabled on the third moving frame.
 */
using UnityEngine;

public class ken : MonoBehaviour {

	Transform this_trans;
	float this_x;
	float this_y;
	float this_z;
	/// <summary>
	/// kakudo3 drives the cosine factor on height, while kakudo drives the horizontal position.
	/// </summary>
	float kakudo3 = -36;
	public float kakudo = -36;
	public float kakudo2 = 30;
	public bool destroy_flag = false;
	public int shurui;
	public bool uekara=true;
	public bool migikara=true;
	int migikaraint;
	public float hankei_yoko=1;
	public float hankei_tate=1;
	int destroy_count=0;
	public int id;
	GameObject this_gameobject;
	TrailRenderer this_trail;

	// Use this for initialization
	void Start () {
		this_trans = transform;
		this_x = this_trans.position.x;
		this_y = this_trans.position.y;
		this_z = this_trans.position.z;
		// With the default of -36, type 0 starts at -72 and type 2 starts at -108.
		if(shurui == 0){
			kakudo-=36;
		}else if(shurui == 2){
			kakudo-=72;
		}
		this_gameobject = gameObject; //このオブジェクトを取得
		this_trail =this_gameobject.GetComponent<TrailRenderer>(); //取得したオブジェクトのTrailを取得
	}
	
	// Update is called once per frame
	void Update () {
		if(destroy_flag){
			if(shurui == 0){
				// On the first moving frame both angles are shifted back 6 degrees per id. For
				// example, id 3 subtracts 18.
				if(destroy_count ==0){
					kakudo-=6*id;
					kakudo3-=6*id;
				}
				if(destroy_count ==2){
					this_trail.enabled = true;
				}
				// When migikara is false the x offset is mirrored. The height is hankei_tate *
				// sin(kakudo2) * cos(kakudo3), and kakudo2 stays constant.
				if(migikara){
					this_trans.position = new Vector3(
												this_x + hankei_yoko * Mathf.Cos(static_number.kak_raji(kakudo)),
												this_y + hankei_tate * Mathf.Sin(static_number.kak_raji(kakudo2))* Mathf.Cos(static_number.kak_raji(kakudo3)),
												this_z + hankei_yoko * Mathf.Sin(static_number.kak_raji(kakudo)));
				}else{
					this_trans.position = new Vector3(
						this_x - hankei_yoko * Mathf.Cos(static_number.kak_raji(kakudo)),
						this_y + hankei_tate * Mathf.Sin(static_number.kak_raji(kakudo2))* Mathf.Cos(static_number.kak_raji(kakudo3)),
						this_z + hankei_yoko * Mathf.Sin(static_number.kak_raji(kakudo)));
				}
				kakudo+=36;
				kakudo3+=36;
				destroy_count++;
				// Eight frames use angle offsets 0 to 252, so the arc spans 252 degrees.
				if(destroy_count>=8)Destroy (gameObject);
			}else if(shurui == 1){
				if(destroy_count ==2){
					this_trail.enabled = true;
				}
				// The radius is 1.4 * (count + id/7). For example, id 7 adds 1.4 units. The count
				// runs from 0 to 5.
				this_trans.position = new Vector3(
										this_x + 1.4f*(destroy_count+id/7.0f) * Mathf.Cos(static_number.kak_raji(kakudo)),
										this_y ,
										this_z + 1.4f*(destroy_count+id/7.0f) * Mathf.Sin(static_number.kak_raji(kakudo)));
				destroy_count++;
				if(destroy_count>=6)Destroy (gameObject);
			}else if(shurui == 2){
				if(destroy_count ==0){
					kakudo-=6*id;
					kakudo3-=6*id;
				}
				if(destroy_count ==2){
					this_trail.enabled = true;
				}
				if(migikara){
					this_trans.position = new Vector3(
						this_x + hankei_yoko * Mathf.Cos(static_number.kak_raji(kakudo)),
						this_y + hankei_tate * Mathf.Sin(static_number.kak_raji(kakudo2))* Mathf.Cos(static_number.kak_raji(kakudo3)),
						this_z + hankei_yoko * Mathf.Sin(static_number.kak_raji(kakudo)));
				}else{
					this_trans.position = new Vector3(
						this_x - hankei_yoko * Mathf.Cos(static_number.kak_raji(kakudo)),
						this_y + hankei_tate * Mathf.Sin(static_number.kak_raji(kakudo2))* Mathf.Cos(static_number.kak_raji(kakudo3)),
						this_z + hankei_yoko * Mathf.Sin(static_number.kak_raji(kakudo)));
				}
				kakudo+=36;
				kakudo3+=36;
				destroy_count++;
				// Eleven frames use offsets 0 to 360, a full turn.
				if(destroy_count>=11)Destroy (gameObject);
			}else if(shurui == 3){
				if(destroy_count ==2){
					this_trail.enabled = true;
				}
				// y is absolute, not relative to the start: 5 - count + 2/7 * id. With id 0, y
				// goes from 5 down to -2 over the eight frames.
				this_trans.position = new Vector3(
					this_x ,
					(5-destroy_count+2.0f/7.0f*id)*1 ,
					this_z );
				destroy_count++;
				if(destroy_count>=8)Destroy (gameObject);
			}
		}
		
	}
}
