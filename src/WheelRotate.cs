using UnityEngine;

public class WheelRotate : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	void FixedUpdate()
	{

		// Turns 15 degrees per fixed step about local x. At the default 0.02 s step, that is 750
		// degrees per second.
		transform.Rotate( 15, 0, 0 );
	}
}
