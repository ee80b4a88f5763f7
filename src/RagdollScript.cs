using UnityEngine;

// This script goes on the root object of your ragdoll
public class RagdollScript : MonoBehaviour {

	void SetKinematic(bool newValue)
	{
		// Get all the children rigidbodies 
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();

		// Loop over all of them and set their isKinematic property
		foreach (Rigidbody rb in bodies)
		{
			rb.isKinematic = newValue;
		}
	}

	// Use this for initialization
	void Start () {
		// Starts fully kinematic so the Animator drives the bones. Space switches physics on and
		// turns the Animator off.
		SetKinematic( true );
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown( KeyCode.Space ) )
		{
			SetKinematic( false );
			GetComponent<Animator>().enabled = false;
		}
	}
}
