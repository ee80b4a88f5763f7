// The gameplay scene Gameplay_Goat_Sim: the goat, its camera, the HUD, the preview, the Manager object and the
// town (GameplaySceneTown.cs); its prefabs: level data, respawned props, effects and panels (GameplayScenePanels.cs).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using static Example.Build;
using static Example.PlayBuild;

namespace Example
{
	public static partial class GameplayScene
	{
		/// <summary>
		/// The same string names the slide path object made in BuildRides and is handed to
		/// PlayerController.slidePathParentName in BuildGoat, so the two stay matched only through
		/// this constant.
		/// </summary>
		const string SlidePath = "SlidePath";
		/// <summary>
		/// Prefabs made once by RegisterPrefabs, which must run before Build: BuildTown hands
		/// sparks to the hurdle, and BuildManager and WireRespawns hand the others to the managers.
		/// </summary>
		static GameObject sparks, explosion, freeModeData, levelsModeData;
		/// <summary>
		/// One level data prefab per entry of Targets, in the same order, so index i holds the
		/// prefab named LevelData(i + 1).
		/// </summary>
		static GameObject[] levelData;
		// made while the scene is built, read by later parts of it
		static EasyMobileJoystick joystick;
		/// <summary>
		/// Set by BuildRides during BuildTown and read by BuildHud for the throw and ferris
		/// buttons; if BuildHud ran first, Btn would get a null target and add no Click, leaving
		/// those buttons without a call.
		/// </summary>
		static CatapultThrower catapultThrower;
		static FerrisTrigger ferrisTrigger;
		/// <summary>
		/// Set while the town is built and read by BuildManager for ShadowsPerDevice.
		/// </summary>
		static MeshRenderer buildingRenderer, groundRenderer;
		/// <summary>
		/// Set by BuildHud and passed on to the Manager's components in BuildManager.
		/// </summary>
		static Button pauseButton;
		static Text targetCountText;
		static Image pointsBarFill, playerBlood;
		static GameObject pointsBar, bloodEffect;
		/// <summary>
		/// Made first in Build, since BuildTown puts it on the ground and BuildManager gives the
		/// same instance to SceneMaterialChanger.
		/// </summary>
		static Material groundMaterial;

		public static void RegisterPrefabs()
		{
			sparks = Host.Prefab(null, () => Effect("Sparks", 2f));
			explosion = Host.Prefab(null, () => Effect("Explosion", 3f));
			RegisterProps();
			freeModeData = Host.Prefab(null, () => Obj("FreeModeData"));
			levelsModeData = Host.Prefab(null, () => Obj("LevelsModeData"));
			levelData = new GameObject[Targets.Length];
			// Copying i into level gives each factory its own index; a for loop's variable is one
			// shared variable, so a factory capturing i and run after the loop would read 18 and
			// index past the end of Targets.
			for (int i = 0; i < Targets.Length; i++) {
				int level = i;
				levelData[i] = Host.Prefab(null, () => LevelData(level));
			}
			RegisterPanels();
		}

		/// <summary>
		/// The life passed in is 2 for sparks and 3 for explosions, stored on
		/// DestroyParticles.time.
		/// </summary>
		static GameObject Effect(string name, float life)
		{
			GameObject go = Obj(name);
			go.AddComponent<ParticleSystem>();
			go.AddComponent<DestroyParticles>().time = life;
			return go;
		}

		// a level's data: the preview point beside its target (LevelsDataListener looks within 5 m of it)
		static GameObject LevelData(int level)
		{
			// Names count from 1: level 0 gives LevelData1; for level 1 (Traffic at (-10, 0, -80))
			// the preview point sits at local (-10, 1, -80).
			GameObject data = Obj("LevelData" + (level + 1));
			data.AddComponent<LevelsDataListener>();
			Obj("PreviewPoint", data).transform.localPosition = Targets[level] + V(0, 1, 0);
			return data;
		}

