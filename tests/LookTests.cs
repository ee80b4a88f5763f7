/*
 * Drives the game end to end through Play: a launch, then scripted steps given as strings (taps,
 * stick moves, touches, waits), then assertions on the sound sources, device-based quality and
 * shadows, level materials, camera-linked effects and UI fades. IntoPlay and LaunchOn wrap the
 * usual starts, and Place puts the player goat at fixed spots that the later assertions depend on.
 * Values set on static classes such as UserPrefs and SystemInfo carry from step to step, so the
 * steps within a test must run in the order written.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

// Sound, device and look, and the effects the scenes place.
public class LookTests
{
	static void IntoPlay(int level)
	{
		Play.ToLevel(level);
		// Several tests rely on this: after it, the first effect played is the click from
		// btn_Skip.
		Play.Do("tap btn_Skip", "wait 1");
	}

	// a launch on a device with these values, set as the fresh world starts (before the menu's device check reads them)
	static void LaunchOn(int memory, bool shadows)
	{
		// The action runs once now and again on every Host.Resetting during Launch. The finally
		// block removes it even when Launch throws, so later launches in the same test are not
		// affected.
		System.Action device = () => { SystemInfo.systemMemorySize = memory; SystemInfo.supportsShadows = shadows; };
		device();
		Host.Resetting += device;
		try { Play.Launch(); } finally { Host.Resetting -= device; }
	}

	static GameObject Made(string name, Vector3 at, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		if (tag != null) go.tag = tag;
		return go;
	}

	// puts the goat down facing north
	static void Place(Transform goat, Vector3 at)
	{
		goat.position = at;
		goat.rotation = Quaternion.identity;
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void SoundFollowsTheGameAndTheSettingsHoldAcrossScenes()
	{
		// The returned value is passed back at the relaunch below, which then starts with the
		// settings chosen in this run.
		string folder = Play.Launch();
		SoundManager s = SoundManager.Instance;
		Assert.True(s.musicSource.isPlaying && !s.musicSource.mute && !s.effectSource.mute);
		IntoPlay(1);
		Assert.Equal("buttonClick", s.effectSource.lastPlayed.name);
		Play.Do("stick 0 1", "wait 0.5");
		Assert.True(s.runSource.isPlaying);
		Assert.Equal("run", s.runSource.clip.name);
		// The run loop must stop within 0.2 s of the stick returning to rest.
		Play.Do("stick 0 0", "wait 0.2");
		Assert.False(s.runSource.isPlaying);

		Play.Do("tap btn_Pause");
		// Pausing mutes effects and music without changing UserPrefs; only the two taps below
		// change them.
		Assert.True(s.effectSource.mute && s.musicSource.mute);
		Play.Do("tap btnSound", "tap btnMusic", "tap btn_Resume");
		Assert.False(UserPrefs.isSound || UserPrefs.isMusic);
		Assert.True(s.effectSource.mute && s.runSource.mute && s.vehicleSource.mute && s.musicSource.mute);
		Play.Do("tap btn_Pause", "tap btn_Home", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		// Going home to level 0 keeps the same SoundManager, still muted.
		Assert.Same(s, SoundManager.Instance);
		Assert.True(s.effectSource.mute && s.musicSource.mute);

		Play.Launch(folder);
		s = SoundManager.Instance;
		Play.Do("tap btn_Career");
		Assert.True(s.effectSource.mute && s.musicSource.mute);
		// Sound is off, so the fresh instance has played nothing, not even the click for
		// btn_Career.
		Assert.Null(s.effectSource.lastPlayed);
	}

	[Fact]
	public void LoopsStartAndStopTheGoatBleatsAndHurdlesSpark()
	{
		Play.Launch();
		SoundManager s = SoundManager.Instance;
		// The first entry is set to 18 before the level list is opened, so btn_Level3 can be
		// picked.
		UserPrefs.unlockLevelsArrays[0] = 18;
		Play.Do("tap btn_Career", "wait 1", "tap btn_Level3", "tap btn_Begin", "wait 3");
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal("goatMenu", s.effectSource.lastPlayed.name);
		// the jetpack in front of the goat is picked up
		Play.Do("tap btn_Play", "wait 3", "tap btn_Skip", "wait 1", "stick 0 1", "wait 0.5", "stick 0 0", "wait 0.2");
		Assert.True(s.vehicleSource.isPlaying && s.vehicleSource.loop);
		Assert.Equal("jetpack", s.vehicleSource.clip.name);
		Play.Do("wait 25");
		// After 25 s the jetpack loop has ended by itself.
		Assert.False(s.vehicleSource.isPlaying);

		Transform goat = GameObject.FindWithTag("Player").transform;
		// Walking half a second from (72, 0, -18) reaches a hurdle: it plays "breakable" and
		// leaves Sparks(Clone), gone again 2 s later.
		Place(goat, new Vector3(72, 0, -18));
		Play.Do("stick 0 1", "wait 0.5", "stick 0 0");
		Assert.Equal("breakable", s.effectSource.lastPlayed.name);
		Assert.NotNull(Find("Sparks(Clone)"));
		Play.Do("wait 2");
		Assert.Null(Find("Sparks(Clone)"));

		// This spot is in water, so the run source switches to the "swim" clip.
		Place(goat, new Vector3(-60, 0, 36));
		Play.Do("stick 0 1", "wait 1");
		Assert.Equal("swim", s.runSource.clip.name);
		Assert.True(s.runSource.isPlaying);

		// From here the goat reaches a jeep, and btn_Drive starts the "jeep" loop on
		// vehicleSource.
		Place(goat, new Vector3(-40, 0, -68));
		Play.Do("stick 0 1", "wait 0.4", "stick 0 0", "wait 0.2", "tap btn_Drive", "wait 1");
		Assert.True(s.vehicleSource.isPlaying);
		Assert.Equal("jeep", s.vehicleSource.clip.name);
		// the loops end with play
		Play.Do("tap btn_Pause", "tap btn_Home", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(s.vehicleSource.isPlaying || s.runSource.isPlaying);
	}

	[Fact]
	public void TheLookFollowsTheDeviceTheLevelAndTheCamera()
	{
		Play.Launch();
		// The default device gives quality level 1; compare
		// QualityShadowsAndDecorationsFollowTheDeviceReadOnce.
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		IntoPlay(1);
		SceneMaterialChanger look = Object.FindObjectOfType<SceneMaterialChanger>();
		Assert.Equal("GroundGrass", look.ground_material.mainTexture.name);
		Assert.False(look.snowEffect.enabled);
		Assert.Equal(LightShadows.Hard, look.DirectionLight.shadows);
		Assert.Equal(ShadowCastingMode.On, Find("Building").GetComponent<MeshRenderer>().shadowCastingMode);
		Assert.NotNull(Find("Decorations"));
		Camera cam = Camera.main;
		// Compares the cull distances of layers 0, 8, 9, 10 and 13 in one array.
		Assert.Equal(new[] { 0f, 140f, 220f, 220f, 60f }, new[] { cam.layerCullDistances[0], cam.layerCullDistances[8], cam.layerCullDistances[9], cam.layerCullDistances[10], cam.layerCullDistances[13] });

		Play.Do("wait 0.5");
		Vector3 c = cam.transform.position;
		// The probe mirrors the camera through y = 0: a camera at (1, 5, 2) puts it at (1, -5, 2).
		Assert.Equal(new Vector3(c.x, -c.y, c.z), Find("ReflectionProbe").transform.position);
		// The water scrolls 0.1 per second; at Time.time 10 the offset is 1.0, checked to 3
		// decimals.
		Assert.Equal(Time.time * 0.1f, Find("Water").GetComponent<Renderer>().material.mainTextureOffset.y, 3);
		Text fps = Find("FPS").GetComponent<Text>();
		// Frames advance by a fixed 1/60 s, so the counter reads exactly 60.
		Assert.Equal("FPS = 60.00", fps.text);
		Play.Do("tap btn_Pause", "tap btn_Resume", "wait 0.6");
		Assert.StartsWith("FPS = ", fps.text);
		// Pausing and resuming must leave the counter a number.
		Assert.DoesNotContain("NaN", fps.text);

		// swim, then drag the camera down under the surface
		ParticleSystem bubbles = Find("Bubbles").GetComponent<ParticleSystem>();
		Play.Do("stick 0 1", "wait 7", "stick 0 0", "wait 0.5");
		// Swimming above the surface leaves the bubbles off.
		Assert.False(bubbles.isPlaying);
		// Dragging the touch from y 100 to y 500 drops the camera below 0, which turns on the
		// bubbles and the fog.
		Play.Do("touch 640 100", "touch 640 500", "wait 0.2", "release", "wait 0.2");
		Assert.True(cam.transform.position.y < 0);
		Assert.True(bubbles.isPlaying);
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void QualityShadowsAndDecorationsFollowTheDeviceReadOnce()
	{
		// With 1024 MB and shadows supported: quality 0, hard shadows, and no Decorations object.
		LaunchOn(1024, true);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		IntoPlay(1);
		Assert.Equal(LightShadows.Hard, Object.FindObjectOfType<Light>().shadows);
		Assert.Null(Find("Decorations"));

		// With 999 MB the shadows go off and the ground stops receiving them, although the device
		// supports them.
		LaunchOn(999, true);
		IntoPlay(1);
		Assert.Equal(LightShadows.None, Object.FindObjectOfType<Light>().shadows);
		Assert.False(Find("Ground").GetComponent<MeshRenderer>().receiveShadows);

		// With 2048 MB and no shadow support: quality 1 and no shadows, but Decorations are back.
		LaunchOn(2048, false);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		IntoPlay(1);
		Assert.Equal(LightShadows.None, Object.FindObjectOfType<Light>().shadows);
		Assert.Equal(ShadowCastingMode.Off, Find("Building").GetComponent<MeshRenderer>().shadowCastingMode);
		Assert.NotNull(Find("Decorations"));

		// the device is read once a run: the menu's check does not read it again
		SystemInfo.supportsShadows = true;
		SystemInfo.systemMemorySize = 512;
		Play.Do("tap btn_Pause", "tap btn_Home", "wait 3");
		// After the device values change without a relaunch, the next level keeps quality 1 and no
		// shadows.
		IntoPlay(1);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(LightShadows.None, Object.FindObjectOfType<Light>().shadows);
	}

	[Fact]
	public void LevelsGetTheGrassOrTheSnowLook()
	{
		Play.Launch();
		UserPrefs.unlockLevelsArrays[0] = 18;
		IntoPlay(4);
		SceneMaterialChanger look = Object.FindObjectOfType<SceneMaterialChanger>();
		Assert.Equal("GroundSnow", look.ground_material.mainTexture.name);
		Assert.True(look.snowEffect.enabled);
		Assert.Same(look.skyBoxSnow, RenderSettings.skybox);
		Play.Do("tap btn_Pause", "tap btn_Home", "wait 3");
		IntoPlay(1);
		look = Object.FindObjectOfType<SceneMaterialChanger>();
		Assert.Equal("GroundGrass", look.ground_material.mainTexture.name);
		Assert.Null(RenderSettings.skybox);

		// Levels whose index is in this list get the grass look; every other level up to 17 gets
		// snow.
		int[] grass = { 0, 1, 2, 6, 7, 8, 12, 13, 14 };
		for (int level = 0; level < 18; level++) {
			UserPrefs.currentLevel = level;
			GameObject go = Made("Look" + level, Vector3.zero);
			// The component is added while the object is inactive, so every field is copied before
			// SetActive(true) runs its setup.
			go.SetActive(false);
			SceneMaterialChanger c = go.AddComponent<SceneMaterialChanger>();
			// Reference fields are copied as references, so the setup changes the same materials,
			// light and effect that the assertions read through look.
			foreach (var f in typeof(SceneMaterialChanger).GetFields()) f.SetValue(c, f.GetValue(look));
			go.SetActive(true);
			bool isGrass = System.Array.IndexOf(grass, level) >= 0;
			// For example, level 3 is not in the list, so it gives TreeSnow, hard shadows and
			// snow; level 6 gives TreeGrass and soft shadows.
			Assert.Equal(isGrass ? "TreeGrass" : "TreeSnow", look.tree_material.mainTexture.name);
			Assert.Equal(isGrass ? LightShadows.Soft : LightShadows.Hard, look.DirectionLight.shadows);
			Assert.Equal(!isGrass, look.snowEffect.enabled);
		}
	}

	[Fact]
	public void MenuAndTownEffectsMove()
	{
		Play.Launch();
		Transform whale = Find("Whale").transform, goat = Find("MenuGoat").transform, cam = Find("MenuCamera").transform;
		Vector3 whale0 = whale.position, goat0 = goat.position, cam0 = cam.position;
		Play.Do("wait 2");
		Assert.Equal(3f, Find("TitleBoard").transform.position.y, 3);
		Assert.Equal(0.65f, Find("SideBoard").transform.position.x, 3);
		// In 2 s the whale moves about 2 units toward -z, while the goat has not yet moved.
		Assert.Equal(whale0.z - 2f, whale.position.z, 1);
		Assert.Equal(goat0, goat.position);
		Play.Do("wait 2");
		Assert.True(goat.GetComponent<Animator>().GetBool("IsWalk"));
		// Two seconds later the goat is walking, and it and the camera are each more than 0.5
		// units further along z.
		Assert.True(goat.position.z > goat0.z + 0.5f);
		Assert.True(cam.position.z > cam0.z + 0.5f);

		IntoPlay(1);
		Play.Do("stick 0 1", "wait 1", "stick 0 0", "wait 1");
		Vector3 g = GameObject.FindWithTag("Player").transform.position;
		// The rain stays 20 units up and 3 units ahead in z of the player.
		Assert.Equal(new Vector3(g.x, 20, g.z + 3), Find("Rain").transform.position);
		Vector3 zone = Find("PerformanceZone").transform.position;
		Assert.Equal(new Vector2(g.x, g.z), new Vector2(zone.x, zone.z));
		GameObject popUp = Find("MissionObjectivePopUp(Clone)");
		Assert.Equal("0 preys", popUp.GetComponentInChildren<Text>().text);
		CanvasGroup fade = popUp.GetComponent<CanvasGroup>();
		Assert.Equal(1f, fade.alpha);
		// one fade over 6 s: a quarter or so is left half a second in, nothing two seconds later
		while (fade.alpha == 1f) Play.Do("wait 0.1");
		Play.Do("wait 0.5");
		Assert.True(fade.alpha > 0.1f);
		Play.Do("wait 2");
		Assert.True(fade.alpha < 0.05f);
	}
}
