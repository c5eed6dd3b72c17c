using UnityEngine;

public static class GlobalSettings {
	
	public enum GUICorner {
		CORNER_TOP_LEFT,
		CORNER_TOP_RIGHT
	};
	
	public static string SCENE_INGAME = "InGame";
	public static string SCENE_MENU_A = "MenuA";
	
	public static bool soundEnabled = true;
	public static float soundVolume = 100; // 0 - 100
	public static GameObject soundMenuMusic;
	
	public static bool scoreLagIssues = false;
	
	// nothing in the game records a purchase yet: only a test sets this
	internal static bool purchasedPreviously = false;
	
	public const float minSecsBetweenAds = 60.0f;
	private static float lastAdTime = -minSecsBetweenAds;
	
	// places the transform xOffset, yOffset screen pixels in from the corner, keeping its z.
	public static void SetTransformRelativeToCorner(GUICorner corner, float xOffset, float yOffset, Transform transformToPlace, Camera guiCamera) {
		float screenX = xOffset;
		if(corner == GUICorner.CORNER_TOP_RIGHT) {
			screenX = Screen.width - xOffset;
		}
		Vector3 worldPos = guiCamera.ScreenToWorldPoint(new Vector3(screenX, Screen.height - yOffset, 0));
		transformToPlace.position = new Vector3(worldPos.x, worldPos.y, transformToPlace.position.z);
	}
	
	public static bool IsIphone5Aspect() {
		return (float) Screen.width / Screen.height > 1.7f; // 16:9
	}
	
	public static bool IsIpadAspect() {
		return (float) Screen.width / Screen.height < 1.4f; // 4:3
	}
	
	// the achievements service (Game Center) is not part of these scripts: the lagged synch is done once.
	public static void SynchAchievements(bool forceSynch) {
		scoreLagIssues = false;
	}
	
	public static bool HasPurchasedPreviously() {
		return purchasedPreviously;
	}
	
	public static bool EnoughTimePassedSinceLastAd() {
		if(Time.realtimeSinceStartup - lastAdTime < minSecsBetweenAds) {
			return false;
		}
		lastAdTime = Time.realtimeSinceStartup;
		return true;
	}
}
