/*
 * Sight trigger for a parent HumanAI: a Player or BehaveAsPlayer collider entering makes the human
 * run, and its leaving restores the animation the human had at Start.
 */
using UnityEngine;

public class HumanEye : MonoBehaviour
{
	private HumanAI 				humanAI;
    private HumanAI.HumanAIAnimationType previousAnimation;
    
	void Start () 	
	{
		humanAI		=	GetComponentInParent<HumanAI>();
        previousAnimation   =   humanAI.currentAnimation;
	}

	void OnTriggerEnter (Collider collide) 
	{
		if(collide.gameObject.CompareTag("Player") || collide.gameObject.CompareTag("BehaveAsPlayer"))			
        {
            humanAI.currentAnimation    =   HumanAI.HumanAIAnimationType.Run;
            humanAI.NPCSpeedAndAnimation();
        }
	}


    void OnTriggerExit (Collider collide)
	{
		if(collide.gameObject.CompareTag("Player") || collide.gameObject.CompareTag("BehaveAsPlayer"))			
        {
            humanAI.currentAnimation     =  previousAnimation;
            humanAI.NPCSpeedAndAnimation();
        }
	}
}
