using UnityEngine;

/// <summary>
/// On the player's Jump state: tells the PlayerController when the jump starts and ends.
/// </summary>
public class PlayerJumpBehaviour : StateMachineBehaviour {

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.GetComponent<PlayerController> ().JumpAnimatorBehaviourOnStateEnter ();
	}

	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.GetComponent<PlayerController> ().JumpAnimatorBehaviourOnStateExit ();
	}
}
