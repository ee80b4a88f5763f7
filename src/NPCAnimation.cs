using UnityEngine;
/// <summary>
/// Plain wrapper over an Animator; the animator's controller must define every parameter named
/// here.
/// </summary>
public class NPCAnimation {
	private Animator NPCAnim;

	// Constructor to initialize animator
	public NPCAnimation(Animator animator) {
		this.NPCAnim = animator;
	}

	public void turnOnAnimator(){
		NPCAnim.enabled = true;
	}

	public void turnOffAnimator(){
		NPCAnim.enabled = false;
	}

	/**
	 * Check if a certain animation is being played
	 */
	public bool currentAnimationEquals(string animationState){
		// Reads a bool parameter, not the state actually playing, so it reports what was last set.
		return NPCAnim.GetBool(animationState);
	}

	/**
	 * Check if a certain animation is being played : BLEND
	 */
	public float currentAnimationBlendEquals(string animationState) {
		return NPCAnim.GetFloat(animationState);
	}

	/*
	 * Idle Animations
	 */
	public void idleAnimation(){
		NPCAnim.SetBool("IsIdle", true);
		NPCAnim.SetBool("IsLocomotion", false);
		// Clears the flags so the controller has only one of idle, locomotion or attack active.
		NPCAnim.SetBool("IsAttack", false);
	}

	/*
	 * Is Moving Animations
	 */
	public void locomotionAnimation(){
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", true);
		NPCAnim.SetBool("IsAttack", false);
	}

	/*
	 * Move animations for Wild Animals / Beast
	 */
	public void moveAnimation(){
		// Sets IsMove instead of IsLocomotion and never clears IsLocomotion, so a flag left on by
		// locomotionAnimation stays on.
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsMove", true);
		NPCAnim.SetBool("IsAttack", false);
	}

	/// <summary>
	/// SET Locomotion Speed
	/// </summary>
	public void setLocomotionSpeed(float speed){
		NPCAnim.SetFloat("Speed", speed);
	}

	/*
	 * Attack Animations
	 */
	public void attackAnimation(){
		// IsAttack is set as a trigger here but as a bool elsewhere; the controller's parameter
		// type decides which calls apply.
		NPCAnim.SetTrigger("IsAttack");
	}

	/*
	 * Death Animations
	 */
	public void deathAnimation(){
		NPCAnim.SetBool("IsIdle", false);
		NPCAnim.SetBool("IsLocomotion", false);
		NPCAnim.SetBool("IsAttack", false);
		// Clears the other flags so death is not blended with them.
		NPCAnim.SetBool("IsDeath", true);
	}

	/*
	 * Check whether the animation state is available.
	 */
	private bool isAnimationAvailable(string layerName, string animationName){
		// Hashes the name the same way the Animator does, so it can be looked up in the given
		// layer.
		return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
	}
}
