/*
 * Runs the end-of-level sequence for the player. LevelComplete or LevelFail records the outcome
 * and puts the GameManager into its camera-rotation state. Update then waits a short while in that
 * state. Half a second later it switches to the matching level-complete or level-fail state with
 * its sound. Completed levels also count toward showing a rate prompt.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour {
	
	GameObject player;
	int rotationSpeed=250;
	float rotate;
	bool isRotateCamera;
	Animator anim;
	bool isCompleteRotation = false;
	bool isLevelCompletion = false;

	private enum LevelState { LEVELCOMPLETE, LEVELFAIL }

	private LevelState state;

	// Use this for initialization
	void Start () {
		anim = GameObject.FindWithTag ("Player").GetComponent<Animator> ();
		isRotateCamera=false;
		player=GameObject.FindWithTag("Player");
		// Clears the shared level-result flags so the scene starts with no outcome set.
		Variables.isLevelComplete =false;
		Variables.isLevelFail = false;
		Variables.isLevelSuccessfull = false;


	}
	
	// Update is called once per frame
	void Update () {
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState ()==GameManager.GameState.CAMERAROTATION){
			// rotate acts only as a timer here: at 250 per second it passes 20 after about 0.08
			// seconds, e.g. five frames at 60 fps.
			if(rotate<20f){
				rotate=rotate+rotationSpeed*Time.deltaTime;
			}
			else if(!isCompleteRotation)
			{
				// The flag makes the delayed call get scheduled once; without it Invoke would be
				// queued again on every frame after the timer ends.
				isCompleteRotation = true;
				Invoke("setIsLevelCompletion",0.5f);
			}

			if(isLevelCompletion)
			{
				// Cleared first so the outcome is handled in a single frame.
				isLevelCompletion = false;
				if(state == LevelState.LEVELCOMPLETE)
				{
					Variables.rateCount++;

					// On every third completed level, unless the user has already rated, the rate
					// prompt is shown and the count resets. On that frame the level-complete state
					// change below is not made.
					if(Variables.rateCount>=3 && !UserPrefs.isRatesUS)
					{
						Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
						Variables.rateCount = 0;
					}
					else{
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,GameManager.GameState.LEVELCOMPLETE);
					}


				}
				else if(state == LevelState.LEVELFAIL)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAIL,GameManager.GameState.LEVELFAIL);
				}
			}
		}
	}

	public void LevelComplete(){
		state = LevelState.LEVELCOMPLETE;
		// Completion enters camera rotation after 0.1 seconds. A failure enters it at once in
		// LevelFail and also starts the death animation.
		Invoke("setCameraRotation",0.1f);
	}

	public void LevelFail()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.CAMERAROTATION);
		anim.SetBool ("Death",true);
		state = LevelState.LEVELFAIL;
	}
	
	void setCameraRotation(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.CAMERAROTATION);
	}

	void setIsLevelCompletion(){
		isLevelCompletion = true;
		// Resets game speed to normal before the outcome state is applied.
		Time.timeScale=1;
	}

}
