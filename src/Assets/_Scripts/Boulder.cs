/*
 * Holds a boulder's velocity and reset state for movement code elsewhere. Each frame
 * UpdateVelocity raises the x speed in proportion to currentTileSlope, which other code sets, and
 * caps it at maxBoulderVelocity; y is not changed here. ResetPosition restores the start pose, the
 * initial velocity, the slope and all flags. IsValidBoulderTile accepts a fixed set of tile IDs.
 */
using UnityEngine;

public class Boulder : MonoBehaviour {
	
	bool isActive = false;
	Quaternion startRotation;
	Vector3 startPos;
	
	public bool boulderActivated = false;
	public bool boulderBlocked = false;
	
	Vector3 boulderVelocity;
	
	Vector3 initBoulderVelocity = new Vector3(45, -15, 0);
	
	float maxFallingVelocity = -40;
	float maxBoulderVelocity = 257;
	float rotationSpeed = -530.0f;
	
	float speedIncMultiplier = 32;
	
	// tweak for end ski section
	public float currentTileSlope = 0;
	
	public Vector3 GetVelocity () {
		return boulderVelocity;
	}
	
	public float GetRotationSpeed () {
		return rotationSpeed;
	}
	
	public void Activate () {
		this.isActive = true;
	}
	
	public bool IsActivated () {
		return this.isActive;
	}
	
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		startRotation = transform.rotation;
		boulderVelocity = initBoulderVelocity;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateVelocity();
	}
	
	public void ResetPosition () {
		isActive = false;
		boulderActivated = false;
		boulderBlocked = false;
		boulderVelocity = initBoulderVelocity;
		transform.position = startPos;
		transform.rotation = startRotation;
		
		// tweak for end ski section
		currentTileSlope = 0;
	}
	
	void UpdateVelocity () {
		// Slope in degrees, scaled so that 45 gives the full speedIncMultiplier: a 22.5 slope adds
		// 16 units per second, and a negative slope lowers x.
		float speedMulFactor = currentTileSlope / 45f;
		float speedInc = speedIncMultiplier * speedMulFactor;
		
		// Both flat cases add nothing, even when Tile.flatTileAngle is not zero.
		if(currentTileSlope == 0 || currentTileSlope == Tile.flatTileAngle) {
			// we are on flat ground, can't increase speed by sliding down.  ignore speedmulfactor.
			speedInc = 0;
		}
		
		boulderVelocity = new Vector3(boulderVelocity.x + (speedInc * Time.deltaTime), boulderVelocity.y, boulderVelocity.z); 
		// The cap applies only upward; x has no lower limit here.
		if(boulderVelocity.x > maxBoulderVelocity) {
			boulderVelocity.x = maxBoulderVelocity;
		}
	}
	
	// hey boulder:  check the tile you're on in only these cases, or stop what you're doing.
	public bool IsValidBoulderTile(int tileID) {
        // Any ID not listed, including negative ones, returns false.
        if(tileID == 0 || 
            tileID == 1 ||
            tileID == 2 ||
            tileID == 3 ||
            tileID == 4 ||
            tileID == 5 ||
            tileID == 6 ||
            tileID == 7 ||
            tileID == 8 ||
            tileID == 9 ||
            tileID == 24 ||
            tileID == 25 ||
            tileID == 28 ||
            tileID == 29 ||
            tileID == 30 ||
            tileID == 31 ||
            tileID == 39 ||
            tileID == 40 ||
            tileID == 44 ||
            tileID == 45 ||
            tileID == 46 ||
            tileID == 47 ||
            tileID == 48 ||
            tileID == 49 ||
            tileID == 50 ||
            tileID == 51 ||
            tileID == 52 ||
            tileID == 53 ||
            tileID == 62 ||
            tileID == 66 ||
            tileID == 94 ||
            tileID == 95 ||
            tileID == 96 ||
            tileID == 97 ||
            tileID == 98) {
                return true;
        }
		return false;
	} 
}
