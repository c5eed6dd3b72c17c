using UnityEngine;
using Xunit;

// the in-game scripts as the engine runs them, and the calls the game's controller makes
public class ScriptTests : EngineTest {
	[Fact]
	public void AnimatingObjectStepsThroughItsFramesAndLoops() {
		AnimatingObject animating = Add<AnimatingObject>("AnimatingObject");
		// The offsets below follow the listed frames 0, 3 and 1 in turn, then wrap back to frame
		// 0.
		animating.animationFrames = new int[] { 0, 3, 1 };
		Material material = animating.renderer.sharedMaterial;
		Host.Frame(0.03f);
		Assert.Equal(new Vector2(0, 146 / 256f), material.mainTextureOffset);
		Assert.Equal(new Vector2(83 / 256f, 110 / 256f), material.mainTextureScale);
		Host.Frame(0.03f);
		Assert.Equal(new Vector2(83 / 256f, 36 / 256f), material.mainTextureOffset);
		Host.Frame(0.06f);
		Assert.Equal(new Vector2(83 / 256f, 146 / 256f), material.mainTextureOffset);
		Host.Frame(0.06f);
		Assert.Equal(new Vector2(0, 146 / 256f), material.mainTextureOffset);
	}

	[Fact]
	public void ArrowSpinsAboutYOnlyWhileVisible() {
		ArrowRotationScript arrow = Add<ArrowRotationScript>("Arrow");
		Host.Frame(0.1f);
		// 37.5 degrees in 0.1 s is 375 degrees per second; with the renderer hidden, the next
		// frame adds nothing.
		AssertNear(Quaternion.Euler(0, 37.5f, 0), arrow.transform.rotation);
		arrow.renderer.enabled = false;
		Host.Frame(0.1f);
		AssertNear(Quaternion.Euler(0, 37.5f, 0), arrow.transform.rotation);
	}

	[Fact]
	public void BackImageJittersEveryTenthOfASecond() {
		BackImageJitter jitter = Add<BackImageJitter>("BackImage");
		// Half of a tenth of a second changes nothing; at 0.1 s the offset moves by up to 0.005 on
		// each axis.
		Host.Frame(0.05f);
		Assert.Equal(new Vector2(0, 0), jitter.renderer.material.mainTextureOffset);
		Host.Frame(0.05f);
		Vector2 offset = jitter.renderer.material.mainTextureOffset;
		Assert.NotEqual(new Vector2(0, 0), offset);
		Assert.InRange(offset.x, 0, 0.005f);
		Assert.InRange(offset.y, 0, 0.005f);
		// The z tilt is the x offset times 50, so it is at most 0.25 degrees.
		AssertNear(Quaternion.Euler(0, 0, offset.x * 50), jitter.transform.rotation);
	}

	[Fact]
	public void GhoulCirclesAPointToItsLeftUntilStopped() {
		GhoulScript ghoul = Add<GhoulScript>("Ghoul", 30, 5);
		// Starting at (30, 5), 0.45 s brings the ghoul to (20, 15); with movement off, a further
		// frame leaves x at 20.
		Host.Frame(0.45f);
		Assert.Equal(20, ghoul.transform.position.x, 3);
		Assert.Equal(15, ghoul.transform.position.y, 3);
		ghoul.SetMoving(false);
		Host.Frame(0.45f);
		Assert.Equal(20, ghoul.transform.position.x, 3);
		ghoul.ResetPosition();
		Assert.Equal(new Vector3(30, 5, 0), ghoul.transform.position);
		AssertNear(Quaternion.identity, ghoul.transform.rotation);
	}

