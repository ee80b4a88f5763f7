using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Career level selection: open levels show their stars, locked ones their lock. Tapping an open
/// level opens the mission briefing, a locked one the LockedLevelSkip popup.
/// </summary>
public class LevelSelectionMenuListener : MonoBehaviour {

	public Image glowImage;
	// One entry per level, in level order.
	public Image[] lockImages;
	public Image[] starImages;
	// The mission briefing (LevelObjectiveListener).
	public GameObject levelObjective;

	void Start () {
		setLevelButtons ();
	}

	public void setLevelButtons()
	{
		// Levels below the episode's unlock count are open; stars fill a third per star.
		for (int i = 0; i < lockImages.Length; i++) {
			lockImages [i].enabled = i >= UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1];
			starImages [i].fillAmount = UserPrefs.LevelsStars [i] / 3f;
		}
	}

	public void onLevelBtnClick(int level)
	{
		// Cleared while the briefing is open.
		if (!MenuManager.Avaliable)
			return;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if (level < UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]) {
			UserPrefs.currentLevel = level;
			SingeltonBase<GameManager>.Instance.setMissionType ();
			glowImage.enabled = true;
			GameObject briefing = Instantiate (levelObjective);
			briefing.GetComponent<LevelObjectiveListener> ().MissionText.text = Constants.LEVEL_DESCRIPTION [level];
		} else if (!GameObject.FindGameObjectWithTag ("LockedLevelSkip")) {
			// The back key closes the popup in this state and returns to the state before it; the
			// popup's own buttons leave the state, so a second popup keeps the first one's state before.
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.LOCKEDLEVELUNLOCK)
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOCKEDLEVELUNLOCK);
			Instantiate (Resources.Load ("uGUIMenus/LockedLevelSkip"));
		}
	}
}
