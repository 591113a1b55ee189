using UnityEngine;
using System.IO;

/// <summary>
/// Title screen: reads the save, writing a blank one first when there is none; a click goes to the
/// home room.
/// </summary>
public class title_controler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!File.Exists(Application.dataPath+"/double")){
			save.shokisettei();
		}
		save.loadfile();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Application.LoadLevel("heya");
		}
	}
}
