using UnityEngine;

public class RotateThisGO : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees a second, whatever the frame rate.
		transform.RotateAround (transform.position, Vector3.up, 50f * Time.deltaTime);
	
	}
}
