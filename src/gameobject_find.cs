/*
 * Finds named scene objects once in Awake and keeps them, plus the game controller and BGM
 * controller components, in static fields. Other scripts, such as item, reach shared state through
 * gameobject_find.gamecontroler_sc instead of searching the scene themselves. GameObject.Find
 * returns null when no active object has the name.
 */
using UnityEngine;

public class gameobject_find : MonoBehaviour {

	public static GameObject explosion_ob;
	public static GameObject tama_ob;
	public static GameObject explosion_mini_ob;
	public static GameObject hantei_ob;
	public static GameObject gamecontroler_ob;
	public static GameObject fire_spray_ob;
	public static GameObject tekicopy_folder_ob;
	public static GameObject camera_ob;
	public static Transform tekicopy_folder_tr;
	public static gamecontroler  gamecontroler_sc;
	public static BGMcontroler BGMcontroler_sc;

	// Use this for initialization
	void Awake () {
		camera_ob = GameObject.Find("camera");
		explosion_ob = GameObject.Find ("explosion_moto");
		tama_ob = GameObject.Find("tama_moto");
		gamecontroler_ob = GameObject.Find ("gamecontroler");
		fire_spray_ob = GameObject.Find ("fire_spray_moto");
		explosion_mini_ob = GameObject.Find ("explosion_mini_moto");
		tekicopy_folder_ob = GameObject.Find ("tekicopy_folder");
		hantei_ob = GameObject.Find ("hantei_moto");
		// The transform and the two GetComponent calls dereference the results found above, so a
		// missing tekicopy_folder, gamecontroler or camera object throws here.
		tekicopy_folder_tr = tekicopy_folder_ob.transform;
		gamecontroler_sc = gamecontroler_ob.GetComponent<gamecontroler> ();
		BGMcontroler_sc = camera_ob.GetComponent<BGMcontroler> ();
	}
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public static void start_gameobject_find(){
	}
}
