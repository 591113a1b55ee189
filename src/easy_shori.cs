/*
 * Destroys its game object once destroy_flag is set and more than destroy_timing frames (default
 * 600) have been counted.
 */
using UnityEngine;

public class easy_shori : MonoBehaviour {
	int destroy_count;
	public bool destroy_flag;
	
	public int destroy_timing = 600;
	// Use this for initialization
	
	void Awake () {
	
	}
	
	void Start () {
	
	}
	
	void Update () {
		if(destroy_flag){
		destroy_count++;
			if(destroy_count > destroy_timing){
			Destroy(this.gameObject);
			}
		}
	}
}
