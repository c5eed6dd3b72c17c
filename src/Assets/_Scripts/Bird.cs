/*
 * Records the start position and rotation at Start so ResetPosition can put the bird back.
 */
using UnityEngine;

public class Bird : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startRotation = transform.rotation;
	}

	public void ResetPosition () {
		transform.position = startPos;
		transform.rotation = startRotation;
	}
}