		/// <summary>
		/// The order of steps carries data: groundMaterial and the joystick exist before BuildTown
		/// uses them, the goat before the town, HUD and camera that refer to it, and BuildTown
		/// fills catapultThrower, ferrisTrigger and the renderers before BuildHud and BuildManager
		/// read them.
		/// </summary>
		public static void Build()
		{
			groundMaterial = Mat("Ground");
			// Six skins: the goat starts in skins[0], and BuildHud makes one skin button and lock
			// image per entry.
			Material[] skins = new Material[6];
			for (int i = 0; i < skins.Length; i++) skins[i] = Mat("GoatSkin" + i);
			Light sun = At("Directional Light", null, V(0, 30, 0)).AddComponent<Light>();
			sun.transform.rotation = Quaternion.Euler(50, -30, 0);

			GameObject goat = BuildGoat(skins[0]);
			GameObject hud = Canvas("Hud", "Hud");
			joystick = Obj<EasyMobileJoystick>("Joystick", hud, "Joystick");
			joystick.gameObject.AddComponent<JoyStickInsantiate>();
			BuildTown(goat);
			EventHandler events = BuildHud(hud, goat, skins);
			// The touch box covers the screen, centred by integer halves: on 1920 by 1080 its
			// position is (960, 540).
			RectTransform touchBox = Rect(Obj("TouchBox", hud));
			touchBox.sizeDelta = new Vector2(Screen.width, Screen.height);
			touchBox.position = V(Screen.width / 2, Screen.height / 2, 0);
			BuildCamera(goat, touchBox);

			GameObject preview = Canvas("PreviewCanvas");
			PreviewCanvas typing = preview.AddComponent<PreviewCanvas>();
			Img("PreviewFrame", preview);
			typing.descriptiontext = Txt("Description", preview);
			// The skip button calls SkipButton on this PreviewCanvas through its Click.
			Btn("btn_Skip", preview, typing, "SkipButton");

			GameObject spawns = Obj("PlayerSpawnPoints");
			// One spawn point per level, named SpawnPoint0 to SpawnPoint17; level 0 (People at
			// (-60, 0, -30)) gives (-60, 0, -38) facing 0, and level 1 (Traffic) gives (50, 0,
			// -80) facing 270.
			for (int i = 0; i < Targets.Length; i++) {
				Vector3 p; float yaw;
				Spawn(i, out p, out yaw);
				At("SpawnPoint" + i, spawns, p, yaw);
			}
			GameObject rain = At("Rain", null, V(0, 20, 0));
			rain.AddComponent<ParticleSystem>();
			rain.AddComponent<RainPositionController>();
			Obj("MissionObjective").AddComponent<MissionObjective>();
			GameObject decorations = Obj("Decorations");
			decorations.AddComponent<LowGraphics>();
			// Only these two trees are handed to PerformanceOptimization, with its 50 m limit.
			GameObject[] trees = { At("Tree1", decorations, V(-90, 0, 30)), At("Tree2", decorations, V(90, 0, 30)) };

			BuildManager(goat, hud, events, preview, spawns, skins, trees, sun);
		}

		/// <summary>
		/// BuildHud looks up the child names given here with Transform.Find, so renaming one makes
		/// Find return null and BuildHud fail; the goat starts at level 0's spawn point, with its
		/// jetpack body, missile and jacket inactive.
		/// </summary>
		static GameObject BuildGoat(Material skin)
		{
			Vector3 p; float yaw;
			Spawn(0, out p, out yaw);
			GameObject goat = At("Goat", null, p, yaw, "Player");
			Body(goat).drag = 1;
			Box(goat, V(0.8f, 1.2f, 1.6f));
			Animator anim = goat.AddComponent<Animator>();
			anim.AddStateBehaviour("Jump", ScriptableObject.CreateInstance<PlayerJumpBehaviour>());
			Look<SkinnedMeshRenderer>(Obj("GoatMesh", goat), skin);
			GameObject jetGoat = Obj("JetpackGoat", goat, null, false);
			Look<SkinnedMeshRenderer>(Obj("JetpackGoatMesh", jetGoat), skin);
			GameObject missile = Obj("Missile", goat, null, false);
			// the launch follows the missile's facing: nearly straight up, so the goat comes down in town
			missile.transform.localRotation = Quaternion.Euler(-85, 0, 0);
			Obj("SucideJacket", goat, null, false);
			Transform slow = Obj("SlowMotionPoint", goat).transform;
			slow.localPosition = V(3, 2, 4);
			slow.localRotation = Quaternion.Euler(15, -145, 0);
			GameObject face = Obj("GoatFace", goat);
			// A trigger box set ahead of the goat, 1 m forward and 0.6 m up, carrying
			// GoatFaceTrigger.
			Box(face, V(0.8f, 1f, 0.8f), true).center = V(0, 0.6f, 1f);
			face.AddComponent<GoatFaceTrigger>();
			GameObject attach = Obj("AttachTrigger", goat);
			// A trigger sphere around the goat, raised 0.6 m, carrying AttachHumanTrigger.
			Sphere(attach, 3).center = V(0, 0.6f, 0);
			attach.AddComponent<AttachHumanTrigger>();
			Transform rayPoint = Obj("RaycastPoint", goat).transform;
			rayPoint.localPosition = V(0, 0.5f, 0);

			PlayerController control = goat.AddComponent<PlayerController>();
			control.slidePathParentName = SlidePath;
			control.waterEffect = Fx("WaterEffect", goat);
			PlayerJetPack jet = goat.AddComponent<PlayerJetPack>();
			jet.forceFactor = 14;
			jet.raycastPoint = rayPoint;
			jet.minZRotation = -10;
			jet.maxZRotation = 10;
			jet.jetpackGoat = jetGoat.transform;
			jet.rotationalSpeed = 2;
			return goat;
		}