	[Fact]
	public void BoulderSpeedsUpDownhillAndResets() {
		Boulder boulder = Add<Boulder>("Boulder", 5, 5);
		boulder.currentTileSlope = 45;
		Host.Frame(0.5f);
		// On a 45 slope x grows by 32 per second: 45 + 32 * 0.5 = 61 after half a second.
		Assert.Equal(45 + 32 * 0.5f, boulder.GetVelocity().x);
		boulder.Activate();
		boulder.boulderActivated = true;
		boulder.boulderBlocked = true;
		boulder.transform.position = new Vector3(50, 0, 0);
		boulder.transform.rotation = Quaternion.Euler(0, 0, 30);
		// The reset must clear both flags and restore the velocity (45, -15, 0), the start pose
		// and a zero slope.
		boulder.ResetPosition();
		Assert.False(boulder.IsActivated() || boulder.boulderActivated || boulder.boulderBlocked);
		Assert.Equal(new Vector3(45, -15, 0), boulder.GetVelocity());
		Assert.Equal(new Vector3(5, 5, 0), boulder.transform.position);
		AssertNear(Quaternion.identity, boulder.transform.rotation);
		Assert.Equal(0, boulder.currentTileSlope);
	}

	[Fact]
	public void BoulderKeepsItsSpeedOnFlatGroundAndNeverPassesItsMaximum() {
		Boulder boulder = Add<Boulder>("Boulder");
		// A frame at slope zero, then one on a flat tile, both leave x at its start value of 45;
		// ten seconds at slope 90 stop at the cap of 257.
		Host.Frame(1);
		boulder.currentTileSlope = Tile.flatTileAngle;
		Host.Frame(1);
		Assert.Equal(45, boulder.GetVelocity().x);
		boulder.currentTileSlope = 90;
		Host.Frame(10);
		Assert.Equal(257, boulder.GetVelocity().x);
	}

	[Fact]
	public void BoulderAcceptsOnlyItsListedTiles() {
		Boulder boulder = Add<Boulder>("Boulder");
		// The checks pair accepted and refused neighbours: 9 but not 10, and 98 but not 99.
		Assert.True(boulder.IsValidBoulderTile(9));
		Assert.False(boulder.IsValidBoulderTile(10));
		Assert.True(boulder.IsValidBoulderTile(98));
		Assert.False(boulder.IsValidBoulderTile(99));
	}

	[Fact]
	public void CarOnceActivatedSpeedsUpWithItsWheelsAndResets() {
		Car car = Add<Car>("Car", 10, 20);
		car.lhsWheel = Add<Renderer>("CarWheelLHS").transform;
		car.rhsWheel = Add<Renderer>("CarWheelRHS").transform;
		// Both wheels start at z -1, so the test can see that the car keeps each wheel's depth.
		car.lhsWheel.position = car.rhsWheel.position = new Vector3(0, 0, -1);
		Host.Frame(0.1f);
		// Before activation the car neither speeds up from 15 nor moves its wheels.
		Assert.Equal(15, car.GetCarVelocity().x);
		Assert.Equal(new Vector3(0, 0, -1), car.lhsWheel.position);
		car.carActivated = true;
		Host.Frame(0.1f);
		// Once activated, 0.1 s lifts x from 15 to 24, a gain of 9, and the wheels move to the
		// points checked below.
		Assert.Equal(24, car.GetCarVelocity().x, 3);
		Assert.Equal(3.7f, car.lhsWheel.position.x, 3);
		Assert.Equal(17.2f, car.rhsWheel.position.x, 3);
		Assert.Equal(17.9f, car.rhsWheel.position.y, 3);
		Assert.Equal(-1, car.rhsWheel.position.z);
		car.carBlocked = true;
		car.transform.position = new Vector3(50, 50, 0);
		// The reset clears the flags and restores the velocity (15, -15, 0) and the start
		// position; the left wheel ends at (3.7, 17.9).
		car.ResetPosition();
		Assert.False(car.carActivated || car.carBlocked);
		Assert.Equal(new Vector3(15, -15, 0), car.GetCarVelocity());
		Assert.Equal(new Vector3(10, 20, 0), car.transform.position);
		Assert.Equal(3.7f, car.lhsWheel.position.x, 3);
		Assert.Equal(17.9f, car.lhsWheel.position.y, 3);
	}

