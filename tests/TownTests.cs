/*
 * Each test plays the game through Play's typed actions (tap, wait, stick, show) and then checks
 * state on the EventHandler and QuestSystem singletons, UserPrefs, Variables and scene objects
 * found by name. FreeMode is the usual entry: it launches, taps into free mode and returns the
 * data folder, so that passing the folder back simulates a restart on saved data. Each Launch
 * restores the game's statics as first seen, so any state a test writes is set after its launch.
 * The radar test reads the Host.Drawn and Host.DrawnAt lists, which hold matching entries in draw
 * order, through At and Drawn.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using Object = UnityEngine.Object;

// Quests, gifts, power-ups, driving, rides, town life, radar.
public class TownTests
{
	/// <summary>
	/// Both getters read Instance on every use, so after a relaunch they return whatever instance
	/// is current then.
	/// </summary>
	static EventHandler Hud { get { return EventHandler.Instance; } }
	static QuestSystem Quests { get { return QuestSystem.Instance; } }

	/// <summary>
	/// Taps the free mode button and lets 3 s pass, so later timings count from about 3 s after
	/// free mode starts.
	/// </summary>
	static string FreeMode(string folder = null)
	{
		folder = Play.Launch(folder);
		Tap("btn_FreeMode");
		Play.Do("wait 3");
		return folder;
	}

	/// <summary>
	/// Fails at once unless the tap is reported for exactly this button, so a hidden or absent
	/// button cannot silently skip a step.
	/// </summary>
	static void Tap(string button)
	{
		Assert.Equal("tapped " + button, Play.Do("tap " + button));
	}

	/// <summary>
	/// Invariant culture always writes a value such as 1.5 with a dot, whatever the machine's
	/// locale.
	/// </summary>
	static void Wait(float seconds)
	{
		Play.Do("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// quest is a zero-based child index, so row 7 appears in the show output as Quest8.
	/// </summary>
	static Image Sign(int quest)
	{
		return Quests.questTextGroupAllQuests.GetChild(quest).Find("QuestCompletedImageSign").GetComponent<Image>();
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void AWreckedTrainFinishesItsQuestThenThePopUpFreezesPlayUntilOk()
	{
		FreeMode();
		QuestSystem.QuestData train = Quests.allQuests[7];
		// With zero seconds, Walk only places and turns the goat, because the stick is pushed and
		// released at once.
		Play.Walk(20, -110, 270, 0);
		Wait(4);
		Assert.True(train.questCompleted && UserPrefs.QuestCount[7] && Sign(7).enabled);
		Assert.False(Sign(6).enabled);
		// Quest 1 still has its target of 5, so finishing the train quest changed no other quest.
		Assert.Equal(5, Quests.allQuests[1].targetCount);
		// Completion shows no popup at first; the popup comes within the next 2 s, and it then
		// stops time and takes control from the goat.
		Assert.False(Hud.questCompletedPopup.activeSelf);
		Wait(2);
		Assert.True(Hud.questCompletedPopup.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Play.Goat.GetComponent<PlayerController>().isControl);
		Tap("btn_Quests");
		Assert.Contains("Quest8/QuestCompletedImageSign=Tick", Play.Do("show"));
		Tap("btn_QuestOk");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Hud.questCompletedPopup.activeSelf);
		Assert.True(Play.Goat.GetComponent<PlayerController>().isControl);
		Wait(3);
		// Three seconds after OK, the score has reached at least 200.
		Assert.True(UserPrefs.totalScore >= 200);
	}

	[Fact]
	public void AGiftComesAfterTenSecondsWithItsPictureAndTheVideoAppliesIt()
	{
		// By then 3 + 6 = 9 s have passed without a gift, and by 10.5 s the gift button shows.
		string folder = FreeMode();
		Wait(6);
		Assert.False(Hud.giftButton.activeSelf);
		Wait(1.5f);
		Assert.True(Hud.giftButton.activeSelf);
		Tap("btn_Gift");
		int gift = Variables.currentGift;
		Assert.Equal(Hud.giftSprites[gift], Hud.ImageForGiftsInGiftMenu.sprite);
		Assert.Contains("GiftImage=" + Hud.giftSprites[gift].name, Play.Do("show"));
		Tap("btn_WatchGiftAd");
		Assert.False(Hud.giftButton.activeSelf || Hud.giftMenu.activeSelf);
		// Gifts 0 to 2 are boosters; gift g of 3 or more is skin g - 2, so gift 3 gives material,
		// button and saved texture 1.
		if (gift < 3) {
			Assert.True(Hud.boosterActive);
			return;
		}
		Assert.Same(Hud.GoatMaterial[gift - 2], Hud.GoatRenderer.sharedMaterial);
		Assert.True(Hud.propertiesPanelButtons[gift - 2].interactable);
		// A relaunch on the same folder proves the won skin was saved.
		FreeMode(folder);
		Assert.True(UserPrefs.playerTextures[gift - 2]);
	}

	[Fact]
	public void PickupsStartTheJetpackTheMissileAndTheJacketWithTheirRewards()
	{
		FreeMode();
		// Walking 0.3 s from (0, -33) takes the jetpack pickup, whose object is gone afterwards.
		Play.Walk(0, -33, 0, 0.3f);
		Assert.True(Hud.jetPackGoat.activeSelf && !Hud.GoatRenderer.enabled);
		Assert.Equal("20", Hud.sucideCountDown.text);
		Assert.Null(GameObject.FindWithTag("JetpackBooster"));
		Wait(3);
		Assert.True(Play.Goat.transform.position.y > 3);
		// The countdown drops from 20 to 17 in 3 s, so 18 s more ends the 20 s flight.
		Assert.Equal("17", Hud.sucideCountDown.text);
		Wait(18);
		Assert.False(Hud.jetPackGoat.activeSelf || Hud.boosterActive);
		Assert.True(Play.Goat.transform.position.y < 0.5f);
		Assert.True(Quests.allQuests[9].questCompleted);
		// The jetpack's end completes quest 9; its popup needs 2 s and OK before play resumes.
		Wait(2);
		Tap("btn_QuestOk");

		// The missile pickup sits 20 m along x and launches the goat above 10 m within 2 s.
		Play.Walk(20, -33, 0, 0.3f);
		Assert.True(Hud.Missile.activeSelf && Hud.boosterActive);
		Wait(2);
		Assert.True(Play.Goat.transform.position.y > 10);
		Wait(5);
		Assert.False(Hud.Missile.activeSelf || Hud.boosterActive);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.True(Play.Goat.GetComponent<PlayerController>().isControl);

		// the jacket in its career level: near people and a parked car, it blasts them and pays the missile reward
		Play.Launch();
		// Written after Launch, since Launch puts statics back as first seen and would undo an
		// earlier write.
		UserPrefs.unlockLevelsArrays[0] = 10;
		Play.ToLevel(10);
		Play.Do("tap btn_Skip", "wait 2");
		Play.Walk(40, -33, 0, 0.3f);
		Assert.True(Hud.sucideJacket.activeSelf);
		Assert.Equal("10", Hud.sucideCountDown.text);
		// The jacket is already on, so the goat is moved next to people and a parked car before it
		// goes off.
		Play.Goat.transform.position = new Vector3(-46, 0, -27);
		int before = Variables.currentMissionCount;
		// From 10 the counter shows 2 after 8.5 s, with time slowed to 0.7; 2.5 s later the blast
		// has ragdolled people and paid at least the missile reward.
		Wait(8.5f);
		Assert.Equal(0.7f, Time.timeScale);
		Assert.Equal("2", Hud.sucideCountDown.text);
		Wait(2.5f);
		Assert.False(Hud.sucideJacket.activeSelf || Hud.boosterActive);
		Assert.NotEmpty(Object.FindObjectsOfType<HumanRagdoll>());
		Assert.True(GameObject.Find("ParkedCar").transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		Assert.True(Variables.currentMissionCount >= before + Constants.Rewards.missile);
		Wait(3);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheJeepIsEnteredDrivenThroughPropsAndWaterAndLeft()
	{
		FreeMode();
		GameObject jeep = GameObject.Find("Jeep");
		CarController car = jeep.GetComponent<CarController>();
		CarWaterGroundSwitch splash = jeep.GetComponent<CarWaterGroundSwitch>();
		Camera cam = Camera.main;
		// Walking 0.5 s from (-40, -70) brings the goat close enough to the jeep to be offered the
		// drive button.
		Play.Walk(-40, -70, 0, 0.5f);
		Assert.True(Hud.carDriveButton.activeSelf);
		Tap("btn_Drive");
		Assert.True(Hud.FadingImage.activeSelf);
		// After the 1.2 s fade, the goat rides as a kinematic child of the jeep with its collider
		// off, and the vehicle camera follows the jeep.
		Wait(1.2f);
		Assert.Same(jeep.transform, Play.Goat.transform.parent);
		Assert.True(Play.Goat.GetComponent<Rigidbody>().isKinematic && !Play.Goat.GetComponent<BoxCollider>().enabled);
		Assert.True(cam.GetComponent<VehicleCameraController>().enabled && !cam.GetComponent<SmoothFollow>().enabled);
		Assert.Same(jeep.transform, cam.GetComponent<VehicleCameraController>().target);
		Assert.True(jeep.GetComponent<UserCarController>().enabled && car.enabled && splash.enabled);
		Assert.Equal("jeep", SoundManager.Instance.vehicleSource.clip.name);
		Assert.True(SoundManager.Instance.vehicleSource.isPlaying);
		Assert.True(Hud.carPopup.activeSelf && Hud.carExitButton.activeSelf && !Hud.JumpButton.activeSelf);

		// Two seconds of full stick take the jeep past 10 speed and hide the drive hint popup.
		Play.Do("stick 0 1", "wait 2");
		Assert.True(car.CurrentSpeed > 10 && !Hud.carPopup.activeSelf);
		// The short reverse burst brakes the jeep; by then it has hit the parked car, lowered
		// quest 1 from 5 to 4, and reached water beyond z 58, where both splash effects play.
		Play.Do("wait 2.5", "stick 0 -1", "wait 0.5", "stick 0 0", "wait 1");
		Assert.Equal("Untagged", GameObject.Find("ParkedCar").tag);
		Assert.Equal(4, Quests.allQuests[1].targetCount);
		Assert.True(jeep.transform.position.z > 58);
		Assert.True(splash.p1.isPlaying && splash.p2.isPlaying);
		// Backing out for 3.5 s brings the jeep under z 50 without sinking below -1.6 and stops
		// the splash.
		Play.Do("stick 0 -1", "wait 3.5", "stick 0 0");
		Assert.True(jeep.transform.position.z < 50 && jeep.transform.position.y > -1.6f);
		Assert.False(splash.p1.isPlaying);

		// Leaving undoes each switch made on entry: parent, physics, camera, car scripts, sound
		// and buttons.
		Tap("btn_ExitCar");
		Wait(1.2f);
		Assert.Null(Play.Goat.transform.parent);
		Assert.True(!Play.Goat.GetComponent<Rigidbody>().isKinematic && Play.Goat.GetComponent<BoxCollider>().enabled);
		Assert.True(cam.GetComponent<SmoothFollow>().enabled && !cam.GetComponent<VehicleCameraController>().enabled);
		Assert.False(jeep.GetComponent<UserCarController>().enabled || car.enabled || splash.enabled);
		Assert.False(SoundManager.Instance.vehicleSource.isPlaying);
		Assert.True(Hud.JumpButton.activeSelf && !Hud.carExitButton.activeSelf);
		Assert.Null(Hud.carToDrive);
	}

	[Fact]
	public void CatapultTrampolineCarriedPedestrianAndFerrisSeat()
	{
		FreeMode();
		// The throw button shows near the catapult; 1.1 s after Throw the goat sits on the arm at
		// (0, 2, -59).
		Play.Walk(0, -68, 0, 0.5f);
		Assert.True(Hud.throwButton.activeSelf);
		Tap("btn_Throw");
		Wait(1.1f);
		Assert.True(Vector3.Distance(new Vector3(0, 2, -59), Play.Goat.transform.position) < 0.3f);
		Assert.Equal("CatapultArm", Play.Goat.transform.parent.name);
		// 2.5 s later the arm lets go; the goat lands beyond z -50 and is counted once for quest
		// 8.
		Wait(2.5f);
		Assert.Null(Play.Goat.transform.parent);
		Assert.True(Play.Goat.GetComponent<PlayerController>().playerThrown);
		Wait(3);
		Assert.Equal(1, Quests.allQuests[8].targetCount);
		Assert.True(Play.Goat.GetComponent<PlayerController>().isControl && !Hud.boosterActive);
		Assert.True(Play.Goat.transform.position.z > -50);

		PlayerController control = Play.Goat.GetComponent<PlayerController>();
		// Walking onto the trampoline at (40, -64) turns on trampoline mode with a force factor
		// above 2.
		Play.Walk(40, -64, 0, 0.5f);
		Assert.True(control.trampolineMode && control.trampolineForceFactor > 2);

		Transform walker = GameObject.Find("MaleSimple").transform;
		// Starting 3 m behind the walker and heading +z for 0.6 s knocks it over, so the walking
		// model is replaced by MaleRagdoll.
		Play.Walk(walker.position.x, walker.position.z - 3, 0, 0.6f);
		Play.Do("wait 0.3");
		Assert.Null(GameObject.Find("MaleSimple"));
		Assert.True(Hud.AttachHumanButton.activeSelf);
		Tap("btn_AttachHuman");
		// Attaching joins the goat to the ragdoll's root body; walking 1 s drags the body along
		// within 3 m.
		Rigidbody hips = GameObject.Find("MaleRagdoll").GetComponent<HumanRagdoll>().root;
		Assert.Same(hips, Play.Goat.GetComponent<CharacterJoint>().connectedBody);
		Assert.True(Hud.DeattachHumanButton.activeSelf && Hud.boosterActive);
		Play.Do("stick 0 1", "wait 1", "stick 0 0");
		Assert.True(Vector3.Distance(hips.transform.position, Play.Goat.transform.position) < 3);
		Tap("btn_DetachHuman");
		Assert.Null(Play.Goat.GetComponent<CharacterJoint>());
		// After detaching, the body stays within 0.5 m of where it was left while the goat walks
		// on.
		Vector3 left = hips.transform.position;
		Play.Do("stick 0 1", "wait 1", "stick 0 0");
		Assert.True(Vector3.Distance(left, hips.transform.position) < 0.5f && !Hud.boosterActive);

		Play.Walk(20, -66, 0, 0.3f);
		Assert.True(Hud.ferrisButton.activeSelf);
		Tap("btn_Ferris");
		Wait(1.1f);
		Transform seat = GameObject.Find("Seat").transform;
		Assert.Same(seat, Play.Goat.transform.parent);
		Assert.True(Vector3.Distance(seat.position, Play.Goat.transform.position) < 0.3f);
		// The wheel is still unturned when the goat is seated; a second later it spins and the
		// seat is no longer kinematic.
		Assert.Equal(Vector3.zero, Find<Transform>("Spinner").eulerAngles);
		Wait(1);
		Assert.True(Find<FerrisRotator>("Spinner").enabled && !seat.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TownPeopleTrafficAndTrainLiveNearTheGoatAndFarThingsRest()
	{
		FreeMode();
		HumanAI male = Find<HumanAI>("MaleSimple");
		Transform car = GameObject.Find("TrafficCar1").transform, train = GameObject.Find("Train").transform;
		// The goat starts far from the walker, so its AI and agent are off and neither tree is
		// loaded.
		Assert.False(male.enabled || male.GetComponent<NavMeshAgent>().enabled);
		Assert.False(GameObject.Find("Tree1") || GameObject.Find("Tree2"));
		Vector3 carAt = car.position, trainAt = train.position;
		Wait(1);
		// Traffic and the train move anyway: more than 4 m and 11 m in 1 s.
		Assert.True(Vector3.Distance(carAt, car.position) > 4 && Vector3.Distance(trainAt, train.position) > 11);

		// Placing the goat near the walker wakes it within 0.5 s, while the traffic car, now far
		// away, stops.
		Play.Walk(-56, -45, 0, 0);
		Wait(0.5f);
		Assert.True(male.enabled && male.GetComponent<NavMeshAgent>().enabled);
		Assert.True(male.GetComponentInChildren<SkinnedMeshRenderer>().enabled && male.GetComponent<Animator>().enabled);
		Assert.False(car.GetComponent<CarControllerCartoon>().enabled);
		Vector3 at = male.transform.position;
		Wait(1);
		Assert.Equal(HumanAI.HumanAIAnimationType.Walk, male.currentAnimation);
		Assert.True(Vector3.Distance(at, male.transform.position) > 0.5f);
		Play.Do("stick 0 1");
		// Pushes forward for up to 20 × 0.1 = 2 s, stopping as soon as one ragdoll exists.
		for (int i = 0; i < 20 && Object.FindObjectsOfType<HumanRagdoll>().Length == 0; i++) Wait(0.1f);
		Play.Do("stick 0 0");
		Assert.Equal(HumanAI.HumanAIAnimationType.Run, male.currentAnimation);
		Assert.Single(Object.FindObjectsOfType<HumanRagdoll>());
		// The fall leaves the walker running, one ragdoll, and two HumanAI objects.
		Assert.Equal(2, Object.FindObjectsOfType<HumanAI>().Length);

		// At (-75, 10) only Tree1 is close enough to load.
		Play.Walk(-75, 10, 0, 0);
		Wait(0.1f);
		Assert.True(GameObject.Find("Tree1") && !GameObject.Find("Tree2"));
		// people the goat left stop running
		foreach (HumanAI h in Object.FindObjectsOfType<HumanAI>())
			Assert.False(h.GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void TheRadarDrawsThePlayerItsConeAndPeopleInRangeAndMovesOffScreenOnPause()
	{
		FreeMode();
		// The background, player blip and view cone are drawn first, in that order, and any person
		// blips follow.
		Assert.Equal(new[] { "RadarBG", "BlipPlayer", "BlipFOV" }, Drawn());
		Play.Walk(-56, -22, 180, 0);
		Wait(0.1f);
		Assert.Equal(new[] { "RadarBG", "BlipPlayer", "BlipFOV", "BlipHuman", "BlipHuman", "BlipHuman" }, Drawn());
		Rect bg = Host.DrawnAt[0];
		// The background is taken as 183 m tall, so scale is pixels per metre; for example, a 366
		// px background gives 2, and a person 10 m away is drawn 20 px from the centre, checked to
		// one decimal place.
		float scale = bg.height / 183f;
		Vector2 centre = new Vector2(bg.x + bg.width / 2.22f, bg.y + bg.height / 2.22f);
		Transform male = GameObject.Find("MaleSimple").transform;
		float near = Vector3.Distance(male.position, Play.Goat.transform.position);
		Assert.Equal(near * scale, (At(3) - centre).magnitude, 1);
		// beyond 30 m a person is pinned to the edge; beyond 60 m it is not drawn
		Play.Walk(-56, 10, 180, 0);
		Wait(0.1f);
		Assert.Equal(6, Drawn().Length);
		// At z 10 all three people are beyond 30 m, so each is drawn 30 × scale from the centre.
		for (int i = 3; i < 6; i++) Assert.Equal(30 * scale, (At(i) - centre).magnitude, 1);
		Play.Walk(-56, 40, 180, 0);
		Wait(0.1f);
		Assert.Equal(3, Drawn().Length);

		Tap("btn_Pause");
		// Pause moves the radar beyond -1000 on both axes, and Resume puts back its first x.
		Assert.True(Host.DrawnAt[0].x < -1000 && Host.DrawnAt[0].y < -1000);
		Tap("btn_Resume");
		Assert.Equal(bg.x, Host.DrawnAt[0].x);
	}

	[Fact]
	public void QuestsTickOnlyTheirTargetCompleteOnceStaySavedAndNeverCountInCareer()
	{
		string folder = FreeMode();
		// A Fence check lowers only quest 2, and SimplePole matches none, so every other quest
		// keeps its configured starting count.
		Quests.CheckQuest("Fence");
		Quests.CheckQuest("SimplePole");
		for (int i = 0; i < Quests.allQuests.Count; i++)
			Assert.Equal(int.Parse(Constants.questCounter[i, 2]) - (i == 2 ? 1 : 0), Quests.allQuests[i].targetCount);
		// Five Fence checks in all complete quest 2, save it, tick it and show the XP reward.
		for (int i = 0; i < 4; i++) Quests.CheckQuest("Fence");
		Assert.True(Quests.allQuests[2].questCompleted && UserPrefs.QuestCount[2] && Sign(2).enabled && Hud.xpRewardPrefab.activeSelf);
		Wait(2.1f);
		Tap("btn_QuestOk");
		// A further check after completion keeps the count at 0 and brings no second popup.
		Quests.CheckQuest("Fence");
		Wait(2.1f);
		Assert.False(Hud.questCompletedPopup.activeSelf);
		Assert.Equal(0, Quests.allQuests[2].targetCount);

		// After the restart, quest 2 is still done and ticked, and quest 0 is untouched.
		FreeMode(folder);
		Assert.True(Quests.allQuests[2].questCompleted && Sign(2).enabled);
		Assert.False(Quests.allQuests[0].questCompleted || Sign(0).enabled);

		Play.Launch(folder);
		Play.ToLevel(1);
		Play.Do("tap btn_Skip", "wait 2");
		// Inside career level 1, a Human check leaves quest 0 at 10.
		Quests.CheckQuest("Human");
		Assert.Equal(10, Quests.allQuests[0].targetCount);
	}

	[Fact]
	public void AGiftSkinAlreadyOwnedIsDrawnAgain()
	{
		FreeMode();
		// SelectGift is private, so it is called by reflection and read back from
		// Variables.currentGift.
		System.Reflection.MethodInfo select = typeof(EventHandler).GetMethod("SelectGift", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		System.Collections.Generic.List<int> gifts = new System.Collections.Generic.List<int>();
		// The loop runs with owned 1 and then 5: first no skins from 1 up are marked, then skins 1
		// to 4 are, leaving gift 7 (skin 5) as the only skin drawn.
		for (int owned = 1; owned <= 6; owned += 4) {
			for (int i = 1; i < owned; i++) UserPrefs.playerTextures[i] = true;
			gifts.Clear();
			for (int i = 0; i < 40; i++) {
				select.Invoke(Hud, null);
				gifts.Add(Variables.currentGift);
			}
			Assert.Contains(1, gifts);
			if (owned == 1) Assert.True(gifts.Exists(g => g >= 3));
			else Assert.True(gifts.TrueForAll(g => g < 3 || g == 7) && gifts.Contains(7));
		}
		// With skin 5 owned as well, all 40 draws must be boosters.
		UserPrefs.playerTextures[5] = true;
		for (int i = 0; i < 40; i++) {
			select.Invoke(Hud, null);
			Assert.True(Variables.currentGift < 3);
		}
	}

	[Fact]
	public void WhileABoosterIsOnNoGiftPickupOrDriveIsOffered()
	{
		FreeMode();
		// With the jacket on, the missile is not taken, the jeep is not offered, and no gift comes
		// even after its usual time.
		Play.Walk(40, -33, 0, 0.3f);
		Assert.True(Hud.sucideJacket.activeSelf && Hud.boosterActive);
		Play.Walk(20, -33, 0, 0.3f);
		Assert.False(Hud.Missile.activeSelf);
		Assert.NotNull(GameObject.FindWithTag("RocketBooster"));
		Play.Walk(-40, -70, 0, 0.5f);
		Assert.False(Hud.carDriveButton.activeSelf);
		Wait(6);
		Assert.False(Hud.giftButton.activeSelf);
		// Eleven seconds after the jacket starts, it has ended, and still no gift button shows.
		Wait(5);
		Assert.False(Hud.boosterActive || Hud.giftButton.activeSelf);
	}

	[Fact]
	public void TheTractorSeatsTheGoatItsOwnWayAndLeavingGivesBackTheGoat()
	{
		FreeMode();
		GameObject tractor = GameObject.Find("Tractor");
		Play.Walk(-20, -70, 0, 0.5f);
		Assert.True(Hud.carDriveButton.activeSelf);
		Assert.Same(tractor, Hud.carToDrive);
		// Facing away from the tractor at z -65 hides the drive button again.
		Play.Walk(-20, -65, 180, 0.3f);
		Assert.False(Hud.carDriveButton.activeSelf);
		Play.Walk(-20, -70, 0, 0.5f);
		Tap("btn_Drive");
		Assert.False(Play.Goat.GetComponent<PlayerController>().isControl);
		Wait(1.2f);
		Assert.True(Hud.DrivingTractor && !Hud.DrivingJeep && Hud.boosterActive);
		Assert.Equal(new Vector3(0, 1.84f, -0.465f), Play.Goat.transform.localPosition);
		Assert.Equal("tractor", SoundManager.Instance.vehicleSource.clip.name);
		Tap("btn_ExitCar");
		Assert.False(Hud.DrivingTractor);
		Assert.True(Play.Goat.GetComponent<PlayerController>().isControl);
		Vector3 seat = Play.Goat.transform.position;
		Wait(1.2f);
		Assert.Null(Play.Goat.transform.parent);
		// Once the 1.2 s fade ends, the goat stands free 5 m behind its seat in z.
		Assert.Equal(seat.z - 5, Play.Goat.transform.position.z, 1);
		Assert.False(Hud.boosterActive || tractor.GetComponent<UserCarController>().enabled);
		Assert.True(tractor.GetComponent<BoxCollider>().enabled && Hud.AttackButton.activeSelf);
		Assert.Null(Hud.carToDrive);
	}

	[Fact]
	public void TrafficTheTrainAndWalkersFollowTheirPathsRoundTheLoop()
	{
		FreeMode();
		// The goat is placed near the loop first, so the traffic car, train and walker there are
		// awake.
		Play.Walk(-60, -60, 0, 0);
		CarControllerCartoon car = Find<CarControllerCartoon>("TrafficCar2");
		TrainController train = Find<TrainController>("Train");
		Transform walker = GameObject.Find("MaleSimple").transform;
		car.transform.position = new Vector3(-78, 0, -88);
		car.transform.rotation = Quaternion.Euler(0, 270, 0);
		// Each starts on its last path point, 3, just short of the loop's start.
		car.pathIndex = 3;
		train.transform.position = new Vector3(-88, 0, -110);
		train.transform.rotation = Quaternion.Euler(0, 270, 0);
		train.index = 3;
		Wait(0.6f);
		// Within 0.6 s both have wrapped to point 0; the car heads north along x -80, and the
		// train moves more than 5 m in +x.
		Assert.Equal(0, car.pathIndex);
		Assert.True(car.transform.position.z > -86 && Mathf.Abs(car.transform.position.x + 80) < 1);
		Assert.Equal(0, train.index);
		float trainX = train.transform.position.x;
		Wait(0.6f);
		Assert.True(train.transform.position.x > trainX + 5);
		// The walker stays on its path at x -60 within that stretch of z.
		Assert.Equal(-60, walker.position.x, 1);
		Assert.InRange(walker.position.z, -34.1f, -25.9f);
	}

	/// <summary>
	/// Top-left corner of the given drawn entry, in the same order as Drawn.
	/// </summary>
	static Vector2 At(int drawn)
	{
		return new Vector2(Host.DrawnAt[drawn].x, Host.DrawnAt[drawn].y);
	}

	/// <summary>
	/// Names of the drawn textures, in draw order.
	/// </summary>
	static string[] Drawn()
	{
		return Host.Drawn.ConvertAll(t => t.name).ToArray();
	}
}