		static void BuildCamera(GameObject goat, RectTransform touchBox)
		{
			// The camera starts 5 m above and 10 m behind the goat, tagged MainCamera; the vehicle
			// camera controller is added but disabled.
			GameObject cam = At("Main Camera", null, goat.transform.position + V(0, 5, -10), 0, "MainCamera");
			cam.AddComponent<Camera>();
			Fx("Bubbles", cam);
			cam.AddComponent<SmoothFollow>().target = goat.transform;
			cam.AddComponent<TouchCamera>().TouchBox = touchBox;
			cam.AddComponent<VehicleCameraController>().enabled = false;
			cam.AddComponent<ShakeCamera>();
			cam.AddComponent<OcclusionController>();
			cam.AddComponent<UnderWater>().underwaterLevel = 0;
		}

		static EventHandler BuildHud(GameObject hud, GameObject goat, Material[] skins)
		{
			// BuildManager reads this CanvasGroup back as Refrences.HudCanvas.
			hud.AddComponent<CanvasGroup>();
			EventHandler e = hud.AddComponent<EventHandler>();
			e.LoadingImage = Img("LoadingImage", hud).gameObject;
			Txt("LoadingText", e.LoadingImage, "Loading...");
			e.fullBloodScreen = Img("FullBloodScreen", hud).gameObject;
			e.questCompletedPopup = Obj("QuestCompletedPopup", hud, null, false);
			Txt("QuestCompletedText", e.questCompletedPopup, "Quest completed!");
			Btn("btn_QuestOk", e.questCompletedPopup, e, "QuestCompletedOK");
			e.xpRewardPrefab = Obj("XpReward", hud, null, false);
			e.xpForegeound = Img("XpForeground", e.xpRewardPrefab);
			e.xpText = Txt("XpText", e.xpRewardPrefab);

			e.AttackButton = Btn("btn_Attack", hud, e, "OnAttackButtonPress").gameObject;
			e.JumpButton = Btn("btn_Jump", hud, e, "OnJumpButtonPress").gameObject;
			pauseButton = Btn("btn_Pause", hud, e, "OnPauseClick");
			// These context buttons start inactive; throw and ferris call the ride components
			// built in the town rather than the EventHandler.
			e.throwButton = Btn("btn_Throw", hud, catapultThrower, "ThrowPlayerButton", null, false).gameObject;
			e.ferrisButton = Btn("btn_Ferris", hud, ferrisTrigger, "FerrisButton", null, false).gameObject;
			e.carDriveButton = Btn("btn_Drive", hud, e, "CarDriveEnterCarButtonPress", null, false).gameObject;
			e.carExitButton = Btn("btn_ExitCar", hud, e, "CarDriveExitCarButtonPress", null, false).gameObject;
			e.AttachHumanButton = Btn("btn_AttachHuman", hud, e, "AttachObject", null, false).gameObject;
			e.DeattachHumanButton = Btn("btn_DetachHuman", hud, e, "DeattachObjectButtonPress", null, false).gameObject;
			e.jetPackPickUpButton = Btn("btn_JetpackPickup", hud, e, "JetPackButtonPress", null, false).gameObject;
			e.rocketPickupButton = Btn("btn_RocketPickup", hud, e, "MissileButtonPress", null, false).gameObject;
			e.sucidePickupButton = Btn("btn_SucidePickup", hud, e, "SucideJacketButtonPress", null, false).gameObject;
			e.giftButton = Btn("btn_Gift", hud, e, "GiftMenu").gameObject;
			e.FadingImage = Img("FadingImage", hud, false).gameObject;
			e.timeToCompleteLevelUI = Obj("TimeToCompleteLevel", hud);
			e.timeToCompleteLevelText = Txt("TimeText", e.timeToCompleteLevelUI);
			e.carPopup = Obj("CarPopup", hud, null, false);
			Txt("CarPopupText", e.carPopup, "Push the stick up to drive");

			// The points bar and target count text live under TargetCount and are handed to
			// Refrences in BuildManager, not to the EventHandler.
			e.targetCountPrefab = Obj("TargetCount", hud);
			Rect(e.targetCountPrefab);
			pointsBar = Img("PointsBar", e.targetCountPrefab).gameObject;
			pointsBarFill = Img("PointsBarForeground", pointsBar);
			targetCountText = Txt("TargetCountText", e.targetCountPrefab);
			e.xpCountPrefab = Obj("XpCount", hud);
			e.scoreText = Txt("ScoreText", e.xpCountPrefab);
			e.destroyObjectText = Txt("DestroyObjectText", hud);
			e.destroyObjectText.gameObject.AddComponent<Animator>();
			e.sucideCountDown = Txt("SucideCountDown", hud);
			e.TargetsLeftText = Txt("TargetsLeftText", hud);

			e.questPanel = Obj("QuestPanel", hud);
			GameObject quests = Obj("QuestList", e.questPanel);
			// One quest row per first dimension of Constants.questCounter, named Quest1 upward;
			// QuestSystem reaches their parent through the path QuestPanel/QuestList in
			// BuildManager.
			for (int i = 0; i < Constants.questCounter.GetLength(0); i++) {
				GameObject q = Obj("Quest" + (i + 1), quests);
				Txt("Description", q);
				Txt("Count", q);
				Txt("Reward", q);
				Img("QuestCompletedImageSign", q).sprite = Sprite("Tick");
			}
			e.propertiesPanel = Obj("PropertiesPanel", hud);
			e.propertiesPanelButtons = new Button[skins.Length];
			e.propertiesPanelGiftImages = new Image[skins.Length];
			for (int i = 0; i < skins.Length; i++) {
				// The int index goes through Click.SetArg as an invariant string with its type and
				// is converted back on click, so the third button (i = 2) calls GoatTextures(2).
				e.propertiesPanelButtons[i] = Btn("btn_Skin" + (i + 1), e.propertiesPanel, e, "GoatTextures", i);
				e.propertiesPanelGiftImages[i] = Img("SkinLock" + (i + 1), e.propertiesPanel);
			}
			e.propertiesPanelButton = Btn("btn_Properties", hud, e, "PropertiesPanelTransitionButton").gameObject;
			e.questPanelButton = Btn("btn_Quests", hud, e, "QuestPanelTransitionButton").gameObject;
			e.alertImagesParent = Obj("AlertImages", hud);
			e.alertImagesParent.AddComponent<Animator>();
			for (int i = 0; i < 3; i++) Img("Alert" + i, e.alertImagesParent);
			e.giftMenu = Obj("GiftMenu", hud);
			e.ImageForGiftsInGiftMenu = Img("GiftImage", e.giftMenu);
			Btn("btn_WatchGiftAd", e.giftMenu, e, "WatchGiftAd");
			Btn("btn_CloseGift", e.giftMenu, e, "CloseGiftMenu");
			e.giftSprites = Sprites("GiftJetpack", "GiftMissile", "GiftJacket", "GiftSkin1", "GiftSkin2", "GiftSkin3", "GiftSkin4", "GiftSkin5");
			e.GoatMaterial = skins;

			// JetpackGoatMesh is a grandchild, hence the two-part path.
			Transform g = goat.transform;
			e.jetPackGoat = g.Find("JetpackGoat").gameObject;
			e.Missile = g.Find("Missile").gameObject;
			e.sucideJacket = g.Find("SucideJacket").gameObject;
			e.GoatRenderer = g.Find("GoatMesh").GetComponent<SkinnedMeshRenderer>();
			e.jetpackGoatRenderer = g.Find("JetpackGoat/JetpackGoatMesh").GetComponent<SkinnedMeshRenderer>();

			Obj<CSharpFPS>("FPS", hud).gameObject.AddComponent<Text>();
			playerBlood = Img("PlayerBlood", hud);
			bloodEffect = Obj("BloodEffect", hud);
			// BuildManager finds this panel and its EventText by name for ScoreEventManager.
			GameObject eventPanel = Obj("EventPanel", hud);
			eventPanel.AddComponent<CanvasGroup>();
			Txt("EventText", eventPanel);
			return e;
		}

