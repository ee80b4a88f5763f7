/*
 * Applies rewards to the saved player data in UserPrefs: unlocking the next level of the current
 * episode through an ad or for 500 coins, granting 200 coins and switching on free mode. After an
 * unlock it refreshes the level screen that is open: the level selection buttons, or if that is
 * absent, the fail screen's next level.
 */
using UnityEngine;
using UnityEngine.UI;


public class RewardManager : SingletonForScripts<RewardManager>
{
	
	public void AdBasedUnlockLevel ()
	{
		// The episode number is 1-based, so episode 1 uses entry 0; the entry is a count of
		// unlocked levels raised by one.
		UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
		UserPrefs.Save ();
		if (GameObject.FindWithTag ("LockedLevelSkip")) {
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));
		}
		if(GameObject.FindGameObjectWithTag("LevelSelectionMenu")){
		GameObject.FindGameObjectWithTag("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
		}
		else if (GameObject.FindGameObjectWithTag("LevelFail")){
			GameObject.FindGameObjectWithTag("LevelFail").GetComponent<LevelFailListener>().NextLevel();
		}
	}
	
	public void CurrencyBasedUnlockLevel ()
	{
		// Exactly 500 coins is enough; for example, 650 coins leave 150 after SubtractCoins.
		if (UserPrefs.totalCoins >= 500) {

			GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ().InstantiateEffect ();
			
			SingeltonBase<GameManager>.Instance.SubtractCoins (500);
			
			UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
			
			GameObject.FindGameObjectWithTag ("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener> ().setLevelButtons ();

		} else {
			
			if (!GameObject.FindWithTag ("OutOfCoinsMenu")) {
				Instantiate (Resources.Load ("uGUIMenus/OutOfCoinsMenu"));
			}
			
		}

		
		// These closing steps run on both branches, so even without enough coins the data is saved
		// and the skip popup is closed.
		UserPrefs.Save ();
		if (GameObject.FindWithTag ("LockedLevelSkip")) {
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));
		}
		if(GameObject.FindGameObjectWithTag("LevelSelectionMenu")){
		GameObject.FindGameObjectWithTag("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
		}
		else if (GameObject.FindGameObjectWithTag("LevelFail")){
			GameObject.FindGameObjectWithTag("LevelFail").GetComponent<LevelFailListener>().NextLevel();
		}
	}
	
	//Financial
	public void awardCoins(){

		UserPrefs.totalCoins += 200;
		UserPrefs.Save ();
		if (GameObject.FindGameObjectWithTag ("TotalCoins")) {
			GameObject.FindGameObjectWithTag ("TotalCoins").GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
		}
		
		
	}

	public void unlockFreeMode(){
		Variables.freeModeEnabled = true;
		PlayerPrefs.SetInt ("FreeModeEnabled", 1);
		// The mode is set before SwitchNextMenu because that method advances three menus in free
		// mode.
		Variables.currentModeType = Variables.ModeType.FREEMODE;
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}
	
}
