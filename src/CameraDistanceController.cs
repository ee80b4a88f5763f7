/*
 * Caches the Animator of the Player-tagged object at start and exposes upperVal and lowerVal to
 * the inspector.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour
{
	private Animator playerAnim;
	public float upperVal, lowerVal;
	void Start()
	{
		playerAnim = GameObject.FindGameObjectWithTag ( "Player" ).GetComponent<Animator> ( );
	}

	void Update()
	{
		
	}


}
