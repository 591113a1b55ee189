using UnityEngine;

/// <summary>
/// Empty component with no per-frame work of its own.
/// </summary>
public class position : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
