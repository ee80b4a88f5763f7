using UnityEngine;

/// <summary>
/// Player selection menu: starts the character picker, shows the chosen player's buy state and
/// plays. Skins are PlayerChoiceHandler's buttons.
/// </summary>
public class PlayerSelectionListener : MonoBehaviour {

	public PlayerBuyController buyController;
	// The buy pop-up (BuyPopUpController, tag BuyPopup) opened from the buy panel.
	public GameObject buyPopUp;

	void Start () {
		// Taps on the characters are ignored until the picker is initialised.
		WolfSelectionScript.instance.Init ();
	}

	/// <summary>
	/// Called by WolfSelectionScript after a tap has saved the player as UserPrefs.playerID.
	/// </summary>
	public void SetStats(int playerID)
	{
		buyController.setBuyPanel ();
	}

	public void onBuyBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if (!GameObject.FindWithTag ("BuyPopup")) {
			Instantiate (buyPopUp);
		}
	}

	public void onPlayBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		// The next menu is Loading, which starts the gameplay scene.
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}
}
