/*
 * Shows the selected player's coin total. It also shows either the buy panel with that player's
 * coin price or the play button, depending on whether the player is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerBuyController : MonoBehaviour {
    
	public GameObject buyPanel;
	public GameObject upgradePanel;
	public Text totalCoins;
	public Text playerUnlockText;
	public GameObject playBtn;
	public GameObject unlockAllBtn;
	[HideInInspector]
	string coinsUnlockText;
	string inAppUnlockText = "$0.99";
	// Use this for initialization
	void Start () {
		// The price is read from Constants.PLAYER_PRICES at UserPrefs.playerID, so that id must be
		// a valid index into it.
		coinsUnlockText = Constants.PLAYER_PRICES[UserPrefs.playerID].ToString();
		setBuyPanel();
		setTotalCoins();
	}
	
    public void setBuyPanel()
    {
        if (UserPrefs.playerUnlockArray[UserPrefs.playerID] == true)
        {
            // An unlocked player hides the purchase options and shows play.
            buyPanel.SetActive(false);
            playBtn.SetActive(true);
			unlockAllBtn.SetActive(false);
        }
        else {
			// The price is reread at every call, so the text follows the current
			// UserPrefs.playerID and not only the value at Start.
			coinsUnlockText = Constants.PLAYER_PRICES[UserPrefs.playerID].ToString();
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            playBtn.SetActive(false);
			unlockAllBtn.SetActive(true);
        }
        
    }
	
	public void setUpgradePanel () {
	}
	
	public void setTotalCoins()
	{
		totalCoins.text = UserPrefs.totalScore.ToString ();
	}
}
