/*
 * Sets MenuManager.Avaliable to true when the popup starts and again when it is closed, after
 * which the popup destroys its own object.
 */
using UnityEngine;

public class AdNotAvailableListener : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
        MenuManager.Avaliable = true;
    }

	void Update()
	{
		
	}

	public void onCloseBtnClick()
	{
		// Sets the click sound state and then NONE straight after.
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.BUTTONCLICKSOUND );
		SingeltonBase<GameManager>.Instance.ChangeState( GameManager.SoundState.NONE ); 
        MenuManager.Avaliable = true;
		Destroy( gameObject );
	}
}
