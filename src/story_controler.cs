/*
 * Plays the opening story. Each frame the camera moves 3 units along z at height 700 until z
 * reaches 0, then it turns 0.1 degrees of yaw per frame. A mouse click sets tugihe, and step walks
 * through wait states 100, 200, 300, 400 and 500.
 */
using UnityEngine;
using UnityEngine.UI;

public class story_controler : MonoBehaviour {

	GameObject camera_ob;
	Transform camera_tr;

	GameObject moji_ob;
	Text moji_txt;

	public int step;

	bool tugihe;
	// Use this for initialization
	void Start () {
		camera_ob = GameObject.Find ("camera");
		camera_tr = camera_ob.transform;
		moji_ob = GameObject.Find ("moji");
		moji_txt = moji_ob.GetComponent<Text> ();
		step = 100;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			tugihe = true;
		}
		if (camera_tr.position.z < 0) {
			camera_tr.position = new Vector3(0,700,camera_tr.position.z+3);
		} else {
			camera_tr.eulerAngles = new Vector3(20,camera_tr.eulerAngles.y+0.1f,camera_tr.position.z);
		}

		// A click moves a wait state x00 to x01. The following if, in the same frame, shows that
		// line's text and jumps to the next wait state. Each click shows one line.
		if (step == 100 && tugihe) {
			step ++;
			tugihe = false;
		}if (step == 101) {
			moji_txt.text = "ある日、目が覚めたら…";
			step = 200;
		}if (step == 200 && tugihe) {
			step ++;
			tugihe = false;
		}if (step == 201) {
			moji_txt.text = "何もなかった。";
			step = 300;
		}if (step == 300 && tugihe) {
			step ++;
			tugihe = false;
		}if (step == 301) {
			moji_txt.text = "360°見渡す限り、砂砂砂…。\n全くの別世界に来てしまったような。";
			step = 400;
		}if (step == 400 && tugihe) {
			step ++;
			tugihe = false;
		}if (step == 401) {
			moji_txt.text = "このまま干からびて\n死んでしまうかと\n思ったのだけれど…。\n";
			step = 500;
		}if (step == 500 && tugihe) {
			step ++;
			tugihe = false;
		}if (step == 501 && tugihe) {
			step = 500;
		}

	}
}
