/*
 * Drives a player character through Unity physics callbacks. Each FixedUpdate reads the joystick
 * into x and y, then moves the rigidbody, turns the transform and lifts the jump collider, but
 * only while the animator is not in a hit state. Collisions and triggers set the shared mode flags
 * (isControl, slide, trampolineMode, buildingJump, playerThrown, missile, isClimbing, isOnWater),
 * and these flags decide which branch the next FixedUpdate takes. OnCollisionEnter matches the
 * other object's tag, then plays sounds, spawns effects, knocks props loose, awards XP, quests and
 * level progress, and schedules the prop's repositioning. Jumping is flagged by the two public
 * JumpAnimatorBehaviour methods, and PlayerJump only moves the collider between their calls.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Refreshed from animator layer 0 on every call to checkToNavigatePlayer and read only there.
	/// </summary>
	private AnimatorStateInfo currentAnimatorState;
	private EasyMobileJoystick joystick;
	/// <summary>
	/// Speed in units per second at which the collider center moves toward its jump target.
	/// </summary>
	private float colliderMovementFactor;
	/// <summary>
	/// colliderTimer counts down from colliderTimerValue during a jump; when it runs out, the
	/// collider target switches from raised to resting.
	/// </summary>
	private float colliderTimer, colliderTimerValue;
	/// <summary>
	/// colliderMinCenter is the BoxCollider center captured at Start; colliderMaxCenter keeps its x
	/// and z but uses y 2.0; collderTargetCenter holds whichever of the two the collider is heading
	/// for.
	/// </summary>
	private Vector3 colliderMinCenter, colliderMaxCenter,collderTargetCenter;


	[HideInInspector]
	public Rigidbody playerRigidbody;
	[HideInInspector]
	public BoxCollider playerCollider;
	[HideInInspector]
	public Animator playerAnimator;
	[HideInInspector]
	public float trampolineForceFactor;
	[HideInInspector]
	public bool trampolineMode;
	private bool isJumping,isClimbing;
	[HideInInspector]
	public bool isControl, playerThrown;
	[HideInInspector]
	public float x, y;
	[HideInInspector]
	public bool jetPack, missile;
	private int carHitCount;
    [HideInInspector]
    public bool jetpackOverForSound;
	private int randomNumber;
    public GameObject Goat_Ragdoll;

    /// <summary>
    /// Animator state names that block movement in checkToNavigatePlayer. The first four match the
    /// triggers fired by PlayerCollisionAnimation.
    /// </summary>
    private string SimpleHit = "SimpleHit",
        StraightHit = "StraightHit",
        RollUpHit = "RollUpHit",
        VehicleHit = "VehicleHit",
        NewRollup = "NewRollup";

	/// <summary>
	/// Scratch reference used only by the Fuel_Machine branch.
	/// </summary>
	private Rigidbody tempRigidbody;
    public ParticleSystem waterEffect;

    //building jump

    private bool buildingJump;
	/// <summary>
	/// Limits the Trampoline_Down trigger to one firing per exit through a BuildingExitTrigger.
	/// </summary>
	private bool justOnceBuildingJump;

	//water

	private bool isOnWater;

	//Slide

	private bool slide;
    /// <summary>
    /// 12 on land and 2 in water; every collision sets it to one of these two values.
    /// </summary>
    public float translateSpeed=12.0f;

	

	/// <summary>
	/// Disabled while either joystick axis is nonzero, and enabled again when both are zero.
	/// </summary>
	private TouchCamera touchCamera;


	private ShakeCamera  shakeCamera ;

	/// <summary>
	/// Waypoints read in Start from the children of the object named slidePathParentName. Slide
	/// walks them through the index slideIndex.
	/// </summary>
	private Transform[] slidePath;

	/// <summary>
	/// Passed to GameObject.Find in Start. If no object has this name, Find returns null and the
	/// .transform access throws.
	/// </summary>
	public string slidePathParentName;

	/// <summary>
	/// Index into slidePath, set back to the first point as each slide begins.
	/// </summary>
	private int slideIndex;

	/// <summary>
	/// hit and ray are shared scratch values for the trampoline and building raycasts, and each is
	/// rebuilt before use.
	/// </summary>
	private RaycastHit hit;

	private Ray ray;

	/// <summary>
	/// distance is this step's drop to the surface below; compareDistance is the previous step's
	/// drop, so comparing the two tells rising from falling.
	/// </summary>
	private float distance, compareDistance;

	/// <summary>
	/// Scratch values for Slide's steering toward the next waypoint.
	/// </summary>
	private Vector3 DifferenceResult;
	Quaternion LookTowardNextPoint;

	/// <summary>
	/// Fetches the components before any Start runs and switches the game state to gameplay.
	/// </summary>
	void Awake(){
		playerRigidbody = gameObject.GetComponent<Rigidbody> ();
		playerAnimator = gameObject.GetComponent <Animator> ();
		playerCollider = gameObject.GetComponent <BoxCollider> ();
		GameManager.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
	}

	// Use this for initialization
	void Start () {

		compareDistance = distance = 0.0f;

		Variables.effectAnimationCompleted = false;
		 
		justOnceBuildingJump = false;

		trampolineMode = false;
	
		buildingJump = false;

		playerThrown  = false;

		isClimbing = false;
		isJumping = false;

		isOnWater = false;
		isControl = true;

		slide = false;
		x = y = 0.0f;

		// Builds the waypoint array that Slide walks.
		slidePath = Refrences.Instance.GetPoints (GameObject.Find (slidePathParentName).transform,slidePath);

		trampolineForceFactor = 2.0f;

		// Example: at 6 units per second for at most 0.6 s, the center can travel 3.6 units;
		// MoveTowards stops at the target, so going from y 0.5 to 2.0 takes 0.25 s.
		colliderMovementFactor = 6.0f;
		colliderTimerValue = 0.6f;
		colliderTimer = colliderTimerValue;

		colliderMinCenter = playerCollider.center;
		colliderMaxCenter = new Vector3 (playerCollider.center.x,2.0f,playerCollider.center.z);
		collderTargetCenter = colliderMaxCenter;
			
		// Needs an object tagged Joystick that carries an EasyMobileJoystick, otherwise this line
		// throws.
		joystick = GameObject.FindGameObjectWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
		touchCamera = Camera.main.GetComponent<TouchCamera> ();

		SoundManager.Instance.RunSound ();

	}

	/// <summary>
	/// Once the level is complete, the axes are zeroed and the run blend is set to 0, so the player
	/// stops. Under control, movement runs only outside hit states, and rotation and jump run only
	/// when not climbing. The trampoline and building checks run even during hit states, and the
	/// water blend runs on every step.
	/// </summary>
	void FixedUpdate(){

		if(Refrences.Instance.LevelComplete){

			x = y = 0.0f;

			playerAnimator.SetFloat ("JoystickFactor", 0);

		}else{
		
			if (isControl) {
				
				PlayerInput ();

				if (checkToNavigatePlayer ()) {
				
					NavigatePlayer ();

					if(!isClimbing){
					
						RotatePlayer ();
						PlayerJump ();
					}

				} else {

					// A hit state skips NavigatePlayer, which owns RunSoundSystem, so the run
					// sound is stopped here instead.
					SoundManager.Instance.stopRunSound ();

				}

				TrampolineCheckup ();
				BuildingJump ();

			} else if (slide) {
			
				Slide ();

			}
		}
		GroundWaterTransition ();

	}

	/// <summary>
	/// The animator receives the raw y before NavigatePlayer may clamp it for climbing.
	/// </summary>
	void PlayerInput(){

		MobileDeviceInput ();
		
		playerAnimator.SetFloat ("JoystickFactor", y);

		//Touch Camera Check

		if (y != 0.0f || x != 0.0f) {
			
			touchCamera.enabled = false;
		} else {
			
			touchCamera.enabled = true;
		}

	
	}

	/// <summary>
	/// Keyboard path: axes from the Horizontal and Vertical inputs, RightShift attacks, Space
	/// jumps.
	/// </summary>
	void PCInput(){

		x = Input.GetAxis ("Horizontal");
		y = Input.GetAxis ("Vertical");


		if (Input.GetKeyDown (KeyCode.RightShift)) {
			AttackFunction ();
		}
		if (Input.GetKeyDown (KeyCode.Space)) {

			JumpFunction();
		}

	}

	void MobileDeviceInput(){
		
		x = joystick.position.x * 1.0f;
		y = joystick.position.y;
		
	}


	/// <summary>
	/// Dead zone: a y between -0.7 and 0.1 moves nothing. Backward movement needs a firm pull below
	/// -0.7.
	/// </summary>
	void NavigatePlayer(){

		RunSoundSystem ();

		if (y > 0.1f) {
			if(isClimbing){
				// Climbing overwrites y with ±0.3, so climb speed is 0.3 × 12 = 3.6 units per
				// second whatever the stick position.
				y=0.3f; 
				UpwardMovement();
			}else{
				ForwardMovement ();
			}

		} else if(y<-0.7f) {
			if(isClimbing){
				y=-0.3f;
			DownwardMovement();
			}else{
				BackwardMovement ();
			}
		}


	}

	//Checking the animation-state because when the player is being hit, it should not be move

	bool checkToNavigatePlayer(){
	
		currentAnimatorState = playerAnimator.GetCurrentAnimatorStateInfo (0);
		if (currentAnimatorState.IsName (SimpleHit)
			|| currentAnimatorState.IsName (StraightHit)
			|| currentAnimatorState.IsName (RollUpHit)
			|| currentAnimatorState.IsName (VehicleHit)
			|| currentAnimatorState.IsName (NewRollup)) {
			return false;
		} else {
			return true;
		}
	
	}
	/// <summary>
	/// At full stick (y 1) this is 12 units per second on land and 2 in water.
	/// </summary>
	void ForwardMovement(){

		playerRigidbody.MovePosition (transform.position + transform.forward * Time.deltaTime *y*translateSpeed);

	}
	void UpwardMovement(){
		
		playerRigidbody.MovePosition (transform.position + transform.up * Time.deltaTime *y*translateSpeed);
		
	}

	void BackwardMovement(){
		
		// Uses a fixed 3.0 instead of translateSpeed, so backing up at y -1 is 3 units per second
		// on land and in water alike; the negative y turns the motion backward.
		playerRigidbody.MovePosition (transform.position + transform.forward * Time.deltaTime *y*3.0f);
		
	}

	void DownwardMovement(){
		
		// y is negative here, so the player moves down along transform.up.
		playerRigidbody.MovePosition (transform.position + transform.up * Time.deltaTime *y*translateSpeed);
		
	}

	void RotatePlayer(){

		// x is applied per fixed step; with a 0.02 s step, x 1 turns 50 degrees per second.
		transform.Rotate (0.0f, x, 0.0f);
	}

	void RunSoundSystem(){

		// The 0.2 threshold is above the 0.1 movement threshold, so y between 0.1 and 0.2 moves
		// the player without the run sound.
		if (y > 0.2f && checkToNavigatePlayer() && !jetpackOverForSound)
			SoundManager.Instance.playRunSound ();
		 else
			SoundManager.Instance.stopRunSound ();


	}

	/// <summary>
	/// Gravity comes back only once the collider center has returned to its resting height.
	/// </summary>
	void PlayerJump(){

		if (isJumping) {
		
			PlayerColliderPositionOnJump ();
		
		}

		// Approximately works here because MoveTowards lands exactly on its target.
		if (Mathf.Approximately(playerCollider.center.y, colliderMinCenter.y)) {
			
			if(!isClimbing){	
				playerRigidbody.useGravity = true;
			}

		}
	
	}

	/// <summary>
	/// For the first 0.6 s the center rises toward colliderMaxCenter. Then the timer resets to 0.6
	/// and the target becomes colliderMinCenter, so the following steps bring it back down.
	/// </summary>
	void PlayerColliderPositionOnJump(){

		colliderTimer -= Time.deltaTime;

		if (colliderTimer > 0.0f) {
		
			playerCollider.center = Vector3.MoveTowards (playerCollider.center, collderTargetCenter, Time.deltaTime * colliderMovementFactor);
		
		} else {
			colliderTimer = colliderTimerValue;
			collderTargetCenter = colliderMinCenter;
		}
	
	}

	#region Collision Things

	/// <summary>
	/// Example: drops of 3.0 then 3.4 set Trampoline_Up true; 3.4 then 3.1 set it false. The first
	/// check after a reset compares against 0, so any hit reads as rising.
	/// </summary>
	void TrampolineCheckup(){

		if (trampolineMode) {
		
			ray.origin = transform.position;
			ray.direction = -transform.up;

			if (Physics.Raycast (ray, out hit)) {
			

				distance = Vector3.Distance (transform.position, hit.point);

				if(distance  >compareDistance){
				
					playerAnimator.SetBool ("Trampoline_Up", true);

				}else{
				
					playerAnimator.SetBool ("Trampoline_Up", false);

				}
				// Saved for comparison on the next physics step.
				compareDistance = distance;
			}


		}


	}


	/// <summary>
	/// Casts down from one unit ahead of the player. When the first thing below is tagged ground,
	/// it fires Trampoline_Down once.
	/// </summary>
	void BuildingJump(){

		if (buildingJump) {
		
			ray.origin = transform.position+transform.forward;
			ray.direction = -transform.up;

			if (Physics.Raycast (ray, out hit)) {

				if (hit.transform.CompareTag ("ground") ) {
				
					if (!justOnceBuildingJump) {
						playerAnimator.SetTrigger ("Trampoline_Down");
						justOnceBuildingJump = true;
					}
				}

			}


		}

	}

	/// <summary>
	/// Advances to the next waypoint within 2 units. Control returns on reaching the second-to-last
	/// index, so the final point is only steered at, never reached. A path of one point makes
	/// slideIndex run past the end and index out of range.
	/// </summary>
	void Slide(){

		// A waypoint counts as reached within 2 units.
		if (Vector3.Distance (transform.position, slidePath [slideIndex].position) < 2.0f) {
		
				slideIndex++;

				if(slideIndex >=slidePath.Length-1)
				{
				      slide = false;  
				      isControl = true;
				}

		}

        DifferenceResult = slidePath [slideIndex].position - transform.position;
        LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
        // Zeroing x and z leaves only y and w, a rotation about the vertical axis; Quaternion.Lerp
        // normalizes the result.
        LookTowardNextPoint.x = 0;
        LookTowardNextPoint.z = 0;
        // With a 0.02 s step, each step closes 4% of the remaining turn.
        transform.rotation = Quaternion.Lerp(transform.rotation, LookTowardNextPoint, 2 * Time.fixedDeltaTime);
		// Moves 4 units per second along the current facing, so the player trails the path while
		// it turns.
		playerRigidbody.MovePosition (transform.position + transform.forward *4.0f* Time.deltaTime);

	}

	//Different States for ground and water

	void GroundWaterTransition(){

		// The Water parameter closes 2 × deltaTime of its gap each step; with a 0.02 s step that
		// is 4%, about halfway after 17 steps (0.34 s).
		if (isOnWater) {
			
			playerAnimator.SetFloat ("Water", Mathf.Lerp (playerAnimator.GetFloat ("Water"), 1.0f, Time.deltaTime * 2));

		} else {
			
			playerAnimator.SetFloat ("Water", Mathf.Lerp (playerAnimator.GetFloat ("Water"), 0.0f, Time.deltaTime * 2));
		}
	
	}

    #endregion
    /// <summary>
    /// Uses the y from the last fixed step: above 0.4 gives a running attack, otherwise a standing
    /// one.
    /// </summary>
    public void AttackFunction(){

		if (y > 0.4f) {
			
				playerAnimator.SetTrigger ("RunningAttack");
				return;
		}

		playerAnimator.SetTrigger ("Attack");

	}

     

    /// <summary>
    /// Only fires the trigger; the physics changes come through JumpAnimatorBehaviourOnStateEnter.
    /// </summary>
    public void JumpFunction(){

		playerAnimator.SetTrigger ("Jump");
	}


	/// <summary>
	/// Turns gravity off and starts the collider on its way up with a full timer.
	/// </summary>
	public void JumpAnimatorBehaviourOnStateEnter(){
		
		isJumping = true;
		playerRigidbody.useGravity = false;
		colliderTimer = colliderTimerValue;
		collderTargetCenter = colliderMaxCenter;


	}

	/// <summary>
	/// Gravity is not restored here; PlayerJump does that once the collider is back at rest.
	/// </summary>
	public void JumpAnimatorBehaviourOnStateExit(){

		isJumping = false;

	}
		
	/// <summary>
	/// Works in stages on every contact: booster endings (thrown, jetpack, missile), then
	/// trampoline and building exits, then at most one tag branch, then the water or ground switch.
	/// The ground switch runs for every non-water contact, including props.
	/// </summary>
	void OnCollisionEnter(Collision collide){
	    
		// The prop's pose is taken at contact and passed to RepositioningOfObjects.
		Vector3 objectPosition = collide.transform.position;

		Quaternion objectRotation = collide.transform.rotation;
	
		if (playerThrown) {
			// A downward impulse of 10 when a throw ends.
			playerRigidbody.AddForce(-this.transform.up * 10, ForceMode.Impulse);
			isControl = true;
			playerThrown = false;
			QuestSystem.Instance.CheckQuest ("Catapult");
            playerAnimator.SetBool("LoopableRoolup", false);
            EventHandler.Instance.boosterActive = false;
			Refrences.Instance.LevelCompleteCheckUp (Constants.Rewards.catapult);
			EventHandler.Instance.TargetLeftTextVariations ();
		}

		if (EventHandler.Instance.jetPackOver) {
            
            jetpackOverForSound = false;
            // Cleared here so a jetpack ending is handled only once.
            EventHandler.Instance.jetPackOver = false;
            playerAnimator.SetBool("LoopableRoolup", false);
            QuestSystem.Instance.CheckQuest("Jetpack");
            SoundManager.Instance.StopPlayingVehicleSource ();
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.jetpack);
            EventHandler.Instance.TargetLeftTextVariations();
        }


		if (missile) {
		
			isControl = true;
			missile = false;
			// Restores the jump and attack buttons and hides the missile UI.
			EventHandler.Instance.JumpButton.SetActive (true);
			EventHandler.Instance.AttackButton.SetActive (true);
			EventHandler.Instance.Missile.SetActive (false);
            EventHandler.Instance.boosterActive = false;
            QuestSystem.Instance.CheckQuest ("Missile");
			GameManager.Instance.ChangeState (GameManager.SoundState.EXPLOSION);
			Instantiate(Refrences.Instance.simple_Explosion, collide.gameObject.transform.position, Quaternion.identity);
			PlayerCollisionAnimation ();
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.rocket);
            EventHandler.Instance.TargetLeftTextVariations ();
        }

		// Landing on a Trampoline keeps trampoline mode; touching anything else ends it and scores
		// the trampoline reward.
		if (! collide.gameObject.CompareTag ("Trampoline")) {
			trampolineForceFactor = 2.0f;

			if (trampolineMode) {

			
				trampolineMode = false;
				compareDistance = 0.0f;
				PlayerCollisionAnimation ();
				Refrences.Instance.LevelCompleteCheckUp (Constants.Rewards.trampoline);
			}


		}


		// Building mode ends with a hit animation on a non-Building contact, and ends silently on
		// a Building contact.
		if (!collide.gameObject.CompareTag ("Building") ) {

			if (buildingJump) {
				
				buildingJump = false;
				PlayerCollisionAnimation ();
			}

		} 

		// Building is checked first, so a Building contact never reaches the prop branches.
		if (collide.gameObject.CompareTag ("Building")) {

			buildingJump = false;

		}

        else if (collide.gameObject.CompareTag("Fence")) {
                       
            GameManager.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            AddRigidbody(collide);
            Refrences.Instance.DestroyObjectTextAndAnimation("边界妥协");
            // Props are untagged after a hit so a second contact does not score again.
            collide.gameObject.tag = "Untagged";
            EventHandler.Instance.XpBarReward (Constants.Rewards.fence);
            QuestSystem.Instance.CheckQuest ("Fence");
			SparksEffect (collide);
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.fence);
        }
		else if (collide.gameObject.CompareTag ("Container")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			EventHandler.Instance.XpBarReward (Constants.Rewards.container);
			collide.gameObject.GetComponent<Rigidbody>().AddForce(this.transform.forward*2, ForceMode.Impulse);
			collide.gameObject.tag = "Untagged";
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
        }
		else if (collide.gameObject.CompareTag ("HumanAI") && y > 0.3f) {
			collide.gameObject.GetComponent <HumanAI> ().ToggleRagdoll ();
			EventHandler.Instance.XpBarReward (Constants.Rewards.humans);
			playerAnimator.SetTrigger ("RunningAttack");
			QuestSystem.Instance.CheckQuest ("Human");   
            Refrences.Instance.DestroyObjectTextAndAnimation("推倒人类");
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.humans);
            EventHandler.Instance.TargetLeftTextVariations ();
        }
		else if (collide.gameObject.CompareTag ("Pole")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody(collide);
			playerAnimator.SetTrigger ("RunningAttack");
			collide.gameObject.tag = "Untagged";
			SparksEffect (collide);
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.fence);

            // The return ends the method here, so the water and ground block below does not run
            // for signal poles.
            if (collide.gameObject.name.Contains ("Signal")) {
				Refrences.Instance.DestroyObjectTextAndAnimation ("交通干扰");
				QuestSystem.Instance.CheckQuest ("TrafficPoles");
				EventHandler.Instance.XpBarReward (Constants.Rewards.trafficPole);
				StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.TrafficPole,Variables.GameObjectType.nonMoveableObjects));
				return;
			} 

			// Any pole whose name lacks Signal counts as a simple pole.
			Refrences.Instance.DestroyObjectTextAndAnimation ("为什么路灯杆?");
			QuestSystem.Instance.CheckQuest ("SimplePole");
			EventHandler.Instance.XpBarReward (Constants.Rewards.simplePole);

			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.SimplePole,Variables.GameObjectType.nonMoveableObjects));
		}
		else if (collide.gameObject.CompareTag ("BowlingPin")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			collide.gameObject.tag = "Untagged";
			collide.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			QuestSystem.Instance.CheckQuest ("BowlingPin");
			Refrences.Instance.DestroyObjectTextAndAnimation ("是啊!保龄球");
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.bolwingPin);
            SparksEffect (collide);
		}
		else if (collide.gameObject.CompareTag ("VLC")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			Refrences.Instance.DestroyObjectTextAndAnimation ("Follow Traffic Rules");
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.VLC,Variables.GameObjectType.nonMoveableObjects));
			QuestSystem.Instance.CheckQuest ("TrafficCone");
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
        }
		else if (collide.gameObject.CompareTag ("FireHydrant")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			Refrences.Instance.DestroyObjectTextAndAnimation ("水浪费?为什么");
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.FireHydrant,Variables.GameObjectType.nonMoveableObjects));	
			QuestSystem.Instance.CheckQuest ("Hydrant"); 
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
        }
        else if (collide.gameObject.CompareTag ("Dumpster")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.Dumpster,Variables.GameObjectType.nonMoveableObjects));		
			playerAnimator.SetTrigger ("RunningAttack");
			QuestSystem.Instance.CheckQuest ("Dumpster"); 
			Refrences.Instance.DestroyObjectTextAndAnimation ("需要新的垃圾站"); 
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
        }
		else if (collide.gameObject.CompareTag ("Bench")) {

            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			QuestSystem.Instance.CheckQuest ("Bench"); 
			Refrences.Instance.DestroyObjectTextAndAnimation ("没有坐的地方");
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.Bench,Variables.GameObjectType.nonMoveableObjects));	

        }
        
		else if (collide.gameObject.CompareTag ("Trashcan")) {

            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.Trashcan,Variables.GameObjectType.nonMoveableObjects));	
			QuestSystem.Instance.CheckQuest ("Trashcan"); 
			Refrences.Instance.DestroyObjectTextAndAnimation ("垃圾桶");
		}
        
        else if (collide.gameObject.CompareTag("Ball")) {

            GameManager.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.GetComponent<Rigidbody>().AddForce(this.transform.forward * 2, ForceMode.Impulse);

        }
		else if (collide.gameObject.CompareTag ("BrilaroBoard")) {

            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			Refrences.Instance.DestroyObjectTextAndAnimation ("广告牌被摧毁");
			QuestSystem.Instance.CheckQuest ("BillBoard");
			collide.gameObject.tag = "Untagged";
			EventHandler.Instance.XpBarReward (Constants.Rewards.smallProps);
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.BrilaroBoard,Variables.GameObjectType.nonMoveableObjects));	

        }
		else if(collide.gameObject.CompareTag("Goal")){

            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            GameManager.Instance.ChangeState(GameManager.SoundState.HITSOUND);
            collide.gameObject.tag = "Untagged";
			EventHandler.Instance.XpBarReward (Constants.Rewards.goals); 
			SparksEffect (collide);
			// A name containing Football uses the football prefab; every other Goal counts as
			// basketball.
			if(collide.gameObject.name.Contains("Football")){
				StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.FootballPole,Variables.GameObjectType.nonMoveableObjects)); 
				QuestSystem.Instance.CheckQuest ("Football");
				Refrences.Instance.DestroyObjectTextAndAnimation ("足球极破碎");
			}else{	
				StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.BasketballPole,Variables.GameObjectType.nonMoveableObjects));
				QuestSystem.Instance.CheckQuest ("Basketball");
				Refrences.Instance.DestroyObjectTextAndAnimation ("篮球杆消失了");
			}
		}
		else if(collide.gameObject.CompareTag("Fuel_Machine")){
			GameManager.Instance.ChangeState (GameManager.SoundState.EXPLOSION);
			PlayerCollisionAnimation ();
			AddRigidbody (collide);
			QuestSystem.Instance.CheckQuest ("GasStation"); 
			Refrences.Instance.DestroyObjectTextAndAnimation ("燃油泵毁了"); EventHandler.Instance.XpBarReward (Constants.Rewards.fuel_machine);
			// Blackens the pump, spawns an explosion, gives it a tiny push and destroys it after
			// 60 s while a replacement is scheduled.
			collide.gameObject.GetComponent <MeshRenderer> ().material.color = Color.black;
			Instantiate(Refrences.Instance.simple_Explosion, collide.gameObject.transform.position, Quaternion.identity);
			collide.gameObject.tag = "Untagged";
			tempRigidbody = collide.gameObject.GetComponent<Rigidbody> ();
			tempRigidbody.isKinematic = false;
			tempRigidbody.AddForce (this.transform.forward * 0.01f, ForceMode.Impulse);
			Destroy (collide.gameObject, 60.0f);
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.FuelMachines,Variables.GameObjectType.nonMoveableObjects));	
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.fuel_machine);
            EventHandler.Instance.TargetLeftTextVariations ();
        }
		else if(collide.gameObject.CompareTag("Props")){
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
            
            if (collide.gameObject.name.Contains("RotaingJhoola")) {
			
				AddRigidbody (collide);
				SparksEffect (collide);
				Refrences.Instance.DestroyObjectTextAndAnimation ("为什么?孩子玩耍区域");
				QuestSystem.Instance.CheckQuest ("RotatingSwing"); 
				EventHandler.Instance.XpBarReward (Constants.Rewards.jhoola);
				Destroy (collide.gameObject, 60.0f);
				collide.gameObject.tag = "Untagged";
				StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.RotatingSwing,Variables.GameObjectType.nonMoveableObjects));	
                Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            } 
			else if (collide.gameObject.name.Contains ("Hanging")) {
			
				AddRigidbody (collide);
				SparksEffect (collide);
				Refrences.Instance.DestroyObjectTextAndAnimation ("哦，不，是给孩子的");
				EventHandler.Instance.XpBarReward (Constants.Rewards.jhoola);
				Destroy (collide.gameObject, 60.0f);
				collide.gameObject.tag = "Untagged";
				StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.KidsSwing,Variables.GameObjectType.nonMoveableObjects));	
                Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);
            }
			else if(collide.gameObject.name.Contains("Wooden_Fence"))
			{
				AddRigidbody(collide);
				collide.gameObject.tag = "Untagged";
                Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.smallProps);

                EventHandler.Instance.XpBarReward(Constants.Rewards.jhoola);
			}


		}
		else if (collide.gameObject.CompareTag ("WaterTank")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.HITSOUND);
			AddRigidbody (collide);
			SparksEffect (collide);
			QuestSystem.Instance.CheckQuest ("WaterTank"); 
			Refrences.Instance.DestroyObjectTextAndAnimation ("不要浪费水");
			EventHandler.Instance.XpBarReward (Constants.Rewards.waterTanker);
			collide.gameObject.tag = "Untagged";
			StartCoroutine(Refrences.Instance.RepositioningOfObjects (objectPosition, objectRotation, Refrences.Instance.WaterTanker,Variables.GameObjectType.nonMoveableObjects));	
            Refrences.Instance.LevelCompleteCheckUp(Constants.Rewards.waterTanker);
            EventHandler.Instance.TargetLeftTextVariations ();
        }

		// Entering water sets swim speed 2 and the swim sound; any other contact sets land speed
		// 12 and the run sound.
		if (collide.gameObject.CompareTag ("water")) {
			isOnWater = true;
			translateSpeed = 2.0f;

			waterEffect.Play ();

			SoundManager.Instance.SwimSound ();

		} else {
		
			SoundManager.Instance.RunSound ();
			translateSpeed = 12.0f;
			isOnWater = false;
			waterEffect.Stop ();
		}



	}

	/// <summary>
	/// Fires on every physics step of contact, so climbing stays on while the ladder is touched and
	/// no booster is active.
	/// </summary>
	void OnCollisionStay(Collision collide){

		
		if (collide.gameObject.CompareTag ("Ladder") && ! EventHandler.Instance.boosterActive) {
		
			playerRigidbody.useGravity = false;
			isClimbing = true;
		}
		
	}
	void OnCollisionExit(Collision collide){

		// Leaving a ladder restores gravity; while a booster is active neither callback changes
		// climbing.
		if (collide.gameObject.CompareTag ("Ladder") && ! EventHandler.Instance.boosterActive) {
		
			playerRigidbody.useGravity = true;
			isClimbing = false;
		}
	}

    #region Called via function Call MissileBooster/JetPackBooster/SucideBooster/Launcher/BuildingTrigger/SlideTrigger/

    /// <summary>
    /// Booster pickups and the slide start are ignored while a booster is active. The slide start
    /// gives control to Slide, beginning at waypoint 0.
    /// </summary>
    void OnTriggerEnter(Collider collide){
		
		if (!EventHandler.Instance.boosterActive) {
			if (collide.CompareTag ("JetpackBooster")) {
				
				EventHandler.Instance.JetPackButtonPress ();
				
			} else if (collide.CompareTag ("RocketBooster")) {
				
				EventHandler.Instance.MissileButtonPress ();
				
			} else if (collide.CompareTag ("SucideBooster")) {
				
				EventHandler.Instance.SucideJacketButtonPress ();
				
			} else if (collide.CompareTag ("TriggerToSlide")) {
				
				playerAnimator.SetBool ("LoopableRoolup", true);
				slide = true;
				slideIndex = 0;
				isControl = false;
				
			} 
		}
	}


	void OnTriggerExit(Collider collide){

		// Leaving the building arms BuildingJump and re-allows its single Trampoline_Down.
		if (collide.CompareTag ("BuildingExitTrigger")) {
			buildingJump = true;
			justOnceBuildingJump = false;
		}else if (collide.CompareTag ("JetpackBooster")) {
							
							// The pickup buttons are hidden on exit whether or not a booster is
							// active.
							EventHandler.Instance.jetPackPickUpButton.SetActive (false);
				
						} 
						else if (collide.CompareTag ("RocketBooster")) {
												
							EventHandler.Instance.rocketPickupButton.SetActive (false);
							
						} else if (collide.CompareTag ("SucideBooster")) {
							
                            EventHandler.Instance.sucidePickupButton.SetActive (false);
							
						} 

	}
    #endregion
    public void PlayerCollisionAnimation(){

		// The integer overload excludes the maximum, so 0 to 3 are equally likely and each picks
		// one of the four hit triggers.
		randomNumber = Random.Range (0, 4);

		switch (randomNumber) {

		case 0:
			playerAnimator.SetTrigger ("SimpleHit");
			break;
		case 1:
			playerAnimator.SetTrigger ("StraightHit");
			break;
		case 2:
			playerAnimator.SetTrigger ("RollUpHit");
			break;
		case 3:
			playerAnimator.SetTrigger ("VehicleHit");
			break;

		default:
			break;
		}


	}

	void SparksEffect(Collision collide){
	
		// Spawns sparks at the first contact point of the collision.
		Instantiate (Refrences.Instance.sparksEffect, collide.contacts [0].point, Quaternion.identity);
	
	}

	void AddRigidbody(Collision collide){
	
		// Adds a Rigidbody to the struck object and pushes it forward with an impulse of 20.
		collide.gameObject.AddComponent<Rigidbody> ();
		collide.gameObject.GetComponent<Rigidbody> ().AddForce (this.transform.forward * 20, ForceMode.Impulse);
	}






}
