/*
 * Toggles the in-game HUD for pause and resume and sets Variables.isPaused. Pausing hides the
 * timer and distance labels and the joystick at once, and fades out and disables the HUD buttons.
 * Resuming reverses this with a 0.5-second fade. Freeze and UnFreeze separately stop and restart
 * game time through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour {

	public Button btn_Pause;
	public Button btn_Camera;
	public Button btn_Attack;

	[SerializeField]
	private GameObject img_SniffBG;
	[SerializeField]
	private GameObject img_SniffFill;
	[SerializeField]
	private Button btn_Joystick_Transparent;
	public GameObject lbl_TimerSystem;
	public GameObject lbl_DistanceSystem;
	public EasyMobileJoystick joyStick;

	public void Freeze() {
		
		Time.timeScale = 0f;
	}

	public void UnFreeze() {
		Time.timeScale = 1f;
	}
	
	public void pauseGame(float time){
		// Each reference is checked first, so HUD elements that are unassigned or destroyed are
		// skipped.
		if(lbl_DistanceSystem){
			HideGameObject(lbl_DistanceSystem.gameObject);
		}

		if(lbl_TimerSystem){
			HideGameObject(lbl_TimerSystem.gameObject);
		}

		if(btn_Joystick_Transparent){
			HideHudOnPause(btn_Joystick_Transparent.gameObject,time);
		}
		if(btn_Pause){
			HideHudOnPause(btn_Pause.gameObject,time);
		}
		
		if(btn_Camera){
			HideHudOnPause(btn_Camera.gameObject,time);
		}
		
		if(btn_Attack){
			HideHudOnPause(btn_Attack.gameObject,time);
		}

		if(joyStick){
			HideGameObject(joyStick.gameObject);
		}
		Variables.isPaused = true;
	}

	public void resumeGame()
	{
		if(lbl_DistanceSystem){
			ShowGameObject(lbl_DistanceSystem.gameObject);
		}
		
		if(lbl_TimerSystem){
			ShowGameObject(lbl_TimerSystem.gameObject);
		}

		if(btn_Joystick_Transparent){
			// Buttons always fade back over 0.5 seconds, whatever duration the pause used.
			ShowHudOnResume(btn_Joystick_Transparent.gameObject,0.5f);
		}
		if(btn_Pause){
			ShowHudOnResume(btn_Pause.gameObject,0.5f);
		}
		
		if(btn_Camera){
			ShowHudOnResume(btn_Camera.gameObject,0.5f);
		}
		
		if(btn_Attack){
			ShowHudOnResume(btn_Attack.gameObject,0.5f);
		}

		if(joyStick){
			ShowGameObject(joyStick.gameObject);
		}

		Variables.isPaused = false;
	}

	public void ShowGameObject(GameObject go){
		go.SetActive (true);
	}

	public void HideGameObject(GameObject go){
		go.SetActive (false);
	}

	private void HideHudOnPause(GameObject hudButton,float time){
		// Passing true makes the fade ignore Time.timeScale, so it still runs after Freeze has set
		// the scale to zero. The object must have an Image; the Button check only guards the
		// interactable change.
		hudButton.GetComponent<Image>().CrossFadeAlpha(0f,time,true);		
		if(hudButton.GetComponent<Button>()){
			hudButton.GetComponent<Button>().interactable = false;
		}
	}

	private void ShowHudOnResume(GameObject hudButton,float time){
		hudButton.GetComponent<Image>().CrossFadeAlpha(1f,time,true);
		if(hudButton.GetComponent<Button>()){
			hudButton.GetComponent<Button>().interactable = true;
		}

	}
}
