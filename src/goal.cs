/*
 * When a Player-tagged collider enters this trigger, the ally's run animation is set to 0, the
 * next-stage panel moves to the origin and static_number.tuginokai is set. Update then waits for
 * either Shift key to clear the flag and move the panel to y -1000.
 */
using UnityEngine;

public class goal : MonoBehaviour {

	GameObject tuginokai;
	GameObject mikata_ob;
	RectTransform tuginokai_retr;
	Animator mikata_anime;
	// Use this for initialization
	void Start () {
		tuginokai= GameObject.Find("tuginokai");
		mikata_ob = GameObject.Find ("mikata");
		tuginokai_retr = tuginokai.GetComponent<RectTransform> ();
		mikata_anime = mikata_ob.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(static_number.tuginokai){
			if(Input.GetKeyDown("left shift")||Input.GetKeyDown("right shift")){
				static_number.tuginokai=false;
				tuginokai_retr.localPosition = new Vector3(0, -1000, 0);
			}
		}
	}
	void OnTriggerEnter(Collider aite){
		GameObject aite_gameObject = aite.gameObject;
		if(aite_gameObject.tag == "Player"){
			mikata_anime.SetInteger("run", 0);
			tuginokai_retr.localPosition = new Vector3(0, 0, 0);
			// Update reads this shared flag.
			static_number.tuginokai=true;
		}
	}
}
