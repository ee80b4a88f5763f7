/*
 * Spins its object by a random per-frame Euler step that is rechosen every 2 s within the min and
 * max values. It also switches off collisions between its collider and each child of objects
 * tagged Seat.
 */
using UnityEngine;

public class FerrisRotator : MonoBehaviour
{
	public Vector3 minRotation;
	public Vector3 maxRotation;
	Vector3 rotationStep;
	float x, y, z;
	public bool playerEnter;

	void Start()
	{
		InvokeRepeating( "AssignNewRotation", 0, 2f );
	}

	void Update()
	{
		// The step is in degrees per frame with no deltaTime, so the spin rate follows the frame
		// rate.
		transform.Rotate( rotationStep );
	}

	void AssignNewRotation()
	{
		x = Random.Range( maxRotation.x, minRotation.x );
		y = Random.Range( maxRotation.y, minRotation.y );
		z = Random.Range( maxRotation.z, minRotation.z );

		rotationStep = new Vector3( x, y, z );
	}

	void OnCollisionEnter( Collision collide )
	{
        if (collide.gameObject.CompareTag("Seat"))
		{
			for( int i = 0; i < collide.transform.childCount; i++ )
			{
				// Each child of the seat must have a Collider, otherwise GetComponent returns null
				// here.
				Physics.IgnoreCollision( GetComponent<Collider>(), collide.transform.GetChild( i ).GetComponent<Collider>() );
			}
		} 			
	}
}
