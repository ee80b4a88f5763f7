using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.UI;
/// <summary>
/// This class will contail references of all the parameters ex. scripts or gameobjects which we need to access from out script.
/// So that we can easily access that parameter from that script using this class without any refrences error.
/// </summary>
public class Refrences : SingletonForScripts<Refrences>{
	//All the other scripts which we need to access and set it in editor.
	SmoothFollow smoothFollow;
	//declare all the scene parameters here so that we can access from one place.
	public EasyMobileJoystick joystick;
	//================All the gameobject list and textview.=====================================	================//
	public GUITexture[] JoystickTextures;
	public GameObject bloodEffect;
	public CanvasGroup HudCanvas;
	public Text targetCountText;
	public Image PlayerBlood;

	public GameObject Dumpster;
	public GameObject SimplePole;
	public GameObject TrafficPole;
	public GameObject Bench;
	public GameObject[] Cars;
	public GameObject WaterTanker;
	public GameObject VLC;
	public GameObject FireHydrant;
	public GameObject Trashcan;
	public GameObject BrilaroBoard;
	public GameObject FuelMachines;
	public GameObject Fence;
	public GameObject FootballPole;
	public GameObject BasketballPole;
	public GameObject RotatingSwing;
	public GameObject KidsSwing;
	public GameObject sparksEffect;
	public GameObject simple_Explosion;

