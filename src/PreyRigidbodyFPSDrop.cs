/*
 * At start, adds a RigidBodyFPSDrop component to each active object in this hierarchy that has a
 * Rigidbody, this object included.
 */
using UnityEngine;

public class PreyRigidbodyFPSDrop : MonoBehaviour {
	
	Rigidbody[] bodies;

	// Use this for initialization
	void Start () 
	{
		bodies = GetComponentsInChildren<Rigidbody>();

		for(int i=0;i<bodies.Length;i++)
		{
			bodies[i].gameObject.AddComponent<RigidBodyFPSDrop>();
		}
	}
}
