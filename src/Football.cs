/*
 * Each time the ball collides with a Goal-tagged object, reports "Goal" to QuestSystem.CheckQuest.
 */
using UnityEngine;

public class Football : MonoBehaviour
{	
	// Use this for initialization
	void Start()
	{
	
	}

	void OnCollisionEnter( Collision collide )
	{
		if( collide.gameObject.CompareTag ("Goal"))
		{
			SingletonForScripts<QuestSystem>.Instance.CheckQuest ("Goal");
		}
	}
}