	//This is a prefab of the point bar, which is child of the gameHud canvas, this prefab is child of the healthbar
	// this prefab is used to get the targets completed by user, it is just a simple string which is always changing
	public GameObject pointsBarPrefab;
	//This is the Image which fill according to the target for that level.
	public Image pointsBarForeground;
	[HideInInspector]
	public GameObject Player;
	//PlayerController shortcut
	[HideInInspector]
	public PlayerController playerBody;
	//Level complete
	[HideInInspector]
	public bool LevelComplete;
	private int randomNumber;
	private float PointsBarFillAmountvalue;
	[HideInInspector]
	public bool CareerMode;
	private int targetCount;
	void Awake(){
		if (Variables.currentModeType.Equals (Variables.ModeType.CAREERMODE)) {
			CareerMode = true;
		} else {
			CareerMode = false;
			//googleAnalytics
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("GamePlay:FreeMode");
		}
	}
	void Start(){
		smoothFollow = GameObject.FindWithTag ("MainCamera").GetComponent<SmoothFollow> ();
		Player = GameObject.FindWithTag ("Player");
		//All scripts initializations
		playerBody = Player.GetComponent<PlayerController> ();
		// Only career mode has a target count; free mode hides the progress bar.
		if (CareerMode) {
			// Episodes are stored one-based and converted here, while levels are used as stored.
			targetCount = Constants.targetsPerLevel [UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
			pointsBarPrefab.SetActive (true);
			pointsBarForeground.fillAmount = 0;
			ShowTargetsCount ();
		} else {
			pointsBarPrefab.SetActive (false);
		}
	}
	void Update()
	{
		if (CareerMode) {
			// Eases the bar toward the target fraction rather than jumping.
			pointsBarForeground.fillAmount = Mathf.Lerp (pointsBarForeground.fillAmount, PointsBarFillAmountvalue, Time.deltaTime * 2f);
		}
	}
	public void ShowHudAndControls(bool value, float alpha)
	{
		SingletonForScripts<FadeInOut>.Instance.CrossFade (SingeltonBase<EventHandler>.Instance.Text, SingeltonBase<EventHandler>.Instance.Images, alpha, 1f);
		EnableJoystick (value);
	}
	void EnableJoystick (bool value){
		foreach (GUITexture texture in JoystickTextures) {
			texture.enabled = value;
		}
		joystick.enabled = value;
	}
	/// <summary>
	/// The passed array is ignored and replaced; callers must use the returned value.
	/// </summary>
	public Transform[] GetPoints(Transform Parent,Transform[] childs){
		//Getting Gameobject childs
		childs = new Transform[Parent.childCount];

		for (int i = 0; i < Parent.childCount; i++) {
			childs[i]= Parent.GetChild (i);
		}

		return childs;

	}
	public GameObject[] GetPoints(GameObject Parent,GameObject[] childs){
		//Getting Gameobject childs
		childs = new GameObject[Parent.transform.childCount];
		for (int i = 0; i < Parent.transform.childCount; i++) {
			childs[i]= Parent.transform.GetChild (i).gameObject; 
		}

		return childs;

	}
	public IEnumerator CalculatingValues(Text textLabel,int targetCoins,float time,int targetDivisorMultipler,string description){
		// Counts up in steps of targetDivisorMultipler; for 100 coins with step 10 it shows 0, 10
		// … 100 over 11 waits.
		for (int i = 0; i <= targetCoins/targetDivisorMultipler; i++) {
			yield return new WaitForSeconds (time);
			textLabel.text = description + i * targetDivisorMultipler;
		}
	}

	//This is function is updating the targets while in game.
	public void ShowTargetsCount(){
		targetCountText.text = Variables.currentMissionCount + "/" + targetCount;
		// A targetCount of zero gives infinity or NaN here.
		PointsBarFillAmountvalue = (float)Variables.currentMissionCount / targetCount;
		// Display is clamped to the target while the bar fraction may exceed 1.
		if (Variables.currentMissionCount > targetCount) {
			targetCountText.text = targetCount + "/" + targetCount;
		}
	}
	public void LevelCompleteCheckUp(int hitPoints)
	{
		if (!CareerMode) {
			return;
		}
		Variables.currentMissionCount += hitPoints;
		ShowTargetsCount ();

		// Can fire again on every later hit once the target is reached, restarting the completion
		// coroutine.
		if (Variables.currentMissionCount >= targetCount) {
			if (SingeltonBase<EventHandler>.Instance.carToDrive) {
				// High drag stops the driven car before the reference is cleared below.
				SingeltonBase<EventHandler>.Instance.carToDrive.GetComponent<Rigidbody> ().drag = 100f;
			}
			SingeltonBase<EventHandler>.Instance.carExitButton.SetActive (false);
			playerBody.x = 0f;
			playerBody.y = 0f;
			StartCoroutine (LevelCompleted ());
			SingeltonBase<EventHandler>.Instance.carToDrive = null;
			SingeltonBase<SoundManager> .Instance.StopPlayingVehicleSource ();
		}

	}
	//At level complete.
	IEnumerator LevelCompleted(){
		// Flags are set immediately and again after the delay so that code reacting during the
		// wait still sees the level as finished.
		SingeltonBase<SoundManager>.Instance.stopRunSound ();
		Variables.isLevelComplete = true;
		MenuManager.Avaliable = false;
		yield return new WaitForSeconds (1f);
		LevelComplete = true;
		SingeltonBase<SoundManager>.Instance.stopRunSound ();
		Variables.isLevelComplete = true;
		MenuManager.Avaliable = false;
		ShowHudAndControls (false, 0f);
		Invoke ("LevelCompleteScenrio", 1f);
	}
	void LevelCompleteScenrio(){
		smoothFollow.enabled = false;
		LevelCompleteMenu ();

	}

	void LevelCompleteMenu(){
		GameObject.FindWithTag ("Manager").GetComponent<GameOverManager> ().LevelComplete ();
	}
	public IEnumerator RepositioningOfObjects(Vector3 position,Quaternion rotation,GameObject objectToInstantiate, Variables.GameObjectType type){
		// Respawns a destroyed object after 61 seconds; the type argument is not used.
		yield return new WaitForSeconds (61f);
		Instantiate (objectToInstantiate, position, rotation);

	}
	public void DestroyObjectTextAndAnimation(string line)
	{
		// About one time in four a text line is shown; otherwise a random alert image plays.
		randomNumber = Random.Range (0, 4);
		if (Variables.effectAnimationCompleted) {
			if (randomNumber == 0) {
				SingeltonBase<EventHandler>.Instance.destroyObjectText.text = line;
				SingeltonBase<EventHandler>.Instance.destroyObjectText.GetComponent<Animator> ().SetTrigger ("PlayAnim");
				Invoke ("emptyDestroyObjectText", 2.5f);
			} else {
				// Blocks further alerts until this image's alert ends; text lines do not set it.
				Variables.effectAnimationCompleted = false;
				randomNumber = Random.Range (0, SingeltonBase<EventHandler>.Instance.alertImages.Length);
				SingeltonBase<EventHandler>.Instance.alertImages [randomNumber].SetActive (true);
				SingeltonBase<EventHandler>.Instance.alertImagesParent.GetComponent<Animator> ().SetTrigger ("Explode");
				StartCoroutine (disableAlertImage (randomNumber));
			}
		}
	}
	IEnumerator disableAlertImage(int index)
	{
		// Wait roughly matches the Explode animation length.
		yield return new WaitForSeconds (0.917f);
		SingeltonBase<EventHandler>.Instance.alertImages [index].SetActive (false);
		Variables.effectAnimationCompleted = true;
	}
	void emptyDestroyObjectText()
	{
		SingeltonBase<EventHandler>.Instance.destroyObjectText.text = string.Empty;
	}
	public IEnumerator CancalConstantForce(Collision collide)
	{
		// Stops the push after 0.3 s and the spin 0.5 s later; both components must exist on the
		// hit object.
		yield return new WaitForSeconds (0.3f);
		collide.gameObject.GetComponent<ConstantForce> ().force = Vector3.zero;
		yield return new WaitForSeconds (0.5f);
		collide.gameObject.GetComponent<RotateObject> ().enabled = false;
	}
	public IEnumerator CancalConstantForce(Collider collide)
	{
		yield return new WaitForSeconds (0.3f);
		collide.gameObject.GetComponent<ConstantForce> ().force = Vector3.zero;
		yield return new WaitForSeconds (0.5f);
		collide.gameObject.GetComponent<RotateObject> ().enabled = false;
	}
	public IEnumerator RepositioningMovingCars(Collision collide)
	{
		// After a minute the car is restored and put back at its starting path point; this
		// Collision overload leaves isDead unchanged, unlike the Collider one.
		yield return new WaitForSeconds (60f);
		collide.gameObject.tag = "MovingCar";

		collide.gameObject.GetComponent<MeshRenderer> ().material.color = Color.white;
		collide.transform.rotation = Quaternion.identity;
		CarControllerCartoon script = collide.gameObject.GetComponent<CarControllerCartoon> ();
		script.pathIndex = script.saveStartIndex;
		script.transform.position = script.path [script.pathIndex].position;
		script.enabled = true;
	}
	public IEnumerator RepositioningMovingCars(Collider collide)
	{
		yield return new WaitForSeconds (60f);
		collide.gameObject.tag = "MovingCar";

		collide.gameObject.GetComponent<MeshRenderer> ().material.color = Color.white;
		collide.transform.rotation = Quaternion.identity;
		CarControllerCartoon script = collide.gameObject.GetComponent<CarControllerCartoon> ();
		script.pathIndex = script.saveStartIndex;
		script.transform.position = script.path [script.pathIndex].position;
		script.enabled = true;
		collide.gameObject.GetComponent<CarControllerCartoon>().isDead = false;
	}
}
