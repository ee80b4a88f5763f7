using UnityEngine;

/// <summary>
/// Rate prompt. After a level complete it stands in for the level-complete panel, which opens
/// once the prompt is answered.
/// </summary>
public class RateUsConfirmationListener : MonoBehaviour {

	public void onRateBtnClick()
	{
		UserPrefs.isRatesUS = true;
		UserPrefs.Save ();
		Close ();
	}

	public void onLaterBtnClick()
	{
		Close ();
	}

	void Close()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		Destroy (gameObject);
		// GameOverManager leaves the game in CAMERAROTATION when it shows the prompt.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
	}
}
