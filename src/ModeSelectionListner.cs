using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: career, free mode (locked until a rewarded video or unlock all), unlock all and
/// restore.
/// </summary>
public class ModeSelectionListner : MonoBehaviour {

	public Image lockImage;
	public GameObject restoreButton;
	public GameObject purchaseButton;
	// Store id of the unlock-all package, as GameManager.PurchaseProductResult knows it.
	public string unlockAllPackage;

	void Start () {
		if (UserPrefs.survivalModeUnlocked) {
			restoreButton.SetActive (false);
			purchaseButton.SetActive (false);
		}
		lockImage.enabled = !FreeModeUnlocked ();
	}

	// Unlock all sets survivalModeUnlocked; a finished video saves FreeModeEnabled.
	bool FreeModeUnlocked()
	{
		return UserPrefs.survivalModeUnlocked || PlayerPrefs.GetInt ("FreeModeEnabled") == 1;
	}

	public void onCareerBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		Variables.currentModeType = Variables.ModeType.CAREERMODE;
		// Same fade as the back key: the menus swap under the covering image.
		SingeltonBase<MenuManager>.Instance.ImageTransition ();
		Invoke ("SwitchNextMenu", 0.5f);
	}

	void SwitchNextMenu()
	{
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}

	public void onFreeModeBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if (FreeModeUnlocked ()) {
			// In free mode SwitchNextMenu skips ahead to the loading menu.
			Variables.currentModeType = Variables.ModeType.FREEMODE;
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		} else {
			// A finished video reaches RewardManager.unlockFreeMode through UnityAdsEventListener.
			SingeltonBase<GameManager>.Instance.SetVideoAdVariables ();
			Variables.isFreeModeBtnSource = true;
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Rewarded Ad:Request");
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();
		}
	}

	public void onUnlockAllBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.PurchasePackage (unlockAllPackage);
	}

	public void onRestoreBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.Restore ();
	}
}
