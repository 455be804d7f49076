/*
 * A component that disables itself as soon as Start runs.
 */
using UnityEngine;

public class GSDSplineI : MonoBehaviour {
	
	void Start () {
		
		enabled = false;
		
	}
	
}
