/*
 * Loops a flipbook over animationFrames, advancing one entry each time more than frameDelay
 * seconds pass. It shows each frame by setting the texture offset and scale on sharedMaterial, so
 * every object using that material changes too.
 */
using UnityEngine;

public class AnimatingObject : MonoBehaviour {
	public int[] animationFrames;
	private int numberOfFrames;
	private int currentFrameIndex;
	private float animationTimer;
	public float frameDelay = 0.05f;
	
	public float tileWidth = 83;
	public float tileHeight = 110;
	public float tileSheetPixelWidth = 256;
	public float tilesAcross = 2;
	
	// Use this for initialization
	void Start () {
		numberOfFrames = animationFrames.Length;
	}
	
	// Update is called once per frame
	void Update () {
		animationTimer += Time.deltaTime;
		if(animationTimer > frameDelay) {
			animationTimer = 0.0f;
			currentFrameIndex++;
			if(currentFrameIndex >= animationFrames.Length) {
				currentFrameIndex = 0;
			}
		}
		// animationFrames needs at least one entry, or indexing here throws.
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
		
		// With the defaults, frame 3 is tile (1,1): u=83, v=110, height=220, giving offset (0.324,
		// 0.141); y is flipped because texture coordinates start at the bottom.
		transform.renderer.sharedMaterial.mainTextureOffset = new Vector2(u / tileSheetPixelWidth, (tileSheetPixelWidth - height) / tileSheetPixelWidth);
		transform.renderer.sharedMaterial.mainTextureScale = new Vector2((width - u) / tileSheetPixelWidth, (height - v) / tileSheetPixelWidth);
	}
}
