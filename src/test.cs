using UnityEngine;

public class test : MonoBehaviour {

	Camera camera_camera;
	GameObject cube_ob;
	Transform cube_tr;


	// Use this for initialization
	void Start () 
	{
		camera_camera =gameObject.GetComponent<Camera>();
		cube_ob=GameObject.Find("Cube");
		cube_tr=cube_ob.transform;
		// Logs the cube's screen position once at startup.
		Debug.Log(camera_camera.WorldToScreenPoint(cube_tr.position));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
