/*
 * Shows the mission popup on the level selection screen. Awake sets MenuManager.Avaliable to false
 * and picks the subtitle text. Begin and Cancel both set Avaliable back to true before removing
 * the popup: Begin switches to the next menu in career mode and fades this popup and the main
 * menu, while Cancel plays a slide-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelObjectiveListener : MonoBehaviour {

	public Text MissionText;
	public Text MissionText2;
	private Image[] Images;
	private Text[] Text;
	private MainMenuListener mainMenu;
	public Animator PanelAnimator;

	void Awake(){

		MenuManager.Avaliable = false;
		// The main menu's Images and Text are kept so that onBeginBtnClick can fade them together
		// with this popup.
		mainMenu = GameObject.FindWithTag ("LevelSelectionMenu").GetComponent<MainMenuListener> ();
		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();

		// Level indexes 0 and 1 get the tutorial subtitle; every other level gets the three-star
		// hint.
		if(UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1)
		{
			MissionText2.text = "Tutorial Level";
		}
		else
		{
		MissionText2.text = "Kill Fast To Earn 3 Stars";
		}

	}
	void Start () {
	}

	void Effect()
	{
	}


	public void onBeginBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
		MenuManager.Avaliable = true;
		Variables.currentModeType = Variables.ModeType.CAREERMODE;
		// The same tagged object is read here through a LevelSelectionMenuListener, in order to
		// turn off its glow image.
		GameObject.FindGameObjectWithTag ("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener> ().glowImage.enabled = false;
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		SingletonForScripts<FadeInOut>.Instance.CrossFade(Text,Images, 0.0f, 0.5f);
		SingletonForScripts<FadeInOut>.Instance.CrossFade(mainMenu.Text,mainMenu.Images, 0.0f, 0.5f);
		// The delay keeps the popup for 1 second after the fade calls rather than removing it this
		// frame.
		Destroy (this.gameObject, 1.0f);
	}
	
	public void onCancelBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
		MenuManager.Avaliable = true;
		PanelAnimator.SetBool ("SlideOut", true);
		// The 0.4 second delay gives the SlideOut animation time to play before the object goes.
		Destroy (this.gameObject, 0.4f);
	}
}
