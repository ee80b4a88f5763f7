/*
 * Moves a CharacterController from an on-screen joystick. The vertical stick axis moves the player
 * along its facing, the horizontal axis turns it, and a downward pull is added on each call.
 * InitializeJoystick and InitializeComponents must both run before NavigatePlayer, which reads the
 * joystick and controller they assign. The class also offers a scene reload and an attack-sound
 * request.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	// Joytick
	[HideInInspector]
	public EasyMobileJoystick joystick;
	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;

	protected PlayerAnimation playerAnimation;

	private float moveSpeedForward;
	private float moveSpeedBackward;
	private Vector3 moveDirection = Vector3.zero;
	Vector3 restrictedRotationY;
	Vector3 eulerAngles;

	bool isVerticalSwim = false;
	GameObject TutorialpopUp;
	Animator anim;
	public void InitializeJoystick (){
		joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
	}

	/********/
	/*
     * Initialize MonoBehaviour Components.
	 */
	/********/
	public void InitializeComponents(){
		playerObject = gameObject;
		playerTransform = transform; 
		controller = GetComponent<CharacterController> ();
		playerAnimation = new PlayerAnimation (GetComponent<Animator> ());
	}

	/********/
	/*
     * Set forward and backward movement speed.
     */
	/********/
	public void IntializeParamters(float speed){
		moveSpeedForward = speed;
		// Backward speed is negative and 40 percent of the given speed; for example, speed 10
		// gives -4.
		moveSpeedBackward = -speed*0.4f;
		turnSpeed= 65f;
	}
	
	/********/
	/*
	 * Joystick based motion that uses Motor function.
	 */
	/********/
	float x;
	float y;
	float turnSpeed = 65f;
	public void NavigatePlayer(){

		x = joystick.position.x;
		y = joystick.position.y;

		// Only the vertical stick axis becomes motion, on local z. The next line turns it into
		// world space so that forward follows the player's facing.
		moveDirection = new Vector3 (0,0, y);
		moveDirection = transform.TransformDirection (moveDirection);
		// Uses moveSpeed (a fixed 10), not moveSpeedForward, so IntializeParamters does not change
		// speed.
		moveDirection *= moveSpeed;
		// Gravity is not accumulated because moveDirection is rebuilt on every call. With
		// deltaTime 0.02, y becomes -4 here, and Move then scales it to -0.08 units for that
		// frame.
		moveDirection.y -= Gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
		// With x at 1 and turnSpeed 65, the player turns 65 degrees per second about the y axis.
		transform.Rotate (0, x * turnSpeed * Time.deltaTime, 0);
	}

	float Gravity = 200.0f;
	float moveSpeed = 10.0f;

	public void Attack() {
	}

	void restartGamePlay() {
		Application.LoadLevel ("Gameplay_Goat_Sim");
	}

	public void playAttackSound() {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);
	}

}
