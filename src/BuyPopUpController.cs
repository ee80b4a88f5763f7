/*
 * Buy popup for the currently selected player. On the yes button it plays the click sound, then
 * opens one PurchaseConfirmation prefab if total coins cover that player's price, or the
 * LevelOutOfCoins prefab if they don't. Any other button destroys the popup. purchasePackage picks
 * one of two in-app package ids by how many players are already unlocked. Start makes the canvas
 * render through the ParticleCamera.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpController : MonoBehaviour
{
	private string coinsUnlockText = string.Empty;
	private string inAppUnlockText = "0.99$";
	private bool isSourcePlayBtn;
	public Text buyText;

	#region Properties

	/// <summary>
	/// Gets or sets a value indicating whether this instance is source play button.
	/// </summary>
	/// <value><c>true</c> if this instance is source play button; otherwise, <c>false</c>.</value>
	public bool IsSourcePlayBtn {
		get{
			return this.isSourcePlayBtn;
		}
		set{
			this.isSourcePlayBtn = value;
		}
	}

	#endregion

    private Camera ParticlesCamera;
	// Use this for initialization
	void Start()
	{
        // Needs an object named ParticleCamera that has a Camera component; otherwise Find returns
        // null and this line throws.
        ParticlesCamera = GameObject.Find("ParticleCamera").GetComponent<Camera>();
        GetComponent<Canvas>().worldCamera = ParticlesCamera;
	}

	public void onBtnClick( GameObject sender )
	{
		if( sender.name.Equals( "btn_Yes" ) )
		{
			SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND );
			SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.NONE);                
			// The price is looked up by playerID, so playerID must be a valid index into
			// PLAYER_PRICES; coins exactly equal to the price are enough.
			if( UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID] )
			{
				// Skips the instantiation when an object tagged PurchaseConfirmation already
				// exists, so repeated taps don't stack confirmations.
				if( !GameObject.FindGameObjectWithTag( "PurchaseConfirmation" ) )
				{
					Instantiate( Resources.Load( "uGUIMenus/PurchaseConfirmation" ) );
				}
			}
			else
			{					
				Instantiate( Resources.Load( "uGUIMenus/LevelOutOfCoins" ) );
			}
		}
		else
		{
			// Any sender whose name is not btn_Yes closes the popup.
			destroyBuyMenu();
		}
	}

	/// <summary>
	/// Destroies the buy menu.
	/// </summary>
	private void destroyBuyMenu()
	{
		// Destroys the first object found with the BuyPopup tag, which is not necessarily this
		// object.
		Destroy( GameObject.FindWithTag( "BuyPopup" ) );
	}

	public void purchasePackage()
	{
		int count = 0;
		// Counts unlocked players, e.g. [true, false, true] gives 2 and selects the second
		// package; one or none unlocked selects the first.
		for( int i = 0; i < UserPrefs.playerUnlockArray.Length; i++ )
		{
			if( UserPrefs.playerUnlockArray[i] )
			{
				count++;
			}
		}
		if( count > 1 )
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.rage.lion.package2");
        else
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.rage.lion.package1");
    }
}
