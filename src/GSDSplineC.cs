using UnityEngine;

public class GSDSplineC : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Switches this component off on its first frame; Start runs only once, so re-enabling it
		// later won't repeat this.
		enabled = false;
	
	}
}
