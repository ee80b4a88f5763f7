/*
 * Entering this trigger collider calls a handler with an empty body, so it has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseStable : MonoBehaviour {

	void OnTriggerEnter(Collider collide)
	{

	}

}
