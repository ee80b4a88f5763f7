using UnityEngine;

/// <summary>
/// Confirms buying the selected player with coins (BuyPopUpController opens it once the coins
/// suffice): takes the price, unlocks and saves the player and shows Play in place of the buy panel.
/// </summary>
public class PurchaseConfirmationListener : MonoBehaviour {

	public void onConfirmBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		UserPrefs.playerUnlockArray [UserPrefs.playerID] = true;
		// Saves the unlock with the coins.
		SingeltonBase<GameManager>.Instance.SubtractCoins (Constants.PLAYER_PRICES [UserPrefs.playerID]);
		GameObject.FindWithTag ("PlayerSelectionMenu").GetComponent<PlayerBuyController> ().setBuyPanel ();
		Destroy (GameObject.FindWithTag ("BuyPopup"));
		Destroy (gameObject);
	}

	public void onCancelBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		Destroy (gameObject);
	}
}
