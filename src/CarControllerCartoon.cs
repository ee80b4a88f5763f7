/*
 * Drives a rigidbody vehicle around a loop of waypoints. Awake fills path from carPathParent
 * through Refrences.GetPoints and picks a random speed. Each physics step moves the vehicle
 * forward along its current heading, then turns it toward path[pathIndex]. It advances to the next
 * waypoint once within 2 units and wraps to index 0 after the last one. Collisions with objects
 * not tagged ground, Player, Jeep or Tractor are switched off for that pair of colliders.
 */
using UnityEngine;

public class CarControllerCartoon : MonoBehaviour {

	private Rigidbody body;
	private Vector3 DifferenceResult;
	private Quaternion LookTowardNextPoint;
	private float turnSpeed;
	private float MoveSpeed;
	private Collider col;

    public Transform carPathParent;
	[HideInInspector]
	public Transform[] path;
	[HideInInspector]
	public int saveStartIndex;
	[HideInInspector]
	public bool isDead;
	public int pathIndex;

	// Use this for initialization
	void Awake () {
		
        path = SingletonForScripts<Refrences>.Instance.GetPoints( carPathParent,path );
		body = GetComponent<Rigidbody>();
		col = GetComponent<Collider>();

		turnSpeed =13;
		// Both arguments are ints, so the int overload is used and MoveSpeed is a whole number
		// from 5 to 9.
		MoveSpeed = Random.Range( 5,10 );
		// Keeps the inspector-set start index, because pathIndex is overwritten as waypoints are
		// passed.
		saveStartIndex = pathIndex;
	}

	void FixedUpdate () {
		Movement();
		Rotation();
	}

	void Rotation()
	{
		//if we get close to the next waypoint
		if( Vector3.Distance( transform.position, path[ pathIndex ].position ) < 2 )
		{
			//going towards this next point
			pathIndex++;
			//if we went past the last waypoint, start over
			if( pathIndex >= path.Length )
			{
				pathIndex = 0;
			}
		}
		DifferenceResult = path[ pathIndex ].position - transform.position;
		LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
		// Zeroing the x and z components leaves a turn about the vertical axis only, so the car
		// doesn't pitch toward waypoints at other heights; Lerp normalises the result.
		LookTowardNextPoint.x =0;
		LookTowardNextPoint.z = 0;

		// The factor is fixedDeltaTime times 13, e.g. 0.02 * 13 = 0.26 of the remaining angle each
		// step.
		transform.rotation = Quaternion.Lerp( transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed );
	}

	void Movement()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, e.g. speed 7 at 0.02 s moves
		// 0.14 units per step.
		body.MovePosition( transform.position + transform.forward * MoveSpeed * Time.deltaTime );
	}

    void OnCollisionEnter(Collision collide)
    {
        if (!collide.gameObject.CompareTag("ground") && !collide.gameObject.CompareTag("Player") && !collide.gameObject.CompareTag("Jeep") && !collide.gameObject.CompareTag("Tractor") && collide.gameObject.GetComponent<Collider>().enabled)
        {
            // The hit object must carry a Collider on itself; otherwise the enabled check above
            // throws before this line.
            Physics.IgnoreCollision(col, collide.gameObject.GetComponent<Collider>());
        }
    }
}
