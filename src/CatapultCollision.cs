using UnityEngine;

/// <summary>
/// Its collision handlers do nothing, so attaching this component adds no behaviour.
/// </summary>
public class CatapultCollision : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	void OnCollisionEnter(Collision collide)
	{
	}

	void OnCollisionExit(Collision collide)
	{
	}
}
