/*
 * Every 2 s switches the target between minRotation and maxRotation, first to max, and each frame
 * eases the object toward the current target.
 */
using UnityEngine;

public class LimitedRotation : MonoBehaviour
{

	public Quaternion minRotation;
	public Quaternion maxRotation;
	Quaternion targetRotation;
	float timer;
	bool changeTarget;

	// Use this for initialization
	void Start()
	{
		timer = 2;
		targetRotation = minRotation;
	}

	void Update()
	{
		timer -= Time.deltaTime;
		if( timer < 0 )
		{
			changeTarget = !changeTarget;
			timer = 2;
			if( changeTarget )
			{
				targetRotation = maxRotation;
			}
			else
			{
				targetRotation = minRotation;
			}
		}				
		// At 60 fps the factor is about 0.17 of the remaining angle per frame, so the target is
		// nearly reached well within each 2 s interval.
		transform.rotation = Quaternion.Lerp( transform.rotation, targetRotation, Time.deltaTime * 10f );
	}
}
