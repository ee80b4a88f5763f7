/*
 * Eases a camera body between its starting local pose and the pose of cameraBodyCloseUpTransform
 * while a trigger collider is overlapped. Entering or leaving a trigger recomputes the offset to
 * the close-up pose, stops any running transition and starts a coroutine that moves the shared
 * lerpPercentage toward 100 or back toward 0. Both coroutines read and write that one value, so
 * reversing midway continues from the current blend instead of jumping. Only the x rotation is
 * blended; y and z keep their current angles.
 */
using UnityEngine;
using System.Collections;

public class CameraCollisionController : MonoBehaviour {

	private Vector3 cameraOriginalPosition;
	private Vector3 cameraOriginalRotation;
	public Transform cameraBodyTransform;
	public Transform cameraBodyUpTranform;
	public Transform cameraBodyCloseUpTransform;
	private Transform playerTransform;
	private int cameraSwitchSpeed;

	// when the camera changes position object position will be
	// b/w initial and final position at the rate lerpPercentage which has
	// values b/w 0 to 100
	private float positionX, positionChangeX;
	private float positionY, positionChangeY;
	private float positionZ, positionChangeZ;
	private float rotationX, rotationChangeX;
	private float lerpPercentage;

	void Awake () {
		cameraOriginalPosition = cameraBodyTransform.localPosition;
		cameraOriginalRotation = cameraBodyTransform.transform.localEulerAngles;
		// Percent per second: going from 0 to 100 takes about 100 / 300 = 0.33 s.
		cameraSwitchSpeed = 300;
		lerpPercentage = 0f;
	}

	IEnumerator OnCollisionCameraSwitch () {

		// Mathf.Lerp clamps t to 0..1, so a final step that overshoots, say from 97 to 103, still
		// lands exactly on the close-up pose.
		while(lerpPercentage < 100) {
			lerpPercentage += Time.deltaTime*cameraSwitchSpeed;
			positionX = Mathf.Lerp (cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100);
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100);
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100);
			rotationX = Mathf.Lerp (cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100);

			cameraBodyTransform.localPosition = new Vector3 (positionX, positionY, positionZ);
			cameraBodyTransform.localEulerAngles = new Vector3 (rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);
			
			yield return new WaitForFixedUpdate ();
		}

	}

	IEnumerator OnNoCollisionCameraSwitch () {
		
		// Mirrors the close-up switch; a step that overshoots below 0 is clamped the same way and
		// leaves the original pose.
		while(lerpPercentage > 0) {
			lerpPercentage -= Time.deltaTime*cameraSwitchSpeed;
			positionX = Mathf.Lerp (cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100);
			positionY = Mathf.Lerp (cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100);
			positionZ = Mathf.Lerp (cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100);
			rotationX = Mathf.Lerp (cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100);
			
			cameraBodyTransform.localPosition = new Vector3 (positionX, positionY, positionZ);
			cameraBodyTransform.localEulerAngles = new Vector3 (rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);

			yield return new WaitForFixedUpdate ();
		}
		
	}

	void OnTriggerEnter (Collider obj) {
		// The offsets are recomputed on each entry, so a moved close-up transform takes effect on
		// the next switch.
		positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
		positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
		positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
		rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;

		// Stopping first keeps the opposite coroutine from pulling lerpPercentage the other way at
		// the same time.
		StopAllCoroutines ();
		StartCoroutine (OnCollisionCameraSwitch ());
	}

	void OnTriggerExit (Collider obj) {
		positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
		positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
		positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
		rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;
		
		StopAllCoroutines ();
		StartCoroutine (OnNoCollisionCameraSwitch ());
	}
}