		static void BuildManager(GameObject goat, GameObject hud, EventHandler events, GameObject preview, GameObject spawns,
			Material[] skins, GameObject[] trees, Light sun)
		{
			// One root, tagged Manager, holds the scene's managers; WireRespawns reads
			// propPrefabs, so RegisterProps must already have run.
			GameObject manager = Obj("Manager", null, "Manager");
			Refrences r = manager.AddComponent<Refrences>();
			r.joystick = joystick;
			r.JoystickTextures = new GUITexture[0];
			r.HudCanvas = hud.GetComponent<CanvasGroup>();
			r.targetCountText = targetCountText;
			r.pointsBarPrefab = pointsBar;
			r.pointsBarForeground = pointsBarFill;
			r.PlayerBlood = playerBlood;
			r.bloodEffect = bloodEffect;
			WireRespawns(r);

			manager.AddComponent<GameOverManager>();
			PauseResume pause = manager.AddComponent<PauseResume>();
			pause.btn_Pause = pauseButton;
			pause.btn_Attack = events.AttackButton.GetComponent<Button>();
			pause.joyStick = joystick;
			LevelsDevelopment levels = manager.AddComponent<LevelsDevelopment>();
			levels.allLevelsData = levelData;
			levels.freeModeData = freeModeData;
			levels.levelsModeData = levelsModeData;
			PlayerSpawner spawner = manager.AddComponent<PlayerSpawner>();
			spawner.PlayerPoistionsPerLevelParent = spawns.transform;
			spawner.allMaterials = skins;
			manager.AddComponent<LevelsPreview>().previewCanvas = preview;
			PerformanceOptimization far = manager.AddComponent<PerformanceOptimization>();
			far.allStaticObjects = trees;
			far.staticObjectsDistanceLimit = 50;
			QuestSystem quests = manager.AddComponent<QuestSystem>();
			quests.allQuests = new List<QuestSystem.QuestData>();
			// The path must follow the names BuildHud gives the panel and its list.
			quests.questTextGroupAllQuests = hud.transform.Find("QuestPanel/QuestList");
			quests.questCompletedPopup = events.questCompletedPopup;

			Radar radar = manager.AddComponent<Radar>();
			radar.blipPlayer = Tex("BlipPlayer");
			radar.blipFOV = Tex("BlipFOV");
			radar.allBlips = new Texture[] { Tex("BlipHuman") };
			radar.radarBG = Tex("RadarBG");
			radar.radarZoom = 1;
			radar.radarXAdjustRatio = 4;
			radar.radarYAdjustRatio = 20;
			// blips of people 30 to 60 m away are pinned to the edge; the pause button moves the radar off screen
			radar.radarMaxDistance = 30;
			// The pause button now carries two Click components, so a press calls both
			// EventHandler.OnPauseClick and Radar.Pause; the pause panel's resume button calls
			// Radar.Resume.
			Also(pauseButton, radar, "Pause");

			manager.AddComponent<ObjectsResetManager>();
			ScoreEventManager score = manager.AddComponent<ScoreEventManager>();
			score.eventCanvasGroup = hud.transform.Find("EventPanel").GetComponent<CanvasGroup>();
			score.eventText = hud.transform.Find("EventPanel/EventText").GetComponent<Text>();
			manager.AddComponent<RewardManager>();

			SceneMaterialChanger look = manager.AddComponent<SceneMaterialChanger>();
			// The snow emitter is a new root object of its own, not a child of the Manager.
			look.snowEffect = Obj<EllipsoidParticleEmitter>("Snow");
			look.ground_Grass = Tex("GroundGrass"); look.ground_Snow = Tex("GroundSnow"); look.ground_material = groundMaterial;
			look.tree_Grass = Tex("TreeGrass"); look.tree_Snow = Tex("TreeSnow"); look.tree_material = Mat("Tree");
			look.track_Grass = Tex("TrackGrass"); look.track_Snow = Tex("TrackSnow"); look.track_material = Mat("Track");
			look.tree_scape_Grass = Tex("TreeScapeGrass"); look.tree_scape_Snow = Tex("TreeScapeSnow"); look.tree_scape_material = Mat("TreeScape");
			look.Oli_Tree_Grass = Tex("OliTreeGrass"); look.Oli_Tree_Snow = Tex("OliTreeSnow"); look.Oli_Tree_material = Mat("OliTree");
			look.background_Grass = Tex("BackgroundGrass"); look.background_Snow = Tex("BackgroundSnow"); look.background_material = Mat("Background");
			look.DirectionLight = sun;
			look.skyBoxSnow = Mat("SkyboxSnow");
			ShadowsPerDevice shadows = manager.AddComponent<ShadowsPerDevice>();
			// Only the building casts shadows and only the ground receives them, under the one
			// sun.
			shadows.ObjectsCastingShadows = new[] { buildingRenderer };
			shadows.ObjectsReciveingShadows = new[] { groundRenderer };
			shadows.Lights = new[] { sun };

			// a SingeltonBase without its own Awake keeps its object across loads; as a child it stays with this scene
			Obj<StarsPerLevel>("StarsPerLevel", manager);
		}
	}
}
