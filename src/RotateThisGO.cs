using UnityEngine;

public class RotateThisGO : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees every frame, so spin speed rises and falls with frame rate.
		transform.RotateAround (transform.position, Vector3.up, 50f);
	
	}
}
