/*
 * Launches the player from a catapult arm. Entering the trigger shows the throw button through
 * EventHandler unless a booster is active. ThrowPlayerButton takes control away from the player,
 * parents the player to the arm and starts BallForce. That coroutine moves the player to
 * playerPosition after 1 s, then 1.5 s later swings the arm toward 74.89 degrees on x for 1 s. It
 * then unparents the player, applies a random impulse along forceTransform and snaps the arm back.
 * Setting boosterActive first keeps the trigger from showing the button again during the throw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CatapultThrower : MonoBehaviour
{

	public Transform forceTransform;
	public Vector3 playerPosition;
	Vector3 MaxRotation;
	Transform player;
    Vector3 minRotation;
    Vector3 targetRotation;
	bool throwPlayer;
	float lerpFactor;


	void Start()
	{
		player = GameObject.FindWithTag( "Player" ).transform;
		minRotation = gameObject.transform.localEulerAngles;
		MaxRotation = new Vector3( 74.89f, 0, 0 );
		targetRotation = MaxRotation;
		throwPlayer = false;
		lerpFactor = 2;
	}
	void FixedUpdate()
	{
		if( throwPlayer )
		{	
			// Resets the player's world rotation each step so the player stays upright while the
			// arm swings.
			player.rotation = Quaternion.identity;
			// At a 0.02 s step the factor is 0.04, so after the 1 s swing window roughly 87% of
			// the arm's rotation is done when the player is released.
			transform.rotation = Quaternion.Lerp( transform.rotation, Quaternion.Euler( targetRotation ), Time.deltaTime * lerpFactor );
		}
	}
	public void  ThrowPlayerButton()
	{
	    SingeltonBase<EventHandler>.Instance.boosterActive = true;

        player.GetComponent<PlayerController>().isControl = false;
		player.parent = gameObject.transform;
		SingeltonBase<EventHandler>.Instance.FadeInOutEffectForFadingImage();
		SingeltonBase<EventHandler>.Instance.ThrowButton( false );
		StartCoroutine( BallForce() );
	}
	IEnumerator BallForce()
	{    
		yield return new WaitForSeconds( 1 );       
		player.transform.position = playerPosition;       
		yield return new WaitForSeconds( 1.5f );        
		throwPlayer = true;   
		player.GetComponent<Animator>().SetBool( "LoopableRoolup", true );
		yield return new WaitForSeconds( 1 );

		player.parent = null;
		// The float overload gives an impulse between 20 and 30, applied along
		// forceTransform.forward once the player is unparented.
		float force = Random.Range( 20f, 30f );
		player.GetComponent<Rigidbody>().AddForce( forceTransform.forward * force, ForceMode.Impulse );


		// The arm snaps back instantly to the local angles captured in Start rather than easing
		// back.
		transform.rotation = Quaternion.Euler( minRotation );
		throwPlayer = false;
		player.GetComponent<PlayerController>().playerThrown = true;
	}

	void OnTriggerEnter( Collider collide )
	{
        if (collide.CompareTag("Player") && !SingeltonBase<EventHandler>.Instance.boosterActive)
		{
			SingeltonBase<EventHandler>.Instance.ThrowButton( true );
		}
	}

	void OnTriggerExit( Collider collide )
	{
        if (collide.CompareTag("Player") )
		{
			SingeltonBase<EventHandler>.Instance.ThrowButton( false );
		}
	}
}