	[Fact]
	public void CarStopsSpeedingUpAtItsMaximumAndTakesOnlyTileOne() {
		Car car = Add<Car>("Car");
		car.carActivated = true;
		// At a gain of 9 per tenth of a second, twenty frames reach the cap, so the top speed may
		// overshoot 75 by at most one step, and a further frame changes nothing.
		for(int i = 0; i < 20; i++)
			Host.Frame(0.1f);
		float top = car.GetCarVelocity().x;
		Assert.InRange(top, 75, 75 + 9);
		Host.Frame(0.1f);
		Assert.Equal(top, car.GetCarVelocity().x);
		Assert.True(car.IsValidCarTile(1));
		Assert.False(car.IsValidCarTile(0) || car.IsValidCarTile(2));
	}

	[Fact]
	public void CliffHangerSlidesDownPlayingItsFramesOnceAndResets() {
		CliffHangerScript hanger = Add<CliffHangerScript>("CliffHanger", 0, 30);
		Material material = hanger.renderer.material;
		// Until SetFalling(true), a whole second passes with no movement.
		Host.Frame(1);
		Assert.Equal(new Vector3(0, 30, 0), hanger.transform.position);
		hanger.SetFalling(true);
		Host.Frame(0.1f);
		Assert.Equal(new Vector2(1, 146 / 256f), material.mainTextureOffset);
		for(int i = 0; i < 5; i++)
			Host.Frame(0.1f);
		// After 0.6 s of falling the hanger has dropped 12 units to 18, and the offset stays on
		// the last frame instead of looping.
		Assert.Equal(18, hanger.transform.position.y, 3);
		Assert.Equal(new Vector2(1, 36 / 256f), material.mainTextureOffset);
		hanger.ResetPosition();
		Assert.Equal(new Vector3(0, 30, 0), hanger.transform.position);
		// The reset restores the position and the first frame's offset, with x back at 0.
		Assert.Equal(new Vector2(0, 146 / 256f), material.mainTextureOffset);
	}

	[Fact]
	public void BirdBuggyAndFallingObjectResetToTheirStartingPose() {
		Bird bird = Add<Bird>("Bird", 1, 2);
		Buggy buggy = Add<Buggy>("Buggy", 3, 4);
		FallingObject falling = Add<FallingObject>("FallingObject", 5, 6);
		// One frame runs before the transforms are moved; the resets must then bring back the
		// poses given to Add.
		Host.Frame(0.1f);
		foreach(Transform moved in new Transform[] { bird.transform, buggy.transform, falling.transform }) {
			moved.position = new Vector3(9, 9, 9);
			moved.rotation = Quaternion.Euler(0, 0, 45);
		}
		bird.ResetPosition();
		buggy.ResetPosition();
		falling.ResetPosition();
		Assert.Equal(new Vector3(1, 2, 0), bird.transform.position);
		Assert.Equal(new Vector3(3, 4, 0), buggy.transform.position);
		Assert.Equal(new Vector3(5, 6, 0), falling.transform.position);
		// Only the falling object's rotation is checked.
		AssertNear(Quaternion.identity, falling.transform.rotation);
	}

	[Fact]
	public void EditorTileKeepsTheTileIdItIsGiven() {
		EditorTile tile = Add<EditorTile>("EditorTile");
		// A new tile reports -1 until an id is set.
		Assert.Equal(-1, tile.GetTileID());
		tile.SetTileID(12);
		Assert.Equal(12, tile.GetTileID());
	}

	[Fact]
	public void AdmobRefusesAnAdTooSoonAfterTheLastOne() {
		// The ad timer starts one interval in the past, so this request prints nothing; the next
		// one, 59 s later, is one second short and is refused.
		Host.Frame(GlobalSettings.minSecsBetweenAds);
		AdHelper.AdmobShowInterstitial();
		Assert.Equal("", output.ToString());
		Host.Frame(GlobalSettings.minSecsBetweenAds - 1);
		AdHelper.AdmobShowInterstitial();
		Assert.Contains("TOO SOON SINCE LAST ADMOB AD!", output.ToString());
	}

