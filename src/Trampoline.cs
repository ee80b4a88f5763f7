/*
 * Bounces the player. Each collision with the Player adds an upward impulse of
 * trampolineForceFactor, then raises the factor by 2, capped at 30, and sets trampolineMode on the
 * player.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
	PlayerController playercontroller;

	// Use this for initialization
	void Start()
	{
        playercontroller = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
	}

	// Update is called once per frame
	void Update()
	{
	}

	void OnCollisionEnter( Collision collide )
	{
        if (collide.gameObject.CompareTag("Player"))
		{
			collide.gameObject.GetComponent<Rigidbody>().AddForce( collide.gameObject.transform.up * playercontroller.trampolineForceFactor, ForceMode.Impulse );
			// The impulse above uses the value before this increase, e.g. 26 then 28 then 30,
			// after which it stays at 30.
			playercontroller.trampolineForceFactor += 2;
			if( playercontroller.trampolineForceFactor >= 30 )
				playercontroller.trampolineForceFactor = 30;

			playercontroller.trampolineMode = true;
		}		
	}
}
