/*
 * Tracks the current and previous game state and the last requested sound, and turns each state
 * change into menu switches, ads and analytics events. Callers use the ChangeState overloads. The
 * GameState overload records the state being left, asks SubMenuManager to switch menus, then runs
 * per-state work such as showing ads on MAINMENU or GAMEPLAY. Purchases go out through
 * PurchasePackage to StoreManager, and results come back through PurchaseProductResult, which logs
 * them, saves unlocks to UserPrefs and updates the main menu. Coin changes are saved to UserPrefs
 * straight away.
 */
using UnityEngine;

/// <summary>
/// Single shared instance through SingeltonBase, reached elsewhere as
/// SingeltonBase&lt;GameManager&gt;.Instance.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	/// <summary>
	/// Set in Awake: true only when the preference key "GameEnterIstTime" is not stored yet.
	/// </summary>
	public bool firstTimeInGame = false;

	/// <summary>
	/// Written only by SetGameState; before the first ChangeState both fields hold the enum
	/// default, INTRO.
	/// </summary>
	GameState previousGameState;
	GameState currentGameState;
	SoundState currentSoundState;

	/// <summary>
	/// Starts true so the first MAINMENU entry after launch shows an ad whatever the previous
	/// state; cleared once that ad is requested.
	/// </summary>
	bool gameLaunch = true;
	/// <summary>
	/// Incremented on each GAMEPLAY entry and reset to 0 in ChangeState.
	/// </summary>
	int RateUsCount = 0;
	public delegate void StateHandler (GameManager.GameState state);
	
	public event StateHandler OnStateChange = null;
	
	public enum GameState
	{
		INTRO,
		MAINMENU,
		EPISODEMENU,
		LEVELSELECTIONMENU,
		VEHICLESELECTIONMENU,
		CAMERAROTATION,
		CRASHED,
		TIMEOVER,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		LEVELSETTINGS,
		PAUSEMENU,
		THANKYOU,
		EPISODEUNLOCK,
		LOADING,
		REWARDMENU,
		UNLOCKALLLEVELS,
		LOCKEDLEVELUNLOCK,
		DOOROPENED,
		TUTORIAL,
		DOORCLOSED,
		ATTACKINSTRUCTIONS,
		Escape,
		EVOLVEMENU,
		FAMILYMENU,
		PLAYERSELECTIONMENU,
		BUYMOREHINTS,
	}

	public enum SoundState
	{
		BUTTONCLICKSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MENUSOUND,
		LEVELCOMPLETIONSOUND,
		LEVELUPSOUND,
		PLAYERATTACKSOUND,
		PLAYERRUNSOUND,
		WATERSPLASHSOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		HITSOUND,
		UPGRADESOUND,
		GAMEPLAYSOUND,
		LEVELFAIL,
		STARSFILLSOUND,
		MANHITSOUND,
		WOMANHITSOUND,
		JETPACK,
		MISSILE,
		SUCIDEJACKET,
		EXPLOSION,
		JEEP,
		TRACTOR,
		GOATMENU,
		NONE
	}

	void Awake ()	
	{
		// Load Preferences at the start
		if (!PreviewLabs.PlayerPrefs.HasKey ("GameEnterIstTime")) {
			firstTimeInGame = true;
			UserPrefs.Save ();
			UserPrefs.Load ();
		} else {
			firstTimeInGame = false;
			UserPrefs.Load ();
		}
	}

	void Start ()	
	{
		// Resets the ad counter on every launch.
		Constants.AdsCounter = 0;

		GAManager.Instance.LogDesignEvent ("GameLaunch:Splash");
		if (!UserPrefs.isSound) {
		}
	}

	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}

	// Sound
	public SoundState GetSoundState ()
	{
		return currentSoundState;
	}

	void SetGameState (GameState state)
	{
		// The old state must be copied before the overwrite; calling with the same state makes
		// previous and current equal.
		previousGameState = currentGameState;
		currentGameState = state;
	}

	void SetSoundState (SoundState state)
	{
		currentSoundState = state;
	}
	
	// Rate Us
	void InstRateUs ()
	{
		GameObject.Instantiate (Resources.Load ("uGUIMenus/RateUsConfirmation"));
	}
	
	//         GAME STATE CHANGING FUNCTION
	public void ChangeState (GameState state)
	{
		// The state is stored before SwitchMenu and the switch, so GetPreviousGameState in the
		// MAINMENU case returns the state being left.
		SetGameState (state);
		
		// Example: two GAMEPLAY entries take the counter to 2; the next MAINMENU entry with
		// isRatesUS false sets it back to 0.
		if (RateUsCount == 2 && state == GameState.MAINMENU
			 && !UserPrefs.isRatesUS) {
			RateUsCount = 0;
		}
		SubMenuManager.Instance.SwitchMenu (state);
		
		switch (currentGameState) {
		case GameState.INTRO:
			break;
		
		case GameState.MAINMENU:
			// An ad shows when coming from PLAYERSELECTIONMENU, PAUSEMENU or GAMEPLAY, or on the
			// first main menu after launch; arriving from STORE, for example, shows none.
			if (SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.PLAYERSELECTIONMENU || SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.PAUSEMENU ||
				 gameLaunch || SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.GAMEPLAY) {
				AdsManager.Instance.DisplayAd ();
				gameLaunch = false;
			}
			break;

		case GameState.TIMEOVER:
			break;

		case GameState.PAUSED:
			break;

		case GameState.LEVELCOMPLETE:
			break;

		case GameState.GAMEPLAY:
			// Each gameplay start adds to the rate-us counter, logs a design event and requests an
			// ad.
			RateUsCount++;

			GAManager.Instance.LogDesignEvent ("PlayArea:Start");
			AdsManager.Instance.DisplayAd ();
			break;

		case GameState.CRASHED:
			break;
		}
	}

	public void ChangeState (SoundState soundState)
	{
		SetSoundState (soundState);
		SoundManager.Instance.PlaySound ();
	}

	public void ChangeState (SoundState soundState, GameState gameState)
	{
		// The sound is stored and played before the game state changes and menus switch.
		ChangeState (soundState);
		ChangeState (gameState);
	}

	// 2. Purchase Item
	public void PurchasePackage (string package)
	{
		StoreManager.Instance.PurchasePackage (package);
		// Logged as soon as the store is asked, before any result; unknown package ids log a price
		// of 0.
		GAManager.Instance.LogDesignEvent ("Store:IAP:Try:" + GetPackagePrice (package));
	}

	// Restore
	public void Restore ()
	{
		StoreManager.Instance.RestoreCompletedTransactions ();
	}

	//         Leader Borad
	public void ShowLeaderBoard ()
	{
	}

	public void GoogleSignIn ()
	{
	}

	public void ShowAchievements ()
	{
	}

	public void SubmitScore (long vehiclesParked, long coinsCollected)
	{
	}

	public void SubmitAchievement ()
	{
	}



	public void AddCoins (int coins)
	{
		// Saved after every change so the new balance persists at once.
		UserPrefs.totalCoins += coins;
		UserPrefs.Save ();
	}

	public void AddGems (int gems)
	{
	}



	public void SubtractCoins (int coins)
	{
		// The balance is not checked here, so callers must make sure enough coins are available.
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save ();
	}
	// Responce From Store
	public void PurchaseProductResult (string package, bool result, string purchaseData, string signature)
	{
		Debug.Log ("Purchase Product Result");
		// Both log calls run on success and on failure; everything below runs only on success.
		LogGAEvent (package, result, purchaseData, signature);
		LogResourceEvent (package);
		if (result) {
			GAManager.Instance.LogDesignEvent ("UnlockAll:IAP:Success");
			// Every successful purchase, whatever the package, sets isIgnoreAds and plays the
			// current sound state.
			UserPrefs.isIgnoreAds = true;
			SoundManager.Instance.PlaySound ();
			
			if (package == "com.brilaro.crazy.goat.reloaded.unlockall") {
				// 18 matches the levels 0 through 17 that setMissionType maps; survival mode is
				// unlocked too and both are saved.
				UserPrefs.unlockLevelsArrays [0] = 18;
				UserPrefs.survivalModeUnlocked = true;
				UserPrefs.Save ();
				// Only when the MainMenu-tagged object has a ModeSelectionListner are its lock
				// image and its restore and purchase buttons hidden.
				if (GameObject.FindWithTag ("MainMenu").GetComponent<ModeSelectionListner> ()) {
					GameObject.FindWithTag ("MainMenu").GetComponent<ModeSelectionListner> ().lockImage.enabled = false;
					GameObject.FindWithTag ("MainMenu").GetComponent<ModeSelectionListner> ().restoreButton.SetActive (false);
					GameObject.FindWithTag ("MainMenu").GetComponent<ModeSelectionListner> ().purchaseButton.SetActive (false);
				}
			}
			
			MenuManager.Instance.PurchaseProductResult (package, result);
		}
	}

	void LogGAEvent (string package, bool result, string purchaseData, string signature)
	{
		if (result) {
			// Success logs a business event with the price and receipt data; failure logs a design
			// event with the price.
			GAManager.Instance.LogBusinessEvent (GetPackagePrice (package), "UnlockAll", package, purchaseData, signature);
		} else {
			GAManager.Instance.LogDesignEvent ("Store:IAP:Fail:" + GetPackagePrice (package));
		}
	}

	void LogResourceEvent (string packageID)
	{
		int CoinFlowAmount = 0; 
		int CoinFlowBalance = 0;

		if (packageID == "com.brilaro.mermaid.coins2500gems8") {
			CoinFlowAmount = 2000;
			CoinFlowBalance = 2000;
		} else if (packageID == "com.brilaro.mermaid.coins2500gems8") {
			CoinFlowAmount = 2500;
			CoinFlowBalance = 2500;
		} else if (packageID == "com.brilaro.mermaid.coins6500") {
			CoinFlowAmount = 6000;
			CoinFlowBalance = 6000;
		} else if (packageID == "com.brilaro.mermaid.gems35") {
			CoinFlowAmount = 0;
			CoinFlowBalance = 0;
		} else if (packageID == "com.brilaro.mermaid.coins7500gems45") {
			CoinFlowAmount = 7500;
			CoinFlowBalance = 7500;
		} else if (packageID == "com.brilaro.mermaid.vgpseatreasure") {
			CoinFlowAmount = 7500;
			CoinFlowBalance = 7500;
		}
	}

	int GetPackagePrice (string package)
	{
		// Stays 0 for any id not listed. Example: "com.brilaro.mermaid.coins6500" returns 299.
		int packagePrice = 0;
		if (package == "com.brilaro.crazy.goat.reloaded.unlockall") {
			packagePrice = 99;
		} else if (package == "com.brilaro.mermaid.coins2500gems8") {
			packagePrice = 99;
		} else if (package == "com.brilaro.mermaid.coins6500") {
			packagePrice = 299;
		} else if (package == "com.brilaro.mermaid.gems35") {
			packagePrice = 499;
		} else if (package == "com.brilaro.mermaid.coins7500gems45") {
			packagePrice = 999;
		} else if (package == "com.brilaro.mermaid.vgpseatreasure") {
			packagePrice = 799;
		}
		return packagePrice;
	}

	public void setMissionType ()
	{
		// Maps currentLevel 0 to 17 to a level type, with repeats such as Jetpack at 2, 12 and 17;
		// any other level leaves currentLevelType unchanged.
		if (UserPrefs.currentLevel == 0) {
			Variables.currentLevelType = Variables.LevelType.Humans;
		} else if (UserPrefs.currentLevel == 1) {
			Variables.currentLevelType = Variables.LevelType.MovingCarDestroy;
		} else if (UserPrefs.currentLevel == 2) {
			Variables.currentLevelType = Variables.LevelType.Jetpack;
		} else if (UserPrefs.currentLevel == 3) {
			Variables.currentLevelType = Variables.LevelType.GasStation;
		} else if (UserPrefs.currentLevel == 4) {
			Variables.currentLevelType = Variables.LevelType.TrainWreck;
		} else if (UserPrefs.currentLevel == 5) {
			Variables.currentLevelType = Variables.LevelType.Rocket;
		} else if (UserPrefs.currentLevel == 6) {
			Variables.currentLevelType = Variables.LevelType.CarDrive;
		} else if (UserPrefs.currentLevel == 7) {
			Variables.currentLevelType = Variables.LevelType.Catapult;
		} else if (UserPrefs.currentLevel == 8) {
			Variables.currentLevelType = Variables.LevelType.TractorDrive;
		} else if (UserPrefs.currentLevel == 9) {
			Variables.currentLevelType = Variables.LevelType.SucideJacket;
		} else if (UserPrefs.currentLevel == 10) {
			Variables.currentLevelType = Variables.LevelType.Humans;
		} else if (UserPrefs.currentLevel == 11) {
			Variables.currentLevelType = Variables.LevelType.StaticCarDestroy;
		} else if (UserPrefs.currentLevel == 12) {
			Variables.currentLevelType = Variables.LevelType.Jetpack;
		} else if (UserPrefs.currentLevel == 13) {
			Variables.currentLevelType = Variables.LevelType.MovingCarDestroy;
		} else if (UserPrefs.currentLevel == 14) {
			Variables.currentLevelType = Variables.LevelType.Rocket;
		} else if (UserPrefs.currentLevel == 15) {
			Variables.currentLevelType = Variables.LevelType.CarDrive;
		} else if (UserPrefs.currentLevel == 16) {
			Variables.currentLevelType = Variables.LevelType.WaterTarget;
		} else if (UserPrefs.currentLevel == 17) {
			Variables.currentLevelType = Variables.LevelType.Jetpack;
		}

		// The mission count is reset for every level, mapped or not.
		Variables.currentMissionCount = 0;
	}

	public void SetVideoAdVariables ()
	{
		// Clears all six video-ad source flags.
		Variables.isGiftBtnSource = false;
		Variables.isFreeModeBtnSource = false;
		Variables.isPlayerUnlockBtnSource = false;
		Variables.isFreeCoinsBtnSource = false;
		Variables.isLevelUnlockBtnFreeSource = false;
		Variables.isTextureUnlockBtnSource = false;
	}
}
