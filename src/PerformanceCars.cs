/*
 * Keeps a car dormant until it overlaps a PerformenceTrigger collider. Awake disables every
 * MonoBehaviour in its hierarchy except this one and RotateObject; entering the trigger turns
 * those scripts and non-kinematic physics on, and leaving turns them off. A car whose controller
 * reports isDead no longer reacts.
 */
using UnityEngine;

public class PerformanceCars : MonoBehaviour
{
    private Rigidbody 					body;
	private MonoBehaviour[] 			mono;
	private CarControllerCartoon 		carControl;

	void Awake () 	
	{
		if(GetComponent<Rigidbody>())
		{
			body 							= 	GetComponent<Rigidbody>();
            // Awake calls EnableScripts rather than Enable, so the body stays non-kinematic until
            // the first trigger exit.
            body.isKinematic                =   false;
		}
		if(GetComponent<CarControllerCartoon>())
			carControl 						=	GetComponent<CarControllerCartoon> ();
		
		mono 								= 	GetComponentsInChildren<MonoBehaviour> ();
		EnableScripts (false);		
	}
	void OnTriggerEnter (Collider col) 	
	{
        if (col.transform.CompareTag ("PerformenceTrigger") && !carControl.isDead)
                Enable (true);
	}
	void OnTriggerExit (Collider col) 	
	{
		if(col.transform.CompareTag ("PerformenceTrigger") && !carControl.isDead)
				Enable (false);
	}
	private void Enable(bool value)           
	{   
		if(body)
			body.isKinematic 			=	!value;
		EnableScripts (value);
	}
	
	private void EnableScripts(bool value)	  
	{
		for(int i=0;i<mono.Length;i++)
		{							
			if(mono[i].GetType()!=typeof(PerformanceCars) 
            && mono[i].GetType()!=typeof(RotateObject))
				mono[i].enabled 			=	value;
		}
	}
}
