/*
 * Tests that rebuild the example's scene, run frames and check the camera, fader, saved stats,
 * tutorial, pooled obstacles, ads, video sharing and Facebook start-up. The constructor sends
 * console output into a buffer before building the scene, so anything printed during the build can
 * be counted with Logged. Load can be called again inside a test to start a new run on the same
 * saves folder. Dispose puts the console back and deletes that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using DarkTonic.PoolBoss;
using Facebook.Unity;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Each test builds the example's scene anew, with its saves in a fresh folder, and runs frames
/// through the engine stand-in's player loop.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Scene objects by name, replaced on every Load.
	/// </summary>
	Dictionary<string, GameObject> scene;
	GlobalControl gc;
	advertNew ads;
	/// <summary>
	/// Collects all console output for the whole test. It is not cleared by Load, so counts from
	/// Logged include earlier runs.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// A unique folder under the temp path, so no test reads another test's saves.
	/// </summary>
	readonly string saves = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	/// <summary>
	/// The save path must be set before Load, or the first run would read and write somewhere else.
	/// </summary>
	public GameTests () {
		Console.SetOut(log);
		Application.persistentDataPath = saves;
		Load();
	}

	public void Dispose () {
		Console.SetOut(console);
		if (Directory.Exists(saves)) Directory.Delete(saves, true);
	}

	// A new run of the game on the same saves.
	void Load () {
		// Clearing the loop stops the previous run's components from getting frames. Nulling the
		// static instances lets the new scene's objects register as the instances instead of being
		// removed as duplicates.
		PlayerLoop.Clear();
		advertNew.instance = null;
		fbScript.instance = null;
		scene = Scene.Build();
		gc = scene["GlobalControl"].GetComponent<GlobalControl>();
		ads = scene["Ads"].GetComponent<advertNew>();
	}

	T Get<T> (string name) { return scene[name].GetComponent<T>(); }
	Transform Player { get { return scene["Player"].transform; } }
	/// <summary>
	/// Regex.Escape makes the text match literally, so the result is the number of times it was
	/// printed.
	/// </summary>
	int Logged (string text) { return Regex.Matches(log.ToString(), Regex.Escape(text)).Count; }

	[Fact]
	public void CameraFollowsFastPlayerWithWideViewAndVignetteAndFreezesUnderMenu () {
		Get<Character>("Player").launched = true;
		Get<Rigidbody>("Player").velocity = new Vector3(0, 5, 160);
		PlayerLoop.Run(100);
		Transform cam = scene["Main Camera"].transform;
		// At this speed the field of view should have widened to about 75–80 and the vignette
		// should be on. The camera should stay within 20 units behind the player.
		Assert.InRange(Get<Camera>("Main Camera").fieldOfView, 75, 80.01f);
		Assert.True(Get<VignetteAndChromaticAberration>("Main Camera").enabled);
		Assert.InRange(cam.position.z, Player.position.z - 20, Player.position.z);

		// While the menu is open the camera must not move at all.
		gc.menuOn = true;
		Vector3 frozen = cam.position;
		PlayerLoop.Run(10);
		Assert.Equal(frozen, cam.position);
	}

	[Fact]
	public void CameraBlendsFromStartRotationAndEasesInLookStick () {
		PlayerLoop.Run(50);
		Transform cam = scene["Main Camera"].transform;
		Quaternion follow = cam.rotation;
		// Setting startTime to 1 restarts the blend. After one frame the pitch is near 0. After 60
		// frames startTime has counted back to 0 and the pitch matches the follow rotation to 2
		// decimal places.
		gc.startTime = 1;
		PlayerLoop.Run(1);
		Assert.InRange(cam.eulerAngles.x, 0, 1);
		PlayerLoop.Run(60);
		Assert.Equal(0, gc.startTime);
		Assert.Equal(follow.eulerAngles.x, cam.eulerAngles.x, 2);

		PlayerLoop.HoldAxis("Camera X", 1);
		PlayerLoop.Run(1);
		float eased = cam.eulerAngles.y;
		PlayerLoop.Run(100);
		// The yaw after the first held frame is above 0.1 but at least one degree below the yaw
		// after 100 more frames, so the turn speeds up gradually.
		Assert.InRange(eased, 0.1f, cam.eulerAngles.y - 1);
	}

	[Fact]
	public void FaderLoadsTheLevelAndEndsTransparent () {
		Fader fader = Get<Fader>("Fader");
		// After about 30 frames level 3 should be loaded, the fade material fully transparent and
		// the fader camera off again.
		fader.Fade(3);
		PlayerLoop.Run(1);
		Assert.True(fader.fading && Get<Camera>("Fader").enabled);
		PlayerLoop.Run(30);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, fader.fadeMat.color.a);
		Assert.False(fader.fading || Get<Camera>("Fader").enabled);
	}

	[Fact]
	public void StatsStartFreshAndIgnoreUnknownUpgrade () {
		PlayerLoop.Run(1);
		gameStats stats = gc.gameStats;
		// Stat 4 is not a known stat, so the reload should show the starting values: level 1,
		// money 1000, power 10 at cost 100, reward 50 at cost 150.
		stats.upgradeStat(4);
		Load();
		PlayerLoop.Run(1);
		stats = gc.gameStats;
		Assert.Equal((1, 1000d, 1, 100d, 10d), (stats.level, stats.money, stats.powerLevel, stats.powerCost, stats.power));
		Assert.Equal((1, 150d, 50d), (stats.rewardLevel, stats.rewardCost, stats.reward));
	}

	[Fact]
	public void StatsComeBackLeveledAndUpgradedOnTheNextRun () {
		PlayerLoop.Run(1);
		// Each upgrade multiplies its stat and cost by 1.1: cost 100→110 and power 10→11, cost
		// 150→165 and reward 50→55, cost 200→220 and stamina 5→5.5. Values are rounded to 4 places
		// to absorb floating-point error.
		gc.gameStats.levelUp();
		for (int stat = 1; stat <= 3; stat++) gc.gameStats.upgradeStat(stat);
		Load();
		PlayerLoop.Run(1);
		gameStats stats = gc.gameStats;
		Assert.Equal((2, 110d), (stats.level, Math.Round(stats.xp, 4)));
		Assert.Equal((2, 110d, 11d), (stats.powerLevel, Math.Round(stats.powerCost, 4), Math.Round(stats.power, 4)));
		Assert.Equal((2, 165d, 55d), (stats.rewardLevel, Math.Round(stats.rewardCost, 4), Math.Round(stats.reward, 4)));
		Assert.Equal((2, 220d, 5.5), (stats.staminaLevel, Math.Round(stats.staminaCost, 4), Math.Round(stats.stamina, 4)));
	}

	[Fact]
	public void TutorialTapSpawnsTheNextBlockThroughThePool () {
		PlayerLoop.Run(2);
		// The tap should play the transform sound once, show TransFX and take the next block from
		// the pool, placing it at z 30.
		PlayerLoop.PressMouse();
		PlayerLoop.Run(2);
		Assert.Equal(1, Logged("Sound sfx2_transforms"));
		Assert.True(scene["TransFX"].activeSelf);
		Assert.Equal(30, GameObject.Find("EndBlock(Clone)").transform.position.z);
	}

	[Fact]
	public void SpaceStartsTheTutorialOnlyWithTheKeyboardSetting () {
		PlayerLoop.Run(2);
		// With the setting at 0, Space is ignored. The second count of 1 includes both presses, so
		// only the press made with the setting at 1 started the tutorial.
		PlayerPrefs.SetInt("isKeyboardActive", 0);
		PlayerLoop.PressKey(KeyCode.Space);
		PlayerLoop.Run(2);
		Assert.Equal(0, Logged("sfx2_transforms"));
		PlayerPrefs.SetInt("isKeyboardActive", 1);
		PlayerLoop.PressKey(KeyCode.Space);
		PlayerLoop.Run(2);
		Assert.Equal(1, Logged("sfx2_transforms"));
	}

	[Fact]
	public void TutorialWithoutEndingBlockStillTransitions () {
		Tutorial tutorial = Get<Tutorial>("Tutorial");
		// Transition type 1 with no ending block must still move StartBlock past z 10 and start
		// the fireworks, with no error printed.
		tutorial.transType = 1;
		tutorial.endingObject = null;
		PlayerLoop.Run(2);
		PlayerLoop.PressMouse();
		PlayerLoop.Run(10);
		Assert.True(scene["StartBlock"].transform.position.z > 10);
		Assert.True(gc.fireworksParticles.isPlaying);
		Assert.Equal(0, Logged("Error"));
	}

	[Fact]
	public void CrateHitPaysBlastsAndReturnsToPoolWithPiecesReset () {
		PlayerLoop.Run(1);
		GameObject crateObject = scene["Crate"];
		// The player is made kinematic so it stays at z 45, and despawn is called directly with
		// its transform.
		Get<Rigidbody>("Player").isKinematic = true;
		Get<Rigidbody>("Player").velocity = new Vector3(0, 0, 100);
		Player.position = new Vector3(0, 0, 45);
		crateObject.GetComponent<crate>().despawn(Player);
		// One hit pays 10 into the round's money.
		Assert.Equal(10, gc.roundMoney);
		Transform piece = crateObject.transform.GetChild(2);
		Assert.False(piece.GetComponent<Rigidbody>().isKinematic);
		Assert.True(piece.GetComponent<Rigidbody>().velocity.magnitude > 0);
		// The crate is still shown after 150 frames and gone after 210.
		PlayerLoop.Run(150);
		Assert.True(crateObject.activeSelf);
		PlayerLoop.Run(60);
		Assert.False(crateObject.activeSelf);

		// Spawning from the pool again must give back the same object, with its pieces reset to
		// their local layout, kinematic, and with colliders off.
		Transform reused = PoolBoss.SpawnInPool(scene["CratePrefab"].transform, new Vector3(0, 0, 200), Quaternion.identity);
		Assert.Same(crateObject.transform, reused);
		Assert.Equal(new Vector3(1, 0, 0), piece.localPosition);
		Assert.Equal(new Vector3(3, 3, 3), piece.localScale);
		Assert.True(piece.GetComponent<Rigidbody>().isKinematic);
		Assert.False(piece.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void CrateAndAirObstacleReturnToPoolFiftyBehindThePlayer () {
		PlayerLoop.Run(1);
		// At z 99 both objects stay. At z 101 the crate is returned while the air obstacle, placed
		// further ahead, stays. At z 131 the air obstacle is returned as well.
		Player.position = new Vector3(0, 0, 99);
		PlayerLoop.Run(1);
		Assert.True(scene["Crate"].activeSelf && scene["AirObstacle"].activeSelf);
		Player.position = new Vector3(0, 0, 101);
		PlayerLoop.Run(1);
		Assert.False(scene["Crate"].activeSelf);
		Assert.True(scene["AirObstacle"].activeSelf);
		Player.position = new Vector3(0, 0, 131);
		PlayerLoop.Run(1);
		Assert.False(scene["AirObstacle"].activeSelf);
	}

	[Fact]
	public void BombPlaysTheSharedExplosionAndHides () {
		// The bomb sends its explosion to the shared Explosion object, which moves to z 120 and
		// plays both particle systems and its sound.
		scene["Bomb"].SendMessage("Explode");
		Explosion explosion = Get<Explosion>("Explosion");
		Assert.Equal(new Vector3(0, 0, 120), explosion.transform.position);
		Assert.True(explosion.boomCircle.isPlaying && explosion.boomCloud.isPlaying && explosion.GetComponent<AudioSource>().isPlaying);
		Assert.False(scene["Bomb"].activeSelf);
	}

	[Fact]
	public void PortalBreaksApartWithinItsLaunchRanges () {
		Portal portal = Get<Portal>("Portal");
		// The break is random, so it is checked 20 times. The upward speed is 10, the flat speed
		// is 15–30, and the heading stays within 10° of +z. Spin is at most √300, the length of a
		// vector with three components of 10.
		for (int i = 0; i < 20; i++) {
			portal.BreakApart();
			Vector3 v = portal.body.velocity;
			Assert.Equal(10, v.y, 3);
			Assert.InRange(Math.Sqrt(v.x * v.x + v.z * v.z), 14.99, 30.01);
			Assert.InRange(Math.Abs(Math.Atan2(v.x, v.z) * 180 / Math.PI), 0, 10.01);
			Assert.InRange(portal.body.angularVelocity.magnitude, 0, Math.Sqrt(300));
		}
	}

	[Fact]
	public void AdsLoadTwoSecondsAfterStartAndShowTheRewardButtons () {
		// The ads are not loaded after 99 frames and are loaded after 109. At that point both
		// reward buttons are shown and the game-start login is logged once.
		PlayerLoop.Run(99);
		Assert.Null(ads.lgRewardVideoAd);
		Assert.False(scene["RewardButton"].activeSelf);
		PlayerLoop.Run(10);
		Assert.NotNull(ads.lgRewardVideoAd);
		Assert.NotNull(ads.lgFullScreenVideoAd);
		Assert.True(gc.rewardedAdReady && scene["RewardButton"].activeSelf && scene["RewardButton2"].activeSelf);
		Assert.Equal(1, Logged("event login gameStart"));
	}

	[Fact]
	public void RewardedVideoPaysDoubleOnlyWhenWatchedAndEachCloseLoadsAnother () {
		// An ad closed early pays nothing. The second show uses up the loaded ad until it is
		// closed. Closing it pays double the round's 10, so money goes 1000→1020, and a new ad is
		// loaded. The total is saved and survives a reload.
		PlayerLoop.Run(110);
		gc.addMoney(10);
		ads.lgRewardVideoAd.closedEarly = true;
		ads.showRewardedVideo("reward");
		PlayerLoop.Run(5);
		Assert.Equal(1000, gc.gameStats.money);
		scene["Ads"].SendMessage("showRewardedVideo", "reward");
		Assert.Null(ads.lgRewardVideoAd);
		PlayerLoop.Run(2);
		Assert.Equal(1000, gc.gameStats.money);
		PlayerLoop.Run(3);
		Assert.Equal(1020, gc.gameStats.money);
		Assert.NotNull(ads.lgRewardVideoAd);
		Assert.Equal(2, Logged("gt_ad_show"));
		Load();
		PlayerLoop.Run(1);
		Assert.Equal(1020, gc.gameStats.money);
	}

	[Fact]
	public void RewardedVideoPaysEachFeatureAndNothingWithoutAnAdOrForAnUnknownOne () {
		// A show before the ads are loaded does nothing. An unknown feature pays nothing. Each
		// known feature only turns on its flag or panel and leaves money unchanged.
		ads.showRewardedVideo("coinBooster");
		PlayerLoop.Run(110);
		Assert.False(gc.coinBooster);
		gc.addMoney(10);
		ads.showRewardedVideo("unknown");
		PlayerLoop.Run(5);
		Assert.Equal((1000d, 10d), (gc.gameStats.money, gc.roundMoney));
		foreach (string feature in new[] { "trial", "menuSkinTrial", "coinBooster", "staminaBooster" }) {
			ads.showRewardedVideo(feature);
			PlayerLoop.Run(5);
		}
		Assert.True(gc.trial && scene["SkinTrialPanel"].activeSelf && gc.coinBooster && gc.staminaBooster);
		Assert.Equal((1000d, 10d), (gc.gameStats.money, gc.roundMoney));
	}

	[Fact]
	public void RecordingThenSharePaysTheShareRewardOnce () {
		// A share after a finished recording pays 50, so money goes 1000→1050.
		PlayerLoop.Run(1);
		ads.ScreenRecordStart();
		ads.ScreenRecordStop();
		PlayerLoop.Run(2);
		ads.DyVideoShare();
		PlayerLoop.Run(10);
		Assert.Equal(1050, gc.gameStats.money);
	}

	[Fact]
	public void ShareWithoutRecordingFailsAndStopWithoutRecordingClearsTheFlag () {
		PlayerLoop.Run(1);
		// With no recording the share fails and pays nothing. Stopping a recording that was never
		// started still clears the flag.
		ads.DyVideoShare();
		gc.recording = true;
		ads.ScreenRecordStop();
		PlayerLoop.Run(2);
		Assert.Equal(1000, gc.gameStats.money);
		Assert.Equal(1, Logged("douyinshare OnFail"));
		Assert.False(gc.recording);
	}

	[Fact]
	public void AdBookkeepingResetsCountersDisposesAdsAndCachesTheNativeManager () {
		PlayerLoop.Run(110);
		ads.gameOverCount = 3;
		// Hiding resets the ad timer and the game-over count.
		ads.gameState("hide");
		Assert.Equal((0f, 0), (ads.timer, ads.gameOverCount));
		ads.DisposeAds();
		Assert.Null(ads.lgRewardVideoAd);
		Assert.Null(ads.lgFullScreenVideoAd);
		// The native ad manager is created once and then reused.
		Assert.Same(ads.GetNativeAdManager(), ads.GetNativeAdManager());
	}

	[Fact]
	public void FacebookActivatesAtStartAndOnResumeWithOneInstance () {
		PlayerLoop.Run(1);
		Assert.True(FB.IsInitialized);
		Assert.Equal(1, Logged("FB ActivateApp"));
		fbScript second = new GameObject("Facebook2").AddComponent<fbScript>();
		// Unity's == reports a destroyed component as null, so the second instance was removed and
		// the first one stays registered.
		Assert.True(second == null);
		Assert.Same(Get<fbScript>("Facebook"), fbScript.instance);
		// Pausing does not activate the app again. Resuming does, which brings the count to 2.
		PlayerLoop.Pause(true);
		Assert.Equal(1, Logged("FB ActivateApp"));
		PlayerLoop.Pause(false);
		Assert.Equal(2, Logged("FB ActivateApp"));
	}
}
