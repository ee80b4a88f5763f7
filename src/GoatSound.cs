using UnityEngine;

public class GoatSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Checks first after 3 s and then every 5 s. The sound state only changes while the player
		// selection menu is showing.
		InvokeRepeating ("SoundPlay", 3f, 5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SoundPlay()
	{
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GOATMENU);
		}
	}
}
