// Launch, menus and the back key, career, locked levels, free mode, player selection, store, ad outcomes, loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using GS = GameManager.GameState;

/// <summary>
/// Runs the menu flows on a fresh launch per test and checks GameManager state, tagged menu
/// objects, UserPrefs and the stored prefs. Each test gets its own instance, so each has its own
/// log.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Receives every line passed to Host.Log while the test runs; Logged searches it for
	/// substrings.
	/// </summary>
	readonly List<string> log = new List<string>();

	public MenuTests()
	{
		// Routes the game's log into the list so tests can assert that an ad request, a store call
		// or a purchase answer happened.
		Host.Log = log.Add;
	}

	public void Dispose()
	{
		// Restores console output so later code does not keep writing into this test's list.
		Host.Log = Console.WriteLine;
	}

	// typed actions that must each reach a button
	static void Do(params string[] lines)
	{
		// Each line is one Play command, such as "tap btn_Career", "wait 1", "back" or "failad",
		// run in the order given.
		foreach (string line in lines) {
			string said = Play.Do(line);
			// Fails on a reply that starts with "no button" or mentions "not interactable", so a
			// tap that missed its button cannot pass unnoticed. The message names the line that
			// failed.
			Assert.False(said.StartsWith("no button") || said.Contains("not interactable"), line + ": " + said);
		}
	}

	/// <summary>
	/// Reads the state from the GameManager singleton, so it is only meaningful after Play.Launch
	/// has run.
	/// </summary>
	static GS State()
	{
		return GameManager.Instance.GetCurrentGameState();
	}

	/// <summary>
	/// Returns one active object carrying the tag, or null when none is active. Tests use null to
	/// mean a menu or pop-up has closed.
	/// </summary>
	static GameObject Tagged(string tag)
	{
		return GameObject.FindWithTag(tag);
	}

	bool Logged(string text)
	{
		// Matches a substring anywhere in any logged line, not a whole line.
		return log.Exists(l => l.Contains(text));
	}

	static void ToPlayerSelection()
	{
		// Opens Career, picks the first level and begins it, waiting out the fade after each
		// screen change. It relies on level 1 being open, which holds for any save.
		Do("tap btn_Career", "wait 1", "tap btn_Level1", "tap btn_Begin", "wait 1");
		Assert.Equal(GS.PLAYERSELECTIONMENU, State());
	}

	[Fact]
	public void FirstLaunchSavesDefaultsALaterOneLoadsThemAndTheMenuAsksForTheLaunchAd()
	{
		// With no argument Launch starts a new save and returns its folder. Passing that folder
		// back later relaunches on the same save.
		string folder = Play.Launch();
		Assert.True(GameManager.Instance.firstTimeInGame);
		Assert.True(File.Exists(Path.Combine(folder, "PlayerPrefs.json")));
		Assert.Equal(GS.MAINMENU, State());
		Assert.NotNull(Tagged("MainMenu"));
		// The main menu raises the ads counter once on reaching it. The relaunch below checks that
		// it is still 1, not 2.
		Assert.Equal(1, Constants.AdsCounter);
		UserPrefs.totalCoins = 321;
		UserPrefs.Save();
		// Zeroing the in-memory value before relaunching means 321 can only come back by loading
		// the saved file.
		UserPrefs.totalCoins = 0;
		Play.Launch(folder);
		Assert.False(GameManager.Instance.firstTimeInGame);
		Assert.Equal(321, UserPrefs.totalCoins);
		Assert.Equal(1, Constants.AdsCounter);
	}

	[Fact]
	public void MenusGoForwardAndBackWithTheFadeAndBackQuitsFromTheMainMenu()
	{
		Play.Launch();
		Do("tap btn_Career", "wait 1");
		Assert.Equal(GS.LEVELSELECTIONMENU, State());
		Assert.Null(Tagged("MainMenu"));
		// back closes the locked-level pop-up, a second one too, and stays on level selection
		Do("tap btn_Level2", "tap btn_Cancel", "tap btn_Level2", "back", "wait 1.5");
		Assert.Equal(GS.LEVELSELECTIONMENU, State());
		Assert.Null(Tagged("LockedLevelSkip"));
		Do("tap btn_Level1", "tap btn_Begin", "wait 1");
		Assert.Equal(GS.PLAYERSELECTIONMENU, State());
		Assert.Null(Tagged("LevelSelectionMenu"));
		Do("back");
		// Checked before any wait: the fade image is on as soon as back is pressed, and the state
		// changes only after the wait.
		Assert.True(MenuManager.Instance.transitionImage.enabled);
		Do("wait 1.5");
		Assert.Equal(GS.LEVELSELECTIONMENU, State());
		Assert.NotNull(Tagged("LevelSelectionMenu"));
		Assert.Null(Tagged("PlayerSelectionMenu"));
		Do("back", "wait 1.5");
		Assert.Equal(GS.MAINMENU, State());
		// Exactly one main menu must exist after returning, so going back must not stack a second
		// copy.
		Assert.Single(GameObject.FindGameObjectsWithTag("MainMenu"));
		Assert.Null(Tagged("LevelSelectionMenu"));
		// Back on the main menu with no pop-up open is the only press that asks the host to quit.
		Assert.False(Host.QuitRequested);
		Do("back");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void BackKeyClosesPopUpsFirstOneAPressInOrderAndWaitsWhileTheBriefingIsOpen()
	{
		Play.Launch();
		// Bare objects carrying only the tags stand for open pop-ups. The presses close them in
		// the order LevelThankyou, VideoAd, InAppMessage, not in creation order, one per press.
		foreach (string tag in new[] { "InAppMessage", "VideoAd", "LevelThankyou" }) new GameObject(tag).tag = tag;
		Do("back");
		Assert.Null(Tagged("LevelThankyou"));
		Assert.NotNull(Tagged("VideoAd"));
		Do("back");
		Assert.Null(Tagged("VideoAd"));
		Assert.NotNull(Tagged("InAppMessage"));
		Do("back");
		Assert.Null(Tagged("InAppMessage"));
		Assert.False(Host.QuitRequested);
		// After the pop-ups close, the menu stays and no quit is asked for, so each press was used
		// up by a pop-up.
		Assert.NotNull(Tagged("MainMenu"));

		// an open briefing holds the back key until it is cancelled
		Do("tap btn_Career", "wait 1", "tap btn_Level1", "back", "wait 1.5");
		Assert.Equal(GS.LEVELSELECTIONMENU, State());
		Do("tap btn_Cancel", "wait 1", "back", "wait 1.5");
		Assert.Equal(GS.MAINMENU, State());
	}

	[Fact]
	public void CareerShowsOpenLevelsWithStarsAndTheBriefingCancelsOrBegins()
	{
		string folder = Play.Launch();
		// Index 0 holds the open-level count of the first episode. With 3, levels 1–3 open and
		// level 4 shows its lock.
		UserPrefs.unlockLevelsArrays[0] = 3;
		// Two of three stars on level 2 must fill its star image to 2/3; the check allows 3
		// decimal places.
		UserPrefs.LevelsStars[1] = 2;
		UserPrefs.Save();
		Play.Launch(folder);
		Do("tap btn_Career", "wait 1");
		LevelSelectionMenuListener levels = Tagged("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>();
		Assert.Equal(new[] { false, false, false, true }, Array.ConvertAll(levels.lockImages[..4], i => i.enabled));
		Assert.Equal(2f / 3f, levels.starImages[1].fillAmount, 3);
		Assert.Equal(0f, levels.starImages[0].fillAmount);

		Do("tap btn_Level3");
		// Tapping the third button stores zero-based level 2, and the briefing text comes from
		// LEVEL_DESCRIPTION at that index.
		Assert.Equal(2, UserPrefs.currentLevel);
		Assert.Equal(Variables.LevelType.Jetpack, Variables.currentLevelType);
		LevelObjectiveListener briefing = UnityEngine.Object.FindObjectOfType<LevelObjectiveListener>();
		Assert.Equal(Constants.LEVEL_DESCRIPTION[2], briefing.MissionText.text);
		Assert.True(levels.glowImage.enabled);
		Do("tap btn_Cancel", "wait 1");
		Assert.Null(UnityEngine.Object.FindObjectOfType<LevelObjectiveListener>());
		Assert.Equal(GS.LEVELSELECTIONMENU, State());

		// A locked level opens the LockedLevelSkip pop-up instead of the briefing.
		Do("tap btn_Level4");
		Assert.NotNull(Tagged("LockedLevelSkip"));
		Do("tap btn_Cancel");
		Assert.Null(Tagged("LockedLevelSkip"));

		Do("tap btn_Level2", "tap btn_Begin", "wait 1");
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.Equal(Variables.LevelType.MovingCarDestroy, Variables.currentLevelType);
		Assert.Equal(Variables.ModeType.CAREERMODE, Variables.currentModeType);
		Assert.Equal(GS.PLAYERSELECTIONMENU, State());
	}

	[Fact]
	public void UnlockCountsBelongToTheCurrentEpisode()
	{
		string folder = Play.Launch();
		// Episode 2 reads index 1 of the array. With 5 there, lock 4 (level 5) is off and lock 5
		// (level 6) is on.
		UserPrefs.currentEpisode = 2;
		UserPrefs.unlockLevelsArrays = new[] { 1, 5, 0 };
		UserPrefs.Save();
		Play.Launch(folder);
		Do("tap btn_Career", "wait 1");
		LevelSelectionMenuListener levels = Tagged("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>();
		Assert.False(levels.lockImages[4].enabled);
		Assert.True(levels.lockImages[5].enabled);
		Do("tap btn_Level6", "tap btn_WatchVideo");
		// The video adds one to the current episode's entry only, 5 → 6; the other episodes keep 1
		// and 0.
		Assert.Equal(new[] { 1, 6, 0 }, UserPrefs.unlockLevelsArrays);
		Assert.False(levels.lockImages[5].enabled);
	}

	[Fact]
	public void ALockedLevelOpensForCoinsOrAVideo()
	{
		string folder = Play.Launch();
		UserPrefs.totalCoins = 500;
		UserPrefs.Save();
		Play.Launch(folder);
		// All 500 coins are spent. The count goes 1 → 2, so paying from level 3's pop-up opens
		// level 2, the next one in order, not the tapped level.
		Do("tap btn_Career", "wait 1", "tap btn_Level3", "tap btn_Unlock500");
		Assert.Equal(0, UserPrefs.totalCoins);
		// Both the in-memory value and the PreviewLabs prefs store are checked, so the change is
		// saved right away.
		Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("unlockLevelsArrays0"));
		Assert.Null(Tagged("LockedLevelSkip"));
		Assert.False(Tagged("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>().lockImages[1].enabled);

		// With 0 coins, two attempts still leave a single OutOfCoinsMenu, and neither coins nor
		// unlocks change.
		Do("tap btn_Level3", "tap btn_Unlock500", "tap btn_Level3", "tap btn_Unlock500");
		Assert.Single(GameObject.FindGameObjectsWithTag("OutOfCoinsMenu"));
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Do("tap btn_Ok");

		Do("tap btn_Level3", "tap btn_WatchVideo");
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(3, PreviewLabs.PlayerPrefs.GetInt("unlockLevelsArrays0"));
		Assert.Null(Tagged("LockedLevelSkip"));

		// failad makes the next ad fail. Inside this pop-up the failure swaps UnlockPanel for
		// AdFailPanel rather than raising AdNotAvailable, and the count stays 3. Ok swaps the
		// panels back.
		Do("failad", "tap btn_Level5", "tap btn_WatchVideo");
		LockedLevelSkip skip = Tagged("LockedLevelSkip").GetComponent<LockedLevelSkip>();
		Assert.True(skip.transform.Find("AdFailPanel").gameObject.activeSelf);
		Assert.False(skip.transform.Find("UnlockPanel").gameObject.activeSelf);
		Assert.Null(Tagged("AdNotAvailable"));
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Do("tap btn_Ok");
		Assert.True(skip.transform.Find("UnlockPanel").gameObject.activeSelf);
	}

	[Fact]
	public void FreeModeIsUnlockedByAVideoAndThenGoesStraightToPlay()
	{
		string folder = Play.Launch();
		// On a first launch free mode is locked, so its button must go through a rewarded ad.
		Assert.True(Tagged("MainMenu").GetComponent<ModeSelectionListner>().lockImage.enabled);
		Do("tap btn_FreeMode");
		Assert.True(Logged("Rewarded Ad:Request"));
		// The free-mode flag is read from UnityEngine.PlayerPrefs, unlike the PreviewLabs store
		// used for UserPrefs.
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("FreeModeEnabled"));
		Assert.Equal(Variables.ModeType.FREEMODE, Variables.currentModeType);
		// Scene index 1 is the play scene; the menu scene is 0, as the home and upgrade checks
		// below show.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GS.GAMEPLAY, State());

		Play.Launch(folder);
		// Clearing the log after the relaunch leaves only the second tap's output for the no-ad
		// check.
		log.Clear();
		Assert.False(Tagged("MainMenu").GetComponent<ModeSelectionListner>().lockImage.enabled);
		Do("tap btn_FreeMode");
		Assert.False(Logged("Rewarded Ad"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GS.GAMEPLAY, State());
	}

	[Fact]
	public void PlayerSelectionWearsSkinsPicksCharactersAndBuysOneWithCoins()
	{
		string folder = Play.Launch();
		ToPlayerSelection();
		PlayerChoiceHandler skins = Tagged("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();
		SkinnedMeshRenderer worn = Tagged("MenuPlayers").GetComponentInChildren<SkinnedMeshRenderer>();
		Do("tap btn_Skin1");
		// Skin button 1 wears allMaterials[0]. A locked skin opens its video menu and leaves the
		// worn material unchanged until the video pays.
		Assert.Same(skins.allMaterials[0], worn.material);
		Do("tap btn_Skin3");
		Assert.True(skins.textureVideoAdMenu.activeSelf);
		Assert.Same(skins.allMaterials[0], worn.material);
		Do("tap btn_WatchVideo");
		Assert.False(skins.textureVideoAdMenu.activeSelf);
		Assert.Same(skins.allMaterials[2], worn.material);
		Assert.True(UserPrefs.playerTextures[2]);
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("playerTextures2"));

		// the camera circles the player it looks at
		Transform cam = Camera.main.transform;
		Vector3 before = cam.position;
		Do("wait 1");
		Assert.True(Vector3.Distance(before, cam.position) > 0.1f);
		Vector3 toPlayer = (Tagged("MenuPlayers").transform.position - cam.position).normalized;
		Assert.True(Vector3.Dot(cam.forward, toPlayer) > 0.99f);

		// tap Wolf_2 on screen: it walks to the front, Wolf_1 goes back, the choice is saved
		Match at = Regex.Match(Play.Do("show"), @"Wolf_2 \((\d+) (\d+)\)");
		Assert.True(at.Success);
		Do("click " + at.Groups[1].Value + " " + at.Groups[2].Value);
		// Wolf_2 is stored as playerID 1, and the same index picks its price from PLAYER_PRICES.
		Assert.Equal(1, UserPrefs.playerID);
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("playerID"));
		PlayerBuyController buy = Tagged("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
		Assert.True(buy.buyPanel.activeSelf);
		Assert.False(buy.playBtn.activeSelf);
		Assert.Equal(Constants.PLAYER_PRICES[1].ToString(), buy.playerUnlockText.text);
		// Five seconds lets the walk finish: Wolf_2 ends at the camera view point and Wolf_1 at
		// the first slot.
		Do("wait 5");
		WolfSelectionScript picker = UnityEngine.Object.FindObjectOfType<WolfSelectionScript>();
		Assert.Equal(picker.camViewPos.transform.position, GameObject.Find("Wolf_2").transform.position);
		Assert.Equal(picker.WolfPositions[0].transform.position, GameObject.Find("Wolf_1").transform.position);

		// the price of the picked player decides
		UserPrefs.totalCoins = Constants.PLAYER_PRICES[1] - 1;
		// One coin short: Yes leads to LevelOutOfCoins and no confirmation opens. The later taps
		// of Yes work only while the buy pop-up stays open.
		Do("tap btn_Buy", "tap btn_Yes");
		Assert.NotNull(Tagged("LevelOutOfCoins"));
		Assert.Null(Tagged("PurchaseConfirmation"));
		UserPrefs.totalCoins = Constants.PLAYER_PRICES[1];
		Do("tap btn_Yes", "tap btn_Cancel");
		Assert.Null(Tagged("PurchaseConfirmation"));
		Assert.Equal(Constants.PLAYER_PRICES[1], UserPrefs.totalCoins);
		// With exactly the price, Confirm leaves 0 coins and saves the unlock under
		// playerUnlockArray1.
		Do("tap btn_Yes", "tap btn_Confirm");
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Equal(1, PreviewLabs.PlayerPrefs.GetInt("playerUnlockArray1"));
		// Passes only when both pop-ups are gone, since ?? tries the second tag only when the
		// first is missing.
		Assert.Null(Tagged("PurchaseConfirmation") ?? Tagged("BuyPopup"));
		Assert.True(buy.playBtn.activeSelf);
		Assert.False(buy.buyPanel.activeSelf);

		// a later launch puts the saved choice in front, still bought
		Play.Launch(folder);
		ToPlayerSelection();
		// One short wait lets the menu place the saved player in front before its position is
		// compared.
		Do("wait 0.1");
		Assert.Equal(UnityEngine.Object.FindObjectOfType<WolfSelectionScript>().camViewPos.transform.position, GameObject.Find("Wolf_2").transform.position);
		Assert.True(Tagged("PlayerSelectionMenu").GetComponent<PlayerBuyController>().playBtn.activeSelf);
	}

	// the unlock-all id as the game's own assembly holds it
	static string UnlockAllId()
	{
		// Reads the #US heap of the game assembly. Handle 1 is the first string, since the heap
		// starts with a single empty entry. GetNextHandle walks until it returns nil, and the
		// first string ending ".unlockall" is returned, or null if none does.
		using (PEReader pe = new PEReader(File.OpenRead(typeof(GameManager).Assembly.Location))) {
			MetadataReader md = pe.GetMetadataReader();
			for (UserStringHandle h = MetadataTokens.UserStringHandle(1); !h.IsNil; h = md.GetNextHandle(h))
				if (md.GetUserString(h).EndsWith(".unlockall")) return md.GetUserString(h);
		}
		return null;
	}

	[Fact]
	public void TheStoreOpensAndClosesAPurchaseAnswersUnpaidAndAPaidOneUnlocksAll()
	{
		Play.Launch();
		Do("tap btn_Store");
		Assert.Equal(GS.STORE, State());
		Assert.NotNull(Tagged("StoreMenu"));
		Assert.True(Logged("Store:Open"));
		Do("back");
		Assert.Null(Tagged("StoreMenu"));
		Assert.Equal(GS.MAINMENU, State());
		Assert.Single(GameObject.FindGameObjectsWithTag("MainMenu"));

		Do("tap btn_UnlockAll");
		// Without a paid purchase the store logs a failure, and neither the unlock count nor the
		// thank-you pop-up changes.
		Assert.True(Logged("not paid"));
		Assert.True(Logged("Store:IAP:Fail"));
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
		Assert.Null(Tagged("LevelThankyou"));
		Do("tap btn_Restore");
		Assert.True(Logged("Store: nothing to restore"));

		ModeSelectionListner mode = Tagged("MainMenu").GetComponent<ModeSelectionListner>();
		// Puts the id from the assembly into the listener and marks it paid, so the next tap goes
		// down the paid path.
		mode.unlockAllPackage = UnlockAllId();
		AppStore.SetPaidForTest(mode.unlockAllPackage);
		Do("tap btn_UnlockAll");
		// A paid unlock-all sets the first episode's count to 18, turns on survival mode and ad
		// removal, saves the count, and hides the lock, the restore button and the purchase
		// button.
		Assert.Equal(18, UserPrefs.unlockLevelsArrays[0]);
		Assert.True(UserPrefs.survivalModeUnlocked && UserPrefs.isIgnoreAds);
		Assert.Equal(18, PreviewLabs.PlayerPrefs.GetInt("unlockLevelsArrays0"));
		Assert.False(mode.lockImage.enabled);
		Assert.False(mode.restoreButton.activeSelf || mode.purchaseButton.activeSelf);
		Assert.NotNull(Tagged("LevelThankyou"));
	}

	[Fact]
	public void AdOutcomesRewardOpenAdNotAvailableOrGoBackAndAlwaysClearTheSources()
	{
		Play.Launch();
		Do("tap btn_Career", "wait 1");
		// Setting a source flag and calling the ad directly tests the payout with no button: free
		// coins pay 200 and clear the flag.
		Variables.isFreeCoinsBtnSource = true;
		AdsManager.Instance.ShowRewardedVideo();
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.False(Variables.isFreeCoinsBtnSource);

		// skipped: no reward, back to the state before
		UnityAdsHelper.closeNext = true;
		Do("tap btn_Level2", "tap btn_WatchVideo");
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(GS.LEVELSELECTIONMENU, State());
		Assert.False(Variables.isLevelUnlockBtnFreeSource);
		Do("tap btn_Cancel");

		// failed outside the locked-level pop-up (a skin's video): one AdNotAvailable, closed by its button
		Do("tap btn_Level1", "tap btn_Begin", "wait 1", "tap btn_Skin3");
		// Two failed skin videos still leave one AdNotAvailable, the skin stays locked and its
		// flag is cleared.
		Do("failad", "tap btn_WatchVideo", "failad", "tap btn_WatchVideo");
		Assert.Single(GameObject.FindGameObjectsWithTag("AdNotAvailable"));
		Assert.False(UserPrefs.playerTextures[2]);
		Assert.False(Variables.isTextureUnlockBtnSource);
		Do("tap btn_Close");
		Assert.Null(Tagged("AdNotAvailable"));
	}

	[Fact]
	public void AFinishedAdRewardsOnlyTheFirstSourceInOrderIncludingTheGift()
	{
		string folder = Play.Launch();
		Do("tap btn_Career", "wait 1");
		// With three flags set at once, the level unlock alone pays (1 → 2). Coins stay 0, texture
		// 1 stays locked and every flag is cleared.
		Variables.isLevelUnlockBtnFreeSource = true;
		Variables.isFreeCoinsBtnSource = true;
		Variables.isTextureUnlockBtnSource = true;
		AdsManager.Instance.ShowRewardedVideo();
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.False(UserPrefs.playerTextures[1]);
		Assert.False(Variables.isLevelUnlockBtnFreeSource || Variables.isFreeCoinsBtnSource || Variables.isTextureUnlockBtnSource);

		// on the main menu free mode wins over the rest and goes to play, where a gift video unlocks the gift's skin
		Play.Launch(folder);
		// Free mode beats a level unlock set at the same time: the count stays 2 and free mode is
		// stored as on.
		Variables.isFreeModeBtnSource = true;
		Variables.isLevelUnlockBtnFreeSource = true;
		AdsManager.Instance.ShowRewardedVideo();
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("FreeModeEnabled"));
		Do("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		// Gift 3 makes the gift video unlock texture 1, and the gift flag is cleared afterwards.
		Variables.currentGift = 3;
		EventHandler.Instance.WatchGiftAd();
		Assert.True(UserPrefs.playerTextures[1]);
		Assert.False(Variables.isGiftBtnSource);
	}

	[Fact]
	public void LoadingShowsItsAdLabelThePlayLoadsAndHomeOrUpgradeReturnToTheirMenu()
	{
		string folder = Play.Launch();
		ToPlayerSelection();
		// The Play button's handler is invoked directly so the loading screen can be checked
		// before any frame runs. The label is then read after exactly one Host.Frame.
		Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.name == "btn_Play").onClick.Invoke();
		Assert.Equal(GS.GAMEPLAY, State());
		Loading loading = UnityEngine.Object.FindObjectOfType<Loading>();
		LoadingMenuAdLabel label = loading.GetComponent<LoadingMenuAdLabel>();
		Assert.True(loading.AdsImage.enabled);
		Host.Frame();
		Assert.Equal("Any Purchase will remove ads", label.AdText.text);
		Assert.Equal(1, Application.loadedLevel);

		// Waits through the preview, skips it, then back pauses the level rather than leaving it.
		Do("wait 3", "tap btn_Skip", "wait 2", "back");
		Assert.Equal(GS.PAUSEMENU, State());
		Do("tap btn_Home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(GS.MAINMENU, State());
		Assert.Single(GameObject.FindGameObjectsWithTag("MainMenu"));

		ToPlayerSelection();
		Do("tap btn_Play", "wait 3", "tap btn_Skip", "wait 2");
		// LevelFail is called directly to reach the fail panel without playing, so its Upgrade
		// button can return to player selection.
		UnityEngine.Object.FindObjectOfType<GameOverManager>().LevelFail();
		Do("wait 1", "tap btn_Upgrade");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(GS.PLAYERSELECTIONMENU, State());
		Assert.NotNull(Tagged("PlayerSelectionMenu"));

		// with ads removed the loading screen hides its label
		UserPrefs.isIgnoreAds = true;
		UserPrefs.Save();
		Play.Launch(folder);
		ToPlayerSelection();
		Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.name == "btn_Play").onClick.Invoke();
		loading = UnityEngine.Object.FindObjectOfType<Loading>();
		Assert.False(loading.AdsImage.enabled);
		label = loading.GetComponent<LoadingMenuAdLabel>();
		Host.Frame();
		Assert.Equal("", label.AdText.text);
		Assert.False(label.labelBG.activeSelf);
	}
}
