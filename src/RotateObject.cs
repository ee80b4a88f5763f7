/*
 * Spins by a random Euler step every frame and picks a new step every 5 s, with each axis between
 * its min and max values; the float Random.Range accepts the bounds in either order.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
	public Vector3 minRotation;
	public Vector3 maxRotation;
	Vector3 rotationStep;
	float x, y, z;

	void Start()
	{
		InvokeRepeating( "AssignNewRotation", 0f, 5f );
	}

	void Update()
	{
		transform.Rotate( rotationStep );
	}

	  void AssignNewRotation()
	{
		x = Random.Range( maxRotation.x, minRotation.x );
		y = Random.Range( maxRotation.y, minRotation.y );
		z = Random.Range( maxRotation.z, minRotation.z );

		rotationStep = new Vector3( x, y, z );
	}
}
