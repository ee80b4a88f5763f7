/*
 * Plays levels through the Play driver (launch, taps, stick input, touches, waits) and checks the
 * game's singletons: GameManager state, UserPrefs, Variables, the EventHandler HUD and Refrences.
 * Every test starts with a launch. Career moves a new save to a level's preview, Skip closes the
 * preview, Drive skips and then enters the vehicle, and FinishWithAFence pushes the mission count
 * over the target. WithoutErrors swaps Host.Log for the duration of some steps and fails if any of
 * them logged an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using Object = UnityEngine.Object;

// Level start, goat control, smashing, cars and trains, level complete, level failed, pause.
public class PlayTests
{
	/// <summary>
	/// Shortcut to the HUD singleton, read anew on every use so it follows scene reloads.
	/// </summary>
	static EventHandler Hud { get { return EventHandler.Instance; } }

	// a career level from the menus up to its preview (levels below `unlocked` open)
	static string Career(int level, int unlocked = 1)
	{
		// Level numbers are one-based: Career(1) gives currentLevel 0 and Career(7, 7) gives 6.
		// The unlock count goes in before ToLevel so the level's button is open.
		string folder = Play.Launch();
		UserPrefs.unlockLevelsArrays[0] = unlocked;
		Play.ToLevel(level);
		return folder;
	}

	/// <summary>
	/// Two seconds after Skip lets the preview end, so input reaches the goat.
	/// </summary>
	static void Skip() { Play.Do("tap btn_Skip", "wait 2"); }

	/// <summary>
	/// Reads the alpha of the button's CanvasRenderer, which is 0 while the HUD is hidden.
	/// </summary>
	static float Alpha(GameObject go) { return go.GetComponent<Image>().canvasRenderer.GetAlpha(); }
	static GameManager.GameState State { get { return GameManager.Instance.GetCurrentGameState(); } }

	// the level reaches its target with a fence hit
	static void FinishWithAFence(int target)
	{
		// Starts two short and walks into the fence, which pays 5. With a target of 30, 28 + 5 =
		// 33, over the target. The six-second wait lets the level-complete panel appear.
		Variables.currentMissionCount = target - 2;
		Play.Walk(-64, -18, 0, 0.4f);
		Play.Do("wait 6");
	}

	static void Drive(string seconds)
	{
		Skip();
		// A short walk forward, then btn_Drive. The seconds are put into a "wait" command, so they
		// must be written as Play.Do accepts them, such as "1.5".
		Play.Do("stick 0 1", "wait 0.3", "stick 0 0", "tap btn_Drive", "wait " + seconds);
	}

	// the steps log no error
	static void WithoutErrors(Action steps)
	{
		List<string> errors = new List<string>();
		// Only lines starting with "Error" are kept. All other output is dropped while the steps
		// run.
		Host.Log = s => { if (s.StartsWith("Error")) errors.Add(s); };
		try {
			steps();
			Assert.Empty(errors);
		} finally {
			// Console output comes back in finally, even when a step or the assertion throws.
			Host.Log = Console.WriteLine;
		}
	}

	[Fact]
	public void LevelStartSpawnsPreviewsTheTargetAndSkipReturnsToPlay()
	{
		Play.Launch();
		// Skin 3 is bought with a video and then worn, so the spawned goat must wear GoatSkin2.
		Play.Do("tap btn_Career", "wait 1", "tap btn_Level1", "tap btn_Begin", "tap btn_Skin3", "tap btn_WatchVideo", "wait 1", "tap btn_Skin3", "tap btn_Play", "wait 3");
		Assert.Equal(GameObject.Find("SpawnPoint0").transform.position, Play.Goat.transform.position);
		Assert.Equal("GoatSkin2", Play.Goat.GetComponentInChildren<SkinnedMeshRenderer>().material.name);
		Assert.NotNull(GameObject.Find("LevelData1(Clone)"));
		Assert.Equal("0/30", Refrences.Instance.targetCountText.text);
		Transform target = LevelsPreview.Instance.previewTarget;
		Assert.Equal("HumanAI", target.tag);
		// During the preview the camera sits 5 up and 20 back from the target, with the jump
		// button at alpha 0 and the joystick off.
		Assert.True(Vector3.Distance(target.position + new Vector3(0, 5, -20), Camera.main.transform.position) < 0.01f);
		Assert.Equal(Constants.LEVEL_DESCRIPTION[0], GameObject.Find("Description").GetComponent<Text>().text);
		Assert.Equal(0f, Alpha(Hud.JumpButton));
		Assert.False(Refrences.Instance.joystick.enabled);

		Skip();
		Assert.Null(GameObject.Find("PreviewCanvas"));
		Assert.True(StarsPerLevel.Instance.GameStarted);
		Assert.True(Camera.main.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(1f, Alpha(Hud.JumpButton));
		Assert.True(Refrences.Instance.joystick.enabled);

		// free mode: a random spawn point, no preview, no target bar
		Play.Launch();
		Play.Do("tap btn_FreeMode", "wait 3");
		// The goat must stand on one of the spawn points. GetComponentsInChildren also returns the
		// parent's own transform, so its position counts too.
		Assert.Contains(Play.Goat.transform.position, Array.ConvertAll(GameObject.Find("PlayerSpawnPoints").GetComponentsInChildren<Transform>(), t => t.position));
		Assert.Null(GameObject.Find("PreviewCanvas"));
		Assert.False(Hud.targetCountPrefab.activeSelf);
		Assert.True(Camera.main.GetComponent<SmoothFollow>().enabled);
	}

	[Fact]
	public void GoatWalksTurnsBacksUpJumpsAttacksAndTheCameraFollowsTouches()
	{
		Career(1);
		Skip();
		Transform goat = Play.Goat.transform;
		float z = goat.position.z;
		Play.Do("stick 0 1", "wait 0.5");
		float forward = goat.position.z - z;
		z = goat.position.z;
		Play.Do("stick 0 -1", "wait 0.5");
		float back = z - goat.position.z;
		// Half a second forward must cover more than 5 units. Backing up must cover more than 1
		// but less than a third of that, so it is slower.
		Assert.True(forward > 5 && back > 1 && back < forward / 3, forward + " " + back);
		Play.Do("stick 1 0", "wait 0.5");
		Assert.InRange(goat.eulerAngles.y, 20f, 35f);

		BoxCollider body = goat.GetComponent<BoxCollider>();
		Play.Do("stick 0 0", "tap btn_Jump", "wait 0.4");
		// A jump lifts the collider centre to 2 and turns off gravity. A second later the centre
		// is back at 0.6 and gravity is on.
		Assert.Equal(2f, body.center.y);
		Assert.False(goat.GetComponent<Rigidbody>().useGravity);
		Play.Do("wait 1");
		Assert.Equal(0.6f, body.center.y, 3);
		Assert.True(goat.GetComponent<Rigidbody>().useGravity);
		Play.Do("tap btn_Attack");
		Assert.True(goat.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack"));

		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		// A one-finger drag to the right turns the follow camera (RotationY above 0). The two
		// fingers spreading from 80 to 280 pixels apart bring its distance under 10.
		Play.Do("touch 640 360", "touch 740 360", "release");
		Assert.True(follow.RotationY > 0);
		Play.Do("touch 600 360 680 360", "touch 500 360 780 360", "release");
		Assert.True(follow.distance < 10);
	}

	[Fact]
	public void GoatClimbsLaddersSlidesBouncesJumpsOffRoofsAndSwims()
	{
		Career(1);
		Skip();
		Transform goat = Play.Goat.transform;
		PlayerController control = Play.Goat.GetComponent<PlayerController>();
		Animator anim = Play.Goat.GetComponent<Animator>();
		// the ladder up to the roof, then off its far edge
		Play.Goat.transform.position = new Vector3(60, 0, -61);
		Play.Do("stick 0 1", "wait 2.5");
		Assert.True(goat.position.y > 7.9f, "" + goat.position);
		Play.Do("wait 1");
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Trampoline_Down"));
		Play.Do("wait 2", "stick 0 0");
		Assert.True(goat.position.y < 0.1f && goat.position.z > -40, "" + goat.position);

		// the slide trigger hands the goat to the slide path
		Play.Walk(-60, -64, 0, 0.3f);
		Assert.False(control.isControl);
		Play.Do("wait 7");
		Assert.True(goat.position.x < -65 && goat.position.z > -47, "" + goat.position);
		Assert.True(control.isControl);
		// a second slide starts again from the path's first point
		WithoutErrors(() => {
			Play.Walk(-60, -64, 0, 0.3f);
			Play.Do("wait 7");
		});

		// each bounce on the trampoline pushes harder, up to 30
		goat.position = new Vector3(40, 1, -60);
		Play.Do("wait 0.5");
		float first = control.trampolineForceFactor;
		Play.Do("wait 6");
		Assert.True(control.trampolineMode && control.trampolineForceFactor > first && control.trampolineForceFactor <= 30);

		// water slows the goat to swimming; touching land restores its speed
		goat.position = new Vector3(0, 0, 30);
		Play.Do("wait 1.5");
		// In the water translateSpeed drops to 2 and the Water parameter rises above 0.5. Six
		// seconds walking back the other way reach land and speed 12.
		Play.Walk(0, 36, 0, 1.5f);
		Assert.Equal(2f, control.translateSpeed);
		Assert.True(anim.GetFloat("Water") > 0.5f);
		goat.rotation = Quaternion.Euler(0, 180, 0);
		Play.Do("stick 0 1", "wait 6", "stick 0 0");
		Assert.Equal(12f, control.translateSpeed);
	}

	[Fact]
	public void SmashingAPropRewardsItAndAFreshOneReturns()
	{
		Play.Launch();
		Play.Do("tap btn_FreeMode", "wait 3");
		GameObject pole = GameObject.Find("SignalPole");
		// Walking into the pole smashes it. It loses its tag so it cannot pay again, sets the hit
		// sound and shows the XP reward and an alert or text.
		Play.Walk(-40, -18, 0, 0.4f);
		Assert.Equal("Untagged", pole.tag);
		Assert.Equal(GameManager.SoundState.HITSOUND, GameManager.Instance.GetSoundState());
		Assert.True(Hud.xpRewardPrefab.activeSelf);
		Assert.True(Hud.destroyObjectText.text != "" || Array.Exists(Hud.alertImages, a => a.activeSelf));
		// Checks the target count of the TrafficPoles quest after the hit.
		Assert.Equal(4, QuestSystem.Instance.allQuests.Find(q => q.targetObject == "TrafficPoles").targetCount);
		Play.Do("wait 3");
		Assert.True(UserPrefs.totalScore > 0);
		Assert.Equal("" + UserPrefs.totalScore, Hud.scoreText.text);
		// a reward banked while the last one still counts up is saved as well
		Hud.XpBarReward(300);
		// The second reward is banked 3.5 seconds into the first one's count-up; after 12 more
		// seconds the score text must match the saved total.
		Play.Do("wait 3.5");
		Hud.XpBarReward(5);
		Play.Do("wait 12");
		Assert.Equal("" + UserPrefs.totalScore, Hud.scoreText.text);
		// After 61 seconds of waits in all since the hit, a clone tagged Pole stands at the pole's
		// spot.
		Play.Do("wait 42.5");
		GameObject fresh = GameObject.Find("SignalPole(Clone)");
		Assert.Equal("Pole", fresh.tag);
		Assert.Equal(new Vector3(-40, 0, -15), fresh.transform.position);
	}

	[Fact]
	public void EachTaggedPropPaysItsLevelProgressAndTheCountStopsAtTheTarget()
	{
		Career(1);
		Skip();
		int[] paid = new int[8];
		int before = 0;
		// the container twice, fence, bowling pin, ball (nothing), trashcan, a walker hit at a run, the water tank
		float[,] at = { { -56, -22 }, { -56, -22 }, { -64, -18 }, { -32, -18 }, { 16, -18 }, { 8, -18 }, { -60, -36 }, { 60, -33.5f } };
		for (int i = 0; i < 8; i++) {
			Play.Walk(at[i, 0], at[i, 1], 0, i == 6 ? 1.2f : 0.4f);
			Play.Do("wait 1");
			paid[i] = Variables.currentMissionCount - before;
			before = Variables.currentMissionCount;
		}
		// The paid amounts add up to 27 before the water tank and 42 after it, yet the bar shows
		// 30/30 and the level is complete.
		Assert.Equal(new[] { 5, 0, 5, 2, 0, 5, 10, 15 }, paid);
		Assert.Equal("30/30", Refrences.Instance.targetCountText.text);
		Assert.True(Variables.isLevelComplete);
	}

	[Fact]
	public void TheJeepPaysForEachPropItRamsOnce()
	{
		Career(7, 7);
		Drive("1.5");
		Transform jeep = GameObject.Find("Jeep").transform;
		// the jeep rams the fuel machine, then the swing and the container twice each
		float[,] at = { { -20, -36 }, { 56, -20 }, { 56, -20 }, { -56, -24 }, { -56, -24 } };
		int[] paid = new int[5];
		for (int i = 0; i < 5; i++) {
			int before = Variables.currentMissionCount;
			jeep.position = new Vector3(at[i, 0], 0, at[i, 1]);
			jeep.rotation = Quaternion.identity;
			Play.Do("stick 0 1", "wait 1", "stick 0 -1", "wait 0.5", "stick 0 0", "wait 3");
			paid[i] = Variables.currentMissionCount - before;
		}
		Assert.Equal(new[] { 20, 10, 0, 5, 0 }, paid);
	}

	[Fact]
	public void CarsAndTheTrainBlowAwayAndComeBack()
	{
		Career(2, 2);
		Skip();
		GameObject car = GameObject.Find("TrafficCar1"), parked = GameObject.Find("ParkedCar"), train = GameObject.Find("Train");
		// With no input, three seconds are enough for the traffic car to end Untagged with its
		// controller off, which brings the count to 20.
		Play.Do("wait 3");
		Assert.Equal("Untagged", car.tag);
		Assert.False(car.GetComponent<CarControllerCartoon>().enabled);
		Assert.Equal(20, Variables.currentMissionCount);

		// The parked car pays 15 (20 → 35), loses its tag and turns on its first child's renderer.
		Play.Walk(-40, -34, 0, 0.5f);
		Assert.Equal("Untagged", parked.tag);
		Assert.True(parked.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		Assert.Equal(35, Variables.currentMissionCount);

		// stand in the train's way, facing it
		Play.Do("wait 1");
		Transform t = train.transform;
		// Eight units ahead of the train, facing it. Its hit adds 50 (35 → 85), and the goat is
		// then moved away.
		Play.Goat.transform.position = t.position + t.forward * 8;
		Play.Goat.transform.rotation = Quaternion.LookRotation(-t.forward);
		Play.Do("wait 2");
		Assert.Equal("Untagged", train.tag);
		Assert.Equal(85, Variables.currentMissionCount);
		Play.Goat.transform.position = new Vector3(0, 0, -40);

		// About a minute later the car has its tag and controller back. Three seconds on the train
		// has too, and the parked car has been replaced by a clone tagged Car.
		Play.Do("wait 57");
		Assert.Equal("MovingCar", car.tag);
		Assert.True(car.GetComponent<CarControllerCartoon>().enabled);
		Play.Do("wait 3");
		Assert.Equal("Train", train.tag);
		Assert.True(train.GetComponent<TrainController>().enabled);
		Assert.Equal("Car", GameObject.Find("ParkedCar(Clone)").tag);
	}

	[Fact]
	public void LevelCompleteGradesPaysUnlocksSavesAndNextGoesOn()
	{
		string folder = Career(1);
		Skip();
		FinishWithAFence(30);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.Equal(0f, Alpha(Hud.JumpButton));
		LevelCompleteListener panel = GameObject.FindWithTag("LevelComplete").GetComponent<LevelCompleteListener>();
		// A quick finish earns all three stars and 600 coins, and opens level 2 (count 1 → 2).
		Assert.True(panel.RightStar.enabled && panel.MiddleStar.enabled && panel.LeftStar.enabled);
		Assert.Equal("600", panel.TotalCash.text);
		Assert.Equal(600, UserPrefs.totalCoins);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);

		// Next loads zero-based level 1, with a target of 40 and a moving car as its preview
		// target.
		Play.Do("tap btn_Next", "wait 3");
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.Equal(Variables.LevelType.MovingCarDestroy, Variables.currentLevelType);
		Assert.Equal("0/40", Refrences.Instance.targetCountText.text);
		Assert.Equal("MovingCar", LevelsPreview.Instance.previewTarget.tag);

		Play.Launch(folder);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(3, UserPrefs.LevelsStars[0]);
		Assert.Equal(600, UserPrefs.totalCoins);

		// a finish in the second episode opens that episode's next level
		UserPrefs.currentEpisode = 2;
		UserPrefs.unlockLevelsArrays = new[] { 2, 1, 0 };
		Play.ToLevel(1);
		Skip();
		FinishWithAFence(Constants.targetsPerLevel[1, 0]);
		Assert.Equal(new[] { 2, 2, 0 }, UserPrefs.unlockLevelsArrays);
	}

	[Fact]
	public void StarsFollowTheTimeTakenAndReplaysNeitherLowerStarsNorUnlockMore()
	{
		Career(1, 3);
		UserPrefs.LevelsStars[0] = 3;
		Skip();
		// Thirty seconds of waiting before the finish cost the left star: two stars and 400 coins.
		// The stored 3 stars stay, and the count stays 3 because that many levels are already
		// open.
		Play.Do("wait 30");
		FinishWithAFence(30);
		LevelCompleteListener panel = GameObject.FindWithTag("LevelComplete").GetComponent<LevelCompleteListener>();
		Assert.True(panel.RightStar.enabled && panel.MiddleStar.enabled);
		Assert.False(panel.LeftStar.enabled);
		Assert.Equal(400, UserPrefs.totalCoins);
		Assert.Equal(3, UserPrefs.LevelsStars[0]);
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
	}

	[Fact]
	public void FinishingWhileDrivingStopsTheCar()
	{
		Career(7, 7);
		Drive("1.5");
		// One short of the 100 target this level shows. After 3 seconds driving its position is
		// taken, and 4 seconds later the jeep must have moved under 0.5.
		Variables.currentMissionCount = 99;
		Play.Do("stick 0 1", "wait 3");
		Transform jeep = GameObject.Find("Jeep").transform;
		Vector3 at = jeep.position;
		Play.Do("wait 4");
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.True(Vector3.Distance(at, jeep.position) < 0.5f, at + " " + jeep.position);
	}

	[Fact]
	public void RetryReplaysTheLevelAndTheThirdFinishAsksForARatingBeforeThePanel()
	{
		string folder = Career(1);
		Skip();
		FinishWithAFence(30);
		// Retry replays zero-based level 0 with the count reset to 0/30.
		Play.Do("tap btn_Retry", "wait 3");
		Assert.Equal(0, UserPrefs.currentLevel);
		Assert.Equal("0/30", Refrences.Instance.targetCountText.text);
		Skip();
		FinishWithAFence(30);
		Play.Do("tap btn_Retry", "wait 3");
		Skip();
		FinishWithAFence(30);
		// On the third finish a rating prompt shows in place of the panel. Rate brings the panel
		// up, and the flag is still saved after a relaunch.
		Assert.Null(GameObject.FindWithTag("LevelComplete"));
		Assert.NotNull(GameObject.Find("RateUsConfirmation(Clone)"));
		Play.Do("tap btn_Rate", "wait 1");
		Assert.Null(GameObject.Find("RateUsConfirmation(Clone)"));
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.NotNull(GameObject.FindWithTag("LevelComplete"));
		Play.Do("tap btn_Home", "wait 1");
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
		// After Home, level 2 opens its briefing, since the first finish unlocked it.
		Play.Do("tap btn_Career", "wait 1", "tap btn_Level2");
		Assert.NotNull(Object.FindObjectOfType<LevelObjectiveListener>());
		Play.Launch(folder);
		Assert.True(UserPrefs.isRatesUS);
	}

	[Fact]
	public void DriveTimeRunsOutFailsTheLevelAndRetryStartsItAfresh()
	{
		Career(7, 7);
		Drive("11");
		// After 11 seconds of driving the timer text reads 30. With the count at 20 of 100, 31
		// more seconds run it out and fail the level.
		Assert.Equal("30", Hud.timeToCompleteLevelText.text);
		Variables.currentMissionCount = 20;
		Play.Do("wait 31");
		Assert.Equal(GameManager.GameState.LEVELFAIL, State);
		Assert.NotNull(GameObject.FindWithTag("LevelFail"));
		WithoutErrors(() => {
			Play.Do("tap btn_Retry", "wait 3");
			Assert.Equal(6, UserPrefs.currentLevel);
			Assert.Equal("0/100", Refrences.Instance.targetCountText.text);
			Skip();
		});
	}

	[Fact]
	public void LevelFailedSkipGoesToTheNextLevelHomeAndUpgradeToTheirMenus()
	{
		string[] buttons = { "btn_Skip", "btn_Home", "btn_Upgrade" };
		foreach (string button in buttons) {
			// Each button gets a new launch. The count 8 opens level 8, so Skip can move on to it.
			Career(7, 8);
			Drive("1.5");
			// Setting the timer to 0.1 runs the drive time out within the one-second wait.
			Hud.timer = 0.1f;
			Play.Do("wait 1");
			WithoutErrors(() => Play.Do("tap " + button, "wait 3"));
			if (button == "btn_Skip") {
				// Skip moves to zero-based level 7, a Catapult level whose preview target is
				// tagged Catapult.
				Assert.Equal(7, UserPrefs.currentLevel);
				Assert.Equal(Variables.LevelType.Catapult, Variables.currentLevelType);
				Assert.Equal("Catapult", LevelsPreview.Instance.previewTarget.tag);
			} else {
				Assert.Equal(button == "btn_Home" ? GameManager.GameState.MAINMENU : GameManager.GameState.PLAYERSELECTIONMENU, State);
				Assert.Equal("MenuScene", Application.loadedLevelName);
			}
		}
	}

	static bool Muted(string source)
	{
		// Reads the named AudioSource field, public or not, from the SoundManager singleton. A
		// name with no matching field makes GetField return null and the call throws.
		return ((AudioSource)typeof(SoundManager).GetField(source, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(SoundManager.Instance)).mute;
	}

	[Fact]
	public void PauseFreezesMutesAndResumeSwitchesAndHomeWork()
	{
		string folder = Career(1);
		Skip();
		// The stick stays held forward through the pause, so the goat standing still for a second
		// shows the freeze, and resuming shows it moving on.
		Play.Do("stick 0 1", "tap btn_Pause");
		Vector3 at = Play.Goat.transform.position;
		Play.Do("wait 1");
		Assert.Equal(at, Play.Goat.transform.position);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameManager.GameState.PAUSEMENU, State);
		Assert.True(Muted("effectSource") && Muted("musicSource"));
		// Both buttons switch their settings off and show the off sprites. The second music tap
		// switches music back on, so after resume only the effect source is muted.
		Play.Do("tap btnSound", "tap btnMusic");
		Assert.Equal("sound-off", GameObject.FindWithTag("btnSound").GetComponent<Image>().sprite.name);
		Assert.Equal("music-off", GameObject.FindWithTag("btnMusic").GetComponent<Image>().sprite.name);
		Play.Do("tap btnMusic");
		Play.Do("tap btn_Resume", "wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.Null(GameObject.FindWithTag("LevelExit"));
		Assert.True(Play.Goat.transform.position.z > at.z);
		Assert.True(Muted("effectSource") && !Muted("musicSource"));

		Play.Do("stick 0 0", "tap btn_Pause", "tap btn_Home", "wait 1");
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		// Home from the pause menu must restore the time scale. The relaunch shows sound off and
		// music on were saved.
		Assert.Equal(1f, Time.timeScale);
		Play.Launch(folder);
		Assert.False(UserPrefs.isSound);
		Assert.True(UserPrefs.isMusic);
	}

	[Fact]
	public void BackPausesWithoutFreezingBackResumesAndRestartReplays()
	{
		Career(1);
		Skip();
		// Pausing with back opens LevelExit but leaves timeScale at 1. A second back resumes and
		// unmutes both sources.
		Play.Do("back");
		Assert.Equal(GameManager.GameState.PAUSEMENU, State);
		Assert.NotNull(GameObject.FindWithTag("LevelExit"));
		Assert.Equal(1f, Time.timeScale);
		Play.Do("back", "wait 0.5");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.Null(GameObject.FindWithTag("LevelExit"));
		Assert.False(Muted("effectSource") || Muted("musicSource"));

		// Restart from the pause menu clears the count of 12 back to 0/30 and shows the preview
		// again.
		Variables.currentMissionCount = 12;
		Play.Do("tap btn_Pause", "tap btn_Restart", "wait 3");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.Equal("0/30", Refrences.Instance.targetCountText.text);
		Assert.NotNull(GameObject.Find("PreviewCanvas"));
		Assert.Equal(1f, Time.timeScale);
	}
}
