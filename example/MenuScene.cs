// The menu scene (build index 0): managers, sound, ads, device check, cameras, the menu goats and the character picker.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static class MenuScene
	{
		public static void Build()
		{
			// the managers share one object, kept across scene loads by the SingeltonBase ones
			GameObject managers = Obj("GameManager");
			Add<GameManager>(managers);
			MenuManager menu = Add<MenuManager>(managers);
			Add<SubMenuManager>(managers);
			Add<AdsManager>(managers);
			Add<GAManager>(managers);
			Add<StoreManager>(managers);
			menu.MenusArray = new GameObject[4];
			string[] menus = { "MainMenu", "LevelSelectionMenu", "PlayerSelectionMenu", "Loading" };
			for (int i = 0; i < 4; i++) menu.MenusArray[i] = (GameObject)Resources.Load("uGUIMenus/" + menus[i]);
			GameObject fade = Obj("TransitionCanvas", managers);
			Add<Canvas>(fade);
			menu.transitionImage = Img("TransitionImage", fade);
			menu.transitionImage.enabled = false;

			GameObject sound = Obj("SoundManager", null, "SoundManager");
			SoundManager s = Add<SoundManager>(sound);
			s.effectSource = Add<AudioSource>(sound);
			s.musicSource = Add<AudioSource>(sound);
			s.musicSource.loop = true;
			s.musicSource.clip = Clip("music");
			s.runSource = Add<AudioSource>(sound);
			s.runSource.loop = true;
			s.vehicleSource = Add<AudioSource>(Obj("VehicleSoundSource", sound));
			s.buttonClickSound = Clip("buttonClick"); s.hitSound = Clip("hit"); s.explosionSound = Clip("explosion");
			s.playerAttackSound = Clip("playerAttack"); s.manHitSound = Clip("manHit"); s.womanHitSound = Clip("womanHit");
			s.missileSound = Clip("missile"); s.starsFillSound = Clip("starsFill"); s.levelCompleteSound = Clip("levelComplete");
			s.levelFailSound = Clip("levelFail"); s.goatMenuSound = Clip("goatMenu"); s.runSound = Clip("run");
			s.swimSound = Clip("swim"); s.jeepSound = Clip("jeep"); s.tractorSound = Clip("tractor");
			s.jetpackSound = Clip("jetpack"); s.sucideJacketSound = Clip("sucideJacket");
			s.breakableSounds = new[] { Clip("breakable") };

			GameObject ads = Obj("UnityAds");
			Add<UnityAdsEventListener>(ads);
			Add<UnityAdsExample>(ads);
			Add<DeviceSpecificationCheck>(Obj("DeviceSpecificationCheck"));
			Views.Referrer();

			// the player selection camera (enabled in player selection) and the main menu's drifting camera
			GameObject cam = At(Obj("Main Camera", null, "MainCamera"), 0f, 3f, -6f);
			Add<Camera>(cam);
			PlayerSelectionCamera orbit = Add<PlayerSelectionCamera>(cam);
			orbit.positions = new Transform[3];
			orbit.targets = new Transform[3];
			for (int i = 0; i < 3; i++) {
				orbit.positions[i] = At(Obj("CameraPosition" + (i + 1)), (i - 1) * 2f, 3f, -6f).transform;
				orbit.targets[i] = At(Obj("CameraTarget" + (i + 1)), (i - 1) * 3f, 0f, 3f).transform;
			}
			GameObject menuCam = At(Obj("MenuCamera"), 0f, 2f, -10f);
			Add<Camera>(menuCam);
			Add<MainMenuCameraController>(menuCam);
			Add<TranslateObject>(menuCam).enabled = false;
			Add<Camera>(Obj("ParticleCamera"));

			// the main menu's goat: walks off after 3 s, kicking dust
			GameObject goat = At(Obj("MenuGoat"), -2f, 0f, 0f);
			Add<Animator>(goat);
			Add<TranslateObject>(goat).enabled = false;
			Add<MainMenuPlayerController>(goat);
			Add<MenuPlayerController>(goat).runningEffect = Add<ParticleSystem>(Obj("RunningEffect", goat));
			// it bleats while the player selection menu shows
			Add<GoatSound>(goat);
			// the whale swimming by, and the menu's boards sliding in (iTween)
			Add<MainMenuWhaleController>(At(Obj("Whale"), 6f, -1f, 20f));
			Add<AnimationDown>(At(Obj("TitleBoard"), 0f, 3f, 0f));
			Add<AnimationRight>(At(Obj("SideBoard"), -2f, 1f, 0f));

			// the characters the picker shows (Wolf_1..3, tapped through the camera, which looks down on the one in front) and their skin
			GameObject players = At(Obj("MenuPlayers", null, "MenuPlayers"), 0f, 0f, 3f);
			Add<SelectionMenuPlayerController>(players).fireBreath = Add<ParticleSystem>(Obj("FireBreath", players));
			WolfSelectionScript picker = Add<WolfSelectionScript>(Obj("WolfSelection"));
			picker.camViewPos = At(Obj("CamViewPos"), 0f, 0f, 3f);
			picker.camPos = At(Obj("CamPos"), 0f, 1f, -6f);
			picker.WolfPositions = new GameObject[3];
			picker.RespawnPositions = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				picker.WolfPositions[i] = At(Obj("WolfPosition" + (i + 1)), (i - 1) * 3f, 0f, 8f);
				picker.RespawnPositions[i] = At(Obj("RespawnPosition" + (i + 1)), (i - 1) * 8f, 0f, 14f);
				GameObject wolf = At(Obj("Wolf_" + (i + 1), players, "Player"), (i - 1) * 3f, 0f, 8f);
				Add<Animator>(wolf);
				Add<BoxCollider>(wolf);
				Add<SkinnedMeshRenderer>(wolf).material = Mat("Skin1");
			}
		}
	}
}
