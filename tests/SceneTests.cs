using UnityEngine;
using Xunit;

// the screens as the example builds them and the engine runs them
public class SceneTests : EngineTest {
	static readonly Color pressed = new Color(0.6f, 0.6f, 0.6f, 1.0f);

	[Fact]
	public void AdBannerLaysOutForTheScreen() {
		Program.Start(GlobalSettings.SCENE_MENU_A);
		Transform background = Find("AdBackground").transform;
		// On 1136x640 the background is 480 * 1.2 wide and sits 8 units low; on the 4:3 screen
		// below it is centred.
		Assert.Equal(new Vector3(480 * 1.2f, 320, 1.04f), background.localScale);
		Assert.Equal(new Vector3(0, -8, 10), background.position);
		// This is 35 pixels in from the top-left corner, the same point the corner test in
		// ScriptTests reaches with a 160-unit orthographic camera.
		Assert.Equal(new Vector3(-266.5f, 142.5f, 0), Find("BackButton").transform.position);
		Host.SetScreen(1024, 768);
		Program.Start(GlobalSettings.SCENE_MENU_A);
		Assert.Equal(new Vector3(0, 0, 10), Find("AdBackground").transform.position);
	}

	[Fact]
	public void BackGreysAndAFifthOfASecondLaterClosesTheBanner() {
		GlobalSettings.soundVolume = 50;
		Program.Start(GlobalSettings.SCENE_MENU_A);
		Renderer back = Find("BackButton").renderer;
		// Pixel 605 from the bottom is 35 from the top of a 640-high screen, which is where the
		// back button sits.
		Program.Run("tap 35 605");
		Assert.Equal(pressed, back.material.color);
		Assert.Equal("LoadLevel MenuA\nPlay ButtonSound\n", output.ToString());
		// A volume of 50 on the 0 - 100 scale reaches the button's audio source as 0.5.
		Assert.Equal(0.5f, Find("ButtonSound").audio.volume);
		// The wait of 0.1 s is three frames, and the banner is still up; after six more, about 0.3
		// s past the tap, the button is white again and the banner is closed.
		Program.Run("wait 0.1");
		Assert.True(Find("AdBanner").activeSelf);
		Program.Run("wait 0.2");
		Assert.Equal(Color.white, back.material.color);
		Assert.False(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void GetItGreysAndThenOpensThePublishersPage() {
		GlobalSettings.soundEnabled = false;
		Program.Start(GlobalSettings.SCENE_MENU_A);
		Program.Run("tap 808 120");
		Assert.Equal(pressed, Find("GetItButton").renderer.material.color);
		// With sound off, the tap prints no Play line; only the page opening follows the delay.
		Assert.Equal("LoadLevel MenuA\n", output.ToString());
		Program.Run("wait 0.3");
		Assert.Equal("LoadLevel MenuA\nOpenURL https://www.facebook.com/ExamplePublisher\n", output.ToString());
		Assert.True(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void ATapOutsideTheButtonsDoesNothing() {
		Program.Start(GlobalSettings.SCENE_MENU_A);
		// 568, 320 is the screen centre, away from both buttons.
		Program.Run("tap 568 320");
		Program.Run("wait 0.3");
		Assert.Equal("LoadLevel MenuA\n", output.ToString());
		Assert.Equal(Color.white, Find("BackButton").renderer.material.color);
		Assert.Equal(Color.white, Find("GetItButton").renderer.material.color);
		Assert.True(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void CreditsTapLoadsTheMenuOnTheNextFrame() {
		Program.Start("EndGame");
		TextMesh body = (TextMesh) Find("TextBodyShadow").transform.GetComponent("TextMesh");
		Assert.StartsWith("Stickman Snowboarder", body.text);
		Assert.Equal("Credits", ((TextMesh) Find("TextTitleShadow").transform.GetComponent("TextMesh")).text);
		// The loading hourglass waits off to the left until a tap brings it in.
		Assert.True(Find("LoadingHourglass").transform.position.x < -200);
		Program.Run("tap 10 10");
		// The tap plays the click, but the menu load only happens on the following frame.
		Assert.DoesNotContain("LoadLevel MenuA", output.ToString());
		Assert.Contains("Play ButtonSound", output.ToString());
		Assert.True(Find("LoadingHourglass").transform.position.x > -200);
		Host.Frame(1 / 30f);
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
	}

	[Fact]
	public void CreditsEscapeLoadsTheMenuAtOnce() {
		Program.Start("EndGame");
		Program.Run("key Escape");
		// Escape loads the menu within the key's own frame, with no frame of delay.
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
	}

	[Fact]
	public void CreditsScrollAfterThePauseAndReturnToTheMenuAtTheEnd() {
		Program.Start("EndGame");
		Transform scrolling = Find("ScrollingText").transform;
		// 2.7 s is 81 frames with the text still at height zero; within the next second it starts
		// to rise.
		Program.Run("wait 2.7");
		Assert.Equal(0, scrolling.position.y);
		Program.Run("wait 1");
		Assert.True(scrolling.position.y > 0);
		Program.Run("wait 41");
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
		// The automatic return at the end plays no button click.
		Assert.DoesNotContain("Play ButtonSound", output.ToString());
	}

	[Fact]
	public void CreditsSynchLaggedAchievementsAndKeepTheMenuMusicPlaying() {
		GlobalSettings.scoreLagIssues = true;
		Program.Start("EndGame");
		// Starting the credits clears the lag flag.
		Assert.False(GlobalSettings.scoreLagIssues);
		GameObject music = Find("MenuMusic");
		Assert.Same(music, GlobalSettings.soundMenuMusic);
		// A second start keeps the same music object in the world and prints no second Play line.
		Program.Start("EndGame");
		Assert.Contains(music, Host.objects);
		Assert.Equal("LoadLevel EndGame\nPlay MenuMusic\nLoadLevel EndGame\n", output.ToString());
	}

	[Fact]
	public void CutsceneLoadsTheGameWhoseObjectsRun() {
		Program.Start("Cutscene");
		// Start's two frames already carry the cutscene on to the game scene.
		Assert.Equal(GlobalSettings.SCENE_INGAME, Application.loadedLevelName);
		Host.Frame(0.1f);
		// One 0.1 s frame turns the arrow 37.5 degrees, the same rate as in the arrow script test.
		AssertNear(Quaternion.Euler(0, 37.5f, 0), Find("Arrow").transform.rotation);
	}

	[Fact]
	public void ChartboostClicksReachTheSkaterOnlyWhileItIsInTheGame() {
		Program.Start(GlobalSettings.SCENE_INGAME);
		AdHelper.ShowingChartboostAd = true;
		// In the game the click clears the ad flag and is logged; once the menu is loaded, the
		// same click leaves the flag set.
		ChartboostManager.ClickInterstitial("IngameWithAdmob");
		Assert.False(AdHelper.ShowingChartboostAd);
		Assert.Contains("didClickInterstitialEvent: IngameWithAdmob", output.ToString());
		Program.Start(GlobalSettings.SCENE_MENU_A);
		AdHelper.ShowingChartboostAd = true;
		ChartboostManager.ClickInterstitial("IngameWithAdmob");
		Assert.True(AdHelper.ShowingChartboostAd);
	}
}
