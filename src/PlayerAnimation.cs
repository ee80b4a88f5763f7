/*
 * Wraps an Animator and sets its named bool parameters for player states. Reads go straight to
 * GetBool and GetFloat.
 */
using UnityEngine;

public class PlayerAnimation {

	private Animator playerAnim;
	public PlayerAnimation(Animator animator){
		this.playerAnim = animator;
	}

	public Animator GetAnimator(){
		return playerAnim;
	}

	public bool GetCurrentAnimationState(string animationState){
		return playerAnim.GetBool (animationState);

	}
	public float GetAnimationStateFloat(string animationState){
		return playerAnim.GetFloat (animationState);
	}

	/********/
	/*
     * Idle Animations
     */
	/********/
	public void IdleAnimation(){
		// Clears Run, Walk and Jump but leaves FastRun and SlowRun as they are, so those two stay
		// set after a return to idle.
		playerAnim.SetBool ("Run", false);
		playerAnim.SetBool ("Walk", false);
		playerAnim.SetBool ("Jump", false);

	}
	public void WalkAnimation(){
		// Each of these setters only raises its own flag and clears none, so switching between
		// states depends on IdleAnimation to reset them.
		playerAnim.SetBool ("Walk", true);
	}
	public void RunAnimation(){
		playerAnim.SetBool ("Run", true);
	}

	public void JumpAnimation(){
		playerAnim.SetBool ("Jump", true);
	}
	public void FastRunAnimation(){
		playerAnim.SetBool ("FastRun", true);
	}
	public void SlowRunAnimation(){
		playerAnim.SetBool ("SlowRun", true);
	}
}
