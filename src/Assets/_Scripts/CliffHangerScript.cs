/*
 * Animates a figure that drops once told to fall. Start and ResetPosition record or restore the
 * start pose, rewind to frame 0 and draw it. While isFalling is false, Update does nothing. When
 * falling, the object moves down 20 units per second and steps through its four frames every
 * frameDelay seconds, then holds on the last one instead of looping. DrawFrame shows one
 * sprite-sheet tile by setting the offset and scale on the object's own material.
 */
using UnityEngine;

public class CliffHangerScript : MonoBehaviour {

	Vector3 rotationCenter;
	
	Quaternion startRotation;
	
	
	int currentFrameIndex;
	Vector3 startPos;
	
	bool isFalling = false;
	
	float slidingDownSpeed = 50f;
	float slidingRange = 6;
	bool slidingUp = true;
	
	bool isMoving = true;
	
	float animationTimer;
	int[] animationFrames = new int[] {0, 1, 2, 3};
	int numberOfFrames;
	public float frameDelay = 0.05f;
	
	public float tileWidth = 256;  // specify as tilesize in pixels.
	public float tileHeight = 110;
	public float tileSheetPixelWidth = 256; // width of tilesheet.
	public float tilesAcross = 2; // number of tiles across.
	
	void Start() {
		startPos = transform.position;
		startRotation = transform.rotation;
		rotationCenter = transform.position;
		
		currentFrameIndex = 0;
		// The timer starts at frameDelay, so the first falling frame already exceeds it and shows
		// frame 1 at once.
		animationTimer = frameDelay;
		
		DrawFrame(animationFrames[currentFrameIndex]);
	}
	
	void DrawFrame(int frameToDraw) {
		float u = 0;
		float v = 0;
		float width = 0;
		float height = 0;
		
		int tileX = frameToDraw % ((int) tilesAcross);
		int tileY = frameToDraw / ((int) tilesAcross);
		
		
		u = tileX * tileWidth;
		v = tileY * tileHeight;
		width = u + tileWidth;
		height = v + tileHeight;
		
		// With the defaults, frame 2 is tile (0,1): v=110, height=220, giving a y offset of
		// (256-220)/256, about 0.14.
		transform.renderer.material.mainTextureOffset = new Vector2(u / tileSheetPixelWidth, (tileSheetPixelWidth - height) / tileSheetPixelWidth);
		transform.renderer.material.mainTextureScale = new Vector2((width - u) / tileSheetPixelWidth, (height - v) / tileSheetPixelWidth);
	}
	
	public void SetFalling(bool falling) {
		isFalling = falling;
		isMoving = true;
	}
	
	public bool IsFalling() {
		return isFalling;
	}

	public void ResetPosition () {
		isFalling = false;
		isMoving = false;
		
		transform.position = startPos;
		transform.rotation = startRotation;
		
		currentFrameIndex = 0;
		animationTimer = frameDelay;
		
		DrawFrame(animationFrames[currentFrameIndex]);
	}
	
	public void SetMoving(bool isMove) {
		isMoving = isMove;
	}

	// Update is called once per frame
	void Update () {
		
		if(isFalling == false) {
			return;
		}
		
		transform.Translate(new Vector3(0, -20 * Time.deltaTime, 0));
				
		if(isFalling) {
			
			animationTimer += Time.deltaTime;
			if(animationTimer > frameDelay) {
				animationTimer = 0.0f;
				currentFrameIndex++;
				if(currentFrameIndex >= animationFrames.Length) {
					// Clamps at the last frame, so the final pose stays until ResetPosition.
					currentFrameIndex = animationFrames.Length-1;
				}
			}
			DrawFrame(animationFrames[currentFrameIndex]);
			
		}
	}
}
