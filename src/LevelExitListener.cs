/*
 * Runs the in-game pause or exit panel. Awake fades the panel's children in, finds the sound and
 * music buttons by tag, and gets a ReferenceScript from the existing Referrer object or a newly
 * created one so it can set their icons. Start hides the HUD, sets Variables.isPaused and mutes
 * sound and music while the panel is up. Each handler first reapplies the saved sound and music
 * settings, then either resumes play by destroying the LevelExit object and showing the HUD again,
 * or leaves for another scene. SetSound and SetMusic only change and save the settings; the
 * handlers apply them on exit.
 */
using UnityEngine;
using UnityEngine.UI;

using LitJson;

public class LevelExitListener : MonoBehaviour {

	private GameObject btnMusic;
	private GameObject btnSound;
	private GameObject manager;
	private Scrollbar TiltSensitivityBar;
	private Image[] Images;
	private Text[] Text;
	private ReferenceScript references;
	public Button btn_Home;
	public Button btn_resume;
	public Button btn_restart;
	public Text ObjectiveText;
	public Animator MainPanel;
	void Awake()
	{
		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();
		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 0.0f, 0.0f);
		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 1.0f, 0.5f);
	  
		//Initialize sound varriables
		TiltSensitivityBar = gameObject.GetComponentInChildren<Scrollbar> ();
		// Both buttons are looked up by tag, so SetSound, SetMusic and the icon setup below depend
		// on objects tagged btnMusic and btnSound being present.
		btnMusic = GameObject.FindWithTag ("btnMusic");
		btnSound = GameObject.FindWithTag ("btnSound");
		
		// If no Referrer is present, the Resources prefab is created, so the GetSprite calls below
		// have a ReferenceScript to use.
		if (GameObject.FindWithTag("Referrer") == null) {
			GameObject referrer = (GameObject)Instantiate (Resources.Load ("Referrer"));
			references = referrer.GetComponent<ReferenceScript> ();
		} else {
			references = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		}
		
		if (!UserPrefs.isSound) {
			btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-off");
		}
		else
		{
			btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-on");
		}
		
		if (!UserPrefs.isMusic) {
			btnMusic.GetComponent<Image> ().sprite = references.GetSprite ("music-off");
		}
		else
		{
			btnMusic.GetComponent<Image> ().sprite = references.GetSprite ("music-on");
		}

	}

	void Start () {
		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (false, 0.0f);
		manager = GameObject.FindWithTag ("Manager");
		
		// name is this GameObject's name. The same script placed on different buttons takes
		// different start-up actions depending on which object it sits on.
		if (name.Equals ("btnCancel")) {
						SingeltonBase<GAManager>.Instance.LogDesignEvent ("Gameplay:LevelExitStart");
						SingeltonBase<SubMenuManager>.Instance.EnableBackground ();
				}

				if (name.Equals ("btn_Restart")) {
						SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
				}
				Variables.isPaused = true;
		
		// Only channels that are enabled in the settings are muted. Disabled ones are already
		// silent, and the exit handlers restore both from UserPrefs.
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}
		
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}

		// Outside career mode, and with survival mode still locked, Restart is hidden and Home and
		// Resume are moved to close the gap.
		if (!SingletonForScripts<Refrences>.Instance.CareerMode && !UserPrefs.survivalModeUnlocked) {
			btn_Home.GetComponent<RectTransform>().anchoredPosition = new Vector2(17.0f,-94.0f);
			btn_resume.GetComponent<RectTransform>().anchoredPosition = new Vector2(17.0f,2.0f);
			btn_restart.gameObject.SetActive(false);
		}
	}
	
	
	public void onHomeBtnClick()
	{
		
		// Each handler sets both channels from UserPrefs rather than just unmuting, so a toggle
		// made with SetSound or SetMusic during the pause takes effect. For example, if sound is
		// switched off while paused, MuteSound is called here.
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}

		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		} else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
		Time.timeScale = 1.0f;
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Application.LoadLevel ("MenuScene");
	}
	
	public void onRetryBtnClick()
	{
		
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}

		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		} else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
		Instantiate (Resources.Load<GameObject> ("uGUIMenus/Loading"));
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		// A mission type is only set again when the run is in career mode.
		if(SingletonForScripts<Refrences>.Instance.CareerMode)
		{
		SingeltonBase<GameManager>.Instance.setMissionType ();
		}
		
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (1.0f));
	}

	public  void OnResumeButtonClick()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}
		
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
		Time.timeScale = 1.0f;
		Variables.isPaused = false;
		// The "GoBack" animator flag is set before the object tagged LevelExit is destroyed and
		// the state returns to GAMEPLAY.
		MainPanel.SetBool ("GoBack", true);

		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (true, 1.0f);
		// Destroys the first object found with the LevelExit tag. After that, the HUD and controls
		// are shown again and the state returns to GAMEPLAY.
		Destroy (GameObject.FindWithTag ("LevelExit"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
	}
	public void onNextBtnClick()
	{

		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}

		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		} else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}

		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 1.0f, 0.5f);
		Time.timeScale = 1.0f;
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Application.LoadLevel ("MenuScene");
	}
	/// <summary>
	/// Does the same as OnResumeButtonClick but does not set the animator's GoBack flag.
	/// </summary>
	public void BtnOnClose()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}

		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		} else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
		Time.timeScale = 1.0f;
		Variables.isPaused = false;

		SingletonForScripts<Refrences>.Instance.ShowHudAndControls (true, 1.0f);
		Destroy (GameObject.FindWithTag ("LevelExit"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
	}
	/// <summary>
	/// Flips the setting, swaps the icon and saves straight away. It does not mute or unmute here;
	/// the audio change is applied when a handler closes the panel.
	/// </summary>
	public void SetSound ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if(UserPrefs.isSound)
		{
			UserPrefs.isSound = false;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
		}
		else
		{
			UserPrefs.isSound = true;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
		}
		UserPrefs.Save();
	}
	public void SetMusic()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if(UserPrefs.isMusic)
		{
			UserPrefs.isMusic = false;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
			
		}
		else
		{
			UserPrefs.isMusic = true;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
		}
		UserPrefs.Save();
		
	}
	/// <summary>
	/// Picks its action from this GameObject's name after reapplying audio. A name that matches
	/// none of the four cases only gets the audio step.
	/// </summary>
	public void BtnOnClick()
	{
		
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound ();
		}
		
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
		
		if(name.Equals("btn_Resume") || name.Equals("No_Btn"))
		{	
			Time.timeScale = 1.0f;
			Variables.isPaused = false;
			MainPanel.SetBool ("GoBack", true);

			SingletonForScripts<Refrences>.Instance.ShowHudAndControls (true, 1.0f);
			Destroy (GameObject.FindWithTag ("LevelExit"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(name.Equals("btn_Restart"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
			Time.timeScale = 1.0f;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Variables.isPaused = false;
			// Unlike the retry handler, this loads the gameplay scene directly by name, with no
			// Loading prefab or coroutine.
			Application.LoadLevel ("Gameplay_Goat_Sim");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(name.Equals("btn_Home"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
			Variables.isPaused = false;
			Destroy(GameObject.FindWithTag("LevelExit"));
			// UnFreeze and resumeGame are called on the Manager object's PauseResume component
			// before the time scale is reset and the menu scene loads.
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
			Time.timeScale = 1.0f;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		}

		else if(name.Equals("btn_LevelSelection"))
		{
			Time.timeScale = 1.0f;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
		}
		 
	}

}
