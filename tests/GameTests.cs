/*
 * Drives the program's scenes the way a player would. Each test loads scenes with the Round
 * helpers, finds the live components, and calls the same handlers a button press would call. It
 * then advances time with Engine.Run or Engine.Step and asserts on widget state, saved prefs,
 * audio flags and the captured console output. A scene change shows up only as a "scene <name>"
 * line after a step, because LoadLevel waits for the end of the frame. Until Connect is called,
 * every web request fails through the closed proxy port, so the offline path is the default. The
 * engine and PlayerPrefs are static and are reset by Round's constructor for each test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each thing the game does, through the scenes as the program loads them.
/// </summary>
public class GameTests : Round {

	[Fact]
	public void SplashStartsMusicAndAdsAndItsButtonsWork () {
		// The scale is zeroed first so the assertion below proves that opening the splash scene
		// sets it back to 1.
		Time.timeScale = 0;
		Load ("Spalsh");
		splashManage splash = Find<splashManage> ();
		BGSound sound = Find<BGSound> ();
		GoogleMobileAdsDemoScript ads = Find<GoogleMobileAdsDemoScript> ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayScene"));
		Assert.True (sound.SplashMusic.isPlaying);
		// Both toggles show their "on" texture on a fresh engine, where the unset sound1 and
		// sound2 prefs read 0.
		Assert.Equal (new[] { "musicOn", "soundOn" }, new[] { splash.musicSound.texture.name, splash.sound.texture.name });
		// No interstitial is shown on the first frame; half a second later the top banner and
		// exactly one interstitial are expected.
		Assert.Equal (0, ads.interstitials);
		Engine.Run (0.5f);
		Assert.True (ads.topBanner);
		Assert.Equal (1, ads.interstitials);

		// Muting stores 1 in sound1 and a second toggle plays the music again, so 0 is the "on"
		// value for this pref.
		splash.musicOnOff ();
		Assert.False (sound.SplashMusic.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound1"));
		Assert.Equal ("musicOff", splash.musicSound.texture.name);
		splash.musicOnOff ();
		Assert.True (sound.SplashMusic.isPlaying);
		// The click sound is stopped first, so the false check below proves that turning effects
		// off does not start it.
		sound.BTSound.Stop ();
		splash.soundOnOff ();
		Assert.Equal (1, PlayerPrefs.GetInt ("sound2"));
		Assert.Equal ("soundOff", splash.sound.texture.name);
		Assert.False (sound.BTSound.isPlaying);

		// Debug.Log writes to the console, so opened pages, the quit request and scene loads are
		// all captured here as lines.
		string log = Log (() => {
			splash.moregameClick ();
			splash.PrivacyPolicyClick ();
			splash.closeClick ();
			splash.playClick ();
			// The run has to be long enough for the pending load of the loading scene, which with
			// PlayScene 1 then loads chooseCar.
			Engine.Run (0.1f);
		});
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Sample+Studio", log);
		Assert.Contains ("open URL http://studio.example/privacy_policy.php", log);
		Assert.True (Engine.QuitRequested);
		// The trailing newline anchors the match, so a longer scene name that starts the same way
		// would not pass.
		Assert.Contains ("scene loading\n", log);
		Assert.Contains ("scene chooseCar\n", log);
	}

	[Fact]
	public void SoundObjectOutlivesScenesKeepsOneCopyAndClicksOnlyWithEffectsOn () {
		// The sound object is created by the first scene and is expected to still be there after
		// chooseControl loads.
		Load ("Spalsh", "chooseControl");
		BGSound sound = Find<BGSound> ();
		chooseControl control = Find<chooseControl> ();
		sound.BTSound.Stop ();
		// sound2 set to 1 means effects are off, so no click plays; with 0 the click plays.
		PlayerPrefs.SetInt ("sound2", 1);
		control.clickSound ();
		Assert.False (sound.BTSound.isPlaying);
		PlayerPrefs.SetInt ("sound2", 0);
		control.clickSound ();
		Assert.True (sound.BTSound.isPlaying);
		// Reloading the scene that first created the sound object must leave the same single
		// instance and only one BTSound object.
		Load ("Spalsh");
		Assert.Same (sound, Assert.Single (Object.FindObjectsOfType<BGSound> ()));
		Assert.Single (Engine.Objects, o => o.name == "BTSound");
	}

	[Fact]
	public void LoadingGoesOnByPlayScene () {
		Load ("Spalsh");
		// Each PlayScene value is paired with the scene the loading screen should go on to. For 3
		// nothing may load, so no "scene" text may appear at all.
		foreach (var (playScene, next) in new[] { (1, "chooseCar"), (2, "roller coaster_snow"), (3, null) }) {
			PlayerPrefs.SetInt ("PlayScene", playScene);
			Engine.LoadScene ("loading");
			// The follow-up load happens inside this captured run, so it can be told apart from
			// earlier loads.
			string log = Log (() => Engine.Run (0.1f));
			if (next == null)
				Assert.DoesNotContain ("scene", log);
			else
				Assert.Contains ("scene " + next + "\n", log);
		}
	}

	[Fact]
	public void CarChoiceShowsOneCarWrapsBothWaysAndCirclesTheTarget () {
		Load ("Spalsh", "chooseCar");
		chooseCarManage choose = Find<chooseCarManage> ();
		// The camera is the manager object's own transform, which is expected to orbit the target.
		Transform camera = choose.transform, target = choose.Target.transform;
		// The horizontal bearing from target to camera in degrees: atan2 of the x and z offsets,
		// in the range -180 to 180.
		Func<double> bearing = () => Math.Atan2 (camera.position.x - target.position.x, camera.position.z - target.position.z) * 180 / Math.PI;
		double before = bearing ();
		Engine.Run (1);
		// Adding 540, taking the remainder by 360 and subtracting 180 wraps the change to the
		// range -180 to 180. For example, 170 then -110 gives -280, 260 and then 80. One second of
		// orbit must therefore turn 80 degrees, give or take half a degree.
		Assert.InRange (Math.Abs ((bearing () - before + 540) % 360 - 180), 79.5, 80.5);

		// Checks that exactly one of the four cars is active and that selectedCar stores its
		// index.
		Action<int> shows = car => {
			Assert.Equal (new[] { car }, Enumerable.Range (0, 4).Where (i => choose.GOList[i].activeSelf));
			Assert.Equal (car, PlayerPrefs.GetInt ("selectedCar"));
		};
		shows (0);
		// Left from car 0 wraps to 3. The loop's first right press then wraps 3 back to 0 and
		// walks on through 1, 2 and 3.
		choose.getLeftHit ();
		shows (3);
		for (int car = 0; car < 4; car++) {
			choose.getRightHit ();
			shows (car);
		}

		string log = Log (() => {
			choose.moregameClick ();
			choose.nextClick ();
			// One step lets the pending scene load run while the log is still captured.
			Engine.Step ();
		});
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=DALNEMEX+GAMES", log);
		Assert.Contains ("scene chooseControl", log);
		Load ("chooseCar");
		Find<chooseCarManage> ().previousClick ();
		Assert.Contains ("scene Spalsh", Log (Engine.Step));
	}

	[Fact]
	public void CarVideoOfferLocksOkAndNeedsAConnection () {
		Load ("Spalsh", "chooseCar");
		chooseCarManage choose = Find<chooseCarManage> ();
		GoogleMobileAdsDemoScript ads = Find<GoogleMobileAdsDemoScript> ();
		// These five buttons are expected to lock while the no-connection alert is showing and to
		// unlock again on OK.
		Button[] locked = { choose.btBack, choose.btGo, choose.btLeft, choose.btRight, choose.moreGame };
		choose.getRightHit ();
		// Without Connect the request fails through the closed proxy port, so one step later the
		// alert shows instead of a video.
		choose.WatchVideoToTruck ();
		Engine.Step ();
		Assert.Equal (1, PlayerPrefs.GetInt ("MILAN"));
		Assert.True (choose.netAlert.enabled);
		Assert.All (locked, b => Assert.False (b.interactable));
		choose.netAlertOk ();
		Assert.False (choose.netAlert.enabled);
		Assert.All (locked, b => Assert.True (b.interactable));
		// okBT stays disabled through 9.5 seconds and is enabled by 10 seconds.
		Engine.Run (9.5f);
		Assert.False (choose.okBT.interactable);
		Engine.Run (0.5f);
		Assert.True (choose.okBT.interactable);

		// Once connected, the same click shows one interstitial and the alert stays hidden.
		Connect ();
		int shown = ads.interstitials;
		choose.WatchVideoToTruck ();
		Engine.Step ();
		Assert.Equal (shown + 1, ads.interstitials);
		Assert.False (choose.netAlert.enabled);
	}

	[Fact]
	public void ControlChoiceStoresTheControllerAndBackShowsAnAd () {
		Load ("Spalsh");
		// Click i must store i in Controller: steer 0, button 1, accel 2 and joystick 3. Each
		// click then goes on to chooseMode.
		Action<chooseControl>[] clicks = { c => c.steerClick (), c => c.buttonClick (), c => c.accelClick (), c => c.joystickClick () };
		for (int i = 0; i < 4; i++) {
			Load ("chooseControl");
			clicks[i] (Find<chooseControl> ());
			Assert.Equal (i, PlayerPrefs.GetInt ("Controller"));
			Assert.Contains ("scene chooseMode", Log (Engine.Step));
		}
		GoogleMobileAdsDemoScript ads = Find<GoogleMobileAdsDemoScript> ();
		int shown = ads.interstitials;
		Load ("chooseControl");
		Find<chooseControl> ().backClick ();
		// Going back shows one interstitial before returning to chooseCar.
		Assert.Equal (shown + 1, ads.interstitials);
		Assert.Contains ("scene chooseCar", Log (Engine.Step));
	}

	[Fact]
	public void ModeChoiceGoesToFreePlayCareerLevelsOrBack () {
		Load ("Spalsh", "chooseMode");
		// Opening chooseMode stores PlayScene 2. The loading scene maps that value to the round's
		// scene, which is why free play goes through loading.
		Assert.Equal (2, PlayerPrefs.GetInt ("PlayScene"));
		Find<chooseModeManage> ().freeModeClick ();
		// chooseMode 1 is free play and 2 is career, matching how Play sets it.
		Assert.Equal (1, PlayerPrefs.GetInt ("chooseMode"));
		string log = Log (() => Engine.Run (0.1f));
		Assert.Contains ("scene loading", log);
		Assert.Contains ("scene roller coaster_snow", log);
		Load ("chooseMode");
		Find<chooseModeManage> ().careerModeClick ();
		Assert.Equal (2, PlayerPrefs.GetInt ("chooseMode"));
		Assert.Contains ("scene chooseLevel", Log (Engine.Step));
		Load ("chooseMode");
		Find<chooseModeManage> ().previousClick ();
		Assert.Contains ("scene chooseControl", Log (Engine.Step));
	}

	[Fact]
	public void LevelChoiceUnlocksLevelOneOnceShowsStarsAndLoadsOnlyUnlockedLevels () {
		Load ("Spalsh", "chooseMode");
		// The star pref is set before the level screen opens, so the screen has to read it on
		// load.
		PlayerPrefs.SetInt ("starLevel1", 2);
		Load ("chooseLevel");
		levelManage levels = Find<levelManage> ();
		// An unset unlock pref reads 0 and is raised to 1 on load, so only level 1 is unlocked.
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevelCarrer"));
		Assert.Equal (new[] { false, true }, levels.lockL.Take (2).Select (l => l.enabled));
		Assert.Equal ("twoStar", levels.starL[0].texture.name);
		// The locked level 2 has no star texture at all.
		Assert.Null (levels.starL[1].texture);

		// A higher stored unlock value must survive a reload; only an unset value is raised to 1.
		PlayerPrefs.SetInt ("unlockLevelCarrer", 3);
		Load ("chooseLevel");
		levels = Find<levelManage> ();
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevelCarrer"));
		Assert.Equal (new[] { false, false, false, true }, levels.lockL.Take (4).Select (l => l.enabled));
		// An unlocked level with no star pref shows the zeroStar texture.
		Assert.Equal ("zeroStar", levels.starL[2].texture.name);

		// A locked level loads nothing and leaves Level at its unset 0.
		levels.level4Click ();
		Assert.DoesNotContain ("scene", Log (Engine.Step));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		levels.level3Click ();
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		string log = Log (() => Engine.Run (0.1f));
		Assert.Contains ("scene loading", log);
		Assert.Contains ("scene roller coaster_snow", log);
	}

	[Fact]
	public void FreeRoundRunsFourMinutesWithMusicAndJingleThenTimesUp () {
		PlayArea round = Play (0);
		BGSound sound = Find<BGSound> ();
		GoogleMobileAdsDemoScript ads = Find<GoogleMobileAdsDemoScript> ();
		// Free mode has a 240 second, four minute timer.
		Assert.Equal (240, round.TimeFreeMode1);
		Assert.False (sound.SplashMusic.isPlaying);
		Assert.True (sound.PlayAreaMusic.isPlaying);
		Engine.Run (60);
		// After 60 of the 240 seconds the display reads 02:59, and the jingle has played by then.
		Assert.Equal ("02:59", round.timeText.text);
		Assert.True (sound.marrySound.isPlaying);
		// The jingle is stopped so the next check proves it starts again at time up.
		sound.marrySound.Stop ();
		int shown = ads.interstitials;
		Engine.Run (180);
		Assert.True (sound.marrySound.isPlaying);
		Assert.True (round.timeUpC.enabled);
		// At time up the main and game-over canvases are hidden and the round music is stopped.
		Assert.False (round.mainC.enabled || round.gameOverC.enabled || sound.PlayAreaMusic.isPlaying);
		Assert.Equal (shown + 1, ads.interstitials);
		// After time up, another minute must not start the jingle again.
		sound.marrySound.Stop ();
		Engine.Run (60);
		Assert.False (sound.marrySound.isPlaying);
	}

	[Fact]
	public void PauseHoldsTimeAndTimerUntilPlay () {
		PlayArea round = Play (1);
		BGSound sound = Find<BGSound> ();
		round.pauseClick ();
		// The remaining time is read right after the pause. Because deltaTime is scaled and the
		// scale is 0, two seconds must not change it.
		float left = round.TimeFreeMode;
		Engine.Run (2);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (left, round.TimeFreeMode);
		Assert.True (round.pauseC.enabled);
		Assert.False (sound.PlayAreaMusic.isPlaying);
		round.playClick ();
		Engine.Run (1);
		Assert.Equal (1f, Time.timeScale);
		// After resuming, one second takes one second off the timer, to three decimal places.
		Assert.Equal (left - 1, round.TimeFreeMode, 3);
		Assert.False (round.pauseC.enabled);
		Assert.True (sound.PlayAreaMusic.isPlaying);
	}

	[Fact]
	public void RestartResetsTheRoundAndHomeGoesBackToTheSplash () {
		PlayArea round = Play (1);
		Transform car = GameObject.FindWithTag ("Player").transform;
		// Level 1 lasts 20 seconds, so after 21 the time-up canvas is showing.
		Engine.Run (21);
		// Passing the first marker before the restart means the restart must also undo marker
		// progress: level1_1's collider on, level1_2's off.
		Enter ("level1_1");
		// The car is moved to the origin so that its position afterwards proves the restart sets
		// the start pose.
		car.position = new Vector3 (0, 0, 0);
		round.restartClick ();
		Assert.Equal (20f, round.TimeFreeMode);
		Assert.False (round.timeUpC.enabled);
		Assert.True (round.mainC.enabled);
		Assert.Equal ("(18.18, 4.05, -400.87)", car.position.ToString ());
		Assert.Equal (new[] { true, false }, new[] { "level1_1", "level1_2" }.Select (m => Go (m).GetComponent<Collider> ().enabled));

		// Only the main camera's listener is active during the round; after going home, only the
		// one on forSound is.
		Assert.Equal ("Main Camera", Assert.Single (Object.FindObjectsOfType<AudioListener> ()).name);
		round.homeClick ();
		Assert.Contains ("scene Spalsh", Log (Engine.Step));
		Assert.Equal ("forSound", Assert.Single (Object.FindObjectsOfType<AudioListener> ()).name);
	}

	[Fact]
	public void BoostsLastFifteenSecondsAndAnAdGivesOneMore () {
		PlayArea round = Play (0);
		RCC_CarControllerV3 car = Find<RCC_CarControllerV3> ();
		round.boosterClick ();
		// The booster text counts the boosts left. During a boost torque is 5000 and top speed
		// 150; after 15 seconds they are back to 3000 and 80, and the button works again.
		Assert.Equal ("1", round.boosterText.text);
		Assert.Equal (new[] { 5000f, 150f }, new[] { car.engineTorque, car.maxspeed });
		Assert.False (round.BoosterImg.interactable);
		Engine.Run (15);
		Assert.Equal (new[] { 3000f, 80f }, new[] { car.engineTorque, car.maxspeed });
		Assert.True (round.BoosterImg.interactable);
		// The second and last boost is used here, so the next click has to earn one from an ad.
		round.boosterClick ();
		Engine.Run (15);

		Connect ();
		// With no boosts left, nothing changes at once: boosterTemp stays 0 and torque stays at
		// 3000. One step later the reward adds a single boost.
		round.boosterClick ();
		Assert.Equal (0, round.boosterTemp);
		Assert.Equal (3000f, car.engineTorque);
		Engine.Step ();
		Assert.Equal (1, round.boosterTemp);
		Assert.Equal ("1", round.boosterText.text);
	}

	[Fact]
	public void TimeRewardsNeedAConnectionAndRestoreAllOrHalfTheTime () {
		PlayArea round = Play (1);
		// Twenty seconds use up level 1's whole timer.
		Engine.Run (20);
		Assert.True (round.timeUpC.enabled);
		// Offline, the click disables both add buttons and swaps the time-up canvas for the
		// internet canvas; OK swaps them back.
		round.netTimeClick ();
		Engine.Step ();
		Assert.False (round.Add50.interactable || round.Add100.interactable);
		Assert.True (round.internetC.enabled);
		Assert.False (round.timeUpC.enabled);
		round.internetOk ();
		Assert.True (round.timeUpC.enabled);
		Assert.False (round.internetC.enabled);
		// The add buttons are enabled again after ten seconds.
		Engine.Run (10);
		Assert.True (round.Add50.interactable && round.Add100.interactable);

		Connect ();
		// The half reward gives back 10 of level 1's 20 seconds and hides time-up; by the next
		// step the timer is running below 10.
		round.fiftyTimeClick ();
		Engine.Step ();
		Assert.Equal (10f, round.TimeFreeMode);
		Assert.False (round.timeUpC.enabled);
		Engine.Step ();
		Assert.True (round.TimeFreeMode < 10);
		// The full reward gives back all 20 seconds.
		round.netTimeClick ();
		Engine.Step ();
		Assert.Equal (20f, round.TimeFreeMode);
	}

	[Fact]
	public void CourseRevealsMarkersInOrderAndTheLastEndsTheLevel () {
		PlayArea round = Play (1);
		// Unlock is set to 1 so that finishing level 1 can be seen raising it to 2.
		PlayerPrefs.SetInt ("unlockLevelCarrer", 1);
		CollisionCheck course = Find<CollisionCheck> ();
		GameObject effect = Find<CarDriver> ().particleEff;
		Func<string, bool> shown = marker => Go (marker).GetComponent<MeshRenderer> ().enabled;
		string[] markers = { "level1_1", "level1_2", "level1_3" };
		// At level 1 only the first course group is active, and only its first marker is visible.
		Assert.Equal (new[] { true, false, false }, new[] { course.mainLevel1, course.mainLevel2, course.mainLevel10 }.Select (c => c.activeSelf));
		Assert.Equal (new[] { true, false, false }, markers.Select (shown));
		// Entering level1_2 out of order changes nothing. level1_1 hides itself and shows
		// level1_2.
		Enter ("level1_2");
		Enter ("level1_1");
		Assert.Equal (new[] { false, true, false }, markers.Select (shown));
		Enter ("level1_2");
		// The last marker turns on the car's particle effect, and the next step shows the
		// level-complete canvas.
		Enter ("level1_3");
		Assert.True (effect.activeSelf);
		Engine.Step ();
		Assert.True (round.levelCompleteCanvas.enabled);
		// A quick finish earns 3 stars, stores them, moves Level on to 2 and unlocks level 2.
		Assert.Equal (3, Stars (round));
		Assert.Equal (new[] { 3, 2, 2 }, new[] { "starLevel1", "Level", "unlockLevelCarrer" }.Select (PlayerPrefs.GetInt));

		// Replaying takes Level back from 2 to 1 and resets the boosts to 3.
		round.restartClickLevel ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (3, round.boosterTemp);
		Assert.False (effect.activeSelf || round.levelCompleteCanvas.enabled);
		// Ten seconds later, 10 of the 20 are left. That is below level 1's three-star mark of 12
		// but not below the two-star mark of 7, so 2 stars.
		Engine.Run (10);
		Finish (1);
		Engine.Step ();
		Assert.Equal (2, Stars (round));
		// The stored star count stays at 3, so a worse run never lowers it.
		Assert.Equal (new[] { 3, 2, 2 }, new[] { "starLevel1", "Level", "unlockLevelCarrer" }.Select (PlayerPrefs.GetInt));

		// Next switches to the second course group and shows its first marker.
		round.nextClick ();
		Assert.Equal (new[] { false, true }, new[] { course.mainLevel1.activeSelf, course.mainLevel2.activeSelf });
		Assert.True (shown ("level2_1"));
		// In free mode the course's Main group is inactive.
		PlayerPrefs.SetInt ("chooseMode", 1);
		Load ("roller coaster_snow");
		Assert.False (Find<CollisionCheck> ().Main.activeSelf);
	}

	[Fact]
	public void DriverStartsByCarOrLevelAndAnimatesWithInputAirAndTime () {
		Load ("Spalsh");
		// Car index 2 is expected to give the object named santa_car_drive_3, at the free-mode
		// start pose.
		PlayerPrefs.SetInt ("selectedCar", 2);
		PlayerPrefs.SetInt ("chooseMode", 1);
		Load ("roller coaster_snow");
		CarDriver driver = Find<CarDriver> ();
		Transform car = driver.transform;
		Rigidbody body = driver.GetComponent<Rigidbody> ();
		Animator santa = driver.santa;
		WheelCollider[] wheels = { driver.FrontLeftWheel, driver.FrontRightWheel, driver.RearLeftWheel, driver.RearRightWheel };
		Assert.Equal ("santa_car_drive_3 (-213, 7, -271) (0, 90, 0)", car.name + " " + car.position + " " + car.eulerAngles);
		PlayerPrefs.SetInt ("chooseMode", 2);
		PlayerPrefs.SetInt ("Level", 3);
		// In career mode, startPosition uses the pose stored for that level, here level 3.
		driver.startPosition ();
		Assert.Equal ("(-286, 4, -490.7) (0, 270, 0)", car.position + " " + car.eulerAngles);

		// Rotation is frozen at the start and released after one second.
		Assert.Equal (RigidbodyConstraints.FreezeRotation, body.constraints);
		Engine.Run (1);
		Assert.Equal (RigidbodyConstraints.None, body.constraints);

		// With no wheel touching ground and the body moving, HandsUp is set; grounding the wheels
		// again clears it.
		Collider ground = wheels[0].ground;
		foreach (WheelCollider wheel in wheels)
			wheel.ground = null;
		body.velocity = new Vector3 (5, 0, 0);
		Engine.Run (0.1f);
		Assert.Equal (1, santa.GetInteger ("HandsUp"));
		foreach (WheelCollider wheel in wheels)
			wheel.ground = ground;
		Engine.Run (0.1f);
		Assert.Equal (0, santa.GetInteger ("HandsUp"));

		// Holding up sets Driving. Holding down clears Driving and sets CarBack.
		Engine.Hold ("up");
		Engine.Run (0.1f);
		Engine.Release ("up");
		Assert.Equal (1, santa.GetInteger ("Driving"));
		Engine.Hold ("down");
		Engine.Run (0.1f);
		Engine.Release ("down");
		Assert.Equal (new[] { 0, 1 }, new[] { santa.GetInteger ("Driving"), santa.GetInteger ("CarBack") });

		// After a minute without input HandsUp is 1 and CarBack 0; three more seconds switch them
		// back.
		Engine.Run (60);
		Assert.Equal (new[] { 1, 0 }, new[] { santa.GetInteger ("HandsUp"), santa.GetInteger ("CarBack") });
		Engine.Run (3);
		Assert.Equal (new[] { 0, 1 }, new[] { santa.GetInteger ("HandsUp"), santa.GetInteger ("CarBack") });

		// Dropping the car to a height of -16 moves it back within one step, to the start point
		// one unit further along z.
		car.position = new Vector3 (0, -16, 0);
		Engine.Step ();
		Assert.Equal ("(-213, 7, -270)", car.position.ToString ());
	}

	[Fact]
	public void ResetStandsTheCarUprightAboveTheCamera () {
		PlayArea round = Play (1);
		// The reset places the car 3 units above the round object and keeps only its yaw. From
		// (10, 5, 20) with angles (20, 45, 0), the car ends at (10, 8, 20) with angles (0, 45, 0),
		// and its roll of 90 is dropped.
		round.transform.position = new Vector3 (10, 5, 20);
		round.transform.rotation = Quaternion.Euler (20, 45, 0);
		Transform car = GameObject.FindWithTag ("Player").transform;
		car.rotation = Quaternion.Euler (0, 0, 90);
		round.ResetClick ();
		Assert.Equal ("(10, 8, 20) (0, 45, 0)", car.position + " " + car.eulerAngles);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheirPages () {
		PlayArea round = Play (1);
		// OpenURL only logs here, so each page shows up as an "open URL" line.
		string log = Log (() => {
			round.rateUsClick ();
			round.moreGameClick ();
		});
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.dalnemex.extremexmascar", log);
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=DALNEMEX+GAMES", log);
	}

	[Fact]
	public void AiCarFollowsWaypointsStopsForTheUserCarAndReturnsWhenStuck () {
		Play (1);
		AICar ai = Find<AICar> ();
		Transform car = ai.transform;
		Vector3 start = car.position;
		// The first steer angle, toward the first waypoint, is 4.98 to two decimals.
		Assert.Equal (4.98f, ai.FrontLeftWheel.steerAngle, 2);
		// At a speed of 2 on the open path the car drives with motor torque 20 and no brake.
		ai.MyCarRB.velocity = new Vector3 (0, 0, 2);
		Engine.Step ();
		Assert.Equal (new[] { 20f, 0f }, new[] { ai.RearLeftWheel.motorTorque, ai.RearRightWheel.brakeTorque });
		// At these two positions, whether at speed 2 or 3, the expected torques are a motor of -1
		// and a brake of 30.
		car.position = new Vector3 (10, 4, -220);
		Engine.Step ();
		Assert.Equal (new[] { -1f, 30f }, new[] { ai.RearLeftWheel.motorTorque, ai.RearRightWheel.brakeTorque });
		car.position = new Vector3 (10, 4, -340);
		ai.MyCarRB.velocity = new Vector3 (0, 0, 3);
		Engine.Step ();
		Assert.Equal (new[] { -1f, 30f }, new[] { ai.RearLeftWheel.motorTorque, ai.RearRightWheel.brakeTorque });

		Transform[] path = ai.pathGroup.GetComponentsInChildren<Transform> ();
		// The loop starts at index 1 of the transforms. Placing the car one unit from waypoint i
		// moves the target index to i mod 3, so after the third waypoint it wraps to 0.
		for (int i = 1; i < 4; i++) {
			car.position = path[i].position + new Vector3 (1, 0, 0);
			Engine.Step ();
			Assert.Equal (i % 3, ai.curentObj);
		}

		WheelCollider[] wheels = { ai.FrontLeftWheel, ai.FrontRightWheel, ai.RearLeftWheel, ai.RearRightWheel };
		ai.MyCarRB.velocity = new Vector3 ();
		// Touching the ground trigger does not brake. Touching UserCar brakes all four wheels at
		// 200, and leaving it releases them and restores motor torque 20.
		Engine.Trigger (ai.gameObject, Go ("Ground"), true);
		Engine.Step ();
		Assert.All (wheels, w => Assert.Equal (0f, w.brakeTorque));
		Engine.Trigger (ai.gameObject, Go ("UserCar"), true);
		Engine.Step ();
		Assert.All (wheels, w => Assert.Equal (200f, w.brakeTorque));
		Engine.Trigger (ai.gameObject, Go ("UserCar"), false);
		Engine.Step ();
		Assert.All (wheels, w => Assert.Equal (0f, w.brakeTorque));
		Assert.Equal (20f, ai.RearLeftWheel.motorTorque);

		// Left off the path, after 30 seconds the car is put back exactly at its start position.
		car.position = new Vector3 (50, 4, -250);
		Engine.Run (30);
		Assert.Equal (start, car.position);
	}

	[Fact]
	public void BackgroundTakesTheCanvasSizeAndButtonsScaleByTheSmallerRatio () {
		Load ("Spalsh");
		RectTransform canvas = Find<splashManage> ().GetComponent<RectTransform> ();
		RectTransform background = Go ("BG").GetComponent<RectTransform> (), button = Go ("playButton").GetComponent<RectTransform> ();
		// At the reference canvas size of 1280 by 720, the background matches the canvas and the
		// play button is 240 by 120.
		Assert.Equal ("(1280, 720) (240, 120)", background.sizeDelta + " " + button.sizeDelta);
		canvas.sizeDelta = new Vector2 (1032, 1200);
		Engine.Step ();
		// After the canvas resizes, the background takes the new size and the button becomes 200
		// by 100.
		Assert.Equal ("(1032, 1200) (200, 100)", background.sizeDelta + " " + button.sizeDelta);
	}

	[Fact]
	public void SceneryPartsSpinAtTheirSpeedsAndBoxesPlay () {
		Play (0);
		ObjectRotation scenery = Find<ObjectRotation> ();
		Func<GameObject, bool> playing = box => box.GetComponent<Animation> ().isPlaying;
		// Only the first box in group 41 plays at the start; the second starts by 0.6 seconds.
		Assert.Equal (new[] { true, false, false, false }, scenery.boxGroup41.Select (playing));
		Transform[] parts = { scenery.blueChakedi[1], scenery.OrgChakedi[1], scenery.inRed[1], scenery.fan[1] };
		Vector3[] before = parts.Select (p => p.eulerAngles).ToArray ();
		Engine.Run (0.6f);
		Assert.Equal (new[] { true, true, false, false }, scenery.boxGroup41.Select (playing));
		Engine.Run (0.4f);
		// After one second in total, the four parts have turned 30 and 20 degrees about y and 45
		// and 90 degrees about z.
		Assert.Equal (new[] { "(0, 30, 0)", "(0, 20, 0)", "(0, 0, 45)", "(0, 0, 90)" }, parts.Select ((p, i) => (p.eulerAngles - before[i]).ToString ()));
		// Every other box group has at least one box playing by then.
		Assert.All (new[] { scenery.boxGroup11, scenery.boxGroup12, scenery.boxGroup21, scenery.boxGroup22, scenery.boxGroup31 }, g => Assert.Contains (g, box => playing (box)));
	}

	[Fact]
	public void DagloLowersItsCentreOfMass () {
		Play (0);
		// The car's Rigidbody centre of mass is expected at (0, -15, 0).
		Assert.Equal ("(0, -15, 0)", Find<DagloStay> ().GetComponent<Rigidbody> ().centerOfMass.ToString ());
	}
}
