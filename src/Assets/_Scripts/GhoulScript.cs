/*
 * While isMoving is true, swings the object about the z axis around a point 10 units left of its
 * start, at 200 degrees per second, so a full turn takes 1.8 seconds. ResetPosition restores the
 * start pose.
 */
using UnityEngine;

public class GhoulScript : MonoBehaviour {
	
	Vector3 rotationCenter;
	Quaternion startRotation;
	
	Vector3 startPos;
	
	float slidingUpSpeed = 25f;
	float slidingDownSpeed = 20f;
	float slidingRange = 6;
	bool slidingUp = true;
	
	bool isMoving = true;
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startRotation = transform.rotation;
		rotationCenter = new Vector3(transform.position.x-10, transform.position.y, transform.position.z);
	}
	
	public void ResetPosition () {
		transform.position = startPos;
		transform.rotation = startRotation;
	}
	
	public void SetMoving(bool isMove) {
		isMoving = isMove;
	}
	
	// Update is called once per frame
	void Update () {	
		if(isMoving) {
			transform.RotateAround(rotationCenter, Vector3.forward, 200 * Time.deltaTime);
		}
	}
}
