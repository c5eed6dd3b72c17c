/*
 * Saves the start position and rotation at Start so ResetPosition can put the object back; isSlow
 * is public for other code.
 */
using UnityEngine;

public class FallingObject : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	public bool isSlow = false;
	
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
