/*
 * Keeps a pedestrian dormant outside a PerformenceTrigger zone. Awake turns off its Animator, its
 * NavMeshAgent and every MonoBehaviour in its hierarchy but this one. Entering the trigger turns
 * them back on and gives HumanAI a fresh destination; leaving turns them off again.
 */
using UnityEngine;

public class PerformanceHuman : MonoBehaviour
{
    private Animator 					anim;
	private MonoBehaviour[] 			mono;
    private NavMeshAgent                agent;
    private HumanAI                     AI;

	void Awake () 	
	{		
        AI              =   GetComponent<HumanAI>();
		if(GetComponent<Animator>())
		{
			anim 						= 	GetComponent<Animator>();
			anim.enabled 				= false;
		}
        if(GetComponent<NavMeshAgent>())
		{
			agent 						= 	GetComponent<NavMeshAgent>();
			agent.enabled 				= false;
		}        
		mono 							= 	GetComponentsInChildren<MonoBehaviour> ();		
		EnableScripts (false);		
	}
    
	void OnTriggerEnter (Collider col) 	
	{				
        if (col.transform.CompareTag ("PerformenceTrigger")) 
        {
            Enable (true);
            // The agent was just re-enabled, so it gets a new destination here.
            AI.AssignNextPoint();
        }
	}
    
	void OnTriggerExit (Collider col) 	
	{
		if(col.transform.CompareTag ("PerformenceTrigger"))
			Enable (false);
	}
	
	private void Enable(bool value)           
	{
		if(anim)
		anim.enabled 					=	value;
        if(agent)
		agent.enabled 					=	value;
		EnableScripts (value);
	}
	private void EnableScripts(bool value)	  
	{
		for(int i=0;i<mono.Length;i++)
		{							
			if(mono[i].GetType()!=typeof(PerformanceHuman))
			mono[i].enabled 			=	value;
		}
	}
}
