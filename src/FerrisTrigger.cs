/*
 * Runs a Ferris wheel ride. The player entering the trigger shows the ride button through
 * EventHandler, and leaving it hides the button. FerrisButton hides the button, fades the screen
 * and starts FerrisCoroutine. After 1 s the coroutine stops the FerrisRotator, resets the spinner
 * and puts the seat back upright at its start position with the player parented to it. After
 * another 1 s, seat physics and spinning resume. Start must run first to record the spinner's
 * rotation and the seat's position.
 */
using UnityEngine;
using System.Collections;

public class FerrisTrigger : MonoBehaviour
{
	public Transform ferrisSpinner;
	public Transform seat;
	public Vector3 playerPosition;
	Vector3 ferrisSpinnerIntialRotation;
	Vector3 seatIntialPosition;
	Transform player;

	void Start()
	{
		player = GameObject.FindWithTag( "Player" ).transform;
		ferrisSpinnerIntialRotation = ferrisSpinner.localEulerAngles;
		seatIntialPosition = seat.position;
	}

	void Update()
	{

	}

	public void FerrisButton()
	{
		SingeltonBase<EventHandler>.Instance.FadeInOutEffectForFadingImage();
		SingeltonBase<EventHandler>.Instance.FerrisButton( false );
		StartCoroutine( FerrisCoroutine() );
	}

	IEnumerator FerrisCoroutine()
	{
		yield return new WaitForSeconds( 1.0f );

		ferrisSpinner.GetComponent<FerrisRotator>().enabled = false;
		ferrisSpinner.rotation = Quaternion.Euler( ferrisSpinnerIntialRotation );

        // Making the seat kinematic stops physics from moving it while it and the player are
        // teleported.
        seat.GetComponent<Rigidbody>().isKinematic = true;

        seat.position = seatIntialPosition;
		seat.rotation = Quaternion.Euler( 0, 0, 0 );
		// Puts the player at the seat's pivot before parenting, so the player rides along with the
		// seat.
		player.position = seat.transform.position;
		player.parent = seat;
               
		yield return new WaitForSeconds( 1.0f );

        seat.GetComponent<Rigidbody>().isKinematic = false;
		ferrisSpinner.GetComponent<FerrisRotator>().enabled = true;
	}

	void OnTriggerEnter( Collider collide )
	{
        if (collide.CompareTag("Player"))
		{
			SingeltonBase<EventHandler>.Instance.FerrisButton( true );
		}
	}

	void OnTriggerExit( Collider collide )
	{
        if (collide.CompareTag("Player"))
		{
			SingeltonBase<EventHandler>.Instance.FerrisButton( false );
		}
	}
}
