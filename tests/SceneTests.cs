using UnityEngine;
using Xunit;

// the screens as the example builds them and the engine runs them
public class SceneTests : EngineTest {
	static readonly Color pressed = new Color(0.6f, 0.6f, 0.6f, 1.0f);

	static void Load(string scene) {
		Scenes.Register();
		Application.LoadLevel(scene);
		Host.Frame(0);
		Host.Frame(1 / 30f);
	}

	static void Tap(float x, float y) {
		Host.Tap(x, y);
		Host.Frame(1 / 30f);
	}

	[Fact]
	public void AdBannerLaysOutForTheScreen() {
		Load(GlobalSettings.SCENE_MENU_A);
		Transform background = Find("AdBackground").transform;
		Assert.Equal(new Vector3(480 * 1.2f, 320, 1.04f), background.localScale);
		Assert.Equal(new Vector3(0, -8, 10), background.position);
		Assert.Equal(new Vector3(-266.5f, 142.5f, 0), Find("BackButton").transform.position);
		Host.SetScreen(1024, 768);
		Load(GlobalSettings.SCENE_MENU_A);
		Assert.Equal(new Vector3(0, 0, 10), Find("AdBackground").transform.position);
	}

	[Fact]
	public void BackGreysAndAFifthOfASecondLaterClosesTheBanner() {
		GlobalSettings.soundVolume = 50;
		Load(GlobalSettings.SCENE_MENU_A);
		Renderer back = Find("BackButton").renderer;
		Tap(35, 605);
		GlobalSettings.soundVolume = 100;
		Assert.Equal(pressed, back.material.color);
		Assert.Equal("LoadLevel MenuA\nPlay ButtonSound\n", output.ToString());
		Assert.Equal(0.5f, Find("ButtonSound").audio.volume);
		Program.Wait(0.1f);
		Assert.True(Find("AdBanner").activeSelf);
		Program.Wait(0.2f);
		Assert.Equal(Color.white, back.material.color);
		Assert.False(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void GetItGreysAndThenOpensThePublishersPage() {
		GlobalSettings.soundEnabled = false;
		Load(GlobalSettings.SCENE_MENU_A);
		Tap(808, 120);
		Assert.Equal(pressed, Find("GetItButton").renderer.material.color);
		Assert.Equal("LoadLevel MenuA\n", output.ToString());
		Program.Wait(0.3f);
		Assert.Equal("LoadLevel MenuA\nOpenURL https://www.facebook.com/ExamplePublisher\n", output.ToString());
		Assert.True(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void ATapOutsideTheButtonsDoesNothing() {
		Load(GlobalSettings.SCENE_MENU_A);
		Tap(568, 320);
		Program.Wait(0.3f);
		Assert.Equal("LoadLevel MenuA\n", output.ToString());
		Assert.Equal(Color.white, Find("BackButton").renderer.material.color);
		Assert.Equal(Color.white, Find("GetItButton").renderer.material.color);
		Assert.True(Find("AdBanner").activeSelf);
	}

	[Fact]
	public void CreditsTapLoadsTheMenuOnTheNextFrame() {
		Load("EndGame");
		TextMesh body = (TextMesh) Find("TextBodyShadow").transform.GetComponent("TextMesh");
		Assert.StartsWith("Stickman Snowboarder", body.text);
		Assert.Equal("Credits", ((TextMesh) Find("TextTitleShadow").transform.GetComponent("TextMesh")).text);
		Assert.True(Find("LoadingHourglass").transform.position.x < -200);
		Tap(10, 10);
		Assert.DoesNotContain("LoadLevel MenuA", output.ToString());
		Assert.Contains("Play ButtonSound", output.ToString());
		Assert.True(Find("LoadingHourglass").transform.position.x > -200);
		Host.Frame(1 / 30f);
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
	}

	[Fact]
	public void CreditsEscapeLoadsTheMenuAtOnce() {
		Load("EndGame");
		Host.Key(KeyCode.Escape);
		Host.Frame(1 / 30f);
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
	}

	[Fact]
	public void CreditsScrollAfterThePauseAndReturnToTheMenuAtTheEnd() {
		Load("EndGame");
		Transform scrolling = Find("ScrollingText").transform;
		Program.Wait(2.7f);
		Assert.Equal(0, scrolling.position.y);
		Program.Wait(1);
		Assert.True(scrolling.position.y > 0);
		Program.Wait(41);
		Assert.Equal(GlobalSettings.SCENE_MENU_A, Application.loadedLevelName);
		Assert.DoesNotContain("Play ButtonSound", output.ToString());
	}

	[Fact]
	public void CreditsSynchLaggedAchievementsAndKeepTheMenuMusicPlaying() {
		GlobalSettings.scoreLagIssues = true;
		Load("EndGame");
		Assert.False(GlobalSettings.scoreLagIssues);
		GameObject music = Find("MenuMusic");
		Assert.Same(music, GlobalSettings.soundMenuMusic);
		Application.LoadLevel("EndGame");
		Host.Frame(0);
		Host.Frame(1 / 30f);
		Assert.Contains(music, Host.objects);
		Assert.Equal("LoadLevel EndGame\nPlay MenuMusic\nLoadLevel EndGame\n", output.ToString());
	}

	[Fact]
	public void CutsceneLoadsTheGameWhoseObjectsRun() {
		Load("Cutscene");
		Assert.Equal(GlobalSettings.SCENE_INGAME, Application.loadedLevelName);
		Host.Frame(0.1f);
		AssertNear(Quaternion.Euler(0, 37.5f, 0), Find("Arrow").transform.rotation);
	}

	[Fact]
	public void ChartboostClicksReachTheSkaterOnlyWhileItIsInTheGame() {
		Load(GlobalSettings.SCENE_INGAME);
		AdHelper.ShowingChartboostAd = true;
		ChartboostManager.ClickInterstitial("IngameWithAdmob");
		Assert.False(AdHelper.ShowingChartboostAd);
		Assert.Contains("didClickInterstitialEvent: IngameWithAdmob", output.ToString());
		Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
		Host.Frame(0);
		AdHelper.ShowingChartboostAd = true;
		ChartboostManager.ClickInterstitial("IngameWithAdmob");
		Assert.True(AdHelper.ShowingChartboostAd);
	}
}
