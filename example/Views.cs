// The views the menu code loads by Resources path or holds in a field: each root with the tag the code finds it by,
// its listener, the children the listener reads and the buttons a player taps.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static class Views
	{
		/// <summary>
		/// Ties each Resources path to a builder; the two calls with a null path return objects
		/// that the level and player selection builders receive through their lambdas, so they are
		/// registered first and captured by those lambdas.
		/// </summary>
		public static void Register()
		{
			GameObject briefing = Host.Prefab(null, Briefing);
			Host.Prefab("uGUIMenus/MainMenu", MainMenu);
			Host.Prefab("uGUIMenus/LevelSelectionMenu", () => LevelSelectionMenu(briefing));
			GameObject buyPopUp = Host.Prefab(null, BuyPopUp);
			Host.Prefab("uGUIMenus/PlayerSelectionMenu", () => PlayerSelectionMenu(buyPopUp));
			Host.Prefab("uGUIMenus/Loading", Loading);
			Host.Prefab("uGUIMenus/StoreMenu", Store);
			// Both store paths use the same builder.
			Host.Prefab("Menus/StoreMenu", Store);
			Host.Prefab("uGUIMenus/EvolveMenu", () => Panel("EvolveMenu", "EvolveMenu", "Evolve"));
			Host.Prefab("uGUIMenus/FamilyMenu", () => Panel("FamilyMenu", "FamilyMenu", "Family"));
			Host.Prefab("uGUIMenus/LevelThankyou", () => Notice("LevelThankyou", "LevelThankyou", "Thank you for your purchase!"));
			Host.Prefab("uGUIMenus/PurchaseConfirmation", PurchaseConfirmation);
			Host.Prefab("uGUIMenus/LevelOutOfCoins", () => Notice("LevelOutOfCoins", "LevelOutOfCoins", "Not enough coins"));
			// The 500 coins in this text match LockedLevelSkip's unlock price text.
			Host.Prefab("uGUIMenus/OutOfCoinsMenu", () => Notice("OutOfCoinsMenu", "OutOfCoinsMenu", "Out of coins: 500 coins unlock a level"));
			Host.Prefab("uGUIMenus/RateUsConfirmation", RateUs);
			Host.Prefab("uGUIMenus/LockedLevelSkip", LockedLevelSkip);
			Host.Prefab("uGUIMenus/AdNotAvailable", AdNotAvailable);
			Host.Prefab("uGUIMenus/MissionObjectivePopUp", MissionObjectivePopUp);
			Host.Prefab("Referrer", Referrer);
			// The joystick root is tagged "Single Joystick", not "Joystick", so Hands' stick
			// action finds it through FindObjectOfType.
			Host.Prefab("Single Joystick", () => Obj<EasyMobileJoystick>("Single Joystick", null, "Single Joystick").gameObject);
			Host.Prefab("Effects/WolfSelectionSmokeEffect", Smoke);
		}

		// main menu: career, free mode (lock), unlock all, restore, store
		static GameObject MainMenu()
		{
			GameObject root = Canvas("MainMenu", "MainMenu");
			Add<MainMenuListener>(root);
			ModeSelectionListner mode = Add<ModeSelectionListner>(root);
			Txt("txt_Title", root, "Main Menu");
			// Btn takes the button's name, parent, target and method name, with an optional
			// argument.
			Btn("btn_Career", root, mode, "onCareerBtnClick");
			Button free = Btn("btn_FreeMode", root, mode, "onFreeModeBtnClick");
			mode.lockImage = Img("Lock", free.gameObject);
			mode.purchaseButton = Btn("btn_UnlockAll", root, mode, "onUnlockAllBtnClick").gameObject;
			mode.restoreButton = Btn("btn_Restore", root, mode, "onRestoreBtnClick").gameObject;
			// the store reopens the main menu when it closes (MenuManager.StartMenu), so the button hides this one
			Also(Btn("btn_Store", root, typeof(MenuManager), "OpenStore"), root, "SetActive", false);
			return root;
		}

		// 18 level buttons with lock and stars, the glow shown while a briefing is open
		static GameObject LevelSelectionMenu(GameObject briefing)
		{
			GameObject root = Canvas("LevelSelectionMenu", "LevelSelectionMenu");
			Add<MainMenuListener>(root);
			LevelSelectionMenuListener l = Add<LevelSelectionMenuListener>(root);
			Txt("txt_Title", root, "Select Level");
			l.glowImage = Img("Glow", root);
			// The glow starts disabled; LevelSelectionMenuListener holds it in glowImage.
			l.glowImage.enabled = false;
			// The briefing built earlier in Register is handed over here instead of being loaded
			// by path.
			l.levelObjective = briefing;
			l.lockImages = new Image[18];
			l.starImages = new Image[18];
			// Buttons btn_Level1..18 pass their index 0..17 as argument; the arrays share that
			// index, so lockImages[i] and starImages[i] sit on button i and show up through
			// ScreenText.Marks.
			for (int i = 0; i < 18; i++) {
				Button b = Btn("btn_Level" + (i + 1), root, l, "onLevelBtnClick", i);
				l.lockImages[i] = Img("Lock", b.gameObject);
				l.starImages[i] = Img("Stars", b.gameObject);
			}
			return root;
		}

		// the mission briefing (LevelSelectionMenuListener.levelObjective)
		static GameObject Briefing()
		{
			// No tag is given here, unlike the menus found by tag.
			GameObject root = Canvas("MissionBriefing");
			LevelObjectiveListener l = Add<LevelObjectiveListener>(root);
			// The Animator sits on the root itself.
			l.PanelAnimator = Add<Animator>(root);
			l.MissionText = Txt("txt_Mission", root);
			l.MissionText2 = Txt("txt_Hint", root);
			Btn("btn_Begin", root, l, "onBeginBtnClick");
			Btn("btn_Cancel", root, l, "onCancelBtnClick");
			return root;
		}

		// skins (locked ones through a video), the buy panel of a locked player, play
		static GameObject PlayerSelectionMenu(GameObject buyPopUp)
		{
			GameObject root = Canvas("PlayerSelectionMenu", "PlayerSelectionMenu");
			PlayerChoiceHandler skins = Add<PlayerChoiceHandler>(root);
			PlayerSelectionListener l = Add<PlayerSelectionListener>(root);
			PlayerBuyController buy = Add<PlayerBuyController>(root);
			l.buyController = buy;
			l.buyPopUp = buyPopUp;
			Txt("txt_Title", root, "Select Goat");
			// All three skin arrays use index i for the same skin: button i, its VideoAd image and
			// material Skin(i+1).
			int n = 6;
			skins.videoAdImages = new Image[n];
			skins.textureButtons = new Button[n];
			skins.allMaterials = new Material[n];
			for (int i = 0; i < n; i++) {
				// Each skin button calls Textures with its own index.
				skins.textureButtons[i] = Btn("btn_Skin" + (i + 1), root, skins, "Textures", i);
				skins.videoAdImages[i] = Img("VideoAd", skins.textureButtons[i].gameObject);
				skins.allMaterials[i] = Mat("Skin" + (i + 1));
			}
			GameObject video = Obj("SkinVideoAdMenu", root);
			skins.textureVideoAdMenu = video;
			Txt("txt_SkinLocked", video, "Watch a video to unlock this skin");
			Btn("btn_WatchVideo", video, skins, "VideoAddButton");
			Btn("btn_Cancel", video, skins, "CancalButton");
			Txt("txt_Score", root, "Score:");
			// The listener, the skin handler and the buy controller all live on this one root.
			buy.totalCoins = Txt("txt_TotalScore", root);
			buy.buyPanel = Obj("BuyPanel", root);
			buy.playerUnlockText = Txt("txt_Price", buy.buyPanel);
			Btn("btn_Buy", buy.buyPanel, l, "onBuyBtnClick");
			// btn_Buy and btn_UnlockAll both call onBuyBtnClick.
			buy.unlockAllBtn = Btn("btn_UnlockAll", root, l, "onBuyBtnClick").gameObject;
			buy.playBtn = Btn("btn_Play", root, l, "onPlayBtnClick").gameObject;
			return root;
		}

		// PlayerSelectionListener.buyPopUp: coins (btn_Yes), no, or the in-app purchase
		static GameObject BuyPopUp()
		{
			GameObject root = Canvas("BuyPopup", "BuyPopup");
			BuyPopUpController c = Add<BuyPopUpController>(root);
			c.buyText = Txt("txt_Buy", root, "Unlock this goat with coins?");
			foreach (string name in new[] { "btn_Yes", "btn_No" }) {
				// The button is made without a target; Also then wires onBtnClick with the
				// button's own GameObject, so one handler can tell btn_Yes from btn_No.
				Button b = Btn(name, root);
				Also(b, c, "onBtnClick", b.gameObject);
			}
			// The in-app purchase button calls purchasePackage with no argument.
			Btn("btn_BuyInApp", root, c, "purchasePackage");
			return root;
		}

		// the loading screen: MenusArray's last menu and the gameplay's way back
		static GameObject Loading()
		{
			GameObject root = Canvas("Loading", "Loading");
			Loading l = Add<Loading>(root);
			LoadingMenuAdLabel label = Add<LoadingMenuAdLabel>(root);
			Txt("txt_Loading", root, "Loading...");
			l.AdsImage = Img("AdsImage", root);
			// labelBG is the image's object, and the ad text is its child, so deactivating labelBG
			// also hides the text.
			label.labelBG = Img("AdLabel", root).gameObject;
			label.AdText = Txt("txt_Ad", label.labelBG);
			return root;
		}

		// the store (no purchase screen code in src): restore and close; the back key closes it too
		static GameObject Store()
		{
			GameObject root = Canvas("StoreMenu", "StoreMenu");
			Txt("txt_Title", root, "Store");
			// These buttons name a type rather than an instance as their target.
			Btn("btn_Restore", root, typeof(GameManager), "Restore");
			Btn("btn_Close", root, typeof(MenuManager), "BackButtonHandling");
			return root;
		}

		/// <summary>
		/// A canvas with only a title text; Notice and PurchaseConfirmation build on it, passing
		/// their message as the title.
		/// </summary>
		static GameObject Panel(string name, string tag, string title)
		{
			GameObject root = Canvas(name, tag);
			Txt("txt_Title", root, title);
			return root;
		}

		// a pop-up with no script of its own: its OK button hides it
		static GameObject Notice(string name, string tag, string text)
		{
			GameObject root = Panel(name, tag, text);
			// The OK button calls SetActive(false) on the root itself.
			Btn("btn_Ok", root, root, "SetActive", false);
			return root;
		}

		// buying the picked player with coins: confirm or cancel
		static GameObject PurchaseConfirmation()
		{
			// The question is the panel's title text.
			GameObject root = Panel("PurchaseConfirmation", "PurchaseConfirmation", "Spend the coins on this goat?");
			PurchaseConfirmationListener l = Add<PurchaseConfirmationListener>(root);
			Btn("btn_Confirm", root, l, "onConfirmBtnClick");
			Btn("btn_Cancel", root, l, "onCancelBtnClick");
			return root;
		}

		static GameObject RateUs()
		{
			// Like the briefing, this canvas gets no tag.
			GameObject root = Canvas("RateUsConfirmation");
			RateUsConfirmationListener l = Add<RateUsConfirmationListener>(root);
			Txt("txt_Rate", root, "Enjoying the game? Rate us!");
			Btn("btn_Rate", root, l, "onRateBtnClick");
			Btn("btn_Later", root, l, "onLaterBtnClick");
			return root;
		}

		// a locked level: watch a video or pay 500 coins; the video's failure panel
		static GameObject LockedLevelSkip()
		{
			GameObject root = Canvas("LockedLevelSkip", "LockedLevelSkip");
			// The root's group starts at alpha 0, so ScreenText.Seen treats all its texts and
			// images as hidden while it stays there.
			Add<CanvasGroup>(root).alpha = 0f;
			LockedLevelSkip l = Add<LockedLevelSkip>(root);
			// The unlock choices and the ad failure message are two sibling panels under one root.
			GameObject unlock = Obj("UnlockPanel", root);
			Txt("txt_Locked", unlock, "Level locked: watch a video or pay 500 coins");
			Btn("btn_WatchVideo", unlock, l, "OnBtnWatchVideo");
			Btn("btn_Unlock500", unlock, l, "OnBtnUnlockLevel");
			Btn("btn_Cancel", unlock, l, "OnBtnCancel");
			GameObject fail = Obj("AdFailPanel", root);
			Txt("txt_AdFail", fail, "Video not available");
			Btn("btn_Ok", fail, l, "OnAdFailBtnOk");
			// Both panels are assigned by field name through Set after being built, so the fields
			// refer to the panels created above.
			Set(l, "unlockPanel", unlock);
			Set(l, "adFailPanel", fail);
			return root;
		}

		static GameObject AdNotAvailable()
		{
			GameObject root = Canvas("AdNotAvailable", "AdNotAvailable");
			AdNotAvailableListener l = Add<AdNotAvailableListener>(root);
			Txt("txt_NoAd", root, "Video not available");
			Btn("btn_Close", root, l, "onCloseBtnClick");
			return root;
		}

		static GameObject MissionObjectivePopUp()
		{
			GameObject root = Canvas("MissionObjectivePopUp");
			// This CanvasGroup keeps its default alpha.
			Add<CanvasGroup>(root);
			Add<MissionObjectiveController>(root).mission_objective_text = Txt("txt_Objective", root);
			return root;
		}

		public static GameObject Referrer()
		{
			GameObject root = Obj("Referrer", null, "Referrer");
			// The four sprites are passed in this order: sound on, sound off, music on, music off.
			Add<ReferenceScript>(root).sprites = Sprites("sound-on", "sound-off", "music-on", "music-off");
			return root;
		}

		static GameObject Smoke()
		{
			GameObject root = Obj("WolfSelectionSmokeEffect");
			Add<ParticleSystem>(root);
			// The DestroyParticles time is set to 2.
			Add<DestroyParticles>(root).time = 2f;
			return root;
		}
	}
}
