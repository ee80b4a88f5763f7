/*
 * Drives the menu flow of the menu scene by opening menu prefabs and keeping the shared
 * GameManager state in step with the menu on screen. StartMenu picks a prefab from Resources by
 * the current GameManager state. SwitchNextMenu and the SwitchPreviousMenu overloads step through
 * MenusArray by the index currentMenu and call ChangeState. ChangeState maps the new menu's name
 * to a GameState, toggles the main camera and can start the gameplay scene load. Escape presses
 * flow from Update into BackButtonHandling, which closes popups or acts on the current state,
 * sometimes by fading in transitionImage and then stepping back after a delay.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

/// <summary>
/// This is the main menu manager that manages the game menus and game managers.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	/// <summary>
	/// Full-screen image that ImageTransition fades in to cover a menu change made with the back
	/// key.
	/// </summary>
	public Image transitionImage;
	/// <summary>
	/// Ordered menu prefabs indexed by currentMenu. Each prefab name, upper-cased, has to parse as
	/// a GameState in ChangeState, and each spawned instance needs a tag equal to that name so
	/// FindWithTag can find it for destruction.
	/// </summary>
	public GameObject[] MenusArray;
	/// <summary>
	/// Index into MenusArray. StartMenu sets it to 0, 1 or 2 for the main, level selection and
	/// player selection menus, and the switch methods move it from there.
	/// </summary>
	public int currentMenu;
	public bool isVehicleMenuPresent;
	private GameObject bullObj;
	/// <summary>
	/// Static gate for the Escape key in Update; Start sets it true, and so does OnLevelWasLoaded
	/// when the menu scene loads again.
	/// </summary>
	public static bool Avaliable;
    /// <summary>
    /// Handle of the running scene load, awaited by LoadScene.
    /// </summary>
    AsyncOperation async;
	public Camera mainCam;
	
	// Use this for initialization
	void Start ()
	{
        Shader.WarmupAllShaders();
		Avaliable = true;

		// The state is set to MAINMENU before StartMenu runs, so StartMenu takes its main-menu
		// branch.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
		StartMenu ();
	}

	void GoToGamePlay ()
	{
		async = Application.LoadLevelAsync ("Gameplay_Goat_Sim");
	
	}

	void Update ()
	{

		// Unity also reports the Android back button as Escape. Presses are ignored while the
		// state is LOADING, so the menus are not changed during a scene load.
		if (Input.GetKeyDown (KeyCode.Escape) && Avaliable) {
			Debug.Log ("Avaliable");
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.LOADING) {
				BackButtonHandling ();
			}
		}
	}

	/// <summary>
	/// starts the current menu
	/// </summary>
		public void StartMenu ()
		{
			// Caches the main camera for ChangeState and PurchaseProductResult, which turn it on
			// and off.
			mainCam = Camera.main.GetComponent<Camera>();
			// Picks the menu prefab by the current GameManager state. States with no branch fall
			// back to the main menu and reset the state to MAINMENU.
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {
				
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
				
				currentMenu = 0;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
				Destroy (bullObj);
			Instantiate (Resources.Load ("uGUIMenus/LevelSelectionMenu"));
				
				currentMenu = 1;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.VEHICLESELECTIONMENU) {
			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
				
				currentMenu = 2;
			}else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.STORE) {
			// The store, evolve and family branches leave currentMenu unchanged, so the switch
			// methods still index from the menu that was showing before.
			Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
				SingeltonBase<GAManager> .Instance.LogDesignEvent("Store:Open");
			}else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.EVOLVEMENU) {
			Instantiate (Resources.Load ("uGUIMenus/EvolveMenu"));
				
			}else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.FAMILYMENU) {
			Instantiate (Resources.Load ("uGUIMenus/FamilyMenu"));
				
			}else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.PLAYERSELECTIONMENU) {
			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
				
                currentMenu=2;
                 SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);
			}
 else {
				currentMenu = 0;
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
			}
		
	}
	
	/// <summary>
	/// Switches the next menu.
	/// </summary>
	public void SwitchNextMenu ()
	{
		// In free mode the flow skips ahead three entries instead of one. For example, from index
		// 0 it moves to 3 and destroys the object tagged with MenusArray[0].name.
		if (Variables.currentModeType == Variables.ModeType.FREEMODE) {
			currentMenu = currentMenu + 3;	
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 3].name), 0);
			
		} else {
			currentMenu = currentMenu + 1;
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 1].name), 0);
		}
		
		// ChangeState reads MenusArray[currentMenu], so it must run after the index moves and
		// before the new menu is spawned.
		ChangeState ();
		
		Instantiate (MenusArray [currentMenu]);
	}
	
	private void SwitchNextMenuInvoke ()
	{
		
	}
	
	/// <summary>
	/// Switches the previous menu.
	/// </summary>
	public void SwitchPreviousMenu ()
	{
		Debug.Log ("CurrMenu" + currentMenu);
		// The index does not go below 0; at 0 it stays, and ChangeState and Instantiate act on
		// entry 0.
		if (currentMenu > 0) {
			
			currentMenu = currentMenu - 1;
		}
		
		ChangeState ();
		
		// The new menu is spawned first and the old one is destroyed 0.6 s later, so both exist
		// for that time.
		Instantiate (MenusArray [currentMenu]);
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu + 1].name), 0.6f);
	}
	
	/// <summary>
	/// Switches the previous menu.
	/// </summary>
	public void SwitchPreviousMenu (int decrement)
	{
		Debug.Log ("CurrMenu" + currentMenu);
		if (currentMenu > 0) {
			
			// The step is clamped to the current index. For example, with currentMenu 2 and
			// decrement 5 the index becomes 0, and the object tagged with MenusArray[2].name is
			// destroyed.
			decrement = Mathf.Min (decrement, currentMenu);
			currentMenu = currentMenu - decrement;
		}
		
		ChangeState ();
		
		Instantiate (MenusArray [currentMenu]);
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu + decrement].name), 0.6f);
	}

	/// <summary>
	/// Replaces the current menu with a fresh copy.
	/// </summary>
	public void ReloadCurrentMenu ()
	{
		// Unity defers Destroy to the end of the frame, so the old and new copies exist together
		// for that frame.
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu].name));
		Instantiate (MenusArray [currentMenu]);
	}

	/// <summary>
	/// Changes the state according to the current menu's name.
	/// </summary>
	public void ChangeState ()
	{
		
		// Enum.Parse throws if the upper-cased prefab name is not a GameState member. For example,
		// a prefab named LevelSelectionMenu maps to LEVELSELECTIONMENU.
		GameManager.GameState menuState = (GameManager.GameState)Enum.Parse (typeof(GameManager.GameState), MenusArray [currentMenu].name.ToUpper ());
		
		switch (menuState) {
			
		case GameManager.GameState.MAINMENU:
			// The main camera is off on the main and level selection menus and on for player
			// selection.
			mainCam.enabled=false;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
			break;
			
		case GameManager.GameState.PLAYERSELECTIONMENU:
			mainCam.enabled=true;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);
			break;
			
		case GameManager.GameState.EPISODEMENU:
			// This overload also passes a sound state, here the button click sound.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.EPISODEMENU);
			break;
			
		case GameManager.GameState.VEHICLESELECTIONMENU:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.VEHICLESELECTIONMENU);
			break;
			
		case GameManager.GameState.LEVELSELECTIONMENU:
			mainCam.enabled=false;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LEVELSELECTIONMENU);
			break;

		case GameManager.GameState.LOADING:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOADING);
			// The LOADING state set just above makes Update ignore Escape while the load runs.
			StartCoroutine(LoadScene(0.5f));
	
				break;
			
		}
	}

	public void ChangeState (GameManager.GameState state)
	{

		SingeltonBase<GameManager>.Instance.ChangeState (state);
		 
	}

	public void OpenStore ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		
		// Set before Instantiate, so the value is already in place when the store object
		// initializes.
		UserPrefs.currentStoreMenuScreen = 1;
		Instantiate (Resources.Load ("Menus/StoreMenu"));

		SingeltonBase<GAManager> .Instance.LogDesignEvent("Store:Open");
		
		
	}

	public void PurchaseProductResult (string package, bool result)
	{
		
		// Only a successful purchase gets a reaction; a failed one changes nothing.
		if (result) {
			switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState ()) {
			case GameManager.GameState.STORE:
				break;
			case GameManager.GameState.VEHICLESELECTIONMENU:
				Debug.Log ("enter in purchase vehic");
				break;
			case GameManager.GameState.EPISODEMENU:
				Debug.Log ("enter in purchase episdoe");
				break;
			case GameManager.GameState.GAMEPLAY:
				break;
			
			case GameManager.GameState.PLAYERSELECTIONMENU:
				mainCam.enabled=true;
				PlayerChoiceHandler playInd=GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();
                break;

			
				
				
			}
			// The thank-you popup is spawned at most once; a second success while it is open keeps
			// the existing one.
			if (!GameObject.FindGameObjectWithTag ("LevelThankyou")) {
				
				Instantiate (Resources.Load ("uGUIMenus/LevelThankyou"));
				
			}
			Debug.Log ("enter in purchase thank you called.");
		}
	}
	
	public IEnumerator LoadScene (float waitTime)
	{
        // Episodes 1 to 3 all load the same gameplay scene. Any other episode starts no load, and
        // async keeps its earlier value.
        switch(UserPrefs.currentEpisode){
        case 1:
            async = Application.LoadLevelAsync ("Gameplay_Goat_Sim");
            break;
            
        case 2:
            async = Application.LoadLevelAsync ("Gameplay_Goat_Sim");
            break;
            
        case 3:
            async = Application.LoadLevelAsync ("Gameplay_Goat_Sim");
            break;
            
        default:
            break;
        }
		// The state switches to GAMEPLAY with no sound right after the load starts, before the
		// load finishes.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
		yield return async;
		
	}
	
	public void BackButtonHandling ()
	{
		// Popups are checked in a fixed order: LevelThankyou, then VideoAd, then InAppMessage. One
		// press closes only the first one found, and the state handling below runs only when none
		// is open.
		GameObject go=null;
		
		if(go==null)
			go=GameObject.FindWithTag("LevelThankyou");
		
		if(go==null)
			go=GameObject.FindWithTag("VideoAd");
		
		if (go==null)
			go=GameObject.FindWithTag ("InAppMessage");
		
		if(go!=null){
			Debug.Log("comming3");
			Destroy(go);
		
		}
		else{
		switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState ()) {
			
		case GameManager.GameState.LEVELSETTINGS:
			 go= GameObject.FindWithTag ("LevelSettings");
			
			if (go != null) {
				Destroy (go);
			}
			break;
			
		case GameManager.GameState.OUTOFCOINS:
			 go = GameObject.FindWithTag ("LevelOutOfCoins");
			if (go != null) {
				
				Destroy (go);
				
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
				
			}
			break;
			
		case GameManager.GameState.PLAYERSELECTIONMENU:
			// Fades to cover the screen, then steps back one menu after 0.5 s, when the fade is
			// done. The method is invoked by its name as a string, so renaming
			// InvokeSwitchPreviousMenu breaks this step.
			ImageTransition ();
			
			Invoke ("InvokeSwitchPreviousMenu", 0.5f);
			
		
			break;
			
		case GameManager.GameState.EPISODEMENU:
			break;
			
		case GameManager.GameState.LEVELSELECTIONMENU:
			ImageTransition ();
			Invoke ("InvokeSwitchPreviousMenu", 0.5f);
			break;
			
		case GameManager.GameState.MAINMENU:
			// Back on the main menu quits the application.
			Application.Quit ();
			break;
			
		case GameManager.GameState.REWARDMENU:
			Destroy (GameObject.FindWithTag ("RewardMenu"));
			Application.Quit ();
			break;
			
		case GameManager.GameState.STORE:
			Destroy (GameObject.FindWithTag ("StoreMenu"));
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			
			// Reopening through StartMenu spawns the menu that matches the previous state just
			// restored.
			SingeltonBase<MenuManager>.Instance.StartMenu ();
			
			break;
			
		case GameManager.GameState.GAMEPLAY:
		
			// While an object tagged Loading exists, back does nothing during gameplay; otherwise
			// it opens the pause menu.
			if (GameObject.FindGameObjectWithTag ("Loading") == null) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
			}
			break;
			
		case GameManager.GameState.PAUSEMENU:
			// ReumeGame runs before LevelExit is destroyed because it reads the LevelExitListener
			// on that object.
			ReumeGame ();
			Destroy (GameObject.FindWithTag ("LevelExit"));
		
			
			
			// Sound and music are unmuted only if the player has them enabled.
			if (UserPrefs.isSound) {
				
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);
			}
			
			if (UserPrefs.isMusic) {
				
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTEMUSIC);
			}
			
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
			
		case GameManager.GameState.THANKYOU:
                Destroy (GameObject.FindWithTag ("LevelThankyou"));
			SingeltonBase<GameManager>.Instance.ChangeState (SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
			
		case GameManager.GameState.EPISODEUNLOCK:
			Destroy (GameObject.FindWithTag ("LevelUnlockEpisode"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
			
		case GameManager.GameState.RATEUS:
			
			// In the rate-us state, back asks for confirmation unless the player has already
			// rated.
			if (!UserPrefs.isRatesUS) {
				Instantiate (Resources.Load ("uGUIMenus/RateUsConfirmation"));
			}
			break;
			
		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
			
		default:
			break;
			
		}
		}
	}
	
	void ReumeGame ()
	{
		// Sets time back to normal speed and clears the pause flag, then sets the panel's GoBack
		// animator flag and shows the HUD and controls again.
		Time.timeScale = 1;
		Variables.isPaused = false;
		GameObject.FindWithTag ("LevelExit").GetComponent<LevelExitListener> ().MainPanel.SetBool ("GoBack", true);
		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (true, 1f);
	}
	
	void OnLevelWasLoaded (int level)
	{
		// The kept manager opens the menu for the state set before the menu scene was loaded again.
		if (level == 0 && this == SingeltonBase<MenuManager>.Instance) {
			Avaliable = true;
			StartMenu ();
		}
	}

	void OnApplicationQuit ()
	{ 
	}
	
	public void ImageTransition ()
	{
		// The image turns fully transparent at once, then fades to opaque over 0.5 s;
		// InvokeTransitionImage runs 0.6 s later.
		transitionImage.enabled = true;
		transitionImage.CrossFadeAlpha (0, 0, true);
		transitionImage.CrossFadeAlpha (1f, 0.5f, true);
		Invoke ("InvokeTransitionImage", 0.6f);
	}
	
	void InvokeTransitionImage ()
	{
		
		// The fade back starts, but the image is disabled in the same call, so it stops drawing at
		// once.
		transitionImage.CrossFadeAlpha (0, 0.5f, true);
		transitionImage.enabled = false;
	}
	
	void InvokeSwitchPreviousMenu ()
	{
		SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();
	}
	
}
