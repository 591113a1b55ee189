using UnityEngine;

public class hitcontroler : MonoBehaviour {

	public bool destroy_flag=false;
	/// <summary>
	/// The countdown runs from spawn even while destroy_flag is false, so once set the object goes
	/// at once if 60 frames have passed.
	/// </summary>
	int destroy_count = 60;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		destroy_count--;
		if(destroy_flag&&destroy_count<=0){
			Destroy (gameObject);
		}
	}
}
