/*
 * Each frame while follow is set, moves Target to this object's x and z while keeping Target's own
 * height.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour {

	public bool follow;
	public Transform Target;
	// Use this for initialization
	void Start () {

	}

	void Update () {
	
		if(follow)
		{
			Target.position = new Vector3(transform.position.x, Target.position.y, transform.position.z);
		}

	}
}
