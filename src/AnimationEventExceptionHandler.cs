/*
 * Empty receivers for the endSwimStroke and startSwimStroke animation events, so those events find
 * a method to call.
 */
using UnityEngine;

public class AnimationEventExceptionHandler : MonoBehaviour
{
	public void endSwimStroke()
	{		
	}

	public void startSwimStroke()
	{		
	}
}
