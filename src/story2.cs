/*
 * Plays a scripted cutscene. Start finds the named scene objects, clones wall and floor pieces
 * into a square room with corridors running out along z, and places the character and camera.
 * Update runs a state machine on step. In step 0 the character walks forward while the camera
 * circles it and a staff roll scrolls, with messages swapped at fixed rollcount values. Each later
 * even-hundred step sets up one shot and message for a single frame, then waits in its +10 step
 * for a mouse click. The last click sets a flag, saves and loads another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class story2 : MonoBehaviour {
	
	GameObject cube_ob;
	Transform cube_tr;
	GameObject kabe_ob;
	GameObject yuka_ob;
	GameObject camera_ob;
	Transform camera_tr;
	Camera camera_camera;
	
	GameObject mikata_ob;
	Transform mikata_tr;
	Animator mikata_anime;

	GameObject staffroll_ob;
	RectTransform staffroll_retr;
	GameObject msg_ob;
	Text msg_txt;
	
	GameObject hikari_ob;
	Transform hikari_tr;

	/// <summary>
	/// Orbit angle in degrees, converted to radians where it is used.
	/// </summary>
	float kakudo=150;
	int step;
	int stepkijun;
	public int rollcount;
	int count;

	// Use this for initialization
	void Start () {
		cube_ob=GameObject.Find("cube");
		cube_tr=cube_ob.transform;
		kabe_ob=GameObject.Find("kabe");
		yuka_ob=GameObject.Find("yuka_moto");

		camera_ob=GameObject.Find("camera");
		camera_tr=camera_ob.transform;
		camera_camera=camera_ob.GetComponent<Camera>();
		mikata_ob=GameObject.Find("mikata");
		mikata_tr=mikata_ob.transform;
		mikata_anime=mikata_ob.GetComponent<Animator>();

		staffroll_ob=GameObject.Find("staffroll");
		staffroll_retr=staffroll_ob.GetComponent<RectTransform>();
		msg_ob=GameObject.Find("msg");
		msg_txt=msg_ob.GetComponent<Text>();

		hikari_ob=GameObject.Find("hikari");
		hikari_tr=hikari_ob.transform;
	
		// Walls at x=±10 span z from -10 to 10. For x=±6 and ±8, walls stand only at z=±10.
		// Columns i=-1..1 place nothing, leaving openings at x=-2, 0 and 2. At x=±4 walls run from
		// z=±10 out to ±98, forming corridors.
		for(int i=-5;i<6;i++){
			if(i==-5||i==5){
				for(int i2=-5;i2<6;i2++){
					Instantiate(kabe_ob,new Vector3(i*2,1,i2*2),Quaternion.identity);
				}
			}else if(-5<i&&i<-2){
					Instantiate(kabe_ob,new Vector3(i*2,1,-10),Quaternion.identity);
					Instantiate(kabe_ob,new Vector3(i*2,1,10),Quaternion.identity);
			}else if(2<i&&i<5){
					Instantiate(kabe_ob,new Vector3(i*2,1,-10),Quaternion.identity);
					Instantiate(kabe_ob,new Vector3(i*2,1,10),Quaternion.identity);
			}else if (i==-2){
				for(int i2=5;i2<50;i2++){
					Instantiate(kabe_ob,new Vector3(i*2,1,-2*i2),Quaternion.identity);
					Instantiate(kabe_ob,new Vector3(i*2,1,2*i2),Quaternion.identity);
				}
			}else if (i==2){
				for(int i2=5;i2<50;i2++){
					Instantiate(kabe_ob,new Vector3(i*2,1,-2*i2),Quaternion.identity);
					Instantiate(kabe_ob,new Vector3(i*2,1,2*i2),Quaternion.identity);
				}
			}
		}
	
		// Nine floor pieces per side, at z=15,25,…,95 and their negatives.
		for(int n=1;n<10;n++){
			Instantiate(yuka_ob,new Vector3(0,0,5+10*n),Quaternion.identity);

		}
		for(int n=1;n<10;n++){
			Instantiate(yuka_ob,new Vector3(0,0,-5-10*n),Quaternion.identity);
			
		}	
		mikata_tr.position=new Vector3(0,0,-60);
		camera_tr.eulerAngles=new Vector3(30,135,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(step==0){
			mikata_tr.position=new Vector3(0,0,mikata_tr.position.z+0.008f);
			kakudo-=0.02f;
			// Circles the character at radius 2.9, 2 units up. With yaw -kakudo-90, the camera's
			// forward is (-cos, -sin) in x,z, so it always faces the character.
			camera_tr.position=new Vector3(mikata_tr.position.x+2.9f*Mathf.Cos(kakudo*2*Mathf.PI/360),mikata_tr.position.y+2,mikata_tr.position.z+2.9f*Mathf.Sin(kakudo*2*Mathf.PI/360));
			camera_tr.eulerAngles=new Vector3(30,-kakudo-90,0);
			// The roll's y offset equals rollcount, so the text scroll and message timing advance
			// together.
			staffroll_retr.anchoredPosition=new Vector2(0, rollcount);
			if(rollcount==0){
				msg_txt.text="私は残されたメモの通り、迷宮を探索した。";
			}
			if(rollcount==600){
				msg_txt.text="どれだけ来たのだろう？\n今までとは明らかに違う空間に出た。";
			}
			if(rollcount==1200){
				msg_txt.text="長く続く通路、この先には何かある。\nそう思わせるような…。";
			}
			if(rollcount==1800){
				msg_txt.text="その通路を進むと、\nその先にあったものは…。";
			}
			if(Input.GetMouseButton(0)){
				// Integer division rounds up to the next multiple of 6 above rollcount, e.g. 598
				// gives 600. Because 600, 1200 and 1800 are multiples of 6, holding the button
				// cannot skip past them.
				rollcount=(rollcount+6)/6*6;
			}else{
				rollcount+=2;
			}
			if(rollcount>2600){
				step=100;
			}
		}
		// Plain if, not else-if, so this setup runs in the same frame that step 0 reaches 100.
		if(step==100){
			mikata_anime.SetBool("miage",true);
			mikata_tr.position=new Vector3(0,0,0);
			// Angles here are given directly in radians. 1.8325958 in step 300 equals 105°, the
			// starting angle of step 410.
			camera_tr.position=new Vector3(mikata_tr.position.x+2.9f*Mathf.Cos(3.752458f),mikata_tr.position.y+2,mikata_tr.position.z+2.9f*Mathf.Sin(3.752458f));
			camera_tr.eulerAngles=new Vector3(15,30,0);
			msg_txt.text="不思議な光の塊だった。\n私たちが普段見慣れた物とは違い、\nスピリチュアルな物のように思えた。";
			step=110;
		}else if(step==110){
			if(Input.GetMouseButtonDown(0)){
				step=200;
			}
		}else if(step==200){
			camera_tr.LookAt(mikata_tr.position);
			hikari_tr.position=new Vector3(0,6,0);
			msg_txt.text="それに近づくと、\n辺りが光に包まれた。";
			step=210;
		}else if(step==210){
			if(Input.GetMouseButtonDown(0)){
				// 210+90 moves to 300. Steps 310 and 410 follow the same pattern.
				step+=90;
			}
		}else if(step==300){
			mikata_anime.SetBool("tewo",true);
			msg_txt.text="なぜだろうか？今なら元の世界に帰れる。\nそんな気がした。";
			camera_tr.position=new Vector3(mikata_tr.position.x+2.9f*Mathf.Cos(1.8325958f),mikata_tr.position.y+2,mikata_tr.position.z+2.9f*Mathf.Sin(1.8325958f));
			camera_tr.LookAt(mikata_tr.position);
			step+=10;
		}else if(step==310){
			if(Input.GetMouseButtonDown(0)){
				step+=90;
			}
		}else if(step==400){
			msg_txt.text="…帰る必要があるだろうか？\n元より私には居場所なんて無かった。";
			step+=10;
		}else if(step==410){
			if(count<20){
				// Over 20 frames the camera moves in from radius 2.9 to 1.95. Its angle sweeps
				// from 105° to 152.5° and its height drops to 1.24, then it holds.
				camera_tr.position=new Vector3(mikata_tr.position.x+(2.9f-(count*0.05f))*Mathf.Cos((105+2.5f*count)*2*Mathf.PI/360),mikata_tr.position.y+2-0.04f*count,mikata_tr.position.z+(2.9f-(count*0.05f))*Mathf.Sin((105+2.5f*(count))*2*Mathf.PI/360));
				count++;
			}
			camera_tr.LookAt(new Vector3(0,1,0));
			if(Input.GetMouseButtonDown(0)){
				step+=90;
			}
		}else if(step==500){
			// Moves the light far out of view.
			hikari_tr.position=new Vector3(-10000,0,0);
			mikata_tr.position=new Vector3(0,0,10);
			mikata_anime.SetBool("aruku2",true);
			camera_tr.position=new Vector3(-2,2,1);
			camera_tr.eulerAngles=new Vector3(20,10,0);
			msg_txt.text="帰る事はいつでも出来る。\nそう思い、私はまた奥深くへと進んでいくのだった。";
			step+=10;
		}else if(step==510){
			// Walks at 0.008 per frame and stops at z=100.
			if(mikata_tr.position.z<100){
				mikata_tr.position=new Vector3(0,0,mikata_tr.position.z+0.008f);
			}
			if(Input.GetMouseButtonDown(0)){
				// The flag is set before save.savefile() runs, then scene "heya" loads by name.
				static_number.endingmita=true;
				save.savefile();
				Application.LoadLevel("heya");
			}
		}
	}
}
