/*
 * Trigger enter and exit callbacks that each check whether UserPrefs.currentLevel is 0.
 */
using UnityEngine;

public class AttackTutorial : MonoBehaviour
{
	bool justonce = false;

	void Start()
	{

	}

	void OnTriggerEnter( Collider collide)
	{
		if (UserPrefs.currentLevel == 0)
		{
		}
	}

	void OnTriggerExit( Collider collide )
	{
		if (UserPrefs.currentLevel == 0)
		{
		}
	}
}
