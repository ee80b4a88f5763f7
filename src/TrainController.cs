/*
 * Moves a rigidbody train around a closed loop of waypoints taken in order from pathGroup's
 * children. Start records the starting position, resets index to 0 and fills path. Each physics
 * step moves the train forward at 12 units per second and then turns it toward path[index]. It
 * advances once within 2 units and wraps to 0 after the last waypoint.
 */
using UnityEngine;

public class TrainController : MonoBehaviour {

	private Rigidbody body;
	private Vector3 DifferenceResult;
	private Quaternion LookTowardNextPoint;
	private float turnSpeed;
	private float MoveSpeed;

    public Transform pathGroup;
	private Transform[] path;
	[HideInInspector]
	public Vector3  startPosition;
	[HideInInspector]
	public int index;

	// Use this for initialization
	void Start () {
        startPosition = this.transform.position;
		body = GetComponent<Rigidbody>();
		index = 0;
		turnSpeed = 13;
		MoveSpeed = 12;
		GetPath ( );
	}
	void GetPath()
	{
		// If pathGroup has no children, path is empty and the first path[index] lookup in Rotation
		// throws.
		path = new Transform [ pathGroup.childCount ];
       for( int i =0 ; i< path.Length; i++ )
        {
			path [ i ] = pathGroup.GetChild ( i );
        }
	}

	void FixedUpdate () {
		Movement();
		Rotation();
	}

	void Rotation()
	{
		if( Vector3.Distance(transform.position,path [ index ].position) <2 )
		{
			index++ ;
			if ( index >= path.Length  )
			{
				index =0;
			}			
		}

		DifferenceResult = path [ index ].position  - transform.position;
		LookTowardNextPoint = Quaternion.LookRotation ( DifferenceResult );
		// Zeroing x and z keeps the train turning only about its vertical axis.
		LookTowardNextPoint.x =0;
		LookTowardNextPoint.z = 0;

		transform.rotation = Quaternion.Lerp( transform.rotation, LookTowardNextPoint, Time.fixedDeltaTime * turnSpeed );
	}

	void Movement()
	{
		// Example: 12 * 0.02 moves the train 0.24 units per physics step.
		body.MovePosition ( transform.position + transform.forward *MoveSpeed * Time.fixedDeltaTime  );
	}

}
