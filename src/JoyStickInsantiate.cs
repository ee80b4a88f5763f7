/*
 * Spawns the "Single Joystick" resource where the first touch begins. When that touch ends, it
 * destroys an object with that tag.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {

	void Update () {
	
		if (Input.touchCount > 0) 
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Screen pixel coordinates are used directly as the spawn position, with z set to
				// zero.
				Instantiate(Resources.Load("Single Joystick"),new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0f),Quaternion.identity);

			}
		}


		if (Input.touchCount > 0) 
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				GameObject clone = GameObject.FindWithTag("Single Joystick");
				if(clone!=null)
				{
					Destroy(clone.gameObject);
				}
			}
		}
	
	}
}
