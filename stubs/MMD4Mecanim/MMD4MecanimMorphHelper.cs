// Stand-in for the third-party face-morph component: it only keeps the morph asked for.
using UnityEngine;

public class MMD4MecanimMorphHelper : MonoBehaviour {
	public string morphName;
	public float morphWeight;
}
