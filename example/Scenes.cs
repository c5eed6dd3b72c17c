// The game's scenes as Unity would load them (the scene files are not written here): each screen's
// objects with what the inspector gives the scripts, registered with the host under their names.
using UnityEngine;

/// <summary>
/// Each builder runs when Application.LoadLevel names its scene: at the end of that frame the host
/// removes every object not kept and calls the builder, and the new scripts' Start runs on the
/// following frame.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Registering a name again replaces its builder, so calling this before every start is
	/// harmless.
	/// </summary>
	public static void Register() {
		Host.RegisterScene(GlobalSettings.SCENE_MENU_A, MenuA);
		Host.RegisterScene("EndGame", EndGame);
		Host.RegisterScene("Cutscene", () => Make("CutsceneLoader", 0, 0, 0, false).AddComponent<CutsceneLoader>());
		Host.RegisterScene(GlobalSettings.SCENE_INGAME, InGame);
	}
	
	// the main menu with the ad banner open
	static void MenuA() {
		Camera camera = MainCamera();
		GameObject banner = Make("AdBanner", 0, 0, 0, false);
		MenuScript_A menu = Make("MainMenu", 0, 0, 0, false).AddComponent<MenuScript_A>();
		menu.adBanner = banner;
		// Fields are assigned after AddComponent, so an OnEnable sent on adding would see them
		// unset; Start, sent on the next frame, sees them all.
		AdBannerScript ad = banner.AddComponent<AdBannerScript>();
		ad.adBannerCamera = camera;
		ad.mainMenuBackground = Make("AdBackground", 0, 0, 10, true, 480, 320).transform;
		ad.mainMenuBackButton = Button("BackButton", 0, 0, 40, 40); // the script puts it in the top-left corner
		ad.mainMenuGetItButton = Button("GetItButton", 120, -100, 80, 30);
		ad.soundButtonPress = Sound("ButtonSound");
		ad.callbackMenuScript = menu;
	}
	
	// the credits
	static void EndGame() {
		MainCamera();
		EndGameScript credits = Make("Credits", 0, 0, 0, false).AddComponent<EndGameScript>();
		credits.loadingHourglass = Make("LoadingHourglass", 0, 0, 0, true, 20, 20).transform;
		credits.endgameBackground = Make("EndgameBackground", 0, 0, 10, true, 480, 320).transform;
		credits.textTitle = Text("TextTitle", "Credits", 0, 130, 0);
		// Each shadow sits one unit right of, one unit below and one unit farther from the camera
		// than its text, so it lies behind the text.
		credits.textTitleShadow = Text("TextTitleShadow", "", 1, 129, 1);
		credits.textBody = Text("TextBody", "", 0, 90, 0);
		credits.textBodyShadow = Text("TextBodyShadow", "", 1, 89, 1);
		credits.scrollingTextParent = Make("ScrollingText", 0, 0, 0, false).transform;
		credits.soundButtonPress = Sound("ButtonSound");
		credits.soundMenuMusic = Sound("MenuMusic");
	}
	
	// one of each in-game object, the skater among them
	static void InGame() {
		MainCamera();
		Make("AnimatingObject", -150, 80, 0).AddComponent<AnimatingObject>().animationFrames = new int[] { 0, 1, 2, 3 };
		Make("Arrow", -100, 80, 0).AddComponent<ArrowRotationScript>();
		// At z 20 the backdrop is farther from the camera than every other object; at 480 units
		// wide it is narrower than the 568 units a 1136-pixel-wide screen shows.
		Make("BackImage", 0, 0, 20, true, 480, 320).AddComponent<BackImageJitter>();
		Make("Ghoul", 100, 80, 0).AddComponent<GhoulScript>();
		Make("Boulder", -150, 0, 0).AddComponent<Boulder>();
		Car car = Make("Car", -50, 0, 0).AddComponent<Car>();
		// The wheels are placed directly in world units: 6.3 left of and 7.2 right of the car's x
		// of -50, 2.1 below it, and one unit nearer the camera.
		car.lhsWheel = Make("CarWheelLHS", -56.3f, -2.1f, -1).transform;
		car.rhsWheel = Make("CarWheelRHS", -42.8f, -2.1f, -1).transform;
		Make("CliffHanger", 50, 0, 0).AddComponent<CliffHangerScript>();
		Make("Bird", 150, 0, 0).AddComponent<Bird>();
		Make("Buggy", -150, -80, 0).AddComponent<Buggy>();
		Make("FallingObject", -50, -80, 0).AddComponent<FallingObject>();
		Make("EditorTile", 50, -80, 0).AddComponent<EditorTile>();
		Make("Skater", 150, -80, 0).AddComponent<SkaterControl>();
	}
	
	/// <summary>
	/// A half-height of 160 makes the screen 320 units tall: on a 640-pixel screen that is 0.5
	/// units a pixel, so a tap at pixel (568, 320) lands on world (0, 0).
	/// </summary>
	static Camera MainCamera() {
		Camera camera = Make("Main Camera", 0, 0, -10, false).AddComponent<Camera>();
		camera.orthographicSize = 160;
		return camera;
	}
	
	/// <summary>
	/// Width and height go into localScale, which is also the box a BoxCollider covers; a drawn
	/// object gets a Renderer, whose material colour and offset the show command lists.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, bool drawn = true, float width = 10, float height = 10) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(width, height, 1);
		if(drawn)
			o.AddComponent<Renderer>();
		return o;
	}
	
	static Transform Button(string name, float x, float y, float width, float height) {
		GameObject button = Make(name, x, y, 0, true, width, height);
		button.AddComponent<BoxCollider>();
		return button.transform;
	}
	
	static Transform Text(string name, string text, float x, float y, float z) {
		GameObject o = Make(name, x, y, z);
		o.AddComponent<TextMesh>().text = text;
		return o.transform;
	}
	
	static GameObject Sound(string name) {
		GameObject o = Make(name, 0, 0, 0, false);
		o.AddComponent<AudioSource>();
		return o;
	}
}