	[Fact]
	public void AdmobShowsNothingToABuyer() {
		Host.Frame(GlobalSettings.minSecsBetweenAds);
		GlobalSettings.purchasedPreviously = true;
		AdHelper.AdmobShowInterstitial();
		GlobalSettings.purchasedPreviously = false;
		// With the purchase flag set, the call must not use up the interval, so the direct check
		// straight after it still passes.
		Assert.True(GlobalSettings.EnoughTimePassedSinceLastAd());
	}

	[Fact]
	public void AdmobIosIdsFollowTheDevice() {
		// The unit ids switch between the iPad and iPhone sets with the screen aspect, 4:3 here
		// and 16:9 below.
		Host.SetScreen(1024, 768);
		Assert.Equal("YOUR_IOS_IPAD_ADMOB_INTERSTITIAL_AD_UNIT_ID", AdHelper.AdmobiOSPlacementID);
		Assert.Equal("YOUR_IOS_IPAD_ADMOB_BANNER_AD_UNIT_ID", AdHelper.AdmobiOSBannerID);
		Host.SetScreen(1136, 640);
		Assert.Equal("YOUR_IOS_IPHONE_ADMOB_INTERSTITIAL_AD_UNIT_ID", AdHelper.AdmobiOSPlacementID);
		Assert.Equal("YOUR_IOS_IPHONE_ADMOB_BANNER_AD_UNIT_ID", AdHelper.AdmobiOSBannerID);
	}

	[Fact]
	public void RegisteringAdEventHandlersResetsTheAdState() {
		AdHelper.AllowAdmobWaterfall = AdHelper.ShowingChartboostAd = true;
		AdHelper.RegisterEventHandlers();
		// Both flags were set first, so this shows that registration resets them.
		Assert.False(AdHelper.AllowAdmobWaterfall || AdHelper.ShowingChartboostAd);
	}

	[Fact]
	public void TransformsArePlacedInFromEitherTopCorner() {
		Camera camera = Add<Camera>("Main Camera", 0, 0);
		// With a half-height of 160 over 640 pixels, one pixel is 0.5 world units, and the screen
		// centre 568, 320 maps to the origin.
		camera.orthographicSize = 160;
		Transform placed = Add<Renderer>("Button").transform;
		placed.position = new Vector3(0, 0, 5);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 35, 35, placed, camera);
		// Top-left 35, 35 gives screen y 640 - 35 = 605, so x = (35 - 568) * 0.5 = -266.5 and y =
		// (605 - 320) * 0.5 = 142.5; z stays 5.
		Assert.Equal(new Vector3(-266.5f, 142.5f, 5), placed.position);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_RIGHT, 1, 1, placed, camera);
		// Top-right 1, 1 gives screen x 1135 and y 639, so x = (1135 - 568) * 0.5 = 283.5 and y =
		// (639 - 320) * 0.5 = 159.5.
		Assert.Equal(new Vector3(283.5f, 159.5f, 5), placed.position);
	}

	[Fact]
	public void ScreenAspectsTellTheDevice() {
		// 1136/640 is 1.775, above 1.7; 1024/768 is 1.333, below 1.4; 960/640 is 1.5, which is
		// neither.
		Assert.True(GlobalSettings.IsIphone5Aspect());
		Assert.False(GlobalSettings.IsIpadAspect());
		Host.SetScreen(1024, 768);
		Assert.True(GlobalSettings.IsIpadAspect());
		Assert.False(GlobalSettings.IsIphone5Aspect());
		Host.SetScreen(960, 640);
		Assert.False(GlobalSettings.IsIpadAspect() || GlobalSettings.IsIphone5Aspect());
	}
}
