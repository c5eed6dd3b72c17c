/*
 * Keeps a car's velocity and wheel placement for movement code elsewhere. Once carActivated is
 * set, each frame snaps both wheels to fixed offsets from the body and adds speedInc per second to
 * x until it reaches maxCarVelocity. ResetPosition restores the start pose, the velocity and the
 * flags, then realigns the wheels.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	
	Quaternion startRotation;
	Vector3 startPos;
	
	public bool carActivated = false;
	public bool carBlocked = false;
	
	Vector3 carVelocity;
	
	Vector3 initCarVelocity = new Vector3(15, -15, 0);
	
	float carWheelLHSYOffset = -2.1f;
	float carWheelLHSXoffset = -6.3f;
	float carWheelRHSYOffset = -2.1f;
	float carWheelRHSXoffset = +7.2f;
	
	public Transform lhsWheel;
	public Transform rhsWheel;
	
	float maxCarVelocity = 75f;
	float speedInc = 90.0f;
	
	public Vector3 GetCarVelocity () {
		return carVelocity;
	}
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startRotation = transform.rotation;
		carVelocity = initCarVelocity;
	}
	
	public bool IsValidCarTile(int tileID) {
		if(tileID == 1) { // upward slope
			return true;
		}
		return false;
	}
	
	public void ResetPosition () {
		carActivated = false;
		carBlocked = false;
		carVelocity = initCarVelocity;
		transform.position = startPos;
		transform.rotation = startRotation;
		
		UpdateWheelPositions();
	}
	
	public void UpdateWheelPositions() {
		if(lhsWheel != null) {
			// Each wheel keeps its own z, so only x and y follow the body; a null wheel is
			// skipped.
			lhsWheel.position = new Vector3(transform.position.x + carWheelLHSXoffset, transform.position.y + carWheelLHSYOffset, lhsWheel.position.z);
		}
		if(rhsWheel != null) {
			rhsWheel.position = new Vector3(transform.position.x + carWheelRHSXoffset, transform.position.y + carWheelRHSYOffset, rhsWheel.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(carActivated) {
			UpdateWheelPositions();
			UpdateVelocity();
		}
	}
	
	void UpdateVelocity () {
		// The check comes before the add, so x can end slightly above 75; starting from 15 at 90
		// per second, it reaches the cap in about 0.67 s.
		if(carVelocity.x < maxCarVelocity) {
			carVelocity = new Vector3(carVelocity.x + (speedInc * Time.deltaTime), carVelocity.y, carVelocity.z); 
		}
	}
}
