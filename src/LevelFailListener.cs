/*
 * Runs the level-failed panel. Awake fades in its child images and texts and hides the HUD, and
 * Start sets Variables.isLevelFail, logs the failure in career mode and mutes the music but not
 * effects. Home, Retry, Upgrade and Skip show an ad and leave the scene, while Close only resets
 * time and destroys the LevelFail object. Skip goes through ShowSkipMenu, which either moves on
 * with NextLevel or shows a locked-level prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailListener : MonoBehaviour {


	private GameObject manager;
	private Image[] Images;
	private Text[] Text;

	void Awake()
	{
		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();
		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 0.0f, 0.0f);
		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 1.0f, 1.0f);
		
		//hiding hud and xbutton

		SingletonForScripts<Refrences>.Instance.ShowHudAndControls(false,0.0f);
	}
	void Start () {
		manager = GameObject.FindWithTag ("Manager");
		Variables.isLevelFail = true;
		if(Variables.currentModeType == Variables.ModeType.CAREERMODE)
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("GamePlay:LevelFailed"+(UserPrefs.currentLevel+1));
		}
		if (UserPrefs.isSound) {
			// Music is only unmuted again when sound is enabled. Every handler below checks the
			// same isSound setting before calling UnMuteMusic.
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource ();
		}
	}

	public void onHomeBtnClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelFail"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		Application.LoadLevel("MenuScene");
	}
	
	public void onRetryBtnClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelFail"));
		SingeltonBase<GameManager>.Instance.setMissionType ();
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));
		
	}
	
	public void onSkipBtnClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		Time.timeScale = 1.0f;
		ShowSkipMenu();
	}
	public void onUpgradeBtnClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		Time.timeScale = 1.0f;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.PLAYERSELECTIONMENU);
		Application.LoadLevel ("MenuScene");
	}
	public void onCloseBtnClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelFail"));
	}

	private void ShowSkipMenu()
	{
		// This branch is taken only when currentLevel is 18 or more. If a next episode exists and
		// is still locked, the LEVELSKIP state is used; otherwise the player goes back to the
		// menu.
		if (UserPrefs.currentLevel + 1 > 18) {
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && !UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode]) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
			
		}
		

				else if(UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1])
				{
						// Skipping is allowed straight away when the next level is already
						// unlocked. For example, with currentLevel 3 and a counter of 6, 4 < 6
						// leads to NextLevel. With a counter of 4, 4 < 4 is false and the locked
						// prompt is shown instead.
						NextLevel ();
				}
				
				else
				{
						// A missing object counts as false, so the prompt is created only when
						// none exists. Repeated taps do not stack copies.
						if(!GameObject.FindGameObjectWithTag("LockedLevelSkip"))
						{
							Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
						}
				}
	}
	
	
	public void NextLevel()
	{	
		// In the past-end branch, the episode index is increased, currentLevel is set to 0 and the
		// result is saved. LevelOfNextEp then adds one to that level before choosing a scene.
		// Otherwise the level is raised by one without a save.
		if (UserPrefs.currentLevel + 1 > 18) {
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length) {
				UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode++;
				UserPrefs.currentLevel = 0;
				UserPrefs.Save ();
				LevelOfNextEp ();
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
		} else {
				UserPrefs.currentLevel+=1;
				SingeltonBase<GameManager>.Instance.setMissionType ();
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
				StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0f));
		}

	}


	/// <summary>
	/// Chooses the vehicle selection menu when MenuManager reports one; otherwise it loads the
	/// gameplay scene straight away.
	/// </summary>
	private void LevelOfNextEp()
	{
		
		UserPrefs.currentLevel+=1;
		
		if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel ("MenuScene");
		} else {	
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
						StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0f));
		
					}
		
				}
	
	/// <summary>
	/// Acts only when currentLevel is 18 or more and a next episode exists. It unlocks that
	/// episode, sets the current episode's counter to 6 and the next episode's counter to 1, then
	/// saves.
	/// </summary>
	private void UnlockNextEpisode()
	{
		if(UserPrefs.currentLevel >= 18)
		{
			Debug.Log("Next Episode Unlocked");
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1] = 6;
				UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
				
				UserPrefs.Save();
			}
		}
	}
}
