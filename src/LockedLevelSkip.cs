/*
 * Handles the locked-level popup, which fades in and offers cancel, a rewarded video or a currency
 * unlock. If the ad fails, it swaps to a failure panel and back again.
 */
using UnityEngine;

public class LockedLevelSkip : MonoBehaviour
{
    [SerializeField]
	private GameObject unlockPanel;
    [SerializeField]
    private GameObject adFailPanel;
	CanvasGroup cg;
	// Use this for initialization
	void Awake () {
		MenuManager.Avaliable = true;
		cg = GetComponent<CanvasGroup> ();
		adFailPanel.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moving a fraction of the remaining gap each frame fades the panel in fast at first and
		// slowly near full opacity; at 60 fps that is about 0.07 of the gap per frame.
		cg.alpha = Mathf.Lerp (cg.alpha, 1, Time.deltaTime * 4);
	}

	public void OnBtnCancel()
	{

		// The click sound is requested first, then the sound state is reset to none before the
		// popup is destroyed.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
		MenuManager.Avaliable = true;
		Destroy (this.gameObject);
	}


	public void OnBtnWatchVideo()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		Variables.isLevelUnlockBtnFreeSource = true;
		SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();
	}

	public void OnBtnUnlockLevel()
	{
		MenuManager.Avaliable = true;
		SingletonForScripts<RewardManager>.Instance.CurrencyBasedUnlockLevel ();
	}

	public void DisplayAdFailPanel()
	{
	
		// Only one of the two panels is visible at a time; OnAdFailBtnOk reverses this swap.
		unlockPanel.SetActive (false);
		adFailPanel.SetActive (true);
	
	}

	public void OnAdFailBtnOk()
	{
		unlockPanel.SetActive (true);
		adFailPanel.SetActive (false);
	
	}
}
