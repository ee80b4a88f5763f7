/*
 * Routes the outcome of a video ad shown through UnityAdsHelper into game actions. SetListeners
 * subscribes the three static handlers to the helper's events. On finish, one of the Variables
 * source flags picks which reward to grant. On failure, a fail panel or an "ad not available"
 * popup is shown. On skip, the game returns to its previous state. Every handler ends with
 * GameManager.SetVideoAdVariables, and Awake keeps the object across scene loads.
 */
using UnityEngine;

public class UnityAdsEventListener : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Each call adds another subscription, so calling this twice would run every handler twice per
	/// ad.
	/// </summary>
	public static void SetListeners()
	{
		UnityAdsHelper.onFinished += OnAdFinished;
		UnityAdsHelper.onFailed += OnAdFailed;
		UnityAdsHelper.onSkipped += OnAdSkipped;
	}

	public static void OnAdFinished()
	{
		// The flags are tested in this order and only the first true one is acted on.
		if(Variables.isFreeModeBtnSource)
		{
			SingletonForScripts<RewardManager>.Instance.unlockFreeMode();
		}
		else if(Variables.isLevelUnlockBtnFreeSource)
		{
			SingletonForScripts<RewardManager>.Instance.AdBasedUnlockLevel();
		}
		else if(Variables.isFreeCoinsBtnSource)
		{
			SingletonForScripts<RewardManager>.Instance.awardCoins();
		}
		else if(Variables.isTextureUnlockBtnSource)
		{
			// When the selection menu is present, its tempIndex replaces selectedTextureIndex;
			// without it the previously stored index is the one unlocked.
			GameObject menu = GameObject.FindWithTag ("PlayerSelectionMenu");
			if (menu) {
				Variables.selectedTextureIndex = menu.GetComponent<PlayerChoiceHandler> ().tempIndex;
			}
			UserPrefs.playerTextures[Variables.selectedTextureIndex] = true;
			UserPrefs.Save();
			if (menu) {
				menu.GetComponent<PlayerChoiceHandler>().UpdateTextureButtons();
				menu.GetComponent<PlayerChoiceHandler>().AssignTextureAfterRewardedAd();
			}
		}
		else if(Variables.isGiftBtnSource)
		{
			SingeltonBase<EventHandler>.Instance.ApplyGift();
		}

		// Runs whichever flag was set, even when none of them was.
		SingeltonBase<GameManager>.Instance.SetVideoAdVariables();
	}

	static void OnAdFailed()
	{
		Debug.Log ("AD Failed Function");
		// A LockedLevelSkip object takes priority and shows its own fail panel.
		if (GameObject.FindWithTag ("LockedLevelSkip")) {
			GameObject.FindWithTag ("LockedLevelSkip").GetComponent<LockedLevelSkip> ().DisplayAdFailPanel ();
		} else {
			Debug.Log ("AD Not Avaliable Popup Instansiation");
			// The tag check keeps a second popup from being created while one tagged
			// AdNotAvailable is present.
			if (!GameObject.FindGameObjectWithTag ("AdNotAvailable")) {
				Instantiate (Resources.Load ("uGUIMenus/AdNotAvailable"));
			}
				
		}
		SingeltonBase<GameManager>.Instance.SetVideoAdVariables();
	}

	static void OnAdSkipped()
	{
		Debug.Log ("AD skipped");
		// Returns to the state stored before the ad, with a button click sound.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
		SingeltonBase<GameManager>.Instance.SetVideoAdVariables();
	}
}
